/*
 * Provides a reusable control that shows an audio session's icon, title and description through
 * three dependency properties, so each can be set or bound from markup. A click on its start
 * button is reported as the bubbling AudioSessionStarted routed event. The click handler calls the
 * public raise method, so code can trigger the same event directly.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for AudioSessionSelectionControl.xaml.cs
    /// </summary>
    public partial class AudioSessionSelectionControl : UserControl
    {
        #region properties

        /// <summary>
        /// Registered with AffectsMeasure and AffectsRender, so replacing the icon, for instance
        /// with one of a different size, makes the layout remeasure and redraw; the default is
        /// null, meaning no image.
        /// </summary>
        public static readonly DependencyProperty SessionIconProperty = DependencyProperty.Register
        (
            "SessionIcon", 
            typeof(ImageSource), 
            typeof(AudioSessionSelectionControl),
			new FrameworkPropertyMetadata((ImageSource)null, //default value
						                  FrameworkPropertyMetadataOptions.AffectsMeasure | 
											FrameworkPropertyMetadataOptions.AffectsRender) 
        );

        public ImageSource SessionIcon
        {
            get { return (ImageSource)GetValue(SessionIconProperty); }
            set { SetValue(SessionIconProperty, value); }
        }

        /// <summary>
        /// Title and description carry no layout flags; both stay null until set or bound.
        /// </summary>
        public static readonly DependencyProperty SessionTitleProperty = DependencyProperty.Register
        (
            "SessionTitle",
            typeof(string),
            typeof(AudioSessionSelectionControl),
            new UIPropertyMetadata(null)
        );

        public string SessionTitle
        {
            get { return (string)GetValue(SessionTitleProperty); }
            set { SetValue(SessionTitleProperty, value); }
        }

        public static readonly DependencyProperty SessionDescriptionProperty = DependencyProperty.Register
        (
            "SessionDescription",
            typeof(string),
            typeof(AudioSessionSelectionControl),
            new UIPropertyMetadata(null)
        );

        public string SessionDescription
        {
            get { return (string)GetValue(SessionDescriptionProperty); }
            set { SetValue(SessionDescriptionProperty, value); }
        }

        #endregion

        #region construction / destruction / initialziation

        public AudioSessionSelectionControl()
        {
            InitializeComponent();
        }
        #endregion

        #region event handlers


        /// <summary>
        /// Bubble routing lets any ancestor element listen for a started session, through the
        /// AudioSessionStarted accessor or AddHandler, without holding a reference to this control.
        /// </summary>
        public static readonly RoutedEvent AudioSessionStartedEvent = EventManager.RegisterRoutedEvent("AudioSessionStarted",
                                                                                                        RoutingStrategy.Bubble,
                                                                                                        typeof(RoutedEventHandler),
                                                                                                        typeof(AudioSessionSelectionControl));
        public event RoutedEventHandler AudioSessionStarted
        {
            add { AddHandler(AudioSessionStartedEvent, value); }
            remove { RemoveHandler(AudioSessionStartedEvent, value); }
        }

        /// <summary>
        /// Raises the event with this control as source; the arguments carry no session data, so a
        /// handler tells which control fired from the event source.
        /// </summary>
        public void Raise_AudioSessionStarted()
        {
            RoutedEventArgs args = new RoutedEventArgs(AudioSessionStartedEvent);
            RaiseEvent(args);
        }

        private void buttonStartSession_Click(object sender, RoutedEventArgs e)
        {
            Raise_AudioSessionStarted();
        }
        #endregion
    }
}
