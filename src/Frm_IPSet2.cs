/*
 * Edits the local and radar IP addresses and ports and the serial port name kept in the
 * application's Settings. The constructor fills the text boxes from the stored values. Save checks
 * both addresses, then both ports, before writing all five values back and persisting them. A
 * failed check shows a message and saves nothing, while success sets DialogResult to OK.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SecureRadar.Properties;

namespace RALRANOR1_10LRadarATE
{
    /// <summary>
    /// Radar link settings: local and radar address/port and the serial port.
    /// </summary>
    public class Frm_IPSet2 : Form
    {
        private System.ComponentModel.IContainer components;

        private Label label1;

        private Label label2;

        private Label label3;

        private Label label4;

        private Label label5;

        private TextBox textBox_LocalIP;

        private TextBox textBox_LocalPort;

        private TextBox textBox_RadarIP;

        private TextBox textBox_RadarPort;

        private TextBox textBox_SerialPort;

        private Button button_Save;

        public Frm_IPSet2()
        {
            this.InitializeComponent();
            // InitializeComponent must run first, because the text boxes are created there.
            this.textBox_LocalIP.Text = Settings.Default.Local_IP;
            this.textBox_LocalPort.Text = Settings.Default.Local_Port.ToString();
            this.textBox_RadarIP.Text = Settings.Default.Radar_IP;
            this.textBox_RadarPort.Text = Settings.Default.Radar_Port.ToString();
            this.textBox_SerialPort.Text = Settings.Default.Serial_Port;
        }

        /// <summary>
        /// Four dotted octets 0-255, as HKCameraForm checks them.
        /// </summary>
        private static bool IsIP(string text)
        {
            return Regex.IsMatch(text, "^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$");
        }

        /// <summary>
        /// Digits only, 1..65535.
        /// </summary>
        private static bool IsPort(string text, out int port)
        {
            port = 0;
            // The pattern allows leading zeros, so "080" yields 80. "70000" parses but fails the
            // range check, and a digit string too long for int makes TryParse return false.
            return Regex.IsMatch(text, "^[0-9]\\d*$") && int.TryParse(text, out port) && port >= 1 && port <= 65535;
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
            int localPort, radarPort;
            if (!IsIP(this.textBox_LocalIP.Text) || !IsIP(this.textBox_RadarIP.Text))
            {
                MessageBox.Show("IP 地址格式错误!");
            }
            else if (!IsPort(this.textBox_LocalPort.Text, out localPort) || !IsPort(this.textBox_RadarPort.Text, out radarPort))
            {
                MessageBox.Show("Port格式错误!");
            }
            else
            {
                // The ports are assigned only when both parse, so localPort and radarPort hold
                // checked values here. The serial port text is stored as typed.
                Settings.Default.Local_IP = this.textBox_LocalIP.Text;
                Settings.Default.Local_Port = localPort;
                Settings.Default.Radar_IP = this.textBox_RadarIP.Text;
                Settings.Default.Radar_Port = radarPort;
                Settings.Default.Serial_Port = this.textBox_SerialPort.Text;
                Settings.Default.Save();
                base.DialogResult = DialogResult.OK;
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
        /// Setting AcceptButton to the Save button makes Enter run the same validation and save.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_LocalIP = new System.Windows.Forms.TextBox();
            this.textBox_LocalPort = new System.Windows.Forms.TextBox();
            this.textBox_RadarIP = new System.Windows.Forms.TextBox();
            this.textBox_RadarPort = new System.Windows.Forms.TextBox();
            this.textBox_SerialPort = new System.Windows.Forms.TextBox();
            this.button_Save = new System.Windows.Forms.Button();
            base.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Size = new System.Drawing.Size(60, 20);
            this.label1.Text = "本地IP";
            this.label2.Location = new System.Drawing.Point(250, 23);
            this.label2.Size = new System.Drawing.Size(60, 20);
            this.label2.Text = "本地端口";
            this.label3.Location = new System.Drawing.Point(20, 58);
            this.label3.Size = new System.Drawing.Size(60, 20);
            this.label3.Text = "雷达IP";
            this.label4.Location = new System.Drawing.Point(250, 58);
            this.label4.Size = new System.Drawing.Size(60, 20);
            this.label4.Text = "雷达端口";
            this.label5.Location = new System.Drawing.Point(20, 93);
            this.label5.Size = new System.Drawing.Size(60, 20);
            this.label5.Text = "串口";
            this.textBox_LocalIP.Location = new System.Drawing.Point(85, 20);
            this.textBox_LocalIP.Size = new System.Drawing.Size(140, 20);
            this.textBox_LocalIP.TabIndex = 0;
            this.textBox_LocalPort.Location = new System.Drawing.Point(315, 20);
            this.textBox_LocalPort.Size = new System.Drawing.Size(80, 20);
            this.textBox_LocalPort.TabIndex = 1;
            this.textBox_RadarIP.Location = new System.Drawing.Point(85, 55);
            this.textBox_RadarIP.Size = new System.Drawing.Size(140, 20);
            this.textBox_RadarIP.TabIndex = 2;
            this.textBox_RadarPort.Location = new System.Drawing.Point(315, 55);
            this.textBox_RadarPort.Size = new System.Drawing.Size(80, 20);
            this.textBox_RadarPort.TabIndex = 3;
            this.textBox_SerialPort.Location = new System.Drawing.Point(85, 90);
            this.textBox_SerialPort.Size = new System.Drawing.Size(140, 20);
            this.textBox_SerialPort.TabIndex = 4;
            this.button_Save.Location = new System.Drawing.Point(165, 130);
            this.button_Save.Size = new System.Drawing.Size(90, 28);
            this.button_Save.TabIndex = 5;
            this.button_Save.Text = "保存";
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            base.AcceptButton = this.button_Save;
            base.ClientSize = new System.Drawing.Size(420, 175);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.textBox_LocalIP);
            base.Controls.Add(this.textBox_LocalPort);
            base.Controls.Add(this.textBox_RadarIP);
            base.Controls.Add(this.textBox_RadarPort);
            base.Controls.Add(this.textBox_SerialPort);
            base.Controls.Add(this.button_Save);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Frm_IPSet2";
            base.ShowIcon = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "雷达连接设置";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
