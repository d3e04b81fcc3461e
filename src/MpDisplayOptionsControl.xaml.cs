using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Display options of a playlist view; its DataContext is the CurrentPlaylistDataModel. The
    /// button switches between the plain and the rich (with covers) view through the logic.
    /// </summary>
    public partial class MpDisplayOptionsControl : UserControl
    {
        MOP.IMiniPlayerBusinessLogic bussinessLogic;

        public MpDisplayOptionsControl()
        {
            InitializeComponent();
        }

        public void setMiniPlayerBusinessLogic(MOP.IMiniPlayerBusinessLogic bussinessLogic)
        {
            this.bussinessLogic = bussinessLogic;
        }

        void buttonRichView_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is MOP.CurrentPlaylistDataModel model)
            {
                model.IsRichView = !model.IsRichView;
                bussinessLogic?.onButtonClicked(model, MOP.MiniPlayerButtons.ToggleRichView);
            }
        }
    }
}
