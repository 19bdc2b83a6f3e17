/*
 * Runs the editor for plan layouts (schemas): it lists the schemas, loads the rows of the active
 * schema into an editable list, edits that list through its commands and writes it back through
 * IPlanSchemaDataAccess. Three pieces of state tie this together. _planLayouts is a lazy cache
 * that is reset to null and re-read. ActiveListItem's setter loads the chosen schema's rows into
 * SelectedPlanLayout. _selectedPlanLayoutCopy holds clones of the rows, which Changed compares
 * against so the user is asked to save before switching. Every row edit renumbers PersonSchemaID
 * to match the 1-based list position, and later inserts and moves rely on that.
 */
using personalplaner.business;
using personalplaner.business.enums;
using personalplaner.business.extensions;
using personalplaner.business.stamm;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.common.mvvm.mediator;
using personalplaner.gui.stamm.views;
using personalplaner.gui.stamm.windows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;
using personalplaner.gui.Properties;

namespace personalplaner.gui.stamm.viewmodels
{
    public class PlanLayoutStammViewModel : BaseViewModel
    {
        //commands
        private ICommand _addpersoncommand;
        private ICommand _addabteilungcommand;
        private ICommand _delrowcommand;
        private ICommand _addservicescommand;
        private ICommand _changestatuscommand;
        private ICommand _newcommand;
        private ICommand _copycommand;
        private ICommand _okcommand;
        private ICommand _cancelcommand;
        private ICommand _deleteCommand;
        private ICommand _savecommand;
        /// <summary>
        /// Cached schema list; null means the next read of PlanLayouts queries the data access
        /// again and reselects the first schema.
        /// </summary>
        private IList<PlanSchema> _planLayouts;
        /// <summary>
        /// Passed straight to GetSchemas when the list is reloaded.
        /// </summary>
        private bool _showInactive;

        private PlanSchema _activeListItem;
        /// <summary>
        /// Clones of the rows taken on load and after a successful save; Changed compares the
        /// working rows to these.
        /// </summary>
        private IList<PlanSchemaItem> _selectedPlanLayoutCopy;

        /// <summary>
        /// Working rows in display order. Department header rows and their person or empty rows
        /// share this one list.
        /// </summary>
        private IList<PlanSchemaItem> _selectedPlanLayout;
        private PlanSchemaItem _selectedPlanlayoutItem;
        private bool _isSingleItem;

        public PlanLayoutStammViewModel(DependencyObject parent)
            : base(parent)
        { }

        /// <summary>
        /// Only ShowPrsId is copied onto the loaded rows; nothing is reloaded, and NameDisplay is
        /// not refreshed here.
        /// </summary>
        [MediatorMessageSink("SettingsRefresh")]
        public void SettingsRefresh()
        {
            if (SelectedPlanLayout == null) return;
            var dataAccess = GetService<personalplaner.servicemodel.dataaccess.IOptionsDataAccess>();
            foreach (var item in SelectedPlanLayout)
            {
                item.ShowPrsId = dataAccess.ShowPrsId;
            }
        }

        /// <summary>
        /// The id is not used: the whole cache is dropped, and raising the notification makes bound
        /// views read PlanLayouts again, which reloads it.
        /// </summary>
        [MediatorMessageSink("SchemaDeleted", ParameterType = typeof(int))]
        public void SchemaDeleted(int schemaId)
        {
            _planLayouts = null;
            RaisePropertyChanged("PlanLayouts");
        }

        /// <summary>
        /// Reading PlanLayouts may first lazily load every schema and select the first one, which
        /// the Clear below then empties. Single-item mode is switched on even when the schema is
        /// not found, leaving an empty list.
        /// </summary>
        public void SetSinglePlanSchema(int schemaid)
        {
            var da = GetService<personalplaner.servicemodel.dataaccess.IPlanSchemaDataAccess>();
            var schema = da.GetSchema(schemaid);

            PlanLayouts.Clear();

            IsSingleItem = true;
            if (schema == null) return;

            // Only the in-memory object is marked Active, so IsAktivieren reports false for it;
            // this method does not persist the status.
            schema.Status = enStatus.Active;

            PlanLayouts.Add(schema);
            // Goes through the ActiveListItem setter, which may prompt to save pending edits and
            // then loads this schema's rows.
            ActiveListItem = schema;


        }

