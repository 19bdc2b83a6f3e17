/*
 * Shows the wizard's progress log and reacts to the two messages the database services post
 * through the Mediator. Each output line is added to Output, and the finished message ends the
 * executing state on the window's view model.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using personalplaner.common.mvvm.mediator;
using personalplaner.databasewizard.viewmodels;

namespace personalplaner.databasewizard.views
{
  /// <summary>
  /// Interaction logic for StatusView.xaml
  /// </summary>
  public partial class StatusView : UserControl
  {
    private IList<string> _output;

    public StatusView()
    {
      InitializeComponent();
    }

    [MediatorMessageSink("AppendOutputString", ParameterType = typeof(string))]
    public void AppendOutputString(string output)
    {
      // Dispatcher.Invoke moves the change onto the UI thread, which the bound collection needs.
      // Inserting at index 0 lists the newest line first.
      Dispatcher.Invoke(new System.Action(() => { Output.Insert(0, output); }));
    }

    public IList<string> Output
    {
      get
      {
        if (_output == null) _output = new ObservableCollection<string>();
        return _output;
      }
    }

    [MediatorMessageSink("DatabaseExetueFinished")]
    public void DatabaseExetueFinished()
    {
      Dispatcher.Invoke(DispatcherPriority.Render, new System.Action(() =>
                                                                       {
                                                                         var dc = DataContext as WizardWindowViewModel;
                                                                         if (dc == null) return;
                                                                         dc.IsExecutingScripts = false;
                                                                         // Makes WPF query CanExecute again, so buttons that
                                                                         // depend on IsExecutingScripts update right away.
                                                                         CommandManager.InvalidateRequerySuggested();
                                                                       }));
    }
  }
}
