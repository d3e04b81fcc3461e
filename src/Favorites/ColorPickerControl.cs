/*
 * Builds all swatches once, in the constructor. There is one 20×20 button per entry of
 * ColorsCollection.Instance, each filled with that entry's FavStyleBrush, placed in a wrap panel
 * at most 200 wide that becomes Content. Entries added to the collection after construction get no
 * swatch, and the event carries only the index, which the handler maps back to a colour.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents.Favorites;

namespace CytaRo.Favorites
{
    /// <summary>
    /// Shows one swatch per colour of the favourites lists (ColorsCollection) and raises
    /// ColorChanged with the index of the swatch clicked.
    /// </summary>
    public class ColorPickerControl : ContentControl
    {
        public class ColorChangedEventArgs : EventArgs
        {
            public ColorChangedEventArgs(int colorIndex)
            {
                ColorIndex = colorIndex;
            }

            public int ColorIndex { get; }
        }

        public event EventHandler<ColorChangedEventArgs> ColorChanged;

        public ColorPickerControl()
        {
            var panel = new WrapPanel { MaxWidth = 200 };
            for (int i = 0; i < ColorsCollection.Instance.Count; i++)
            {
                // Copying i into a local gives each click handler its own index. Capturing the
                // for-loop variable directly would make every swatch report the final count.
                int colorIndex = i;
                var swatch = new Button { Width = 20, Height = 20, Margin = new Thickness(2), Background = ColorsCollection.Instance[i].FavStyleBrush };
                swatch.Click += (s, e) => ColorChanged?.Invoke(this, new ColorChangedEventArgs(colorIndex));
                panel.Children.Add(swatch);
            }
            Content = panel;
        }
    }
}
