/*
 * Attaches drag-and-drop handlers and highlight adorners to the Convert, Music and Movies tab
 * buttons of the navigation pane for the length of one drag over the pane.
 * NavigationPane_PreviewDragEnter looks up each button through the visual-child extractor,
 * subscribes DragEnter, DragOver, DragLeave and Drop, and shows a preview highlight.
 * NavigationPane_DragLeave and NavigationPane_Drop detach the same handlers and remove the
 * highlights. Inside a button, DragEnter swaps the preview for a full highlight and DragLeave
 * swaps it back. A drop on Convert hands the real file paths to the converter, while a drop on
 * Music or Movies passes the MO paths to the organizer with a music flag. The factory builds this
 * variant when SecondDeviceIsEjected returns true, and it sets the dragged paths first.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using ManagedInterfaces;

namespace CytaRo
{
    /// <summary>
    /// Handles the computing of DropNotAllowed icons & adorners for dragging to/from MO when the second MTP device is NOT ejected.
    /// </summary>
    class NavigationPaneDrop : INavigationPaneDrop
    {
        /// <summary>
        /// Keeps no state of its own; the collaborators go to the base, and the mopInterface,
        /// adornersManager and visualChildsExtractor fields used below are not declared here.
        /// </summary>
        internal NavigationPaneDrop(IMusicOrganizerManaged mopInterface, Converter.IConverterTrackCollectionAdder converterTrackCollectionAdder, NavigationPaneDropAdornersManager adornersManager, NavigationPaneVisualChildsExtractor visualChildsExtractor)
            : base(mopInterface, converterTrackCollectionAdder, adornersManager, visualChildsExtractor)
        {
        }

        /// <summary>
        /// Each hook method decides on its own whether its button takes part, so a drag may light
        /// up none, some or all three tabs, depending on which path arrays are set and which
        /// buttons are found.
        /// </summary>
        internal override void NavigationPane_PreviewDragEnter() //HOOK HANDLERS
        {
            Hook_MO_To_Convert();
            Hook_MO_To_Music();
            Hook_MO_To_Movies();
        }

        /// <summary>
        /// Leaving the pane and dropping both end the drag, so both run the same teardown; a later
        /// PreviewDragEnter hooks again from scratch.
        /// </summary>
        internal override void NavigationPane_DragLeave() //UNHOOK HANDLERS
        {
            Unhook();
        }

        internal override void NavigationPane_Drop() //UNHOOK HANDLERS
        {
            Unhook();
        }

        private void Unhook()
        {
            Unhook_MO_To_Convert();
            Unhook_MO_To_Music();
            Unhook_MO_To_Movies();
        }

        #region HANDLERS

        #region Convert
        //The UI elements whose adorners need show/hide
        private ContentPresenter convertTabButton;

        //Hooks handlers to corresponding UI elements if they have been extracted correctly.
        private void Hook_MO_To_Convert()
        {
            // Convert depends only on the real file paths; with none, the button is not looked up
            // and stays unhooked.
            if (draggedRealFilePaths == null) return;
            convertTabButton = visualChildsExtractor.GetTabButton(TormeraTabs.Convert);

            // A null result means the extractor could not supply the tab, so no handlers or
            // adorners are added.
            if (convertTabButton == null) return;

            convertTabButton.DragEnter += convertTabButton_DragEnter;
            convertTabButton.DragOver += VisualItem_DragOver;
            convertTabButton.DragLeave += convertTabButton_DragLeave;
            convertTabButton.Drop += convertTabButton_Drop;

            // The preview highlight marks the tab as a possible target as soon as the drag enters
            // the pane, before the pointer reaches the tab.
            adornersManager.AddPreviewHighlightAdornerToConvertTab(convertTabButton);
        }

        //UnHooks already hooked UI elements.
        private void Unhook_MO_To_Convert()
        {
            if (convertTabButton == null) return;

            convertTabButton.DragEnter -= convertTabButton_DragEnter;
            convertTabButton.DragOver -= VisualItem_DragOver;
            convertTabButton.DragLeave -= convertTabButton_DragLeave;
            convertTabButton.Drop -= convertTabButton_Drop;

            adornersManager.RemoveHighlightFromConvertTab();
        }

        private void convertTabButton_DragEnter(object sender, System.Windows.DragEventArgs e)
        {
            adornersManager.AddHighlightAdornerToConvertTab(convertTabButton);
            // Marking the event handled stops it from bubbling to ancestor handlers that do not
            // ask for handled events; DragLeave leaves its event unhandled.
            e.Handled = true;
        }

        /// <summary>
        /// Reverts the full highlight to the preview highlight rather than removing it, because the
        /// drag is still over the pane and the tab is still a target.
        /// </summary>
        private void convertTabButton_DragLeave(object sender, System.Windows.DragEventArgs e)
        {
            adornersManager.AddPreviewHighlightAdornerToConvertTab(convertTabButton);
        }

        private void convertTabButton_Drop(object sender, System.Windows.DragEventArgs e)
        {
            if (draggedRealFilePaths != null)
            {
                // ToList gives the converter its own list built from the array.
                converterTrackCollectionAdder.AddFiles(draggedRealFilePaths.ToList());
            }
        }
        #endregion

        #region Music
        //The UI elements whose adorners need show/hide
        private ContentPresenter mo_musicTabButton;

        //Hooks handlers to corresponding UI elements if they have been extracted correctly.
        private void Hook_MO_To_Music()
        {
            // Music and Movies depend on the MO paths rather than the real ones, so which tabs
            // respond follows from which of the two arrays SetDraggedFilePaths filled.
            if (draggedMoFilePaths == null) return;

            mo_musicTabButton = visualChildsExtractor.GetTabButton(TormeraTabs.Music);

            if (mo_musicTabButton == null) return;

            mo_musicTabButton.DragEnter += mo_musicTabButton_DragEnter;
            mo_musicTabButton.DragOver += VisualItem_DragOver;
            mo_musicTabButton.DragLeave += mo_musicTabButton_DragLeave;
            mo_musicTabButton.Drop += mo_musicTabButton_Drop;

            adornersManager.AddPreviewHighlightAdornerToMOMusicTab(mo_musicTabButton);
        }

        //UnHooks already hooked UI elements.
        private void Unhook_MO_To_Music()
        {
            if (mo_musicTabButton == null) return;

            mo_musicTabButton.DragEnter -= mo_musicTabButton_DragEnter;
            mo_musicTabButton.DragOver -= VisualItem_DragOver;
            mo_musicTabButton.DragLeave -= mo_musicTabButton_DragLeave;
            mo_musicTabButton.Drop -= mo_musicTabButton_Drop;

            adornersManager.RemoveHighlightFromMOMusicTab();
        }

        private void mo_musicTabButton_DragEnter(object sender, System.Windows.DragEventArgs e)
        {
            adornersManager.AddHighlightAdornerToMOMusicTab(mo_musicTabButton);
            e.Handled = true;
        }

        private void mo_musicTabButton_DragLeave(object sender, System.Windows.DragEventArgs e)
        {
            adornersManager.AddPreviewHighlightAdornerToMOMusicTab(mo_musicTabButton);
        }

        private void mo_musicTabButton_Drop(object sender, System.Windows.DragEventArgs e)
        {
            if (draggedMoFilePaths != null)
            {
                // The first argument selects the Music tab as the destination; the Movies handler
                // makes the same call with false.
                mopInterface.DropToMOTab(true, draggedMoFilePaths); //toMusic == true
            }
        }
        #endregion

        #region Movies
        //The UI elements whose adorners need show/hide
        private ContentPresenter mo_moviesTabButton;

        //Hooks handlers to corresponding UI elements if they have been extracted correctly.
        private void Hook_MO_To_Movies()
        {
            if (draggedMoFilePaths == null) return;

            mo_moviesTabButton = visualChildsExtractor.GetTabButton(TormeraTabs.Movies);

            if (mo_moviesTabButton == null) return;

            mo_moviesTabButton.DragEnter += mo_moviesTabButton_DragEnter;
            mo_moviesTabButton.DragOver += VisualItem_DragOver;
            mo_moviesTabButton.DragLeave += mo_moviesTabButton_DragLeave;
            mo_moviesTabButton.Drop += mo_moviesTabButton_Drop;

            adornersManager.AddPreviewHighlightAdornerToMOMoviesTab(mo_moviesTabButton);
        }

        //UnHooks already hooked UI elements.
        private void Unhook_MO_To_Movies()
        {
            if (mo_moviesTabButton == null) return;

            mo_moviesTabButton.DragEnter -= mo_moviesTabButton_DragEnter;
            mo_moviesTabButton.DragOver -= VisualItem_DragOver;
            mo_moviesTabButton.DragLeave -= mo_moviesTabButton_DragLeave;
            mo_moviesTabButton.Drop -= mo_moviesTabButton_Drop;

            adornersManager.RemoveHighlightFromMOMoviesTab();
        }

        private void mo_moviesTabButton_DragEnter(object sender, System.Windows.DragEventArgs e)
        {
            adornersManager.AddHighlightAdornerToMOMoviesTab(mo_moviesTabButton);
            e.Handled = true;
        }

        private void mo_moviesTabButton_DragLeave(object sender, System.Windows.DragEventArgs e)
        {
            adornersManager.AddPreviewHighlightAdornerToMOMoviesTab(mo_moviesTabButton);
        }

        private void mo_moviesTabButton_Drop(object sender, System.Windows.DragEventArgs e)
        {
            if (draggedMoFilePaths != null)
            {
                mopInterface.DropToMOTab(false, draggedMoFilePaths); //toMusic == false
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Only the button references are dropped here, and handlers are detached by Unhook rather
        /// than by Dispose; the base class then runs its own cleanup.
        /// </summary>
        public override void Dispose()
        {
            convertTabButton = null;
            mo_musicTabButton = null;
            mo_moviesTabButton = null;

            base.Dispose();
        }
    }
}
