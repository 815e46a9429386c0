// Stand-in for DevExpress XtraEditors and DevExpress.Utils appearances (not available from any registry); a small implementation over Windows Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils
{
    /// <summary>
    /// These classes map DevExpress settings onto plain Windows Forms controls. Each repository
    /// item raises its internal Changed event whenever a setting changes, and the editor or bar
    /// item that owns it pushes the new values onto its control. AppearanceObject.ApplyTo copies
    /// only the font and the colours that have been set.
    /// </summary>
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }

        public bool UseForeColor { get; set; }

        public bool UseFont { get; set; }
    }

    /// <summary>
    /// Font and colours; the control that owns it applies them when they are set.
    /// </summary>
    public class AppearanceObject
    {
        private Font font;
        private Color foreColor;
        private Color backColor;

        public AppearanceObject() => Options = new AppearanceOptions();

        internal event EventHandler Changed;

        public Font Font { get => font; set { font = value; OnChanged(); } }

        public Color ForeColor { get => foreColor; set { foreColor = value; OnChanged(); } }

        public Color BackColor { get => backColor; set { backColor = value; OnChanged(); } }

        public AppearanceOptions Options { get; }

        private void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        internal void ApplyTo(Control control)
        {
            if (font != null)
            {
                control.Font = font;
            }
            if (!foreColor.IsEmpty)
            {
                control.ForeColor = foreColor;
            }
            if (!backColor.IsEmpty)
            {
                control.BackColor = backColor;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        NoBorder,
        Simple,
        Default
    }

    public enum PictureSizeMode
    {
        Clip,
        Stretch,
        Zoom
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Editor settings shared by bar edit items and grid columns.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public event EventHandler Click;

        internal event EventHandler Changed;

        /// <summary>
        /// BeginInit and EndInit are empty here, so every property set raises Changed at once,
        /// unlike DevExpress, where BeginInit holds back change handling until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected internal void RaiseClick(object sender) => Click?.Invoke(sender, EventArgs.Empty);

        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private char passwordChar;

        public char PasswordChar { get => passwordChar; set { passwordChar = value; OnChanged(); } }
    }

    public class RepositoryItemSpinEdit : RepositoryItemTextEdit
    {
        private decimal minValue;
        private decimal maxValue;
        private decimal increment = 1m;
        private int decimalPlaces;

        public decimal MinValue { get => minValue; set { minValue = value; OnChanged(); } }

        public decimal MaxValue { get => maxValue; set { maxValue = value; OnChanged(); } }

        public decimal Increment { get => increment; set { increment = value; OnChanged(); } }

        public int DecimalPlaces { get => decimalPlaces; set { decimalPlaces = value; OnChanged(); } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private string buttonText = "";

        public string ButtonText { get => buttonText; set { buttonText = value; OnChanged(); } }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private BorderStyles borderStyle = BorderStyles.Default;
        private PictureSizeMode sizeMode;

        public RepositoryItemPictureEdit()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => OnChanged();
        }

        /// <summary>
        /// AllowFocused and ShowMenu are stored but never read here, so no context menu is ever
        /// shown, unlike DevExpress, where ShowMenu turns on the picture editor's context menu.
        /// </summary>
        public bool AllowFocused { get; set; }

        public AppearanceObject Appearance { get; }

        public BorderStyles BorderStyle { get => borderStyle; set { borderStyle = value; OnChanged(); } }

        public bool ShowMenu { get; set; }

        public PictureSizeMode SizeMode { get => sizeMode; set { sizeMode = value; OnChanged(); } }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
    }
}

namespace DevExpress.XtraEditors
{
    public static class XtraMessageBox
    {
        /// <summary>
        /// Shows the standard Windows Forms MessageBox, not the skinned dialog that DevExpress
        /// draws.
        /// </summary>
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
    }

    /// <summary>
    /// A self-sizing label whose Appearance font and colours are applied to it.
    /// </summary>
    public class LabelControl : Label
    {
        private BorderStyles borderStyle = BorderStyles.Default;

        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; }

        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.Simple ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.None;
            }
        }
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItemTextEdit();
            Properties.Changed += (s, e) => PasswordChar = Properties.PasswordChar;
        }

        public RepositoryItemTextEdit Properties { get; }
    }

    public class SimpleButton : Button
    {
    }

    /// <summary>
    /// Shows the Image (or image bytes) given as EditValue.
    /// </summary>
    public class PictureEdit : PictureBox
    {
        private object editValue;

        public PictureEdit()
        {
            Properties = new RepositoryItemPictureEdit();
            Properties.Changed += (s, e) => ApplyProperties();
            ApplyProperties();
        }

        public object EditValue
        {
            get => editValue;
            set
            {
                editValue = value;
                byte[] bytes = value as byte[];
                Image = bytes != null ? Image.FromStream(new MemoryStream(bytes)) : value as Image;
            }
        }

        public RepositoryItemPictureEdit Properties { get; }

        private void ApplyProperties()
        {
            Properties.Appearance.ApplyTo(this);
            BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            PictureSizeMode mode = Properties.SizeMode;
            SizeMode = mode == PictureSizeMode.Zoom ? PictureBoxSizeMode.Zoom : mode == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.Normal;
        }
    }

    public class MarqueeProgressBarControl : ProgressBar
    {
        public MarqueeProgressBarControl()
        {
            Style = ProgressBarStyle.Marquee;
            Properties = new RepositoryItemMarqueeProgressBar();
        }

        public object EditValue { get; set; }

        public RepositoryItemMarqueeProgressBar Properties { get; }
    }

    /// <summary>
    /// Base of start-up splash forms: borderless, centred on the screen.
    /// </summary>
    public class SplashScreen : Form
    {
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
        }

        public virtual void ProcessCommand(Enum cmd, object arg)
        {
        }
    }
}
