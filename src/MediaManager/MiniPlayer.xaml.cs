/*
 * Code-behind for MiniPlayer, whose constructor just builds its XAML-defined content.
 */
using System.Windows;

namespace CytaRo.MediaManager
{
	public partial class MiniPlayer : MediaManagerTabBase
	{
		public MiniPlayer()
		{
			InitializeComponent();
		}
	}
}
