/*
 * Combo box listing service types for a mandid value, loaded by DienstData.GetDienstTyp. It shows
 * the textwert column while the numeric wert column serves as the type id. SetIndexAt selects by
 * that id and SelectedDienstTyp reads it back, both working on the view bound in RefreshData.
 */
using System.Windows.Forms;
using Pridario.PrsCommon.Data.Dienst;
using System.Data;
using Pridario.PrsCommon.App;

namespace Pridario.PrsUtil.Controls
{
	public class PUDienstTypComboBox : System.Windows.Forms.ComboBox
	{
		private DataView m_diensttyp=null;
		private string m_mandid=null;
		
		public PUDienstTypComboBox()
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

            m_diensttyp = DienstData.GetDienstTyp(m_mandid, false);
			
			this.DataSource=m_diensttyp ;
			this.DisplayMember="textwert";
			
		}

		protected override void Dispose( bool disposing )
		{
			
			if(m_diensttyp!=null)
			{
				m_diensttyp.Dispose(); 
			}
			base.Dispose( disposing );
		}

		public string Mandid
		{
			private get{return m_mandid;}
			set{m_mandid =value;}
		}

		/// <summary>
		/// Selects the first row whose wert equals typid, and setting i to Count ends the loop.
		/// With no match or no loaded view, the selection stays as it was.
		/// </summary>
		public void SetIndexAt(int typid)
		{
			if(m_diensttyp!=null)
			{
				for(int i=0;i<m_diensttyp.Count ;i++)
				{
					if(m_diensttyp[i].Row["wert"].ToString()!=null && m_diensttyp[i].Row["wert"].ToString()!=string.Empty
						&& int.Parse(m_diensttyp[i].Row["wert"].ToString())== typid)
					{
						this.SelectedIndex=i;
						i=m_diensttyp.Count ;
					}
				}	
			}
		}

		public int SelectedDienstTyp
		{
			get
			{
				if(this.SelectedIndex>=0 && m_diensttyp[this.SelectedIndex].Row["wert"].ToString()!=null && 
					m_diensttyp[this.SelectedIndex].Row["wert"].ToString()!=string.Empty) 
				{
					return int.Parse(m_diensttyp[this.SelectedIndex].Row["wert"].ToString());
				}
				else
				{
					return 0;
				}
			}
		}
	}
}
