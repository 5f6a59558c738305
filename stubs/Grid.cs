// Stand-in for the Syncfusion grid library (GridGroupingControl and its companion types), which no
// registry here serves. It holds only the members that src/ calls, and shows the records in a
// WinForms DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace Syncfusion.Grouping
{
	public delegate void SelectedRecordsChangedEventHandler(object sender, SelectedRecordsChangedEventArgs e);

	public class SelectedRecordsChangedEventArgs : EventArgs
	{
	}

	public enum DisplayElementKind
	{
		Record
	}

	public class Record
	{
		private GridGroupingControl grid;
		private object data;

		internal Record(GridGroupingControl grid, object data)
		{
			this.grid = grid;
			this.data = data;
		}

		public DisplayElementKind Kind
		{
			get { return DisplayElementKind.Record; }
		}

		public object GetData()
		{
			return data;
		}

		/// <summary>
		/// Moves the Position of the grid's CurrencyManager to this record's object.
		/// </summary>
		public void SetCurrent()
		{
			CurrencyManager manager = grid.CurrencyManager;
			if (manager != null)
				manager.Position = manager.List.IndexOf(data);
		}
	}

	public class SelectedRecord
	{
		private Record record;

		internal SelectedRecord(Record record)
		{
			this.record = record;
		}

		public Record Record
		{
			get { return record; }
		}
	}

	/// <summary>
	/// Each Clear or Add raises the grid's SelectedRecordsChanging before and SelectedRecordsChanged after.
	/// </summary>
	public class SelectedRecordsCollection : IEnumerable
	{
		private GridGroupingControl grid;
		private List<SelectedRecord> items = new List<SelectedRecord>();

		internal SelectedRecordsCollection(GridGroupingControl grid)
		{
			this.grid = grid;
		}

		public int Count
		{
			get { return items.Count; }
		}

		internal bool Contains(Record record)
		{
			return items.Exists(item => item.Record == record);
		}

		public void Clear()
		{
			if (items.Count > 0)
				grid.ChangeSelection(delegate { items.Clear(); });
		}

		public void Add(Record record)
		{
			grid.ChangeSelection(delegate { items.Add(new SelectedRecord(record)); });
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}
}

namespace Syncfusion.Windows.Forms.Grid
{
	public enum GridSelectionFlags
	{
		None
	}

	public enum GridHorizontalAlignment
	{
		Left,
		Center
	}

	public enum GridListBoxSelectionCurrentCellOptions
	{
		None
	}
}

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
	/// <summary>
	/// A null CellType or ReadOnly is not set here, and is taken from the table's appearance.
	/// </summary>
	public class GridStyleInfo
	{
		public string CellType { get; set; }
		public bool? ReadOnly { get; set; }
		public GridHorizontalAlignment HorizontalAlignment { get; set; }
	}

	public class GridAppearance
	{
		public GridStyleInfo RecordFieldCell { get; } = new GridStyleInfo();
		public GridStyleInfo AlternateRecordFieldCell { get; } = new GridStyleInfo();
		public GridStyleInfo AnyRecordFieldCell { get; } = new GridStyleInfo();
	}

	public class GridColumnDescriptor
	{
		public GridColumnDescriptor(string name, string mappingName, string headerText)
		{
			Name = name;
			MappingName = mappingName;
			HeaderText = headerText;
		}

		public string Name { get; }
		/// <summary>
		/// An underscore steps into a nested object: "LookupFirst_Name" is LookupFirst.Name.
		/// </summary>
		public string MappingName { get; }
		public string HeaderText { get; }
		public int Width { get; set; } = 100;
		public GridAppearance Appearance { get; } = new GridAppearance();
	}

	public class SortColumnDescriptor
	{
		public SortColumnDescriptor(string name, ListSortDirection sortDirection)
		{
			Name = name;
			SortDirection = sortDirection;
		}

		public string Name { get; }
		public ListSortDirection SortDirection { get; }
	}

	public class SortColumnDescriptorCollection : List<SortColumnDescriptor>
	{
		public bool Contains(string name)
		{
			return Exists(column => column.Name == name);
		}

		public void Add(string name, ListSortDirection sortDirection)
		{
			Add(new SortColumnDescriptor(name, sortDirection));
		}
	}

	public class GridTableDescriptor
	{
		public GridAppearance Appearance { get; } = new GridAppearance();
		public List<GridColumnDescriptor> Columns { get; } = new List<GridColumnDescriptor>();
		/// <summary>
		/// Keys in the order added, each a column name.
		/// </summary>
		public SortColumnDescriptorCollection SortedColumns { get; } = new SortColumnDescriptorCollection();
	}

	public class GridGroupOptions
	{
		public bool ShowCaption { get; set; }
		public bool ShowAddNewRecordBeforeDetails { get; set; }
		public bool ShowAddNewRecordAfterDetails { get; set; }
	}

	public class GridTableOptions
	{
		public bool AllowSortColumns { get; set; }
		public GridSelectionFlags AllowSelection { get; set; }
		public SelectionMode ListBoxSelectionMode { get; set; }
		public GridListBoxSelectionCurrentCellOptions ListBoxSelectionCurrentCellOptions { get; set; }
	}

	public class GridModelProperties
	{
		public bool RowHeaders { get; set; } = true;
	}

	public class GridTableModel
	{
		public GridModelProperties Properties { get; } = new GridModelProperties();
	}

	public class GridTable
	{
		/// <summary>
		/// One record per object of the DataSource, in the order of the sort keys.
		/// </summary>
		internal List<Record> RecordList = new List<Record>();

		internal GridTable(GridGroupingControl grid)
		{
			SelectedRecords = new SelectedRecordsCollection(grid);
		}

		public ReadOnlyCollection<Record> Records
		{
			get { return RecordList.AsReadOnly(); }
		}

		public SelectedRecordsCollection SelectedRecords { get; }
	}

	public class GridGroupingControl : Control, ISupportInitialize
	{
		private DataGridView view = new DataGridView();
		private object dataSource;

		public GridGroupingControl()
		{
			Table = new GridTable(this);
			view.Dock = DockStyle.Fill;
			view.VirtualMode = true;
			view.AllowUserToAddRows = false;
			view.AllowUserToDeleteRows = false;
			view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			view.MultiSelect = false;
			view.CellValueNeeded += new DataGridViewCellValueEventHandler(view_CellValueNeeded);
			view.CellMouseClick += new DataGridViewCellMouseEventHandler(view_CellMouseClick);
			view.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(view_ColumnHeaderMouseClick);
			Controls.Add(view);
		}

		public string VersionInfo { get; set; }
		public event SelectedRecordsChangedEventHandler SelectedRecordsChanging;
		public event SelectedRecordsChangedEventHandler SelectedRecordsChanged;
		public GridTableModel TableModel { get; } = new GridTableModel();
		public GridGroupOptions TopLevelGroupOptions { get; } = new GridGroupOptions();
		public GridGroupOptions NestedTableGroupOptions { get; } = new GridGroupOptions();
		public GridGroupOptions ChildGroupOptions { get; } = new GridGroupOptions();
		public GridTableOptions TableOptions { get; } = new GridTableOptions();
		public GridTableDescriptor TableDescriptor { get; } = new GridTableDescriptor();
		public GridTable Table { get; }

		/// <summary>
		/// An IList. Setting it builds the columns from the TableDescriptor and the records in sort order.
		/// </summary>
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				Bind();
			}
		}

		/// <summary>
		/// The manager that the BindingContext gives for the DataSource, shared with the form's bindings.
		/// </summary>
		public CurrencyManager CurrencyManager
		{
			get { return dataSource == null || BindingContext == null ? null : (CurrencyManager)BindingContext[dataSource]; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		internal void ChangeSelection(Action change)
		{
			if (SelectedRecordsChanging != null)
				SelectedRecordsChanging(this, new SelectedRecordsChangedEventArgs());
			change();
			ShowSelection();
			if (SelectedRecordsChanged != null)
				SelectedRecordsChanged(this, new SelectedRecordsChangedEventArgs());
		}

		private void Bind()
		{
			view.Columns.Clear();
			view.RowHeadersVisible = TableModel.Properties.RowHeaders;
			foreach (GridColumnDescriptor descriptor in TableDescriptor.Columns)
			{
				DataGridViewColumn column = CellType(descriptor) == "CheckBox" ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
				column.HeaderText = descriptor.HeaderText;
				column.Width = descriptor.Width;
				// Check boxes are flipped by view_CellMouseClick; no other cell is edited.
				column.ReadOnly = true;
				column.SortMode = DataGridViewColumnSortMode.Programmatic;
				if (descriptor.Appearance.AnyRecordFieldCell.HorizontalAlignment == GridHorizontalAlignment.Center)
					column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				view.Columns.Add(column);
			}
			Table.RecordList.Clear();
			if (dataSource != null)
				foreach (object item in (IList)dataSource)
					Table.RecordList.Add(new Record(this, item));
			Sort();
		}

		/// <summary>
		/// Orders the records by the sort keys, ties by their place in the DataSource, and keeps the
		/// selection on the same records.
		/// </summary>
		private void Sort()
		{
			Table.RecordList.Sort(delegate(Record x, Record y)
			{
				foreach (SortColumnDescriptor key in TableDescriptor.SortedColumns)
				{
					int result = Comparer.Default.Compare(GetValue(x.GetData(), key.Name), GetValue(y.GetData(), key.Name));
					if (result != 0)
						return key.SortDirection == ListSortDirection.Ascending ? result : -result;
				}
				IList list = (IList)dataSource;
				return list.IndexOf(x.GetData()).CompareTo(list.IndexOf(y.GetData()));
			});
			view.RowCount = Table.RecordList.Count;
			ShowSelection();
			view.Invalidate();
		}

		private void ShowSelection()
		{
			view.ClearSelection();
			for (int i = 0; i < Table.RecordList.Count; i++)
				if (Table.SelectedRecords.Contains(Table.RecordList[i]))
					view.Rows[i].Selected = true;
		}

		private string CellType(GridColumnDescriptor column)
		{
			GridAppearance table = TableDescriptor.Appearance;
			return column.Appearance.AnyRecordFieldCell.CellType ?? table.RecordFieldCell.CellType ?? table.AnyRecordFieldCell.CellType;
		}

		private bool ReadOnly(GridColumnDescriptor column)
		{
			GridAppearance table = TableDescriptor.Appearance;
			return column.Appearance.AnyRecordFieldCell.ReadOnly ?? table.RecordFieldCell.ReadOnly ?? table.AnyRecordFieldCell.ReadOnly ?? false;
		}

		/// <summary>
		/// Steps item into the nested objects that the mapping name passes, and returns the property
		/// of its last name, or null where a nested object is null.
		/// </summary>
		private static PropertyDescriptor FindProperty(ref object item, string mappingName)
		{
			string[] names = mappingName.Split('_');
			for (int i = 0; i < names.Length - 1 && item != null; i++)
				item = TypeDescriptor.GetProperties(item)[names[i]].GetValue(item);
			return item == null ? null : TypeDescriptor.GetProperties(item)[names[names.Length - 1]];
		}

		private static object GetValue(object item, string mappingName)
		{
			PropertyDescriptor property = FindProperty(ref item, mappingName);
			return property == null ? null : property.GetValue(item);
		}

		private void view_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			e.Value = GetValue(Table.RecordList[e.RowIndex].GetData(), TableDescriptor.Columns[e.ColumnIndex].MappingName);
		}

		/// <summary>
		/// A click on a record selects it alone and makes it current; on a check box that is not read-only
		/// it also flips the value, and the record moves to its place under the sort keys.
		/// </summary>
		private void view_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex < 0)
				return;
			Record record = Table.RecordList[e.RowIndex];
			if (TableOptions.ListBoxSelectionMode != SelectionMode.None)
			{
				Table.SelectedRecords.Clear();
				Table.SelectedRecords.Add(record);
				record.SetCurrent();
			}
			if (e.ColumnIndex < 0)
				return;
			GridColumnDescriptor column = TableDescriptor.Columns[e.ColumnIndex];
			if (CellType(column) == "CheckBox" && !ReadOnly(column))
			{
				object item = record.GetData();
				PropertyDescriptor property = FindProperty(ref item, column.MappingName);
				property.SetValue(item, !(bool)property.GetValue(item));
				Sort();
			}
		}

		/// <summary>
		/// Sorts by the clicked column alone, ascending; a second click on it reverses the order.
		/// </summary>
		private void view_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (!TableOptions.AllowSortColumns || e.ColumnIndex < 0)
				return;
			string name = TableDescriptor.Columns[e.ColumnIndex].Name;
			SortColumnDescriptorCollection keys = TableDescriptor.SortedColumns;
			bool again = keys.Count == 1 && keys[0].Name == name && keys[0].SortDirection == ListSortDirection.Ascending;
			keys.Clear();
			keys.Add(name, again ? ListSortDirection.Descending : ListSortDirection.Ascending);
			Sort();
		}
	}
}
