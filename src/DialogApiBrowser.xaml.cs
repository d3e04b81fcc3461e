/*
 * Lets XAML set or bind a WebBrowser's address through an attached string property; each change of
 * the value is turned into a Uri and assigned to the browser's Source.
 */
namespace CytaRo {
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public class DialogApiBrowserHelper {
        public static readonly DependencyProperty WebBrowserSourceProperty = DependencyProperty.RegisterAttached("WebBrowserSource", typeof(string), typeof(DialogApiBrowserHelper), new PropertyMetadata(OnWebBrowserSourceChanged));
        public static string GetWebBrowserSource(DependencyObject obj) {
            return (string)obj.GetValue(WebBrowserSourceProperty);
        }

        public static void SetWebBrowserSource(DependencyObject obj, string value) {
            obj.SetValue(WebBrowserSourceProperty, value);
        }

        /// <summary>
        /// Attaching the property to any element other than a WebBrowser stores the value but
        /// navigates nothing.
        /// </summary>
        private static void OnWebBrowserSourceChanged(DependencyObject o, DependencyPropertyChangedEventArgs args) {
            var browser = o as WebBrowser;
            if (browser == null) {
                return;
            }
            // A null, empty or relative string makes the Uri constructor throw; the exception is
            // swallowed, so the browser keeps its current page.
            try {
                browser.Source = new Uri((string)args.NewValue);
            } catch (Exception) {
            }
        }
    }
}
