using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The scene object that the tests share, the speech server and a new data folder; what the scripts
/// print is kept.
/// </summary>
static class Scene
{
    static readonly StringWriter printed = new StringWriter();

    public static readonly GameObject player = Create();

    static GameObject Create()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        SpeechServer.Start(LoadSpokenWord.serverUrl);
        Console.SetOut(printed);
        GameObject player = new GameObject("player");
        player.AddComponent<AudioSource>();
        player.AddComponent<localTTS>();
        player.AddComponent<steevTTS>();
        return player;
    }

    /// <summary>
    /// The lines printed since the last call.
    /// </summary>
    public static string[] Printed()
    {
        string[] lines = printed.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        printed.GetStringBuilder().Clear();
        return lines;
    }

    /// <summary>
    /// Sends Update until OnProcessed fires; returns the processed message and the clips played.
    /// </summary>
    public static (string, string[]) Run()
    {
        string processed = null;
        localTTS.TTSAction done = message => processed = message;
        localTTS.OnProcessed += done;
        Time.deltaTime = 1;
        for (int frame = 0; processed == null && frame < 100; frame++)
            player.SendMessage("Update");
        localTTS.OnProcessed -= done;
        return (processed, Printed().Where(line => line.StartsWith("play ")).Select(line => line.Split(' ')[1]).ToArray());
    }
}
