/*
 * Tracks which plugins are used by a bound collection of media tracks and feeds that list into a
 * MultiPluginsFooterModel registered with the shared multi-plugins footer carousel. Binding
 * ModifiableCollection subscribes to its change notifications, and each change rebuilds
 * UsedPluginsNames. That property's change callback pushes the names into the model and asks all
 * registered footers to update their states. The model is created on the first Loaded event, so
 * names set before then wait in the dependency property and are pushed when loading finishes. The
 * control is also an ICommandSource, with a read-only HasCommand flag that follows whether Command
 * is set.
 */
using CytaRo.Plugins.Model;
using ManagedInterfaces;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CytaRo.Plugins.View
{
    public partial class MultiPluginsFooter : UserControl, ICommandSource
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(MultiPluginsFooter), new FrameworkPropertyMetadata(CommandPropertyChanged));

        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(MultiPluginsFooter), new FrameworkPropertyMetadata());

        public static readonly DependencyProperty CommandTargetProperty = DependencyProperty.Register(nameof(CommandTarget), typeof(IInputElement), typeof(MultiPluginsFooter), new FrameworkPropertyMetadata());

        /// <summary>
        /// Callers can only read this property. Only CommandPropertyChanged writes it through this
        /// key, setting it true whenever Command is non-null.
        /// </summary>
        private static readonly DependencyPropertyKey HasCommandPropertyKey = DependencyProperty.RegisterReadOnly(
                                                                                            nameof(HasCommand),
                                                                                            typeof(bool), typeof(MultiPluginsFooter),
                                                                                            new FrameworkPropertyMetadata());
        public static readonly DependencyProperty HasCommandProperty = HasCommandPropertyKey.DependencyProperty;

        /// <summary>
        /// Null until the first Loaded event, and UpdateState does nothing while it is null.
        /// </summary>
        private MultiPluginsFooterModel footerModel;

        public static readonly DependencyProperty ControlHolderProperty = DependencyProperty.Register(nameof(ControlHolder), typeof(TormeraTabViews), typeof(MultiPluginsFooter), new PropertyMetadata(default(TormeraTabViews)));

        public static readonly DependencyProperty IsUsingForMainViewProperty = DependencyProperty.Register(nameof(IsUsingForMainView), typeof(bool), typeof(MultiPluginsFooter), new PropertyMetadata(true));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public IInputElement CommandTarget
        {
            get => (IInputElement)GetValue(CommandTargetProperty);
            set => SetValue(CommandTargetProperty, value);
        }

        public bool HasCommand
        {
            get => (bool)GetValue(HasCommandProperty);
            private set => SetValue(HasCommandPropertyKey, value);
        }

        public MultiPluginsFooter()
        {
            this.InitializeComponent();

            Loaded += Control_Loaded;
        }

        /// <summary>
        /// Loaded can fire again when the control re-enters the visual tree, and later loads only
        /// refresh state, so the model is built and added to the carousel once. ControlHolder and
        /// IsUsingForMainView are copied into the model at that first load, and later changes to
        /// those properties are not passed on.
        /// </summary>
        private void Control_Loaded(object sender, RoutedEventArgs e)
        {
            if (footerModel != null)
            {
                UpdateState();
                return;
            }

            footerModel = new MultiPluginsFooterModel()
            {
                ControlHolder = this.ControlHolder,
                IsUsingForMainView = IsUsingForMainView
            };

            ContentHost.DataContext = footerModel;
            DataContext = footerModel;

            PluginDialogsManager.Instance.PluginsViewModel.MultiPluginsViewModel.MultiPluginsFooters.AddFooterToCarousel(footerModel);

            UpdateState();
        }

        public TormeraTabViews ControlHolder
        {
            get => (TormeraTabViews)GetValue(ControlHolderProperty);
            set => SetValue(ControlHolderProperty, value);
        }

        public bool IsUsingForMainView
        {
            get => (bool)GetValue(IsUsingForMainViewProperty);
            set => SetValue(IsUsingForMainViewProperty, value);
        }

        /// <summary>
        /// The change callback fires only when a different list is assigned, not when the current
        /// list is mutated. CollectionChanged always assigns a new list, so every collection change
        /// reaches UpdateState.
        /// </summary>
        public static readonly DependencyProperty UsedPluginsNamesProperty =
           DependencyProperty.Register(nameof(UsedPluginsNames), typeof(List<string>), typeof(MultiPluginsFooter),
                            new PropertyMetadata(new List<string>(), PluginsNamesCollectionChanged));

        public List<string> UsedPluginsNames
        {
			get => (List<string>)GetValue(UsedPluginsNamesProperty);
			set => SetValue(UsedPluginsNamesProperty, value);
		}

		private static void PluginsNamesCollectionChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			if (sender is MultiPluginsFooter footer)
			{
				footer.UpdateState();
			}
		}

		public static readonly DependencyProperty ModifiableCollectionProperty = DependencyProperty.Register(
																			nameof(ModifiableCollection), typeof(IList), typeof(MultiPluginsFooter), 
																			new PropertyMetadata(null, (d, e) => (d as MultiPluginsFooter)?.ModifiableCollectionHooked(e)));

		public IList ModifiableCollection
        {
            get => (IList)GetValue(ModifiableCollectionProperty);
			set => SetValue(ModifiableCollectionProperty, value);

		}

        /// <summary>
        /// Moves the subscription from the old collection to the new one, then rebuilds the names
        /// at once so items already present are counted. A collection without
        /// INotifyCollectionChanged is neither subscribed nor read, and UsedPluginsNames stays as
        /// it was.
        /// </summary>
        private void ModifiableCollectionHooked( DependencyPropertyChangedEventArgs e)
		{
			if (e.OldValue is System.Collections.Specialized.INotifyCollectionChanged oldNotifier)
				oldNotifier.CollectionChanged -= CollectionChanged;

			if (e.NewValue is System.Collections.Specialized.INotifyCollectionChanged newNotifier)
			{
                newNotifier.CollectionChanged += CollectionChanged;

				// Sync initial state
				CollectionChanged(newNotifier, null);
			}
		}

        /// <summary>
        /// The event args are ignored and the whole list is rebuilt from the sender. Items that are
        /// not MediaTrack are skipped and duplicates collapse, so tracks from plugins A, A and B
        /// give [A, B].
        /// </summary>
        private void CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UsedPluginsNames = (sender as IEnumerable).OfType<global::MediaManager.ViewModel.MediaTrack>().Select(t => t.PluginName).NotNullOrEmpty().Distinct().ToList();
        }

		private void UpdateState()
		{
            if (footerModel != null)
            {
                footerModel.UsedPluginsNames = UsedPluginsNames;

			    PluginDialogsManager.Instance.PluginsViewModel.MultiPluginsViewModel.MultiPluginsFooters.UpdateStates();
            }
        }

        private static void CommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (MultiPluginsFooter)d;

            control.HasCommand = e.NewValue != null;
        }
    }
}
