/*
 * Sets up and starts a mass ripping job from a dialog whose controls are bound to a
 * MassRippingDataModel and its parallel-limit and job-limit sub-models. The constructor wires the
 * bindings and copies the ripping title into the model only while automatic ripping is idle.
 * Changing the job type shows or hides the second value combo box. The OK handler applies limits,
 * starts automatic ripping if it is not running yet (closing at once if that start fails), and
 * then starts or stops the job limit from the current combo selections.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;
using TormeraComponents.AutoRipContext;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for DlgMassRippingJob.xaml
    /// </summary>
    public partial class DlgMassRippingJob : BelsaTra.RSControls.WPFWindow
    {
        /// <summary>
        /// Supplies the rip manager, limitation logic and job-limit logic that the OK and
        /// server-limit handlers call into.
        /// </summary>
        private RTBusinessLogic radioBusinessLogic;

        private MassRippingDataModel dataModel = null;

        public DlgMassRippingJob(RTBusinessLogic bs, MassRippingDataModel dt)
        {
            InitializeComponent();

            // bind to main window for now
            this.Owner = Application.Current.MainWindow;

            this.radioBusinessLogic = bs;

            this.dataModel = dt;
            this.DataContext = dataModel;

            // The two limit combo boxes take their own DataContext, so their bindings resolve
            // against the parallel-limit sub-model rather than the whole dialog model.
            this.cmb_LimitTo_Type.DataContext = dataModel.ParallelLimitDataModel;
            this.cmb_LimitTo_Value.DataContext = dataModel.ParallelLimitDataModel;

            this.cmb_finishAfterJobType.DataContext = dataModel.JobLimitDataModel;
            this.cmb_finishAfterJobValue.DataContext = dataModel.JobLimitDataModel;
            this.cmb_finishAfterJob_Value2.DataContext = dataModel.JobLimitDataModel;

            // if the mass ripping job is runnign already only the _CurrentRippingViewTitle is valid
            if (bs.RipManager.IsAutomaticRunning == false)
            {
                // While a run is active the existing CurrentRippingViewTitle is kept, and only an
                // idle start takes the title from the business data model.
                dataModel.CurrentRippingViewTitle = ((radioBusinessLogic.DataModel as RTDataModel).MassRippingTitle);
            }
        }

        /// <summary>
        /// Singal when cmb_finishAfterJobType  changed. We have to check if we have to change the visibility of cmb_finishAfterJob_Val2
        /// </summary>
        void On_finishAfterJobType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            JobItemType jobtype = (JobItemType)cmb_finishAfterJobType.SelectedItem;

            // Only the Limit_Title job type uses a second value. Hidden, unlike Collapsed, keeps
            // the combo box's layout space, so the other controls do not shift.
            this.cmb_finishAfterJob_Value2.Visibility = (JobLimit.eJobType.Limit_Title == jobtype.JobType) ? Visibility.Visible : Visibility.Hidden;
        }

        void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // Limits are committed before the automatic start below, whether or not a run is
            // already active.
            radioBusinessLogic.LimitationBusinessLogic.UpdateLimits();

            if (radioBusinessLogic.RipManager.IsAutomaticRunning == false)
            {
                // If the start fails, the dialog closes without switching the start/stop button
                // and without touching the job limit.
                if (radioBusinessLogic.StartAutomatic() == false)
                {
                    this.Close();
                    return;
                }

                (this.radioBusinessLogic.DataModel as RTDataModel).SetStartStopButtonState_to_Stop();
            }

            if (dataModel.IsJobLimit == true)
            {
                // Example: the running job has the same type and both values as the combo boxes,
                // so no call is made. If any one of the three differs, StartJobLimit gets the new
                // selection. With no running job, StartJobLimit is always called.
                bool needfurtherhandling = false;

                // get new job data parameter
                JobItemType jobtype = (JobItemType)cmb_finishAfterJobType.SelectedItem;
                JobItemData jobnewdata1 = (JobItemData)cmb_finishAfterJobValue.SelectedItem;
                // This can be read even when the second combo box is hidden, and it is still
                // passed to StartJobLimit.
                JobItemData jobnewdata2 = (JobItemData)cmb_finishAfterJob_Value2.SelectedItem;

                // handling if job is runnign already
                if (dataModel.JobLimitDataModel.IsJobRunning == true)
                {
                    // if the new job type and job data differs from the running one allow the change
                    if (jobtype != dataModel.JobLimitDataModel.RunningJob.JobType ||
                        jobnewdata1 != dataModel.JobLimitDataModel.RunningJob.JobData1 ||
                        jobnewdata2 != dataModel.JobLimitDataModel.RunningJob.JobData2)
                    {
                        needfurtherhandling = true;
                    }
                }
                else
                {
                    needfurtherhandling = true;
                }

                if (needfurtherhandling == true)
                {
                    (radioBusinessLogic.JobLimitBusinessLogic as JobLimitBusinessLogicCSS).StartJobLimit(jobtype, jobnewdata1, jobnewdata2);
                }
            }
            else
            {
                (radioBusinessLogic.JobLimitBusinessLogic as JobLimitBusinessLogicCSS).StopJobLimit();
            }

            this.Close();
        }

        private void OnCheckUnLimitedJob(object sender, RoutedEventArgs e)
        {
        }

        private void OnCheckLimitedJob(object sender, RoutedEventArgs e)
        {
        }

        private void OnCheckUnLimitedServers(object sender, RoutedEventArgs e)
        {
            // When the business logic forbids the no-limit type, the routed event is marked
            // handled so later handlers on its route skip it.
            if (radioBusinessLogic.LimitationBusinessLogic.CheckIfNOLimitTypeAllowed() == false)
            {
                e.Handled = true;
            }
        }

        private void OnCheckLimitedServers(object sender, RoutedEventArgs e)
        {
        }
    }
}
