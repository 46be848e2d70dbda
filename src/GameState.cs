/// <summary>
/// The saved settings; control holds the one instance that the scripts read and change.
/// </summary>
public class GameState
{

    public static GameState control = new GameState();

    public bool steevTTS = true;

    public float tts_loudness = 1f;

    public float tts_pitch = 1f;
}
