/*
 * A test window that passes the artist and title inputs to businessLogic and shows the artist,
 * album and title it returns. Results refresh on construction and on every text change.
 */
using System.Windows;
using System.Windows.Controls;
using Wishlist;

namespace CytaRo
{
    /// <summary>
    /// Interaktionslogik für WishlistTest.xaml
    /// </summary>
    public partial class WishlistTest : Window
    {
        /// <summary>
        /// Null until assigned from outside, so the constructor's first refresh does nothing.
        /// </summary>
        public IWishesTabBusinessLogic businessLogic;

        public WishlistTest()
        {
            InitializeComponent();
            UpdateResult();
        }

        private void inputTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateResult();
        }

        private void UpdateResult()
        {
            // Without business logic, the output labels keep their previous contents.
            if (null == businessLogic)
                return;

            string artist, album, title;
            // Album is only an output; no album input is read.
            this.businessLogic.retrieveWishedTagsForTrack(this.inputArtist.Text, this.inputTitle.Text, out artist, out album, out title);
            this.outputArtist.Content = artist;
            this.outputAlbum.Content = album;
            this.outputTitle.Content = title;
        }
    }
}
