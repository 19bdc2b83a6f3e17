/*
 * Builds and shows one person's year plan as a read-only grid inside a user control. The
 * constructor and ResetGrid both go through SetData. SetData asks DJPGenerator for the person's
 * rows for the current year and filter settings, and GPersonGridGenerator builds the grid from
 * them. When GPerson.ShowSaldo is 1, SetData also appends balance columns. Cell colouring and grid
 * sizing run afterwards, either on Load and SizeChanged or directly in ResetGrid, and both read
 * the grid and Row list that SetData has just produced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Pridario.PrsCommon.App;

namespace Personalplaner
{
	/// <summary>Userdefinierte Klasse</summary>
	public class CPersonDetailJahresplan : UserControl, IPersonDetail
	{
		/// <summary>
		/// addSaldo fills grid row i from entry i of this list, so the grid rows and this list are
		/// expected in the same order.
		/// </summary>
		private List<IPersonRow> row;
		/// <summary>
		/// A new table is created on every SetData call, so the balance columns added by addSaldo
		/// do not pile up across rebuilds.
		/// </summary>
		private DataTable dt;
		private int prsID;
		private int yearID;
		private System.ComponentModel.IContainer components;
		private Label label1;
		private DataGridView jahrGrid;
		#region Instanztypen

		/// <summary>
		/// The filter properties can only be assigned after construction, so this first build runs
		/// with DienstIDs null, both Mit flags false and Alles true; later changes take effect only
		/// through ResetGrid.
		/// </summary>
		public CPersonDetailJahresplan (int prsid) { InitializeComponent (); this.Alles = true; this.prsID = prsid; this.yearID = Verwaltung.YearID; this.SetData (); }
		#endregion
		#region Methodendeklarationen

		public void SetData ()
		{
			dt = new DataTable ("1");
			DJPGenerator djpg = new DJPGenerator (prsID, yearID, this.DienstIDs, MitWochenend, MitFeiertagen, Alles);
			this.Row = djpg.Row;
			this.jahrGrid = GPersonGridGenerator.CreateGrid (jahrGrid, dt, GPersonGridGenerator.GRIDTYPE.Jahresplan, Row);

			// ShowSaldo is compared with 1; any other value leaves the grid without the Soll, Anp.
			// and Diff columns.
			if (GPerson.ShowSaldo == 1)
				addSaldo ();
		}

		private void addSaldo ()
		{
			dt.Columns.Add ("Soll");
			dt.Columns.Add ("Anp.");
			dt.Columns.Add ("Diff");

			jahrGrid.Columns [jahrGrid.ColumnCount - 1].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			jahrGrid.Columns [jahrGrid.ColumnCount - 2].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			jahrGrid.Columns [jahrGrid.ColumnCount - 3].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;

			jahrGrid.Columns [jahrGrid.ColumnCount - 1].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			jahrGrid.Columns [jahrGrid.ColumnCount - 2].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			jahrGrid.Columns [jahrGrid.ColumnCount - 3].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			PSaldoColumn saldoCol = null;
			int cols = jahrGrid.ColumnCount;

			// Only the last column of each row is checked; rows whose last column is not a
			// PSaldoColumn keep empty balance cells.
			for (int i = 0; i < row.Count; i++)
			{
				int index = row [i].Column.Count - 1;
				if (row [i].Column [index] is PSaldoColumn)
				{
					saldoCol = (PSaldoColumn)row [i].Column [index];

					// The column just before the three added ones gets Haben plus Ferien, and Diff
					// is that total minus Soll plus Anpassung. For example, Haben 160, Ferien 8,
					// Soll 170 and Anpassung 1.5 give Diff -0.5. Each value goes through
					// Util.RoundDouble with 2.
					jahrGrid [cols - 4, i].Value = Pridario.PrsCommon.App.Util.RoundDouble (saldoCol.Haben + saldoCol.Ferien, 2);
					jahrGrid [cols - 3, i].Value = Pridario.PrsCommon.App.Util.RoundDouble (saldoCol.Soll, 2);
					jahrGrid [cols - 2, i].Value = Pridario.PrsCommon.App.Util.RoundDouble (saldoCol.Anpassung, 2);
					jahrGrid [cols - 1, i].Value = Pridario.PrsCommon.App.Util.RoundDouble (saldoCol.Haben + saldoCol.Ferien - saldoCol.Soll + saldoCol.Anpassung, 2);
				}
			}
		}

		public void SetCellColor ()
		{
			GGridColor.SetCellColor (jahrGrid, this.Row);
		}

		private void SetGridSize ()
		{
			// The first row's height stands in for every row, so sizing is skipped while the grid
			// has no rows.
			if (jahrGrid.Rows.Count > 0)
			{
				if (this.Size.Height > 100)
				{
					// 19 pixels are added beyond rows and header. For example, 12 rows of 22 plus
					// a 40 header give 323; a control 400 high is below 423, so the grid is capped
					// at 300 to keep a 100-pixel margin.
					int height = ((jahrGrid.RowCount) * (jahrGrid.Rows [0].Height)) + 19 + jahrGrid.ColumnHeadersHeight;

					if (this.Size.Height < height + 100)
					{
						jahrGrid.Height = this.Size.Height - 100;
					}
					else
						jahrGrid.Height = height;
				}

				// Width follows the same pattern with a 120-pixel margin, summing every column's
				// current width; the 100 and 120 guards keep the capped sizes positive.
				if (this.Size.Width > 120)
				{
					int width = 0;
					for (int i = 0; i < jahrGrid.ColumnCount; i++)
					{
						width += jahrGrid.Columns [i].Width;
					}

					if (this.Size.Width < width + 120)
					{
						jahrGrid.Width = this.Size.Width - 120;
					}
					else
						jahrGrid.Width = width + 19;
				}
			}
		}
		#endregion
		#region Properties

		internal List<IPersonRow> Row
		{
			get { return row; }
			set { row = value; }
		}
		#endregion
		#region Methoden

		private void CPersonDetailJahresplan_Load (Object sender, EventArgs e)
		{
			this.SetCellColor ();
		}

		private void CPersonDetailJahresplan_SizeChanged (object sender, EventArgs e)
		{
			this.SetGridSize ();
		}

		public DataGridView Grid
		{
			get { return this.jahrGrid; }
		}

		public string Title
		{
			get { return "Jahresplan"; }
		}

		public string DienstIDs
		{
			private get;
			set;
		}

		/// <summary>
		/// true: Ja
		/// false: Nein
		/// </summary>
		public bool MitFeiertagen
		{
			private get;
			set;
		}

		/// <summary>
		/// true: Ja
		/// false: Nein
		/// </summary>
		public bool MitWochenend
		{
			private get;
			set;
		}

		/// <summary>
		/// true: Ja
		/// false: Nein
		/// </summary>
		public bool Alles
		{
			private get;
			set;
		}
		#endregion

		/// <summary>
		/// A year of 0 or less keeps the current year. The rebuild runs before colouring and sizing
		/// because both read the new grid and Row list.
		/// </summary>
		public void ResetGrid (int year)
		{
			if (year > 0)
				this.yearID = year;
			
			this.SetData ();
			this.SetCellColor ();
			this.SetGridSize ();
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent ()
		{
			label1 = new Label ();
			jahrGrid = new DataGridView ();
			((System.ComponentModel.ISupportInitialize)jahrGrid).BeginInit ();
			this.SuspendLayout ();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point (16, 12);
			label1.Name = "label1";
			label1.Size = new Size (58, 13);
			label1.TabIndex = 1;
			label1.Text = "Jahresplan";
			// 
			// jahrGrid
			// 
			jahrGrid.AllowUserToAddRows = false;
			jahrGrid.AllowUserToDeleteRows = false;
			jahrGrid.AllowUserToResizeColumns = false;
			jahrGrid.AllowUserToResizeRows = false;
			jahrGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			jahrGrid.BackgroundColor = SystemColors.Control;
			jahrGrid.BorderStyle = BorderStyle.None;
			jahrGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			jahrGrid.Location = new Point (70, 50);
			jahrGrid.Name = "jahrGrid";
			jahrGrid.ReadOnly = true;
			jahrGrid.RowHeadersVisible = false;
			jahrGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
			jahrGrid.Size = new Size (764, 431);
			jahrGrid.TabIndex = 2;
			// 
			// CPersonDetailJahresplan
			// 
			this.AutoScaleDimensions = new SizeF (6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add (jahrGrid);
			this.Controls.Add (label1);
			this.Name = "CPersonDetailJahresplan";
			this.Size = new Size (919, 523);
			this.Load += new EventHandler (CPersonDetailJahresplan_Load);
			this.SizeChanged += new EventHandler (CPersonDetailJahresplan_SizeChanged);
			((System.ComponentModel.ISupportInitialize)jahrGrid).EndInit ();
			this.ResumeLayout (false);
			this.PerformLayout ();
		}
	}
}
