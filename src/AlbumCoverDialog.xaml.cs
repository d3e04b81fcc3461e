/*
 * A modal window for choosing an album cover, either from a list of candidates or by loading an
 * image file, which then applies the choice. ShowDialog first asks
 * MoTabHolder.MoTabBusinessLogic.getAlbumCoverData to fill the view model. If that fails, the
 * window is never shown and null is returned. Picking a list entry and loading a file both go
 * through setCurrentCover, which stores the choice and recolors the border: the normal brush while
 * the cover equals the original, the changed brush otherwise. OK passes the view model's items and
 * chosen cover to setAlbumCover.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using MOP;


namespace CytaRo
{
    /// <summary>
    /// Interaction logic for AlbumCoverDialog.xaml
    /// </summary>
    public partial class AlbumCoverDialog : Window
    {
        /// <summary>
        /// Look of the Current cover. EmptyCover is displayed if no Album Cover is available.
        /// MultiCover is displayed if there are different groups of files having
        /// different album xover groups.
        /// </summary>
        public static readonly DependencyProperty EmptyCoverProperty = DependencyProperty.Register("EmptyCover", typeof(BitmapImage), typeof(Window), new UIPropertyMetadata(null));
        
        /// <summary>
        /// The property is registered with Window as owner, so these static accessors read and
        /// write the value on whatever Window is passed in.
        /// </summary>
        public static void SetEmptyCover(Window dlg, BitmapImage image)
        {
            dlg.SetValue(EmptyCoverProperty, image);
        }

        public static BitmapImage GetEmptyCover(Window dlg)
        {
            return dlg.GetValue(EmptyCoverProperty) as BitmapImage;
        }
        
        public static readonly DependencyProperty MultiCoverProperty = DependencyProperty.Register("MultiCover", typeof(BitmapImage), typeof(Window), new UIPropertyMetadata(null));

        public static void SetMultiCover(Window dlg, BitmapImage image)
        {
            dlg.SetValue(MultiCoverProperty, image);
        }

        public static BitmapImage GetMultiCover(Window dlg)
        {
            return dlg.GetValue(MultiCoverProperty) as BitmapImage;
        }
        
        public static readonly DependencyProperty NormalBorderColorProperty = DependencyProperty.Register("NormalBorderColor", typeof(Brush), typeof(Window), new UIPropertyMetadata(null));

        public static void SetNormalBorderColor(Window dlg, Brush image)
        {
            dlg.SetValue(NormalBorderColorProperty, image);
        }

        public static Brush GetNormalBorderColor(Window dlg)
        {
            return dlg.GetValue(NormalBorderColorProperty) as Brush;
        }
        
        public static readonly DependencyProperty ChangedBorderColorProperty = DependencyProperty.Register("ChangedBorderColor", typeof(Brush), typeof(Window), new UIPropertyMetadata(null));

        public static void SetChangedBorderColor(Window dlg, Brush image)
        {
            dlg.SetValue(ChangedBorderColorProperty, image);
        }

        public static Brush GetChangedBorderColor(Window dlg)
        {
            return dlg.GetValue(ChangedBorderColorProperty) as Brush;
        }


        // Binding support
        private AlbumCoverViewModel viewModel = new AlbumCoverViewModel();
        // ~Binding support


        public AlbumCoverDialog()
        {
            // Handlers are attached only after InitializeComponent, because the named controls do
            // not exist before it runs.
            InitializeComponent();

            DataContext = viewModel;

            btnOK.Click += new RoutedEventHandler(btnOK_Click);
            btnCancel.Click += new RoutedEventHandler(btnCancel_Click);

            listboxAvailableCovers.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(listboxAvailableCovers_SelectionChanged);
            btnLoadCover.Click += new RoutedEventHandler(btnLoadCover_Click);
        }

        private void updateCurrentCoverBorder()
        {
            // Compares the Cover values of the current and original cover. If the chosen brush
            // property was never set, its getter yields null and that null becomes the border
            // brush.
            borderCurrentCover.BorderBrush = (viewModel.CurrentCover.Cover == viewModel.OriginalCover.Cover) ? GetNormalBorderColor(this) : GetChangedBorderColor(this);
        }

        private void setCurrentCover(AlbumCoverInfo coverInfo)
        {
            viewModel.CurrentCover = coverInfo;
            updateCurrentCoverBorder();
        }

        void listboxAvailableCovers_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // SelectionChanged also fires when the selection is cleared, and the null check keeps
            // the current cover in that case.
            if (listboxAvailableCovers.SelectedItem != null)
            {
                AlbumCoverInfo coverInfo = listboxAvailableCovers.SelectedItem as AlbumCoverInfo;
                setCurrentCover(coverInfo);
            }
        }

        void btnLoadCover_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();

            if (dialog.ShowDialog() == true)
            {
                String fileName = dialog.FileName;
                // The image is loaded only to check that the file can be read as an image. Only
                // the file name is kept as the cover, and IgnoreImageCache makes the load read the
                // file again instead of reusing a cached copy.
                BitmapImage image = ImageUtils.GetImageFromFile(fileName, BitmapCreateOptions.IgnoreColorProfile | BitmapCreateOptions.IgnoreImageCache);

                if (image != null)
                {
                    AlbumCoverInfo newCover = new AlbumCoverInfo();
                    newCover.Cover = fileName;
                    viewModel.AvailableCovers.Add(newCover);
                    // Selecting the new entry raises SelectionChanged, whose handler also routes
                    // through setCurrentCover.
                    listboxAvailableCovers.SelectedItem = newCover;

                    setCurrentCover(newCover);
                };
            }
        }

        void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;

            // Setting DialogResult closes the modal window, but the rest of this handler still
            // runs and applies the cover to all items.
            MoTabHolder.MoTabBusinessLogic.setAlbumCover(viewModel.Items, viewModel.CurrentCover.Cover);
        }

        void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }


        /// <summary>
        /// This hides Window.ShowDialog, so it runs only through a reference typed as
        /// AlbumCoverDialog. It returns null when no cover data could be loaded, unlike the
        /// true/false result of a shown dialog.
        /// </summary>
        new public bool? ShowDialog()
        {
            if (!MoTabHolder.MoTabBusinessLogic.getAlbumCoverData(viewModel))
                return null;

            // select the original cover at start
            listboxAvailableCovers.SelectedItem = viewModel.CurrentCover;
            // The border is colored here as well, because the initial selection may not reach
            // setCurrentCover.
            updateCurrentCoverBorder();

            Owner = Application.Current.MainWindow;
            return base.ShowDialog();
        }

    }
}