        public override void Loaded()
        {
            var mw = GetService<IMainWindowDisplayContainer>();
            mw.IsWaitVisible = false;
            // Unload cleared the selection; the single layout is shown again when the view is back
            // (e.g. from "Dienste zuweisen").
            if (IsSingleItem && ActiveListItem == null && PlanLayouts.Count > 0)
                ActiveListItem = PlanLayouts[0];
        }
        

        /// <summary>
        /// Setting null goes through the setter, so unsaved edits are offered for saving before the
        /// rows are cleared.
        /// </summary>
        public override void Unload()
        {
            ActiveListItem = null;
        }

        /// <summary>
        /// Moves a person or empty row to index, clamped inside its own department's block. The
        /// bounds come from PersonSchemaID minus one, so they rely on IDs equalling positions plus
        /// one. Example: department rows with IDs 4 to 7 sit at indices 3 to 6. Moving the ID 4 row
        /// to index 10 removes it, recomputes the bounds from the remaining IDs 5 to 7 (indices 4
        /// and 6), clamps 10 to 6 and inserts it after the ID 7 row.
        /// </summary>
        internal void MoveItemTo(PlanSchemaItem data, int index)
        {
            if (index < 0) return;
            // Department header rows never move.
            if (data == null || data.RowType == enPlanRowType.Abteilung) return;

            if (SelectedPlanLayout.IndexOf(data) == index) return;

            var maxByAbteilung = SelectedPlanLayout.Where(a => a.AbteilungID == data.AbteilungID && a.RowType != enPlanRowType.Abteilung).ToList().Max(a => a.PersonSchemaID) - 1;
            var minByAbteilung = SelectedPlanLayout.Where(a => a.AbteilungID == data.AbteilungID && a.RowType != enPlanRowType.Abteilung).ToList().Min(a => a.PersonSchemaID) - 1;

            // The row is already at its department's edge and is pushed further outward, so
            // nothing changes.
            if (SelectedPlanLayout.IndexOf(data) == maxByAbteilung && index >= maxByAbteilung) return;
            if (SelectedPlanLayout.IndexOf(data) == minByAbteilung && index <= minByAbteilung) return;

            // Removed first so the bounds below describe the department without this row.
            SelectedPlanLayout.Remove(data);

            maxByAbteilung = SelectedPlanLayout.Where(a => a.AbteilungID == data.AbteilungID && a.RowType != enPlanRowType.Abteilung).ToList().Max(a => a.PersonSchemaID) - 1;
            minByAbteilung = SelectedPlanLayout.Where(a => a.AbteilungID == data.AbteilungID && a.RowType != enPlanRowType.Abteilung).ToList().Min(a => a.PersonSchemaID) - 1;

            if (index < minByAbteilung)
                index = minByAbteilung;
            if (index > maxByAbteilung)
                index = maxByAbteilung;

            SelectedPlanLayout.Insert(index, data);
            // Renumbers every row 1..n so IDs match positions again for the next move or insert.
            index = 1;
            foreach (var item in SelectedPlanLayout)
            {
                item.PersonSchemaID = index;
                index++;
            }
        }

        #region Commands

        public ICommand AddPersonCommand
        {
            get
            {
                if (_addpersoncommand == null)
                    _addpersoncommand = new RelayCommand(OnAddPerson, parameter => SelectedPlanLayout != null && SelectedPlanLayout.Count > 0);
                return _addpersoncommand;
            }
        }

        private void OnAddPerson(object parameter)
        {
            var abtlist = from a in SelectedPlanLayout where a.RowType == enPlanRowType.Abteilung 
                          select new Abteilung {AbteilungID = a.AbteilungID, Name = a.AbteilungName};

            var wnd = new AddPersonToSchema(abtlist, SelectedPlanLayout) { Owner = Window.GetWindow(Parent) };
            if (wnd.ShowDialog() == false) return;

            PlanSchemaItem schemaItem;
            // An empty row carries only the department and RowType None, with no person or name
            // data.
            if (wnd.IsEmptyRow)
            {
                var abt = wnd.SelectedAbteilung;
                schemaItem = new PlanSchemaItem { AbteilungID = abt.AbteilungID, RowType = enPlanRowType.None};
            }
            else
            {
                var abt = wnd.SelectedAbteilung;
                var person = wnd.SelectedPerson;
                // The current display options are copied onto the new row so it shows like the
                // rows loaded from storage.
                var opt = GetService<personalplaner.servicemodel.dataaccess.IOptionsDataAccess>();
                schemaItem = new PlanSchemaItem { AbteilungID = abt.AbteilungID, AbteilungName = abt.Name, PrsID = person.PrsID, Vorname = person.Name, Nachname = person.Nachname,
                ShowPrsId = opt.ShowPrsId, NameDisplay = opt.NameDisplayOption};                
            }

            // Max on the 1-based IDs equals the 0-based index just after the department's last
            // row. For example, if the last row has ID 7, the new row is inserted at index 7 and
            // becomes position 8. This depends on the IDs matching the list positions.
            var newSortOrder = (from a in SelectedPlanLayout where a.AbteilungID == wnd.SelectedAbteilung.AbteilungID select a.PersonSchemaID).ToList().Max();
            SelectedPlanLayout.Insert(newSortOrder, schemaItem);

            //reorder built in sortorder
            newSortOrder = 1;
            foreach (var item in SelectedPlanLayout)
            {
                item.PersonSchemaID = newSortOrder;
                newSortOrder++;
            }
        }
        
