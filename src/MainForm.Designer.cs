using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IambicMaster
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      this.textBoxTarget = new System.Windows.Forms.TextBox();
      this.textBoxEcho = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.speedNumeric = new System.Windows.Forms.NumericUpDown();
      this.cmdStart = new System.Windows.Forms.Button();
      this.labelStatus = new System.Windows.Forms.Label();
      this.checkBoxEcho = new System.Windows.Forms.CheckBox();
      this.labelCurrentStreak = new System.Windows.Forms.Label();
      this.comboBoxQsoFormat = new System.Windows.Forms.ComboBox();
      this.labelLongestStreak = new System.Windows.Forms.Label();
      this.labelTotalScore = new System.Windows.Forms.Label();
      this.labelAccuracy = new System.Windows.Forms.Label();
      this.textBoxCall = new System.Windows.Forms.TextBox();
      this.comboBoxRunLength = new System.Windows.Forms.ComboBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.labelStaticEcho = new System.Windows.Forms.Label();
      this.labelStaticTarget = new System.Windows.Forms.Label();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.label7 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.buttonScores = new System.Windows.Forms.Button();
      this.button1 = new System.Windows.Forms.Button();
      this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      ((System.ComponentModel.ISupportInitialize)(this.speedNumeric)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.contextMenuStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // textBoxTarget
      // 
      this.textBoxTarget.BackColor = System.Drawing.SystemColors.ControlLight;
      this.textBoxTarget.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxTarget.Location = new System.Drawing.Point(50, 19);
      this.textBoxTarget.Name = "textBoxTarget";
      this.textBoxTarget.ReadOnly = true;
      this.textBoxTarget.Size = new System.Drawing.Size(314, 26);
      this.textBoxTarget.TabIndex = 0;
      // 
      // textBoxEcho
      // 
      this.textBoxEcho.BackColor = System.Drawing.SystemColors.ControlLight;
      this.textBoxEcho.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxEcho.Location = new System.Drawing.Point(50, 51);
      this.textBoxEcho.Name = "textBoxEcho";
      this.textBoxEcho.ReadOnly = true;
      this.textBoxEcho.Size = new System.Drawing.Size(314, 26);
      this.textBoxEcho.TabIndex = 1;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(6, 16);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(41, 13);
      this.label1.TabIndex = 2;
      this.label1.Text = "Speed:";
      // 
      // speedNumeric
      // 
      this.speedNumeric.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.speedNumeric.Location = new System.Drawing.Point(9, 32);
      this.speedNumeric.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
      this.speedNumeric.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
      this.speedNumeric.Name = "speedNumeric";
      this.speedNumeric.Size = new System.Drawing.Size(38, 20);
      this.speedNumeric.TabIndex = 3;
      this.speedNumeric.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
      this.speedNumeric.ValueChanged += new System.EventHandler(this.speedNumeric_ValueChanged);
      // 
      // cmdStart
      // 
      this.cmdStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmdStart.Location = new System.Drawing.Point(301, 314);
      this.cmdStart.Name = "cmdStart";
      this.cmdStart.Size = new System.Drawing.Size(75, 23);
      this.cmdStart.TabIndex = 4;
      this.cmdStart.Text = "Start";
      this.cmdStart.UseVisualStyleBackColor = true;
      this.cmdStart.Click += new System.EventHandler(this.cmdStart_Click);
      // 
      // labelStatus
      // 
      this.labelStatus.AutoSize = true;
      this.labelStatus.Location = new System.Drawing.Point(274, 16);
      this.labelStatus.Name = "labelStatus";
      this.labelStatus.Size = new System.Drawing.Size(90, 13);
      this.labelStatus.TabIndex = 5;
      this.labelStatus.Text = "Trial: 50 out of 50";
      // 
      // checkBoxEcho
      // 
      this.checkBoxEcho.AutoSize = true;
      this.checkBoxEcho.Checked = true;
      this.checkBoxEcho.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxEcho.Location = new System.Drawing.Point(117, 35);
      this.checkBoxEcho.Name = "checkBoxEcho";
      this.checkBoxEcho.Size = new System.Drawing.Size(60, 17);
      this.checkBoxEcho.TabIndex = 6;
      this.checkBoxEcho.Text = "Display";
      this.checkBoxEcho.UseVisualStyleBackColor = true;
      this.checkBoxEcho.CheckedChanged += new System.EventHandler(this.checkBoxEcho_CheckedChanged);
      // 
      // labelCurrentStreak
      // 
      this.labelCurrentStreak.AutoSize = true;
      this.labelCurrentStreak.Location = new System.Drawing.Point(135, 16);
      this.labelCurrentStreak.Name = "labelCurrentStreak";
      this.labelCurrentStreak.Size = new System.Drawing.Size(75, 13);
      this.labelCurrentStreak.TabIndex = 7;
      this.labelCurrentStreak.Text = "Current Streak";
      // 
      // comboBoxQsoFormat
      // 
      this.comboBoxQsoFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxQsoFormat.FormattingEnabled = true;
      this.comboBoxQsoFormat.Items.AddRange(new object[] {
            "Sprint",
            "Sweepstakes"});
      this.comboBoxQsoFormat.Location = new System.Drawing.Point(5, 87);
      this.comboBoxQsoFormat.Name = "comboBoxQsoFormat";
      this.comboBoxQsoFormat.Size = new System.Drawing.Size(121, 21);
      this.comboBoxQsoFormat.TabIndex = 8;
      // 
      // labelLongestStreak
      // 
      this.labelLongestStreak.AutoSize = true;
      this.labelLongestStreak.Location = new System.Drawing.Point(135, 39);
      this.labelLongestStreak.Name = "labelLongestStreak";
      this.labelLongestStreak.Size = new System.Drawing.Size(79, 13);
      this.labelLongestStreak.TabIndex = 9;
      this.labelLongestStreak.Text = "Longest Streak";
      // 
      // labelTotalScore
      // 
      this.labelTotalScore.AutoSize = true;
      this.labelTotalScore.Location = new System.Drawing.Point(9, 16);
      this.labelTotalScore.Name = "labelTotalScore";
      this.labelTotalScore.Size = new System.Drawing.Size(35, 13);
      this.labelTotalScore.TabIndex = 10;
      this.labelTotalScore.Text = "Score";
      // 
      // labelAccuracy
      // 
      this.labelAccuracy.AutoSize = true;
      this.labelAccuracy.Location = new System.Drawing.Point(9, 39);
      this.labelAccuracy.Name = "labelAccuracy";
      this.labelAccuracy.Size = new System.Drawing.Size(52, 13);
      this.labelAccuracy.TabIndex = 11;
      this.labelAccuracy.Text = "Accuracy";
      this.labelAccuracy.Click += new System.EventHandler(this.labelAccuracy_Click);
      // 
      // textBoxCall
      // 
      this.textBoxCall.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.textBoxCall.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxCall.Location = new System.Drawing.Point(264, 32);
      this.textBoxCall.Name = "textBoxCall";
      this.textBoxCall.Size = new System.Drawing.Size(100, 26);
      this.textBoxCall.TabIndex = 12;
      this.textBoxCall.Text = "CALNEDOR";
      this.textBoxCall.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCall_KeyPress);
      // 
      // comboBoxRunLength
      // 
      this.comboBoxRunLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxRunLength.FormattingEnabled = true;
      this.comboBoxRunLength.Items.AddRange(new object[] {
            "10",
            "25",
            "50"});
      this.comboBoxRunLength.Location = new System.Drawing.Point(264, 87);
      this.comboBoxRunLength.Name = "comboBoxRunLength";
      this.comboBoxRunLength.Size = new System.Drawing.Size(90, 21);
      this.comboBoxRunLength.TabIndex = 13;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.labelStaticEcho);
      this.groupBox1.Controls.Add(this.labelStaticTarget);
      this.groupBox1.Controls.Add(this.textBoxEcho);
      this.groupBox1.Controls.Add(this.textBoxTarget);
      this.groupBox1.Location = new System.Drawing.Point(12, 12);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(381, 94);
      this.groupBox1.TabIndex = 14;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Text";
      // 
      // labelStaticEcho
      // 
      this.labelStaticEcho.AutoSize = true;
      this.labelStaticEcho.Location = new System.Drawing.Point(12, 58);
      this.labelStaticEcho.Name = "labelStaticEcho";
      this.labelStaticEcho.Size = new System.Drawing.Size(32, 13);
      this.labelStaticEcho.TabIndex = 3;
      this.labelStaticEcho.Text = "Echo";
      // 
      // labelStaticTarget
      // 
      this.labelStaticTarget.AutoSize = true;
      this.labelStaticTarget.Location = new System.Drawing.Point(6, 26);
      this.labelStaticTarget.Name = "labelStaticTarget";
      this.labelStaticTarget.Size = new System.Drawing.Size(38, 13);
      this.labelStaticTarget.TabIndex = 2;
      this.labelStaticTarget.Text = "Target";
      this.labelStaticTarget.Click += new System.EventHandler(this.label2_Click);
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.labelTotalScore);
      this.groupBox2.Controls.Add(this.labelAccuracy);
      this.groupBox2.Controls.Add(this.labelCurrentStreak);
      this.groupBox2.Controls.Add(this.labelLongestStreak);
      this.groupBox2.Controls.Add(this.labelStatus);
      this.groupBox2.Location = new System.Drawing.Point(12, 113);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(381, 63);
      this.groupBox2.TabIndex = 15;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Scoreboard";
      // 
      // groupBox3
      // 
      this.groupBox3.Controls.Add(this.label7);
      this.groupBox3.Controls.Add(this.checkBoxEcho);
      this.groupBox3.Controls.Add(this.label6);
      this.groupBox3.Controls.Add(this.label5);
      this.groupBox3.Controls.Add(this.label4);
      this.groupBox3.Controls.Add(this.textBoxCall);
      this.groupBox3.Controls.Add(this.comboBoxRunLength);
      this.groupBox3.Controls.Add(this.comboBoxQsoFormat);
      this.groupBox3.Controls.Add(this.speedNumeric);
      this.groupBox3.Controls.Add(this.label1);
      this.groupBox3.Location = new System.Drawing.Point(12, 182);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new System.Drawing.Size(381, 126);
      this.groupBox3.TabIndex = 16;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "Controls";
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(114, 16);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(59, 13);
      this.label7.TabIndex = 17;
      this.label7.Text = "Echo Text:";
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(261, 71);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(66, 13);
      this.label6.TabIndex = 16;
      this.label6.Text = "Run Length:";
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(6, 71);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(37, 13);
      this.label5.TabIndex = 15;
      this.label5.Text = "Mode:";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(261, 16);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(52, 13);
      this.label4.TabIndex = 14;
      this.label4.Text = "Your Call:";
      // 
      // buttonScores
      // 
      this.buttonScores.Location = new System.Drawing.Point(17, 314);
      this.buttonScores.Name = "buttonScores";
      this.buttonScores.Size = new System.Drawing.Size(75, 23);
      this.buttonScores.TabIndex = 17;
      this.buttonScores.Text = "View Scores";
      this.buttonScores.UseVisualStyleBackColor = true;
      this.buttonScores.Click += new System.EventHandler(this.buttonScores_Click);
      // 
      // button1
      // 
      this.button1.Location = new System.Drawing.Point(161, 314);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(75, 23);
      this.button1.TabIndex = 18;
      this.button1.Text = "Winkeyer";
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new System.EventHandler(this.button1_Click);
      // 
      // contextMenuStrip1
      // 
      this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.helpToolStripMenuItem});
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      this.contextMenuStrip1.Size = new System.Drawing.Size(108, 48);
      this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
      // 
      // aboutToolStripMenuItem
      // 
      this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
      this.aboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
      this.aboutToolStripMenuItem.Text = "About";
      this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
      // 
      // helpToolStripMenuItem
      // 
      this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
      this.helpToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
      this.helpToolStripMenuItem.Text = "Help";
      this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
      // 
      // MainForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(413, 344);
      this.Controls.Add(this.button1);
      this.Controls.Add(this.buttonScores);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.cmdStart);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.groupBox3);
      this.DoubleBuffered = true;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "MainForm";
      this.Text = "Iambic Master";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
      this.Load += new System.EventHandler(this.MainForm_Load);
      this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseClick);
      ((System.ComponentModel.ISupportInitialize)(this.speedNumeric)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      this.contextMenuStrip1.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
    private System.Windows.Forms.TextBox textBoxTarget;
    private System.Windows.Forms.TextBox textBoxEcho;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.NumericUpDown speedNumeric;
    private System.Windows.Forms.Button cmdStart;
    private System.Windows.Forms.Label labelStatus;
    private System.Windows.Forms.CheckBox checkBoxEcho;
    private System.Windows.Forms.Label labelCurrentStreak;
    private System.Windows.Forms.ComboBox comboBoxQsoFormat;
    private System.Windows.Forms.Label labelLongestStreak;
    private System.Windows.Forms.Label labelTotalScore;
    private System.Windows.Forms.Label labelAccuracy;
    private System.Windows.Forms.TextBox textBoxCall;
    private System.Windows.Forms.ComboBox comboBoxRunLength;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label labelStaticTarget;
    private System.Windows.Forms.Label labelStaticEcho;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Button buttonScores;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
  }
}
