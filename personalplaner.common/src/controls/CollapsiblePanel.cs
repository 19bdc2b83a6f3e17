/*
 * An items control whose template must supply an ItemsPresenter named PART_Presenter. It measures
 * that presenter with the full constraint and arranges it over its whole bounds before the base
 * layout runs. Each item is wrapped in a CollapsibleItem unless it already is one. When an
 * ItemTemplate is set, the template is instantiated per item and the item becomes the container's
 * DataContext. IsCollapsed and ExpandDirection are stored as dependency properties that nothing in
 * this class reads.
 */
using System.Windows;
using System.Windows.Controls;

namespace personalplaner.common.controls
{
  [TemplatePart(Name = "PART_Presenter", Type = typeof(ItemsPresenter))]
  public class CollapsiblePanel : ItemsControl
  {
    /// <summary>
    /// Defaults to false.
    /// </summary>
    public static readonly DependencyProperty IsCollapsedProperty = DependencyProperty.Register("IsCollapsed", typeof(bool), typeof(CollapsiblePanel), new PropertyMetadata(false));


    /// <summary>
    /// Defaults to ExpandDirection.Left.
    /// </summary>
    public static readonly DependencyProperty ExpandDirectionProperty = DependencyProperty.Register("ExpandDirection", typeof(ExpandDirection), typeof(CollapsiblePanel), new UIPropertyMetadata(ExpandDirection.Left));

    static CollapsiblePanel()
    {
      // Makes the control look up a default style keyed by its own type instead of inheriting
      // ItemsControl's.
      DefaultStyleKeyProperty.OverrideMetadata(typeof(CollapsiblePanel),
          new FrameworkPropertyMetadata(typeof(CollapsiblePanel)));
    }

    public bool IsCollapsed
    {
      get { return (bool)GetValue(IsCollapsedProperty); }
      set { SetValue(IsCollapsedProperty, value); }
    }

    private ItemsPresenter Presenter
    {
      get
      {
        // Yields null before a template is applied or when the template lacks the part, so both
        // layout overrides check for null.
        return GetTemplateChild("PART_Presenter") as ItemsPresenter;
      }
    }

    public ExpandDirection ExpandDirection
    {
      get { return (ExpandDirection)GetValue(ExpandDirectionProperty); }
      set { SetValue(ExpandDirectionProperty, value); }
    }

    protected override Size MeasureOverride(Size constraint)
    {
      var presenter = this.Presenter;
      if (presenter != null)
        presenter.Measure(constraint);
      return base.MeasureOverride(constraint);
    }

    protected override Size ArrangeOverride(Size arrangeBounds)
    {
      var presenter = this.Presenter;
      if (presenter != null)
        presenter.Arrange(new Rect(0, 0, arrangeBounds.Width, arrangeBounds.Height));
      return base.ArrangeOverride(arrangeBounds);
    }

    protected override DependencyObject GetContainerForItemOverride()
    {
      return new CollapsibleItem();
    }

    protected override bool IsItemItsOwnContainerOverride(object item)
    {
      // Items that are already CollapsibleItem serve as their own container, so
      // GetContainerForItemOverride is not used for them.
      return item is CollapsibleItem;
    }

    protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
    {
      CollapsibleItem ci = (CollapsibleItem)element;
      
      if (this.ItemTemplate!=null)
      {
        // LoadContent builds a new element tree on each call, so every container gets its own
        // instance, and setting DataContext to the item lets bindings inside the template resolve
        // against it.
        DependencyObject content = this.ItemTemplate.LoadContent();
        ci.DataContext = item;
        ci.Content = content;
      }
      else
      {
        // Without an ItemTemplate, the standard ItemsControl preparation applies.
        base.PrepareContainerForItemOverride(element, item);
      }
    }

  }

  
}
