/*
 * Exposes four static window commands: close, minimize, maximize and restore. Each one is a
 * RelayCommand that receives a DependencyObject as its command parameter and acts on the window
 * that either is that object or hosts it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;

namespace CytaRo.Common;

// The ApplicationCommands class allows View defining Commands for the application
// to bind in XAML rather than having to handle Button.Click events in code behind.
public class ApplicationCommands
{
  private static void Close(DependencyObject obj)
  {
    // Exceptions raised while resolving or closing the window are caught and ignored.
    try
    {
      // Uses the object itself when it is a Window, otherwise the window hosting it; if there is
      // no such window, the call does nothing.
      var wnd = obj as Window ?? Window.GetWindow(obj);
      if (wnd == null)
        return;
      wnd.Close();
    }
    catch (Exception)
    {
    }
  }

  private static void Minimize(DependencyObject obj)
  {
    var wnd = obj as Window ?? Window.GetWindow(obj);
      if (wnd == null)
        return;
      wnd.WindowState = WindowState.Minimized;
  }

  private static void Maximize(DependencyObject obj)
  {
    var wnd = obj as Window ?? Window.GetWindow(obj);
      if (wnd == null)
        return;
      wnd.WindowState = WindowState.Maximized;
  }

  private static void Restore(DependencyObject obj)
  {
    var wnd = obj as Window ?? Window.GetWindow(obj);
      if (wnd == null)
        return;
      wnd.WindowState = WindowState.Normal;
  }

  public static ICommand CloseCommand { get; } = new RelayCommand<DependencyObject>(Close);
  public static ICommand MinimizeCommand { get; } = new RelayCommand<DependencyObject>(Minimize);
  public static ICommand MaximizeCommand { get; } = new RelayCommand<DependencyObject>(Maximize);
  public static ICommand RestoreCommand { get; } = new RelayCommand<DependencyObject>(Restore);

}
