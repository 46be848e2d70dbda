/// <summary>
/// The player's data; control holds the one instance, with the last three spoken messages.
/// </summary>
public class PlayerData
{

    public static PlayerData control = new PlayerData();

    public string lastTTSmessage;

    public string secondTTSmessage;

    public string thirdTTSmessage;
}
