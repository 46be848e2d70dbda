/*
 * xUnit tests that drive the one shared Scene player: each test queues speech through localTTS's
 * static members, then checks the queue, PlayerData, or the clip names that Scene.Run collects
 * from the "play" lines printed over Update frames. Scene turns off parallel runs, so the tests
 * never overlap on this static state.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LocalTTSTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test; the Printed
    /// call throws away output left by earlier tests.
    /// </summary>
    public LocalTTSTests()
    {
        GameState.control = new GameState();
        localTTS.ClearPlayList();
        Scene.Printed();
    }

    [Fact]
    public void PlayStringSpeaksEachWordThenStop()
    {
        localTTS.PlayString("Hi, Bob! I have a dog");

        // The clip is on disk before any frame runs, named by the lowercased word with its
        // punctuation removed.
        Assert.True(File.Exists(Application.persistentDataPath + "/bob.wav"));
        (string processed, string[] played) = Scene.Run();
        Assert.Equal("Hi, Bob! I have a dog", processed);
        Assert.Equal(new[] { "hi", "bob", "i", "have", "a", "dog", "_stop_" }, played);
    }

    [Fact]
    public void PriorityDropsWordsNotYetSpoken()
    {
        localTTS.PlayString("one two");
        // One frame starts "one", so the priority call below drops only the still-queued "two".
        Scene.player.SendMessage("Update");
        localTTS.PlayString("three", true);

        Assert.Equal(new[] { "one", "three", "_stop_" }, Scene.Run().Item2);
    }

    [Fact]
    public void ScoreTargetQueuesNumbersInWords()
    {
        localTTS.ScoreTarget(7, 12);

        // Splitting on the trailing space adds an empty last entry, which the queue must match
        // too.
        Assert.Equal("your score is seven your score target is twelve _stop_ ".Split(' '), localTTS.audioToPlay);
    }

    [Fact]
    public void NumberToWordsCoversEveryScale()
    {
        Assert.Equal("zero", localTTS.NumberToWords(0));
        Assert.Equal("thirteen", localTTS.NumberToWords(13));
        Assert.Equal("forty two", localTTS.NumberToWords(42));
        Assert.Equal("two thousand three hundred five", localTTS.NumberToWords(2305));
        Assert.Equal("one million seven", localTTS.NumberToWords(1000007));
        Assert.Equal("minus forty two", localTTS.NumberToWords(-42));
    }

    [Fact]
    public void PlayerDataKeepsTheLastThreeMessages()
    {
        foreach (string message in new[] { "one", "two", "three", "hi" })
            localTTS.PlayString(message);

        Assert.Equal(("hi", "three", "two"), (PlayerData.control.lastTTSmessage, PlayerData.control.secondTTSmessage, PlayerData.control.thirdTTSmessage));
    }

    [Fact]
    public void BundledClipsFollowTheSettingsAndDownloadedOnesDoNot()
    {
        GameState.control.tts_pitch = 2;
        GameState.control.tts_loudness = 0.5f;
        Scene.player.SendMessage("Update");
        localTTS.PlayString("hi");
        AudioSource source = Scene.player.GetComponent<AudioSource>();

        Scene.player.SendMessage("Update");
        Scene.player.SendMessage("Update");
        // A downloaded clip plays at pitch 1 and volume 1.3 whatever the settings, and waits its
        // own length. The final "_stop_" clip from Resources takes pitch 2 and volume 0.5 and
        // waits 0.05.
        Assert.Equal((1f, 1.3f, source.clip.length), (source.pitch, source.volume, localTTS.timeToWait));
        Scene.Run();
        Assert.Equal(("_stop_", 2f, 0.5f, 0.05f), (source.clip.name, source.pitch, source.volume, localTTS.timeToWait));
    }

    [Fact]
    public void ASecondLocalTTSDestroysItself()
    {
        localTTS first = localTTS.ttscontrol;

        // AddComponent calls Awake before it returns, so the check can follow at once.
        new GameObject("other").AddComponent<localTTS>();
        Assert.Same(first, localTTS.ttscontrol);
        Assert.Same(first, Assert.Single(Object.FindObjectsOfType(typeof(localTTS))));
    }

    [Fact]
    public void SteevSaysThroughTheSystemVoiceOnlyWhileSwitchedOn()
    {
        steevTTS steev = Scene.player.GetComponent<steevTTS>();

        steev.Say("on");
        steev.switchOff();
        steev.Say("off");
        steev.switchOn();
        steev.Say("on again");
        Assert.Equal(new[] { "speak: on", "speak: on again" }, Scene.Printed().Where(line => line.StartsWith("speak: ")));
    }
}
