/*
 * Defines a lookless WPF control whose whole state is a set of registered dependency properties.
 * These cover display texts and their editable counterparts, checkbox and size flags, and the
 * style, templates and content used for an image and a count area. The class holds no logic, so
 * whatever appears on screen comes from a style or template that binds to these properties.
 */
using System.Windows;
using System.Windows.Controls;
using ManagedInterfaces.EditableItems;

namespace CytaRo.MediaManager
{
	/// <summary>
	/// Derives from Control rather than UserControl, so it has no markup of its own and renders
	/// nothing until a template is applied.
	/// </summary>
	public class FileGroupControl : Control
	{
		/// <summary>
		/// None of the registrations pass metadata, so each property starts at its type default:
		/// null for the string, object, Style and template properties, and false for the two bool
		/// ones.
		/// </summary>
		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register("Text", typeof (string), typeof (FileGroupControl));

		/// <summary>
		/// Typed as IEditableProperty rather than string; the control itself never reads it, so how
		/// it relates to Text is decided by whatever binds both.
		/// </summary>
		public static readonly DependencyProperty EditableTextProperty =
			DependencyProperty.Register("EditableText", typeof (IEditableProperty), typeof (FileGroupControl));

		public static readonly DependencyProperty GrayTextProperty =
			DependencyProperty.Register("GrayText", typeof (string), typeof (FileGroupControl));

		public static readonly DependencyProperty AdditionalTextProperty =
			DependencyProperty.Register("AdditionalText", typeof (string), typeof (FileGroupControl));

		public static readonly DependencyProperty EditableAdditionalTextProperty =
			DependencyProperty.Register("EditableAdditionalText", typeof (IEditableProperty), typeof (FileGroupControl));

		public static readonly DependencyProperty GrayAdditionalTextProperty =
			DependencyProperty.Register("GrayAdditionalText", typeof (string), typeof (FileGroupControl));

		/// <summary>
		/// The name string passed to Register must match the wrapper property name for XAML and
		/// bindings to resolve it.
		/// </summary>
		public static readonly DependencyProperty HasCheckBoxesProperty =
			DependencyProperty.Register("HasCheckBoxes", typeof (bool), typeof (FileGroupControl));

		public static readonly DependencyProperty ImageParentStyleProperty =
			DependencyProperty.Register("ImageParentStyle", typeof(Style), typeof(FileGroupControl));

		public static readonly DependencyProperty ImageTemplateProperty =
			DependencyProperty.Register("ImageTemplate", typeof(ControlTemplate), typeof(FileGroupControl));

		/// <summary>
		/// ImagePath and ImagePlaceholder are typed object, so any value, such as a path string or
		/// an image source, is stored as given, without conversion.
		/// </summary>
		public static readonly DependencyProperty ImagePathProperty =
			DependencyProperty.Register("ImagePath", typeof(object), typeof(FileGroupControl));

		public static readonly DependencyProperty ImagePlaceholderProperty =
			DependencyProperty.Register("ImagePlaceholder", typeof(object), typeof(FileGroupControl));

		public static readonly DependencyProperty CountInfoTemplateProperty =
			DependencyProperty.Register("CountInfoTemplate", typeof(ControlTemplate), typeof(FileGroupControl));

		public static readonly DependencyProperty IsSmallItemProperty =
			DependencyProperty.Register("IsSmallItem", typeof(bool), typeof(FileGroupControl));

		/// <summary>
		/// The wrappers only forward to GetValue and SetValue; bindings and XAML set the dependency
		/// property directly, so code added to these setters would be skipped in those cases.
		/// </summary>
		public string Text
		{
			get { return (string) GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		public IEditableProperty EditableText
		{
			get { return (IEditableProperty) GetValue(EditableTextProperty); }
			set { SetValue(EditableTextProperty, value); }
		}

		public string GrayText
		{
			get { return (string) GetValue(GrayTextProperty); }
			set { SetValue(GrayTextProperty, value); }
		}

		public string AdditionalText
		{
			get { return (string) GetValue(AdditionalTextProperty); }
			set { SetValue(AdditionalTextProperty, value); }
		}

		public IEditableProperty EditableAdditionalText
		{
			get { return (IEditableProperty) GetValue(EditableAdditionalTextProperty); }
			set { SetValue(EditableAdditionalTextProperty, value); }
		}

		public string GrayAdditionalText
		{
			get { return (string) GetValue(GrayAdditionalTextProperty); }
			set { SetValue(GrayAdditionalTextProperty, value); }
		}

		/// <summary>
		/// The cast cannot fail, because the registration limits values to bool and the default is
		/// false.
		/// </summary>
		public bool HasCheckBoxes
		{
			get { return (bool) GetValue(HasCheckBoxesProperty); }
			set { SetValue(HasCheckBoxesProperty, value); }
		}

		public Style ImageParentStyle
		{
			get { return (Style) GetValue(ImageParentStyleProperty); }
			set { SetValue(ImageParentStyleProperty, value); }
		}

		public ControlTemplate ImageTemplate
		{
			get { return (ControlTemplate) GetValue(ImageTemplateProperty); }
			set { SetValue(ImageTemplateProperty, value); }
		}

		/// <summary>
		/// Returns the stored value with no cast, since the property is typed object.
		/// </summary>
		public object ImagePath
		{
			get { return GetValue(ImagePathProperty); }
			set { SetValue(ImagePathProperty, value); }
		}

		public object ImagePlaceholder
		{
			get { return GetValue(ImagePlaceholderProperty); }
			set { SetValue(ImagePlaceholderProperty, value); }
		}

		public ControlTemplate CountInfoTemplate
		{
			get { return (ControlTemplate) GetValue(CountInfoTemplateProperty); }
			set { SetValue(CountInfoTemplateProperty, value); }
		}

		public bool IsSmallItem
		{
			get { return (bool) GetValue(IsSmallItemProperty); }
			set { SetValue(IsSmallItemProperty, value); }
		}
	}
}
