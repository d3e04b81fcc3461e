using System.Windows;
using TormeraComponents;

namespace CytaRo
{
	/// <summary>
	/// The program's help: the kernel opens a help section (helpInvoker, set by the main window);
	/// views carry their section as the attached property Section.
	/// </summary>
	public static class Help
	{
		public static IHelpInvoker helpInvoker = null;

		public static readonly DependencyProperty SectionProperty =
			DependencyProperty.RegisterAttached("Section", typeof(string), typeof(Help), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		public static void SetSection(DependencyObject element, string section)
		{
			element.SetValue(SectionProperty, section);
		}

		public static string GetSection(DependencyObject element)
		{
			return (string)element.GetValue(SectionProperty);
		}

		public static void InvokeHelp(string section)
		{
			helpInvoker?.InvokeHelp(section);
		}
	}
}
