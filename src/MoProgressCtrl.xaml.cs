/*
 * Progress panel with a cancel button and a Description dependency property. The change callback
 * copies each new Description into the description text element. Clicking cancel calls
 * onCancelProgressOp on the business logic passed to init.
 */
using System.Windows;
using System.Windows.Controls;
using MOP;

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for MoProgressCtrl.xaml
	/// </summary>
	public partial class MoProgressCtrl : UserControl
	{
		/// <summary>
		/// Null until init runs. The cancel handler depends on init having been called first.
		/// </summary>
		IMopBusinessLogic businessLogic = null;


		#region Description as a Dependency Property

		public static readonly DependencyProperty descriptionProperty = DependencyProperty.Register("Description", typeof(string),
		typeof(MoProgressCtrl), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnDescriptionPropertyChanged)));

		public string Description
		{
			get { return (string)GetValue(descriptionProperty); }
			set { SetValue(descriptionProperty, value); }
		}

		#endregion

		public MoProgressCtrl()
		{
			InitializeComponent();

			btnCancel.Click += btnCancel_Click;
		}

		protected void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			businessLogic.onCancelProgressOp();
		}

		public void init(IMopBusinessLogic businessLogic)
		{
			this.businessLogic = businessLogic;
		}

		private static void OnDescriptionPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			MoProgressCtrl pc = d as MoProgressCtrl;
			if (null == pc) return;

			// A null or non-string value clears the displayed text.
			string description = e.NewValue as string;
			pc.description.Text = description;
		}

	}
}