        public ICommand AddAbteilungCommand
        {
            get
            {
                if (_addabteilungcommand == null)
                    _addabteilungcommand = new RelayCommand(OnAddAbteilung, parameter => SelectedPlanLayout != null);
                return _addabteilungcommand;
            }
        }

        /// <summary>
        /// Rebuilds the layout from the departments chosen in the dialog, in the dialog's order. A
        /// department already present keeps its existing rows. A newly chosen one gets its rows
        /// from GetPersonenInAbteilung. Departments left out are dropped. If the dialog returns no
        /// departments, the list is not cleared and stays as it was apart from renumbering.
        /// </summary>
        private void OnAddAbteilung(object parameter)
        {
            var wnd = new AddAbteilungToSchema {Owner = Window.GetWindow(Parent)};
            var abtZugeteilt = (from a in SelectedPlanLayout where a.RowType == enPlanRowType.Abteilung
                                select new Abteilung {AbteilungID = a.AbteilungID, Name = a.AbteilungName}).ToList();

            // The current assignment is handed to the dialog only when there is one.
            if (abtZugeteilt.Count() > 0)
                wnd.AbteilungenZugeteilt = abtZugeteilt;

            if (wnd.ShowDialog() == false) return;

            // Snapshot of the current rows, taken before the Clear, so existing rows and their
            // order can be reused below.
            var selectedItems = SelectedPlanLayout.ToList();
            if (wnd.AbteilungenZugeteilt.Count > 0) SelectedPlanLayout.Clear();

            var dataAccess = GetService<personalplaner.servicemodel.dataaccess.IPlanSchemaDataAccess>();
            foreach (var abt in wnd.AbteilungenZugeteilt)
            {
                var newitems = selectedItems.Where(psi => psi.AbteilungID == abt.AbteilungID);
                if (newitems.Count() == 0)
                {
                    newitems = dataAccess.GetPersonenInAbteilung(abt.AbteilungID);
                }
                foreach (var psi in newitems)
                {
                    SelectedPlanLayout.Add(psi);
                }
            }

            //reorder built in sortorder
            var pos = 1;
            foreach (var item in SelectedPlanLayout)
            {
                item.PersonSchemaID = pos;
                pos++;
            }
            return;

        }


        public ICommand DeleteRowCommand
        {
            get
            {
                if (_delrowcommand == null)
					_delrowcommand = new RelayCommand<PlanSchemaItem>(OnDeleteRow, parameter => SelectedPlanLayout != null && parameter != null && parameter.RowType != enPlanRowType.Abteilung);
                return _delrowcommand;
            }
        }

        private void OnDeleteRow(PlanSchemaItem parameter)
        {
            SelectedPlanLayout.Remove(parameter);

            //reorder built in sortorder
            var pos = 1;
            foreach (var item in SelectedPlanLayout)
            {
                item.PersonSchemaID = pos;
                pos++;
            }
        }


        public ICommand AddServicesCommand
        {
            get
            {
                if (_addservicescommand == null)
                    _addservicescommand = new RelayCommand(OnAddServices, parameter => SelectedPlanLayout != null);
                return _addservicescommand;
            }
        }

        /// <summary>
        /// Opens the service assignment view for the active schema's ID as a main-window content
        /// item; Loaded reselects the single layout when this view returns.
        /// </summary>
        private void OnAddServices(object parameter)
        {
            var ad2l = new AddDiensteToLayout(ActiveListItem.SchemaID);
            var mw = GetService<IMainWindowDisplayContainer>();
            mw.AddSimpleContentItem(enDisplayItemType.AddDienstToLayout, ad2l, true);
        }

