/*
 * Keeps the list of Anstellung entries entered in a wizard step, together with the one entry being
 * edited and the Save, New and Delete commands. The edited entry is either a fresh Anstellung from
 * SetNewAnstellung or a row picked in the grid through ActiveGridItem, whose setter copies the row
 * into SelectedAnstellung. Save adds a fresh entry to the list, or keeps an edited row where it
 * is, and then starts a new entry. Delete removes the picked row, and New drops the pick without
 * saving.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using personalplaner.business.stamm;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.commands;
using personalplaner.common.mvvm.common;

namespace personalplaner.gui.common.viewmodels.models
{
   public class InitWizardAnstellungModel : BaseModel
   {
      private ICommand _savecommand;
      private ICommand _newcommand;
      private ICommand _deleteCommand;
      /// <summary>
      /// Created on first read as an ObservableCollection, so a bound grid sees the adds and
      /// removes made by the commands.
      /// </summary>
      private IList<Anstellung> _anstellungen;
      private Anstellung _activegriditem;
      private Anstellung _selectedAnstellung;

      public InitWizardAnstellungModel()
      {
         SetNewAnstellung();
      }

      private void SetNewAnstellung()
      {
         // Each reset builds a new instance with EinsatzProTag 1 and Prioritaet 0, so an object
         // already saved to the list is never overwritten by later edits.
         SelectedAnstellung = new Anstellung { EinsatzProTag = 1, Prioritaet = 0 };
      }

      public ICommand SaveCommand
      {
         get
         {
            if (_savecommand == null)
            {
               // Save is enabled only while an entry is being edited and that entry reports
               // IsValid.
               _savecommand =
                  new RelayCommand(OnSave, parameter => SelectedAnstellung != null && SelectedAnstellung.IsValid);
            }
            return _savecommand;
         }
      }

      private void OnSave(Object parameter)
      {
         // Adds the edited object itself. A row that came from the grid is already in the list
         // and is edited in place.
         if (!Anstellungen.Contains(SelectedAnstellung))
            Anstellungen.Add(SelectedAnstellung);
         // Clearing ActiveGridItem also sets SelectedAnstellung to null through its setter, so
         // SetNewAnstellung must come after it or nothing would be left to edit.
         ActiveGridItem = null;
         SetNewAnstellung();
      }

      public ICommand NewCommand
      {
         get
         {
            if (_newcommand == null)
            {
               _newcommand = new RelayCommand(OnNew);
            }
            return _newcommand;
         }
      }

      private void OnNew(Object parameter)
      {
         ActiveGridItem = null;
         SetNewAnstellung();
      }

      public ICommand DeleteCommand
      {
         get
         {
            if (_deleteCommand == null)
            {
               // Delete is enabled only while a grid row is picked, not for a fresh unsaved entry.
               _deleteCommand = new RelayCommand(OnDelete, param => ActiveGridItem != null);
            }
            return _deleteCommand;
         }
      }

      private void OnDelete(Object parameter)
      {
         // Here SelectedAnstellung is the picked grid row, because the ActiveGridItem setter
         // copied it there.
         Anstellungen.Remove(SelectedAnstellung);
         ActiveGridItem = null;
         SetNewAnstellung();
      }

      public IList<Anstellung> Anstellungen
      {
         get
         {
            if (_anstellungen == null)
            {
               _anstellungen = new ObservableCollection<Anstellung>();
            }
            return _anstellungen;
         }
      }

      public Anstellung ActiveGridItem
      {
         get
         {
            return _activegriditem;
         }
         set
         {
            _activegriditem = value;
            RaisePropertyChanged("ActiveGridItem");
            // Selecting a grid row makes it the edited item. Setting it to null leaves nothing
            // selected until SetNewAnstellung runs.
            SelectedAnstellung = value;
         }
      }

      public Anstellung SelectedAnstellung
      {
         get
         {
            return _selectedAnstellung;
         }
         set
         {
            _selectedAnstellung = value;
            RaisePropertyChanged("SelectedAnstellung");
            // IsEditEnabled is derived from SelectedAnstellung, so its change is announced
            // together with it.
            RaisePropertyChanged("IsEditEnabled");
         }
      }

      /// <summary>
      /// Becomes false when ActiveGridItem is set to null and stays false until SetNewAnstellung
      /// supplies a new entry.
      /// </summary>
      public Boolean IsEditEnabled
      {
         get
         {
            return SelectedAnstellung != null;
         }
      }
   }
}
