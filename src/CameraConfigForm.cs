/*
 * Modal dialog for three camera-follow settings: the constructor loads them from application
 * settings into two text boxes and a two-entry drop-down, and OK validates the text, writes all
 * three back, persists them, then closes. Cancel closes through its preset DialogResult without
 * touching settings.
 */
using System;
using System.Windows.Forms;

namespace SecureRadar
{
    /// <summary>
    /// Camera follow settings: max_distance, followThreshold and followMethod.
    /// </summary>
    public class CameraConfigForm : Form
    {
        private System.ComponentModel.IContainer components;

        private Label label1;

        private Label label2;

        private Label label3;

        private TextBox textBox_MaxDistance;

        private TextBox textBox_Threshold;

        private ComboBox comboBox_Method;

        private Button button_OK;

        private Button button_Cancel;

        public CameraConfigForm()
        {
            this.InitializeComponent();
            this.textBox_MaxDistance.Text = Properties.Settings.Default.max_distance.ToString();
            this.textBox_Threshold.Text = Properties.Settings.Default.followThreshold.ToString();
            // Only a stored followMethod equal to IZP selects the second entry; any other value
            // falls back to the first.
            this.comboBox_Method.SelectedIndex = Properties.Settings.Default.followMethod == (int)TraceStrategy.IZP ? 1 : 0;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            double maxDistance, threshold;
            // max_distance divides the follow zoom, so it must be above 0.
            if (!double.TryParse(this.textBox_MaxDistance.Text, out maxDistance) || maxDistance <= 0
                || !double.TryParse(this.textBox_Threshold.Text, out threshold) || threshold < 0)
            {
                // Nothing is written and the dialog stays open, so no partial update happens; a
                // threshold of exactly 0 passes.
                MessageBox.Show("请输入有效的数值！");
                return;
            }
            Properties.Settings.Default.max_distance = maxDistance;
            Properties.Settings.Default.followThreshold = threshold;
            // The entry's index, not the TraceStrategy value, is what gets stored.
            Properties.Settings.Default.followMethod = this.comboBox_Method.SelectedIndex;
            Properties.Settings.Default.Save();
            // Closes the modal dialog with OK, reached only after Save.
            base.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_MaxDistance = new System.Windows.Forms.TextBox();
            this.textBox_Threshold = new System.Windows.Forms.TextBox();
            this.comboBox_Method = new System.Windows.Forms.ComboBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            base.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Size = new System.Drawing.Size(90, 20);
            this.label1.Text = "最大距离(m)";
            this.label2.Location = new System.Drawing.Point(20, 58);
            this.label2.Size = new System.Drawing.Size(90, 20);
            this.label2.Text = "跟踪阈值(m)";
            this.label3.Location = new System.Drawing.Point(20, 93);
            this.label3.Size = new System.Drawing.Size(90, 20);
            this.label3.Text = "跟踪方式";
            this.textBox_MaxDistance.Location = new System.Drawing.Point(115, 20);
            this.textBox_MaxDistance.Size = new System.Drawing.Size(150, 20);
            this.textBox_MaxDistance.TabIndex = 0;
            this.textBox_Threshold.Location = new System.Drawing.Point(115, 55);
            this.textBox_Threshold.Size = new System.Drawing.Size(150, 20);
            this.textBox_Threshold.TabIndex = 1;
            this.comboBox_Method.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Method.Items.AddRange(new object[] { "FGP 先航迹后点迹", "IZP 先点迹后航迹" });
            this.comboBox_Method.Location = new System.Drawing.Point(115, 90);
            this.comboBox_Method.Size = new System.Drawing.Size(150, 20);
            this.comboBox_Method.TabIndex = 2;
            this.button_OK.Location = new System.Drawing.Point(50, 130);
            this.button_OK.Size = new System.Drawing.Size(80, 28);
            this.button_OK.TabIndex = 3;
            this.button_OK.Text = "确定";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(160, 130);
            this.button_Cancel.Size = new System.Drawing.Size(80, 28);
            this.button_Cancel.TabIndex = 4;
            this.button_Cancel.Text = "取消";
            base.AcceptButton = this.button_OK;
            base.CancelButton = this.button_Cancel;
            base.ClientSize = new System.Drawing.Size(290, 175);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.textBox_MaxDistance);
            base.Controls.Add(this.textBox_Threshold);
            base.Controls.Add(this.comboBox_Method);
            base.Controls.Add(this.button_OK);
            base.Controls.Add(this.button_Cancel);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "CameraConfigForm";
            base.ShowIcon = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "相机跟踪设置";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
