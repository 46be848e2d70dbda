// Stand-in for the speech server that LoadSpokenWord downloads from: GET /<word> answers with the
// WAV that espeak-ng makes of that word, given on its standard input so that no word is an option.
using System.Diagnostics;
using System.Net;
using System.Threading;

public static class SpeechServer
{
    public static void Start(string prefix)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                Process espeak = Process.Start(new ProcessStartInfo("espeak-ng", "--stdout") { RedirectStandardInput = true, RedirectStandardOutput = true });
                espeak.StandardInput.Write(context.Request.Url.AbsolutePath.Substring(1));
                espeak.StandardInput.Close();
                espeak.StandardOutput.BaseStream.CopyTo(context.Response.OutputStream);
                espeak.WaitForExit();
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
    }
}
