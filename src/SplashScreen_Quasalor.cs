using System;
using UnityEngine;

/// <summary>
/// A splash panel: it shows for a while, then calls completeAction once.
/// </summary>
public class SplashScreen_Quasalor : MonoBehaviour
{
    public Action completeAction;
    private float showTime = 2;

    void Update()
    {
        if (showTime > 0)
        {
            showTime -= Time.deltaTime;
            if (showTime <= 0 && completeAction != null)
            {
                completeAction();
            }
        }
    }
}
