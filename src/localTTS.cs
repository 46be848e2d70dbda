/*
 * Speaks text word by word from a static queue of word clips. PlayString strips and lowercases the
 * text, appends a stop marker and queues each word, starting a download for any word found in
 * neither Resources nor the cached wav files. Update, on the one instance kept across scenes,
 * plays the head word once the previous clip's time has run out. It loads either a bundled clip or
 * a cached wav through a coroutine. When the queue drains it raises OnProcessed once with the last
 * requested string.
 */
using UnityEngine;

using System.Collections;

using System.Collections.Generic;


using System.IO;

using System.Text.RegularExpressions;



public class localTTS : MonoBehaviour {


    public delegate void TTSAction(string processedmessage);



    public static event TTSAction OnProcessed;


    public float loudness = 1f;

    public float speed =1f;

    /// <summary>
    /// Set by the first instance to wake; any later copy destroys itself, so one object plays the
    /// queue.
    /// </summary>
    public static localTTS ttscontrol;

    /// <summary>
    /// Static so the static PlayString can fill it; Update on the kept instance empties it from the
    /// front.
    /// </summary>
    public static List<string> audioToPlay = new List<string>();

    public static string currentplaystring;

    /// <summary>
    /// Seconds left before the next word may start, counted down by Update and set from each clip's
    /// length.
    /// </summary>
    public static float timeToWait = 0;


    public static string LastLevelPlayed;

    static AudioSource[] allAudioSources;

    void Awake()
    {

        if (ttscontrol == null)
        {
            DontDestroyOnLoad(gameObject);

            ttscontrol = this;
        }

        else if (ttscontrol != this)

        {
            Destroy(gameObject);
        }
    }


    static void StopAllAudio()
    {
        allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        foreach (AudioSource audioS in allAudioSources)
        {
            audioS.Stop();
        }
    }


    void Start () {
	
	}
	
	void Update () {

        // Empty entries, from doubled spaces and the final split, are dropped without playing, so
        // they never stall the queue; every word of one letter or more plays.
        if (audioToPlay.Count > 0 && audioToPlay[0].Length > 0)
        {
            if (timeToWait <= 0)
            {
                PlayFile(audioToPlay[0]);
                audioToPlay.RemoveAt(0);
            }
            else
                timeToWait -= Time.deltaTime;
        }
        else if (audioToPlay.Count > 0)
        {
            audioToPlay.RemoveAt(0);
        }
        //dipatch event to say finished playing string only if a subscriber is set
        else if (audioToPlay.Count <= 0 && OnProcessed != null && currentplaystring != "done16528347651276")
        {       
            OnProcessed(currentplaystring);
            currentplaystring = "done16528347651276";
        }

        // These settings overwrite the inspector values every frame, which also undoes the speed
        // reset made in loadAndPlay.
        loudness = GameState.control.tts_loudness;
        speed = GameState.control.tts_pitch;

    }

    public static void ScoreTarget(int score, int levelUpTarget)
    {

        // For 1250 and 2000 this queues "your score is one thousand two hundred fifty your score
        // target is two thousand".
        string scoreTargetString = "your score is " + NumberToWords( score) + " your score target is " + NumberToWords( levelUpTarget);

        PlayString(scoreTargetString);


    }


    //playString fills the audioToPlay list with all the things to say

