/*
 * A two-slot container whose top and bottom slots each hold at most one element, and the whole
 * grid is shown only while a top element is set. It reports itself to rich panels as a two-line
 * item that is neither header, image nor normal.
 */
namespace CytaRo
{
  using MOP;
  using BelsaTra.Utils;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;

  public partial class ScrollableListBoxItemContainer : UserControl, IRichPanelItem
	{
		public ScrollableListBoxItemContainer()
		{
			InitializeComponent();
		}

		public UIElement TopElement
		{
			get
			{
				// The slot's content is its first UIElement child, or null when empty.
				return ParentOfTopElement.Children.OfType<UIElement>().FirstOrDefault();
			}
			set
			{
				// Assigning the element already present does nothing, so it is not removed and
				// re-added.
				if (TopElement != value)
				{
					if (value != null)
					{
						// Clearing first keeps at most one child in the slot.
						ParentOfTopElement.Children.Clear();
						ParentOfTopElement.Children.Add(value);
						mainGrid.Visibility = Visibility.Visible;
					}
					else
					{
						// Detaches the current element instead of clearing, and hides the grid
						// since there is no top content.
						TopElement.DisconnectFromParent();
						mainGrid.Visibility = Visibility.Collapsed;
					}
				}
			}
		}

		public UIElement BottomElement
		{
			get
			{
				return ParentOfBottomElement.Children.OfType<UIElement>().FirstOrDefault();
			}
			set
			{
				if (BottomElement != value)
				{
					if (value != null)
					{
						ParentOfBottomElement.Children.Clear();
						// Unlike the top slot, changing the bottom element never changes
						// mainGrid's visibility.
						ParentOfBottomElement.Children.Add(value);
					}
					else
						BottomElement.DisconnectFromParent();
				}
			}
		}


		public bool displayOnTwoLines()
		{
			return true;
		}

		public bool isHeaderItem() { return false; }

		public bool isImageItem() { return false; }

		public bool isNormalItem() { return false; }
	}
}
