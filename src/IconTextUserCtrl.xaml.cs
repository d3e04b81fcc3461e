using System.Windows;
using System.Windows.Controls;
using BelsaTra.Utils;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for IconTextUserCtrl.xaml
    /// </summary>
    public partial class IconTextUserCtrl : UserControl
    {
     

        public IconTextUserCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// WPF does not call the changed callbacks for default values, so the inner icon and text
        /// keep their XAML state until a property is set.
        /// </summary>
        public ImageList IconImageList
        {
            get { return (ImageList)GetValue(IconImageListProperty); }
            set { SetValue(IconImageListProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IconImageList.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IconImageListProperty =
            DependencyProperty.Register("IconImageList", typeof(ImageList), typeof(IconTextUserCtrl), new PropertyMetadata(default(ImageList), OnIconImageListPropertyChanged));

        /// <summary>
        /// Forwards the list to the inner icon; null is passed through.
        /// </summary>
        private static void OnIconImageListPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            IconTextUserCtrl itctrl = (IconTextUserCtrl)d;
            var d1 = e.NewValue as ImageList;
            itctrl.icon.IconImageList = d1;
        }

        public int? IconIndex
        {
            get { return (int?)GetValue(IconIndexProperty); }
            set { SetValue(IconIndexProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IconIndex.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IconIndexProperty =
            DependencyProperty.Register("IconIndex", typeof(int?), typeof(IconTextUserCtrl), new PropertyMetadata(0, OnIconIndexPropertyChanged));

        /// <summary>
        /// The default 0 is stored as a boxed int, which int? accepts. Null is passed to the icon
        /// state as it is.
        /// </summary>
        private static void OnIconIndexPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            IconTextUserCtrl itctrl = (IconTextUserCtrl)d;
            var d1 = e.NewValue as int?;
            itctrl.icon.State = d1;
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Text.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(IconTextUserCtrl), new PropertyMetadata("", OnTextPropertyChanged));

        /// <summary>
        /// A null Text reaches the TextBlock as null, which shows nothing.
        /// </summary>
        private static void OnTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            IconTextUserCtrl itctrl = (IconTextUserCtrl)d;
            var d1 = e.NewValue as string;
            itctrl.text.Text = d1;
        }

        public double IconWidth
        {
            get { return (double)GetValue(IconWidthProperty); }
            set { SetValue(IconWidthProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IconWidth.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IconWidthProperty =
            DependencyProperty.Register("IconWidth", typeof(double), typeof(IconTextUserCtrl), new PropertyMetadata(30.0, OnIconWidthPropertyChanged));

        /// <summary>
        /// Sets the icon column width in device-independent pixels; the XAML width of 30 matches
        /// the default. GridLength throws for negative, NaN or infinite values.
        /// </summary>
        private static void OnIconWidthPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            IconTextUserCtrl itctrl = (IconTextUserCtrl)d;
            double d1 = (double)e.NewValue;
            itctrl.iconColumn.Width = new GridLength(d1);
        }
    }
}
