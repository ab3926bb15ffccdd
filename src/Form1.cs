using System;

namespace Adding_an_expression_column
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Data.DataTable dt;
		private Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Random r;

		public Form1()
		{
			this.Load += new System.EventHandler(this.Form1_Load);
			//
			// Required for Windows Form Designer support
			//
			dt = new System.Data.DataTable("MyTable");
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
			this.gridGroupingControl1 = new Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl();
			((System.ComponentModel.ISupportInitialize)(this.gridGroupingControl1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridGroupingControl1
			// 
			this.gridGroupingControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gridGroupingControl1.BackColor = System.Drawing.SystemColors.Window;
			this.gridGroupingControl1.Location = new System.Drawing.Point(56, 26);
			this.gridGroupingControl1.Name = "gridGroupingControl1";
			this.gridGroupingControl1.Size = new System.Drawing.Size(626, 384);
			this.gridGroupingControl1.TabIndex = 0;
			this.gridGroupingControl1.Text = "gridGroupingControl1";
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(749, 434);
			this.Controls.Add(this.gridGroupingControl1);
			this.Name = "Form1";
			this.Text = "Form1";
			((System.ComponentModel.ISupportInitialize)(this.gridGroupingControl1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
        [STAThread]
		public static void Main()
		{
			System.Windows.Forms.Application.Run(new Form1());
		}

        private void Form1_Load(object sender, System.EventArgs e)
		{	
			// The table must be filled before it becomes the DataSource so the grid builds its
			// descriptor from the full column set.
			GetTable();
			this.gridGroupingControl1.DataSource = this.dt;

			//To add an Expression column
			Syncfusion.Grouping.ExpressionFieldEvaluator ExpField = gridGroupingControl1.TableDescriptor.ExpressionFieldEvaluator;
			//To add concat function
			ExpField.AddFunction("CONCATENATE", new Syncfusion.Grouping.ExpressionFieldEvaluator.LibraryFunction(ComputeFunc));
			
			//Add an Expression field
			Syncfusion.Grouping.ExpressionFieldDescriptor fDesc2 = new Syncfusion.Grouping.ExpressionFieldDescriptor("Result2", "CONCATENATE([Val1],[Val2])");

            //Add the Expression field and set the properties
			this.gridGroupingControl1.Engine.TableDescriptor.ExpressionFields.Add(fDesc2);
			this.gridGroupingControl1.ShowGroupDropArea = true;
		}

		private System.Data.DataTable GetTable()
		{
			//Generate the sample data
			r = new Random();

			int count = 10;

            dt.Columns.Add(new System.Data.DataColumn("ReferenceID"));
			dt.Columns.Add(new System.Data.DataColumn("Val1"));
            dt.Columns.Add(new System.Data.DataColumn("Val2", typeof(string)));
			dt.Columns.Add(new System.Data.DataColumn("Val3", typeof(string)));
			dt.Columns.Add(new System.Data.DataColumn("Result2", typeof(string)));
			
			// ReferenceID is the key, so each row's "ID{i}" value must stay unique or Rows.Add
			// throws.
			dt.PrimaryKey = new System.Data.DataColumn[]{dt.Columns[0]};
			
			//Generate data for rows based on the count
			for (int i=0;i<count;i++)
			{
				System.Data.DataRow oRow = dt.NewRow();
				if (i == 0)
				{
					oRow[0] = string.Format("ID{0}",i);
					oRow[1] = "Test";
					oRow[2] = "string";
					// Untyped and string columns store these numbers as text.
					oRow[3] = 100;
					oRow[4] = 100;
				}
				else if (i > 0)
				{
					oRow[0] = string.Format("ID{0}",i);
					if (i%2==0)
					{
						oRow[1] = "Sample";
					}
					else
					{
                        oRow[1] = "Text";
					}
                    oRow[2] = "Text";
                    oRow[3] = "Sample";
				}
				dt.Rows.Add(oRow);
			}
	        return dt;
		}

        public string ComputeFunc(string s)
		{
			// The evaluator hands the function its arguments as one string joined by the grid
			// culture's list separator, so splitting on that same character recovers them; the
			// separator string must be exactly one character or ToChar throws.
			char separator = System.Convert.ToChar(gridGroupingControl1.Culture.TextInfo.ListSeparator);
			string[] args = s.Split(separator);
			// Assumes at least two arguments; a call with one throws IndexOutOfRange, and
			// arguments past the second are dropped.
			return(args[0] + args[1]);
		}
	}
}
