/*
 * Control that only carries an ImprovementJobCollection in its Jobs dependency property, for
 * templates and bindings to read.
 */
using System.Windows;
using System.Windows.Controls;
using ImproveFiles;

namespace CytaRo
{
    public class FileAttributesContainerControl : Control
    {
        public static readonly DependencyProperty JobsProperty =
            DependencyProperty.Register(nameof(Jobs),
                typeof(ImprovementJobCollection),
                typeof(FileAttributesContainerControl));


        public ImprovementJobCollection Jobs
        {
            get => (ImprovementJobCollection)GetValue(JobsProperty);
            set => SetValue(JobsProperty, value);
        }
    }
}
