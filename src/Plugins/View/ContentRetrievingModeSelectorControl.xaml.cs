/*
 * Lets the user choose a plugin's content-retrieving mode from a list box and writes the choice
 * back to the plugin. The control waits for a DataContext that is an IPluginManaged, then
 * initialises once. It preselects the current mode before hooking SelectionChanged, so the initial
 * selection raises nothing. A later pick with a different Id is stored on the plugin and announced
 * through the bubbling CaptureModeSelected routed event, with the plugin as source.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using ManagedInterfaces;
using Capture;

namespace CytaRo.Plugins.View
{
    /// <summary>
    /// Interaction logic for ContentRetrievingModeSelectorControl.xaml
    /// </summary>
    public partial class ContentRetrievingModeSelectorControl : UserControl
    {
		/// <summary>
		/// Presenters inside a ComboBox get the collapsed template and all others the expanded one.
		/// The direct cast throws if the container is not a ContentPresenter.
		/// </summary>
		private sealed class ComboBoxBrowserTemplateSelector : DataTemplateSelector
		{
			public override DataTemplate SelectTemplate(object item, DependencyObject container)
			{
				ContentPresenter element = (ContentPresenter)container;
				if (element.TemplatedParent is ComboBox)
					return (DataTemplate)(element).FindResource("RetrievingModeCollapsed");
				return (DataTemplate)element.FindResource("RetrievingModeExpanded");
			}
		};

		public static readonly RoutedEvent CaptureModeSelectedEvent = EventManager.RegisterRoutedEvent("CaptureModeSelected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ContentRetrievingModeSelectorControl));
		// Provide CLR accessors for the event 
		public event RoutedEventHandler CaptureModeSelected
		{
			add { AddHandler(CaptureModeSelectedEvent, value); }
			remove { RemoveHandler(CaptureModeSelectedEvent, value); }
		}

		// This method raises the CaptureModeSelected event 
		public void Raise_CaptureModeSelected(IPluginManaged pluginManaged)
		{
			// Let the system know that we're raising an event 			
			RoutedEventArgs evnt = new RoutedEventArgs(CaptureModeSelectedEvent, pluginManaged);			
			RaiseEvent(evnt);
		}

		public ContentRetrievingModeSelectorControl()
		{
			InitializeComponent();

			this.DataContextChanged += Control_DataContextChanged;
		}

		private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this.DataContext != null)
			{
				IPluginManaged managedPlugin = this.DataContext as IPluginManaged;
				if (managedPlugin != null)
				{
					// Unsubscribing makes Init run only once. Any later change of DataContext to
					// another plugin is ignored.
					this.DataContextChanged -= Control_DataContextChanged;
					this.Init(managedPlugin);
				}
            }
		}

		private IPluginManaged plugin;

		private void Init(IPluginManaged pluginManaged)
		{
			plugin = pluginManaged;

			// FindIndex returns -1 when no mode Id matches, which leaves the list box with nothing
			// selected.
			contentRetrievingModesListBox.SelectedIndex = plugin.ContentRetrievingModes.FindIndex(m => string.Equals(m.Id, plugin.ContentRetrievingModeId));

			contentRetrievingModesListBox.SelectionChanged += ContentRetrievingModesListBox_SelectionChanged;
		}

		private void ContentRetrievingModesListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ContentRetrievingMode mode = contentRetrievingModesListBox.SelectedValue as ContentRetrievingMode;
			if (mode != null)
			{
				// Reselecting the mode already stored on the plugin changes nothing and raises no
				// event.
				if (!(string.Equals(mode.Id, plugin.ContentRetrievingModeId)))
				{
					plugin.ContentRetrievingModeId = mode.Id;
					Raise_CaptureModeSelected(plugin);
				}
			}
		}
	}
}
