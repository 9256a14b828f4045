// Stand-in for System.Speech.Synthesis (the Windows speech engine) under Mono: only the members
// MainForm calls. SpeakAsync speaks through Debian's espeak-ng.
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;

namespace System.Speech.Synthesis
{
    public enum VoiceGender
    {
        NotSet = 0,
        Male = 1,
        Female = 2,
        Neutral = 3
    }

    public enum VoiceAge
    {
        NotSet = 0,
        Child = 10,
        Teen = 15,
        Adult = 30,
        Senior = 65
    }

    public class Prompt
    {
    }

    public class SpeakCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SpeakCompletedEventArgs() : base(null, false, null)
        {
        }
    }

    public sealed class SpeechSynthesizer : IDisposable
    {
        private VoiceGender gGender = VoiceGender.NotSet;

        public event EventHandler<SpeakCompletedEventArgs> SpeakCompleted;

        public int Volume { get; set; } = 100;  // 0...100, espeak-ng amplitude
        public int Rate { get; set; }           // -10...10, 10 words a minute a step from espeak-ng's 175

        public void SelectVoiceByHints(VoiceGender gender, VoiceAge age)
        {
            gGender = gender;
        }

        public Prompt SpeakAsync(string textToSpeak)
        {
            string sVoice = gGender == VoiceGender.Female ? "en+f3" : "en";
            var aStartInfo = new ProcessStartInfo("espeak-ng",
                String.Format("-a {0} -s {1} -v {2} \"{3}\"", Volume, 175 + Rate * 10, sVoice, textToSpeak.Replace("\"", "")));
            aStartInfo.UseShellExecute = false;
            // SpeakCompleted comes on the caller's thread once espeak-ng has ended.
            AsyncOperation aOperation = AsyncOperationManager.CreateOperation(null);
            SendOrPostCallback aCompleted = delegate { SpeakCompleted?.Invoke(this, new SpeakCompletedEventArgs()); };
            var aProcess = new Process { StartInfo = aStartInfo, EnableRaisingEvents = true };
            EventHandler aEnded = delegate
            {
                aProcess.Dispose();
                aOperation.PostOperationCompleted(aCompleted, null);
            };
            aProcess.Exited += aEnded;
            try
            {
                // Not waited for, so the caller goes on while it speaks.
                aProcess.Start();
            }
            catch (Win32Exception)
            {
                // No espeak-ng: nothing is spoken, as with no audio device.
                aEnded(aProcess, EventArgs.Empty);
            }
            return new Prompt();
        }

        public void Dispose()
        {
            // Each espeak-ng process is released when it ends, so nothing else is held here.
        }
    }
}
