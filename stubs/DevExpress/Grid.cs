// Stand-in for DevExpress XtraGrid (not available from any registry); a small implementation over Windows Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Hosts one DataGridView; its columns come from the main view, its rows from DataSource.
    /// </summary>
    public class GridControl : UserControl
    {
        /// <summary>
        /// GridControl wraps one DataGridView and passes its mouse, cell and current-cell events on
        /// to the main GridView. The GridView rebuilds the DataGridView's columns from its visible
        /// GridColumns whenever their signature changes, and binds GridControl.DataSource to the
        /// grid. GridColumn setters and collection adds all call GridView.Bind, so any column
        /// change reaches the grid at once. The binding flag keeps value and focus events quiet
        /// while columns and data are replaced, and a focus change is reported once, with the
        /// previous row handle.
        /// </summary>
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AutoGenerateColumns = false,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            MultiSelect = false,
            BackgroundColor = SystemColors.Window
        };
        private object dataSource;
        private BaseView mainView;

        public GridControl()
        {
            Grid.MouseDoubleClick += (s, e) => OnMouseDoubleClick(Translate(e));
            Grid.MouseDown += (s, e) => OnMouseDown(Translate(e));
            Grid.Click += (s, e) => OnClick(e);
            Grid.DataError += (s, e) => e.ThrowException = false;
            Grid.CellFormatting += (s, e) => View?.OnCellFormatting(e);
            Grid.CellClick += (s, e) => View?.OnCellClick(e);
            Grid.CellValueChanged += (s, e) => View?.OnCellValueChanged(e);
            Grid.CurrentCellChanged += (s, e) => View?.OnCurrentCellChanged();
            Grid.CurrentCellDirtyStateChanged += (s, e) => CommitCheck();
            Grid.CellContentClick += (s, e) => CommitCheck();
            Controls.Add(Grid);
        }

        public object DataSource { get => dataSource; set { dataSource = value; View?.Bind(); } }

        public BaseView MainView
        {
            get => mainView;
            set
            {
                mainView = value;
                if (value != null)
                {
                    value.GridControl = this;
                }
                View?.Bind();
            }
        }

        private GridView View => mainView as GridView;

        public override void Refresh()
        {
            Grid.Invalidate();
            base.Refresh();
        }

        /// <summary>
        /// A check box toggle is the whole edit: commit it at once.
        /// </summary>
        private void CommitCheck()
        {
            if ((Grid.IsCurrentCellDirty || Grid.IsCurrentCellInEditMode) && Grid.CurrentCell is DataGridViewCheckBoxCell)
            {
                Grid.EndEdit();
            }
        }

        private MouseEventArgs Translate(MouseEventArgs e) => new MouseEventArgs(e.Button, e.Clicks, e.X + Grid.Left, e.Y + Grid.Top, e.Delta);
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// A column bound to FieldName; shown when VisibleIndex is 0 or more, ordered by it.
    /// </summary>
    public class GridColumn : Component
    {
        private string caption = "";
        private string fieldName = "";
        private int visibleIndex = -1;
        private int width = 75;
        private RepositoryItem columnEdit;
        internal GridView View;

        public string Name { get; set; }

        public string Caption { get => caption; set { caption = value ?? ""; Changed(); } }

        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Changed(); } }

        public bool Visible
        {
            get => visibleIndex >= 0;
            set
            {
                if (value != Visible)
                {
                    VisibleIndex = value ? (View == null ? 0 : View.Columns.Max(c => c.visibleIndex) + 1) : -1;
                }
            }
        }

        public int VisibleIndex { get => visibleIndex; set { visibleIndex = Math.Max(-1, value); Changed(); } }

        public int Width { get => width; set { width = value; Changed(); } }

        public RepositoryItem ColumnEdit { get => columnEdit; set { columnEdit = value; Changed(); } }

        private void Changed() => View?.Bind();
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly GridView view;
        private readonly List<GridColumn> list = new List<GridColumn>();

        internal GridColumnCollection(GridView view) => this.view = view;

        public GridColumn this[int index] => list[index];

        public GridColumn this[string fieldName] => list.FirstOrDefault(c => c.FieldName == fieldName);

        public void Add(GridColumn column)
        {
            column.View = view;
            list.Add(column);
            view.Bind();
        }

        public void AddRange(GridColumn[] columns) => Array.ForEach(columns, Add);

        public IEnumerator<GridColumn> GetEnumerator() => list.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public class GridColumnReadOnlyCollection : ReadOnlyCollection<GridColumn>
    {
        internal GridColumnReadOnlyCollection(IList<GridColumn> list) : base(list)
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component
    {
        public GridControl GridControl { get; set; }
    }

    public class ColumnView : BaseView
    {
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        public object Value { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; }

        public int FocusedRowHandle { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle) => RowHandle = rowHandle;

        public int RowHandle { get; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>
    /// The rows of the grid control in data source order: columns do not sort, so a row handle is also the
    /// data source index.
    /// </summary>
    public class GridView : ColumnView
    {
        private string boundKey;
        private bool binding;
        private int focused = -1;

        public GridView() => Columns = new GridColumnCollection(this);

        public GridColumnCollection Columns { get; }

        public string Name { get; set; }

        public event RowStyleEventHandler RowStyle;

        public event CellValueChangedEventHandler CellValueChanged;

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        private DataGridView Grid => GridControl != null && GridControl.MainView == this ? GridControl.Grid : null;

        public int RowCount => Grid != null ? Grid.Rows.Count : 0;

        public int FocusedRowHandle
        {
            get => Grid?.CurrentCell?.RowIndex ?? -1;
            set
            {
                DataGridView grid = Grid;
                if (grid == null || value >= grid.Rows.Count || grid.Columns.Count == 0)
                {
                    return;
                }
                grid.CurrentCell = value < 0 ? null : grid.Rows[value].Cells[grid.CurrentCell?.ColumnIndex ?? 0];
                if (value >= 0)
                {
                    grid.Rows[value].Selected = true;
                }
            }
        }

        public GridColumnReadOnlyCollection VisibleColumns => new GridColumnReadOnlyCollection(Shown());

        public int GetFocusedDataSourceRowIndex() => FocusedRowHandle;

        public int[] GetSelectedRows()
        {
            return FocusedRowHandle >= 0 ? new int[] { FocusedRowHandle } : new int[0];
        }

        public object GetRowCellValue(int rowHandle, string fieldName) => CellValue(rowHandle, fieldName, null);

        public object GetRowCellValue(int rowHandle, GridColumn column) => CellValue(rowHandle, column.FieldName, column);

        /// <summary>
        /// The bound row's field, or for an unbound column the cell value; null out of range.
        /// </summary>
        private object CellValue(int row, string fieldName, GridColumn column)
        {
            DataGridView grid = Grid;
            if (grid == null || row < 0 || row >= grid.Rows.Count)
            {
                return null;
            }
            object item = grid.Rows[row].DataBoundItem;
            PropertyDescriptor property = item != null && fieldName != "" ? TypeDescriptor.GetProperties(item).Find(fieldName, true) : null;
            if (property != null)
            {
                return property.GetValue(item);
            }
            DataGridViewColumn cell = grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column || (column == null && ((GridColumn)c.Tag).FieldName == fieldName));
            return cell != null ? grid.Rows[row].Cells[cell.Index].Value : null;
        }

        private List<GridColumn> Shown() => Columns.Where(c => c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex).ToList();

        /// <summary>
        /// Builds the grid's columns again when they changed (a button, check or text column each), and binds the
        /// data source.
        /// </summary>
        internal void Bind()
        {
            DataGridView grid = Grid;
            if (grid == null)
            {
                return;
            }
            object source = GridControl.DataSource;
            PropertyDescriptorCollection properties = source != null ? ListBindingHelper.GetListItemProperties(source) : null;
            List<GridColumn> shown = Shown();
            List<string> kinds = shown.Select(c => Kind(c, properties)).ToList();
            string key = string.Join(";", shown.Select((c, i) => c.GetHashCode() + kinds[i] + c.FieldName + c.Caption + c.Width));
            binding = true;
            if (key != boundKey)
            {
                boundKey = key;
                grid.DataSource = null;
                grid.Columns.Clear();
                for (int i = 0; i < shown.Count; i++)
                {
                    // Only button, check box and text columns exist here. A ColumnEdit of any
                    // other kind, such as a picture or spin editor, shows as a plain text cell,
                    // unlike DevExpress, which draws the column with that editor.
                    DataGridViewColumn column = kinds[i][0] == 'B' ? new DataGridViewButtonColumn { Text = kinds[i].Substring(1), UseColumnTextForButtonValue = true }
                        : kinds[i] == "C" ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                    column.HeaderText = shown[i].Caption != "" ? shown[i].Caption : shown[i].FieldName;
                    column.DataPropertyName = shown[i].FieldName;
                    column.Width = shown[i].Width;
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    column.Tag = shown[i];
                    grid.Columns.Add(column);
                }
            }
            if (grid.DataSource != source)
            {
                grid.DataSource = source;
            }
            binding = false;
            OnCurrentCellChanged();
        }

        private static string Kind(GridColumn c, PropertyDescriptorCollection properties)
        {
            RepositoryItemButtonEdit button = c.ColumnEdit as RepositoryItemButtonEdit;
            PropertyDescriptor property = properties != null && c.FieldName != "" ? properties.Find(c.FieldName, true) : null;
            return button != null ? "B" + button.ButtonText : c.ColumnEdit is RepositoryItemCheckEdit || property?.PropertyType == typeof(bool) ? "C" : "T";
        }

        internal void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (RowStyle != null && e.RowIndex >= 0)
            {
                RowStyleEventArgs args = new RowStyleEventArgs(e.RowIndex);
                RowStyle(this, args);
                // Only the BackColor set in a RowStyle handler is used here. ForeColor and Font
                // set on the same Appearance are ignored, unlike DevExpress, which applies them as
                // well.
                if (!args.Appearance.BackColor.IsEmpty)
                {
                    e.CellStyle.BackColor = args.Appearance.BackColor;
                }
            }
        }

        internal void OnCellClick(DataGridViewCellEventArgs e)
        {
            RepositoryItem button = e.RowIndex >= 0 && e.ColumnIndex >= 0 ? ((GridColumn)Grid.Columns[e.ColumnIndex].Tag).ColumnEdit as RepositoryItemButtonEdit : null;
            if (button != null)
            {
                FocusedRowHandle = e.RowIndex;
                button.RaiseClick(button);
            }
        }

        internal void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            if (!binding && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                GridColumn column = (GridColumn)Grid.Columns[e.ColumnIndex].Tag;
                CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, column, GetRowCellValue(e.RowIndex, column)));
            }
        }

        internal void OnCurrentCellChanged()
        {
            int row = FocusedRowHandle;
            if (!binding && row != focused)
            {
                int previous = focused;
                focused = row;
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, row));
            }
        }
    }
}
