/*
 * Artist item that carries an artist command menu as an overlay. The overlay sits at the bottom
 * right, pushed below the item by the menu's height, and is attached when the item gains a visual
 * parent and cleared when it leaves one.
 */
using TormeraComponents;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Input;

namespace CytaRo.MusicUniverse
{
	public class MusicUniverse_Artist : MusicUniverseItem
	{
		private CommandMenuMusicArtists commandMenu;

		public MusicUniverse_Artist(MusicUniverseArtistItemData dataModel, CommandMenuMusicArtists commandMenu) : base(dataModel)
		{
			// The handler, despite its name, runs on MouseLeave and sets the zoom cursor.
			MouseLeave += MusicUniverse_MouseEnter;
			this.commandMenu = commandMenu;
			OverlayHelper.SetHorizontalAlignment(this, HorizontalAlignment.Right);
			OverlayHelper.SetVerticalAlignment(this, VerticalAlignment.Bottom);
			// A negative bottom margin equal to the menu height places the menu just below the
			// item.
			OverlayHelper.SetMargin(this, new Thickness(0,0,0,-commandMenu.Height));
		}

		private void MusicUniverse_MouseEnter(object sender, MouseEventArgs e)
		{
			CursorUtils.ChangeCursor(this, RSCursors.ZOOM);
		}

		static MusicUniverse_Artist()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(MusicUniverse_Artist), new FrameworkPropertyMetadata(typeof(MusicUniverse_Artist)));
		}

		protected override void OnVisualParentChanged(DependencyObject oldParent)
		{
			base.OnVisualParentChanged(oldParent);
			// A non-null old parent means the item left or changed parent, so the overlay is
			// cleared; a null one means it was just added.
			if (oldParent != null)
				OverlayHelper.SetOverlayCommandMenu(this, null);
			else
				OverlayHelper.SetOverlayCommandMenu(this, commandMenu);
		}
	}
}
