namespace PoE_Hard_Mode
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.MainPanel = new System.Windows.Forms.Panel();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.lblWinCounter = new System.Windows.Forms.Label();
            this.lblRollCounter = new System.Windows.Forms.Label();
            this.cbToggleOnOff = new System.Windows.Forms.CheckBox();
            this.lblRollHistory = new System.Windows.Forms.Label();
            this.lblTimeOfLastRoll = new System.Windows.Forms.Label();
            this.lblCurrentTime = new System.Windows.Forms.Label();
            this.MainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainPanel
            // 
            this.MainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MainPanel.Controls.Add(this.btnSettings);
            this.MainPanel.Controls.Add(this.btnExit);
            this.MainPanel.Controls.Add(this.lblWinCounter);
            this.MainPanel.Controls.Add(this.lblRollCounter);
            this.MainPanel.Controls.Add(this.cbToggleOnOff);
            this.MainPanel.Controls.Add(this.lblRollHistory);
            this.MainPanel.Controls.Add(this.lblTimeOfLastRoll);
            this.MainPanel.Controls.Add(this.lblCurrentTime);
            this.MainPanel.Location = new System.Drawing.Point(-1, -1);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(624, 146);
            this.MainPanel.TabIndex = 0;
            this.MainPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainPanel_MouseDown);
            // 
            // btnSettings
            // 
            this.btnSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSettings.Location = new System.Drawing.Point(477, -2);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(75, 59);
            this.btnSettings.TabIndex = 7;
            this.btnSettings.Text = "S";
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnExit
            // 
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.Location = new System.Drawing.Point(546, -2);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 59);
            this.btnExit.TabIndex = 6;
            this.btnExit.Text = "X";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblWinCounter
            // 
            this.lblWinCounter.AutoSize = true;
            this.lblWinCounter.Location = new System.Drawing.Point(293, 97);
            this.lblWinCounter.Name = "lblWinCounter";
            this.lblWinCounter.Size = new System.Drawing.Size(98, 37);
            this.lblWinCounter.TabIndex = 1;
            this.lblWinCounter.Text = "Wins:";
            // 
            // lblRollCounter
            // 
            this.lblRollCounter.AutoSize = true;
            this.lblRollCounter.Location = new System.Drawing.Point(293, 55);
            this.lblRollCounter.Name = "lblRollCounter";
            this.lblRollCounter.Size = new System.Drawing.Size(105, 37);
            this.lblRollCounter.TabIndex = 0;
            this.lblRollCounter.Text = "Rolls: ";
            // 
            // cbToggleOnOff
            // 
            this.cbToggleOnOff.AutoSize = true;
            this.cbToggleOnOff.BackColor = System.Drawing.SystemColors.Control;
            this.cbToggleOnOff.Checked = true;
            this.cbToggleOnOff.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbToggleOnOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbToggleOnOff.Font = new System.Drawing.Font("Noto Sans Cond", 8F);
            this.cbToggleOnOff.Location = new System.Drawing.Point(515, 90);
            this.cbToggleOnOff.Name = "cbToggleOnOff";
            this.cbToggleOnOff.Size = new System.Drawing.Size(93, 47);
            this.cbToggleOnOff.TabIndex = 5;
            this.cbToggleOnOff.Text = "On";
            this.cbToggleOnOff.UseVisualStyleBackColor = false;
            this.cbToggleOnOff.CheckedChanged += new System.EventHandler(this.cbToggleOnOff_CheckedChanged);
            // 
            // lblRollHistory
            // 
            this.lblRollHistory.AutoSize = true;
            this.lblRollHistory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblRollHistory.Font = new System.Drawing.Font("Noto Serif Georgian", 8F, System.Drawing.FontStyle.Bold);
            this.lblRollHistory.Location = new System.Drawing.Point(18, 9);
            this.lblRollHistory.Name = "lblRollHistory";
            this.lblRollHistory.Size = new System.Drawing.Size(365, 43);
            this.lblRollHistory.TabIndex = 4;
            this.lblRollHistory.Text = "             Press Z to Roll";
            // 
            // lblTimeOfLastRoll
            // 
            this.lblTimeOfLastRoll.AutoSize = true;
            this.lblTimeOfLastRoll.Location = new System.Drawing.Point(3, 97);
            this.lblTimeOfLastRoll.Name = "lblTimeOfLastRoll";
            this.lblTimeOfLastRoll.Size = new System.Drawing.Size(119, 37);
            this.lblTimeOfLastRoll.TabIndex = 3;
            this.lblTimeOfLastRoll.Text = "Roll @ ";
            // 
            // lblCurrentTime
            // 
            this.lblCurrentTime.AutoSize = true;
            this.lblCurrentTime.Location = new System.Drawing.Point(2, 55);
            this.lblCurrentTime.Name = "lblCurrentTime";
            this.lblCurrentTime.Size = new System.Drawing.Size(97, 37);
            this.lblCurrentTime.TabIndex = 2;
            this.lblCurrentTime.Text = "Time:";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(19F, 37F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 143);
            this.Controls.Add(this.MainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PoE Hard Mode";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.Label lblWinCounter;
        private System.Windows.Forms.Label lblRollCounter;
        private System.Windows.Forms.Label lblRollHistory;
        private System.Windows.Forms.Label lblTimeOfLastRoll;
        private System.Windows.Forms.Label lblCurrentTime;
        private System.Windows.Forms.CheckBox cbToggleOnOff;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnSettings;
    }
}
