/*
 * Edits the settings of a Winkeyer the caller passes in. The constructor loads three drop-down
 * lists from the Winkeyer's option lists, selects its current values and ticks seven boxes from
 * its flags. Nothing reaches the Winkeyer while the user changes controls; only the OK handler
 * writes them back, all at once, before closing. Cancel, or Escape through CancelButton, closes
 * without touching the Winkeyer.
 */
using System;
using System.Windows.Forms;

namespace IambicMaster
{
    /// <summary>
    /// Shows the keyer's settings. OK sets each one on the Winkeyer, whose properties send their
    /// commands to the keyer; Cancel changes nothing.
    /// </summary>
    public class FormWinkeyer : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelKeyMode;
        private System.Windows.Forms.Label labelSidetoneFrequency;
        private System.Windows.Forms.Label labelUltimaticPriority;
        private System.Windows.Forms.ComboBox comboBoxKeyMode;
        private System.Windows.Forms.ComboBox comboBoxSidetoneFrequency;
        private System.Windows.Forms.ComboBox comboBoxUltimaticPriority;
        private System.Windows.Forms.CheckBox checkBoxKeyOut1Enable;
        private System.Windows.Forms.CheckBox checkBoxKeyOut2Enable;
        private System.Windows.Forms.CheckBox checkBoxSidetoneEnable;
        private System.Windows.Forms.CheckBox checkBoxPTTEnable;
        private System.Windows.Forms.CheckBox checkBoxPaddleSwap;
        private System.Windows.Forms.CheckBox checkBoxAutoSpace;
        private System.Windows.Forms.CheckBox checkBoxContestSpacing;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        /// <summary>
        /// The dialog reads and writes this Winkeyer but does not open or close it, so the caller
        /// keeps it open for as long as the dialog is shown.
        /// </summary>
        Winkeyer winkey;

        public FormWinkeyer(Winkeyer winkey)
        {
            this.winkey = winkey;
            // The field is set before InitializeComponent, but the controls exist only after it,
            // so the filling below must follow this call.
            InitializeComponent();
            comboBoxKeyMode.Items.AddRange(winkey.KeyModes);
            // The lists use DropDownList style, so the user can only pick an item that came from
            // the Winkeyer's own option list.
            comboBoxKeyMode.SelectedItem = winkey.KeyMode;
            comboBoxSidetoneFrequency.Items.AddRange(winkey.SidetoneFrequencies);
            comboBoxSidetoneFrequency.SelectedItem = winkey.SidetoneFrequency;
            comboBoxUltimaticPriority.Items.AddRange(winkey.UltimaticPriorities);
            comboBoxUltimaticPriority.SelectedItem = winkey.UltimaticPriority;
            checkBoxKeyOut1Enable.Checked = winkey.KeyOut1Enable;
            checkBoxKeyOut2Enable.Checked = winkey.KeyOut2Enable;
            checkBoxSidetoneEnable.Checked = winkey.SidetoneEnable;
            checkBoxPTTEnable.Checked = winkey.PTTEnable;
            checkBoxPaddleSwap.Checked = winkey.PaddleSwap;
            checkBoxAutoSpace.Checked = winkey.AutoSpace;
            checkBoxContestSpacing.Checked = winkey.ContestSpacing;
        }

