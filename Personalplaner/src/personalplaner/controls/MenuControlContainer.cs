/*
 * Makes MenuControlContainer use a default style keyed by its own type instead of the
 * ControlContainer style.
 */
using personalplaner.common.controls;
using System.Windows;

namespace personalplaner.controls
{
    public class MenuControlContainer : ControlContainer
    {
        static MenuControlContainer()
		{
		    DefaultStyleKeyProperty.OverrideMetadata(typeof(MenuControlContainer),
		                                             new FrameworkPropertyMetadata(typeof(MenuControlContainer)));
		}
    }
}
