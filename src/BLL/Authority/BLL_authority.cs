/*
 * Keeps one process-wide permission level, and per instance five maps that link UI elements to the
 * levels under which each should be visible: WinForms controls, ribbon pages, ribbon page groups,
 * bar items and grid columns. SetAuthority only stores the level and changes no visibility by
 * itself. Visibility changes when UpdateShowControl runs: it walks every map and shows an element
 * only when that element's list holds the current level exactly. Elements never registered are
 * left untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Columns;
namespace SecureRadar.BLL.Authority
{
    public enum PermissionLevel
    {
        普通模式 = 0,
        专业模式 = 10
    }
    public class BLL_authority
    {
        /// <summary>
        /// Static, so every instance reads the same level. Until SetAuthority is called it holds
        /// the enum default 0, which is 普通模式.
        /// </summary>
        private static PermissionLevel authority;
        /// <summary>
        /// Each key maps to the levels it appears under. The match is exact, not "at or above", so
        /// an element meant for both modes must be registered once with each level.
        /// </summary>
        private Dictionary<Control, List<PermissionLevel>> myControls = new Dictionary<Control, List<PermissionLevel>>();
        private Dictionary<RibbonPage, List<PermissionLevel>> myControls_Ribbon = new Dictionary<RibbonPage, List<PermissionLevel>>();
        private Dictionary<RibbonPageGroup, List<PermissionLevel>> myControls_RibbonPageGroup = new Dictionary<RibbonPageGroup, List<PermissionLevel>>();
        private Dictionary<BarItem, List<PermissionLevel>> myControls_BarItem = new Dictionary<BarItem, List<PermissionLevel>>();
        private Dictionary<GridColumn, List<PermissionLevel>> myControls_GridColumn = new Dictionary<GridColumn, List<PermissionLevel>>();
        public static void SetAuthority(PermissionLevel level)
        {
            authority = level;
        }
        public static PermissionLevel GetAuthority()
        {
            return authority;
        }
        /// <summary>
        /// Creates the column's list on first registration and ignores a level already present, so
        /// repeated calls with the same pair leave one entry. The four overloads below follow the
        /// same pattern, each for its own map.
        /// </summary>
        public void AddControl(GridColumn gridColumn, PermissionLevel level)
        {
            if (myControls_GridColumn.ContainsKey(gridColumn))
            {
                if (!myControls_GridColumn[gridColumn].Contains(level))
                {
                    myControls_GridColumn[gridColumn].Add(level);
                }
            }
            else
            {
                myControls_GridColumn.Add(gridColumn, new List<PermissionLevel>());
                myControls_GridColumn[gridColumn].Add(level);
            }
        }
        public void AddControl(Control control, PermissionLevel level)
        {
            if (myControls.ContainsKey(control))
            {
                if (!myControls[control].Contains(level))
                {
                    myControls[control].Add(level);
                }
            }
            else
            {
                myControls.Add(control, new List<PermissionLevel>());
                myControls[control].Add(level);
            }
        }
        public void AddControl(RibbonPage control, PermissionLevel level)
        {
            if (myControls_Ribbon.ContainsKey(control))
            {
                if (!myControls_Ribbon[control].Contains(level))
                {
                    myControls_Ribbon[control].Add(level);
                }
            }
            else
            {
                myControls_Ribbon.Add(control, new List<PermissionLevel>());
                myControls_Ribbon[control].Add(level);
            }
        }
        public void AddControl(RibbonPageGroup control, PermissionLevel level)
        {
            if (myControls_RibbonPageGroup.ContainsKey(control))
            {
                if (!myControls_RibbonPageGroup[control].Contains(level))
                {
                    myControls_RibbonPageGroup[control].Add(level);
                }
            }
            else
            {
                myControls_RibbonPageGroup.Add(control, new List<PermissionLevel>());
                myControls_RibbonPageGroup[control].Add(level);
            }
        }
        public void AddControl(BarItem control, PermissionLevel level)
        {
            if (myControls_BarItem.ContainsKey(control))
            {
                if (!myControls_BarItem[control].Contains(level))
                {
                    myControls_BarItem[control].Add(level);
                }
            }
            else
            {
                myControls_BarItem.Add(control, new List<PermissionLevel>());
                myControls_BarItem[control].Add(level);
            }
        }
        /// <summary>
        /// Applies the current level to every registered element, map by map. An element whose list
        /// lacks the level is hidden; for example, a BarItem registered only with 专业模式 gets Never
        /// while the level is 普通模式.
        /// </summary>
        public void UpdateShowControl()
        {
            foreach(var each in myControls)
            {
                bool show = false;
                if (each.Value.Contains(authority))
                {
                    show = true;
                }
                // Control.Invoke runs the assignment synchronously on the thread that owns the
                // control's handle, so this call blocks until that thread processes it. The
                // ribbon, bar and grid items below are set directly on the calling thread.
                each.Key.Invoke(new Action(() => { each.Key.Visible = show; }));
            }
            foreach (var each in myControls_Ribbon)
            {
                bool show = false;
                if (each.Value.Contains(authority))
                {
                    show = true;
                }
                each.Key.Visible = show;
            }
            foreach (var each in myControls_RibbonPageGroup)
            {
                bool show = false;
                if (each.Value.Contains(authority))
                {
                    show = true;
                }
                each.Key.Visible = show;
            }
            foreach (var each in myControls_BarItem)
            {
                bool show = false;
                if (each.Value.Contains(authority))
                {
                    show = true;
                }
                // Bar items take a visibility enum rather than a bool: Always when shown, Never
                // when hidden.
                each.Key.Visibility = show ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
            foreach (var each in myControls_GridColumn)
            {
                bool show = false;
                if (each.Value.Contains(authority))
                {
                    show = true;
                }
                each.Key.Visible = show;
            }
        }
    }
}
