/*
 * Shows a fresh Form1 in each test and checks the records and expression columns its grid
 * displays, reading formatted values so expression cells are computed when read.
 */
using System.Linq;
using System.Windows.Forms;
using Adding_an_expression_column;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Xunit;

public class Form1Tests
{
	// Shows Form1 as the program does and returns its grid control and the rows that it shows.
	private static DataGridView ShowGrid(out GridGroupingControl control)
	{
		Form1 form = new Form1();
		form.Show();
		// Single fails the test unless exactly one grid control is a direct child of the form.
		control = form.Controls.OfType<GridGroupingControl>().Single();
		return control.Controls.OfType<DataGridView>().Single();
	}

	private static string Shown(DataGridView grid, int row, string column)
	{
		// Reading FormattedValue raises the control's CellFormatting handler, which evaluates any
		// expression field named by the column.
		return (string)grid.Rows[row].Cells[column].FormattedValue;
	}

	[Fact]
	public void ShowsTheGeneratedRecords()
	{
		DataGridView grid = ShowGrid(out _);
		for (int i = 0; i < 10; i++)
		{
			Assert.Equal("ID" + i, Shown(grid, i, "ReferenceID"));
			Assert.Equal(i == 0 ? "Test" : i % 2 == 0 ? "Sample" : "Text", Shown(grid, i, "Val1"));
		}
	}

	[Fact]
	public void Result2ConcatenatesVal1AndVal2()
	{
		DataGridView grid = ShowGrid(out _);
		Assert.Equal(new[] { "Teststring", "TextText", "SampleText" }, Enumerable.Range(0, 3).Select(i => Shown(grid, i, "Result2")));
	}

	[Fact]
	public void ExpressionFieldsFollowTheirRecordAndGetTheirOwnColumn()
	{
		DataGridView grid = ShowGrid(out GridGroupingControl control);
		// Adding the field raises ListChanged, which gives Joined its own read-only column; the
		// unbracketed x stays literal.
		control.Engine.TableDescriptor.ExpressionFields.Add(new ExpressionFieldDescriptor("Joined", "CONCATENATE([Val3], x)"));
		grid.Rows[1].Cells["Val1"].Value = "New";
		// DBNull converts to an empty string, so Result2 shows only Val1.
		grid.Rows[2].Cells["Val2"].Value = System.DBNull.Value;
		Assert.Equal("NewText", Shown(grid, 1, "Result2"));
		Assert.Equal("Sample", Shown(grid, 2, "Result2"));
		Assert.Equal("100x", Shown(grid, 0, "Joined"));
	}
}
