using System.Collections;
using System.Windows;
using System.Windows.Controls;
using BelsaTra.RSControls;

namespace CytaRo
{
    /// <summary>
    /// The overview's list of one group (tracks, albums or playlists). It shows GroupSource, keeps
    /// the bound SelectedItems collection in step with its own selection, and makes room below
    /// itself for the content of an expanded tile.
    /// </summary>
    public class ExpandableListbox : WPFListBox
    {
        public static readonly DependencyProperty GroupSourceProperty =
            DependencyProperty.Register("GroupSource", typeof(IEnumerable), typeof(ExpandableListbox),
                new PropertyMetadata(null, (d, e) => ((ExpandableListbox)d).ItemsSource = (IEnumerable)e.NewValue));

        public IEnumerable GroupSource
        {
            get { return (IEnumerable)GetValue(GroupSourceProperty); }
            set { SetValue(GroupSourceProperty, value); }
        }

        public static new readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.Register("SelectedItems", typeof(IList), typeof(ExpandableListbox));

        public new IList SelectedItems
        {
            get { return (IList)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }

        public static readonly DependencyProperty ScaleContentProperty =
            DependencyProperty.Register("ScaleContent", typeof(bool), typeof(ExpandableListbox), new PropertyMetadata(true));

        public bool ScaleContent
        {
            get { return (bool)GetValue(ScaleContentProperty); }
            set { SetValue(ScaleContentProperty, value); }
        }

        public static readonly DependencyProperty ShowHeaderAndArrowProperty =
            DependencyProperty.Register("ShowHeaderAndArrow", typeof(bool), typeof(ExpandableListbox), new PropertyMetadata(true));

        public bool ShowHeaderAndArrow
        {
            get { return (bool)GetValue(ShowHeaderAndArrowProperty); }
            set { SetValue(ShowHeaderAndArrowProperty, value); }
        }

        public static readonly DependencyProperty AddCoversMarginProperty =
            DependencyProperty.Register("AddCoversMargin", typeof(Thickness), typeof(ExpandableListbox));

        public Thickness AddCoversMargin
        {
            get { return (Thickness)GetValue(AddCoversMarginProperty); }
            set { SetValue(AddCoversMarginProperty, value); }
        }

        private Thickness? baseMargin;

        /// <summary>
        /// Grows the bottom margin by the height of the expanded tile's content, so the groups
        /// below move down instead of being covered. A height of 0 gives the original margin back.
        /// </summary>
        public void RecalculateMargins(double expandedContentHeight)
        {
            var m = baseMargin ?? (baseMargin = Margin).Value;
            Margin = new Thickness(m.Left, m.Top, m.Right, m.Bottom + expandedContentHeight);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);

            var target = SelectedItems;
            if (target == null || target.IsReadOnly)
                return;

            foreach (var item in e.RemovedItems)
                target.Remove(item);

            foreach (var item in e.AddedItems)
                if (!target.Contains(item))
                    target.Add(item);
        }
    }
}
