namespace CytaRo.MediaManager
{
    using System.Windows;
    using System.Windows.Controls;

    using global::MediaManager.ViewModel;

    /// <summary>
    /// Used to diversify loading of media and non media files.
    /// </summary>
    public class FileBrowserItemTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Gets or sets the template to use when loading files of type of MediaFileVm == media item, mp3, mp4...
        /// </summary>
        public DataTemplate MediaFileTemplate { get; set; }

        /// <summary>
        /// Gets or sets the template to use when loading files of type of OtherFileVm == other item, jpg, gif...
        /// </summary>
        public DataTemplate OtherFileTemplate { get; set; }

        /// <summary>
        /// MediaFileVm is tested first, so a type that matches both cases gets the media template.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            switch (item)
            {
                case MediaFileVm _:
                    return this.MediaFileTemplate;
                case OtherFileVm _:
                    return this.OtherFileTemplate;
            }

            // Items of any other type get the default result of the base class.
            return base.SelectTemplate(item, container);
        }
    }
}
