/*
 * Keeps two department lists for a dialog: the assigned list, whose order matters, and the
 * unassigned list, which is filled from IAbteilungDataAccess the first time it is read. The add
 * and remove commands move the selected department between the lists. The move up and move down
 * commands reorder the assigned list. OK closes the hosting Window with DialogResult true. Callers
 * can preselect departments through SetAbteilungenZugeteilt before the dialog is shown; reading
 * AbteilungenNichtZugeteilt there triggers the load.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using personalplaner.business;
using personalplaner.business.stamm;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels {
  public class AddAbteilungToSchemaViewModel : BaseViewModel {
    #region members

    private ICommand _okcommand;
    private ICommand _addToListCommand;
    private ICommand _removeFromListCommand;
    private ICommand _moveUpCommand;
    private ICommand _moveDownCommand;

    private IList<Abteilung> _abteilungenZugeteilt;
    private Abteilung _selectedAbteilungZugeteilt;

    private IList<Abteilung> _abteilungenNichtZugeteilt;
    private Abteilung _selectedAbteilungNichtZugeteilt;

    #endregion

    #region constructors

    public AddAbteilungToSchemaViewModel(DependencyObject parent)
      : base(parent) {
    }

    #endregion

    #region base overrides

    #region Loaded

    public override void Loaded() {
      var mainwindow = this.GetService<IMainWindowDisplayContainer>();
      mainwindow.IsWaitVisible = false;
    }

    #endregion Loaded

    #endregion base overrides

    /// <summary>
    /// Matches by AbteilungID and moves the loaded instance from the unassigned list, not the
    /// passed one, so both lists keep holding the same objects. IDs that are not in the unassigned
    /// list are skipped. The break is required: removing from the collection while its foreach is
    /// still running would throw on the next step of the enumerator. value must not be null.
    /// </summary>
    internal void SetAbteilungenZugeteilt(IList<Abteilung> value) {
      foreach (var abteilung in value) {
        foreach (var a in AbteilungenNichtZugeteilt) {
          if (a.AbteilungID == abteilung.AbteilungID) {
            AbteilungenNichtZugeteilt.Remove(a);
            AbteilungenZugeteilt.Add(a);
            break;
          }
        }
      }
    }

    #region commands

    #region OkCommand
    public ICommand OkCommand {
      get {
        if (_okcommand == null) {
          // OK is enabled only once at least one department has been assigned.
          _okcommand = new RelayCommand(OnOkCommand, parameter => AbteilungenZugeteilt.Count > 0);

        }
        return _okcommand;
      }
    }

    void OnOkCommand(object parameter) {
      // The view model must be the direct content of a dialog Window; any other parent throws
      // instead of closing.
      var parent = this.Parent as System.Windows.Window;

      if (parent == null) {
        throw new System.Exception();
      }

      parent.DialogResult = true;
      parent.Close();
    }
    #endregion OkCommand

    #region addToListCommand
    public ICommand AddToListCommand {
      get {
        if (_addToListCommand == null) {
          _addToListCommand = new RelayCommand(OnAddToList, parameter => SelectedAbteilungNichtZugeteilt != null);
        }
        return _addToListCommand;
      }
    }

    /// <summary>
    /// The CanExecute check is repeated here because Execute can be called directly. The department
    /// is appended at the end, so it takes the last position in the order.
    /// </summary>
    void OnAddToList(object parameter) {
      if (this.SelectedAbteilungNichtZugeteilt == null) {
        return;
      }

      var abteilung = SelectedAbteilungNichtZugeteilt;
      AbteilungenZugeteilt.Add(abteilung);
      AbteilungenNichtZugeteilt.Remove(abteilung);
    }
    #endregion addToListCommand

    #region removeFromListCommand
    public ICommand RemoveFromListCommand {
      get {
        if (_removeFromListCommand == null) {
          _removeFromListCommand = new RelayCommand(OnRemoveFromList, parameter => SelectedAbteilungZugeteilt != null);
        }
        return _removeFromListCommand;
      }
    }

    void OnRemoveFromList(object parameter) {
      if (this.SelectedAbteilungZugeteilt == null) {
        return;
      }

      var abteilung = SelectedAbteilungZugeteilt;
      this.AbteilungenZugeteilt.Remove(abteilung);
      this.AbteilungenNichtZugeteilt.Add(abteilung);
    }
    #endregion removeFromListCommand

    #region moveUpCommand
    public ICommand MoveUpCommand {
      get {
        if (_moveUpCommand == null) {
          _moveUpCommand = new RelayCommand(OnMoveUp, CanMoveUp);
        }
        return _moveUpCommand;
      }
    }

    /// <summary>
    /// Remove and Insert shift the item by one slot. Example: with [A,B,C] and B selected, index is
    /// 1, removing gives [A,C], and inserting at 0 gives [B,A,C]. The selection is set again
    /// because removing the item from a bound list can reset it.
    /// </summary>
    void OnMoveUp(object parameter) {
      var index = AbteilungenZugeteilt.IndexOf(SelectedAbteilungZugeteilt);
      var abteilung = SelectedAbteilungZugeteilt;
      AbteilungenZugeteilt.Remove(abteilung);
      AbteilungenZugeteilt.Insert(index - 1, abteilung);

      SelectedAbteilungZugeteilt = abteilung;
    }

    /// <summary>
    /// Excluding the first element guarantees that index - 1 in OnMoveUp is at least 0. The
    /// comparison is by reference.
    /// </summary>
    Boolean CanMoveUp(object parameter) {
      return AbteilungenZugeteilt.Count > 0 && SelectedAbteilungZugeteilt != null && SelectedAbteilungZugeteilt != AbteilungenZugeteilt[0];
    }
    #endregion moveUpCommand

    #region moveDownCommand
    public ICommand MoveDownCommand {
      get {
        if (_moveDownCommand == null) {
          _moveDownCommand = new RelayCommand(OnMoveDown, CanMoveDown);
        }
        return _moveDownCommand;
      }
    }

    /// <summary>
    /// Example: with [A,B,C] and B selected, index is 1, removing gives [A,C], and inserting at 2
    /// appends, giving [A,C,B]. CanMoveDown keeps index + 1 within the shortened list.
    /// </summary>
    void OnMoveDown(object parameter) {
      var index = AbteilungenZugeteilt.IndexOf(SelectedAbteilungZugeteilt);
      var abteilung = SelectedAbteilungZugeteilt;
      AbteilungenZugeteilt.Remove(abteilung);
      AbteilungenZugeteilt.Insert(index + 1, abteilung);

      SelectedAbteilungZugeteilt = abteilung;
    }

    /// <summary>
    /// Excluding the last element keeps the Insert position in OnMoveDown at most equal to Count
    /// after the removal.
    /// </summary>
    Boolean CanMoveDown(object parameter) {
      return AbteilungenZugeteilt.Count > 0 && SelectedAbteilungZugeteilt != null && SelectedAbteilungZugeteilt != AbteilungenZugeteilt[AbteilungenZugeteilt.Count - 1];
    }
    #endregion moveDownCommand

    #endregion commands

    #region properties
    /// <summary>
    /// Created lazily as an ObservableCollection so bound lists see the adds, removes and moves.
    /// The setter replaces the whole list and notifies.
    /// </summary>
    public IList<Abteilung> AbteilungenZugeteilt {
      get {
        if (_abteilungenZugeteilt == null) {
          _abteilungenZugeteilt = new ObservableCollection<Abteilung>();
        }
        return _abteilungenZugeteilt;
      }

      set {
        _abteilungenZugeteilt = value;
        RaisePropertyChanged("AbteilungenZugeteilt");
      }
    }

    public Abteilung SelectedAbteilungZugeteilt {
      get { return _selectedAbteilungZugeteilt; }
      set {
        _selectedAbteilungZugeteilt = value;
        RaisePropertyChanged("SelectedAbteilungZugeteilt");
      }
    }

    public IList<Abteilung> AbteilungenNichtZugeteilt {
      get {
        // Loaded lazily, without an empty first row. A null result becomes an empty list.
        if (_abteilungenNichtZugeteilt == null) {
          var dataAccess = GetService<IAbteilungDataAccess>();
          var abteilungen = dataAccess.GetAbteilungen(addEmptyRow: false);
          _abteilungenNichtZugeteilt = abteilungen != null ? new ObservableCollection<Abteilung>(abteilungen) : new ObservableCollection<Abteilung>();
        }
        return _abteilungenNichtZugeteilt;
      }
      set {
        _abteilungenNichtZugeteilt = value;
        RaisePropertyChanged("AbteilungenNichtZugeteilt");
      }
    }

    public Abteilung SelectedAbteilungNichtZugeteilt {
      get { return _selectedAbteilungNichtZugeteilt; }
      set {
        _selectedAbteilungNichtZugeteilt = value;
        RaisePropertyChanged("SelectedAbteilungNichtZugeteilt");
      }
    }

    #endregion
  }
}
