/*
 * Code-behind for a user control whose content comes entirely from its markup, which
 * InitializeComponent loads in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using BelsaTra.BaseServices;
using BelsaTra.BaseServices.DebugUtils;
using ManagedInterfaces;
using TormeraComponents;
using MOP;

namespace CytaRo
{
    public partial class MovieTagsPreviewCtrl : UserControl
    {
        public MovieTagsPreviewCtrl()
        {
            InitializeComponent();
        }
    }
}