        public ICommand ChangeStatusCommand
        {
            get
            {
                if (_changestatuscommand == null)
                    _changestatuscommand = new RelayCommand(OnchangeStatus, parameter => ActiveListItem != null);
                return _changestatuscommand;
            }
        }

        /// <summary>
        /// Flips the stored status (Active becomes false, anything else true). The reload then
        /// reselects the first schema through the setter, which can prompt to save.
        /// </summary>
        private void OnchangeStatus(object parameter)
        {
            var dataAccess = GetService<personalplaner.servicemodel.dataaccess.IPlanSchemaDataAccess>();
            dataAccess.UpdateSchemaStatus(ActiveListItem.SchemaID, ActiveListItem.Status == enStatus.Active ? false : true);
            _planLayouts = null;
            RaisePropertyChanged("PlanLayouts");
        }

        public ICommand NewCommand
        {
            get
            {
                if (_newcommand == null)
                    _newcommand = new RelayCommand(OnNew);
                return _newcommand;
            }
        }
    	
        /// <summary>
        /// The ActiveListItem setter runs first: it prompts for pending edits and loads rows for
        /// the blank schema. The empty collection then replaces those rows and also resets the
        /// snapshot, so Changed is false until a row is added.
        /// </summary>
        private void OnNew(object parameter)
        {
            ActiveListItem = new PlanSchema();
            SelectedPlanLayout = new ObservableCollection<PlanSchemaItem>();
        }
        
        public ICommand CopyCommand
        {
            get
            {
                if (_copycommand == null)
                    _copycommand = new RelayCommand(OnCopy, parameter => ActiveListItem != null && !ActiveListItem.IsNew);
                return _copycommand;
            }
        }

        /// <summary>
        /// Keeps only the old name. The rows are loaded again by the old ID, and the
        /// SelectedPlanLayout setter snapshots them at once.
        /// </summary>
        private void OnCopy(object parameter)
        {
            var oldId = ActiveListItem.SchemaID;
            ActiveListItem = new PlanSchema {  Name = ActiveListItem.Name};

            var dataAccess = GetService<personalplaner.servicemodel.dataaccess.IPlanSchemaDataAccess>();
            var schema = dataAccess.GetPlanSchema(oldId);

            SelectedPlanLayout = schema != null ? new ObservableCollection<PlanSchemaItem>(schema) : null;
        }

        public ICommand OkCommand
        {
            get
            {
                if (_okcommand == null)
                    _okcommand = new RelayCommand(OnOkCommand);
                return _okcommand;
            }
        }

        /// <summary>
        /// Ok and Cancel both only return to the previous view; neither saves nor discards anything
        /// itself.
        /// </summary>
        private void OnOkCommand(object parameter)
        {
            var mc = GetService<IMainWindowDisplayContainer>();
            mc.MoveToPreviousView();
        }

        public ICommand CancelCommand
        {
            get
            {
                if (_cancelcommand == null)
                    _cancelcommand = new RelayCommand(OnCancelCommand);
                return _cancelcommand;
            }
        }    	

        private void OnCancelCommand(object parameter)
        {
            var mc = GetService<IMainWindowDisplayContainer>();
            mc.MoveToPreviousView();
        }
              

