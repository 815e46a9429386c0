/*
 * A dialog that edits one AlarmZone in place and sends it to the radar through CommInterface. The
 * constructor copies the zone into the controls; Write copies them back into the same object
 * before sending, so the caller's zone changes even when sending fails. The points are converted
 * from distance/angle to x/y, the shape is sent first, and the enable flag second.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SecureRadar
{
    /// <summary>
    /// Edits one zone's number, mode and enable and writes the zone to the radar.
    /// </summary>
    public class RadarDefenceConfig : Form
    {
        private System.ComponentModel.IContainer components;

        private Label label1;

        private Label label2;

        private NumericUpDown numericUpDown_Number;

        private ComboBox comboBox_Mode;

        private CheckBox checkBox_Enable;

        private Button button_Write;

        private AlarmZone alarmZone;

        private CommInterface iComm;

        private RadarZone polar;

        public RadarDefenceConfig(AlarmZone _alarmZone, CommInterface _iComm, RadarZone _polar)
        {
            this.InitializeComponent();
            alarmZone = _alarmZone;
            iComm = _iComm;
            polar = _polar;
            // Clamped to 1..8 because NumericUpDown throws when Value is outside Minimum..Maximum;
            // for example, a zone number 0 shows as 1.
            this.numericUpDown_Number.Value = Math.Max(1, Math.Min(8, alarmZone.Number));
            // Index 0 is the alarm mode and index 1 the shielding mode, in the order the items are
            // added.
            this.comboBox_Mode.SelectedIndex = alarmZone.IsAlarm ? 0 : 1;
            this.checkBox_Enable.Checked = alarmZone.IsEnable;
        }

        private void button_Write_Click(object sender, EventArgs e)
        {
            int n = (int)this.numericUpDown_Number.Value;
            bool enable = this.checkBox_Enable.Checked;
            alarmZone.Number = n;
            alarmZone.IsAlarm = this.comboBox_Mode.SelectedIndex == 0;
            alarmZone.IsEnable = enable;

            // Distance/angle to metres with the angle from +Y, as SetOnlyStateSlip sends them;
            // the radar takes at most 7 points.
            List<PointF> points = new List<PointF>();
            foreach (DA_Point dp in alarmZone.ZoneList2)
            {
                // Points after the seventh are dropped without notice.
                if (points.Count == 7)
                {
                    break;
                }
                double a = dp.angle * Math.PI / 180;
                // Example: distance 10 at angle 90 gives (10, 0), and at angle 0 gives (0, 10).
                points.Add(new PointF((float)(dp.distance * Math.Sin(a)), (float)(dp.distance * Math.Cos(a))));
            }

            DEFENCE_AlARM mode = alarmZone.IsAlarm ? DEFENCE_AlARM.PROTECTION : DEFENCE_AlARM.SHIELDING;
            // Because && short-circuits, the enable command is not sent if the shape command
            // fails. The number is cast directly to DEFENCES.
            if (iComm.SetDefence((DEFENCES)n, points, mode) && iComm.EnableDefence((DEFENCES)n, enable))
            {
                MessageBox.Show("设置成功");
                base.DialogResult = DialogResult.OK;
                return;
            }
            string errmsg = "";
            if (!iComm.ResponseStatus)
            {
                errmsg = "雷达未回复";
            }
            // A state flag of 2, 3 or 4 overrides the no-reply text. Any other flag keeps it,
            // which leaves an empty reason if the radar did reply.
            switch (iComm.GetStateFlag)
            {
                case 2:
                    errmsg = "指令中防区编号超范围";
                    break;
                case 3:
                    errmsg = "指令长度不对";
                    break;
                case 4:
                    errmsg = "指令校验和不对";
                    break;
            }
            // On failure DialogResult is not set, so the dialog stays open for another try.
            MessageBox.Show("设置失败：" + errmsg);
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
            this.numericUpDown_Number = new System.Windows.Forms.NumericUpDown();
            this.comboBox_Mode = new System.Windows.Forms.ComboBox();
            this.checkBox_Enable = new System.Windows.Forms.CheckBox();
            this.button_Write = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Number)).BeginInit();
            base.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Size = new System.Drawing.Size(70, 20);
            this.label1.Text = "防区编号";
            this.label2.Location = new System.Drawing.Point(20, 58);
            this.label2.Size = new System.Drawing.Size(70, 20);
            this.label2.Text = "模式";
            this.numericUpDown_Number.Location = new System.Drawing.Point(95, 20);
            this.numericUpDown_Number.Maximum = new decimal(8);
            this.numericUpDown_Number.Minimum = new decimal(1);
            this.numericUpDown_Number.Size = new System.Drawing.Size(120, 20);
            this.numericUpDown_Number.TabIndex = 0;
            this.numericUpDown_Number.Value = new decimal(1);
            this.comboBox_Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Mode.Items.AddRange(new object[] { "防区", "屏蔽区" });
            this.comboBox_Mode.Location = new System.Drawing.Point(95, 55);
            this.comboBox_Mode.Size = new System.Drawing.Size(120, 20);
            this.comboBox_Mode.TabIndex = 1;
            this.checkBox_Enable.Location = new System.Drawing.Point(95, 88);
            this.checkBox_Enable.Size = new System.Drawing.Size(120, 24);
            this.checkBox_Enable.TabIndex = 2;
            this.checkBox_Enable.Text = "使能";
            this.button_Write.Location = new System.Drawing.Point(95, 122);
            this.button_Write.Size = new System.Drawing.Size(80, 28);
            this.button_Write.TabIndex = 3;
            this.button_Write.Text = "写入";
            this.button_Write.Click += new System.EventHandler(this.button_Write_Click);
            base.ClientSize = new System.Drawing.Size(260, 165);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.numericUpDown_Number);
            base.Controls.Add(this.comboBox_Mode);
            base.Controls.Add(this.checkBox_Enable);
            base.Controls.Add(this.button_Write);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "RadarDefenceConfig";
            base.ShowIcon = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "防区设置";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Number)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
