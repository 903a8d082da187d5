/*
 * Runs a startup chain on a UI canvas. Awake fits the canvas and camera to the screen, and a short
 * timer in Update shows the first splash prefab. Each splash's completion callback destroys it and
 * loads the next, and the last step loads an update panel and arms a second timer that calls
 * AppFacade.Instance.StartUp. The chain stops at any prefab that fails to load.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class SplashScreen : MonoBehaviour
{
    /// <summary>
    /// The current splash instance, which the completion callbacks read to destroy it.
    /// </summary>
    private SplashScreen_Quasalor splash;
    /// <summary>
    /// Countdowns in milliseconds; a value above zero means the timer is armed.
    /// </summary>
    private float waitTime1;
    private float waitTime2;
    void Awake()
    {
        //初始适配
        float scaleFactor = Mathf.Max(1, Mathf.Floor(Mathf.Min(Screen.width / 360, Screen.height / 640)));
        // Integer division, so the factor is whole: 1080x1920 gives min(3, 3) = 3; a screen below
        // 360x640 keeps 1, as 0 would hide the UI and divide the camera size by zero.
        transform.GetComponent<CanvasScaler>().scaleFactor = scaleFactor;
        // Half the screen height in canvas units, so one world unit matches one canvas unit: 1920
        // / 3 / 2 = 320.
        GameObject.Find("Camera").GetComponent<Camera>().orthographicSize = Screen.height / scaleFactor / 2;

        waitTime1 = 30;
    }

    void PlaySplash()
    {
        UnityEngine.Object splashobj = Resources.Load("Quasalor/SplashScreen_MibeLor", typeof(GameObject));
        if (splashobj != null)
        {
            GameObject obj = Instantiate(splashobj) as GameObject;
            obj.transform.SetParent(transform);
            format(obj.transform);

            // Its completeAction is the hook that advances the chain.
            splash = obj.AddComponent<SplashScreen_Quasalor>();
            splash.completeAction = MibeLorComplete;
        }
    }

    void MibeLorComplete()
    {
        Destroy(splash.gameObject);
        UnityEngine.Object splashobj = Resources.Load("Quasalor/SplashScreen_Quasalor", typeof(GameObject));
        if (splashobj != null)
        {
            GameObject obj = Instantiate(splashobj) as GameObject;
            obj.transform.SetParent(transform);
            format(obj.transform);

            splash = obj.AddComponent<SplashScreen_Quasalor>();
            splash.completeAction = Mu77Complete;
        }
    }

    void Mu77Complete()
    {
        if (splash)
            Destroy(splash.gameObject);
        UnityEngine.Object splashobj = Resources.Load("HotUpData/UpDataAB", typeof(GameObject));
        if (splashobj != null)
        {
            GameObject obj = Instantiate(splashobj) as GameObject;
            obj.transform.SetParent(transform);
            format(obj.transform);

            // waitTime2 stays 0 until the update panel loads, so StartUp waits for it.
            waitTime2 = 30;
        }
    }

    void Update()
    {
        if (waitTime1 > 0)
        {
            // deltaTime is in seconds, so ×1000 gives milliseconds; at 60 fps each frame removes
            // about 16.7, so 30 runs out on the second frame.
            waitTime1 -= Time.deltaTime * 1000;
            if (waitTime1 <= 0)
            {
                PlaySplash();
            }
        }

        if (waitTime2 > 0)
        {
            waitTime2 -= Time.deltaTime * 1000;
            if (waitTime2 <= 0)
            {
                AppFacade.Instance.StartUp();
            }
        }
    }

    /// <summary>
    /// Stretches the instance over its parent with a top-left pivot. The scale reset undoes the
    /// compensation SetParent applies under the scaled canvas.
    /// </summary>
    void format(Transform tf)
    {
        RectTransform rt = tf.GetComponent<RectTransform>();
        rt.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, 0);
        rt.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, 0);
        rt.anchorMin = Vector2.zero;
        rt.anchorMax = Vector2.one;
        rt.pivot = new Vector2(0, 1);
        rt.localScale = new Vector3(1, 1, 1);
    }
}
