// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace Utils
{
    public partial class Cie1976Comparison
    {
    }

    public partial class ContextMenuSeparatorHelper
    {

        public static void AutoRemoveSeparators(System.Windows.Controls.ContextMenu menDisplayOptions)
        {
        }
        public static void TrimSeparators(System.Windows.Controls.ItemsControl arg1)
        {
        }
    }

    public partial class HotKey
    {

        public event System.EventHandler<global::Utils.HotKeyEventArgs> HotKeyPressed;

        public HotKey(System.Windows.Input.Key key, System.Windows.Input.ModifierKeys none)
        {
        }
        public HotKey()
        {
        }

        public object Key { get; set; }
    }

    public partial class HotKeyAlreadyRegisteredException : System.Exception
    {
    }

    public partial class HotKeyEventArgs : System.EventArgs
    {
        public global::Utils.HotKey HotKey { get; set; } = new global::Utils.HotKey();
    }

    public partial class HotKeyHost
    {

        public void RemoveHotKey(global::Utils.HotKey hotKey)
        {
        }

        public void AddHotKey(global::Utils.HotKey hotKey)
        {
        }

        public HotKeyHost(System.Windows.Interop.HwndSource arg1)
        {
        }

        public HotKeyHost()
        {
        }
        public void Dispose()
        {
        }
    }

    public partial interface ILoginImpediment
    {
        bool isRetry { get; set; }

        object id { get; set; }

        object password { get; set; }
    }

    public partial class StringToColorUtils
    {

        public static System.Windows.Media.SolidColorBrush StringToBrush(string str, bool arg2)
        {
            return default;
        }
        public static string StringToRGB(string arg1)
        {
            return default;
        }
    }

    public delegate void TextBoxTimerListenerDelegate(string newText);

    public partial class TextBoxTimerNotifier
    {

        /// <summary>Tells the listener each new text of the box (at once: the stand-in has no timer).</summary>
        public TextBoxTimerNotifier(object textBoxNormal, global::Utils.TextBoxTimerListenerDelegate arg2)
        {
            if (textBoxNormal is System.Windows.Controls.TextBox textBox)
                textBox.TextChanged += (s, e) => arg2(textBox.Text);
        }
        public TextBoxTimerNotifier()
        {
        }
    }
}
