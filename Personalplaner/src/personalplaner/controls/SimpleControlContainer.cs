/*
 * Makes SimpleControlContainer use a default style keyed by its own type instead of the
 * ControlContainer style.
 */
using personalplaner.common.controls;
using System.Windows;

namespace personalplaner.controls
{
    public class SimpleControlContainer : ControlContainer
    {
        static SimpleControlContainer()
		{
		    DefaultStyleKeyProperty.OverrideMetadata(typeof(SimpleControlContainer),
		                                             new FrameworkPropertyMetadata(typeof(SimpleControlContainer)));
		}
    }
}
