// The start: does the engine player's part and no more. It sets the data folders, builds the
// first scene (the title) from the game's own classes, and runs frames until the game quits,
// loads a scene that has no builder, or the frame count given on the command line is reached.
//   dotnet run --project player [dataFolder] [maxFrames]
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string dataFolder = Path.GetFullPath(args.Length > 0 ? args[0] : "data");
        int maxFrames = args.Length > 1 ? int.Parse(args[1]) : 60 * 60 * 10;
        Directory.CreateDirectory(dataFolder);
        Application.persistentDataPath = dataFolder;
        Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        EngineLoop.RegisterScene(TitleScene.Name, TitleScene.Build);
        Application.LoadLevel(TitleScene.Name);

        int frame = 0;
        while (frame < maxFrames && !EngineLoop.QuitRequested && EngineLoop.MissingScene == null)
        {
            EngineLoop.RunFrame();
            frame++;
            if (frame == 1)
            {
                // The engine would draw the title's texts; the player writes the version line instead.
                Debug.Log("Title: " + GameObject.Find("TitleLogo").GetComponent<TitleLogo>().version.text);
            }
        }
        Debug.Log("Player stopped after " + frame + " frames (" + Time.time.ToString("0.00") + " s)"
            + (EngineLoop.MissingScene != null ? ": scene '" + EngineLoop.MissingScene + "' has no builder." : "."));
        return 0;
    }
}
