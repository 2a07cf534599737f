using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a clean engine with its own temporary data folder and the shipped
/// StreamingAssets, and drives frames through the stand-in's loop.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string dataFolder;

    protected GameTest()
    {
        EngineLoop.Reset();
        dataFolder = Directory.CreateTempSubdirectory("gametest").FullName;
        Application.persistentDataPath = dataFolder;
        Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineLoop.RunFrame();
        }
    }

    public virtual void Dispose()
    {
        EngineLoop.Reset();
        Directory.Delete(dataFolder, true);
    }
}
