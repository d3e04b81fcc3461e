using System.Windows;
using System.Windows.Controls;

using BelsaTra.ArtistBrowser;
using BelsaTra;
using TormeraComponents.ArtistBrowser.ExternalData;
using GalaSoft.MvvmLight.Messaging;
using BelsaTra.Controls;
using BelsaTra.Utils;
