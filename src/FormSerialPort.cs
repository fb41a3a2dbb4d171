/*
 * Builds the dialog shown when opening the keyer port fails. It shows the exception text, adds the
 * inner cause after a blank line, and lists the serial ports present now. The result is only the
 * DialogResult plus the public comboBoxPortName, which the caller reads after Retry.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace IambicMaster
{
    /// <summary>
    /// Says why the keyer port did not open and offers another. Retry takes the port in
    /// comboBoxPortName; Cancel ends the program.
    /// </summary>
    public class FormSerialPort : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Label labelPortName;
        public System.Windows.Forms.ComboBox comboBoxPortName;
        private System.Windows.Forms.Button buttonRetry;
        private System.Windows.Forms.Button buttonCancel;

        public FormSerialPort(string portName, Exception e)
        {
            InitializeComponent();
            // The message is the one Winkeyer.Open gives; the inner exception holds the cause.
            labelMessage.Text = e.Message;
            if (e.InnerException != null)
                labelMessage.Text += "\r\n\r\n" + e.InnerException.Message;
            // The port list is read once, so a port plugged in while the dialog is open appears
            // only in a newly built dialog.
            comboBoxPortName.Items.AddRange(SerialPort.GetPortNames());
            // Setting Text keeps the failed name shown even when it is not listed, and the
            // editable box lets any name be typed.
            comboBoxPortName.Text = portName;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelPortName = new System.Windows.Forms.Label();
            this.comboBoxPortName = new System.Windows.Forms.ComboBox();
            this.buttonRetry = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(12, 9);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(360, 90);
            this.labelMessage.TabIndex = 0;
            // 
            // labelPortName
            // 
            this.labelPortName.AutoSize = true;
            this.labelPortName.Location = new System.Drawing.Point(12, 109);
            this.labelPortName.Name = "labelPortName";
            this.labelPortName.Size = new System.Drawing.Size(29, 13);
            this.labelPortName.TabIndex = 1;
            this.labelPortName.Text = "Port:";
            // 
            // comboBoxPortName
            // 
            this.comboBoxPortName.FormattingEnabled = true;
            this.comboBoxPortName.Location = new System.Drawing.Point(63, 106);
            this.comboBoxPortName.Name = "comboBoxPortName";
            this.comboBoxPortName.Size = new System.Drawing.Size(309, 21);
            this.comboBoxPortName.TabIndex = 2;
            // 
            // buttonRetry
            // 
            this.buttonRetry.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.buttonRetry.Location = new System.Drawing.Point(216, 142);
            this.buttonRetry.Name = "buttonRetry";
            this.buttonRetry.Size = new System.Drawing.Size(75, 23);
            this.buttonRetry.TabIndex = 3;
            this.buttonRetry.Text = "Retry";
            this.buttonRetry.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(297, 142);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormSerialPort
            // 
            this.AcceptButton = this.buttonRetry;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 177);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonRetry);
            this.Controls.Add(this.comboBoxPortName);
            this.Controls.Add(this.labelPortName);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSerialPort";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Iambic Master Serial Port";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
