// Stand-in for the product's TormeraCapture library: only the members that this program uses.

namespace TormeraCapture.Video
{
    public partial class CaptureVideoSettings
    {
        public static CaptureVideoSettings Instance { get; } = new CaptureVideoSettings();

        public bool ShowWebAddressForWebView2 { get; set; }
    }
}

namespace TormeraCapture.Video.Model.VideoRecording
{
    public partial class Speed
    {
    }

    public enum AutoRecordingMode
    {
        AutostopAfterTime,
    }

    public partial class RecordingResolution
    {
    }
}

namespace TormeraCapture.Video.ViewModel.VideoRecording
{
    public partial class VideoRecordingController
    {
    }
}

namespace ManagedInterfaces
{
    public partial class BindableObject
    {
    }
}

namespace BelsaTra.Utils
{
    public partial class GUIUtils
    {
        public static object GetResource(string key, System.Windows.ResourceDictionary resources = null)
        {
            if (resources != null && resources.Contains(key))
            {
                return resources[key];
            }
            return System.Windows.Application.Current?.TryFindResource(key);
        }
    }

}

namespace ManagedInterfaces
{
    public partial class RelayCommand : System.Windows.Input.ICommand
    {
        private readonly System.Action execute;
        private readonly System.Func<bool> canExecute;

        public RelayCommand()
        {
        }

        public RelayCommand(System.Action execute, System.Func<bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event System.EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => canExecute == null || canExecute();

        public void Execute(object parameter) => execute?.Invoke();

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, System.EventArgs.Empty);
    }

    public partial class RelayCommand<T> : System.Windows.Input.ICommand
    {
        private readonly System.Action<T> execute;
        private readonly System.Func<T, bool> canExecute;

        public RelayCommand()
        {
        }

        public RelayCommand(System.Action<T> execute, System.Func<T, bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event System.EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => canExecute == null || canExecute(parameter is T t ? t : default);

        public void Execute(object parameter) => execute?.Invoke(parameter is T t ? t : default);

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, System.EventArgs.Empty);
    }
}

namespace Capture
{
    public partial class VideoSession : CaptureSession
    {
    }

    public partial class AudioSession : CaptureSession
    {
    }

    public partial class ActiveSession : CaptureSession
    {
    }

    public partial class CapturedItem_Design : CapturedItem
    {
    }

    public partial class AudioDataModel : CommonAudioVideoDataModel
    {
    }
}

namespace Capture
{
    public partial interface ICaptureDataModel
    {
        Capture.ICaptureAudioDataModel AudioDataModel { get; set; }
    }

    public partial interface ICaptureAudioDataModel
    {
        bool CanFilterVisibleItems { get; set; }

        bool IsNormalView { get; set; }

        void SetFilterText(string newText);

        Capture.LinkDescription GetLinkDescription(string searchQuery);

        void JoinItems(System.Collections.Generic.List<Capture.CapturedItem> items);

        Capture.ConfigInfo Config { get; set; }

        object HasVisibleItems { get; set; }
    }
}
