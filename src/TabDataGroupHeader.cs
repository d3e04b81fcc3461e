/*
 * Represents a non-clickable group header tab in the tab list, with an optional separator line and
 * the given name.
 */
using System.Windows;

using GalaSoft.MvvmLight.Command;

using ManagedInterfaces;
using ActivityFlow;
using BelsaTra.Utils;

namespace CytaRo
{
    public class TabDataGroupHeader : TabData
    {

        public TabDataGroupHeader(bool showLine, string headerName)
        {
            IsGroupHeader = true;
            TabButtonName = headerName;
            ShowGroupSeparatorLine = showLine;
        }
    }
}
