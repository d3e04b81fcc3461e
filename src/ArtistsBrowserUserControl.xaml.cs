using System.Windows;
using System.Windows.Controls;

using BelsaTra.ArtistBrowser;
using BelsaTra;
using GalaSoft.MvvmLight.Messaging;
using BelsaTra.Utils;
