/*
 * A modal password dialog: on OK it compares the typed text with the saved password setting and,
 * on a match, raises the process-wide authority level and saves it, so Program.Main restores the
 * level on the next start.
 */
using System;
using System.Windows.Forms;
using SecureRadar.BLL.Authority;

namespace SecureRadar
{
    /// <summary>
    /// Asks for the password of 专业模式. OK: the authority is switched and saved; Cancel: wrong
    /// password (the caller tells the user).
    /// </summary>
    public class InputPsw : Form
    {
        private System.ComponentModel.IContainer components;

        private Label label1;

        private TextBox textBox_Password;

        private Button button_OK;

        public InputPsw()
        {
            this.InitializeComponent();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // The comparison is exact and case-sensitive.
            if (this.textBox_Password.Text == Properties.Settings.Default.password)
            {
                // The live level is set first and then its name is saved. Program.Main reads that
                // name back with Enum.Parse, so it must stay a PermissionLevel member name.
                BLL_authority.SetAuthority(PermissionLevel.专业模式);
                Properties.Settings.Default.authority = PermissionLevel.专业模式.ToString();
                Properties.Settings.Default.Save();
                // When the form is shown with ShowDialog, setting DialogResult closes it. The
                // Cancel branch does the same, so one wrong try ends the dialog.
                base.DialogResult = DialogResult.OK;
            }
            else
            {
                base.DialogResult = DialogResult.Cancel;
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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_Password = new System.Windows.Forms.TextBox();
            this.button_OK = new System.Windows.Forms.Button();
            base.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Size = new System.Drawing.Size(70, 20);
            this.label1.Text = "密码";
            this.textBox_Password.Location = new System.Drawing.Point(95, 20);
            this.textBox_Password.PasswordChar = '*';
            this.textBox_Password.Size = new System.Drawing.Size(150, 20);
            this.textBox_Password.TabIndex = 0;
            this.button_OK.Location = new System.Drawing.Point(95, 55);
            this.button_OK.Size = new System.Drawing.Size(80, 28);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "确定";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            base.AcceptButton = this.button_OK;
            base.ClientSize = new System.Drawing.Size(270, 100);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.textBox_Password);
            base.Controls.Add(this.button_OK);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "InputPsw";
            base.ShowIcon = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "专业模式";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
