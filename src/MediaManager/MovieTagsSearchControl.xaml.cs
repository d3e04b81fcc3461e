/*
 * Code-behind for a search panel whose inputs come from the outside as dependency properties: the
 * search input and state, search, cancel and back commands, and a small-mode flag. None of these
 * properties has a default value or a change callback, so the class adds no logic beyond
 * InitializeComponent, and any use of the values happens in the bindings of its markup. Callers
 * set or bind these properties and supply the commands.
 */
using TormeraComponents;

using MOP;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CytaRo.MediaManager
{
    /// <summary>
    /// Interaktionslogik für MovieTagsSearchControl.xaml
    /// </summary>
    public partial class MovieTagsSearchControl : UserControl
    {
        public MovieTagsSearchControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Left null until a caller sets or binds it.
        /// </summary>
        public MovieAutotaggingSearchInput SearchInput
        {
            get { return (MovieAutotaggingSearchInput)GetValue(SearchInputProperty); }
            set { SetValue(SearchInputProperty, value); }
        }

        public static readonly DependencyProperty SearchInputProperty =
            DependencyProperty.Register(nameof(SearchInput), typeof(MovieAutotaggingSearchInput), typeof(MovieTagsSearchControl));


        /// <summary>
        /// No change callback here; whatever SimpleSearchState carries is used only through
        /// bindings.
        /// </summary>
        public SimpleSearchState SearchState
        {
            get { return (SimpleSearchState)GetValue(SearchStateProperty); }
            set { SetValue(SearchStateProperty, value); }
        }

        public static readonly DependencyProperty SearchStateProperty =
            DependencyProperty.Register(nameof(SearchState), typeof(SimpleSearchState), typeof(MovieTagsSearchControl));

        /// <summary>
        /// The control never executes these commands itself; a null command is simply not run by
        /// whatever binds to it.
        /// </summary>
        public ICommand SearchCommand
        {
            get { return (ICommand)GetValue(SearchCommandProperty); }
            set { SetValue(SearchCommandProperty, value); }
        }

        public static readonly DependencyProperty SearchCommandProperty =
            DependencyProperty.Register(nameof(SearchCommand), typeof(ICommand), typeof(MovieTagsSearchControl));

        public ICommand CancelCommand
        {
            get { return (ICommand)GetValue(CancelCommandProperty); }
            set { SetValue(CancelCommandProperty, value); }
        }

        public static readonly DependencyProperty CancelCommandProperty =
            DependencyProperty.Register(nameof(CancelCommand), typeof(ICommand), typeof(MovieTagsSearchControl));

        public ICommand BackCommand
        {
            get { return (ICommand)GetValue(BackCommandProperty); }
            set { SetValue(BackCommandProperty, value); }
        }

        public static readonly DependencyProperty BackCommandProperty =
            DependencyProperty.Register(nameof(BackCommand), typeof(ICommand), typeof(MovieTagsSearchControl));

        /// <summary>
        /// Defaults to false because no metadata is given.
        /// </summary>
        public bool IsSmallMode
        {
            get { return (bool)GetValue(IsSmallModeProperty); }
            set { SetValue(IsSmallModeProperty, value); }
        }

        public static readonly DependencyProperty IsSmallModeProperty =
            DependencyProperty.Register(nameof(IsSmallMode), typeof(bool), typeof(MovieTagsSearchControl));
    }
}
