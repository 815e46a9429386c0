/*
 * A fixed notice dialog whose only button returns DialogResult.OK and also answers the Enter key.
 * The caller decides what follows; this form restarts nothing itself.
 */
using System.Windows.Forms;

namespace SecureRadar
{
    /// <summary>
    /// Tells that the setting is saved and the program restarts.
    /// </summary>
    public class SetSuccessForm : Form
    {
        private System.ComponentModel.IContainer components;

        private Label label1;

        private Button button_OK;

        public SetSuccessForm()
        {
            this.InitializeComponent();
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
            this.button_OK = new System.Windows.Forms.Button();
            base.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Size = new System.Drawing.Size(240, 30);
            this.label1.Text = "设置成功，程序将重新启动。";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(100, 60);
            this.button_OK.Size = new System.Drawing.Size(80, 28);
            this.button_OK.TabIndex = 0;
            this.button_OK.Text = "确定";
            base.AcceptButton = this.button_OK;
            base.ClientSize = new System.Drawing.Size(280, 105);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.button_OK);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "SetSuccessForm";
            base.ShowIcon = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "提示";
            base.ResumeLayout(false);
        }
    }
}
