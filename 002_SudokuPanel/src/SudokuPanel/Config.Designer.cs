namespace SudokuPanel
{
    partial class Config
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Config));
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupLvl = new System.Windows.Forms.GroupBox();
            this.checkBoxShowCandidates = new System.Windows.Forms.CheckBox();
            this.checkBoxShowTagCandidates = new System.Windows.Forms.CheckBox();
            this.cbShowHotNumber = new System.Windows.Forms.CheckBox();
            this.groupBoxCopyFormat = new System.Windows.Forms.GroupBox();
            this.radioFormatTypeTableAscii = new System.Windows.Forms.RadioButton();
            this.radioFormatType9x9 = new System.Windows.Forms.RadioButton();
            this.radioFormatType91 = new System.Windows.Forms.RadioButton();
            this.chkAutoPlayNext = new System.Windows.Forms.CheckBox();
            this.chkUseKeyBoard = new System.Windows.Forms.CheckBox();
            this.chkHotspotWithMouse = new System.Windows.Forms.CheckBox();
            this.chkShowHotspot = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.常规 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.chkShowScoreListOnOver = new System.Windows.Forms.CheckBox();
            this.chkShowStatisticsOnOver = new System.Windows.Forms.CheckBox();
            this.groupBoxCopyFormat.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.常规.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(287, 270);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(58, 24);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "确认";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupLvl
            // 
            this.groupLvl.Location = new System.Drawing.Point(12, 7);
            this.groupLvl.Name = "groupLvl";
            this.groupLvl.Size = new System.Drawing.Size(140, 101);
            this.groupLvl.TabIndex = 0;
            this.groupLvl.TabStop = false;
            this.groupLvl.Text = "游戏难度";
            // 
            // checkBoxShowCandidates
            // 
            this.checkBoxShowCandidates.AutoSize = true;
            this.checkBoxShowCandidates.Location = new System.Drawing.Point(6, 20);
            this.checkBoxShowCandidates.Name = "checkBoxShowCandidates";
            this.checkBoxShowCandidates.Size = new System.Drawing.Size(84, 16);
            this.checkBoxShowCandidates.TabIndex = 1;
            this.checkBoxShowCandidates.Text = "显示候选数";
            this.checkBoxShowCandidates.UseVisualStyleBackColor = true;
            this.checkBoxShowCandidates.CheckedChanged += new System.EventHandler(this.checkBoxShowCandidates_CheckedChanged);
            // 
            // checkBoxShowTagCandidates
            // 
            this.checkBoxShowTagCandidates.AutoSize = true;
            this.checkBoxShowTagCandidates.Location = new System.Drawing.Point(6, 42);
            this.checkBoxShowTagCandidates.Name = "checkBoxShowTagCandidates";
            this.checkBoxShowTagCandidates.Size = new System.Drawing.Size(120, 16);
            this.checkBoxShowTagCandidates.TabIndex = 2;
            this.checkBoxShowTagCandidates.Text = "显示排除的候选数";
            this.checkBoxShowTagCandidates.UseVisualStyleBackColor = true;
            this.checkBoxShowTagCandidates.CheckedChanged += new System.EventHandler(this.checkBoxShowTagCandidates_CheckedChanged);
            // 
            // cbShowHotNumber
            // 
            this.cbShowHotNumber.AutoSize = true;
            this.cbShowHotNumber.Location = new System.Drawing.Point(6, 64);
            this.cbShowHotNumber.Name = "cbShowHotNumber";
            this.cbShowHotNumber.Size = new System.Drawing.Size(120, 16);
            this.cbShowHotNumber.TabIndex = 3;
            this.cbShowHotNumber.Text = "突出显示热点数字";
            this.cbShowHotNumber.UseVisualStyleBackColor = true;
            this.cbShowHotNumber.CheckedChanged += new System.EventHandler(this.cbShowHotNumber_CheckedChanged);
            // 
            // groupBoxCopyFormat
            // 
            this.groupBoxCopyFormat.Controls.Add(this.radioFormatTypeTableAscii);
            this.groupBoxCopyFormat.Controls.Add(this.radioFormatType9x9);
            this.groupBoxCopyFormat.Controls.Add(this.radioFormatType91);
            this.groupBoxCopyFormat.Location = new System.Drawing.Point(158, 7);
            this.groupBoxCopyFormat.Name = "groupBoxCopyFormat";
            this.groupBoxCopyFormat.Size = new System.Drawing.Size(153, 101);
            this.groupBoxCopyFormat.TabIndex = 4;
            this.groupBoxCopyFormat.TabStop = false;
            this.groupBoxCopyFormat.Text = "题目复制格式";
            // 
            // radioFormatTypeTableAscii
            // 
            this.radioFormatTypeTableAscii.AutoSize = true;
            this.radioFormatTypeTableAscii.Location = new System.Drawing.Point(6, 64);
            this.radioFormatTypeTableAscii.Name = "radioFormatTypeTableAscii";
            this.radioFormatTypeTableAscii.Size = new System.Drawing.Size(119, 16);
            this.radioFormatTypeTableAscii.TabIndex = 2;
            this.radioFormatTypeTableAscii.TabStop = true;
            this.radioFormatTypeTableAscii.Text = "表格（无候选数）";
            this.radioFormatTypeTableAscii.UseVisualStyleBackColor = true;
            // 
            // radioFormatType9x9
            // 
            this.radioFormatType9x9.AutoSize = true;
            this.radioFormatType9x9.Location = new System.Drawing.Point(6, 42);
            this.radioFormatType9x9.Name = "radioFormatType9x9";
            this.radioFormatType9x9.Size = new System.Drawing.Size(107, 16);
            this.radioFormatType9x9.TabIndex = 1;
            this.radioFormatType9x9.TabStop = true;
            this.radioFormatType9x9.Text = "多行（9行9列）";
            this.radioFormatType9x9.UseVisualStyleBackColor = true;
            // 
            // radioFormatType91
            // 
            this.radioFormatType91.AutoSize = true;
            this.radioFormatType91.Location = new System.Drawing.Point(6, 20);
            this.radioFormatType91.Name = "radioFormatType91";
            this.radioFormatType91.Size = new System.Drawing.Size(143, 16);
            this.radioFormatType91.TabIndex = 0;
            this.radioFormatType91.TabStop = true;
            this.radioFormatType91.Text = "单行（91个字符数字）";
            this.radioFormatType91.UseVisualStyleBackColor = true;
            // 
            // chkAutoPlayNext
            // 
            this.chkAutoPlayNext.AutoSize = true;
            this.chkAutoPlayNext.Location = new System.Drawing.Point(6, 15);
            this.chkAutoPlayNext.Name = "chkAutoPlayNext";
            this.chkAutoPlayNext.Size = new System.Drawing.Size(168, 16);
            this.chkAutoPlayNext.TabIndex = 5;
            this.chkAutoPlayNext.Text = "解题完成后自动开始新游戏";
            this.chkAutoPlayNext.UseVisualStyleBackColor = true;
            this.chkAutoPlayNext.CheckedChanged += new System.EventHandler(this.chkAutoPlayNext_CheckedChanged);
            // 
            // chkUseKeyBoard
            // 
            this.chkUseKeyBoard.AutoSize = true;
            this.chkUseKeyBoard.Location = new System.Drawing.Point(6, 20);
            this.chkUseKeyBoard.Name = "chkUseKeyBoard";
            this.chkUseKeyBoard.Size = new System.Drawing.Size(96, 16);
            this.chkUseKeyBoard.TabIndex = 6;
            this.chkUseKeyBoard.Text = "使用键盘填数";
            this.chkUseKeyBoard.UseVisualStyleBackColor = true;
            this.chkUseKeyBoard.CheckedChanged += new System.EventHandler(this.chkUseKeyBoard_CheckedChanged);
            // 
            // chkHotspotWithMouse
            // 
            this.chkHotspotWithMouse.AutoSize = true;
            this.chkHotspotWithMouse.Location = new System.Drawing.Point(5, 64);
            this.chkHotspotWithMouse.Name = "chkHotspotWithMouse";
            this.chkHotspotWithMouse.Size = new System.Drawing.Size(120, 16);
            this.chkHotspotWithMouse.TabIndex = 7;
            this.chkHotspotWithMouse.Text = "热点跟随鼠标移动";
            this.chkHotspotWithMouse.UseVisualStyleBackColor = true;
            this.chkHotspotWithMouse.CheckedChanged += new System.EventHandler(this.chkHotspotWithMouse_CheckedChanged);
            // 
            // chkShowHotspot
            // 
            this.chkShowHotspot.AutoSize = true;
            this.chkShowHotspot.Location = new System.Drawing.Point(6, 42);
            this.chkShowHotspot.Name = "chkShowHotspot";
            this.chkShowHotspot.Size = new System.Drawing.Size(72, 16);
            this.chkShowHotspot.TabIndex = 8;
            this.chkShowHotspot.Text = "显示热点";
            this.chkShowHotspot.UseVisualStyleBackColor = true;
            this.chkShowHotspot.CheckedChanged += new System.EventHandler(this.chkShowHotspot_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkUseKeyBoard);
            this.groupBox1.Controls.Add(this.chkShowHotspot);
            this.groupBox1.Controls.Add(this.chkHotspotWithMouse);
            this.groupBox1.Location = new System.Drawing.Point(158, 124);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(153, 88);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "热点数格";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBoxShowCandidates);
            this.groupBox2.Controls.Add(this.checkBoxShowTagCandidates);
            this.groupBox2.Controls.Add(this.cbShowHotNumber);
            this.groupBox2.Location = new System.Drawing.Point(12, 124);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(140, 88);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "显示选项";
            // 
            // 常规
            // 
            this.常规.Controls.Add(this.tabPage1);
            this.常规.Controls.Add(this.tabPage2);
            this.常规.Location = new System.Drawing.Point(7, 12);
            this.常规.Name = "常规";
            this.常规.SelectedIndex = 0;
            this.常规.Size = new System.Drawing.Size(342, 256);
            this.常规.TabIndex = 6;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupLvl);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBoxCopyFormat);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(334, 230);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "常规";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.chkShowScoreListOnOver);
            this.tabPage2.Controls.Add(this.chkShowStatisticsOnOver);
            this.tabPage2.Controls.Add(this.chkAutoPlayNext);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(334, 230);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "其他";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // chkShowScoreListOnOver
            // 
            this.chkShowScoreListOnOver.AutoSize = true;
            this.chkShowScoreListOnOver.Location = new System.Drawing.Point(6, 59);
            this.chkShowScoreListOnOver.Name = "chkShowScoreListOnOver";
            this.chkShowScoreListOnOver.Size = new System.Drawing.Size(168, 16);
            this.chkShowScoreListOnOver.TabIndex = 7;
            this.chkShowScoreListOnOver.Text = "解题完成后显示成绩榜窗口";
            this.chkShowScoreListOnOver.UseVisualStyleBackColor = true;
            this.chkShowScoreListOnOver.CheckedChanged += new System.EventHandler(this.chkShowScoreListOnOver_CheckedChanged);
            // 
            // chkShowStatisticsOnOver
            // 
            this.chkShowStatisticsOnOver.AutoSize = true;
            this.chkShowStatisticsOnOver.Location = new System.Drawing.Point(6, 37);
            this.chkShowStatisticsOnOver.Name = "chkShowStatisticsOnOver";
            this.chkShowStatisticsOnOver.Size = new System.Drawing.Size(180, 16);
            this.chkShowStatisticsOnOver.TabIndex = 6;
            this.chkShowStatisticsOnOver.Text = "解题完成后显示解题统计信息";
            this.chkShowStatisticsOnOver.UseVisualStyleBackColor = true;
            this.chkShowStatisticsOnOver.CheckedChanged += new System.EventHandler(this.chkShowStatisticsOnOver_CheckedChanged);
            // 
            // Config
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(359, 301);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.常规);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Config";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选项";
            this.Load += new System.EventHandler(this.Config_Load);
            this.groupBoxCopyFormat.ResumeLayout(false);
            this.groupBoxCopyFormat.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.常规.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupLvl;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.CheckBox checkBoxShowCandidates;
        private System.Windows.Forms.CheckBox checkBoxShowTagCandidates;
        private System.Windows.Forms.CheckBox cbShowHotNumber;
        private System.Windows.Forms.GroupBox groupBoxCopyFormat;
        private System.Windows.Forms.RadioButton radioFormatType9x9;
        private System.Windows.Forms.RadioButton radioFormatType91;
        private System.Windows.Forms.RadioButton radioFormatTypeTableAscii;
        private System.Windows.Forms.CheckBox chkAutoPlayNext;
        private System.Windows.Forms.CheckBox chkUseKeyBoard;
        private System.Windows.Forms.CheckBox chkHotspotWithMouse;
        private System.Windows.Forms.CheckBox chkShowHotspot;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TabControl 常规;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.CheckBox chkShowScoreListOnOver;
        private System.Windows.Forms.CheckBox chkShowStatisticsOnOver;
    }
}
