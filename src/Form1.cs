/*
 * Shows a list of sample Entity objects in a Syncfusion grouping grid, sorted by their flags and
 * lookup names, and mirrors the current row into text boxes and combo boxes. On load it builds two
 * Lookup lists and then the entities that point into them. It then adds a blank choice to each
 * list for the combos, configures the grid, binds the entity collection, and selects the first
 * record. Only after that does it add the control bindings to the same collection. Both the grid
 * and the controls bind to that one list through the form's binding context, so the controls show
 * whichever entity is at the current position.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace GGC_Sorting
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtEntityId;
		private System.Windows.Forms.Label lblEntityId;
		private System.Windows.Forms.Label lblLookupFirst;
		private System.Windows.Forms.Label lblLookupSecond;
		private System.Windows.Forms.ComboBox cboLookupFirst;
		private System.Windows.Forms.ComboBox cboLookupSecond;
		private System.Windows.Forms.CheckBox chkIsActive;
		private System.Windows.Forms.CheckBox chkIsVisible;
		private GridGroupingControl grdPrimary;
		
		/// <summary>
		/// This is the single list shared by the grid's DataSource and every control binding;
		/// replacing it through Entities after load does not rebind either of them.
		/// </summary>
		private EntityCollection entityCollection;
		
		public EntityCollection Entities
		{
			get { return entityCollection; }
			set { entityCollection = value; }
		}		
		
		/// <summary>
		/// Returns null when nothing is selected, otherwise the first selected element of Record
		/// kind.
		/// </summary>
		public Record SelectedEntityRecord
		{
			get { return GetSelectedRecord(grdPrimary); }
		}		
		
		public Entity SelectedEntity
		{
			get
			{
				Record record = SelectedEntityRecord;
				// The cast with as yields null rather than throwing if the record's data is not an
				// Entity.
				return record == null ? null : record.GetData() as Entity;
			}
		}
				
		/// <summary>
		/// Entities hold the very Lookup objects in these lists. The combos' SelectedItem binding
		/// matches by object, and Lookup does not override Equals, so an entity pointing at a copy
		/// would leave its combo with no selection.
		/// </summary>
		private LookupCollection lookupCollectionFirst;
		private LookupCollection lookupCollectionSecond;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Mapping names that reach the Name of the Lookup held in LookupFirst or LookupSecond, so
		/// these columns show and sort by that name rather than by the object.
		/// </summary>
		private const string ColumnLookupFirst = "LookupFirst_Name";
		private const string ColumnLookupSecond = "LookupSecond_Name";

		public Form1()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.txtEntityId = new System.Windows.Forms.TextBox();
			this.lblEntityId = new System.Windows.Forms.Label();
			this.lblLookupFirst = new System.Windows.Forms.Label();
			this.lblLookupSecond = new System.Windows.Forms.Label();
			this.cboLookupFirst = new System.Windows.Forms.ComboBox();
			this.cboLookupSecond = new System.Windows.Forms.ComboBox();
			this.chkIsActive = new System.Windows.Forms.CheckBox();
			this.chkIsVisible = new System.Windows.Forms.CheckBox();
			this.grdPrimary = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
			((System.ComponentModel.ISupportInitialize)(this.grdPrimary)).BeginInit();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(24, 264);
			this.lblName.Name = "lblName";
			this.lblName.TabIndex = 1;
			this.lblName.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(128, 264);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(136, 20);
			this.txtName.TabIndex = 2;
			this.txtName.Text = "";
			// 
			// txtEntityId
			// 
			this.txtEntityId.Location = new System.Drawing.Point(128, 240);
			this.txtEntityId.Name = "txtEntityId";
			this.txtEntityId.ReadOnly = true;
			this.txtEntityId.Size = new System.Drawing.Size(64, 20);
			this.txtEntityId.TabIndex = 4;
			this.txtEntityId.Text = "";
			// 
			// lblEntityId
			// 
			this.lblEntityId.Location = new System.Drawing.Point(24, 240);
			this.lblEntityId.Name = "lblEntityId";
			this.lblEntityId.TabIndex = 3;
			this.lblEntityId.Text = "Id";
			// 
			// lblLookupFirst
			// 
			this.lblLookupFirst.Location = new System.Drawing.Point(24, 288);
			this.lblLookupFirst.Name = "lblLookupFirst";
			this.lblLookupFirst.TabIndex = 5;
			this.lblLookupFirst.Text = "First Lookup";
			// 
			// lblLookupSecond
			// 
			this.lblLookupSecond.Location = new System.Drawing.Point(24, 312);
			this.lblLookupSecond.Name = "lblLookupSecond";
			this.lblLookupSecond.TabIndex = 6;
			this.lblLookupSecond.Text = "Second Lookup";
			// 
			// cboLookupFirst
			// 
			this.cboLookupFirst.Location = new System.Drawing.Point(128, 288);
			this.cboLookupFirst.Name = "cboLookupFirst";
			this.cboLookupFirst.Size = new System.Drawing.Size(136, 21);
			this.cboLookupFirst.TabIndex = 7;
			// 
			// cboLookupSecond
			// 
			this.cboLookupSecond.Location = new System.Drawing.Point(128, 312);
			this.cboLookupSecond.Name = "cboLookupSecond";
			this.cboLookupSecond.Size = new System.Drawing.Size(136, 21);
			this.cboLookupSecond.TabIndex = 8;
			// 
			// chkIsActive
			// 
			this.chkIsActive.Location = new System.Drawing.Point(24, 336);
			this.chkIsActive.Name = "chkIsActive";
			this.chkIsActive.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkIsActive.Size = new System.Drawing.Size(120, 24);
			this.chkIsActive.TabIndex = 9;
			this.chkIsActive.Text = "Is Active";
			this.chkIsActive.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.chkIsActive.Visible = false;
			// 
			// chkIsVisible
			// 
			this.chkIsVisible.Location = new System.Drawing.Point(24, 360);
			this.chkIsVisible.Name = "chkIsVisible";
			this.chkIsVisible.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkIsVisible.Size = new System.Drawing.Size(120, 24);
			this.chkIsVisible.TabIndex = 10;
			this.chkIsVisible.Text = "Is Visible";
			this.chkIsVisible.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.chkIsVisible.Visible = false;
			// 
			// grdPrimary
			// 
			this.grdPrimary.BackColor = System.Drawing.SystemColors.Window;
			this.grdPrimary.Location = new System.Drawing.Point(16, 16);
			this.grdPrimary.Name = "grdPrimary";
			this.grdPrimary.Size = new System.Drawing.Size(680, 208);
			this.grdPrimary.TabIndex = 11;
			this.grdPrimary.VersionInfo = "4.101.0.58";
			this.grdPrimary.SelectedRecordsChanging += new Syncfusion.Grouping.SelectedRecordsChangedEventHandler(this.grdPrimary_SelectedRecordsChanging);
			this.grdPrimary.SelectedRecordsChanged += new Syncfusion.Grouping.SelectedRecordsChangedEventHandler(this.grdPrimary_SelectedRecordsChanged);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(712, 518);
			this.Controls.Add(this.grdPrimary);
			this.Controls.Add(this.chkIsVisible);
			this.Controls.Add(this.chkIsActive);
			this.Controls.Add(this.cboLookupSecond);
			this.Controls.Add(this.cboLookupFirst);
			this.Controls.Add(this.lblLookupSecond);
			this.Controls.Add(this.lblLookupFirst);
			this.Controls.Add(this.txtEntityId);
			this.Controls.Add(this.lblEntityId);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.Name = "Form1";
			this.Text = "Form1";
			this.Load += new System.EventHandler(this.Form1_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdPrimary)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// The lookups must exist before the entities, because GetSampleEntityCollection
			// indexes into both lists.
			lookupCollectionFirst = GetSampleLookupCollectionFirst();
			lookupCollectionSecond = GetSampleLookupCollectionSecond();
			entityCollection = GetSampleEntityCollection();
			
			// This runs after the entities are built because it inserts a blank Lookup at index 0;
			// run earlier, entity 1 would get the blank item and each other entity would shift
			// down by one.
			BindDropDownLists();
			InitializeGridLayout();
			
			// The data source is set after the columns are defined, so the grid uses the six
			// columns added in InitializeGridColumns.
			grdPrimary.DataSource = entityCollection;
			// This needs at least one record, because SetSelectedRecord indexes Records directly.
			SetSelectedRecord(grdPrimary, 0, true);
			
			// The bindings are added last, so the controls attach to a list whose position the
			// grid has already set.
			SetDataBindings();
		}

		/// <summary>
		/// This only writes a marker line to the console when an Entity row is selected.
		/// </summary>
		private void grdPrimary_SelectedRecordsChanged(object sender, Syncfusion.Grouping.SelectedRecordsChangedEventArgs e)
		{
			if (SelectedEntity != null)
				System.Console.WriteLine("Break");
		}

		private void grdPrimary_SelectedRecordsChanging(object sender, Syncfusion.Grouping.SelectedRecordsChangedEventArgs e)
		{
		}
		
		private void BindDropDownLists()
		{
			// The blank Lookup has id 0 and an empty Code, which gives each combo an empty first
			// choice and moves the five real items to indices 1 to 5.
			lookupCollectionFirst.Insert(0, new Lookup());
			// DisplayMember is set before DataSource so that items appear by Code from the first
			// fill.
			cboLookupFirst.DisplayMember = Lookup.PropertyCode;
			cboLookupFirst.DataSource = lookupCollectionFirst;
			
			lookupCollectionSecond.Insert(0, new Lookup());
			cboLookupSecond.DisplayMember = Lookup.PropertyCode;
			cboLookupSecond.DataSource = lookupCollectionSecond;						
		}
		
		private void SetDataBindings()
		{
			// The text box for the id is read-only, so this binding only carries the int from the
			// entity into the text box.
			txtEntityId.DataBindings.Add("Text", Entities, Entity.PropertyEntityId);
			txtName.DataBindings.Add("Text", Entities, Entity.PropertyName);
			// Choosing an item writes that Lookup object into the current entity's property; a
			// value not in the list shows no selection.
			cboLookupFirst.DataBindings.Add("SelectedItem", Entities, Entity.PropertyLookupFirst);
			cboLookupSecond.DataBindings.Add("SelectedItem", Entities, Entity.PropertyLookupSecond);			
		}
		
		// ****************************************************************************
		// Methods for the GridGrouping controls.
		// ****************************************************************************
		/// <summary>
		/// Modifies TableDescriptor default properties.
		/// Call this method only once at design time.  This is likely to make your application
		/// faster.  Do not call this every time you click a new Record.
		/// </summary>
		private void InitializeGridLayout()
		{
			// Styling runs before the columns are built, so the per-column settings in
			// InitializeGridColumns override the table-wide defaults set here.
			grdPrimary.TableModel.Properties.RowHeaders = false;
			grdPrimary.TopLevelGroupOptions.ShowCaption = false;
			
			DisableAddNewRecordAllLevels();
			ApplyStyleReadOnlySingleSelect();
			InitializeGridColumns();
		}
		
		/// <summary>
		/// Disables any AddNewRecord rows from the Table at every level.
		/// </summary>
		private void DisableAddNewRecordAllLevels()
		{
			// Top level 
			grdPrimary.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
			grdPrimary.TopLevelGroupOptions.ShowAddNewRecordAfterDetails = false;

			// NestedTables
			grdPrimary.NestedTableGroupOptions.ShowAddNewRecordBeforeDetails = false;
			grdPrimary.NestedTableGroupOptions.ShowAddNewRecordAfterDetails = false;

			// Child records (head, caption and details groups, alternative fields)
			grdPrimary.ChildGroupOptions.ShowAddNewRecordBeforeDetails = false;
			grdPrimary.ChildGroupOptions.ShowAddNewRecordAfterDetails = false;
		}
			
		private void ApplyStyleReadOnlySingleSelect()
		{
			// Allow sorting
			grdPrimary.TableOptions.AllowSortColumns = true;
			
			// By default, AllowSelection is FullRow
			// Change it to None, then activate selection in singletons
			grdPrimary.TableOptions.AllowSelection = GridSelectionFlags.None;
			// With AllowSelection set to None, list-box mode One still selects a single whole
			// record per click, replacing any earlier selection.
			grdPrimary.TableOptions.ListBoxSelectionMode = SelectionMode.One;
			grdPrimary.TableOptions.ListBoxSelectionCurrentCellOptions = GridListBoxSelectionCurrentCellOptions.None;
			grdPrimary.TopLevelGroupOptions.ShowCaption = false;

			// Static cells show text without an editor, so plain fields cannot be edited in place.
			grdPrimary.TableDescriptor.Appearance.RecordFieldCell.CellType = Constants.GridCellTypeStatic;
			grdPrimary.TableDescriptor.Appearance.AlternateRecordFieldCell.CellType = Constants.GridCellTypeStatic;
			// Every record field is read-only here; the two check box columns later reset ReadOnly
			// to false so their flags can still be toggled.
			grdPrimary.TableDescriptor.Appearance.AnyRecordFieldCell.ReadOnly = true;
		}
		
		private void InitializeGridColumns()
		{
			GridTableDescriptor tableDescriptor = grdPrimary.TableDescriptor;
			tableDescriptor.Columns.Clear();
			
			GridColumnDescriptor column;
			
			// The arguments are the column name, the property it maps to, and the header text.
			column = new GridColumnDescriptor(Entity.PropertyEntityId, Entity.PropertyEntityId, "Id");
			column.Width = 80;
			tableDescriptor.Columns.Add(column);
			
			column = new GridColumnDescriptor(Entity.PropertyName, Entity.PropertyName, "Name");
			column.Width = 100;
			column.Appearance.AnyRecordFieldCell.CellType = Constants.GridCellTypeStatic;
			tableDescriptor.Columns.Add(column);	
			
			column = new GridColumnDescriptor(ColumnLookupFirst, ColumnLookupFirst, "First Lookup");
			column.Width = 100;
			column.Appearance.AnyRecordFieldCell.CellType = Constants.GridCellTypeStatic;
			tableDescriptor.Columns.Add(column);			
			
			column = new GridColumnDescriptor(ColumnLookupSecond, ColumnLookupSecond, "Second Lookup");
			column.Width = 100;
			column.Appearance.AnyRecordFieldCell.CellType = Constants.GridCellTypeStatic;
			tableDescriptor.Columns.Add(column);						
			
			column = new GridColumnDescriptor(Entity.PropertyIsActive, Entity.PropertyIsActive, "Is Active");
			// A check box cell shows the bool value; the centred alignment and ReadOnly false
			// apply to this column only.
			column.Appearance.AnyRecordFieldCell.CellType = Constants.GridCellTypeCheckBox;
			column.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;			
			column.Width = 100;
			column.Appearance.AnyRecordFieldCell.ReadOnly = false;
			tableDescriptor.Columns.Add(column);			
			
			column = new GridColumnDescriptor(Entity.PropertyIsVisible, Entity.PropertyIsVisible, "Is Visible");
			column.Appearance.AnyRecordFieldCell.CellType = Constants.GridCellTypeCheckBox;
			column.Appearance.AnyRecordFieldCell.HorizontalAlignment = GridHorizontalAlignment.Center;			
			column.Width = 100;
			column.Appearance.AnyRecordFieldCell.ReadOnly = false;			
			tableDescriptor.Columns.Add(column);
			
			// The Contains checks keep a second call from adding duplicate sort keys. The keys
			// apply in order: IsActive descending (true first), then IsVisible descending, then
			// the first lookup name ascending, then the second. With every sample flag false, rows
			// order by LookupFirst name: AAA through EEE, which is entities 1 to 5.
			if (!tableDescriptor.SortedColumns.Contains(Entity.PropertyIsActive))
				tableDescriptor.SortedColumns.Add(Entity.PropertyIsActive, System.ComponentModel.ListSortDirection.Descending);
			if (!tableDescriptor.SortedColumns.Contains(Entity.PropertyIsVisible))
				tableDescriptor.SortedColumns.Add(Entity.PropertyIsVisible, System.ComponentModel.ListSortDirection.Descending);
			if (!tableDescriptor.SortedColumns.Contains(ColumnLookupFirst))
				tableDescriptor.SortedColumns.Add(ColumnLookupFirst, System.ComponentModel.ListSortDirection.Ascending);
			if (!tableDescriptor.SortedColumns.Contains(ColumnLookupSecond))
				tableDescriptor.SortedColumns.Add(ColumnLookupSecond, System.ComponentModel.ListSortDirection.Ascending);
		}

		/// <summary>
		/// Entity n takes element n-1 of both lookup lists, so each list needs at least five items
		/// and must not yet have the blank entry at the front.
		/// </summary>
		private EntityCollection GetSampleEntityCollection()
		{
			EntityCollection entityCollection = new EntityCollection();
			Entity entity;
					
			entity = new Entity();
			entity.EntityId = 1;
			entity.Name = "First Entity";
			entity.LookupFirst = lookupCollectionFirst[0];
			entity.LookupSecond = lookupCollectionSecond[0];			
			entityCollection.Add(entity);
			
			entity = new Entity();
			entity.EntityId = 2;
			entity.Name = "Second Entity";
			entity.LookupFirst = lookupCollectionFirst[1];
			entity.LookupSecond = lookupCollectionSecond[1];			
			entityCollection.Add(entity);
								
			entity = new Entity();
			entity.EntityId = 3;
			entity.Name = "Third Entity";
			entity.LookupFirst = lookupCollectionFirst[2];
			entity.LookupSecond = lookupCollectionSecond[2];			
			entityCollection.Add(entity);
			
			entity = new Entity();
			entity.EntityId = 4;
			entity.Name = "Fourth Entity";
			entity.LookupFirst = lookupCollectionFirst[3];
			entity.LookupSecond = lookupCollectionSecond[3];			
			entityCollection.Add(entity);												
			
			entity = new Entity();
			entity.EntityId = 5;
			entity.Name = "Fifth Entity";
			entity.LookupFirst = lookupCollectionFirst[4];
			entity.LookupSecond = lookupCollectionSecond[4];			
			entityCollection.Add(entity);																						
			
			return entityCollection;
		}
		
		/// <summary>
		/// The ids run from 1 to 5 with codes AAA to EEE, so the first combo and the first lookup
		/// sort both follow insertion order.
		/// </summary>
		private LookupCollection GetSampleLookupCollectionFirst()
		{
			LookupCollection lookupCollection = new LookupCollection();
			Lookup lookup;
		
			lookup = new Lookup();
			lookup.LookupId = 1;
			lookup.Code = "AAA";
			lookup.Name = "AAA Lookup";
			lookupCollection.Add(lookup);

			lookup = new Lookup();
			lookup.LookupId = 2;
			lookup.Code = "BBB";
			lookup.Name = "BBB Lookup";
			lookupCollection.Add(lookup);

			lookup = new Lookup();
			lookup.LookupId = 3;
			lookup.Code = "CCC";
			lookup.Name = "CCC Lookup";
			lookupCollection.Add(lookup);

			lookup = new Lookup();
			lookup.LookupId = 4;
			lookup.Code = "DDD";
			lookup.Name = "DDD Lookup";
			lookupCollection.Add(lookup);
			
			lookup = new Lookup();
			lookup.LookupId = 5;
			lookup.Code = "EEE";
			lookup.Name = "EEE Lookup";
			lookupCollection.Add(lookup);						
						
			return lookupCollection;
		}		
		
		/// <summary>
		/// The ids continue from 6 to 10, so no id is shared with the first list.
		/// </summary>
		private LookupCollection GetSampleLookupCollectionSecond()
		{
			LookupCollection lookupCollection = new LookupCollection();
			Lookup lookup;
		
			lookup = new Lookup();
			lookup.LookupId = 6;
			lookup.Code = "FFF";
			lookup.Name = "FFF Lookup";
			lookupCollection.Add(lookup);
			
			lookup = new Lookup();
			lookup.LookupId = 7;
			lookup.Code = "GGG";
			lookup.Name = "GGG Lookup";
			lookupCollection.Add(lookup);
			
			lookup = new Lookup();
			lookup.LookupId = 8;
			lookup.Code = "HHH";
			lookup.Name = "HHH Lookup";
			lookupCollection.Add(lookup);
			
			lookup = new Lookup();
			lookup.LookupId = 9;
			lookup.Code = "III";
			lookup.Name = "III Lookup";
			lookupCollection.Add(lookup);
			
			lookup = new Lookup();
			lookup.LookupId = 10;
			lookup.Code = "JJJ";
			lookup.Name = "JJJ Lookup";
			lookupCollection.Add(lookup);
			
			return lookupCollection;					
		}
		
		public Record GetSelectedRecord(GridGroupingControl grid)
		{
			SelectedRecordsCollection selectedRecords = grid.Table.SelectedRecords;
			if (selectedRecords == null || selectedRecords.Count == 0)
				return null;

			Record record = null;
			// Selected elements that are not of Record kind are skipped, and the loop stops at the
			// first real record; if none qualifies, the result stays null.
			foreach (SelectedRecord selectedRecord in selectedRecords)
				if (selectedRecord.Record.Kind == DisplayElementKind.Record)
				{
					record = selectedRecord.Record;
					break;
				}
			return record;
		}

		public void SetSelectedRecord(GridGroupingControl grid, int index, bool setCurrent)
		{
			// Clearing first leaves exactly one selected record.
			grid.Table.SelectedRecords.Clear();
			grid.Table.SelectedRecords.Add(grid.Table.Records[index]);
			
			// CurrencyManager can be null before the grid is bound, so the refresh is skipped in
			// that case.
			if (grid.CurrencyManager != null)
				grid.CurrencyManager.Refresh();
			
			// SetCurrent also moves the current row, which moves the shared binding position that
			// the detail controls follow.
			if (setCurrent)
				grid.Table.Records[index].SetCurrent();
		}
	}	
}
