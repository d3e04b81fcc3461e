/*
 * Wraps a text box for a video link and raises the routed UrlChanged event when its text changes.
 * A timer-based notifier reports those changes. The paste button replaces the text with the
 * clipboard contents. Url always reads the current text live.
 */
using System.Windows.Controls;
using System.Windows;

using BelsaTra.Utils;
using BelsaTra.RSControls;

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for PasteVideoLinkControl.xaml
	/// </summary>
	public partial class PasteVideoLinkControl : UserControl
	{
		#region Event

		// Definition eines Routed Events
		public static readonly RoutedEvent UrlChangedEvent = EventManager.RegisterRoutedEvent("UrlChangedEvent", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(PasteVideoLinkControl));

		// Bereitstellung eines CLR-Event-Wrapper
		public event RoutedEventHandler UrlChanged
		{
			// The event is registered as Direct, so only handlers attached to this control itself
			// are called.
			add { AddHandler(UrlChangedEvent, value); }
			remove { RemoveHandler(UrlChangedEvent, value); }
		}


		private void Raise_UrlChanged(string url)
		{
			// The URL string is passed as the event source, and listeners can also read the Url
			// property.
			RoutedEventArgs newEventArgs = new RoutedEventArgs(UrlChangedEvent, url);
			RaiseEvent(newEventArgs);
		}

		#endregion


		private Utils.TextBoxTimerNotifier pasteVideoLinkTimerNotifier = null;


		public PasteVideoLinkControl()
		{
			this.InitializeComponent();

			// The notifier watches the inner TextBoxNormal and passes the new text to the
			// delegate.
			pasteVideoLinkTimerNotifier = new Utils.TextBoxTimerNotifier(editPasteVideoLink.TextBoxNormal, pasteVideoLinkChangedDelegate);
		}


		#region Button Events

		private void buttonPasteVideoLink_Click(object sender, RoutedEventArgs e)
		{
			// Clearing first makes the pasted text replace the old link instead of being inserted
			// at the caret.
			editPasteVideoLink.TextBoxNormal.Clear();
			editPasteVideoLink.TextBoxNormal.Paste();
		}

		#endregion


		private void pasteVideoLinkChangedDelegate(string newText)
		{
			Raise_UrlChanged(newText);
		}


		public string Url
		{
			get
			{
				return editPasteVideoLink.TextBoxNormal.Text;
			}
		}
	}
}
