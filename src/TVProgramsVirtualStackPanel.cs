/*
 * Shows TV program items at the three-line height; all other items get the two-line height.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    class TVProgramsVirtualStackPanel : KetEsHaromSor_VirtualStackPanel
    {
        protected override bool isThreeLinesItem(object o)
        {
            return o is TVPrograms.TVProgramItem;
        }
    }
}
