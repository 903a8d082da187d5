// The start: the Unity player's part only. It sets the device's screen, builds the splash scene in
// code, and plays frames until the game has started, printing what appears.
using System;
using UnityEngine;
using UnityEngine.UI;

Screen.width = 1080;
Screen.height = 1920;
Camera camera = new GameObject("Camera").AddComponent<Camera>();
GameObject canvas = new GameObject("Canvas");
CanvasScaler scaler = canvas.AddComponent<CanvasScaler>();
canvas.AddComponent<SplashScreen>();
Console.WriteLine($"canvas scale factor {scaler.scaleFactor}, camera orthographic size {camera.orthographicSize}");

string[] panels = { "SplashScreen_MibeLor(Clone)", "SplashScreen_Quasalor(Clone)", "UpDataAB(Clone)", "GameManager" };
int shown = 0;
for (int frame = 1; shown < panels.Length && frame <= 1000; frame++)
{
    Host.Frame(1 / 30f);
    if (GameObject.Find(panels[shown]) != null)
    {
        Console.WriteLine($"frame {frame}: {panels[shown]} appears");
        shown++;
    }
}
Console.WriteLine(shown == panels.Length ? "the game has started" : "the game did not start");
