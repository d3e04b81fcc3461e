using System.Windows;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using Utils;

namespace CytaRo
{
	/// <summary>
	/// Shows what keeps the kernel's queue from going on (an impediment, e.g. a login a site asks for)
	/// and hands the user's answer back to the queue. The main window polls it with onImpedimentsTimer;
	/// the queue data model is the DataContext.
	/// </summary>
	public partial class ImpedimentsWindow : WPFWindow
	{
		public ImpedimentsWindow(Window owner)
		{
			InitializeComponent();
			Owner = owner;
		}

		IImpedimentQueueDataModel QueueDataModel
		{
			get { return DataContext as IImpedimentQueueDataModel; }
		}

		/// <summary>
		/// Shows the queue's current login impediment, or hides the window when there is none.
		/// </summary>
		public void onImpedimentsTimer()
		{
			ILoginImpediment impediment = QueueDataModel?.CurrentImpediment as ILoginImpediment;
			if (impediment == null)
			{
				impedimentHost.Content = null;
				Hide();
				return;
			}

			if ((impedimentHost.Content as FrameworkElement)?.DataContext != impediment)
			{
				impedimentHost.Content = new LoginImpedimentUserControl(this) { DataContext = impediment };
			}
			if (!IsVisible)
				Show();
		}

		public void ImpedimentSubmit(object id)
		{
			QueueDataModel.SubmitImpediment(id);
			onImpedimentsTimer();
		}

		public void ImpedimentCancel(object id)
		{
			QueueDataModel.CancelImpediment(id);
			onImpedimentsTimer();
		}
	}
}
