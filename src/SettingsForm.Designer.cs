namespace PoE_Hard_Mode
{
    partial class SettingsForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnSaveRollKeyBind = new System.Windows.Forms.Button();
            this.tbRollKeyBind = new System.Windows.Forms.TextBox();
            this.lblSetKeyBind = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1077, 655);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnSaveRollKeyBind);
            this.tabPage1.Controls.Add(this.tbRollKeyBind);
            this.tabPage1.Controls.Add(this.lblSetKeyBind);
            this.tabPage1.Location = new System.Drawing.Point(12, 58);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.tabPage1.Size = new System.Drawing.Size(1053, 585);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Settings";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnSaveRollKeyBind
            // 
            this.btnSaveRollKeyBind.Location = new System.Drawing.Point(203, 185);
            this.btnSaveRollKeyBind.Name = "btnSaveRollKeyBind";
            this.btnSaveRollKeyBind.Size = new System.Drawing.Size(168, 61);
            this.btnSaveRollKeyBind.TabIndex = 2;
            this.btnSaveRollKeyBind.Text = "&Save";
            this.btnSaveRollKeyBind.UseVisualStyleBackColor = true;
            this.btnSaveRollKeyBind.Click += new System.EventHandler(this.btnSaveRollKeyBind_Click);
            // 
            // tbRollKeyBind
            // 
            this.tbRollKeyBind.Location = new System.Drawing.Point(74, 189);
            this.tbRollKeyBind.MaxLength = 1;
            this.tbRollKeyBind.Name = "tbRollKeyBind";
            this.tbRollKeyBind.Size = new System.Drawing.Size(100, 44);
            this.tbRollKeyBind.TabIndex = 1;
            // 
            // lblSetKeyBind
            // 
            this.lblSetKeyBind.AutoSize = true;
            this.lblSetKeyBind.Location = new System.Drawing.Point(67, 117);
            this.lblSetKeyBind.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.lblSetKeyBind.Name = "lblSetKeyBind";
            this.lblSetKeyBind.Size = new System.Drawing.Size(649, 37);
            this.lblSetKeyBind.TabIndex = 0;
            this.lblSetKeyBind.Text = "Choose the Key you want to bind to the \'roll\'.";
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(12, 58);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.tabPage2.Size = new System.Drawing.Size(1053, 585);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Future Options etc";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(19F, 37F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1102, 660);
            this.Controls.Add(this.tabControl1);
            this.Name = "SettingsForm";
            this.Text = "PoE Hard Mode Options";
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label lblSetKeyBind;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox tbRollKeyBind;
        private System.Windows.Forms.Button btnSaveRollKeyBind;
    }
}
