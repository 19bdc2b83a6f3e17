/*
 * Side panel that stacks three collapsible sections (plan, colour, duties) in one container and
 * reports how tall it needs to be. The constructor links each section back to this controller and
 * listens to its header. Opening or closing the colour or duty section switches the matching
 * PlanUtil flag, and every toggle calls CallForSizeChange, because CalculateHeight depends on
 * which sections are open.
 */
using System.Windows.Forms;
using Pridario.PrsCommon.App;
using Pridario.Gengui.Display;
using Pridario.Controls;
using Pridario.Controls.CollapsibleControl;

namespace Personalplaner.Modules.Dienstplan
{
    public partial class DiensplanSelector : DisplayableViewControler
    {
        /// <summary>
        /// Null when PartnerView is unset or is not a DienstplanContainer, because the as-cast
        /// yields null instead of throwing.
        /// </summary>
        public DienstplanContainer PartnerContent
        {
            get
            {
                return this.PartnerView as DienstplanContainer;
            }
        }

        public PlanSelect PlanSel
        {
            get
            {
                return planSelectionItem;
            }
        }

        public ColorSelect ColorSel
        {
            get
            {
                return colorSelectionItem;
            }
        }

        public DienstSelect DienstSel
        {
            get
            {
                return dienstSelectionItem;
            }
        }

        public DiensplanSelector()
        {
            InitializeComponent();

            // Each section gets its Controler before its header handler is attached, and all three
            // are wired the same way.
            planSelectionItem.Controler = this;
            planSelectionItem.Header.ListHeaderStateChanged += new ListHeaderStateChangedEventHandler(PlanSelector_ListHeaderStateChanged);

            colorSelectionItem.Controler = this;
            colorSelectionItem.Header.ListHeaderStateChanged += new ListHeaderStateChangedEventHandler(ColorSelector_ListHeaderStateChanged);

            dienstSelectionItem.Controler = this;
            dienstSelectionItem.Header.ListHeaderStateChanged += new ListHeaderStateChangedEventHandler(DienstSelector_ListHeaderStateChanged);
        }

        private void PlanSelector_ListHeaderStateChanged(object sender, ListHeaderStateChangedEventArgs e)
        {
            CallForSizeChange();
        }

        private void ColorSelector_ListHeaderStateChanged(object sender, ListHeaderStateChangedEventArgs e)
        {
            // Any header state other than Collapsed counts as open, so the flag is true whenever
            // the section is expanded.
            if (e.State == ListHeaderState.Collapsed)
                PlanUtil.UseColor = false;
            else
                PlanUtil.UseColor = true;
            CallForSizeChange();
        }

        private void DienstSelector_ListHeaderStateChanged(object sender, ListHeaderStateChangedEventArgs e)
        {
            if (e.State == ListHeaderState.Collapsed)
                PlanUtil.UseDienst = false;
            else
                PlanUtil.UseDienst = true;
            CallForSizeChange();
        }

        /// <summary>
        /// Height the host should give the panel: own top and bottom margins, plus for each section
        /// its header height and margins. A section whose header does not report IsCollapsed also adds its
        /// body height. Reaching the duty section ends the sum, so sections after it never count.
        /// Its ControlHeight is added unless it exceeds maxHeight, in which case the whole result
        /// becomes maxHeight. Example: maxHeight 300 and ControlHeight 350 gives 300.
        /// </summary>
        public override int CalculateHeight(int maxHeight)
        {
            int actheight = 0;
            actheight = this.Margin.Top + this.Margin.Bottom;
            foreach (CollapsibleItem item in collapsibleControl.Nodes)
            {
                actheight += item.Header.Height + item.Margin.Top + item.Margin.Bottom;
                // A collapsed section adds only its header and margins, and a collapsed duty
                // section does not end the loop.
                if (!item.Header.IsCollapsed)
                {
                    if (item is DienstSelect)
                    {
                        // The duty section is measured by ControlHeight rather than its current
                        // Height, and its body margins are not added.
                        int dientheight = (item as DienstSelect).ControlHeight;
                        if (dientheight > maxHeight)
                        {
                            // On overflow the running total, including margins and earlier
                            // sections, is replaced, so the result is exactly maxHeight.
                            actheight = maxHeight;
                            break;
                        }
                        else
                            actheight += dientheight;
                        // Example with zero margins and maxHeight 300: plan header 20 collapsed,
                        // colour header 20 open with height 35, duty header 20 and ControlHeight
                        // 100 gives 20+20+35+20+100 = 195.
                        break;
                    }
                    else
                        actheight += item.Height + item.Margin.Top + item.Margin.Bottom;
                }
            }
            return actheight;

        }
    }
}
