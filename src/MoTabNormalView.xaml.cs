using System.Windows.Controls;
using MOP;

namespace CytaRo
{
	/// <summary>
	/// The music organizer tabs' view (music, media explorer, playlists): the organizer's views show
	/// inside it, and its panels ask it whether it is the music tab.
	/// </summary>
	public partial class MoTabNormalView : UserControl
	{
		IMoTabBusinessLogic businessLogic = null;

		public MoTabNormalView()
		{
			InitializeComponent();
		}

		public bool IsTabMusic { get; private set; }

		public void setBusinessLogic(IMoTabBusinessLogic businessLogic, bool isTabMusic)
		{
			this.businessLogic = businessLogic;
			IsTabMusic = isTabMusic;
		}
	}
}
