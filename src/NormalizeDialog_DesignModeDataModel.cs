/*
 * Fills the normalize dialog's data model with fixed sample values and takes no input. It sets six
 * normalizable, three normalized and seven skipped files, a volume string of 94.1, and thirteen
 * identical placeholder paths, with the skipped list shown. The counts and the list are set
 * independently of each other.
 */
using System.Collections.Generic;
using BelsaTra.Utils;
using System.Windows;

namespace CytaRo
{
    class NormalizeDialog_DesignModeDataModel : NormalizeDialog.DataModel
    {
        public NormalizeDialog_DesignModeDataModel(): base()
        {
            base.NormalizableFilesCount = 6;
            base.NormalizedFilesCount = 3;
            base.SkippedFilesCount = 7;
            base.NormalizationVolume = "94.1";
            base.SkippedItemsList = new List<string>()
            {
                @"C:\...\SkippedFile.ext",
                @"C:\...\SkippedFile.ext",
                @"C:\...\SkippedFile.ext",
                @"C:\...\SkippedFile.ext",
                @"C:\...\SkippedFile.ext",
                @"C:\...\SkippedFile.ext",
                @"C:\...\SkippedFile.ext",
                @"C:\...\SkippedFile.ext",
                @"C:\...\SkippedFile.ext",
                @"C:\...\SkippedFile.ext",
                @"C:\...\SkippedFile.ext",
                @"C:\...\SkippedFile.ext",
                @"C:\...\SkippedFile.ext",
            };
            base.ShowSkippedItemsList = true;
        }
    }
}
