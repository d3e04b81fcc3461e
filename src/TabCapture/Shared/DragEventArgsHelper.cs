/*
 * Reads drag-and-drop payloads from DragEventArgs: one method gathers the data of every available
 * format into a local dictionary, the other returns a single format as a string.
 */
using System.Collections.Generic;
using System.Windows;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Shared
{
    public static class DragEventArgsHelper
    {
        public static void GetAllInformation(DragEventArgs e)
        {
            Dictionary<string, object> cfInformation = new Dictionary<string, object>();
            string[] formats = e.Data.GetFormats();
            foreach (var format in formats)
            {
                if (e.Data.GetDataPresent(format))
                {
                    try
                    {
                        // Reading a format can throw, so each failure is skipped on its own;
                        // TryAdd keeps the first value stored for a format.
                        object ss = e.Data.GetData(format);
                        cfInformation.TryAdd(format, ss);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Returns an empty string when the format is absent, and null when the data is present but
        /// is not a string.
        /// </summary>
        public static string GetData(DragEventArgs e, string format = "Text")
        {
            if (e.Data.GetDataPresent(format))
            {
                return e.Data.GetData(format) as string;
            }
            return string.Empty;
        }
    }
}
