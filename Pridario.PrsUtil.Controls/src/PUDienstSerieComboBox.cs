/*
 * Combo box that loads service series for the mandid value through DienstData.GetDienstSerien,
 * binds the returned DataView as its data source showing the Name column, and exposes typed views
 * of the selected row. InitData stores the key and loads. RefreshData reloads with the stored key.
 * Setting Mandid alone does not reload. The Selected* properties read the row at SelectedIndex in
 * that same view, so a load must have happened before they are read.
 */
using System;
using System.Windows.Forms;
using Pridario.PrsCommon.Data.Dienst;
using System.Data;
using Pridario.PrsCommon.App;

namespace Pridario.PrsUtil.Controls
{
	public class PUDienstSerieComboBox : System.Windows.Forms.ComboBox
	{
		/// <summary>
		/// Kept so the Selected* properties index the same rows the list shows; it is replaced on
		/// each RefreshData and disposed with the control.
		/// </summary>
		private DataView m_dienste=null;
		private string m_mandid=null;
        
		public PUDienstSerieComboBox()
		{
			
		}
		protected override void  InitLayout()
		{
			base.InitLayout ();
		}

		public void InitData(string mandid)
		{
			m_mandid=mandid;
			RefreshData();			
		}

		public void RefreshData()
		{

            m_dienste = DienstData.GetDienstSerien(m_mandid, true);
			
			this.DataSource=m_dienste ;
			this.DisplayMember="Name";
			
		}

		protected override void Dispose( bool disposing )
		{
			
			if(m_dienste!=null)
			{
				m_dienste.Dispose(); 
			}
			base.Dispose( disposing );
		}

		public string Mandid
		{
			private get{return m_mandid;}
			set{m_mandid =value;}
		}

		public int SelectedDienstID
		{
			get
			{
				// With no selection (SelectedIndex -1) or an empty DienstID the result is 0; a
				// non-numeric value makes int.Parse throw.
				if(this.SelectedIndex>= 0&& m_dienste[this.SelectedIndex].Row["DienstID"].ToString()!=null && 
					m_dienste[this.SelectedIndex].Row["DienstID"].ToString()!=string.Empty) 
				{
					return int.Parse(m_dienste[this.SelectedIndex].Row["DienstID"].ToString());
				}
				else
				{
					return 0;
				}
			}
		}

		public int SelectedPrsID
		{
			get
			{
				if(this.SelectedIndex>= 0&& m_dienste[this.SelectedIndex].Row["PrsID"].ToString()!=null && 
					m_dienste[this.SelectedIndex].Row["PrsID"].ToString()!=string.Empty) 
				{
					return int.Parse(m_dienste[this.SelectedIndex].Row["PrsID"].ToString());
				}
				else
				{
					return 0;
				}
			}
		}

		public int SelectedAbteilungID
		{
			get
			{
				if(this.SelectedIndex>= 0&& m_dienste[this.SelectedIndex].Row["AbteilungID"].ToString()!=null && 
					m_dienste[this.SelectedIndex].Row["AbteilungID"].ToString()!=string.Empty) 
				{
					return int.Parse(m_dienste[this.SelectedIndex].Row["AbteilungID"].ToString());
				}
				else
				{
					return 0;
				}
			}
		}

		public int SelectedTag
		{
			get
			{
				if(this.SelectedIndex>= 0&& m_dienste[this.SelectedIndex].Row["Tag"].ToString()!=null && 
					m_dienste[this.SelectedIndex].Row["Tag"].ToString()!=string.Empty) 
				{
					return int.Parse(m_dienste[this.SelectedIndex].Row["Tag"].ToString());
				}
				else
				{
					return 0;
				}
			}
		}

		public string SelectedTyp
		{
			get
			{
				// Unlike the numeric properties, an empty Typ is returned as the empty string
				// rather than replaced by a default.
				if(this.SelectedIndex>= 0&& m_dienste[this.SelectedIndex].Row["Typ"].ToString()!=null ) 
				{
					return m_dienste[this.SelectedIndex].Row["Typ"].ToString();
				}
				else
				{
					return "";
				}
			}
		}

		public string SelectedVon
		{
			get
			{
				if(this.SelectedIndex>= 0&& m_dienste[this.SelectedIndex].Row["Von"].ToString()!=null && 
					m_dienste[this.SelectedIndex].Row["Von"].ToString()!=string.Empty) 
				{
					return DateUtil.ConvertSqlToDate(m_dienste[this.SelectedIndex].Row["Von"].ToString());
				}
				else
				{
					// Without a selection or a Von value, today's date in the current culture's
					// short format is returned, so a missing date looks the same as today.
					return System.DateTime.Now.ToShortDateString();
				}
			}
		}

		public string SelectedBis
		{
			get
			{
				if(this.SelectedIndex>= 0&& m_dienste[this.SelectedIndex].Row["Bis"].ToString()!=null  && 
					m_dienste[this.SelectedIndex].Row["Bis"].ToString()!=string.Empty) 
				{
					return DateUtil.ConvertSqlToDate(m_dienste[this.SelectedIndex].Row["Bis"].ToString());
				}
				else
				{
					return System.DateTime.Now.ToShortDateString();
				}
			}
		}




	}
}