        public ICommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                    _deleteCommand = new RelayCommand(OnDelete, param => ActiveListItem != null && !ActiveListItem.IsNew && !IsSingleItem);
                return _deleteCommand;
            }
        }
    	
        /// <summary>
        /// Deletion is refused, and the names of the plans using the schema are listed, when any
        /// plan still uses it. After a successful delete, and only if the option is set and no
        /// active schema remains, the highest SchemaID among all schemas is activated. Example:
        /// only inactive IDs 3 and 9 are left, so 9 becomes active. The list is reloaded whether
        /// the delete succeeded or not.
        /// </summary>
        private void OnDelete(object parameter)
        {
            if (MessageBox.Show(string.Format(Resources.DeletePlanlayoutQuestion, ActiveListItem.Name), Resources.DeletePlanlayout, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                return;

            var dataAccess = GetService<personalplaner.servicemodel.dataaccess.IPlanSchemaDataAccess>();
            var plns = dataAccess.GetPlaeneFromSchemaId(ActiveListItem.SchemaID);
            // A null result counts the same as no plans.
            if (plns != null && plns.Any())
            {
                var sb = new StringBuilder();
                foreach (var pln in plns)
                {
                    sb.AppendLine(string.Format("   - {0}", pln.Name));
                }
                MessageBox.Show(string.Format(Resources.DeleteSchemaPlanExiststToSchemaFormat, sb), Resources.DeletePlanlayout, MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            if (dataAccess.DeleteSchema(ActiveListItem.SchemaID))
            {
                //service aufrufen
                var opt = GetService<personalplaner.servicemodel.dataaccess.IOptionsDataAccess>();

                if (opt.ResetLastSchemaOnDeleteSchema)
                {
                    // False asks for active schemas only, matching how ShowInactive is passed in
                    // PlanLayouts.
                    var schemas = dataAccess.GetSchemas(false);
                    if (schemas == null || !schemas.Any())
                    {
                        schemas = dataAccess.GetSchemas(true);
                        if (schemas != null && schemas.Any())
                        {
                            var newActiveId = schemas.Max(l => l.SchemaID);
                            dataAccess.UpdateSchemaStatus(newActiveId, true);
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(Resources.ErrorWhileDeletingSchema, Resources.DeletePlanlayout, MessageBoxButton.OK, MessageBoxImage.Stop);
            }
            
            _planLayouts = null;
            RaisePropertyChanged("PlanLayouts");            
        }

        public ICommand SaveCommand
        {
            get
            {
                if (_savecommand == null)
                    _savecommand = new RelayCommand(OnSave, p => ActiveListItem != null );
                return _savecommand;
            }
        }
    	
        private void OnSave(object parameter)
        {
            // An empty or missing layout is never written, so a schema without rows cannot be
            // saved.
            if (SelectedPlanLayout == null || SelectedPlanLayout.Count <= 0) return;

            var dataAccess = GetService<personalplaner.servicemodel.dataaccess.IPlanSchemaDataAccess>();
            var id = ActiveListItem.SchemaID;

            // A new schema must have a name before a database ID is created for it; the ID is
            // copied to both SchemaID and ID.
            if (ActiveListItem.IsNew)
            {
                if (!string.IsNullOrEmpty(ActiveListItem.Name))
                {
                    id = dataAccess.CreateNewSchema(ActiveListItem.Name);
                    ActiveListItem.SchemaID = id;
                    ActiveListItem.ID = id;
                    PlanLayouts.Add(ActiveListItem);
                }
                else
                {
                    MessageBox.Show("Es ist kein Name für das Schema vorhanden.", "Kein Name", MessageBoxButton.OK, MessageBoxImage.Warning);
                    RaiseMoveFocus("Name");
                    return;
                }
            }
            else
            {
                // For an existing schema all stored rows are deleted and every current row is
                // rewritten below, so the save is a full replacement.
                dataAccess.DeleteRowsFromSchema(id);
            }

            if (id <= 0)
            {
                MessageBox.Show(Window.GetWindow(Parent),
                                "Es ist ein Fehler beim erstellen des Schemas aufgetrete.\nEs konnte kein Schema erstellt werden.",
                                "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Rows are written in list order, each with its PersonSchemaID.
            foreach (var schemaItem in SelectedPlanLayout)
            {
                dataAccess.SaveSchemaRow(id, schemaItem);
            }

            // The snapshot is taken only once the rows are written, so a save that returns above
            // leaves Changed reporting the unsaved rows.
            _selectedPlanLayoutCopy = new List<PlanSchemaItem>();
            foreach (var schemaItem in _selectedPlanLayout)
            {
                _selectedPlanLayoutCopy.Add(schemaItem.Clone());
            }

            // In single-item mode the plan built on this schema is told to reload through the
            // mediator with the schema ID.
            if (IsSingleItem)
            {
                Mediator.NotifyColleagues("ReloadPlan", id);    
            }
        }

		#endregion Commands
        
        /// <summary>
        /// Lazily loads the schemas, filtered by ShowInactive, wrapping a null result in an empty
        /// collection. Picking the first schema goes through the ActiveListItem setter, so a read
        /// of this property can load rows and show the save prompt.
        /// </summary>
        public IList<PlanSchema> PlanLayouts
        {
            get
            {
                if (_planLayouts == null)
                {
                    var dataAccess = GetService<personalplaner.servicemodel.dataaccess.IPlanSchemaDataAccess>();
                    var list = dataAccess.GetSchemas(ShowInactive);

                    _planLayouts = list != null ? new ObservableCollection<PlanSchema>(list) : new ObservableCollection<PlanSchema>();

                    if (_planLayouts != null && _planLayouts.Count > 0)
                        ActiveListItem = _planLayouts[0];
                }

                return _planLayouts;
            }
        }

        public bool ShowInactive
        {
            get { return _showInactive; }
            // Dropping the cache makes the next read query again with the new filter and reselect
            // the first schema.
            set
            {
                _showInactive = value;
                RaisePropertyChanged("ShowInactive");
                _planLayouts = null;
                RaisePropertyChanged("PlanLayouts");
            }
        }

       
        /// <summary>
        /// Order matters here. The save prompt runs before the field is replaced, because OnSave
        /// writes to the current _activeListItem. It also runs even when the same schema is
        /// assigned again. Null clears the rows; otherwise the rows are loaded by SchemaID and the
        /// SelectedPlanLayout setter takes a fresh snapshot.
        /// </summary>
        public PlanSchema ActiveListItem
        {
            get { return _activeListItem; }
            set
            {
                if(Changed)
                {
                    if (MessageBox.Show(Resources.DieDatenWurdenVeraendertWollenSieSpeichern, Resources.Save, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        OnSave(null);
                }
                _activeListItem = value;
                RaisePropertyChanged("ActiveListItem");
                // IsAktivieren is derived from ActiveListItem and has no setter, so it is raised
                // here.
                RaisePropertyChanged("IsAktivieren");

                if (value == null)
                {
                    SelectedPlanLayout = null;
                    return;
                }

                var dataAccess = GetService<personalplaner.servicemodel.dataaccess.IPlanSchemaDataAccess>();
                var schema = dataAccess.GetPlanSchema(value.SchemaID);

                SelectedPlanLayout = schema != null ? new ObservableCollection<PlanSchemaItem>(schema) : null;
            }
        }
       
        /// <summary>
        /// Reports edits by comparing null state, then count, then PrsID position by position.
        /// Example: working rows [A, B] against the snapshot [B, A] differ at index 0, so the
        /// result is true. Edits that keep the count and the PrsID sequence the same are not
        /// detected.
        /// </summary>
        private bool Changed
        {
            get
            {
                if(_selectedPlanLayoutCopy == null && _selectedPlanLayout == null)
                    return false;
                if (_selectedPlanLayoutCopy == null && _selectedPlanLayout != null ||
                    _selectedPlanLayoutCopy != null && _selectedPlanLayout == null)
                    return true;
                if(_selectedPlanLayoutCopy.Count != _selectedPlanLayout.Count)
                    return true;

                for (int i = 0; i < _selectedPlanLayout.Count; i++)
                {
                    if (_selectedPlanLayout[i].PrsID != _selectedPlanLayoutCopy[i].PrsID)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Assigning rows always takes a new snapshot of clones, so a freshly loaded layout counts
        /// as unchanged.
        /// </summary>
        public IList<PlanSchemaItem> SelectedPlanLayout
        {
            get { return _selectedPlanLayout; }
            set
            {
                _selectedPlanLayout = value;
                RaisePropertyChanged("SelectedPlanLayout");
                if (value != null)
                {
                    _selectedPlanLayoutCopy = new List<PlanSchemaItem>();
                    foreach (var schemaItem in _selectedPlanLayout)
                    {
                        _selectedPlanLayoutCopy.Add(schemaItem.Clone());
                    }
                }
                else
                {
                    _selectedPlanLayoutCopy = null;
                }
            }
        }

        public PlanSchemaItem SelectedPlanlayoutItem
        {
            get { return _selectedPlanlayoutItem; }
            set
            {
                _selectedPlanlayoutItem = value;
                RaisePropertyChanged("SelectedPlanlayoutItem");
            }
        }

        /// <summary>
        /// True only when the active schema is inactive, so the view can offer to activate it.
        /// </summary>
        public bool IsAktivieren
        {
            get
            {
                if (ActiveListItem == null) return false;
                return ActiveListItem.Status == enStatus.Inactive;
            }
        }

        /// <summary>
        /// Set by SetSinglePlanSchema. It blocks DeleteCommand, triggers ReloadPlan after a save
        /// and lets Loaded reselect the layout.
        /// </summary>
        public bool IsSingleItem
        {
            get { return _isSingleItem; }
            set
            {
                _isSingleItem = value;
                RaisePropertyChanged("IsSingleItem");
            }
        }

    }

}
