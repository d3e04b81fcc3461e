/*
 * Wraps an inner WPFInfoTextBox named textBox as a reusable field editor and forwards its own
 * dependency properties to it through change callbacks. Styles are bound by resource key: the
 * constructor loads the XAML, then Initialize points the inner box's normal, grayed and
 * alarming-state style slots at the keys held in two protected fields. Subclasses change those
 * keys or adjust the inner TextBoxNormal after the base constructor has run, then call Initialize
 * again so the references follow the new keys. IsModified is mirrored into the inner
 * AlarmingState.
 */
using BelsaTra.RSControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for ItemDisplayTextBox.xaml
    /// </summary>
    public partial class ItemDisplayTextBox : UserControl
    {
        /// <summary>
        /// Resource key for the normal and grayed style slots; subclasses overwrite it in their
        /// constructors before calling Initialize.
        /// </summary>
        protected string styleNormal = "Style_ItemDisplayTextBox";
        /// <summary>
        /// Resource key bound to the inner box's alarming-state style slot, the state that
        /// IsModified sets.
        /// </summary>
        protected string styleModified = "Style_ItemDisplayTextBox_Modified";
        public ItemDisplayTextBox()
        {
            InitializeComponent();
            Initialize();
        }
        public void Initialize()
        {
            // SetResourceReference looks the key up as a dynamic resource, so the style follows
            // later changes to that resource. Calling this again with another key replaces the
            // earlier reference, and the grayed and normal slots share one key.
            textBox.SetResourceReference(WPFInfoTextBox.NormalTextBoxStyleProperty, styleNormal);
            textBox.SetResourceReference(WPFInfoTextBox.AlarmingStateNormalTextBoxStyleProperty, styleModified);
            textBox.SetResourceReference(WPFInfoTextBox.GrayedTextBoxStyleProperty, styleNormal);
        }
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Text.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(ItemDisplayTextBox), new PropertyMetadata(string.Empty));

        public bool IsModified
        {
            get { return (bool)GetValue(IsModifiedProperty); }
            set { SetValue(IsModifiedProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IsModified.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsModifiedProperty =
            DependencyProperty.Register("IsModified", typeof(bool), typeof(ItemDisplayTextBox), new FrameworkPropertyMetadata(false, OnIsModifiedPropertyChanged));

        public Nullable<Visibility> setEditBoxImageVisibility
        {
            get { return (Nullable<Visibility>)GetValue(ItemDisplayTextBox.EditBoxImageVisibility); }
            set { SetValue(ItemDisplayTextBox.EditBoxImageVisibility, value); }
        }

        /// <summary>
        /// Registered under the name setEditBoxImageVisibility, which must match the wrapper
        /// property for XAML and bindings; the type is nullable so that null can mean leave the
        /// picture container alone.
        /// </summary>
        public static readonly DependencyProperty EditBoxImageVisibility =
             DependencyProperty.Register("setEditBoxImageVisibility", typeof(Nullable<Visibility>), typeof(ItemDisplayTextBox), new FrameworkPropertyMetadata(null, OnSetEditBoxImageVisibilityChanged));

        private static void OnSetEditBoxImageVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ItemDisplayTextBox itemDisplayTextBox = d as ItemDisplayTextBox;
            Nullable<Visibility> newVisibility = e.NewValue as Nullable<Visibility>;
            // A null value is ignored, so setting it back to null keeps whatever Visibility the
            // container had last.
            if (newVisibility.HasValue)
            {
                itemDisplayTextBox.editBoxPictureContainer.Visibility = newVisibility.Value;
            }
        }

        public ImageSource EditBoxImageSource
        {
            get { return (ImageSource)GetValue(EditBoxImageSourceProperty); }
            set { SetValue(EditBoxImageSourceProperty, value); }
        }

        public static readonly DependencyProperty EditBoxImageSourceProperty =
            DependencyProperty.Register("EditBoxImageSource", typeof(ImageSource), typeof(ItemDisplayTextBox), new FrameworkPropertyMetadata(null, OnEditBoxImageSourcePropertyChanged));

        private static void OnEditBoxImageSourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ItemDisplayTextBox itemDisplayTextBox = d as ItemDisplayTextBox;
            ImageSource newImageSource = e.NewValue as ImageSource;
            // A null source is ignored, so clearing EditBoxImageSource leaves the previous picture
            // shown.
            if (newImageSource != null)
            {
                itemDisplayTextBox.editBoxPicture.Source = newImageSource;
            }
        }

        private static void OnIsModifiedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback is registered only for ItemDisplayTextBox, so d is this type or a
            // subclass and the cast result is not null.
            ItemDisplayTextBox itemDisplayTextBox = d as ItemDisplayTextBox;
            itemDisplayTextBox.textBox.AlarmingState = itemDisplayTextBox.IsModified;
        }

        public string GrayText
        {
            get { return (string)GetValue(GrayTextProperty); }
            set { SetValue(GrayTextProperty, value); }
        }

        // Using a DependencyProperty as the backing store for GrayText.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty GrayTextProperty =
            DependencyProperty.Register("GrayText", typeof(string), typeof(ItemDisplayTextBox), new FrameworkPropertyMetadata(string.Empty, OnGrayTextPropertyChanged));

        private static void OnGrayTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ItemDisplayTextBox itemDisplayTextBox = d as ItemDisplayTextBox;
            // Copies each new value to the inner box; the default empty string is never copied,
            // since no change fires for it.
            itemDisplayTextBox.textBox.GrayedText = itemDisplayTextBox.GrayText;
        }

        public Style GrayStyle
        {
            get { return (Style)GetValue(GrayStyleProperty); }
            set { SetValue(GrayStyleProperty, value); }
        }

        // Using a DependencyProperty as the backing store for GrayStyle.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty GrayStyleProperty =
            DependencyProperty.Register("GrayStyle", typeof(Style), typeof(ItemDisplayTextBox), new FrameworkPropertyMetadata(null, OnGrayStylePropertyChanged));

        private static void OnGrayStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ItemDisplayTextBox itemDisplayTextBox = d as ItemDisplayTextBox;
            // Pushes the new style, null included, into the inner box's grayed style.
            itemDisplayTextBox.textBox.GrayedTextBoxStyle = itemDisplayTextBox.GrayStyle;
        }
    }

    public class ItemDisplayTextBoxRightAligned : ItemDisplayTextBox
    {
        public ItemDisplayTextBoxRightAligned()
        {
            // The base constructor has already loaded the XAML and bound the default keys; this
            // one right-aligns the inner editor and then calls Initialize again.
            InitializeComponent();
            this.textBox.TextBoxNormal.HorizontalContentAlignment = HorizontalAlignment.Right;
            Initialize();
        }
    }
    public class ItemDisplayTextBoxBig : ItemDisplayTextBox
    {
        public ItemDisplayTextBoxBig()
        {
            // Keys are changed before Initialize so its resource references pick up the big-size
            // styles instead of the defaults bound by the base constructor.
            styleNormal = "Style_ItemDisplayTextBoxBig";
            styleModified = "Style_ItemDisplayTextBoxBig_Modified";
            InitializeComponent();
            Initialize();
        }
    }
    public class ItemDisplayTextBoxBigRightAligned : ItemDisplayTextBox
    {
        public ItemDisplayTextBoxBigRightAligned()
        {
            styleNormal = "Style_ItemDisplayTextBoxBig";
            styleModified = "Style_ItemDisplayTextBoxBig_Modified";
            InitializeComponent();
            // Combines the big styles with the same right alignment used by
            // ItemDisplayTextBoxRightAligned.
            this.textBox.TextBoxNormal.HorizontalContentAlignment = HorizontalAlignment.Right;
            Initialize();
        }
    }
    public class ItemDisplayLyricsTextBox : ItemDisplayTextBox
    {
        public ItemDisplayLyricsTextBox()
        {
            styleNormal = "Style_ItemDisplayLyricsTextBox";
            styleModified = "Style_ItemDisplayLyricsTextBox_Modified";
            InitializeComponent();
            // Configures the inner editor for multi-line text: Enter inserts a line break, long
            // lines wrap, scroll bars appear only when needed, and both the wrapper and the inner
            // box stretch to fill the available height.
            this.textBox.TextBoxNormal.AcceptsReturn = true;
            this.textBox.TextBoxNormal.TextWrapping = TextWrapping.Wrap;
            this.textBox.TextBoxNormal.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            this.textBox.TextBoxNormal.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            this.textBox.VerticalContentAlignment =  VerticalAlignment.Stretch;
            this.textBox.TextBoxNormal.VerticalContentAlignment = VerticalAlignment.Stretch;
            Initialize();
        }
    }
}
