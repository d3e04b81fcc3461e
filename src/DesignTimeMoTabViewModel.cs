/*
 * Builds a full tab model for previewing in Blend. It sets up two sample devices, progress models,
 * UI-state flags, view options and filters. Each view's rows are filled from a freshly built
 * design-time list or tree model of the matching view type. Only the Items of those temporary
 * models are kept. Their checkbox settings and selections are not carried over, so checkboxes are
 * set again per view from one shared flag.
 */
using System.Linq;

using MOP;

namespace CytaRo
{
  /// <summary>
  /// For testing DataTemplate from Blend
  /// </summary>
  public class DesignTimeMoTabViewModel : MoTabViewModel
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public DesignTimeMoTabViewModel()
    {
      // Both devices start with the same sample values from their constructor. The second one is
      // changed further down.
      firstDeviceViewModel = new DesignTimeMoDeviceViewModel(true);
      secondDeviceViewModel = new DesignTimeMoDeviceViewModel(false);
      secondDeviceViewModel.updateDeviceMode(true, true);

      progressViewModel = new DesignTimeMoProgresViewModel();
      copyProgressViewModel = new DesignTimeMoCopyProgresViewModel();

      // second device
      secondDeviceViewModel.Text = "Dropbox";
      // These lines overwrite the name, type, icon and fill-state values that the device
      // constructor set, so the two panels look different.
      secondDeviceViewModel.TypeDescription = "Cloud";
      secondDeviceViewModel.IconIndex = 6;

      secondDeviceViewModel.IsFillStateControlVisible = true;
      secondDeviceViewModel.FillStateControlTooltip = "200 free MBytes, 20 needed MBytes";

      // Unlike the first device, this one is marked as lacking space. The preview then shows both
      // fill-state variants.
      secondDeviceViewModel.HasEnoughSpace = false;
      secondDeviceViewModel.UsedSpacePercent = 30;
      secondDeviceViewModel.NeededSpacePercent = 50;    

      // set up UIState
      UIState.MoTab = MoTab.Store;

      UIState.ShowOwnFileList = true;
      UIState.ShowForeignFileList = true;

      UIState.IsAnywhereFeatureEnabled = true;
      UIState.AnywhereStatus = EAnywhereStatus.Connected;

      UIState.IsDevicesTabVisible = true;
      UIState.ShowFilterBar = true;
      UIState.IsCleaningDuplicatesMode = true;


      // set up view options
      ImportExport.ImportExportEnabled = EImportExport.Both;

      ViewOptions.ShowGenresView = false;
      ViewOptions.GroupViewsContent = false;
      ViewOptions.ShowAlbumsImages = false;
      ViewOptions.ArtistsDisplayType = ItemDisplayType.ArtistsAlbumTitle;
      ViewOptions.ShowGenresImages = false;
      ViewOptions.SelectAndCheckMode = false;

      // setup filters
      Filters.ShowTormeraOnlyOption = true;
      Filters.FilterText = "a text";
      // The common filters are created here and then given a back-reference to the owning Filters
      // object. The reference must be set before HideDuplicates is used.
      Filters.MopCommonFilters = new MopCommonFiltersViewModel();
      Filters.MopCommonFilters.Filters = Filters;
      Filters.MopCommonFilters.HideDuplicates = true;
      Filters.CleanDuplicatesShowAllDuplicates = true;
      Filters.CleanDuplicatesShowReviewedFiles = false;

      // set up contents
      InfoFilesStatus = @"10 files selected, 20 files checked";
      CheckedCount = 20;

      // One flag drives the checkbox setting of every view below, so changing it switches them all
      // together.
      bool hasChBs = false;

      // A new design-time model is built for each view only to take its Items. The rest of that
      // temporary model is dropped.
      GenresViewData.Items = new DesignTimeMoListViewModel(MoView.Genres).Items;
      GenresViewData.HasCheckBoxes = hasChBs;

      MaeCategoriesViewData.Items = new DesignTimeMoMaeCategoriesViewModel().Items;
      MaeCategoriesViewData.HasCheckBoxes = hasChBs;

      ArtistsViewData.Items = new DesignTimeMoListViewModel(MoView.Artists).Items;
      ArtistsViewData.HasCheckBoxes = hasChBs;

      AlbumsViewData.Items = new DesignTimeMoListViewModel(MoView.Albums).Items;
      AlbumsViewData.HasCheckBoxes = hasChBs;

      RootDirsViewData.Items = new DesignTimeMoListViewModel(MoView.RootDirs).Items;
      RootDirsViewData.HasCheckBoxes = hasChBs;

      // The sub-directories view takes a tree model rather than a flat list, so its rows have
      // children.
      SubDirsViewData.Items = new DesignTimeMoTreeCtrlViewModel(MoView.SubDirs).Items;
      SubDirsViewData.HasCheckBoxes = hasChBs;

      OwnFilesViewData.Items = new DesignTimeMoListViewModel(MoView.OwnFiles).Items;
      OwnFilesViewData.HasCheckBoxes = hasChBs;

      ForeignFilesViewData.Items = new DesignTimeMoListViewModel(MoView.ForeignFiles).Items;
      ForeignFilesViewData.HasCheckBoxes = hasChBs;

      AllFilesViewData.Items = new DesignTimeMoListViewModel(MoView.AllFiles).Items;
      AllFilesViewData.HasCheckBoxes = hasChBs;

      // The copy-progress sample data is filled into the existing CopyProgress model rather than
      // assigned a new one.
      DesignTimeMoCopyProgresViewModel.init(CopyProgress);
    }
  }
}
