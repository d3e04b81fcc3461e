/*
 * Templated text field built on EditableTextBase that supplies its default style, style slots for
 * normal, grayed and modified states, an IsSkinned flag and an optional ValidationRule added to
 * every Text binding. After the template is applied it holds the InfoTextBox part and blocks
 * dragging text out of its inner text box, and it swallows double-clicks at the preview stage.
 */
using TormeraComponents;
using BelsaTra.RSControls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CytaRo.MediaManager
{
    public class EditableTextBox : EditableTextBase
    {

        /// <summary>
        /// Points the default style lookup at this type and restates the two-way default for Text
        /// on this type.
        /// </summary>
        static EditableTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(EditableTextBox), new FrameworkPropertyMetadata(typeof(EditableTextBox)));
            TextProperty.OverrideMetadata(typeof(EditableTextBox), new FrameworkPropertyMetadata(default(string?), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        }


        public Style NormalTextBoxStyle
        {
            get { return (Style)GetValue(NormalTextBoxStyleProperty); }
            set { SetValue(NormalTextBoxStyleProperty, value); }
        }
        public static readonly DependencyProperty NormalTextBoxStyleProperty =
            DependencyProperty.Register("NormalTextBoxStyle", typeof(Style), typeof(EditableTextBox));


        public Style GrayedTextBoxStyle
        {
            get { return (Style)GetValue(GrayedTextBoxStyleProperty); }
            set { SetValue(GrayedTextBoxStyleProperty, value); }
        }
        public static readonly DependencyProperty GrayedTextBoxStyleProperty =
            DependencyProperty.Register("GrayedTextBoxStyle", typeof(Style), typeof(EditableTextBox));


        public Style ModifiedTextBoxStyle
        {
            get { return (Style)GetValue(ModifiedTextBoxStyleProperty); }
            set { SetValue(ModifiedTextBoxStyleProperty, value); }
        }
        public static readonly DependencyProperty ModifiedTextBoxStyleProperty =
            DependencyProperty.Register("ModifiedTextBoxStyle", typeof(Style), typeof(EditableTextBox));


        public bool IsSkinned
        {
            get { return (bool)GetValue(IsSkinnedProperty); }
            set { SetValue(IsSkinnedProperty, value); }
        }
        /// <summary>
        /// Defaults to true when not set.
        /// </summary>
        public static readonly DependencyProperty IsSkinnedProperty =
            DependencyProperty.Register("IsSkinned", typeof(bool), typeof(EditableTextBox), new PropertyMetadata(true));


        public System.Windows.Controls.ValidationRule ValidationRule
        {
            get { return (System.Windows.Controls.ValidationRule)GetValue(ValidationRuleProperty); }
            set { SetValue(ValidationRuleProperty, value); }
        }
        /// <summary>
        /// A changed rule rebuilds the Text binding, since the rule is only added while a binding
        /// is set up in OnInitializeTextBinding.
        /// </summary>
        public static readonly DependencyProperty ValidationRuleProperty =
            DependencyProperty.Register("ValidationRule", typeof(System.Windows.Controls.ValidationRule), typeof(EditableTextBox),
                new PropertyMetadata(default(System.Windows.Controls.ValidationRule?), (d, e) => (d as EditableTextBox)?.CreateTextBinding()));

        public WPFInfoTextBox InfoTextBox { get; private set; }

        /// <summary>
        /// If the part is missing or of another type, InfoTextBox keeps its earlier value; the
        /// copying handler cancels only drag-and-drop copies from textBoxNormal, so clipboard
        /// copying still works.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var ribbonTextBox = Template.FindName("InfoTextBox", this) as WPFInfoTextBox;
            if (ribbonTextBox is not null)
            {
                InfoTextBox = ribbonTextBox;
                DataObject.AddCopyingHandler(InfoTextBox.textBoxNormal, (s, e) =>
                {
                    if (e.IsDragDrop)
                    {
                        e.CancelCommand();
                    }
                });
            }
        }

        /// <summary>
        /// NotifyOnValidationError makes a failed rule raise the Validation.Error event on the
        /// bound control.
        /// </summary>
        protected override void OnInitializeTextBinding(Binding binding)
        {
            if (ValidationRule is not null)
            {
                binding.ValidationRules.Add(ValidationRule);
                binding.NotifyOnValidationError = true;
            }
        }
        /// <summary>
        /// Every double-click is marked handled at the preview stage, so later handlers that skip
        /// handled events never see it.
        /// </summary>
        protected override void OnPreviewMouseDoubleClick(System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
    }
}
