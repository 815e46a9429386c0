// Stand-in for DevExpress XtraBars bar items (not available from any registry); a small implementation over Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Bar items draw themselves as Windows Forms controls. BarItemLinkCollection.Add asks an item
    /// for a new control through NewView, tags the control with the item and keeps it in the item's
    /// Views. Every later property set calls Update, which copies caption, enabled state and
    /// visibility into all of those controls again and lays out their parents. A click on any
    /// control goes back to the item's OnClick, which raises ItemClick. A check item that becomes
    /// checked also clears the other checked items with the same GroupIndex in the ribbon, which it
    /// finds through its Owner or its links.
    /// </summary>
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) => Item = item;

        public BarItem Item { get; }
    }

    public enum BarItemVisibility
    {
        Always,
        Never
    }

    /// <summary>
    /// A command; every link (ItemLinks.Add) shows it as one WinForms control, and property changes reach all of them.
    /// </summary>
    public abstract class BarItem : Component
    {
        private string caption = "";
        private bool enabled = true;
        private BarItemVisibility visibility;
        internal readonly List<Control> Views = new List<Control>();
        internal readonly List<BarItemLinkCollection> Links = new List<BarItemLinkCollection>();
        internal RibbonControl Owner;

        public string Name { get; set; }

        public string Caption { get => caption; set { caption = value ?? ""; Update(); } }

        public bool Enabled { get => enabled; set { enabled = value; Update(); } }

        public BarItemVisibility Visibility { get => visibility; set { visibility = value; Update(); } }

        public event ItemClickEventHandler ItemClick;

        public event ItemClickEventHandler ItemPress;

        /// <summary>
        /// Does what a click on the item's control does.
        /// </summary>
        public void PerformClick() => OnClick();

        internal virtual void OnClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));

        internal void OnPress() => ItemPress?.Invoke(this, new ItemClickEventArgs(this));

        internal Control CreateView()
        {
            Control view = NewView();
            view.Tag = this;
            Views.Add(view);
            Sync(view);
            return view;
        }

        internal abstract Control NewView();

        /// <summary>
        /// Pushes the item's state to one of its controls.
        /// </summary>
        internal virtual void Sync(Control view)
        {
            view.Text = caption;
            view.Enabled = enabled;
            view.Visible = visibility == BarItemVisibility.Always;
            if (!view.AutoSize)
            {
                view.Size = new Size(TextRenderer.MeasureText(caption, view.Font).Width + 20, 24);
            }
        }

        internal void Update()
        {
            foreach (Control view in Views)
            {
                Sync(view);
                view.Parent?.PerformLayout();
            }
        }

        internal RibbonControl FindRibbon() => Owner = Owner ?? Links.Select(l => l.Ribbon).FirstOrDefault(r => r != null);
    }

    /// <summary>
    /// A Button: pressing the left mouse button raises ItemPress, the click raises ItemClick.
    /// </summary>
    public class BarButtonItem : BarItem
    {
        internal override Control NewView()
        {
            Button button = new Button();
            button.MouseDown += (s, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    OnPress();
                }
            };
            button.Click += (s, e) => OnClick();
            return button;
        }
    }

    /// <summary>
    /// A toggle button; the items of one ribbon that share a non-zero GroupIndex act as radio buttons.
    /// </summary>
    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public int GroupIndex { get; set; }

        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (value == isChecked)
                {
                    return;
                }
                isChecked = value;
                Update();
                if (value && GroupIndex != 0 && FindRibbon() != null)
                {
                    foreach (BarCheckItem other in Owner.AllItems().OfType<BarCheckItem>().Where(i => i != this && i.GroupIndex == GroupIndex))
                    {
                        other.Checked = false;
                    }
                }
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        internal override void OnClick()
        {
            // A checked item of a group stays checked until another item of the group is checked.
            if (!isChecked || GroupIndex == 0)
            {
                Checked = !isChecked;
            }
            base.OnClick();
        }

        internal override Control NewView()
        {
            CheckBox box = new CheckBox { Appearance = Appearance.Button, AutoCheck = false, TextAlign = ContentAlignment.MiddleCenter };
            box.Click += (s, e) => OnClick();
            return box;
        }

        internal override void Sync(Control view)
        {
            base.Sync(view);
            ((CheckBox)view).Checked = isChecked;
        }
    }

    /// <summary>
    /// A caption and an editor: a NumericUpDown for a RepositoryItemSpinEdit, otherwise a TextBox.
    /// </summary>
    public class BarEditItem : BarItem
    {
        private object editValue;
        private RepositoryItem edit;
        private int width = 90;
        private bool syncing;

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => editValue;
            set
            {
                if (!Equals(value, editValue))
                {
                    editValue = value;
                    Update();
                    EditValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public RepositoryItem Edit
        {
            get => edit;
            set
            {
                edit = value;
                if (value != null)
                {
                    value.Changed += (s, e) => Update();
                }
                Update();
            }
        }

        public int Width { get => width; set { width = value; Update(); } }

        internal override Control NewView()
        {
            Panel panel = new Panel();
            panel.Controls.Add(new Label { AutoSize = true, Location = new Point(0, 5) });
            return panel;
        }

        internal override void Sync(Control view)
        {
            syncing = true;
            RepositoryItemSpinEdit spin = edit as RepositoryItemSpinEdit;
            Control editor = view.Controls.Count > 1 ? view.Controls[1] : null;
            if (editor == null || (editor is NumericUpDown) != (spin != null))
            {
                editor?.Dispose();
                if (spin != null)
                {
                    NumericUpDown created = new NumericUpDown();
                    created.ValueChanged += OnEditorChanged;
                    editor = created;
                }
                else
                {
                    editor = new TextBox();
                    editor.TextChanged += OnEditorChanged;
                }
                view.Controls.Add(editor);
            }
            NumericUpDown number = editor as NumericUpDown;
            if (number != null)
            {
                // DevExpress reads a MinValue and MaxValue that are both zero as no limit. Here
                // any MaxValue that is not above MinValue counts as unbounded and becomes a range
                // of minus to plus 1000000000, because a NumericUpDown needs fixed bounds. The
                // shown value is clamped to that range, while EditValue itself is kept: an
                // EditValue of 5000000000 shows as 1000000000.
                bool bounded = spin.MaxValue > spin.MinValue;
                number.Minimum = bounded ? spin.MinValue : -1000000000m;
                number.Maximum = bounded ? spin.MaxValue : 1000000000m;
                number.Increment = spin.Increment;
                number.DecimalPlaces = spin.DecimalPlaces;
                decimal.TryParse(Convert.ToString(editValue), out decimal d);
                d = Math.Min(number.Maximum, Math.Max(number.Minimum, d));
                if (number.Value != d)
                {
                    number.Value = d;
                }
            }
            else
            {
                ((TextBox)editor).PasswordChar = (edit as RepositoryItemTextEdit)?.PasswordChar ?? '\0';
                string text = Convert.ToString(editValue);
                if (editor.Text != text)
                {
                    editor.Text = text;
                }
            }
            view.Controls[0].Text = Caption;
            int labelWidth = TextRenderer.MeasureText(Caption, view.Font).Width + 4;
            editor.SetBounds(labelWidth, 1, width, 22);
            base.Sync(view);
            view.Size = new Size(labelWidth + width, 24);
            syncing = false;
        }

        private void OnEditorChanged(object sender, EventArgs e)
        {
            if (!syncing)
            {
                NumericUpDown number = sender as NumericUpDown;
                // A spin editor holds what it shows: its value to its decimal places.
                EditValue = number != null ? (object)decimal.Round(number.Value, number.DecimalPlaces, MidpointRounding.AwayFromZero) : ((Control)sender).Text;
            }
        }
    }

    public class BarStaticItem : BarItem
    {
        internal override Control NewView() => new Label { AutoSize = true, Margin = new Padding(6, 6, 12, 0) };
    }

    /// <summary>
    /// The links of a page group or of the status bar: each added item gets a control in the host.
    /// </summary>
    public class BarItemLinkCollection
    {
        private readonly Control host;
        private readonly Func<RibbonControl> ribbon;
        internal readonly List<BarItem> Items = new List<BarItem>();

        internal BarItemLinkCollection(Control host, Func<RibbonControl> ribbon)
        {
            this.host = host;
            this.ribbon = ribbon;
        }

        internal RibbonControl Ribbon => ribbon();

        public void Add(BarItem item)
        {
            Items.Add(item);
            item.Links.Add(this);
            host.Controls.Add(item.CreateView());
        }
    }

    public class BarItemCollection
    {
        private readonly RibbonControl ribbon;
        internal readonly List<BarItem> List = new List<BarItem>();

        internal BarItemCollection(RibbonControl ribbon) => this.ribbon = ribbon;

        public void AddRange(BarItem[] items)
        {
            List.AddRange(items);
            Array.ForEach(items, i => i.Owner = ribbon);
        }
    }
}
