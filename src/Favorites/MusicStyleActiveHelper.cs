/*
 * Attached properties tag elements with a tab view and an active flag, and a change to either
 * pushes colors to the skin for that element. Each element passed through OnUpdateColors is kept
 * in a static set until it unloads, and it is re-added when it loads again. A static constructor
 * subscribes to the favorites model and the main window status. A change of the active list, its
 * color index or the selected tab then reapplies colors for every element in the set. Only an
 * element whose tab view equals the selected tab affects the skin.
 */
using TormeraComponents.Favorites;
using BelsaTra.RSControls;
using System.Collections.Generic;
using System.Windows;
using System.Linq;
using TormeraComponents;
using ManagedInterfaces;
using System.Windows.Media;

namespace CytaRo.Favorites
{
    public class MusicStyleActiveHelper
    {
        /// <summary>
        /// Every element whose properties changed is added here and removed again when it is unloaded;
        /// it is added back when it loads again.
        /// </summary>
        static HashSet<DependencyObject> livingControls = new HashSet<DependencyObject>();

        /// <summary>
        /// Default false; any change in either direction runs OnUpdateColors on the element, which
        /// also registers it in the set.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.RegisterAttached("IsActive", typeof(bool), typeof(MusicStyleActiveHelper), 
                                                new PropertyMetadata(false,
                                                (d, e) => OnUpdateColors(d)));

        /// <summary>
        /// Default Undefined never matches a tab, so an element left at the default is tracked but
        /// changes no colors.
        /// </summary>
        public static readonly DependencyProperty TormeraTabViewProperty =
            DependencyProperty.RegisterAttached("TormeraTabView", typeof(TormeraTabViews), typeof(MusicStyleActiveHelper), 
                                                new PropertyMetadata(TormeraTabViews.Undefined,
                                                (d, e) => OnUpdateColors(d)));

        static MusicStyleActiveHelper()
        {
            FavoritesDataModel.Instance.ActiveListPropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "ActiveList" || e.PropertyName == "ColorIndex")
                {                    
                    // Iterates a copy, so the set is not enumerated while OnUpdateColors, which
                    // adds to it, runs.
                    livingControls.ToList().ForEach(c => OnUpdateColors(c));
                }
            };

            MainWndStatus.Instance.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "CurrentTabSelection")
                {
                    livingControls.ToList().ForEach(c => OnUpdateColors(c));
                }
            };
        }

        public static bool GetIsActive(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsActiveProperty);
        }

        public static void SetIsActive(DependencyObject obj, bool value)
        {
            obj.SetValue(IsActiveProperty, value);
        }

        public static TormeraTabViews GetTormeraTabView(DependencyObject obj)
        {
            return (TormeraTabViews)obj.GetValue(TormeraTabViewProperty);
        }

        public static void SetTormeraTabView(DependencyObject obj, TormeraTabViews value)
        {
            obj.SetValue(TormeraTabViewProperty, value);
        }
        
        /// <summary>
        /// Drops the element from the set and swaps its Unloaded hook for a Loaded hook; removing
        /// Loaded before adding it keeps the handler from being attached twice.
        /// </summary>
        private static void OnControlUnloaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement fe = (FrameworkElement)sender;
            fe.Unloaded -= OnControlUnloaded;
            livingControls.Remove(fe);
            fe.Loaded -= OnControlLoaded;
            fe.Loaded += OnControlLoaded;
        }

        /// <summary>
        /// Runs once per reload: it unhooks itself, and OnUpdateColors re-adds the element and
        /// hooks Unloaded again.
        /// </summary>
        private static void OnControlLoaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement fe = (FrameworkElement)sender;
            fe.Loaded -= OnControlLoaded;
            OnUpdateColors(fe);
        }

        private static void OnUpdateColors(DependencyObject d)
        {
            // Add returns false for an element already tracked, so Unloaded is hooked only once
            // per stay in the set; objects that are not a FrameworkElement are added without any
            // hook.
            if (livingControls.Add(d))
            {
                FrameworkElement fe = d as FrameworkElement;
                if (fe != null)
                {
                    fe.Unloaded += OnControlUnloaded;
                }
            }
            TormeraTabViews viewType = GetTormeraTabView(d);
            if (viewType != TormeraTabViews.Undefined && TormeraComponents.MainWndStatus.Instance.CurrentTabSelection == viewType)
            {
                // Example: the tab view matches the selected tab, IsActive is true and an active
                // list exists, so that list's ColorIndex picks the favorite colors. If IsActive is
                // false or there is no active list, the tab's own brushes are restored instead.
                if (GetIsActive(d) && FavoritesDataModel.Instance.ActiveList != null)
                {
                    ColorsHost colors = ColorsCollection.Instance[FavoritesDataModel.Instance.ActiveList.ColorIndex];

                    // A brush that is not a SolidColorBrush, including null, contributes
                    // Transparent.
                    SkinHelper.UpdateStyleColors((colors.FavStyleBrush as SolidColorBrush)?.Color ?? Colors.Transparent,
                                                 (colors.FavStyle_ControlUp as SolidColorBrush)?.Color ?? Colors.Transparent,
                                                 (colors.FavStyle_ControlMo as SolidColorBrush)?.Color ?? Colors.Transparent,
                                                 (colors.FavStyle_ControlDo as SolidColorBrush)?.Color ?? Colors.Transparent,
                                                 (colors.FavStyle_ListItemBackground as SolidColorBrush)?.Color ?? Colors.Transparent);
                }
                else
                {
                    SkinHelper.UpdateSelectedTabBrushes(MainWndStatus.getTabTypeFromValidViewType(viewType));
                }
            }
        }
    }
}
