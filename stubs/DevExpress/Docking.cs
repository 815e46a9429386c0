// Stand-in for DevExpress XtraBars.Docking (not available from any registry); a small implementation over Windows Forms.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public enum DockVisibility
    {
        Visible,
        Hidden,
        AutoHide
    }

    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);

    public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);

    public class DockPanelEventArgs : EventArgs
    {
        public DockPanelEventArgs(DockPanel panel) => Panel = panel;

        public DockPanel Panel { get; }
    }

    public class DockPanelCancelEventArgs : DockPanelEventArgs
    {
        public DockPanelCancelEventArgs(DockPanel panel) : base(panel)
        {
        }

        public bool Cancel { get; set; }
    }

    /// <summary>
    /// A panel placed with the ordinary Dock property, with a caption bar (Text and a close button) above its controls.
    /// AutoHide shows the panel like Visible.
    /// </summary>
    public class DockPanel : Panel
    {
        private readonly Panel captionBar = new Panel { Dock = DockStyle.Top, Height = 22, BackColor = SystemColors.ActiveCaption };
        private readonly Label caption = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ForeColor = SystemColors.ActiveCaptionText };
        private DockVisibility visibility;

        public DockPanel()
        {
            BorderStyle = BorderStyle.FixedSingle;
            Button close = new Button { Text = "×", Dock = DockStyle.Right, Width = 24, FlatStyle = FlatStyle.Flat };
            close.Click += (s, e) => Close();
            caption.Click += (s, e) => OnClick(e);
            captionBar.Click += (s, e) => OnClick(e);
            captionBar.Controls.Add(caption);
            captionBar.Controls.Add(close);
            Controls.Add(captionBar);
        }

        public DockVisibility Visibility { get => visibility; set { visibility = value; Visible = value != DockVisibility.Hidden; } }

        public event DockPanelCancelEventHandler ClosingPanel;

        public event DockPanelEventHandler ClosedPanel;

        /// <summary>
        /// What the close button does: ClosingPanel, then (unless cancelled) hide and ClosedPanel.
        /// </summary>
        public void Close()
        {
            DockPanelCancelEventArgs e = new DockPanelCancelEventArgs(this);
            ClosingPanel?.Invoke(this, e);
            if (!e.Cancel)
            {
                Visibility = DockVisibility.Hidden;
                ClosedPanel?.Invoke(this, new DockPanelEventArgs(this));
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            caption.Text = Text;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Docked last in z-order means docked first: the caption bar stays above the content.
            captionBar.SendToBack();
        }
    }
}
