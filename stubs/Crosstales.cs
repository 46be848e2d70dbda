// Stand-in for RT-Voice: there is no system voice here, so SpeakNative writes the text it would speak.
namespace Crosstales.RTVoice
{
    public static class Speaker
    {
        public static void SpeakNative(string text)
        {
            System.Console.WriteLine("speak: " + text);
        }
    }
}
