using UnityEngine;

using Crosstales.RTVoice;



public class steevTTS : MonoBehaviour
{

    /// <summary>
    /// this builds up string and tells steevtts to say it
    /// </summary>

    public bool steevplay = true;

    void Start () {
    }
   

    /// <summary>
    /// Speaks through the system voice while steevplay, refreshed from the saved setting, is true.
    /// </summary>
    public void Say(string yarn)
    {
        steevplay = GameState.control.steevTTS;
        if (steevplay)
            Crosstales.RTVoice.Speaker.SpeakNative(yarn);
        Debug.Log("steev asked to say ... " + yarn);
    }

   // this allows remote code to switch steev on or off
    public void switchOn()
    {
        GameState.control.steevTTS = true;
    }

    public void switchOff()
    {
        GameState.control.steevTTS = false;
    }


}
