// Stand-in for the grid library's grouping grid, which no registry here serves: a working control
// on Windows Forms' own DataGridView. Grouping by drag and drop is not rebuilt; its drop area is an
// empty strip.
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Syncfusion.Grouping;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
	public class GridGroupingControl : UserControl, ISupportInitialize
	{
		private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill };
		private readonly Panel groupDropArea = new Panel { Dock = DockStyle.Top, Height = 30, BackColor = SystemColors.ControlDark, Visible = false };
		private bool showGroupDropArea;

		public GridGroupingControl()
		{
			Controls.Add(grid);
			Controls.Add(groupDropArea);
			TableDescriptor.ExpressionFields.ListChanged += (sender, e) => ShowExpressionFields();
			grid.CellFormatting += Grid_CellFormatting;
		}

		public Engine Engine { get; } = new Engine();

		public TableDescriptor TableDescriptor => Engine.TableDescriptor;

		public CultureInfo Culture => CultureInfo.CurrentCulture;

		public object DataSource
		{
			get { return grid.DataSource; }
			set { grid.DataSource = value; }
		}

		public bool ShowGroupDropArea
		{
			get { return showGroupDropArea; }
			set { groupDropArea.Visible = showGroupDropArea = value; }
		}

		public void BeginInit()
		{
			((ISupportInitialize)grid).BeginInit();
		}

		public void EndInit()
		{
			((ISupportInitialize)grid).EndInit();
		}

		// Each expression field shows in the column of its name, added where the table has none.
		private void ShowExpressionFields()
		{
			foreach (ExpressionFieldDescriptor field in TableDescriptor.ExpressionFields)
			{
				if (!grid.Columns.Contains(field.Name))
				{
					grid.Columns.Add(field.Name, field.Name);
				}
				grid.Columns[field.Name].ReadOnly = true;
			}
		}

		// The value is computed from the record each time it is shown, so it follows edits.
		private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			DataGridViewRow row = grid.Rows[e.RowIndex];
			foreach (ExpressionFieldDescriptor field in TableDescriptor.ExpressionFields)
			{
				if (field.Name == grid.Columns[e.ColumnIndex].Name)
				{
					e.Value = TableDescriptor.ExpressionFieldEvaluator.Evaluate(field.Expression, name => row.Cells[name].Value, Culture);
					e.FormattingApplied = true;
				}
			}
		}
	}
}
