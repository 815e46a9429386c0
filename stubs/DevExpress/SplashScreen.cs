// Stand-in for DevExpress XtraSplashScreen (not available from any registry); a small implementation over Windows Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    /// <summary>
    /// Shows a built-in wait form (caption and description) over its parent, and the start-up splash form.
    /// </summary>
    public class SplashScreenManager : Component
    {
        private static Form splash;
        private readonly Form parent;
        private Form waitForm;
        private Label captionLabel;
        private Label descriptionLabel;

        public SplashScreenManager(Form parent, Type waitFormType, bool useFadeIn, bool useFadeOut) => this.parent = parent;

        public bool IsSplashFormVisible => waitForm != null && waitForm.Visible;

        public string WaitFormCaption { get; private set; }

        public string WaitFormDescription { get; private set; }

        public void ShowWaitForm()
        {
            if (waitForm != null)
            {
                return;
            }
            waitForm = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, TopMost = true, ClientSize = new Size(280, 72) };
            Panel frame = new Panel { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle };
            captionLabel = new Label { Dock = DockStyle.Top, Height = 34, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(waitForm.Font, FontStyle.Bold) };
            descriptionLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.TopCenter };
            frame.Controls.Add(descriptionLabel);
            frame.Controls.Add(captionLabel);
            waitForm.Controls.Add(frame);
            waitForm.StartPosition = parent != null && parent.Visible ? FormStartPosition.Manual : FormStartPosition.CenterScreen;
            if (parent != null)
            {
                waitForm.Location = new Point(parent.Left + (parent.Width - waitForm.Width) / 2, parent.Top + (parent.Height - waitForm.Height) / 2);
            }
            waitForm.Show();
            Repaint();
        }

        public void CloseWaitForm()
        {
            waitForm?.Close();
            waitForm?.Dispose();
            waitForm = null;
        }

        public void SetWaitFormCaption(string caption)
        {
            WaitFormCaption = caption;
            Repaint();
        }

        public void SetWaitFormDescription(string description)
        {
            WaitFormDescription = description;
            Repaint();
        }

        /// <summary>
        /// Paints the wait form at once: the callers keep the UI thread busy while it shows.
        /// </summary>
        private void Repaint()
        {
            if (waitForm != null)
            {
                captionLabel.Text = WaitFormCaption;
                descriptionLabel.Text = WaitFormDescription;
                waitForm.Refresh();
                captionLabel.Refresh();
                descriptionLabel.Refresh();
            }
        }

        /// <summary>
        /// Creates the splash form of the given SplashScreen type, shows and paints it.
        /// </summary>
        public static void ShowForm(Type splashFormType)
        {
            CloseForm();
            splash = (Form)Activator.CreateInstance(splashFormType);
            splash.Show();
            Application.DoEvents();
            splash.Refresh();
        }

        public static void CloseForm()
        {
            splash?.Close();
            splash?.Dispose();
            splash = null;
        }
    }
}
