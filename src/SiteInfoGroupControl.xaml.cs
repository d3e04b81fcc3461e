/*
 * Shows a site information group and turns a left click on its grid into a bubbling
 * SiteInfoGroupSelected routed event. The event carries the clicked CaptureSessionInfoGroup, so an
 * ancestor can react without holding a direct reference.
 */
using Capture;
using BelsaTra.RSControls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for SiteInfoGroupControl.xaml
	/// </summary>
	public partial class SiteInfoGroupControl : UserControl
	{
		public bool IsAction
		{
			get { return (bool)GetValue(IsActionProperty); }
			set { SetValue(IsActionProperty, value); }
		}
		public static readonly DependencyProperty IsActionProperty =
			DependencyProperty.Register("IsAction", typeof(bool), typeof(SiteInfoGroupControl), new UIPropertyMetadata(null));

		public event RoutedEventHandler SiteInfoGroupSelected
		{
			add { AddHandler(SiteInfoGroupSelectedEvent, value); }
			remove { RemoveHandler(SiteInfoGroupSelectedEvent, value); }
		}
		public static readonly RoutedEvent SiteInfoGroupSelectedEvent = EventManager.RegisterRoutedEvent("SiteInfoGroupSelected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SiteInfoGroupControl));
		public void Raise_SiteInfoGroupSelected(CaptureSessionInfoGroup siteGroup)
		{
			// The group, not the control, is passed as the event args' source, so handlers read it
			// from there.
			RoutedEventArgs newEventArgs = new RoutedEventArgs(SiteInfoGroupSelectedEvent, siteGroup);
			RaiseEvent(newEventArgs);
		}

		public SiteInfoGroupControl()
		{
			this.InitializeComponent();
		}

		private void siteHintGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Marked handled before the check, so the click stops here even when the DataContext
			// is not a group.
			e.Handled = true;
			var grid = sender as Grid;
			if (grid.DataContext is CaptureSessionInfoGroup siteGroup)
			{
				Raise_SiteInfoGroupSelected(siteGroup);
			}
		}
	}
}
