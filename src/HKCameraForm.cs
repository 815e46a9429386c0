/*
 * Shows a dialog for the camera connection settings: the constructor fills the four boxes from the
 * saved application settings, and the button handler checks them, writes them back and saves. The
 * caller learns of success only through DialogResult.OK; every rejected input shows a message and
 * leaves the dialog open with its text intact.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace SecureRadar
{
    public class HKCameraForm : Form
    {
        private System.ComponentModel.IContainer components;

        private LabelControl labelControl1;

        private LabelControl labelControl2;

        private LabelControl labelControl3;

        private LabelControl labelControl4;

        private TextEdit textEdit_IP;

        private TextEdit textEdit_Port;

        private TextEdit textEdit_UserName;

        private TextEdit textEdit_PW;

        private SimpleButton simpleButton1;

        public HKCameraForm()
        {
            this.InitializeComponent();
            // Port is stored as an int, so it is turned into text here and parsed back on save.
            this.textEdit_IP.Text = Properties.Settings.Default.HKCamara_IP;
            this.textEdit_Port.Text = Properties.Settings.Default.HKCamara_Port.ToString();
            this.textEdit_UserName.Text = Properties.Settings.Default.HKCamara_UserName;
            this.textEdit_PW.Text = Properties.Settings.Default.HKCamara_PW;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Checks run in order: all four boxes filled, then IP shape, then port; the first
            // failure stops the rest.
            if (string.IsNullOrEmpty(this.textEdit_IP.Text) || string.IsNullOrEmpty(this.textEdit_Port.Text) || string.IsNullOrEmpty(this.textEdit_UserName.Text) || string.IsNullOrEmpty(this.textEdit_PW.Text))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("输入值不可为空！", "错误提示");
            }
            else
            {
                // Four dot-separated parts, each 0 to 255 with no leading zero, so a part of 256
                // or 01 is refused.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$");
                if (!regex.IsMatch(this.textEdit_IP.Text))
                {
                    MessageBox.Show("IP 地址格式错误!");
                }
                else
                {
                    // Digits only, 0-65535, so signs, spaces and overflow are rejected before Convert.ToInt32.
                    regex = new System.Text.RegularExpressions.Regex("^0*([0-9]{1,4}|[1-5][0-9]{4}|6[0-4][0-9]{3}|65[0-4][0-9]{2}|655[0-2][0-9]|6553[0-5])$");
                    if (!regex.IsMatch(this.textEdit_Port.Text))
                    {
                        MessageBox.Show("Port格式错误!");
                    }
                    else
                    {
                        Properties.Settings.Default.HKCamara_IP = this.textEdit_IP.Text;
                        // The port pattern allows leading zeros, so 0080 is saved as 80.
                        Properties.Settings.Default.HKCamara_Port = Convert.ToInt32(this.textEdit_Port.Text);
                        Properties.Settings.Default.HKCamara_UserName = this.textEdit_UserName.Text;
                        Properties.Settings.Default.HKCamara_PW = this.textEdit_PW.Text;
                        Properties.Settings.Default.Save();
                        // Setting DialogResult closes a modal dialog and tells the caller the
                        // settings were saved.
                        base.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out four labels, four text boxes and the connect button; the password box masks its
        /// text with asterisks.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_IP = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_Port = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_UserName = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_PW = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_IP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Port.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_UserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_PW.Properties)).BeginInit();
            base.SuspendLayout();
            this.labelControl1.Location = new System.Drawing.Point(50, 26);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(11, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "IP";
            this.labelControl2.Location = new System.Drawing.Point(260, 26);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(23, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Port";
            this.labelControl3.Location = new System.Drawing.Point(29, 75);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(55, 14);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "UserName";
            this.labelControl4.Location = new System.Drawing.Point(249, 75);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(53, 14);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "PassWord";
            this.textEdit_IP.Location = new System.Drawing.Point(101, 23);
            this.textEdit_IP.Name = "textEdit_IP";
            this.textEdit_IP.Size = new System.Drawing.Size(115, 20);
            this.textEdit_IP.TabIndex = 4;
            this.textEdit_Port.Location = new System.Drawing.Point(326, 23);
            this.textEdit_Port.Name = "textEdit_Port";
            this.textEdit_Port.Size = new System.Drawing.Size(115, 20);
            this.textEdit_Port.TabIndex = 5;
            this.textEdit_UserName.Location = new System.Drawing.Point(101, 72);
            this.textEdit_UserName.Name = "textEdit_UserName";
            this.textEdit_UserName.Size = new System.Drawing.Size(115, 20);
            this.textEdit_UserName.TabIndex = 6;
            this.textEdit_PW.Location = new System.Drawing.Point(326, 72);
            this.textEdit_PW.Name = "textEdit_PW";
            this.textEdit_PW.Properties.PasswordChar = '*';
            this.textEdit_PW.Size = new System.Drawing.Size(115, 20);
            this.textEdit_PW.TabIndex = 7;
            this.simpleButton1.Location = new System.Drawing.Point(178, 120);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(124, 32);
            this.simpleButton1.TabIndex = 8;
            this.simpleButton1.Text = "连接";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(471, 164);
            base.Controls.Add(this.simpleButton1);
            base.Controls.Add(this.textEdit_PW);
            base.Controls.Add(this.textEdit_UserName);
            base.Controls.Add(this.textEdit_Port);
            base.Controls.Add(this.textEdit_IP);
            base.Controls.Add(this.labelControl4);
            base.Controls.Add(this.labelControl3);
            base.Controls.Add(this.labelControl2);
            base.Controls.Add(this.labelControl1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "HKCameraForm";
            base.ShowIcon = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "海康相机参数";
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_IP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Port.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_UserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_PW.Properties)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
