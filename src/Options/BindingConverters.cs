/*
 * Three one-way WPF value converters turn an options page model, or its page type, into the pieces
 * the options view binds to. PageContentConverter builds a new page control for the model's page
 * type and gives it the model's view model as data context. PageToScrollBarVisibilityConverter
 * chooses the scroll bar mode, and MenuIconConverter looks up the menu icon resource. Every
 * ConvertBack throws NotSupportedException, so these converters only work on one-way bindings.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using TormeraComponents;
using BelsaTra.Utils;

namespace CytaRo.Options
{
	public class PageContentConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Starting from a blank FrameworkElement means a value that is not an OptionsPage, or
			// a page type with no case below, still gives an empty element rather than null.
			var page = new FrameworkElement();
			if (value is OptionsPage options)
			{
				// A new page control is built each time the binding converts, so no page instance
				// is reused between conversions.
				switch (options.PageType)
				{
					case OptionsPageTypes.General:
						page = new Page_General();
						break;
					case OptionsPageTypes.AccountLicense:
						page = new Page_AccountLicense();
						break;
					case OptionsPageTypes.UI:
						page = new Page_UserInterface();
						break;
					case OptionsPageTypes.Player:
						page = new Page_Player();
						break;
					case OptionsPageTypes.RadioAndWishes:
						page = new Page_RadioWish();
						break;
					case OptionsPageTypes.MusicServices:
						page = new Page_MusicServices();
						break;
					case OptionsPageTypes.StreamingAudio:
						page = new Page_MusicStreaming();
						break;
					case OptionsPageTypes.StreamingVideo:
						page = new Page_VideoStreaming();
						break;
					case OptionsPageTypes.VideoChannels:
						page = new Page_TelevisionChannels();
						break;
					case OptionsPageTypes.AiImprovers:
						page = new Page_AiImprovers();
						break;
					case OptionsPageTypes.StorageOutput:
						page = new Page_StorageOutput();
						break;
					case OptionsPageTypes.Podcasts:
						page = new Page_Podcasts();
						break;
				}
				// The page's own bindings resolve against ContentVm through this data context. It
				// is set even on the blank element when no case matched.
				page.DataContext = options.ContentVm;
			}
			return page;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The converted page cannot be mapped back to an OptionsPage.
			throw new NotSupportedException();
		}
	}

	public class PageToScrollBarVisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only AccountLicense turns scrolling off. Any other page type, or a value that is not
			// an OptionsPageTypes, falls through to Auto.
			if (value is OptionsPageTypes type)
			{
				if (type == OptionsPageTypes.AccountLicense)
				{
					return ScrollBarVisibility.Disabled;
				}
			}

			return ScrollBarVisibility.Auto;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}

	public class MenuIconConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is OptionsPageTypes type)
			{
				// Each listed page type maps to a named resource through GUIUtils.GetResource. An
				// unlisted type gives null here, and a value that is not the enum gives null at
				// the final return.
				return type switch
				{
					OptionsPageTypes.General => GUIUtils.GetResource("ic_pathGeometry_options"),
					OptionsPageTypes.AccountLicense => GUIUtils.GetResource("ic_pathGeometry_login"),
					OptionsPageTypes.UI => GUIUtils.GetResource("ic_pathGeometry_switchSkin"),
					OptionsPageTypes.Player => GUIUtils.GetResource("ic_pathGeometry_playControls_play"),
					OptionsPageTypes.RadioAndWishes => GUIUtils.GetResource("ic_pathGeometry_radio_main_simulcast_fmStations"),
					OptionsPageTypes.MusicServices => GUIUtils.GetResource("ic_pathGeometry_playControls_playExternally"),
					OptionsPageTypes.StreamingAudio => GUIUtils.GetResource("ic_pathGeometry_tab_save_audio_filled"),
					OptionsPageTypes.StreamingVideo => GUIUtils.GetResource("ic_pathGeometry_tab_save_video_filled"),
					OptionsPageTypes.VideoChannels => GUIUtils.GetResource("ic_pathGeometry_tab_tv"),
					OptionsPageTypes.AiImprovers => GUIUtils.GetResource("ic_pathGeometry_tab_improve"),
					OptionsPageTypes.StorageOutput => GUIUtils.GetResource("ic_pathGeometry_tab_mop_files_filled"),
					OptionsPageTypes.Podcasts => GUIUtils.GetResource("ic_pathGeometry_tab_podcasts_filled"),
					_ => null,
				};
			}
			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
