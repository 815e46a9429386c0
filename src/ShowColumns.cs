/*
 * A column chooser: the constructor lists each grid column's caption, checked when the column is
 * visible, and ItemCheck sets the matching column's Visible at once. A list index equals the
 * column's index in the given list, so that list must not change while the form is open.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace SecureRadar
{
    /// <summary>
    /// Lists the given grid columns; checking or unchecking one shows or hides it at once.
    /// </summary>
    public class ShowColumns : Form
    {
        private System.ComponentModel.IContainer components;

        private CheckedListBox checkedListBox1;

        private List<GridColumn> columns;

        public ShowColumns(List<GridColumn> _columns)
        {
            this.InitializeComponent();
            columns = _columns;
            foreach (GridColumn column in columns)
            {
                this.checkedListBox1.Items.Add(column.Caption, column.Visible);
            }
            this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
        }

        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the check state changes, so NewValue holds the state the user
            // is moving to.
            columns[e.Index].Visible = e.NewValue == CheckState.Checked;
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
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            base.SuspendLayout();
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBox1.TabIndex = 0;
            base.ClientSize = new System.Drawing.Size(200, 260);
            base.Controls.Add(this.checkedListBox1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ShowColumns";
            base.ShowIcon = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "显示列";
            base.ResumeLayout(false);
        }
    }
}
