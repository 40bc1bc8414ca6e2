// The host's part: plays the engine for the game. Each line on standard input is a tap ("x y" in
// pixels, or empty for the screen's centre); the game ends at the end of input.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using BattleSlides;
using UnityEngine;

Application.persistentDataPath = args.Length > 0 ? Path.GetFullPath(args[0]) : Path.Combine(Environment.CurrentDirectory, "persistent");
Application.streamingAssetsPath = "file://" + Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
Screen.width = 1080;
Screen.height = 1920;

BattleSlidesMain main = new GameObject("Main").AddComponent<BattleSlidesMain>();
main.Awake();
main.Start();

ConcurrentQueue<string> taps = new ConcurrentQueue<string>();
bool ended = false;
new Thread(() =>
{
    string line;
    while ((line = Console.ReadLine()) != null)
    {
        taps.Enqueue(line);
    }
    ended = true;
}) { IsBackground = true }.Start();

while (!ended || !taps.IsEmpty)
{
    Time.frameCount++;
    string tap;
    if (taps.TryDequeue(out tap))
    {
        string[] xy = tap.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (xy.Length == 2)
        {
            Input.Tap(new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0f));
        }
        else
        {
            Input.Tap();
        }
    }
    main.Update();
    Thread.Sleep((int)(Time.deltaTime * 1000));
}
