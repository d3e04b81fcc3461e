/*
 * Code-behind for the search animation, exposing an isAnimated dependency property, true by
 * default, that XAML can set or bind.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for SearchToolbar_SearchAnimation.xaml
    /// </summary>
    public partial class SearchToolbar_SearchAnimation : UserControl
    {
		public bool isAnimated
		{
			get { return (bool)GetValue(AnimatedProperty); }
			set { SetValue(AnimatedProperty, value); }
		}

		/// <summary>
		/// The registered name matches the wrapper property's name, which XAML binding to
		/// isAnimated relies on.
		/// </summary>
		public static readonly DependencyProperty AnimatedProperty =
			DependencyProperty.Register("isAnimated", typeof(bool), typeof(SearchToolbar_SearchAnimation), new PropertyMetadata(true));

		public SearchToolbar_SearchAnimation()
        {
            InitializeComponent();
        }
    }
}
