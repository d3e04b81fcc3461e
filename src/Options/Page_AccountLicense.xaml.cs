/*
 * Account and license options page. Two template selectors choose between logged-in and logged-out
 * layouts, and between a single-license and a multi-license layout. The page's code-behind passes
 * mouse-wheel scrolling from the license list up to the parent and opens the old-licenses popup.
 * The view model holds the user name and the license lists and offers commands to remove a
 * license, enter a license, and sign in, out or up. It reloads itself whenever the session
 * changes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using TormeraComponents;
using TormeraComponents.DebuggingTool;
using TormeraComponents.TaskDialogs;

using ManagedInterfaces;

using BelsaTra.Utils;
using TaskDialogInterop;
using TaskDialog = TormeraComponents.TaskDialogs.TaskDialog;

namespace CytaRo.Options
{
  /// <summary>
  /// Any non-empty string counts as logged in. Null, an empty string or a non-string item gives the
  /// logged-out template.
  /// </summary>
  public class AccountTemplateSelector : DataTemplateSelector
  {
    public DataTemplate LoggedOutTemplate { get; set; }
    public DataTemplate LoggedInTemplate { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
      if (item is string str && !string.IsNullOrEmpty(str))
      {
        return LoggedInTemplate;
      }
      else
      {
        return LoggedOutTemplate;
      }
    }
  }

  public class LicenseTemplateSelector : DataTemplateSelector
  {
    public DataTemplate OneLicenseTemplate { get; set; }
    public DataTemplate MultipleLicenseTemplate { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
      // The as-cast gives null when the item is not a List<LicenseGUIData>.
      List<LicenseGUIData> licenses = item as List<LicenseGUIData>;

      // Example: 2 licenses give the multiple template. Null, 0 or 1 license give the single one.
      if (licenses != null && licenses.Count > 1)
      {
        return MultipleLicenseTemplate;
      }
      else
      {
        return OneLicenseTemplate;
      }
    }
  }

  // Interaction logic for Page_AccountLicense.xaml
  public partial class Page_AccountLicense : PageBase
  {
    public Page_AccountLicense()
    {
      InitializeComponent();
    }

    /// <summary>
    /// This is kind of hacky solution, but otherwise the WA Listbox will be insisting it has first dibs on w/e input 
    /// gets routed over its children.
    /// https://stackoverflow.com/questions/150037/how-can-i-propagate-mouse-wheel-scroll-events-to-the-parent-listbox
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void multilLicenseList_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
      // The original event is marked handled, and a copy is raised on the ListBox's parent so the
      // enclosing scroller receives the wheel. The Handled check skips events that were already
      // consumed.
      if (sender is ListBox && !e.Handled)
      {
        e.Handled = true;
        var mireArgs = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta) { RoutedEvent = MouseWheelEvent, Source = sender };
        (((ListBox)sender).Parent as UIElement).RaiseEvent(mireArgs);
      }
    }

    private void ShowOtherLicenses_Click(object sender, RoutedEventArgs e)
    {
      // Opens the popup that lists the licenses held in OldLicenses.
      otherLicensesPopup.IsOpen = true;
    }
  }

  /// <summary>
  /// The VM for Page_AccountLicense, which deals with both CreateAccountDialog and its LoginDialog counterpart
  /// </summary>
  public class Page_AccountLicenseVm : PageBaseVm
  {
    /// <summary>
    /// Static, so it is shared by every instance. It is handed to the login and account dialogs,
    /// and sign-out calls it directly.
    /// </summary>
    public static ITormeraLoginManager? tormeraLoginManager;

    private List<TormeraComponents.LicenseGUIData>? licenses;

    private LicenseGUIData? selectedLicense;

    private bool showRemoveLicense;

    private bool showOtherLicenses;

    private string? userName;

    public Page_AccountLicenseVm(Window window)
    {
      optionsWindow = window;
      // With no window passed in, the main window becomes the owner of the dialogs.
      optionsWindow ??= Application.Current.MainWindow;

      RemoveActivationCommand = new RelayCommand(OnRemoveActivation);
      EnterLicenseCommand = new RelayCommand(OnEnterLicense);
      SignInCommand = new RelayCommand(OnSignIn);
      SignOutCommand = new RelayCommand(OnSignOut);
      SignUpCommand = new RelayCommand(OnSignUp);
      SignInFacebookCommand = new RelayCommand(OnSignInFacebook);

      // The handler is attached to a static event. Every session change on the main thread reloads
      // the user name and licenses through OnLoadSettings.
      TormeraComponents.TormeraSessions.TormeraSession.TormeraSessionChanged_OnMainThread += _ => Refresh();
    }

    public List<TormeraComponents.LicenseGUIData>? Licenses
    {
      get
      {
        return licenses;
      }
      set
      {
        SetAndNotify(ref licenses, value);
      }
    }

    public LicenseGUIData? SelectedLicense
    {
      get
      {
        return selectedLicense;
      }

      set
      {
        SetAndNotify(ref selectedLicense, value);
      }
    }

    public bool ShowRemoveLicense
    {
      get
      {
        return showRemoveLicense;
      }
      set
      {
        SetAndNotify(ref showRemoveLicense, value);
      }
    }

    /// <summary>
    /// Assigned only in the real-license branch of refreshLicenseControls. The dummy and test-tool
    /// branches leave it as it was.
    /// </summary>
    public List<TormeraComponents.LicenseGUIData>? OldLicenses { get; private set; }

    public bool ShowOldLicensesButton
    {
      get
      {
        return showOtherLicenses;
      }
      set
      {
        SetAndNotify(ref showOtherLicenses, value);
      }
    }

    public string? UserName
    {
      get { return userName; }
      set { SetAndNotify(ref userName, value); }
    }

    #region "RemoveActivationCmd"
    public ICommand RemoveActivationCommand { get; }

    /// <summary>
    /// Both the prompt and the removal read SelectedLicense, so this command needs a license to be
    /// selected.
    /// </summary>
    private void OnRemoveActivation()
    {
      TaskDialogSimpleResult res;

      // We want a messagebox with yes and no button
      TaskDialogOptions msgOptions = new TaskDialogOptions()
      {
        Title = GUIUtils.GetStringResource("optionsWindow_Account_deleteLicense"),
        Owner = optionsWindow,
        CommonButtons = TaskDialogCommonButtons.YesNo,
        MainIcon = TaskDialogIcon.Warning,
        MainInstruction = string.Format((string)GUIUtils.GetStringResource("optionsWindow_Account_deleteSpecificLicense_StringFormat"), SelectedLicense.ProductName),
        Content = GUIUtils.GetStringResource("optionsWindow_Account_deleteLicenseText")
      };

      // if the user returns NO then return
      res = TaskDialog.Show(msgOptions).Result;
      // Any result other than Yes cancels, including closing the dialog.
      if (res != TaskDialogSimpleResult.Yes)
        return;

      // so the user says he wants to delete his activation
      if (TormeraKernelBase.Instance.removeLicense(SelectedLicense.LicenseKey, !SelectedLicense.IsInvalid))
      {
        // On success, reloading refreshes the lists and the selection. On failure, a generic error
        // dialog is shown instead.
        Refresh();
      }
      else
      {
        TaskDialog.Show(new TaskDialogOptions()
        {
          Title = GUIUtils.GetStringResource("optionsWindow_Account_deleteLicense"),
          Owner = optionsWindow,
          CommonButtons = TaskDialogCommonButtons.OK,
          MainIcon = TaskDialogIcon.Warning,
          MainInstruction = GUIUtils.GetStringResource("DeleteLicense_UnknownError")
        });
      }
    }
    #endregion

    #region "EnterLicenseCmd"
    public ICommand EnterLicenseCommand { get; }

    private void OnEnterLicense()
    {
      CytaRoCallbacks.Action_ShowProductActivationDialog(null);
    }
    #endregion

    #region "SignInCmd"
    public ICommand SignInCommand { get; }

    private void OnSignIn()
    {
      // Show LoginDialog
      LoginDialogWhenNotLoggedIn.ShowLoginDialog(optionsWindow, tormeraLoginManager);
    }
    #endregion

    #region "SignOutCmd"
    public ICommand SignOutCommand { get; }

    private void OnSignOut()
    {
      tormeraLoginManager.signOut(optionsWindow);
    }
    #endregion

    #region "SignUpCmd"
    public ICommand SignUpCommand { get; }

    private void OnSignUp()
    {
      CreateAccountDialog.CreateNewUserAndLogIn(optionsWindow, tormeraLoginManager);
    }
    #endregion

    #region "ContinueFacebookCmd"
    public ICommand SignInFacebookCommand { get; }

    private void OnSignInFacebook()
    {
      FbLoginDialog.LogInWithFacebook(null, optionsWindow, tormeraLoginManager);
    }
    #endregion

    public override void OnLoadSettings()
    {
      // An anonymous account gives a null UserName, which AccountTemplateSelector maps to the
      // logged-out template.
      UserName = TormeraComponents.TormeraSessions.TormeraSessionBase.IsCurrentAccountAnonymous ? null : TormeraComponents.TormeraSessions.TormeraSessionBase.CurrentAccountUsername;

      refreshLicenseControls();
    }

    private void refreshLicenseControls()
    {
      // There are three sources, tried in order: the debug window's dummy list, a single
      // placeholder in messaging-test-tool mode, and otherwise the real licenses.
      if (DebugWindowVm.Instance.ShowDummyLicensesInOptions)
      {
        Licenses = TormeraComponents.LicenseGUIData.getDummyList();
        ShowRemoveLicense = false;
      }
      else if (ManagedConfig.CommonConfig.Instance.IsInMessagingTestToolMode) // Show message that no license infos are available
      {
        // Show a license widget saying that licensing information is unavailable because we're running in Messaging Test tool mode (because we're reusing
        // the magic file paths such that we can't look up any licenses in the normal manner)
        Licenses = new List<LicenseGUIData> { new LicenseGUIData(" - MESSAGING TEST TOOL - ") };
        ShowRemoveLicense = false;
      }
      else
      {
        Licenses = TormeraComponents.TormeraLicenses.Instance.getAllLicenses().Select(l => new TormeraComponents.LicenseGUIData(l)).ToList();
        // The remove option is shown only when at least one real license exists.
        ShowRemoveLicense = Licenses.Count > 0;
        // Old licenses are listed with the highest TormeraVersion first.
        OldLicenses = TormeraComponents.TormeraLicenses.Instance.getOldLicenses().Select(l => new TormeraComponents.LicenseGUIData(l)).
          OrderByDescending(l => l.TormeraVersion).ToList();
        // The old-licenses button appears only when there is at least one old license.
        ShowOldLicensesButton = OldLicenses.Count > 0;
      }
      // This selects the first license, or null for an empty list. The remove command acts on this
      // selection.
      SelectedLicense = Licenses.FirstOrDefault();
    }

    private void Refresh()
    {
      // Calling OnLoadSettings directly skips LoadSettings' once-only guard. The page data reloads
      // without registering resettable values again.
      OnLoadSettings();
    }
  }
}
