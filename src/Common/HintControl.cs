/*
 * A centered hint box with a header, icon, text and an optional button, drawn by a theme template.
 * Setting Text copies it into Content, and a click on the template's PART_Button is raised again
 * from this control as the bubbling ButtonClick routed event. TemplateApplied fires after every
 * OnApplyTemplate, so callers can reach Button once it exists.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Common
{
    [TemplatePart(Name = "PART_Button", Type = typeof(Button))]
    public class HintControl : HeaderedContentControl
    {
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty ShowBorderProperty;
        public static readonly DependencyProperty TextProperty;
        public static readonly DependencyProperty ButtonContentProperty;
        public static readonly DependencyProperty IsButtonVisibleProperty;
        public static readonly RoutedEvent ButtonClickEvent;

        static HintControl()
        {
            IconProperty = DependencyProperty.Register("Icon", typeof(object), typeof(HintControl));
            ShowBorderProperty = DependencyProperty.Register("ShowBorder", typeof(bool), typeof(HintControl));
            // Text flows one way into Content: setting Content directly afterwards does not change
            // Text.
            TextProperty = DependencyProperty.Register("Text",typeof(string),typeof(HintControl), new PropertyMetadata(null, (d, e)=> { (d as HintControl).OnTextChanged(); }));
            ButtonContentProperty = DependencyProperty.Register("ButtonContent", typeof(object), typeof(HintControl));
            // The button is visible by default, and ShowBorder defaults to false.
            IsButtonVisibleProperty = DependencyProperty.Register("IsButtonVisible", typeof(bool), typeof(HintControl), new PropertyMetadata(true));
            ButtonClickEvent = EventManager.RegisterRoutedEvent("ButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(HintControl));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(HintControl), new FrameworkPropertyMetadata(typeof(HintControl)));
            // Defaults both alignments to Center instead of the inherited Stretch.
            HorizontalAlignmentProperty.OverrideMetadata(typeof(HintControl), 
               new FrameworkPropertyMetadata(HorizontalAlignment.Center));
            VerticalAlignmentProperty.OverrideMetadata(typeof(HintControl), 
               new FrameworkPropertyMetadata(VerticalAlignment.Center));
        }

        /// <summary>
        /// Null until a template that has a Button named PART_Button is applied.
        /// </summary>
        public Button Button { get; private set; }
        public event EventHandler TemplateApplied;

        public object Icon
        {
            get { return GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public bool ShowBorder
        {
            get { return (bool)GetValue(ShowBorderProperty); }
            set { SetValue(ShowBorderProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        private void OnTextChanged()
        {
            this.Content = Text;
        }


        public object ButtonContent
        {
            get { return GetValue(ButtonContentProperty); }
            set { SetValue(ButtonContentProperty, value); }
        }

        public bool IsButtonVisible
        {
            get { return (bool)GetValue(IsButtonVisibleProperty); }
            set { SetValue(IsButtonVisibleProperty, value); }
        }

        public event RoutedEventHandler ButtonClick
        {
            add { AddHandler(ButtonClickEvent, value); }
            remove { RemoveHandler(ButtonClickEvent, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Looks the part up in the template with this control as the templated parent; a
            // template without the part leaves Button unchanged and adds no click handler.
            var button = this.Template?.FindName("PART_Button", this) as Button;
            if (button != null)
            {
                this.Button = button;
                // RaiseEvent makes this control, not the inner button, the source of the
                // ButtonClick event, and the event then bubbles to ancestors.
                button.Click += (s, e) => { this.RaiseEvent(new RoutedEventArgs(ButtonClickEvent)); };
            }
            // Fires even when no button was found, so listeners should check Button for null.
            TemplateApplied?.Invoke(this, EventArgs.Empty);
        }
    }
}
