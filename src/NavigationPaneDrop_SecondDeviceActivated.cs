/*
 * Lets files be dragged between the local MO location and the second MTP device through the MO
 * group in the navigation pane, in whichever direction the origin of the dragged files allows. The
 * factory builds this variant when SecondDeviceIsEjected returns false, and it sets both the
 * dragged paths and typeOfDragFiles before any drag event. NavigationPane_PreviewDragEnter
 * dispatches on that type to one of three hook methods. Each of these asks the visual-child
 * extractor to fill the shared TextBlock and ItemsPresenter fields by ref and, on success,
 * subscribes drag handlers and shows preview adorners. NavigationPane_DragLeave and
 * NavigationPane_Drop dispatch on the same type to the matching unhook and then clear the MO-group
 * highlight. A drop calls Drop_SecondDeviceActivated with a flag that says whether the files move
 * to the second device.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using ManagedInterfaces;

namespace CytaRo
{
    /// <summary>
    /// Handles the computing of PreviewAllowed/Drop(Not)Allowed icons & adorners for dragging ONLY to/from MO when the second MTP device is activated.
    /// </summary>
    class NavigationPaneDrop_SecondDeviceActivated : INavigationPaneDrop
    {
        #region Members to determine what adorner needs to show/hide

        //the type of files that the user is dragging
        private ETypeOfMODraggedFiles_SecondDeviceActivated typeOfDragFiles = ETypeOfMODraggedFiles_SecondDeviceActivated.NoMoFiles;

        //both local and second device MO location correspond to this 'moGroupText'
        private TextBlock moGroupText = null;

        //if second MTP device is MTP_MO, text block under 'moGroupText'
        private TextBlock moSecondDeviceText = null;

        //Music | Movies button selectors
        private ItemsPresenter moTabSelectorsArea = null;

        //Flag whether the visual childs are extracted (so that we're able to determine if we need to add/remove event handlers)
        private bool visualChildsWereExtracted = false;
        #endregion
        /// <summary>
        /// The collaborators all go to the base; the mopInterface, adornersManager and
        /// visualChildsExtractor fields used below are not declared here.
        /// </summary>
        internal NavigationPaneDrop_SecondDeviceActivated(IMusicOrganizerManaged mopInterface, Converter.IConverterTrackCollectionAdder converterTrackCollectionAdder, NavigationPaneDropAdornersManager adornersManager, NavigationPaneVisualChildsExtractor visualChildsExtractor)
            : base(mopInterface, converterTrackCollectionAdder, adornersManager, visualChildsExtractor)
        {
        }

        /// <summary>
        /// Sets 'typeOfDragFiles'.
        /// </summary>
        internal void SetTypeOfDraggedFiles(ETypeOfMODraggedFiles_SecondDeviceActivated typeOfDragFiles)
        {
            // Must run before NavigationPane_PreviewDragEnter, because the default NoMoFiles has
            // no case in HookMOGroup and an instance left with it hooks nothing. The factory calls
            // this both when it creates an instance and when it reuses one.
            this.typeOfDragFiles = typeOfDragFiles;
        }

        internal override void NavigationPane_PreviewDragEnter() //HOOK HANDLERS
        {
            HookMOGroup();
        }

        internal override void NavigationPane_DragLeave() //UNHOOK HANDLERS
        {
            UnhookMOGroup();
        }

        internal override void NavigationPane_Drop() //UNHOOK HANDLERS
        {
            UnhookMOGroup();
        }

        private void HookMOGroup()
        {
            // Each case hooks a different set of visuals. Local files target the second-device
            // text and the tab selectors, second-device files target the group text and the tab
            // selectors, and mixed files target both texts with separate handlers.
            switch (typeOfDragFiles)
            {
                case ETypeOfMODraggedFiles_SecondDeviceActivated.LocalMO:
                    HookMOGroup_LocalCase();
                    break;
                case ETypeOfMODraggedFiles_SecondDeviceActivated.SecondDeviceMO:
                    HookMOGroup_SecondDeviceCase();
                    break;
                case ETypeOfMODraggedFiles_SecondDeviceActivated.MixedMo:
                    HookMOGroup_MixedCase();
                    break;
            }
        }

        private void UnhookMOGroup()
        {
            // The branch is chosen from the current typeOfDragFiles, so the handlers hooked
            // earlier are detached only if the type has not changed since HookMOGroup ran.
            switch (typeOfDragFiles)
            {
                case ETypeOfMODraggedFiles_SecondDeviceActivated.LocalMO:
                    UnhookMOGroup_LocalCase();
                    break;
                case ETypeOfMODraggedFiles_SecondDeviceActivated.SecondDeviceMO:
                    UnhookMOGroup_SecondDeviceCase();
                    break;
                case ETypeOfMODraggedFiles_SecondDeviceActivated.MixedMo:
                    UnhookMOGroup_MixedCase();
                    break;
            }

            // This call sits outside the switch and the extraction checks, so it runs at the end
            // of every drag, whatever the type.
            adornersManager.RemoveHighlightFromMoGroup();
        }

        #region HANDLERS

        #region Hook/Unhook/Handlers that the user is dragging files from LOCAL SOURCE (second MTP device is MTP_MO)
        private void HookMOGroup_LocalCase()
        {
            // The extractor writes the two visuals through ref and returns whether it found them.
            // The result goes into the flag shared by all three cases, which the unhook methods
            // check before touching the fields.
            visualChildsWereExtracted = visualChildsExtractor.GetVisualsForMO_LocalCase(ref moSecondDeviceText, ref moTabSelectorsArea);

            // On failure nothing is subscribed, and the flag stays false, so the matching unhook
            // does nothing either.
            if (!visualChildsWereExtracted)
                return;

            //Adding
            moSecondDeviceText.DragEnter += MOGroup_LocalCase_DragEnter;
            moTabSelectorsArea.DragEnter += MOGroup_LocalCase_DragEnter;

            //Moving
            moSecondDeviceText.DragOver += VisualItem_DragOver;
            moTabSelectorsArea.DragOver += VisualItem_DragOver;

            //Removing
            moSecondDeviceText.DragLeave += MOGroup_LocalCase_DragLeave;
            moTabSelectorsArea.DragLeave += MOGroup_LocalCase_DragLeave;

            //Dropping
            moSecondDeviceText.Drop += MOGroup_LocalCase_Drop;
            moTabSelectorsArea.Drop += MOGroup_LocalCase_Drop;

            //Preview adorners
            adornersManager.AddPreviewHighlightAdornerToMOGroup_LocalCase_ToSecondDevice(moSecondDeviceText, moTabSelectorsArea);
        }

        private void UnhookMOGroup_LocalCase()
        {
            // Detaches only if the matching hook found its visuals; clearing the flag at the end
            // makes a second unhook do nothing.
            if (!visualChildsWereExtracted)
                return;

            //Adding
            moSecondDeviceText.DragEnter -= MOGroup_LocalCase_DragEnter;
            moTabSelectorsArea.DragEnter -= MOGroup_LocalCase_DragEnter;

            //Moving
            moSecondDeviceText.DragOver -= VisualItem_DragOver;
            moTabSelectorsArea.DragOver -= VisualItem_DragOver;

            //Removing
            moSecondDeviceText.DragLeave -= MOGroup_LocalCase_DragLeave;
            moTabSelectorsArea.DragLeave -= MOGroup_LocalCase_DragLeave;

            //Dropping
            moSecondDeviceText.Drop -= MOGroup_LocalCase_Drop;
            moTabSelectorsArea.Drop -= MOGroup_LocalCase_Drop;

            //Clear flag
            visualChildsWereExtracted = false;
        }

        /// <summary>
        /// Both visuals share this handler, so entering either one passes the pair to the adorner
        /// manager together.
        /// </summary>
        private void MOGroup_LocalCase_DragEnter(object sender, System.Windows.DragEventArgs e)
        {
            adornersManager.AddHighlightAdornerToMOGroup_LocalCase_ToSecondDevice(moSecondDeviceText, moTabSelectorsArea);
            e.Handled = true;
        }

        /// <summary>
        /// Restores the preview highlight on both visuals rather than clearing it, so they still
        /// show as targets while the drag stays over the pane.
        /// </summary>
        private void MOGroup_LocalCase_DragLeave(object sender, System.Windows.DragEventArgs e)
        {
            adornersManager.AddPreviewHighlightAdornerToMOGroup_LocalCase_ToSecondDevice(moSecondDeviceText, moTabSelectorsArea);
        }

        private void MOGroup_LocalCase_Drop(object sender, System.Windows.DragEventArgs e)
        {
            // Local files dropped here go to the second device, hence true.
            mopInterface.Drop_SecondDeviceActivated(draggedMoFilePaths, true); //moveToSecondDevice == true
        }
        #endregion

        #region Hook/Unhook/Handlers that the user is dragging files from SECOND DEVICE SOURCE (second MTP device is MTP_MO)
        private void HookMOGroup_SecondDeviceCase()
        {
            // Files already on the second device are offered the local group text instead of the
            // second-device text; the tab selectors area is extracted in both single-source cases.
            visualChildsWereExtracted = visualChildsExtractor.GetVisualsForMO_SecondDeviceCase(ref moGroupText, ref moTabSelectorsArea);

            if (!visualChildsWereExtracted)
                return;

            //Adding
            moGroupText.DragEnter += MOGroup_SecondDeviceCase_DragEnter;
            moTabSelectorsArea.DragEnter += MOGroup_SecondDeviceCase_DragEnter;

            //Moving
            moGroupText.DragOver += VisualItem_DragOver;
            moTabSelectorsArea.DragOver += VisualItem_DragOver;

            //Removing
            moGroupText.DragLeave += MOGroup_SecondDeviceCase_DragLeave;
            moTabSelectorsArea.DragLeave += MOGroup_SecondDeviceCase_DragLeave;

            //Dropping
            moGroupText.Drop += MOGroup_SecondDeviceCase_Drop;
            moTabSelectorsArea.Drop += MOGroup_SecondDeviceCase_Drop;

            //Preview adorners
            adornersManager.AddPrevieHighlightAdornerToMOGroup_SecondDeviceCase_ToLocal(moGroupText, moTabSelectorsArea);
        }

        private void UnhookMOGroup_SecondDeviceCase()
        {
            if (!visualChildsWereExtracted)
                return;

            //Adding
            moGroupText.DragEnter -= MOGroup_SecondDeviceCase_DragEnter;
            moTabSelectorsArea.DragEnter -= MOGroup_SecondDeviceCase_DragEnter;

            //Moving
            moGroupText.DragOver -= VisualItem_DragOver;
            moTabSelectorsArea.DragOver -= VisualItem_DragOver;

            //Removing
            moGroupText.DragLeave -= MOGroup_SecondDeviceCase_DragLeave;
            moTabSelectorsArea.DragLeave -= MOGroup_SecondDeviceCase_DragLeave;

            //Dropping
            moGroupText.Drop -= MOGroup_SecondDeviceCase_Drop;
            moTabSelectorsArea.Drop -= MOGroup_SecondDeviceCase_Drop;

            //Clear flag
            visualChildsWereExtracted = false;
        }

        private void MOGroup_SecondDeviceCase_DragEnter(object sender, System.Windows.DragEventArgs e)
        {
            adornersManager.AddHighlightAdornerToMOGroup_SecondDeviceCase_ToLocal(moGroupText, moTabSelectorsArea);
            e.Handled = true;
        }

        private void MOGroup_SecondDeviceCase_DragLeave(object sender, System.Windows.DragEventArgs e)
        {
            adornersManager.AddPrevieHighlightAdornerToMOGroup_SecondDeviceCase_ToLocal(moGroupText, moTabSelectorsArea);
        }

        private void MOGroup_SecondDeviceCase_Drop(object sender, System.Windows.DragEventArgs e)
        {
            // The reverse of the local case: second-device files dropped here move to the local
            // side.
            mopInterface.Drop_SecondDeviceActivated(draggedMoFilePaths, false); //moveToSecondDevice == false
        }
        #endregion

        #region Hook/Unhook/Handlers that the user is dragging files from MIXED SOURCE (second MTP device is MTP_MO)
        private void HookMOGroup_MixedCase()
        {
            // The mixed case needs both texts and also fills moTabSelectorsArea, which gets no
            // handlers here but is passed to the enter adorners.
            visualChildsWereExtracted = visualChildsExtractor.GetVisualsForMO_MixedCase(ref moGroupText, ref moSecondDeviceText, ref moTabSelectorsArea);

            if (!visualChildsWereExtracted)
                return;

            //Adding
            moGroupText.DragEnter += MOGroup_MixedCase_ToLocal_DragEnter;
            // Unlike the single-source cases, each text gets its own enter and drop handler,
            // because the target under the pointer decides the direction of the move.
            moSecondDeviceText.DragEnter += MOGroup_MixedCase_ToSecondDevice_DragEnter;

            //Moving
            moGroupText.DragOver += VisualItem_DragOver;
            moSecondDeviceText.DragOver += VisualItem_DragOver;

            //Removing
            moGroupText.DragLeave += MOGroup_MixedCase_DragLeave;
            // One leave handler serves both texts and restores the preview on the pair.
            moSecondDeviceText.DragLeave += MOGroup_MixedCase_DragLeave;

            //Dropping
            moGroupText.Drop += MOGroup_MixedCase_ToLocal_Drop;
            moSecondDeviceText.Drop += MOGroup_MixedCase_ToSecondDevice_Drop;

            //Preview adorners
            adornersManager.AddPreviewHighlightAdornerToMOGroup_MixedCase(moGroupText, moSecondDeviceText);
        }

        private void UnhookMOGroup_MixedCase()
        {
            if (!visualChildsWereExtracted)
                return;

            //Adding
            moGroupText.DragEnter -= MOGroup_MixedCase_ToLocal_DragEnter;
            moSecondDeviceText.DragEnter -= MOGroup_MixedCase_ToSecondDevice_DragEnter;

            //Moving
            moGroupText.DragOver -= VisualItem_DragOver;
            moSecondDeviceText.DragOver -= VisualItem_DragOver;

            //Removing
            moGroupText.DragLeave -= MOGroup_MixedCase_DragLeave;
            moSecondDeviceText.DragLeave -= MOGroup_MixedCase_DragLeave;

            //Dropping
            moGroupText.Drop -= MOGroup_MixedCase_ToLocal_Drop;
            moSecondDeviceText.Drop -= MOGroup_MixedCase_ToSecondDevice_Drop;

            //Clear flag
            visualChildsWereExtracted = false;
        }

        /// <summary>
        /// Pairs the group text with the tab selectors; the second-device handler below pairs the
        /// selectors with the second-device text instead.
        /// </summary>
        private void MOGroup_MixedCase_ToLocal_DragEnter(object sender, System.Windows.DragEventArgs e)
        {
            adornersManager.AddHighlightAdornerToMOGroup_MixedCase_ToLocal(moGroupText, moTabSelectorsArea);
            e.Handled = true;
        }

        private void MOGroup_MixedCase_ToSecondDevice_DragEnter(object sender, System.Windows.DragEventArgs e)
        {
            adornersManager.AddHighlightAdornerToMOGroup_MixedCase_ToSecondDevice(moSecondDeviceText, moTabSelectorsArea);
            e.Handled = true;
        }

        private void MOGroup_MixedCase_DragLeave(object sender, System.Windows.DragEventArgs e)
        {
            adornersManager.AddPreviewHighlightAdornerToMOGroup_MixedCase(moGroupText, moSecondDeviceText);
        }

        /// <summary>
        /// A drop on the group text passes false and a drop on the second-device text passes true,
        /// each time with the whole dragged path set.
        /// </summary>
        private void MOGroup_MixedCase_ToLocal_Drop(object sender, System.Windows.DragEventArgs e)
        {
            mopInterface.Drop_SecondDeviceActivated(draggedMoFilePaths, false); //moveToSecondDevice == false
        }

        private void MOGroup_MixedCase_ToSecondDevice_Drop(object sender, System.Windows.DragEventArgs e)
        {
            mopInterface.Drop_SecondDeviceActivated(draggedMoFilePaths, true); //moveToSecondDevice == true
        }
        #endregion

        #endregion
        /// <summary>
        /// Drops the visual references but leaves visualChildsWereExtracted and typeOfDragFiles as
        /// they are; the base class does its own cleanup afterwards.
        /// </summary>
        public override void Dispose()
        {
            moGroupText = null;
            moSecondDeviceText =  null;
            moTabSelectorsArea = null;

            base.Dispose();
        }
    }
}
