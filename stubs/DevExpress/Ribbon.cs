// Stand-in for DevExpress XtraBars.Ribbon (not available from any registry); a small implementation over Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonForm : Form
    {
        private RibbonControl ribbon;
        private RibbonStatusBar statusBar;

        public RibbonControl Ribbon { get => ribbon; set { ribbon = value; Attach(value, DockStyle.Top); } }

        public RibbonStatusBar StatusBar { get => statusBar; set { statusBar = value; Attach(value, DockStyle.Bottom); } }

        private void Attach(Control control, DockStyle dock)
        {
            if (control != null && !Controls.Contains(control))
            {
                control.Dock = dock;
                Controls.Add(control);
            }
        }
    }

    /// <summary>
    /// A tab strip of the visible pages; each page shows its groups left to right.
    /// </summary>
    public class RibbonControl : Control
    {
        internal readonly TabControl Tabs = new TabControl { Dock = DockStyle.Fill };

        public RibbonControl()
        {
            Pages = new RibbonPageCollection(this);
            Items = new BarItemCollection(this);
            Dock = DockStyle.Top;
            // Height is fixed at 132 here, while DevExpress's RibbonControl works out its own
            // height from its style and content.
            Height = 132;
            Controls.Add(Tabs);
        }

        public RibbonPageCollection Pages { get; }

        public BarItemCollection Items { get; }

        internal IEnumerable<BarItem> AllItems() => Items.List.Concat(Pages.List.SelectMany(p => p.Groups.List).SelectMany(g => g.ItemLinks.Items));

        /// <summary>
        /// Shows the tabs of the visible pages in their order, keeping the selected one.
        /// </summary>
        internal void ShowPages()
        {
            TabPage selected = Tabs.SelectedTab;
            Tabs.TabPages.Clear();
            foreach (RibbonPage page in Pages.List.Where(p => p.Visible))
            {
                Tabs.TabPages.Add(page.Tab);
            }
            if (selected != null && Tabs.TabPages.Contains(selected))
            {
                Tabs.SelectedTab = selected;
            }
        }
    }

    public class RibbonPageCollection
    {
        private readonly RibbonControl ribbon;
        internal readonly List<RibbonPage> List = new List<RibbonPage>();

        internal RibbonPageCollection(RibbonControl ribbon) => this.ribbon = ribbon;

        public int Count => List.Count;

        public RibbonPage this[int index] => List[index];

        public void Add(RibbonPage page)
        {
            page.Ribbon = ribbon;
            List.Add(page);
            ribbon.ShowPages();
        }

        public void AddRange(RibbonPage[] pages) => Array.ForEach(pages, Add);
    }

    /// <summary>
    /// One tab of the ribbon; hiding it removes the tab, disabling it disables its groups.
    /// </summary>
    public class RibbonPage : Component
    {
        internal readonly TabPage Tab = new TabPage();
        internal readonly FlowLayoutPanel Body = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
        internal RibbonControl Ribbon;
        private bool visible = true;

        public RibbonPage()
        {
            Groups = new RibbonPageGroupCollection(this);
            Tab.Controls.Add(Body);
        }

        public string Name { get; set; }

        public string Text { get => Tab.Text; set { Tab.Text = value; } }

        public bool Visible { get => visible; set { visible = value; Ribbon?.ShowPages(); } }

        public bool Enabled { get => Body.Enabled; set { Body.Enabled = value; } }

        public RibbonPageGroupCollection Groups { get; }
    }

    public class RibbonPageGroupCollection
    {
        private readonly RibbonPage page;
        internal readonly List<RibbonPageGroup> List = new List<RibbonPageGroup>();

        internal RibbonPageGroupCollection(RibbonPage page) => this.page = page;

        public void Add(RibbonPageGroup group)
        {
            group.Page = page;
            List.Add(group);
            page.Body.Controls.Add(group.Box);
        }

        public void AddRange(RibbonPageGroup[] groups) => Array.ForEach(groups, Add);
    }

    public class RibbonPageGroup : Component
    {
        internal readonly GroupPanel Box = new GroupPanel();
        internal RibbonPage Page;
        private bool visible = true;

        public RibbonPageGroup() => ItemLinks = new BarItemLinkCollection(Box, () => Page?.Ribbon);

        public string Name { get; set; }

        public string Text { get => Box.Text; set { Box.Text = value; Box.PerformLayout(); } }

        public bool Visible { get => visible; set { visible = value; Box.Visible = value; } }

        public BarItemLinkCollection ItemLinks { get; }
    }

    /// <summary>
    /// Stacks the shown item controls top to bottom in columns and sizes itself to them.
    /// </summary>
    internal class GroupPanel : GroupBox
    {
        public GroupPanel()
        {
            Height = 98;
            Margin = new Padding(2);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            int x = 6, y = 18, column = 0;
            foreach (Control c in Controls)
            {
                if (((BarItem)c.Tag).Visibility != BarItemVisibility.Always)
                {
                    continue;
                }
                if (y + c.Height > Height - 4 && y > 18)
                {
                    x += column + 4;
                    y = 18;
                    column = 0;
                }
                if (c.Location != new Point(x, y))
                {
                    c.Location = new Point(x, y);
                }
                y += c.Height + 2;
                column = Math.Max(column, c.Width);
            }
            int width = Math.Max(x + column + 6, TextRenderer.MeasureText(Text, Font).Width + 16);
            if (Width != width)
            {
                Width = width;
            }
            base.OnLayout(e);
        }
    }

    public class RibbonStatusBar : FlowLayoutPanel
    {
        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 26;
            WrapContents = false;
            BorderStyle = BorderStyle.FixedSingle;
            ItemLinks = new BarItemLinkCollection(this, () => Ribbon);
        }

        public BarItemLinkCollection ItemLinks { get; }

        public RibbonControl Ribbon { get; set; }
    }
}
