/*
 * Backs the personnel master-data screen. It holds a filterable list of persons, loaded through
 * IPersonDataAccess either including all persons or not depending on ShowAllPersonen. It also
 * holds a PersonalStammModel with an editable clone of the selected person plus that person's
 * pensum, departments and employment. Choosing a row through ActiveGridItem clones the person and
 * loads those three related records; Save writes the clone back and puts it into the list. Other
 * commands open dialogs or content views for employment, pensum, departments and holidays, then
 * reload what they affect. Mediator messages refresh the same parts from elsewhere, and filtering
 * runs through the default ICollectionView of the person collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using personalplaner.business;
using personalplaner.business.enums;
using personalplaner.business.extensions;
using personalplaner.business.stamm;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.common;
using personalplaner.common.mvvm.commands;
using personalplaner.common.mvvm.mediator;
using personalplaner.gui.stamm.viewmodels.models;
using personalplaner.gui.stamm.views;
using personalplaner.gui.stamm.windows;
using personalplaner.gui.Properties;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels {
  public class PersonalStammViewModel : BaseViewModel {
    #region members

    private ICommand _okcommand;
    private ICommand _cancelcommand;
    private ICommand _savecommand;
    private ICommand _newcommand;
    private ICommand _deleteCommand;
    private ICommand _setanstellungcommand;
    private ICommand _setpensumcommand;
    private ICommand _setabteilungcommand;
    private ICommand _hollidayCommand;

    private PersonalStammModel _model;
    private IList<Person> _personen;
    private Person _activegriditem;
    private Boolean _showAllPersonen;
    private String _filterString;
    private IList<Person> _displayedItems;

    #endregion

    #region constructors

    public PersonalStammViewModel(DependencyObject parent)
      : base(parent) {
    }

    #endregion

    #region base overrides

    #region Loaded

    public override void Loaded() {
      var mainwindow = GetService<IMainWindowDisplayContainer>();
      mainwindow.IsWaitVisible = false;
    }

    #endregion Loaded

    #region Mediator messages

    #region UpdatePersonPensum
    /// <summary>
    /// Is called when the persons "pensum" needs to be updated
    /// due to an added occupation of the person in a team.
    /// </summary>
    [MediatorMessageSink("UpdatePersonPensum", ParameterType = typeof(int))]
    public void UpdatePersonPensum(int prsId) {
      // Reloads the pensum of the person currently in Model.SelectedPerson, which must not be null
      // when the message arrives.
      var dataAccess = GetService<IPensumDataAccess>();
      this.Model.Pensum = dataAccess.GetPensum(this.Model.SelectedPerson.PrsID);
    }
    #endregion UpdatePersonPensum

    #region UpdatePersonAbteilung
    /// <summary>
    /// Is called when the persons "abteilung" needs to be updated
    /// due to an added occupation of the person in a team.
    /// </summary>
    [MediatorMessageSink("UpdatePersonAbteilung", ParameterType = typeof(int))]
    public void UpdatePersonAbteilung(int prsId) {
      var dataAccess = GetService<IAbteilungDataAccess>();
      // Same query as used on row selection, so the department list matches what ActiveGridItem
      // would load.
      this.Model.Abteilungen = dataAccess.GetPersonAbteilungen(this.Model.SelectedPerson.PrsID, true, false);
    }
    #endregion UpdatePersonAbteilung

    #region UpdatePersonAnstellung

    /// <summary>
    /// Is called when the persons "anstellung" needs to be updated
    /// due to an kuendigung of the person.
    /// </summary>
    [MediatorMessageSink("UpdatePersonAnstellung", ParameterType = typeof(int))]
    public void UpdatePersonAnstellung(int prsId) {
      var dataAccess = GetService<IAnstellungDataAccess>();
      // Reloads the employment of Model.SelectedPerson, which must be set when the message
      // arrives.
      this.Model.Anstellung = dataAccess.GetPersonAnstellung(this.Model.SelectedPerson.PrsID);
    }
    #endregion UpdatePersonAnstellung

    #region SettingsRefresh

    [MediatorMessageSink("SettingsRefresh")]
    public void SettingsRefresh() {
      // Reading Personen here already loads the list if it has not been loaded; the value is null
      // only after the setter was given null.
      if (Personen == null) {
        return;
      }

      var settingsAccess = GetService<IOptionsDataAccess>();
      var showPrsId = settingsAccess.ShowPrsId;
      var newNameDisplay = settingsAccess.NameDisplayOption;

      // The current options are copied onto every loaded person, so existing rows pick up the new
      // ID display and name format without a reload.
      foreach (var person in Personen) {
        person.ShowPrsId = showPrsId;
        person.NameDisplay = newNameDisplay;
      }
    }

    #endregion

    #endregion Mediator messages

    #endregion base overrides


    #region commands

    #region OkCommand
    public ICommand OkCommand {
      get {
        if (_okcommand == null) {
          _okcommand = new RelayCommand(OnOkCommand);

        }
        return _okcommand;
      }
    }

    /// <summary>
    /// The view can run either as a dialog or as a view in the main window. As a dialog, OK closes
    /// it with DialogResult true; otherwise the main window steps back to the previous view.
    /// </summary>
    void OnOkCommand(object parameter) {
      var parent = this.Parent as System.Windows.Window;
      
      if (parent  != null) {
        parent.DialogResult = true;
        parent.Close();
        return;
      }

      var window = GetService<IMainWindowDisplayContainer>();
      window.MoveToPreviousView();
    }
    #endregion OkCommand

    #region CancelCommand
    public ICommand CancelCommand {
      get {
        if (_cancelcommand == null) {
          _cancelcommand = new RelayCommand(OnCancelCommand);
        }
        return _cancelcommand;
      }
    }


    /// <summary>
    /// Mirrors OK, but a dialog closes with DialogResult false; no edits are written in either
    /// case.
    /// </summary>
    void OnCancelCommand(object parameter) {
      var parent = this.Parent as System.Windows.Window;

      if (parent != null) {
        parent.DialogResult = false;
        parent.Close();
        return;
      }

      var window = GetService<IMainWindowDisplayContainer>();
      window.MoveToPreviousView();
    }
    #endregion CancelCommand

    #region Save
    public ICommand SaveCommand {
      get {
        if (_savecommand == null) {
          // Save is enabled only for a selected, valid person. OnSave checks again because Execute
          // can be called directly.
          _savecommand = new RelayCommand(OnSave, parameter => Model.SelectedPerson != null && Model.SelectedPerson.IsValid);
        }
        return _savecommand;
      }
    }

    void OnSave(object parameter) {
      if (Model.SelectedPerson == null || !Model.SelectedPerson.IsValid) {
        MessageBox.Show("Es wurden nicht alle Daten angegeben eingegeben.", "",
                            System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Stop);
        return;
      }

      // An existing person is updated in storage first. The list entry with the same PrsID is then
      // replaced by the edited clone. Setting ActiveGridItem afterwards clones it again and
      // reloads pensum, departments and employment, so the form shows the stored state.
      if (!Model.SelectedPerson.IsNew) {
        var dataAccess = GetService<IPersonDataAccess>();
        dataAccess.UpdatePerson(Model.SelectedPerson);

        for (var i = 0; i < Personen.Count; i++) {
          if (Personen[i].PrsID == Model.SelectedPerson.PrsID) {
            Personen[i] = Model.SelectedPerson;
            ActiveGridItem = Personen[i];
            break;
          }
        }
      } else {
        var dataAccess = GetService<IPersonDataAccess>();
        // SavePerson returns the new PrsID, or 0 on failure. The new record is written together
        // with the pensum range and employment chosen in the form, then added to the grid and
        // selected; ID shares PrsID's field, so it keeps the new id.
        Model.SelectedPerson.PrsID = dataAccess.SavePerson(Model.SelectedPerson, Model.Pensum.Von, Model.Pensum.Bis, Model.Anstellung.AnstellungID);
        // When SavePerson returns 0 the person is not added, so the following loop finds no new
        // entry for it.
        if (Model.SelectedPerson.PrsID > 0)
          Personen.Add(Model.SelectedPerson);

        // Finds the just-added entry and selects it. The ActiveGridItem setter then loads its
        // related records from storage.
        for (var i = 0; i < Personen.Count; i++) {
          if (Personen[i].PrsID == Model.SelectedPerson.PrsID) {
            Personen[i] = Model.SelectedPerson;
            ActiveGridItem = Personen[i];
            break;
          }
        }
      }
    }
    #endregion Save

    #region New
    public ICommand NewCommand {
      get {
        if (_newcommand == null) {
          _newcommand = new RelayCommand(OnNew);
        }
        return _newcommand;
      }
    }

    /// <summary>
    /// The wizard stores the person itself; this method only fetches the result by the wizard's
    /// PrsId. Only an explicit false result cancels, and a null result continues.
    /// </summary>
    private void OnNew(object parameter) {
      var addNewPerson = new AddPersonWizard() { Owner = System.Windows.Window.GetWindow(this.Parent) };
      var result = addNewPerson.ShowDialog();

      if (result == false) {
        return;
      }
      var dataAccess = GetService<IPersonDataAccess>();
      var person = dataAccess.GetPerson(addNewPerson.PrsId);

      if (person == null) {
        return;
      }

      Personen.Add(person);
      ActiveGridItem = person;
    }
    #endregion New

    #region Delete
    public ICommand DeleteCommand {
      get {
        if (_deleteCommand == null) {
          _deleteCommand = new RelayCommand(OnDelete,
                  parameter => Model.SelectedPerson != null && !Model.SelectedPerson.IsNew);
        }
        return _deleteCommand;
      }
    }

    /// <summary>
    /// The confirmation names the selected person. When DeletePerson returns false, the list is
    /// left as it is.
    /// </summary>
    void OnDelete(object parameter) {
      var selection = MessageBox.Show(string.Format(Resources.DeletePersonQuestionFormat,
        Model.SelectedPerson.Nachname, Model.SelectedPerson.Name), Resources.DeletePerson,
        System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Warning);

      if (selection == System.Windows.MessageBoxResult.No) {
        return;
      }

      var dataAccess = GetService<IPersonDataAccess>();
      if (!dataAccess.DeletePerson(Model.SelectedPerson)) {
        return;
      }

      // Clearing the field and notifying makes the bound grid read Personen again, which loads a
      // fresh list without the deleted person.
      _personen = null;
      RaisePropertyChanged("Personen");
    }
    #endregion Delete

    #region SetAnstellung
    public ICommand SetAnstellungCommand {
      get {
        if (_setanstellungcommand == null) {
          _setanstellungcommand = new RelayCommand(OnSetAnstellung,
                  parameter => Model.SelectedPerson != null && !Model.SelectedPerson.IsNew);
        }
        return _setanstellungcommand;
      }
    }

    private void OnSetAnstellung(object parameter) {
      // The dialog is modal, so the employment is reloaded only after it closes, whatever its
      // result.
      new SetPersonAnstellung(Model.SelectedPerson.PrsID) { Owner = System.Windows.Window.GetWindow(this.Parent) }.ShowDialog();
      {
        var dataAccess = GetService<IAnstellungDataAccess>();
        Model.Anstellung = dataAccess.GetPersonAnstellung(Model.SelectedPerson.PrsID);
      }
    }
    #endregion SetAnstellung

    #region SetPensum

    public ICommand SetPensumCommand {
      get {
        if (_setpensumcommand == null) {
          _setpensumcommand = new RelayCommand(OnSetPensum,
                  parameter => Model.SelectedPerson != null && !Model.SelectedPerson.IsNew);
        }
        return _setpensumcommand;
      }
    }

    /// <summary>
    /// The flags PensumChanged and IsKuendigung on setPensumView are read as soon as
    /// AddSimpleContentItem returns.
    /// </summary>
    void OnSetPensum(object parameter) {
      var window = GetService<IMainWindowDisplayContainer>();
      var setPensumView = new SetPersonPensum(this.Model.SelectedPerson.PrsID);
      window.AddSimpleContentItem(enDisplayItemType.SetPersonPensum, setPensumView);

      // The id is kept so the same person can be found again after the list is replaced below.
      var selectedPersonId = Model.SelectedPerson.PrsID;
      var dataAccess = GetService<IPersonDataAccess>();

      // refresh persona list
      var persons = dataAccess.GetPersonen(showAll: ShowAllPersonen);
      if (persons != null) {
        // The setter gives the new collection a fresh default view. The filter takes effect on it
        // only when FilterString is next set.
        Personen = new ObservableCollection<Person>(persons);
      }
      // Model.SelectedPerson now refers to the list instance itself, not a clone. It becomes null
      // when the reloaded list no longer contains that id.
      this.Model.SelectedPerson = Personen.Where(p => p.PrsID == selectedPersonId).FirstOrDefault();

      // Only a pensum change that is not a termination leads to the notice and then to the
      // department view, so the pensum per team can be adjusted.
      if (this.Model.SelectedPerson != null && setPensumView.PensumChanged && !setPensumView.IsKuendigung) {
        const string msg = "Das Pensum von {0} {1} wurde geändert.\n"
          + "Bitte passen Sie das Pensum pro Team (Abteilung) an das neue Pensum an.";

        MessageBox.Show(string.Format(msg, this.Model.SelectedPerson.Name, this.Model.SelectedPerson.Nachname)
          , "Pensum anpassen", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
        OnSetAbteilung(null);
      }
    }
    #endregion SetPensum

    #region SetAbteilung

    public ICommand SetAbteilungCommand {
      get {
        if (_setabteilungcommand == null) {
          _setabteilungcommand = new RelayCommand(OnSetAbteilung,
                  p => Model.SelectedPerson != null && !Model.SelectedPerson.IsNew);
        }
        return _setabteilungcommand;
      }
    }

    /// <summary>
    /// Opens the department assignment view for the selected person, then reloads that person's
    /// departments into the model.
    /// </summary>
    private void OnSetAbteilung(object parameter) {
      var window = GetService<IMainWindowDisplayContainer>();
      window.AddSimpleContentItem(enDisplayItemType.SetPersonAbteilung, new SetPersonAbteilung(this.Model.SelectedPerson.PrsID));
      var dataAccess = GetService<IAbteilungDataAccess>();
      Model.Abteilungen = dataAccess.GetPersonAbteilungen(this.Model.SelectedPerson.PrsID, true, false);
    }
    #endregion SetAbteilung

    #region HollidayCommand

    public ICommand HollidayCommand {
      get {
        if (_hollidayCommand == null) {
          _hollidayCommand = new RelayCommand(OnHolliday, p => Model.SelectedPerson != null);
        }
        return _hollidayCommand;
      }
    }

    /// <summary>
    /// Unlike the other person commands, this one is enabled for a new, unsaved person too;
    /// CanExecute only checks that a person is selected.
    /// </summary>
    void OnHolliday(object param) {
      var window = GetService<IMainWindowDisplayContainer>();
      window.AddSimpleContentItem(enDisplayItemType.HolidayStamm, new HolidayStamm(this.Model.SelectedPerson.PrsID));
    }

    #endregion HollidayCommand

    #endregion commands


    #region properties

    /// <summary>
    /// Created on first access and never replaced, so bindings to Model's members stay attached.
    /// </summary>
    public PersonalStammModel Model {
      get {
        if (_model == null) {
          _model = new PersonalStammModel();
        }
        return _model;
      }
    }

    /// <summary>
    /// In design mode a new empty collection is returned on every read, without calling any
    /// service.
    /// </summary>
    public IList<Person> Personen {
      get {
        if (Designer.IsDesignMode)
          return new ObservableCollection<Person>();

        // A null result from GetPersonen becomes an empty list. Every newly created collection
        // gets its default view assigned, which resets PersonenDisplayView and its filter.
        if (_personen == null) {
          var dataAccess = GetService<IPersonDataAccess>();
          var persons = dataAccess.GetPersonen(showAll: ShowAllPersonen);
          _personen = persons != null ? new ObservableCollection<Person>(persons) : new ObservableCollection<Person>();

          // Refresh PersonenDisplayView
          this.PersonenDisplayView = CollectionViewSource.GetDefaultView(_personen);
        }
        return _personen;
      }

      set {
        _personen = value;
        RaisePropertyChanged("Personen");

        if (value != null) {
          // refresh PersonenDisplayView if not null
          this.PersonenDisplayView = CollectionViewSource.GetDefaultView(value);
        }
      }
    }

    /// <summary>
    /// The grid keeps the original object while edits go to a clone, so unsaved changes are not
    /// shown in the grid until Save replaces the entry. Setting null only clears the selection and
    /// leaves the model as it was.
    /// </summary>
    public Person ActiveGridItem {
      get { return this._activegriditem; }
      set {
        this._activegriditem = value;
        RaisePropertyChanged("ActiveGridItem");

        if (value == null)
          return;

        Model.SelectedPerson = value.Clone();

        var pensumAccess = GetService<IPensumDataAccess>();
        Model.Pensum = pensumAccess.GetPensum(value.PrsID);

        var abteilungAccess = GetService<IAbteilungDataAccess>();
        Model.Abteilungen = abteilungAccess.GetPersonAbteilungen(value.PrsID, true, false);

        var anstellungAccess = GetService<IAnstellungDataAccess>();
        Model.Anstellung = anstellungAccess.GetPersonAnstellung(value.PrsID);
      }
    }

    /// <summary>
    /// FilterString is cleared first. With an empty filter the predicate passes every row without
    /// recording any, so no person gets selected. Then the list is discarded so the next read of
    /// Personen reloads it with the new flag.
    /// </summary>
    public Boolean ShowAllPersonen {
      get { return _showAllPersonen; }
      set {
        _showAllPersonen = value;
        FilterString = "";
        _personen = null;
        RaisePropertyChanged("ShowAllPersonen");
        RaisePropertyChanged("Personen");
      }
    }

    public String FilterString {
      get { return _filterString; }
      set {
        _filterString = value;
        RaisePropertyChanged("FilterString");
        RefreshFilter();
      }
    }

    public ICollectionView PersonenDisplayView { get; set; }
    #region filter methods
    /// <summary>
    /// _displayedItems is reset before Filter is assigned, because assigning it makes the view run
    /// the predicate for each person. The predicate fills the list in view order, and the first
    /// match becomes the active person. With an empty filter nothing is recorded, so the selection
    /// stays as it is.
    /// </summary>
    private void RefreshFilter() {
      var view = this.PersonenDisplayView;
      if (view != null) {
        _displayedItems = new List<Person>();
        view.Filter = Filter;

        // set selected person to first visible, as a click on its row would
        if (_displayedItems.Count > 0) {
          ActiveGridItem = _displayedItems[0];
        }
      }
    }

    /// <summary>
    /// Matches the filter text as a substring of Name, then of Nachname, ignoring case under the
    /// current culture. Example: "ann" matches Name "Johanna" and stops there. A person with both
    /// names empty is hidden whenever a filter is set.
    /// </summary>
    private Boolean Filter(object obj) {
      if (string.IsNullOrEmpty(this.FilterString)) {
        return true;
      }

      var person = obj as Person;

      if (person == null) {
        return false;
      }

      if (string.IsNullOrEmpty(person.Name) && string.IsNullOrEmpty(person.Nachname)) {
        return false;
      }

      var contains = false;
      if (!string.IsNullOrEmpty(person.Name)) {
        contains = person.Name.IndexOf(this.FilterString, StringComparison.CurrentCultureIgnoreCase) >= 0;
      }

      if (!contains && !string.IsNullOrEmpty(person.Nachname)) {
        contains = person.Nachname.IndexOf(this.FilterString, StringComparison.CurrentCultureIgnoreCase) >= 0;
      }
      // Only matching persons are recorded, so RefreshFilter can select the first one shown.
      if (contains) {
        _displayedItems.Add(person);
      }
      return contains;
    }
    #endregion filter methods

    #endregion properties
  }
}
