/*
 * Context menu for PPQ items: a Start, Stop or Remove click sends the matching action request to
 * the underlying item of every PPQGuiItem that the clicked menu entry relates to. GetItems builds
 * that set for all three handlers.
 */
using TormeraComponents;
using SolneTor;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for CommandMenuPpq.xaml
    /// </summary>
    public partial class CommandMenuPpq : CommandMenu
    {
        public CommandMenuPpq()
        {
            InitializeComponent();
        }

        void Start_Click(object sender, RoutedEventArgs e)
        {
            GetItems(sender).ForEach(i => i.TormeraItem.RequestAction(ManagedSolneTortate.Action.StartAction));
        }

        void Stop_Click(object sender, RoutedEventArgs e)
        {
            GetItems(sender).ForEach(i => i.TormeraItem.RequestAction(ManagedSolneTortate.Action.StopAction));
        }

        void Remove_Click(object sender, RoutedEventArgs e)
        {
            GetItems(sender).ForEach(i => i.TormeraItem.RequestAction(ManagedSolneTortate.Action.RemoveAction));
        }

        /// <summary>
        /// Keeps only the PPQGuiItem entries among the menu item's related objects and skips
        /// objects of other types, so an empty result makes a handler do nothing.
        /// </summary>
        private static IEnumerable<PPQGuiItem> GetItems(object sender)
        {
            return ((sender as CommandMenuItem).RelatedItems as List<object>).OfType<PPQGuiItem>();
        }
    }
}
