/*
 * Shows a small borderless, always-on-top overlay that rolls a number from 1 to 20 each time a
 * global hotkey is pressed, counts rolls and twenties, and keeps a short history of recent
 * results. The hotkey is registered with Windows under id 0 with no modifiers. It arrives in
 * WndProc as WM_HOTKEY, which calls UpdateRollLabel. The key starts as Z and is replaced in
 * MainForm_Load by a saved key file if one exists. SettingsForm can change it by writing the
 * static key fields and setting a flag that UpdateKeybinds acts on when that form closes. A
 * thread-pool timer refreshes the clock label every second.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Speech.Synthesis;
using System.Runtime.InteropServices;
using System.Threading;

namespace PoE_Hard_Mode
{
    public partial class MainForm : Form
    {
        #region Global Variables

        /// <summary>
        /// Windows sends a registered hotkey to this window's message loop even while another
        /// application has focus.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk);
        [DllImport("user32.dll")]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);
        /// <summary>
        /// Only None is used below, both as the hotkey id and as the modifier flags.
        /// </summary>
        private enum KeyModifier
        {
            None = 0,
            Alt = 1,
            Control = 2,
            Shift = 4,
            WinKey = 8
        }
        /// <summary>
        /// These fields are static so SettingsForm can read and write the key without a reference
        /// to this form. gCustomRollKeyBind holds the virtual-key code passed to RegisterHotKey,
        /// and gsCustomRollKeyBind holds the same key as text.
        /// </summary>
        public static int gDefaultRollKeyBind = (int)Keys.Z;
        public static int gCustomRollKeyBind = (int)Keys.Z;
        public static string gsCustomRollKeyBind = "Z";
        /// <summary>
        /// Set by SettingsForm's Save button and cleared by UpdateKeybinds.
        /// </summary>
        public static bool gbKeyBindsNeedUpdating = false;
        /// <summary>
        /// Running totals for the win percentage; giTotalRolls is raised before the division, so it
        /// is at least 1 there.
        /// </summary>
        public static int giTotalRolls = 0;
        public static int giTotalTwenties = 0;
        public int giPositionX1;
        public int giPositionY1;
        public int giPositionX2;
        public int giPositionY2;
        /// <summary>
        /// Created in MainForm_Load and disposed in btnExit_Click.
        /// </summary>
        private System.Threading.Timer IntervalTimer;
        #endregion
        #region Form Move By Panel

        [DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam); //SendMessage() declaration
        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();//ReleaseCapture() declaration
        /// <summary>
        /// Sending WM_NCLBUTTONDOWN with HT_CAPTION makes Windows treat the press as a click on a
        /// title bar, which lets the borderless form be dragged.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        #endregion

        #region Keep time

        /// <summary>
        /// Runs on a thread-pool thread, so the label is changed through Invoke on the UI thread.
        /// The hh format is a 12-hour clock, and trimming the leading zero turns 09:05:03 into
        /// 9:05:03.
        /// </summary>
        public void IntervalTimer_Elapsed(object state)
        {
            var sTime = DateTime.Now.ToString("hh:mm:ss");
            sTime = sTime.TrimStart(new Char[] { '0' });
            if (!(lblCurrentTime.IsDisposed))
            {
                try
                {
                    this.Invoke((MethodInvoker) delegate
                    {
                        lblCurrentTime.Text = "Time:   " + sTime;
                    });
                }
                catch (InvalidOperationException)
                {
                    // The form closed between the check and the call, so there is no clock to update.
                }
            }
            
        }
        #endregion

        /// <summary>
        /// Registers the default key as soon as the window handle exists; LoadSettings may replace
        /// it during Load.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            //Register hotkey
            int tHotKey_ID = (int)KeyModifier.None;//current hotkey id
            RegisterHotKey(this.Handle, tHotKey_ID, tHotKey_ID, gCustomRollKeyBind);
        }
        /// <summary>
        /// False while the checkbox shows Off; WndProc then ignores hotkey messages.
        /// </summary>
        public bool gbToggleOnOff = true;
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Load Settings and set up form
            LoadSettings();
            
            Color panelBackgroundColor = System.Drawing.Color.FromArgb(220, 120, 76, 1);
            MainPanel.BackColor = panelBackgroundColor;
            btnExit.BackColor = panelBackgroundColor;
            cbToggleOnOff.BackColor = Color.Transparent;
            lblRollHistory.BackColor = Color.Transparent;
            lblRollCounter.BackColor = Color.Transparent;
            lblWinCounter.BackColor = Color.Transparent;
            lblCurrentTime.BackColor = Color.Transparent;
            lblTimeOfLastRoll.BackColor = Color.Transparent;

            this.TopMost = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            this.FormBorderStyle = FormBorderStyle.None;

            // Set up interval timer
            TimeSpan aFastTimeSpan = new TimeSpan(0, 0, 1);
            // The first tick comes after one second, then one every second.
            IntervalTimer = new System.Threading.Timer(new TimerCallback(IntervalTimer_Elapsed), null, aFastTimeSpan, aFastTimeSpan);

            // Allow form to be moved by panel or its child controls
            foreach (Control obj in MainPanel.Controls)
            {
                // Buttons and the checkbox are left out so their clicks are not turned into window
                // drags.
                if (obj != btnExit && obj != cbToggleOnOff && obj!=btnSettings)
                {
                    obj.MouseDown += new MouseEventHandler(MainPanel_MouseDown);
                }
            }
            
        }
        #region Class Methods

        /// <summary>
        /// Off unregisters id 0 so the key is no longer captured; On registers the current key
        /// again under the same id.
        /// </summary>
        private void cbToggleOnOff_CheckedChanged(object sender, EventArgs e)
        {
            if (!(cbToggleOnOff.Checked))
            {
                cbToggleOnOff.Text = "Off";
                gbToggleOnOff = false;
                int aHotKey_ID = (int)KeyModifier.None;//current hotkey id
                UnregisterHotKey(this.Handle, aHotKey_ID);
            }
            else
            {
                cbToggleOnOff.Text = "On";
                gbToggleOnOff = true;
                int aHotKey_ID = (int)KeyModifier.None;//current hotkey id
                RegisterHotKey(this.Handle, aHotKey_ID, aHotKey_ID, gCustomRollKeyBind);
            }
        }

        /// <summary>
        /// Base processing runs first so ordinary window messages keep working; 0x0312 is
        /// WM_HOTKEY.
        /// </summary>
        protected override void WndProc(ref Message m)//Message m refrence
        {
            base.WndProc(ref m);//call the parant class to preserver functionality
            if (!gbToggleOnOff)
            {
                return;
            }
            if (m.Msg == 0x0312)//check if Message is Hot key by its ID
                               //0x0312 is Hot key ID WM_HOTKEY
            {
                UpdateRollLabel();
            }
        }
        /// <summary>
        /// Next(1, 21) excludes its upper bound, so a roll is 1 to 20 and only 20 counts as a win.
        /// For example, 3 wins after 40 rolls shows Wins 3 7.5%.
        /// </summary>
        public void UpdateRollLabel()
        {
            Random aRandom = new Random();
            int aiRoll = aRandom.Next(1, 21);

            giTotalRolls += 1;
            lblRollCounter.Text = "Rolls " + giTotalRolls.ToString();
            var sTime = DateTime.Now.ToString("hh:mm:ss");
            sTime = sTime.TrimStart(new Char[] { '0' });
            
            lblTimeOfLastRoll.Text = "Roll @ " + sTime;
            if (aiRoll == 20)
            {
                SpeechSynthesizer aSpeechSynth = new SpeechSynthesizer();
                aSpeechSynth.Volume = 100;  // 0...100
                aSpeechSynth.Rate = 1;     // -10...10
                aSpeechSynth.SelectVoiceByHints(VoiceGender.Female, VoiceAge.Adult);
                // Released once it has spoken; disposing it sooner would cut the speech off.
                aSpeechSynth.SpeakCompleted += delegate { aSpeechSynth.Dispose(); };
                // Speaking asynchronously returns at once, so the labels below update without
                // waiting for the voice.
                aSpeechSynth.SpeakAsync("Winner");

                giTotalTwenties += 1;
            }
            
            float aPercentageHit = (float)giTotalTwenties / giTotalRolls * 100;
            string sPercent = String.Format(" {0:0.0}%", aPercentageHit);
            lblWinCounter.Text = "Wins " + giTotalTwenties.ToString() + sPercent;

            // The starting prompt contains ll, so the first roll clears it; history entries are
            // only spaces and digits and never match.
            if (lblRollHistory.Text.Contains("ll"))
            {
                lblRollHistory.Text = "";
            }

            string sRollHistory = lblRollHistory.Text + "   " + aiRoll.ToString();
            // Each entry is three spaces plus one or two digits, so the oldest whole entry ends
            // where the next entry's spaces begin.
            if (sRollHistory.Length >= 26)
            {
                // Example: six one-digit entries make 24 characters, so nothing is removed. A
                // seventh makes 28, IndexOf finds the spaces at index 4, and removing 4 characters
                // drops the first entry.
                sRollHistory = sRollHistory.Remove(0, sRollHistory.IndexOf("   ", 3));
            }
            lblRollHistory.Text = sRollHistory;


        }
        /// <summary>
        /// Only the left button starts a drag.
        /// </summary>
        private void MainPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }
        /// <summary>
        /// The first character, upper-cased, is used as the virtual-key code, which equals the Keys
        /// value for letters and digits: q becomes 81, Keys.Q. The new key is registered before
        /// saving, so it is active even when the save step returns early.
        /// </summary>
        private void UpdateKeybinds()
        {
            // An empty entry keeps the current hotkey and only clears the flag.
            if (string.IsNullOrEmpty(gsCustomRollKeyBind))
            {
                gbKeyBindsNeedUpdating = false;
                return;
            }
            gCustomRollKeyBind = Char.ToUpper(gsCustomRollKeyBind.ToCharArray()[0]);
            // Unregister old key
            int aHotKey_ID = (int)KeyModifier.None;//current hotkey id
            UnregisterHotKey(this.Handle, aHotKey_ID);
            // Register new hotkey
            RegisterHotKey(this.Handle, aHotKey_ID, aHotKey_ID, gCustomRollKeyBind);

            
            // Final setting step
            try
            {
                System.IO.Directory.CreateDirectory("c:\\PoE Hard Mode");
            }
            catch (Exception)
            {
                // Returning here skips clearing gbKeyBindsNeedUpdating, so the flag stays set.
                MessageBox.Show("Could not save keybind choice to a text file on c drive.");
                return;
            }
            string sPath = "c:\\PoE Hard Mode\\MainRollKeyBind.txt";
            // Either branch leaves the file holding only the new key followed by a line break.
            if (!(System.IO.File.Exists(sPath)))
            {
                System.IO.File.Create(sPath).Dispose();
                using (TextWriter tw = new StreamWriter(sPath))
                {
                    tw.WriteLine(gsCustomRollKeyBind);
                }
            }
            else if (System.IO.File.Exists(sPath))
            {
                using (TextWriter tw = new StreamWriter(sPath,false))
                {
                    tw.WriteLine(gsCustomRollKeyBind);
                }
            }

            gbKeyBindsNeedUpdating = false;
        }
        /// <summary>
        /// Runs during Load; if the file is missing or empty, the key registered in the constructor
        /// stays.
        /// </summary>
        private void LoadSettings()
        {

            // Load Roll Keybind
            string sPath = "c:\\PoE Hard Mode\\MainRollKeyBind.txt";
            string sTempKeyBind = "";
            if (System.IO.File.Exists(sPath))
            {
                sTempKeyBind = System.IO.File.ReadAllText(sPath);
            }

            if (sTempKeyBind == "")
            {
                return;
            }
            // The file text ends with the line break WriteLine wrote; only its first character
            // is the key.
            gCustomRollKeyBind = Char.ToUpper(sTempKeyBind.ToCharArray()[0]);
            gsCustomRollKeyBind = sTempKeyBind.Substring(0, 1).ToUpper();
            // Register Hotkey
            int aHotKey_ID = (int)KeyModifier.None;//current hotkey id
            // Id 0 is already held by the constructor's registration, so it is released before the
            // loaded key is registered.
            UnregisterHotKey(this.Handle, aHotKey_ID);
            RegisterHotKey(this.Handle, aHotKey_ID, aHotKey_ID, gCustomRollKeyBind);
        }

        #endregion

        #region Form Events
        
        /// <summary>
        /// The settings window is modeless. Its closing handler applies a key change only if Save
        /// was pressed, so closing without saving keeps the current hotkey.
        /// </summary>
        private void btnSettings_Click(object sender, EventArgs e)
        {
            SettingsForm aForm = new SettingsForm();
            aForm.Show();

            // Update after options selected
            
            aForm.FormClosing += delegate (System.Object o, FormClosingEventArgs eclose)
            {
                if (gbKeyBindsNeedUpdating)
                {
                    UpdateKeybinds();
                }
            };
        }
        private void btnExit_Click(object sender, EventArgs e)
        {
            // The timer is stopped before it is disposed so no further ticks try to update the
            // closing form.
            this.IntervalTimer.Change(Timeout.Infinite, Timeout.Infinite);
            this.IntervalTimer.Dispose();
            this.IntervalTimer = null;
            Application.Exit();
        }

        #endregion
    }
}
