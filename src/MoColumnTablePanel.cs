/*
 * Simple list panel whose only change is to always allow horizontal scrolling.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    class MoColumnTablePanel : MoSimpleListPanel
    {
        protected override bool AllowHorizontalScrolling()
        {
            return true;
        }
    }
}
