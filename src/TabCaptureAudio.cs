using System.ComponentModel;
using System.Windows;
using BelsaTra.BaseServices.DebugUtils;
using Capture;
using CytaRo.TabCapture.Audio.ViewModel;

namespace CytaRo
{
	/// <summary>
	/// Audio capture tab: a normal and a simple view over the same capture data model.
	/// </summary>
	internal class TabCaptureAudio : WpfTormeraTab<TabCaptureAudioNormalView, TabCaptureAudioSimpleView>
	{
		public TabCaptureAudio(TormeraTabInitializationData initData)
		{
			using (new ScopedTraceNET("TabCaptureAudio"))
			{
				normalView = new TabCaptureAudioNormalView();
				simpleView = new TabCaptureAudioSimpleView();
				InitCommonViewsSettings(initData, false, null);
			}
		}

		/// <summary>
		/// Must be called before the tab is shown: both views use the data model without a null check.
		/// </summary>
		public void SetDataModel(ICaptureDataModel dataModel)
		{
			normalView.SetDataModel(dataModel);
			simpleView.SetDataModel(dataModel);

			// The header, internal recording and drag-and-drop panels take it as their DataContext.
			normalView.captureAudioView.DataContext = new CaptureAudioBaseViewModel(dataModel);

			// The views leave and return to the normal view through the model's IsNormalView; the tab shows the one it names.
			if (dataModel.AudioDataModel is INotifyPropertyChanged audioDataModel)
			{
				audioDataModel.PropertyChanged += (sender, e) =>
				{
					if (e.PropertyName == nameof(ICaptureAudioDataModel.IsNormalView))
					{
						bool isNormalView = dataModel.AudioDataModel.IsNormalView;
						normalView.Visibility = isNormalView ? Visibility.Visible : Visibility.Collapsed;
						simpleView.Visibility = isNormalView ? Visibility.Collapsed : Visibility.Visible;
					}
				};
			}
		}
	}
}
