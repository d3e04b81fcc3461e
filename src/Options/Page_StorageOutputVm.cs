/*
 * Backs the storage page's temp folder setting. A folder picker command updates the wrapper. The
 * change handler then writes the path both to CommonConfig and to the global temp base, and
 * refreshes the disk space checker.
 */
using TormeraComponents;
using CytaRo.MediaManager.DeviceConfig;
using ManagedConfig;
using ManagedInterfaces;
using System.Windows.Input;

namespace CytaRo.Options
{
    public class Page_StorageOutputVm : PageBaseVm
    {
        public Page_StorageOutputVm()
        {
            OpenTempFolderCommand = new RelayCommand(OnOpenTempFolder);
        }


        public ResettableValue<string> SelectedTempFolderPath { get; private set; }

        public ICommand OpenTempFolderCommand { get; }
        private void OnOpenTempFolder()
        {
            string oldValue = SelectedTempFolderPath.Value;
            // If the folder browser returns null, the old path is assigned again, so the setting
            // is unchanged.
            SelectedTempFolderPath.Value = FolderBrowserHelper.GetFolderPC(oldValue) ?? oldValue;
        }

        public override void OnLoadSettings()
        {
            SelectedTempFolderPath = new ResettableValue<string>(
                CommonConfig.Instance.TempFolder, TormeraKernelBase.GetDefaultTempFolderPath(), OnSelectedTempFolderPathChanged);
        }

        private void OnSelectedTempFolderPathChanged(string newValue)
        {
            // A null path is ignored and leaves the config and the global temp base untouched.
            if (newValue == null)
                return;

            // The chained assignment stores the same path in CommonConfig.TempFolder and
            // GlobalUtils.TempFolderBase. The disk space checker is then told that its folder list
            // changed.
            BelsaTra.Utils.GlobalUtils.TempFolderBase = CommonConfig.Instance.TempFolder = newValue;
            TormeraKernelBase.Features.updateDiskSpaceCheckerOnFoldersListChange();
        }
    }
}
