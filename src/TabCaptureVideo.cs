/*
 * Creates the tab's normal recording view inside a ScopedTraceNET scope, sets no simple view, and
 * hands the initialisation data to the base setup. A data model passed to SetDataModel goes
 * straight to the normal view.
 */
using System.Windows;
using BelsaTra.BaseServices.DebugUtils;
using Capture;

namespace CytaRo
{
	/// <summary>
	/// Video capture tab over the recording view (TabCaptureVideoNormalView).
	/// </summary>
	internal class TabCaptureVideo : WpfTormeraTab<TabCaptureVideoNormalView, FrameworkElement>
	{
		public TabCaptureVideo(TormeraTabInitializationData initData)
		{
			// The using block disposes the trace scope when construction ends, including when
			// InitCommonViewsSettings throws.
			using (new ScopedTraceNET("TabCaptureVideo"))
			{
				normalView = new TabCaptureVideoNormalView();
				simpleView = null;
				InitCommonViewsSettings(initData, false, null);
			}
		}

		public TabCaptureVideoNormalView NormalView
		{
			get { return normalView; }
		}

		public void SetDataModel(ICaptureDataModel dataModel)
		{
			normalView.SetDataModel(dataModel);
		}
	}
}
