/*
 * Drives Form1 through its private grid and detail controls, found by reflection, and checks the
 * grid's rows, selection, sort order and check boxes against the detail pane and the entity list.
 * The clicks replay the DataGridView's own mouse handling, so they reach the grid's cell and
 * header click handlers as a user's click would. The last test checks the typed and untyped
 * enumerators of the entity and lookup collections on their own.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GGC_Sorting;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Xunit;

public class Form1Tests : IDisposable
{
	private Form1 form = new Form1();
	private GridGroupingControl grid;
	private DataGridView view;

	public Form1Tests()
	{
		form.Show();
		// Handles the messages queued by showing the form before the grid is read.
		Application.DoEvents();
		grid = Field<GridGroupingControl>("grdPrimary");
		// GridGroupingControl adds its DataGridView as its only child when it is constructed, so
		// index 0 is that view.
		view = (DataGridView)grid.Controls[0];
	}

	public void Dispose()
	{
		form.Dispose();
	}

	private T Field<T>(string name)
	{
		// GetField returns null for an unknown name, so a misspelt field fails here with a
		// NullReferenceException.
		return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
	}

	/// <summary>
	/// A left click in the middle of a cell of the grid; row -1 is the column header.
	/// </summary>
	private void Click(int column, int row)
	{
		Rectangle cell = view.GetCellDisplayRectangle(column, row, false);
		MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
		// Calls the protected mouse handlers in the order of a real click, so the view does its
		// own hit testing at the cell's centre.
		foreach (string name in new[] { "OnMouseDown", "OnMouseClick", "OnMouseUp" })
			typeof(DataGridView).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { e });
		Application.DoEvents();
	}

	private string Column(int column)
	{
		// The view is in virtual mode, so each Value comes from CellValueNeeded for the record now
		// at that row.
		return string.Join(",", Enumerable.Range(0, view.RowCount).Select(row => view.Rows[row].Cells[column].Value));
	}

	private string Pane()
	{
		return string.Join(",", new[] { "txtEntityId", "txtName", "cboLookupFirst", "cboLookupSecond" }.Select(name => Field<Control>(name).Text));
	}

	[Fact]
	public void StartListsEntitiesInSortOrderAndShowsTheFirst()
	{
		Assert.Equal("Id,Name,First Lookup,Second Lookup,Is Active,Is Visible", string.Join(",", view.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)));
		Assert.Equal("1,2,3,4,5", Column(0));
		Assert.Equal("AAA Lookup,BBB Lookup,CCC Lookup,DDD Lookup,EEE Lookup", Column(2));
		Assert.Equal("False,False,False,False,False", Column(5));
		Assert.IsType<DataGridViewCheckBoxColumn>(view.Columns[4]);
		Assert.IsType<DataGridViewCheckBoxColumn>(view.Columns[5]);
		Assert.False(view.RowHeadersVisible);
		// The first row starts selected, and the pane shows its entity.
		Assert.Equal(new[] { 0 }, view.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
		Assert.Equal("1,First Entity,AAA,FFF", Pane());
		ComboBox second = Field<ComboBox>("cboLookupSecond");
		// The first item shows as empty text; the edit test picks index 5, which is JJJ.
		Assert.Equal(",FFF,GGG,HHH,III,JJJ", string.Join(",", second.Items.Cast<object>().Select(second.GetItemText)));
	}

	[Fact]
	public void ClickOnARecordSelectsItAloneAndThePaneFollows()
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		// Console output is redirected only around the click, so the test sees exactly what the
		// click writes.
		Console.SetOut(output);
		Click(1, 3);
		Console.SetOut(console);
		Assert.Equal("Break", output.ToString().Trim());
		Assert.Equal(new[] { 3 }, view.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
		Assert.Equal("4,Fourth Entity,DDD,III", Pane());
		Assert.Equal(4, form.SelectedEntity.EntityId);
		Assert.Same(form.SelectedEntityRecord, form.GetSelectedRecord(grid));

		// Index 1 is the second entity, and the count of 1 shows the earlier selection was
		// replaced.
		form.SetSelectedRecord(grid, 1, true);
		Assert.Equal(1, grid.Table.SelectedRecords.Count);
		Assert.Equal(2, form.SelectedEntity.EntityId);
		Assert.Equal("2,Second Entity,BBB,GGG", Pane());
	}

	[Fact]
	public void EditsInThePaneChangeTheSelectedEntity()
	{
		Click(1, 1);
		TextBox name = Field<TextBox>("txtName");
		ComboBox first = Field<ComboBox>("cboLookupFirst");
		ComboBox second = Field<ComboBox>("cboLookupSecond");
		name.Focus();
		name.Text = "Renamed";
		first.Focus();
		first.SelectedIndex = 0;
		second.Focus();
		second.SelectedIndex = 5;
		// Focus moves off each edited control and ends on the name box, so every edit has left its
		// control before the entity is read.
		name.Focus();
		Application.DoEvents();
		Entity entity = form.Entities[1];
		Assert.Equal("Renamed", entity.Name);
		Assert.Equal("", entity.LookupFirst.Code);
		Assert.Equal("JJJ", entity.LookupSecond.Code);
		Assert.Equal("Renamed,,JJJ Lookup", string.Join(",", view.Rows[1].Cells[1].Value, view.Rows[1].Cells[2].Value, view.Rows[1].Cells[3].Value));
		Assert.True(Field<TextBox>("txtEntityId").ReadOnly);
	}

	[Fact]
	public void HeaderClicksSortByThatColumnAndKeepTheSelection()
	{
		Click(1, 3);
		// Row -1 is the header, so this sorts by Name; Id 4 moves to row 2 and stays selected.
		Click(1, -1);
		Assert.Equal("5,1,4,2,3", Column(0));
		Assert.Equal(new[] { 2 }, view.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
		Click(1, -1);
		Assert.Equal("3,2,4,1,5", Column(0));
		// Sorting by Id restores 1 to 5, and the selection follows Id 4 back to row 3.
		Click(0, -1);
		Assert.Equal("1,2,3,4,5", Column(0));
		Assert.Equal(new[] { 3 }, view.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
		Assert.Equal("4,Fourth Entity,DDD,III", Pane());
	}

	[Fact]
	public void TickingIsActiveOrIsVisibleMovesTheRecord()
	{
		Click(4, 2);
		// Ticking Is Active on Id 3 moves it first, and the other rows keep their order.
		Assert.Equal("3,1,2,4,5", Column(0));
		Assert.True(form.Entities[2].IsActive);
		Click(5, 4);
		Assert.Equal("3,5,1,2,4", Column(0));
		// Row 0 now holds Id 3, so this clicks Is Active on Id 3 again and clears it.
		Click(4, 0);
		Assert.Equal("5,1,2,3,4", Column(0));
		Assert.False(form.Entities[2].IsActive);
	}

	[Fact]
	public void TypedEnumeratorsThrowOutsideTheCollection()
	{
		EntityCollection entities = new EntityCollection();
		entities.Add(new Entity());
		LookupCollection lookups = new LookupCollection();
		lookups.Add(new Lookup());
		EntityCollection.EntityCollectionEnumerator typed = entities.GetEnumerator();
		// Before the first MoveNext, Current is out of range.
		Assert.Throws<IndexOutOfRangeException>(() => typed.Current);
		Assert.True(typed.MoveNext());
		Assert.Same(entities[0], typed.Current);
		foreach (IEnumerator enumerator in new IEnumerator[] { entities.GetEnumerator(), lookups.GetEnumerator() })
		{
			Assert.Throws<IndexOutOfRangeException>(() => enumerator.Current);
			Assert.True(enumerator.MoveNext());
			Assert.False(enumerator.MoveNext());
			Assert.False(enumerator.MoveNext());
			Assert.Throws<IndexOutOfRangeException>(() => enumerator.Current);
			// After Reset, Current is out of range again until MoveNext.
			enumerator.Reset();
			Assert.Throws<IndexOutOfRangeException>(() => enumerator.Current);
			Assert.True(enumerator.MoveNext());
			Assert.NotNull(enumerator.Current);
		}
		Assert.False(new LookupCollection().GetEnumerator().MoveNext());
	}
}
