/*
 * Shows the client's active plans in a combo box on a collapsible panel, loading them from
 * PlanData when the control loads outside design mode. Callers can select a plan by its ID or
 * reload the list. When the user picks an entry, the plan's ID is passed to the selector's partner
 * content to open its tab. The selector given to the constructor is needed, since the selection
 * handler reads it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Pridario.PrsCommon.Data.Plan;
using Personalplaner.Utils;
using Personalplaner.Modules.Verwaltungsmodul;


namespace Personalplaner.Modules.Dienstplan
{
    [ToolboxItem(false)]
    public partial class PlanSelect : Pridario.Controls.CollapsibleControl.CollapsibleItem
    {



    public PlanSelect()
    {
        InitializeComponent();
    }


        private void PlanSelect_Load(object sender, EventArgs e)
        {

            if (!DesignMode)
            {
                FillCombo();
            }


        }


        /// <summary>
        /// The selection handler reads this field, so this constructor must be used for plan
        /// switching to work.
        /// </summary>
        public PlanSelect(DiensplanSelector controler) : base("Plan")
        {
        this.controler = controler;
                       
            InitializeComponent();
       
        
        }


        private void FillCombo() 
        {
         m_activePlan = PlanData.GetActivePlannames(Verwaltung.Mandant, true);
         comboPlan.DataSource = m_activePlan;
        comboPlan.DisplayMember = "Name";


        }

        public void SetComboPlanIndex(int planid)
        {
            for (int i = 0; i < m_activePlan.Count; i++)
            {
                // Rows with an empty PlanID are skipped, so int.Parse is not given an empty
                // string.
                if (!string.IsNullOrEmpty(m_activePlan[i].Row["PlanID"].ToString()) && int.Parse(m_activePlan[i].Row["planid"].ToString()) == planid)
                {
                    comboPlan.SelectedIndex = i;
                    // Setting i to Count ends the loop after the first match; for example, planid
                    // 7 found at row 2 selects index 2 and stops.
                    i = m_activePlan.Count;
                }
            }

        }
        
        public int getComboPlanIndex() 
        {
            return comboPlan.SelectedIndex;
        }

        private void comboPlan_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 and -1 (nothing selected) are ignored, so choosing the first entry opens no
            // tab.
            if(comboPlan.SelectedIndex > 0)
            {
            controler.PartnerContent.TabPage(int.Parse(m_activePlan[comboPlan.SelectedIndex].Row["PlanID"].ToString()));
            controler.PartnerView.Focus();
            }


        }

        public void SetComboPlan()
        {
            m_activePlan = PlanData.GetActivePlannames(Verwaltung.Mandant, true);
            comboPlan.DataSource = m_activePlan;
            comboPlan.DisplayMember = "Name";
        }
    }
}
