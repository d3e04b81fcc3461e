/*
 * Selects an icon template for a tab value: the wishes, save-music, save-video and convert tabs
 * each map to their own template property. Other tabs and non-tab items get null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ManagedInterfaces;

namespace CytaRo
{
	public class GlobalTabItemIconDataTemplateSelector : DataTemplateSelector
	{
		public DataTemplate WishesIconDataTemplate { get; set; }

		public DataTemplate SaveMusicIconDataTemplate { get; set; }

		public DataTemplate SaveVideoIconDataTemplate { get; set; }

		public DataTemplate ConvertIconDataTemplate { get; set; }

		public override DataTemplate SelectTemplate(Object item, DependencyObject container)
		{
			// The item must be a boxed TormeraTabViews value itself, not an object that holds one.
			if (item is TormeraTabViews) {
				switch ((TormeraTabViews)item) {
					case TormeraTabViews.MyWishes: return WishesIconDataTemplate;
					case TormeraTabViews.SaveMusic: return SaveMusicIconDataTemplate;
					case TormeraTabViews.SaveVideo: return SaveVideoIconDataTemplate;
					case TormeraTabViews.StreamConvert: return ConvertIconDataTemplate;
					default: return null;
				}
			}

			return null;
		}
	}
}
