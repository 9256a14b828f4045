// Stand-in for System.Speech.Synthesis (the Windows speech engine) under Mono: only the members
// MainForm calls. SpeakAsync speaks through Debian's espeak-ng.
using System.ComponentModel;
using System.Diagnostics;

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

    public sealed class SpeechSynthesizer
    {
        private VoiceGender gGender = VoiceGender.NotSet;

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
            try
            {
                // Not waited for, so the caller goes on while it speaks.
                Process.Start(aStartInfo)?.Dispose();
            }
            catch (Win32Exception)
            {
                // No espeak-ng: nothing is spoken, as with no audio device.
            }
            return new Prompt();
        }
    }
}
