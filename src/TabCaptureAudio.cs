using System.Windows;
using BelsaTra.BaseServices.DebugUtils;
using Capture;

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
		}
	}
}
