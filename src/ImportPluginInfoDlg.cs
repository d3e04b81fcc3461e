using System.Windows;

namespace CytaRo.UserConfirmationDialogs
{
    /// <summary>
    /// The plugin import information dialog's owner: the main window sets itself once it is loaded.
    /// </summary>
    public static class ImportPluginInfoDlg
    {
        public static Window m_Owner = null;
    }
}
