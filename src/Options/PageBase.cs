/*
 * Holds the base control for options pages and an adorner that marks changed settings. When a page
 * loads, it asks its view model to load settings. If the view model names a target section, the
 * page then scrolls its enclosing ScrollViewer to the child whose SectionName attached property
 * matches. ModifiedAdorner works through its own attached property. Setting ResettableValue on an
 * element queues work on the dispatcher, and that work adds an adorner with two small dots beside
 * the element. A dot shows only while its named reset button is hovered, and it is coloured only
 * when the value differs from its initial or default value.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;

using ManagedInterfaces;

using BelsaTra.Utils;
using System;

namespace CytaRo.Options
{
  public class PageBase : UserControl
  {
    /// <summary>
    /// An attached string that tags any element as a scroll target. It is matched by exact string
    /// equality against the view model's TargetSection.
    /// </summary>
    public static readonly DependencyProperty SectionNameProperty =
      DependencyProperty
        .RegisterAttached("SectionName", typeof(string), typeof(PageBase), new PropertyMetadata(null));

    public PageBase()
    {
      // WPF raises Loaded again each time the control is put back into a tree. So OnLoaded can run
      // many times, and LoadSettings has its own once-only guard.
      Loaded += (s, e) => OnLoaded();
    }

    public PageBaseVm PageContent
    {
      // This is null whenever DataContext is not a PageBaseVm, which is why OnLoaded uses the
      // null-conditional call.
      get { return DataContext as PageBaseVm; }
    }

    //
    //===============================GETTER/SETTER SECTION==========================
    //    

    public static string GetSectionName(DependencyObject obj)
    {
      return (string)obj.GetValue(SectionNameProperty);
    }

    public static void SetSectionName(DependencyObject obj, string value)
    {
      obj.SetValue(SectionNameProperty, value);
    }

    protected virtual void OnLoaded()
    {
      PageContent?.LoadSettings();

      // Scrolling happens only when the view model names a section. A null TargetSection leaves
      // the scroll position as it is.
      if (DataContext is PageBaseVm vm && vm.TargetSection != null)
      {
        ScrollViewer? sv = this.FindVisualAncestorByType<ScrollViewer>();
        if (sv != null)
        {
          // The first matching descendant in visual tree order wins. Untagged elements return null
          // from GetSectionName, and the target is known to be non-null, so they never match.
          FrameworkElement? element = this.FindVisualChildren<FrameworkElement>().FirstOrDefault(e => string.Equals(vm.TargetSection, GetSectionName(e)));
          if (element != null)
          {
            // The section's Y relative to the ScrollViewer plus the current offset becomes the new
            // offset, which puts the section at the top.
            Point relativePoint = element.TranslatePoint(new Point(), sv);
            // Example: the viewer is already scrolled to 200 and the section sits 150 below the
            // viewer's top edge. The new offset is 350.
            sv.ScrollToVerticalOffset(sv.VerticalOffset + relativePoint.Y);
          }
        }
      }
    }
  }

  public class ModifiedAdorner : Adorner
  {
    /// <summary>
    /// The change handler is deferred to Loaded priority, so it runs after the layout pass. By then
    /// the adorner layer and the named reset buttons can be found in the visual tree.
    /// </summary>
    public static readonly DependencyProperty ResettableValueProperty =
      DependencyProperty.RegisterAttached("ResettableValue", typeof(IResettableValue), typeof(ModifiedAdorner), new PropertyMetadata(null, (d, e) =>
      { UIDispatcher.BeginInvoke(DispatcherPriority.Loaded, () => OnResettableValueChanged(d, e)); }));

    /// <summary>
    /// This is the only visual child. It holds both dots in the same Grid cell, so they overlap.
    /// </summary>
    private readonly Grid container;

    public ModifiedAdorner(UIElement adornedElement, IResettableValue resettableValue, UIElement initialButton,
      UIElement defaultsButton)
      : base(adornedElement)
    {
      // This dot is for the initial value. It is ForestGreen while IsInitialValue is false and
      // transparent otherwise, and it is visible only while the reset-to-initials button is under
      // the mouse.
      Ellipse resettable = new Ellipse { Width = 5, Height = 5 };
      resettable.SetBinding(Shape.FillProperty, new Binding("IsInitialValue") { Source = resettableValue, Converter = new GetCircleBrushConverter(), ConverterParameter = Brushes.ForestGreen });
      resettable.SetBinding(UIElement.VisibilityProperty, new Binding("IsMouseOver") { Source = initialButton, Converter = new BooleanToVisibilityConverter() });

      // This dot is for the default value, built the same way: orange while IsDefaultValue is
      // false, shown only while the reset-to-defaults button is hovered.
      Ellipse def = new Ellipse { Width = 5, Height = 5 };
      def.SetBinding(Shape.FillProperty, new Binding("IsDefaultValue") { Source = resettableValue, Converter = new GetCircleBrushConverter(), ConverterParameter = Brushes.Orange });
      def.SetBinding(UIElement.VisibilityProperty, new Binding("IsMouseOver") { Source = defaultsButton, Converter = new BooleanToVisibilityConverter() });

      container = new Grid();
      container.Children.Add(resettable);
      container.Children.Add(def);
      AddVisualChild(container);
    }

    /// <summary>
    /// There is exactly one visual child. GetVisualChild returns the container whatever index it is
    /// given.
    /// </summary>
    protected override int VisualChildrenCount => 1;

    public static IResettableValue GetResettableValue(DependencyObject obj)
    {
      return (IResettableValue)obj.GetValue(ResettableValueProperty);
    }

    public static void SetResettableValue(DependencyObject obj, IResettableValue value)
    {
      obj.SetValue(ResettableValueProperty, value);
    }

    protected override Visual GetVisualChild(int index)
    {
      return container;
    }

    protected override Size MeasureOverride(Size constraint)
    {
      // The first measure, with unlimited space, finds the container's natural size, and that size
      // is what gets returned. The container is then measured again with the real constraint.
      container.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

      Size size = container.DesiredSize;
      container.Measure(constraint);

      return size;
    }

    protected override Size ArrangeOverride(Size finalSize)
    {
      // The dots are shifted 10 units left of the element and centred vertically. Example: an
      // element 30 high with finalSize height 10 gives a y offset of 15 - 5 = 10.
      Vector offset = new Vector(-10, ((AdornedElement as FrameworkElement).ActualHeight / 2) - (finalSize.Height / 2));

      Rect rect = new Rect(finalSize);
      rect.Offset(offset);

      container.Arrange(rect);

      return finalSize;
    }

    private static void OnResettableValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      // A null new value, or a target that is not a UIElement, adds nothing.
      if (e.NewValue is IResettableValue rvalue && d is UIElement element)
      {
        AdornerLayer layer = AdornerLayer.GetAdornerLayer(element);
        // GetAdornerLayer finds no layer when no adorner decorator sits above the element. In that
        // case no adorner is added.
        if (layer != null)
        {
          UIElement initialButton = GetResettableButton(element, "resetToInitialsButton");
          UIElement defaultButton = GetResettableButton(element, "resetToDefaultsButton");
          ModifiedAdorner adorner = new ModifiedAdorner(element, rvalue, initialButton, defaultButton);

          // A failure while adding the adorner is logged and swallowed, so the page keeps working
          // without the marker.
          try
          {
            layer.Add(adorner);
          }
          catch (Exception ex)
          {
            Logger.Instance().WriteLog(LogLevels.ERROR, "PageBase.OnResettableValueChanged error: " + ex.Message);
          }
        }
      }
    }

    /// <summary>
    /// Walks up the ancestors and returns the element named buttonName from the first ancestor
    /// whose FindName resolves it. If none does, it returns a new UIElement that is never in the
    /// tree, so its IsMouseOver stays false and the bound dot stays hidden.
    /// </summary>
    private static UIElement GetResettableButton(DependencyObject control, string buttonName)
    {
      DependencyObject current = control;
      UIElement btn = new UIElement();

      while ((current = VisualTreeHelper.GetParent(current)) != null)
      {
        if (current is FrameworkElement ctl && ctl.FindName(buttonName) != null)
        {
          return ctl.FindName(buttonName) as UIElement;
        }
      }
      return btn;
    }

    private class GetCircleBrushConverter : IValueConverter
    {
      /// <summary>
      /// false gives the brush passed as the parameter. true, a non-bool value, or a non-brush
      /// parameter all give Transparent.
      /// </summary>
      public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
      {
        if (value is bool b)
        {
          if (!b)
          {
            if (parameter is Brush brush)
            {
              return brush;
            }
          }
        }

        return Brushes.Transparent;
      }

      public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
      {
        throw new NotImplementedException();
      }
    }
  }
}
