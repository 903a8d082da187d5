/*
 * Extends TextAsset with its own text and byte array fields.
 */
using UnityEngine;

public class MyTextAssets : TextAsset
{
    public string myText;
    public byte[] myBytes;
}
