/*
 * User control that shows subtitle text either as plain text in TextBox or, when EnableRichContent
 * is set, as formatted content in RichTextBox. To convert, it writes the HTML into an offscreen
 * WinForms WebBrowser, selects and copies it, and pastes the clipboard into the RichTextBox.
 * ExecAndRestoreClipboard saves and restores the user's clipboard around that round trip. TextBox
 * always receives the text and drives sizing, because the FlowDocument page width is bound to its
 * ActualWidth.
 */
using CytaRo.Converters;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using static System.Windows.Clipboard;
using MessageBox = System.Windows.MessageBox;
using TextAlignment = System.Windows.TextAlignment;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for SubtitleTextBlock.xaml
    /// </summary>
    public partial class SubtitleTextBlock : UserControl
    {
        /// <summary>
        /// Every Text change reruns the whole render in OnTextChanged. EnableRichContent has no
        /// callback, so changing it alone does not re-render until Text changes again.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(nameof(Text), typeof(string), typeof(SubtitleTextBlock), new PropertyMetadata(null, (d, e) => (d as SubtitleTextBlock)?.OnTextChanged()));

        public static readonly DependencyProperty TextAlignmentProperty = DependencyProperty.Register(nameof(TextAlignment), typeof(TextAlignment), typeof(SubtitleTextBlock), new PropertyMetadata(TextAlignment.Left, (d, e) => (d as SubtitleTextBlock)?.OnTextAlignmentChanged()));

        public static readonly DependencyProperty EnableRichContentProperty = DependencyProperty.Register(nameof(EnableRichContent), typeof(bool), typeof(SubtitleTextBlock));

        /// <summary>
        /// One browser instance is reused for every conversion; it is never placed in the visual
        /// tree.
        /// </summary>
        private readonly System.Windows.Forms.WebBrowser webBrowser = new();

        public SubtitleTextBlock()
        {
            InitializeComponent();
            // The rich document's page width tracks the plain TextBox's ActualWidth, passed
            // through MathExpressionConverter with the parameter "+10".
            RichTextBox.Document.SetBinding(FlowDocument.PageWidthProperty, new Binding("ActualWidth") { Source = TextBox, Converter = new MathExpressionConverter(), ConverterParameter = "+10" });
            // With zero padding the rich content starts at the same edge as the plain text.
            RichTextBox.Document.PagePadding = new(0);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public TextAlignment TextAlignment
        {
            get => (TextAlignment)GetValue(TextAlignmentProperty);
            set => SetValue(TextAlignmentProperty, value);
        }

        private void OnTextAlignmentChanged()
        {
            TextBox.TextAlignment = TextAlignment;
            // The box is aligned within its parent to match the text alignment; Justify stretches
            // it, and any other value keeps the current setting.
            TextBox.HorizontalAlignment = TextAlignment switch
            {
                TextAlignment.Left => HorizontalAlignment.Left,
                TextAlignment.Right => HorizontalAlignment.Right,
                TextAlignment.Center => HorizontalAlignment.Center,
                TextAlignment.Justify => HorizontalAlignment.Stretch,
                _ => TextBox.HorizontalAlignment
            };
        }

        public bool EnableRichContent
        {
            get => (bool)GetValue(EnableRichContentProperty);
            set => SetValue(EnableRichContentProperty, value);
        }

        private void OnTextChanged()
        {
            var html = Text;
            TextBox.Text = html;
            // Null or empty text always shows the plain view, whatever EnableRichContent says.
            if (string.IsNullOrEmpty(html))
            {
                TextBox.Visibility = Visibility.Visible;
                RichTextBox.Visibility = Visibility.Collapsed;
                return;
            }
            // Rich rendering needs EnableRichContent plus either fewer than 500 characters or a
            // '<'. For example, an 800-character text without '<' stays plain, while a
            // 20-character text goes rich.
            if (EnableRichContent && (html.Length < 500 || html.Contains('<')))
            {
                // Carriage returns are dropped and the text is split on line feeds, keeping at
                // most 100 lines.
                var lines = html.Replace("\r", "").Split(new[] { '\n' }).Take(100).ToList(); // Limit number of lines to avoid long freezes or crashes.
                // A count of exactly 100 means the input may have been cut, so an ellipsis line
                // with blanks around it is appended. A 250-line text becomes 103 entries; a text
                // of exactly 100 lines also gets the ellipsis.
                if (lines.Count == 100)
                {
                    lines.Add("");
                    lines.Add(". . .");
                    lines.Add("");
                }
                // Joining with <br> keeps the line breaks once the text is rendered as HTML.
                html = string.Join("<br>", lines);
                var richTextBox = RichTextBox;
                richTextBox.Document.FontFamily = TextBox.FontFamily;
                richTextBox.Document.FontSize = TextBox.FontSize;
                richTextBox.Document.TextAlignment = TextAlignment;
                // Navigating away and then to about:blank resets the browser so the next Write
                // starts from an empty document.
                webBrowser.Navigate((Uri)null);
                webBrowser.Navigate("about:blank");
                ExecAndRestoreClipboard(() =>
                {
                    // If the browser has no document yet, the copy and paste are skipped and
                    // RichTextBox keeps its earlier content.
                    if (webBrowser.Document == null)
                    {
                        return;
                    }
                    webBrowser.Document.Write(html);
                    webBrowser.Document.ExecCommand("SelectAll", false, null);
                    webBrowser.Document.ExecCommand("Copy", false, null);
                    // Selecting everything first makes the paste replace the previous content
                    // instead of appending to it.
                    richTextBox.SelectAll();
                    richTextBox.Paste();
                    // With at most four source lines, the TextBox font is forced over the pasted
                    // formatting. TextBox then gets the rendered plain text, so its width, and
                    // with it the page width, matches what is shown.
                    if (lines.Count < 5)
                    {
                        var range = new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);
                        range.ApplyPropertyValue(TextElement.FontFamilyProperty, TextBox.FontFamily);
                        range.ApplyPropertyValue(TextElement.FontSizeProperty, TextBox.FontSize);
                        TextBox.Text = range.Text.Trim();
                    }
                });
                // Hidden rather than Collapsed keeps TextBox in layout, so its ActualWidth still
                // feeds the page-width binding.
                TextBox.Visibility = System.Windows.Visibility.Hidden;
                RichTextBox.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                TextBox.Visibility = System.Windows.Visibility.Visible;
                RichTextBox.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Snapshots every clipboard format, runs the action, then rebuilds a DataObject from the
        /// snapshot and puts it back on the clipboard. If the clipboard has no data object, it
        /// returns before running the action, so no rich content is pasted.
        /// </summary>
        private static void ExecAndRestoreClipboard(Action action)
        {
            try
            {
                var clipboardData = new Dictionary<string, object>();
                var dataObject = GetDataObject();
                if (dataObject == null)
                {
                    return;
                }
                // Passing false lists only the formats actually stored, not ones that could be
                // converted from them.
                var formats = dataObject.GetFormats(false);
                foreach (var format in formats)
                {
                    try
                    {
                        // A format that cannot be read is logged and skipped, and so is not
                        // restored afterwards.
                        clipboardData.Add(format, dataObject.GetData(format, false));
                    }
                    catch (Exception exc)
                    {
                        Logger.Instance().WriteLog(LogLevels.WARNING, $"SubtitleSearchViewer.ExecAndRestoreClipboard: Cannot backup clipboard data '{format}'\n{exc.GetExceptionMessage(true)}");
                    }
                }
                // The restore runs in finally, so the user's clipboard comes back even when the
                // action throws. That exception then reaches the outer catch.
                try
                {
                    action();
                }
                finally
                {
                    dataObject = new DataObject();
                    foreach (var format in formats)
                    {
                        try
                        {
                            if (clipboardData.TryGetValue(format, out var val))
                            {
                                dataObject.SetData(format, val);
                            }
                        }
                        catch (Exception exc)
                        {
                            Logger.Instance().WriteLog(LogLevels.WARNING, $"SubtitleSearchViewer.ExecAndRestoreClipboard: Cannot restore clipboard data '{format}'\n{exc.GetExceptionMessage(true)}");
                        }
                    }
                    SetDataObject(dataObject);
                }
            }
            catch (Exception exc)
            {
                // Failures are logged and never rethrown, so OnTextChanged still goes on to switch
                // the visibility of the two views.
                Logger.Instance().WriteLog(LogLevels.ERROR, $"SubtitleSearchViewer.ExecAndRestoreClipboard:\n{exc.GetExceptionMessage(true)}");
            }
        }
    }
}
