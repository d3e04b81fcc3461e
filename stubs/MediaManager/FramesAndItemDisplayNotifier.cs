// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.Utils
{
    public partial class FramesManager
    {
        public TormeraBase.FFMpeg.VideoFileInfo VideoInfo { get; set; } = new TormeraBase.FFMpeg.VideoFileInfo();
    }
}

namespace TormeraComponents.FileEditor.Video
{
    public partial class SimpleFramesViewer
    {
        public System.Threading.Tasks.Task SetVideoPathAsync(string path)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}

namespace ManagedInterfaces
{
    public partial class BindableObject
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<SolneTor.GlobalItemDisplayDataModel, BindableObject> itemDisplayNotifiers =
            new System.Runtime.CompilerServices.ConditionalWeakTable<SolneTor.GlobalItemDisplayDataModel, BindableObject>();

        /// <summary>
        /// The item display's model is a bindable object in the library. Its stand-in lives in an
        /// assembly below this one, so it cannot derive from it: the cast gives an object that
        /// raises the model's property notifications.
        /// </summary>
        public static explicit operator BindableObject(SolneTor.GlobalItemDisplayDataModel model)
        {
            return itemDisplayNotifiers.GetValue(model, m =>
            {
                var notifier = new BindableObject();
                m.PropertyChanged += (sender, e) => notifier.Notify(e.PropertyName);
                return notifier;
            });
        }
    }
}

namespace BelsaTra.Utils
{
    public partial class ListBoxBehaviors
    {
        public static void SetAutoscroll(System.Windows.DependencyObject listBox, BelsaTra.RSControls.ListBoxBehaviors.Autoscroll autoscroll)
        {
            listBox.SetValue(AutoscrollProperty, autoscroll);
        }
    }
}
