/*
 * Runs MainForm under xUnit on a live X display. Key presses and mouse drags go through xdotool,
 * and the tests check the form's labels, its static roll counters and the saved key file. The
 * constructor resets those statics and deletes the key file before each test. Parallel runs are
 * turned off because every test shares the statics, the file and the one display. Most tests go
 * through WithForm. PumpUntil polls a condition while handling window messages, so the form's
 * timer and input run on the test thread during waits.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PoE_Hard_Mode;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PoE_Hard_Mode.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// The file the chosen roll key is saved to; tests delete, write and read it directly.
        /// </summary>
        private const string KeyFile = "c:\\PoE Hard Mode\\MainRollKeyBind.txt";

        /// <summary>
        /// xUnit builds a new instance for every test, so this reset runs before each one.
        /// </summary>
        public MainFormTests()
        {
            // Each test starts as a fresh program would: Z, no rolls, no saved key.
            File.Delete(KeyFile);
            MainForm.gCustomRollKeyBind = (int)Keys.Z;
            MainForm.gsCustomRollKeyBind = "Z";
            MainForm.giTotalRolls = 0;
            MainForm.giTotalTwenties = 0;
        }

        // Shows a new MainForm, runs the test on it, then ends it with X.
        private static void WithForm(Action<MainForm> test)
        {
            var aForm = new MainForm();
            aForm.Show();
            // One pass of the message loop lets the newly shown form handle its pending messages
            // before the test inspects it.
            Application.DoEvents();
            try
            {
                test(aForm);
            }
            finally
            {
                // Runs even when the test throws, so the clock is stopped and the form is closed
                // before the next test builds its own.
                PressExitAfterATick(aForm);
                aForm.Dispose();
            }
        }

        // X stops the clock, but a tick already under way would still update the closing form, so
        // X is pressed just after a tick.
        private static void PressExitAfterATick(MainForm form)
        {
            var aTime = Find<Label>(form, "lblCurrentTime");
            string sTime = aTime.Text;
            // Waits up to 1.5 s for the text to change, which marks a finished tick; if no tick
            // comes, X is pressed anyway.
            PumpUntil(() => aTime.Text != sTime, 1500);
            // Invoke runs the click on the form's own thread, which matters when the form was
            // created on another thread, as in the start test.
            form.Invoke((MethodInvoker)Find<Button>(form, "btnExit").PerformClick);
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too and takes the first match; an unknown name throws
            // IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static bool PumpUntil(Func<bool> condition, int milliseconds = 3000)
        {
            var aWatch = Stopwatch.StartNew();
            // The condition is checked again after the loop, so a condition met right at the
            // deadline still returns true; the 10 ms sleep keeps the loop from spinning.
            while (!condition() && aWatch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        private static Process XdoTool(string args)
        {
            return Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false });
        }

        // Presses the key on the X display and says whether the form counted a roll.
        private static bool PressRolls(string key)
        {
            // The count is read before the key is sent; only a rise within one second counts as a
            // roll.
            int aRolls = MainForm.giTotalRolls;
            XdoTool("key " + key).WaitForExit();
            return PumpUntil(() => MainForm.giTotalRolls > aRolls, 1000);
        }

        [Fact]
        public void StartShowsTheOverlayAndXEndsTheProgram()
        {
            // Runs the program's own entry point on a second STA thread, as Windows Forms
            // requires, so it has its own message loop while this thread polls.
            var aMain = new Thread(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, null));
            aMain.SetApartmentState(ApartmentState.STA);
            aMain.Start();
            // The first clock tick comes a second after the form has loaded.
            MainForm aForm = null;
            // Waits up to the default three seconds for the form to exist, be visible and have its
            // clock leave the initial "Time:" text; the assignment inside the lambda keeps the
            // form found.
            Assert.True(PumpUntil(() => (aForm = (MainForm)Application.OpenForms["MainForm"]) != null && aForm.Visible
                && Find<Label>(aForm, "lblCurrentTime").Text != "Time:"));

            Assert.True(aForm.TopMost);
            Assert.Equal(FormBorderStyle.None, aForm.FormBorderStyle);
            Assert.Equal("Press Z to Roll", Find<Label>(aForm, "lblRollHistory").Text.Trim());
            Assert.Equal("Rolls: ", Find<Label>(aForm, "lblRollCounter").Text);
            Assert.Equal("Wins:", Find<Label>(aForm, "lblWinCounter").Text);
            Assert.True(Find<CheckBox>(aForm, "cbToggleOnOff").Checked);
            Assert.Equal("S", Find<Button>(aForm, "btnSettings").Text);
            Assert.Equal("X", Find<Button>(aForm, "btnExit").Text);

            PressExitAfterATick(aForm);
            // Join returns false if the program thread is still running after five seconds, which
            // means X did not end its message loop.
            Assert.True(aMain.Join(5000));
            Assert.True(aForm.IsDisposed);
        }

        [Fact]
        public void TheClockShowsTheTimeEachSecond()
        {
            WithForm(aForm =>
            {
                var aTime = Find<Label>(aForm, "lblCurrentTime");
                Assert.True(PumpUntil(() => aTime.Text != "Time:"));
                string sFirst = aTime.Text;
                var aNow = DateTime.Now;
                // Allows for a tick shortly before DateTime.Now was read. For example, at 3:04:07
                // it accepts 3:04:07, 3:04:06 or 3:04:05, and h gives no leading zero.
                Assert.Contains(sFirst, new[] { 0, 1, 2 }.Select(i => "Time:   " + aNow.AddSeconds(-i).ToString("h:mm:ss")));
                // A second change within 2.5 s shows the clock keeps ticking rather than updating
                // once.
                Assert.True(PumpUntil(() => aTime.Text != sFirst, 2500));
            });
        }

        [Fact]
        public void TheRollKeyRollsAD20AndCountsWins()
        {
            WithForm(aForm =>
            {
                Assert.True(PressRolls("z"));
                Assert.Equal("Rolls 1", Find<Label>(aForm, "lblRollCounter").Text);
                Assert.StartsWith("Roll @ ", Find<Label>(aForm, "lblTimeOfLastRoll").Text);
                var aHistory = Find<Label>(aForm, "lblRollHistory");
                // Three spaces then one or two digits: after one roll, the history holds only that
                // roll.
                Assert.Matches(@"^   \d{1,2}$", aHistory.Text);
                Assert.InRange(int.Parse(aHistory.Text), 1, 20);
                var aWins = Find<Label>(aForm, "lblWinCounter");
                // After one roll the win rate can only be 0.0% or 100.0%.
                Assert.Matches(@"^Wins [01] (0\.0|100\.0)%$", aWins.Text);

                // Roll on until a 20: it counts as a win and "Winner" is spoken.
                var aWatch = Stopwatch.StartNew();
                // Calls UpdateRollLabel directly instead of sending keys, stopping at the first 20
                // or after 20 seconds.
                while (MainForm.giTotalTwenties == 0 && aWatch.ElapsedMilliseconds < 20000)
                {
                    aForm.UpdateRollLabel();
                }
                Assert.True(MainForm.giTotalTwenties > 0);
                // For example, 1 win in 14 rolls gives 7.142..., shown as "Wins 1 7.1%".
                float aPercent = (float)MainForm.giTotalTwenties / MainForm.giTotalRolls * 100;
                Assert.Equal(String.Format("Wins {0} {1:0.0}%", MainForm.giTotalTwenties, aPercent), aWins.Text);
            });
        }

        [Fact]
        public void TheHistoryDropsTheOldestWholeRoll()
        {
            WithForm(aForm =>
            {
                var aHistory = Find<Label>(aForm, "lblRollHistory");
                // Five entries, each three spaces and a number; one more roll must drop all of "
                // 5", not just some characters, and append the new roll.
                aHistory.Text = "   5   12   13   14   15";
                aForm.UpdateRollLabel();
                Assert.Matches(@"^   12   13   14   15   ([1-9]|1\d|20)$", aHistory.Text);
            });
        }

        [Fact]
        public void OffStopsRollsAndOnBringsThemBack()
        {
            WithForm(aForm =>
            {
                var aToggle = Find<CheckBox>(aForm, "cbToggleOnOff");
                // Setting Checked in code raises the same change handling as a click, and the
                // asserts check the text it leads to.
                aToggle.Checked = false;
                Assert.Equal("Off", aToggle.Text);
                Assert.False(PressRolls("z"));
                // Off stops only the rolls: the form still handles its own messages, so a drag
                // still moves it.
                var aStart = aForm.Location;
                Assert.Equal(new System.Drawing.Point(aStart.X + 100, aStart.Y + 50), Drag(Find<Label>(aForm, "lblCurrentTime")));
                aToggle.Checked = true;
                Assert.Equal("On", aToggle.Text);
                Assert.True(PressRolls("z"));
            });
        }

        // Opens the options dialog with S, saves the choice, closes the dialog and says what it
        // showed.
        private static string ChooseKey(MainForm form, string key)
        {
            Find<Button>(form, "btnSettings").PerformClick();
            // The dialog is found by name among the open forms, so S must have opened it without
            // blocking this thread.
            var aSettings = (SettingsForm)Application.OpenForms["SettingsForm"];
            var aField = Find<TextBox>(aSettings, "tbRollKeyBind");
            string sShown = aField.Text;
            aField.Text = key;
            Find<Button>(aSettings, "btnSaveRollKeyBind").PerformClick();
            aSettings.Close();
            Application.DoEvents();
            return sShown;
        }

        [Fact]
        public void TheChosenKeyRollsAndIsSaved()
        {
            WithForm(aForm =>
            {
                // The dialog shows the current key in upper case; "q" is then saved, and the file
                // holds it as typed plus a line break.
                Assert.Equal("Z", ChooseKey(aForm, "q"));
                Assert.True(PressRolls("q"));
                Assert.False(PressRolls("z"));
                Assert.Equal("q" + Environment.NewLine, File.ReadAllText(KeyFile));
            });
        }

        [Fact]
        public void AnEmptyChoiceChangesNothing()
        {
            WithForm(aForm =>
            {
                ChooseKey(aForm, "");
                Assert.True(PressRolls("z"));
                // An empty choice writes nothing, so the file deleted by the constructor is still
                // absent.
                Assert.False(File.Exists(KeyFile));
            });
        }

        [Fact]
        public void TheSavedKeyIsBoundAtTheNextStart()
        {
            // The folder is created first because WriteAllText does not create directories.
            Directory.CreateDirectory("c:\\PoE Hard Mode");
            File.WriteAllText(KeyFile, "q" + Environment.NewLine);
            WithForm(aForm =>
            {
                Assert.True(PressRolls("q"));
                Assert.False(PressRolls("z"));
                Assert.Equal("Q", ChooseKey(aForm, "Q"));
            });
        }

        // Drags from the middle of the control by (100, 50) and says where its form went.
        private static System.Drawing.Point Drag(Control control)
        {
            // PointToScreen turns the control's centre into display coordinates, which xdotool
            // works in.
            var aFrom = control.PointToScreen(new System.Drawing.Point(control.Width / 2, control.Height / 2));
            var aDrag = XdoTool(String.Format("mousemove {0} {1} mousedown 1 sleep 0.3 mousemove {2} {3} sleep 0.3 mouseup 1",
                aFrom.X, aFrom.Y, aFrom.X + 100, aFrom.Y + 50));
            // Waits for xdotool to finish, then pumps 300 ms more so the form handles the last
            // mouse moves before its location is read.
            PumpUntil(() => aDrag.HasExited, 5000);
            PumpUntil(() => false, 300);
            return control.FindForm().Location;
        }

        [Fact]
        public void DraggingTheLabelsMovesTheWindowButNotTheCheckBox()
        {
            WithForm(aForm =>
            {
                var aStart = aForm.Location;
                Assert.Equal(aStart, Drag(Find<CheckBox>(aForm, "cbToggleOnOff")));
                Assert.Equal(new System.Drawing.Point(aStart.X + 100, aStart.Y + 50), Drag(Find<Label>(aForm, "lblCurrentTime")));
            });
        }
    }
}
