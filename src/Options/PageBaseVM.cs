/*
 * Base view model for options pages. It keeps a list of resettable values, reports whether all of
 * them sit at their default or initial state, and offers commands that reset all of them.
 * LoadSettings does its work once: the subclass's OnLoadSettings fills the page's properties, then
 * reflection gathers every public IResettableValue property and registers it. Registration
 * subscribes to each value's change notifications, so the aggregate states update after any reset.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

using TormeraComponents;

using ManagedInterfaces;
using BelsaTra.Utils;

namespace CytaRo.Options
{
  public abstract class PageBaseVm : BindableObject
  {
    /// <summary>
    /// The registered values. The aggregate state properties and both reset commands go through
    /// this list.
    /// </summary>
    private readonly List<IResettableValue> resettableValues = new List<IResettableValue>();

    private ResettableValue<bool> isShowWebAddressEnabled;

    private bool hasRadio;
    /// <summary>
    /// Set at the end of LoadSettings so that later calls return early and do not register the same
    /// values twice.
    /// </summary>
    private bool isLoaded;

    public PageBaseVm()
    {
      ResetToDefaultsCommand = new RelayCommand(ResetToDefaults);
      ResetToInitialsCommand = new RelayCommand(ResetToInitials);

      DeleteAllWebViewCookiesCommand = new RelayCommand(OnDeleteAllWebViewCookies);
    }

    public MainWnd? MainWndRef { get; private set; }

    protected IOptionsBridge OptionsBridge
    {
      get
      {
        // The bridge is fetched fresh on every access, not cached.
        return TormeraKernelBase.Features.getOptionsBridge();
      }
    }

    public Window? optionsWindow { get; protected set; }

    public bool HasRadio
    {
      get
      {
        return hasRadio;
      }
      set
      {
        SetAndNotify(ref hasRadio, value);
      }
    }

    public ICommand ResetToDefaultsCommand { get; }

    public ICommand ResetToInitialsCommand { get; }

    public ICommand DeleteAllWebViewCookiesCommand { get; }

    public bool IsDefaultState
    {
      get
      {
        // All() is true for an empty list, so a page with no registered values reports both the
        // default and the initial state.
        return resettableValues.All(r => r.IsDefaultValue);
      }
    }

    public bool IsInitialState
    {
      get
      {
        return resettableValues.All(r => r.IsInitialValue);
      }
    }

    public string TargetSection { get; set; }
    public ResettableValue<bool> IsShowWebAddressEnabled
    {
      get
      {
        return isShowWebAddressEnabled;
      }
      set
      {
        SetAndNotify(ref isShowWebAddressEnabled, value);
      }
    }

    public void LoadSettings()
    {
      if (isLoaded)
      {
        return;
      }

      // This stays null when the main window is not a MainWnd.
      MainWndRef = Application.Current.MainWindow as MainWnd;
      // OnLoadSettings has to run before the reflection step, because the step reads the property
      // values the subclass has just assigned. A property still null at that point is dropped by
      // OfType.
      OnLoadSettings();
      GetFeaturesInfo();


      // Public properties include those declared in this class, such as IsShowWebAddressEnabled,
      // as well as the subclass's own.
      var rvalues = GetType().GetProperties()
          .Where(p => typeof(IResettableValue).IsAssignableFrom(p.PropertyType)).ToList()
          .Select(p => p.GetValue(this)).OfType<IResettableValue>().ToList();
      addResetableValues(rvalues);

      isLoaded = true;

      NotifyAll();
    }

    public abstract void OnLoadSettings();

    protected void addResetableValues(IEnumerable<IResettableValue> values)
    {
      // Duplicates are not filtered. A value passed twice is reset twice and holds two
      // subscriptions.
      resettableValues.AddRange(values);

      /* Make sure the whole PageBase (and with this its IsDefaultState) is notified whenever one 
	     of the registered properties is changed (this will be the case after reset all buttons are pressed) */
      values.ForEach(rv =>
      {
        // Each time a value's IsDefaultValue changes, IsDefaultState is raised again. This is how
        // bindings learn about resets done one value at a time.
        PropertyChangedHelper.IfPropertyChanged(rv as INotifyPropertyChanged, () => Notify(nameof(IsDefaultState)), "IsDefaultValue");
      });

      values.ForEach(rv =>
      {
        PropertyChangedHelper.IfPropertyChanged(rv as INotifyPropertyChanged, () => Notify(nameof(IsInitialState)), nameof(IResettableValue.IsInitialValue));
      });

      // Both aggregates are raised once right away, so bindings see the state that includes the
      // newly added values.
      Notify(nameof(IsDefaultState));
      Notify(nameof(IsInitialState));
    }

    protected void removeResetableValues(IEnumerable<IResettableValue> values)
    {
      // List.Remove drops only the first occurrence of each value.
      foreach (IResettableValue rv in values)
      {
        resettableValues.Remove(rv);
      }
    }

    public void GetFeaturesInfo()
    {
      HasRadio = TormeraInfo.Instance.HasRadio;
    }

    private void OnDeleteAllWebViewCookies()
    {
      DeleteWebView2CookiesDialog.ShowDeleteWebView2CookiesDialog();
    }

    /// <summary>
    /// Virtual, so a page can add its own reset steps. Each value's ResetToDefault raises its
    /// flags, which updates IsDefaultState through the subscriptions.
    /// </summary>
    public virtual void ResetToDefaults()
    {
      resettableValues.ForEach(rv => rv.ResetToDefault());
    }

    public virtual void ResetToInitials()
    {
      resettableValues.ForEach(rv => rv.ResetToInitial());
    }
  }
}
