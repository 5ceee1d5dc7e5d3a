// Stands in for System.Speech's SpeechSynthesizer, which Mono lacks: each text is spoken in turn by Debian's espeak-ng.
using System.Diagnostics;
using System.Text;
using System.Threading.Tasks;

namespace System.Speech.Synthesis
{
    public sealed class SpeechSynthesizer
    {
        private readonly object sync = new object();
        private Task tail = Task.FromResult(0);
        private int generation;
        private Process current;

        /// <summary>-10 .. 10, 0 is the normal speed (175 words a minute for espeak-ng).</summary>
        public int Rate { get; set; }

        /// <summary>espeak-ng plays to the default audio device.</summary>
        public void SetOutputToDefaultAudioDevice()
        {
        }

        /// <summary>Queues the text behind the earlier ones and returns at once.</summary>
        public Prompt SpeakAsync(string textToSpeak)
        {
            int wordsPerMinute = (int)(175 * Math.Pow(3, Rate / 10.0));
            lock (sync)
            {
                int queuedIn = generation;
                tail = tail.ContinueWith(t => Speak(textToSpeak, wordsPerMinute, queuedIn));
            }
            return new Prompt();
        }

        /// <summary>Drops the queued texts and stops the one being spoken.</summary>
        public void SpeakAsyncCancelAll()
        {
            lock (sync)
            {
                generation++;
                try
                {
                    if (current != null)
                        current.Kill();
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        private void Speak(string text, int wordsPerMinute, int queuedIn)
        {
            Process p;
            lock (sync)
            {
                if (queuedIn != generation)
                    return;
                p = current = Process.Start(new ProcessStartInfo("espeak-ng", "--stdin -s " + wordsPerMinute)
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true
                });
            }
            byte[] bytes = Encoding.UTF8.GetBytes(text ?? "");
            p.StandardInput.BaseStream.Write(bytes, 0, bytes.Length);
            p.StandardInput.Close();
            p.WaitForExit();
            lock (sync)
            {
                current = null;
            }
            p.Dispose();
        }
    }

    /// <summary>What SpeakAsync hands back.</summary>
    public class Prompt
    {
    }
}
