// The start: plays the engine's part. Arguments: "endless" or "story DIARY_ID", then an optional
// device tier "low" or "worst". Then reads lines from stdin: "frames N", "send OBJECT METHOD [ARG]",
// "screen"; at their end the app quits.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        string mode = args.Length > 0 ? args[0] : "endless";
        int diaryId = mode == "story" && args.Length > 1 ? int.Parse(args[1]) : 1;
        PerformanceUtil.IsWorstConfigure = Array.IndexOf(args, "worst") > 0;
        PerformanceUtil.IsLowConfigure = Array.IndexOf(args, "low") > 0;
        Scene.SetUp(Path.Combine(AppContext.BaseDirectory, "save"));
        Scene.StartGame(mode, diaryId);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            switch (words[0])
            {
                case "frames":
                    for (int i = int.Parse(words[1]); i > 0; i--)
                    {
                        EngineHost.Frame(0.1f);
                    }
                    break;
                case "send":
                    Scene.Send(words[1], words[2], words.Length > 3 ? words[3] : null);
                    EngineHost.Frame(0.1f);
                    break;
                case "screen":
                    Console.Write(Scene.Screen());
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        EngineHost.SendAppMessage("OnApplicationQuit");
    }
}
