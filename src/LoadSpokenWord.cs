using UnityEngine;

using System.IO;

using System.Net.Http;


/// <summary>
/// Downloads a word's spoken clip from the speech server into the data folder.
/// </summary>
public class LoadSpokenWord
{

    // The speech server's address; the word is appended to it.
    public static string serverUrl = "http://127.0.0.1:5005/";

    static readonly HttpClient client = new HttpClient();

    // The clip is saved before this returns, so a queued word's clip is there when its turn comes.
    public void downloadClip(string word)
    {
        byte[] clip = client.GetByteArrayAsync(serverUrl + word).GetAwaiter().GetResult();
        File.WriteAllBytes(Application.persistentDataPath + "/" + word + ".wav", clip);
    }
}
