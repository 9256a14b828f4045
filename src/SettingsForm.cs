/*
 * Lets the user choose one character as the roll key: Load shows the current key, and Save stores
 * the text and flags MainForm to apply it when this form closes.
 */
using System;
using System.Windows.Forms;

namespace PoE_Hard_Mode
{
    public partial class SettingsForm : Form
    {
        public SettingsForm()
        {
            InitializeComponent();
        }

        private void SettingsForm_Load(object sender, EventArgs e)
        {
            tbRollKeyBind.Text = MainForm.gsCustomRollKeyBind;
        }

        private void btnSaveRollKeyBind_Click(object sender, EventArgs e)
        {
            MainForm.gsCustomRollKeyBind = tbRollKeyBind.Text;
            MainForm.gbKeyBindsNeedUpdating = true;
        }
    }
}
