/*
 * Abstract base for capture toolbar view models: subclasses supply audio and video data models and
 * a domain recognizer, and implement UpdateToolBar.
 */
using CytaRo.TabCapture.Shared.ViewModel;
using Capture;
using ManagedInterfaces;
using System.Windows;

namespace CytaRo.TabCapture.Shared.ViewModel
{
	public abstract class CaptureToolBarViewModel : BindableObject
	{
		public abstract ICaptureAudioDataModel AudioDataModel { get; }
		public abstract ICaptureVideoDataModel VideoDataModel { get; }
		public abstract IDomainRecognizer DomainRecognizer { get; }

		protected CaptureToolBarViewModel()
		{
		}

		public abstract void UpdateToolBar();
	}
}