        /// <summary>
        /// Runs on a click and on Enter, since buttonOK is the AcceptButton.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Text of a DropDownList combo is the chosen item's text, so the three settings travel
            // as strings, written in the order shown here.
            winkey.KeyMode = comboBoxKeyMode.Text;
            winkey.SidetoneFrequency = comboBoxSidetoneFrequency.Text;
            winkey.UltimaticPriority = comboBoxUltimaticPriority.Text;
            winkey.KeyOut1Enable = checkBoxKeyOut1Enable.Checked;
            winkey.KeyOut2Enable = checkBoxKeyOut2Enable.Checked;
            winkey.SidetoneEnable = checkBoxSidetoneEnable.Checked;
            winkey.PTTEnable = checkBoxPTTEnable.Checked;
            winkey.PaddleSwap = checkBoxPaddleSwap.Checked;
            winkey.AutoSpace = checkBoxAutoSpace.Checked;
            winkey.ContestSpacing = checkBoxContestSpacing.Checked;
            // buttonOK has no DialogResult of its own, so the dialog closes only here, after every
            // setting has been written.
            DialogResult = DialogResult.OK;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelKeyMode = new System.Windows.Forms.Label();
            this.labelSidetoneFrequency = new System.Windows.Forms.Label();
            this.labelUltimaticPriority = new System.Windows.Forms.Label();
            this.comboBoxKeyMode = new System.Windows.Forms.ComboBox();
            this.comboBoxSidetoneFrequency = new System.Windows.Forms.ComboBox();
            this.comboBoxUltimaticPriority = new System.Windows.Forms.ComboBox();
            this.checkBoxKeyOut1Enable = new System.Windows.Forms.CheckBox();
            this.checkBoxKeyOut2Enable = new System.Windows.Forms.CheckBox();
            this.checkBoxSidetoneEnable = new System.Windows.Forms.CheckBox();
            this.checkBoxPTTEnable = new System.Windows.Forms.CheckBox();
            this.checkBoxPaddleSwap = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoSpace = new System.Windows.Forms.CheckBox();
            this.checkBoxContestSpacing = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelKeyMode
            // 
            this.labelKeyMode.AutoSize = true;
            this.labelKeyMode.Location = new System.Drawing.Point(12, 15);
            this.labelKeyMode.Name = "labelKeyMode";
            this.labelKeyMode.Text = "Key Mode:";
            // 
            // labelSidetoneFrequency
            // 
            this.labelSidetoneFrequency.AutoSize = true;
            this.labelSidetoneFrequency.Location = new System.Drawing.Point(12, 42);
            this.labelSidetoneFrequency.Name = "labelSidetoneFrequency";
            this.labelSidetoneFrequency.Text = "Sidetone Frequency:";
            // 
            // labelUltimaticPriority
            // 
            this.labelUltimaticPriority.AutoSize = true;
            this.labelUltimaticPriority.Location = new System.Drawing.Point(12, 69);
            this.labelUltimaticPriority.Name = "labelUltimaticPriority";
            this.labelUltimaticPriority.Text = "Ultimatic Priority:";
            // 
            // comboBoxKeyMode
            // 
            this.comboBoxKeyMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKeyMode.Location = new System.Drawing.Point(125, 12);
            this.comboBoxKeyMode.Name = "comboBoxKeyMode";
            this.comboBoxKeyMode.Size = new System.Drawing.Size(100, 21);
            this.comboBoxKeyMode.TabIndex = 0;
            // 
            // comboBoxSidetoneFrequency
            // 
            this.comboBoxSidetoneFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSidetoneFrequency.Location = new System.Drawing.Point(125, 39);
            this.comboBoxSidetoneFrequency.Name = "comboBoxSidetoneFrequency";
            this.comboBoxSidetoneFrequency.Size = new System.Drawing.Size(100, 21);
            this.comboBoxSidetoneFrequency.TabIndex = 1;
            // 
            // comboBoxUltimaticPriority
            // 
            this.comboBoxUltimaticPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUltimaticPriority.Location = new System.Drawing.Point(125, 66);
            this.comboBoxUltimaticPriority.Name = "comboBoxUltimaticPriority";
            this.comboBoxUltimaticPriority.Size = new System.Drawing.Size(100, 21);
            this.comboBoxUltimaticPriority.TabIndex = 2;
            // 
            // checkBoxKeyOut1Enable
            // 
            this.checkBoxKeyOut1Enable.AutoSize = true;
            this.checkBoxKeyOut1Enable.Location = new System.Drawing.Point(245, 12);
            this.checkBoxKeyOut1Enable.Name = "checkBoxKeyOut1Enable";
            this.checkBoxKeyOut1Enable.TabIndex = 3;
            this.checkBoxKeyOut1Enable.Text = "Key Output 1";
            // 
            // checkBoxKeyOut2Enable
            // 
            this.checkBoxKeyOut2Enable.AutoSize = true;
            this.checkBoxKeyOut2Enable.Location = new System.Drawing.Point(245, 35);
            this.checkBoxKeyOut2Enable.Name = "checkBoxKeyOut2Enable";
            this.checkBoxKeyOut2Enable.TabIndex = 4;
            this.checkBoxKeyOut2Enable.Text = "Key Output 2";
            // 
            // checkBoxSidetoneEnable
            // 
            this.checkBoxSidetoneEnable.AutoSize = true;
            this.checkBoxSidetoneEnable.Location = new System.Drawing.Point(245, 58);
            this.checkBoxSidetoneEnable.Name = "checkBoxSidetoneEnable";
            this.checkBoxSidetoneEnable.TabIndex = 5;
            this.checkBoxSidetoneEnable.Text = "Sidetone";
            // 
            // checkBoxPTTEnable
            // 
            this.checkBoxPTTEnable.AutoSize = true;
            this.checkBoxPTTEnable.Location = new System.Drawing.Point(245, 81);
            this.checkBoxPTTEnable.Name = "checkBoxPTTEnable";
            this.checkBoxPTTEnable.TabIndex = 6;
            this.checkBoxPTTEnable.Text = "PTT";
            // 
            // checkBoxPaddleSwap
            // 
            this.checkBoxPaddleSwap.AutoSize = true;
            this.checkBoxPaddleSwap.Location = new System.Drawing.Point(245, 104);
            this.checkBoxPaddleSwap.Name = "checkBoxPaddleSwap";
            this.checkBoxPaddleSwap.TabIndex = 7;
            this.checkBoxPaddleSwap.Text = "Paddle Swap";
            // 
            // checkBoxAutoSpace
            // 
            this.checkBoxAutoSpace.AutoSize = true;
            this.checkBoxAutoSpace.Location = new System.Drawing.Point(245, 127);
            this.checkBoxAutoSpace.Name = "checkBoxAutoSpace";
            this.checkBoxAutoSpace.TabIndex = 8;
            this.checkBoxAutoSpace.Text = "Autospace";
            // 
            // checkBoxContestSpacing
            // 
            this.checkBoxContestSpacing.AutoSize = true;
            this.checkBoxContestSpacing.Location = new System.Drawing.Point(245, 150);
            this.checkBoxContestSpacing.Name = "checkBoxContestSpacing";
            this.checkBoxContestSpacing.TabIndex = 9;
            this.checkBoxContestSpacing.Text = "Contest Spacing";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(204, 180);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(285, 180);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "Cancel";
            // 
            // FormWinkeyer
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(372, 215);
            this.Controls.Add(this.labelKeyMode);
            this.Controls.Add(this.labelSidetoneFrequency);
            this.Controls.Add(this.labelUltimaticPriority);
            this.Controls.Add(this.comboBoxKeyMode);
            this.Controls.Add(this.comboBoxSidetoneFrequency);
            this.Controls.Add(this.comboBoxUltimaticPriority);
            this.Controls.Add(this.checkBoxKeyOut1Enable);
            this.Controls.Add(this.checkBoxKeyOut2Enable);
            this.Controls.Add(this.checkBoxSidetoneEnable);
            this.Controls.Add(this.checkBoxPTTEnable);
            this.Controls.Add(this.checkBoxPaddleSwap);
            this.Controls.Add(this.checkBoxAutoSpace);
            this.Controls.Add(this.checkBoxContestSpacing);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWinkeyer";
            this.Text = "Winkeyer Settings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
