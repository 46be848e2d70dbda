// The start: plays Unity's part for the scripts, one scene object and its frames, and no more.
using System.Threading;
using Dreamteck.Splines;
using UnityEngine;

SpeechServer.Start(LoadSpokenWord.serverUrl);
GameObject player = new GameObject("player");
player.AddComponent<AudioSource>();
player.AddComponent<localTTS>();
steevTTS steev = player.AddComponent<steevTTS>();
player.AddComponent<BlankUser>();
bool processed = false;
localTTS.OnProcessed += message =>
{
    Debug.Log("processed: " + message);
    processed = true;
};
string text = string.Join(" ", args);
steev.Say(text);
localTTS.PlayString(text);
player.SendMessage("Start");
while (!processed)
{
    Time.deltaTime = 0.02f;
    player.SendMessage("Update");
    player.SendMessage("LateUpdate");
    Thread.Sleep(20);
}
