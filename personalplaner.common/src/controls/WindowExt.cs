/*
 * A window that routes the close, maximize, minimize and restore system commands through one
 * handler to the matching SystemCommands call. It also disables its Owner when loaded and
 * re-enables it when unloaded. Both of those handlers skip the step when no Owner is set, so the
 * owner is blocked only if it was assigned before the window loaded.
 */
using System.Windows;
using System.Windows.Input;

namespace personalplaner.common.controls
{
  public class WindowExt : Window
  {
    static WindowExt()
    {
      // Makes the window look up a default style keyed by WindowExt instead of Window.
      DefaultStyleKeyProperty.OverrideMetadata(typeof(WindowExt), new FrameworkPropertyMetadata(typeof(WindowExt)));
    }

    public WindowExt()
    {
      // All four bindings share one handler, which tells the commands apart by comparing
      // e.Command.
      this.CommandBindings.Add(new CommandBinding(SystemCommands.CloseWindowCommand, this.OnSystemWindowCommandExecute));
      this.CommandBindings.Add(new CommandBinding(SystemCommands.MaximizeWindowCommand, this.OnSystemWindowCommandExecute));
      this.CommandBindings.Add(new CommandBinding(SystemCommands.MinimizeWindowCommand, this.OnSystemWindowCommandExecute));
      this.CommandBindings.Add(new CommandBinding(SystemCommands.RestoreWindowCommand, this.OnSystemWindowCommandExecute));
      this.Loaded += WindowExt_Loaded;
      this.Unloaded += WindowExt_Unloaded;
    }

    private void WindowExt_Unloaded(object sender, RoutedEventArgs e)
    {
      if (this.Owner == null)
        return;
      this.Owner.IsEnabled = true;
    }

    private void WindowExt_Loaded(object sender, RoutedEventArgs e)
    {
      if (this.Owner == null)
        return;
      // The owner stays disabled until this window's Unloaded event re-enables it.
      this.Owner.IsEnabled = false;
    }

    private void OnSystemWindowCommandExecute(object sender, ExecutedRoutedEventArgs e)
    {
      // Each check is independent, but e.Command is a single command, so at most one branch runs
      // per execution.
      if (e.Command == SystemCommands.CloseWindowCommand)
        SystemCommands.CloseWindow(this);
      if (e.Command == SystemCommands.MaximizeWindowCommand)
        SystemCommands.MaximizeWindow(this);
      if (e.Command == SystemCommands.RestoreWindowCommand)
        SystemCommands.RestoreWindow(this);
      if (e.Command == SystemCommands.MinimizeWindowCommand)
        SystemCommands.MinimizeWindow(this);     
    }
  }
}
