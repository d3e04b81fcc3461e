/*
 * A bindable holder for one tab's button name, resource type and description flag. The flag
 * defaults to false.
 */
using TormeraComponents;
using SolneTor;
using ManagedInterfaces;
using BelsaTra.Utils;
using System.Windows;

namespace CytaRo.EncodingProfiles
{
    internal class _TabData : BindableObject
    {
        public bool ShowGroupDescription { get; set; } = false;
        public string _TabButtonName { get; set; }
        public TabResNames _TabButtonResourceType { get; set; }
    }
}
