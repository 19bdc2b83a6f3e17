/*
 * Combo box listing services for a mandid value from DienstData.GetDienste, showing the Name
 * column, with typed accessors for the selected row's id, texts, flags, color and type. The
 * constructor wires an owner-draw handler that paints each item as a color swatch from the RGB
 * column followed by its Kurztext. That handler reads rows from the same DataView bound as data
 * source. InitData, or a Mandid assignment followed by RefreshData, must run before SetIndexAt,
 * the accessors or drawing, since all of them index that view.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Pridario.PrsCommon.Data.Dienst;
using System.Data;
using Pridario.PrsCommon.App;

namespace Pridario.PrsUtil.Controls
{
	public class PUDiensteComboBox : System.Windows.Forms.ComboBox
	{
		/// <summary>
		/// Lets the accessors, SetIndexAt and the draw handler turn an item index into its row; it
		/// is replaced on each reload and disposed with the control.
		/// </summary>
		private DataView m_dienste=null;
		private string m_mandid=null;
        
		public PUDiensteComboBox()
		{
            // Only attaches the DrawItem handler, which WinForms raises only when DrawMode is set
            // to an owner-draw mode.
            InitializeComponent();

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

            m_dienste = DienstData.GetDienste(m_mandid,false,true);
			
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

		public string SelectedDienstName
		{
			get
			{
				if(this.SelectedIndex>=0 && m_dienste[this.SelectedIndex].Row["Name"].ToString()!=null) 
				{
					return m_dienste[this.SelectedIndex].Row["Name"].ToString();					
				}
				else
				{
					return "";
				}
			}
		}
		
		public string SelectedDienstKurztext
		{
			get
			{
				if(this.SelectedIndex>=0 && m_dienste[this.SelectedIndex].Row["Kurztext"].ToString()!=null) 
				{
					return m_dienste[this.SelectedIndex].Row["Kurztext"].ToString();					
				}
				else
				{
					return "";
				}
			}
		}
		
		public string SelectedDienstLangtext
		{
			get
			{
				if(this.SelectedIndex>=0 && m_dienste[this.SelectedIndex].Row["Langtext"].ToString()!=null) 
				{
					return m_dienste[this.SelectedIndex].Row["Langtext"].ToString();					
				}
				else
				{
					return "";
				}
			}
		}
		
		public bool SelectedDienstGanzerTag
		{
			get
			{
				int val=0;

				// The flag is read as a number: "1" gives true, while "0", any other number such
				// as "2", an empty value or no selection give false.
				if(this.SelectedIndex>=0 && m_dienste[this.SelectedIndex].Row["GanzerTag"].ToString()!=null 
					&& m_dienste[this.SelectedIndex].Row["GanzerTag"].ToString()!=string.Empty) 
				{
					val= int.Parse(m_dienste[this.SelectedIndex].Row["GanzerTag"].ToString());

					if(val==0)
						return false;
					else if (val==1)
						return true;
				}
				return false;

			}
		}

		public int SelectedDienstARGB
		{
			get
			{
				if((this.SelectedIndex>=0) && (m_dienste[this.SelectedIndex].Row["RGB"].ToString() != null) 
					&& (m_dienste[this.SelectedIndex].Row["RGB"].ToString()!=string.Empty)) 
				{
					// Returns the packed ARGB integer as stored, the form Color.FromArgb takes;
					// for example "-65536" is opaque red.
					return int.Parse(m_dienste[this.SelectedIndex].Row["RGB"].ToString());
				}
				else
				{
					return 0;
				}
			}
		}

		public bool SelectedDienstGerechnet
		{
			get
			{
				int val=0;

				if((this.SelectedIndex>=0) && (m_dienste[this.SelectedIndex].Row["Gerechnet"].ToString()!=null) 
					&& (m_dienste[this.SelectedIndex].Row["Gerechnet"].ToString()!=string.Empty)) 
				{
					val= int.Parse(m_dienste[this.SelectedIndex].Row["Gerechnet"].ToString());

					if(val==0)
						return false;
					else if (val==1)
						return true;
				}
				return false;

			}
		}
		
		public int SelectedDienstTyp
		{
			get
			{
				if(this.SelectedIndex>=0 && m_dienste[this.SelectedIndex].Row["Typ"].ToString()!=null && 
					m_dienste[this.SelectedIndex].Row["Typ"].ToString()!=string.Empty) 
				{
					return int.Parse(m_dienste[this.SelectedIndex].Row["Typ"].ToString());
				}
				else
				{
					return 0;
				}
			}
		}
		
		public void SetIndexAt(int dienstid)
		{
			for(int i=0;i<m_dienste.Count ;i++)
			{
				// Rows with an empty DienstID are skipped. The first row matching dienstid is
				// selected and setting i to Count stops the loop, so an unmatched id leaves the
				// selection unchanged.
				if(m_dienste[i].Row["DienstID"].ToString()!=string.Empty && int.Parse(m_dienste[i].Row["DienstID"].ToString())== dienstid) 
				{
					this.SelectedIndex=i;
					i=m_dienste.Count ;
				}
			}	
		}
		#region Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout ();
			this.DrawItem += new DrawItemEventHandler (this.PUDiensteComboBox_DrawItem);
			this.ResumeLayout (false);

		}
		#endregion

		private void PUDiensteComboBox_DrawItem (object sender, DrawItemEventArgs e)
		{
			System.Drawing.Graphics g = e.Graphics ;
			Rectangle rcBounds=e.Bounds ;
			if (e.Index >=0)
			{
				// Splits the item into a 40-pixel swatch on the left and the text area after it;
				// for bounds 200 wide starting at x=0, rcColor spans 0 to 40 and rcText spans 40
				// to 200.
				Rectangle rcColor =rcBounds ;
                rcColor.Width = 40;
				Rectangle rcText=new Rectangle ( rcColor.Right ,rcBounds.Top ,rcBounds.Width -rcColor.Width ,rcBounds.Height );
				Color c;
				// A stored "0" and any value that int.Parse rejects both paint a white swatch.
				if(m_dienste[e.Index].Row["RGB"].ToString()=="0")
				{
					c=Color.White ;
				}
				else
				{
					try
					{						
						c=Color.FromArgb(int.Parse (m_dienste[e.Index].Row["RGB"].ToString()));
					}
					catch
					{
						c=Color.White ;
					}
				}

			
				SolidBrush sbc=new SolidBrush (c );
				StringFormat  sf=new StringFormat ();
				sf.Alignment =StringAlignment.Near ;

				g.FillRectangle(sbc,rcColor);
				// The Name text is laid out inside rcColor, so it stays within the 40-pixel
				// swatch.
				e.Graphics.DrawString(m_dienste[e.Index ].Row["Name"].ToString(),this.Font,new SolidBrush(Color.Black) ,rcColor,sf );
				
				
				// Only the exact state NoAccelerator|NoFocusRect gets a white background with
				// black Kurztext; any other state, such as one that also includes Selected or
				// Focus, paints dark blue with white text.
				if((e.State ==(DrawItemState.NoAccelerator | DrawItemState.NoFocusRect  )))
				{
					
					e.Graphics.FillRectangle(new SolidBrush(Color.White),rcText);
					e.Graphics.DrawString(m_dienste[e.Index].Row["Kurztext"].ToString()
						,this.Font,new SolidBrush(Color.Black) ,rcText,sf );
					e.DrawFocusRectangle();
				}
				else
				{
					e.Graphics.FillRectangle(new SolidBrush(Color.DarkBlue),rcText);
					e.Graphics.DrawString(m_dienste[e.Index].Row["Kurztext"].ToString()
						,this.Font,new SolidBrush(Color.White) ,rcText,sf );
					e.DrawFocusRectangle();
			
				}
			}
		}
	}
}
