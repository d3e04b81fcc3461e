using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using ManagedInterfaces;

namespace CytaRo
{
    /// <summary>
    /// Picks the drop handler for the current drag from the device state, reusing the existing
    /// instance when it already has the right type.
    /// </summary>
    static class NavigationPaneDropFactory
    {
        /// <summary>
        /// Helper function to determine what the received draggedFilePaths refer to and construct the corresponding instance of the INavigationPaneDrop
        /// If the currentNavigationPaneDropInstance is not of the corresponding type, we dispose it and create a new one, else we just return it.
        /// </summary>
        internal static INavigationPaneDrop GetNavigationPaneDropInstance(IMusicOrganizerManaged mopInterface, Converter.IConverterTrackCollectionAdder converterTrackCollectionAdder, NavigationPaneDropAdornersManager adornersManager, NavigationPaneVisualChildsExtractor visualChildsExtractor, string[] moFilePaths, string[] realFilePaths, INavigationPaneDrop currentNavigationPaneDropInstance)
        {
            //1) Determine the composition of the moFiles that the user is dragging.
            ETypeOfMODraggedFiles_SecondDeviceActivated typeOfDragFiles = mopInterface.GetTypeOfDraggedFiles_SecondDeviceActivated(moFilePaths);

            // With no library files there is no valid target, so null is returned and the caller's
            // current instance is left untouched.
            if (typeOfDragFiles == ETypeOfMODraggedFiles_SecondDeviceActivated.NoMoFiles)
                return null;

            //2) Determine the status of the second MTP device.
            bool ejected = mopInterface.SecondDeviceIsEjected();

            //3) Determine what instance of INavigation pane we will return (NavigationPaneDrop or NavigationPaneDrop_SecondDeviceActivated) and the way in which we will dispose 'currentNavigationPaneDropInstance'
            //   if it is needed to re-create.
            if (ejected)
            {
                // The null test is redundant with the 'is' test but makes the creation branch
                // explicit.
                if (currentNavigationPaneDropInstance == null || !(currentNavigationPaneDropInstance is NavigationPaneDrop))
                {
                    // The old instance is disposed before a new one is made so its adorners do not
                    // stay on screen.
                    DisposeDnDInstanceIfNeeded(currentNavigationPaneDropInstance);

                    NavigationPaneDrop newNavigationDrop = new NavigationPaneDrop(mopInterface, converterTrackCollectionAdder, adornersManager, visualChildsExtractor);
                    newNavigationDrop.SetDraggedFilePaths(moFilePaths, realFilePaths);

                    return newNavigationDrop;
                } //We need a new NavigationPaneDrop. We don't care about the type of dragged files. NavigationPaneDrop handles them!
                else //Don't need to dispose the previous instance if it was the correct type of object
                {
                    // A reused instance still gets the new paths, since every drag can carry
                    // different files.
                    currentNavigationPaneDropInstance.SetDraggedFilePaths(moFilePaths, realFilePaths);

                    return currentNavigationPaneDropInstance;
                }
            }
            else
            {
                if (currentNavigationPaneDropInstance == null || !(currentNavigationPaneDropInstance is NavigationPaneDrop_SecondDeviceActivated))
                {
                    DisposeDnDInstanceIfNeeded(currentNavigationPaneDropInstance);

                    NavigationPaneDrop_SecondDeviceActivated newNavigationDrop = new NavigationPaneDrop_SecondDeviceActivated(mopInterface, converterTrackCollectionAdder, adornersManager, visualChildsExtractor);
                    newNavigationDrop.SetDraggedFilePaths(moFilePaths, realFilePaths);
                    // The second-device handler picks its targets from the file type, so it must
                    // be set before the next PreviewDragEnter.
                    newNavigationDrop.SetTypeOfDraggedFiles(typeOfDragFiles); //Set the type of draggedFiles to the newNavigationDrop.

                    return newNavigationDrop;
                } //We need a new NavigationPaneDrop_SecondDeviceActivated.
                else 
                {
                    // The cast cannot fail here because the else branch is reached only when the
                    // instance is this type.
                    currentNavigationPaneDropInstance.SetDraggedFilePaths(moFilePaths, realFilePaths);
                    (currentNavigationPaneDropInstance as NavigationPaneDrop_SecondDeviceActivated).SetTypeOfDraggedFiles(typeOfDragFiles);

                    return currentNavigationPaneDropInstance;
                }
            }
        }

        /// <summary>
        /// Calls Dispose() to clear the adorners from the AdornerLayer and NULLifies the instance.
        /// </summary>
        private static void DisposeDnDInstanceIfNeeded(INavigationPaneDrop currentNavigationPaneDropInstance)
        {
            if (currentNavigationPaneDropInstance != null)
                currentNavigationPaneDropInstance.Dispose(); //Removes adorners

            // This clears only the local parameter; the caller's reference is unchanged and must
            // be replaced by the returned instance.
            currentNavigationPaneDropInstance = null;
        }
    }
}
