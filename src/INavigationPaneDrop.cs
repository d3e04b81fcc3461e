/*
 * Abstract base for drag-and-drop handlers on the navigation pane. It keeps the music organizer
 * interface, the converter track adder, the adorner manager and the visual child extractor given
 * to its constructor, along with the paths of the items being dragged. Subclasses implement the
 * enter, leave and drop steps. These take no arguments, so they work from these protected fields.
 */
using Converter;
using ManagedInterfaces;
using System;
using System.Windows;

namespace CytaRo
{
    internal abstract class INavigationPaneDrop : IDisposable
    {
        #region members
        protected IMusicOrganizerManaged mopInterface;
        protected IConverterTrackCollectionAdder converterTrackCollectionAdder;
        protected NavigationPaneDropAdornersManager adornersManager;
        protected NavigationPaneVisualChildsExtractor visualChildsExtractor;
        protected string[] draggedMoFilePaths;
        protected string[] draggedRealFilePaths;
        #endregion

        #region interface methods
        internal abstract void NavigationPane_PreviewDragEnter();
        internal abstract void NavigationPane_DragLeave();
        internal abstract void NavigationPane_Drop();

        internal INavigationPaneDrop(IMusicOrganizerManaged mopInterface, IConverterTrackCollectionAdder converterTrackCollectionAdder, NavigationPaneDropAdornersManager adornersManager, NavigationPaneVisualChildsExtractor visualChildsExtractor)
        {
            this.mopInterface = mopInterface;
            this.converterTrackCollectionAdder = converterTrackCollectionAdder;
            this.adornersManager = adornersManager;
            this.visualChildsExtractor = visualChildsExtractor;
        }

        /// <summary>
        /// Both arrays are stored as given, not copied, and each call replaces the previous pair.
        /// </summary>
        internal void SetDraggedFilePaths(string[] draggedMoFilePaths, string[] draggedRealFilePaths)
        {
            this.draggedMoFilePaths = draggedMoFilePaths;
            this.draggedRealFilePaths = draggedRealFilePaths;
        }

        protected void VisualItem_DragOver(object sender, DragEventArgs e)
        {
            // Marking the event handled stops WPF from routing this DragOver any further.
            e.Handled = true;
        }

        public virtual void Dispose()
        {
            // Only the four service references are cleared here. An override of Dispose that does
            // not call the base method leaves them set.
            mopInterface = null;
            converterTrackCollectionAdder = null;
            adornersManager = null;
            visualChildsExtractor = null;
        }
        #endregion
    }
}
