// Starts the game for a test through the example's scene code, in a fresh save folder, with the
// game's singletons cleared.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class TestScene
{
    /// Clears the engine and every singleton of the game, then sets the scene up in a new folder.
    public static void SetUp()
    {
        foreach (Type type in typeof(GameInstance).Assembly.GetTypes())
        {
            if (type.IsGenericTypeDefinition)
            {
                continue;
            }
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.FieldType == type && !field.IsLiteral && !field.IsInitOnly)
                {
                    field.SetValue(null, null);
                }
            }
        }
        Scene.SetUp(Path.Combine(Path.GetTempPath(), "bulltests", Guid.NewGuid().ToString("N")));
    }

    /// Sets up and starts "endless", or "story" on a diary.
    public static void Start(string mode, int diaryId = 1)
    {
        SetUp();
        Scene.StartGame(mode, diaryId);
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            EngineHost.Frame(0.1f);
        }
    }
}
