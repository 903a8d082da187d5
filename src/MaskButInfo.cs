/*
 * Holds an Image, a Button and a name string, with oldName empty by default, as plain data for
 * other code.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaskButInfo : MonoBehaviour
{
    public Image img;
    public Button btn;
    public string oldName = "";
}
