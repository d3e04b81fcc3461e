/*
 * This user control shows a FileError next to a command menu. When the menu loads, it hides the
 * control, shows it as is, or adds an expanded info panel, depending on how many errors there are.
 * The dismiss item clears all errors on the bound FileError.
 */
using System.Windows;
using System.Windows.Controls;
using MediaManager;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;

namespace CytaRo
{
    public partial class FileErrorWithCommandMenu : UserControl
    {
        /// <summary>
        /// The property is registered under the name "FileError" to match the CLR wrapper, even
        /// though the field is named FileErrorCollectionProperty.
        /// </summary>
        public static readonly DependencyProperty FileErrorCollectionProperty = DependencyProperty.Register(nameof(FileError), typeof(FileError), typeof(FileErrorWithCommandMenu));

        public FileErrorWithCommandMenu()
        {
            InitializeComponent();
        }

        public FileError FileError
        {
            get { return (FileError)GetValue(FileErrorCollectionProperty); }
            set { SetValue(FileErrorCollectionProperty, value); }
        }

        private void DismissIssueItem_Click(object sender, RoutedEventArgs e)
        {
            FileError?.DismissAllErrors();
        }


        private void CommandMenu_Loaded(object sender, RoutedEventArgs e)
        {
            // The info is computed once, on load. Later changes to FileError do not refresh it.
            UpdateItemInfo();
        }

        private void UpdateItemInfo()
        {
            object contentExpanded = null;
            FileError error = FileError;

            // A null or empty FileError gives 0, which collapses the whole control. A count of 1
            // adds no expanded content. A count of 3, for example, builds a ContentControl that
            // uses the full collection template.
            switch (error?.Count ?? 0)
            {
                case 0:
                    Visibility = Visibility.Collapsed;
                    break;
                case 1:
                    break;
                default:
                    contentExpanded = new ContentControl
                    {
                        MaxWidth = 170,
                        Content = error,
                        ContentTemplate = GUIUtils.GetResource("Template_FileErrorCollection_Full", null) as DataTemplate
                    };
                    break;
            }

            CommandMenu.ItemInfo = contentExpanded;

            // The icon comes from the error's Type and is null when there is no error.
            DismissIssueItem.Icon = error?.Type;
        }

    }
}