    public static void PlayString(string stringToPlay)
    {

        // Shifts the last three requested messages down by one, dropping the oldest.
        PlayerData.control.thirdTTSmessage = PlayerData.control.secondTTSmessage;
        PlayerData.control.secondTTSmessage = PlayerData.control.lastTTSmessage;
        PlayerData.control.lastTTSmessage = stringToPlay;

        currentplaystring = stringToPlay;

        // Keeps only letters, digits, spaces and hyphens; the stop marker is appended afterwards,
        // so its underscores survive.
        stringToPlay = Regex.Replace(stringToPlay, "[^a-zA-Z0-9 -]", string.Empty);
        stringToPlay += " _stop_ ";
        // A single pass shortens runs of spaces but does not collapse them fully.
        stringToPlay = stringToPlay.Replace("  ", " ");
        stringToPlay = stringToPlay.ToLower();
        // "Hi, there!" becomes "hi there _stop_ " and splits into "hi", "there", "_stop_" and an
        // empty entry.
        string[] words = stringToPlay.Split(new char[] { ' ' });
        foreach (string word in words)
        {
            audioToPlay.Add(word);
            // A download starts only when the word is neither a bundled resource nor a cached wav,
            // though it is queued either way.
            if (Resources.Load(word) == null && !File.Exists(Application.persistentDataPath + "/" + word + ".wav"))
            {
                LoadSpokenWord downloader = new LoadSpokenWord();
                downloader.downloadClip(word);
            }

        }

    }


    public static void PlayString(string stringToPlay, bool priorityClearPlayList)
    {
        if (priorityClearPlayList == true)
        {
            ClearPlayList();
            PlayString(stringToPlay);
            priorityClearPlayList = false;
        }
        else
            PlayString(stringToPlay);
    }

    public static void ClearPlayList()
    {
        audioToPlay.Clear();      
        timeToWait = 0;
    }



    //conver number to spoken text

    public static string NumberToWords(int number)
    {
        if (number == 0)
            return "zero";
        if (number < 0)
            return "minus " + NumberToWords(-number);

        string words = string.Empty;

        // Each scale is spelled recursively and removed, so 3005012 yields "three million five
        // thousand twelve".
        if ((number / 1000000) > 0)
        {
            words += NumberToWords(number / 1000000) + " million ";
            number %= 1000000;
        }
        if ((number / 1000) > 0)
        {
            words += NumberToWords(number / 1000) + " thousand ";
            number %= 1000;
        }
        if ((number / 100) > 0)
        {
            words += NumberToWords(number / 100) + " hundred ";
            number %= 100;
        }
        if (number > 0)
        {
            var unitsMap = new[] { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten", "eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen" };
            var tensMap = new[] { "zero", "ten", "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" };

            // Numbers below twenty have their own names; above that, 47 gives "forty seven" and 40
            // just "forty".
            if (number < 20)
                words += unitsMap[number];
            else
            {
                words += tensMap[number / 10];
                if ((number % 10) > 0)
                    words += " " + unitsMap[number % 10];
            }
        }
        return words;
    }
   



    void PlayFile( string file)



    {
       
       if (Resources.Load(file) != null)
        {
            AudioClip audioTrack = (AudioClip)Resources.Load(file);
            GetComponent<AudioSource>().pitch = speed;
            GetComponent<AudioSource>().volume = loudness;
            GetComponent<AudioSource>().clip = audioTrack;
            GetComponent<AudioSource>().Play();
            // The wait is shortened by the pitch factor, so a 2 second clip at speed 2 waits 1
            // second.
            timeToWait = GetComponent<AudioSource>().clip.length / speed;
        }
        else
            StartCoroutine(loadAndPlay(file));




    }



    IEnumerator loadAndPlay(string file)

    {
        string path = "file:///" + Application.persistentDataPath + "/" + file + ".wav";

        WWW request = new WWW(path);

        // The next word waits while this clip loads; its length replaces the wait once it plays.
        timeToWait = float.PositiveInfinity;

        yield return request;

        // Loaded as a non-3D, streamed clip.
        AudioClip audioTrack = request.GetAudioClip(false, true);
        request.Dispose();

        // Speed is reset to 1 so the wait equals the clip's full length.
        speed = 1;

        GetComponent<AudioSource>().pitch = 1;
        GetComponent<AudioSource>().volume = 1.3f;
        GetComponent<AudioSource>().clip = audioTrack;
        GetComponent<AudioSource>().Play();
        timeToWait = GetComponent<AudioSource>().clip.length / speed;

    }

  
}
