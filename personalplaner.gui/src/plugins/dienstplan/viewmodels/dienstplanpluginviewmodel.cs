/*
 * View model for the duty plan plugin. It lazily loads the Dienst list, with a filterable default
 * view, and the ArbeitsPlanHeader list through data access services from GetService. It keeps one
 * DienstPlanView per opened header in ArbeitsPlaene. Selecting a header creates or reuses that
 * header's view and asks IViewControler to show it, and selecting a view writes its header back.
 * Mediator messages add, delete, remove, close and reload plans. The header setter switches the
 * main window wait indicator on, and the close, remove and delete handlers switch it off again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;
using personalplaner.business;
using personalplaner.business.stamm;
using personalplaner.common;
using personalplaner.common.mvvm;
using personalplaner.common.mvvm.common;
using personalplaner.common.mvvm.mediator;
using personalplaner.common.plugins;
using personalplaner.gui.plugins.dienstplan.views;
using personalplaner.servicemodel.dataaccess;
using System.Collections.ObjectModel;

namespace personalplaner.gui.plugins.dienstplan.viewmodels
{
   public class DienstPlanPluginViewModel : BaseViewModel, IDienstPlanControler
   {
      /// <summary>
      /// Set only when Dienste is loaded, so it stays null until the Dienste getter has run, and
      /// RefreshFilter does nothing before then.
      /// </summary>
      public ICollectionView DiensteView { get; set; }

      private IList<Dienst> _dienste;
      public IList<Dienst> Dienste
      {
         get
         {
            // In the designer a new empty collection is returned on every read, and nothing is
            // loaded or cached.
            if (Designer.IsDesignMode)
            {
               return new ObservableCollection<Dienst>();
            }

            if (_dienste == null)
            {
               var datasvc = GetService<IDiensteDataAccess>();
               var col = datasvc.GetDienste(false, true);
               // A null result from the service gives an empty list rather than a null one.
               _dienste = col != null ? new ObservableCollection<Dienst>(col) : new ObservableCollection<Dienst>();
               // The filter in RefreshFilter is attached to this default view of the collection.
               DiensteView = CollectionViewSource.GetDefaultView(_dienste);
               if (_dienste.Count > 0)
               {
                  // The first duty is preselected whenever the loaded list has any items.
                  SelectedDienst = _dienste[0];
               }
            }

            return _dienste;
         }
         set
         {
            // Setting null, as RefreshDienste does, makes the next read reload the list, build a
            // new DiensteView and preselect the first duty again.
            _dienste = value;
            RaisePropertyChanged("Dienste");
         }
      }

      private IList<ArbeitsPlanHeader> _arbeitsplanheaderlist;
      public IList<ArbeitsPlanHeader> ArbeitsPlanHeaderList
      {
         get
         {
            if (Designer.IsDesignMode)
            {
               return new ObservableCollection<ArbeitsPlanHeader>();
            }

            if (_arbeitsplanheaderlist == null)
            {
               var datasvc = GetService<IPlanDataAccess>();
               var col = datasvc.GetArbeitsPlaene(true);
               // Headers are sorted by PlanId with the highest first.
               _arbeitsplanheaderlist = col != null ? new ObservableCollection<ArbeitsPlanHeader>(col.OrderByDescending(ap => ap.PlanId)) : new ObservableCollection<ArbeitsPlanHeader>();
            }

            return _arbeitsplanheaderlist;
         }
      }

      private ArbeitsPlanHeader _selectedArbeitsPlanHeader;
      public ArbeitsPlanHeader SelectedArbeitsPlanHeader
      {
         get
         {
            return _selectedArbeitsPlanHeader;
         }
         set
         {
            // The wait indicator is switched on here and only switched off in this setter when the
            // header is cleared; otherwise the close, remove and delete handlers switch it off.
            var mwservice = GetService<IMainWindowDisplayContainer>();
            mwservice.IsWaitVisible = true;
            using (new WaitCursor())
            {
               _selectedArbeitsPlanHeader = value;
               RaisePropertyChanged("SelectedArbeitsPlanHeader");
               if (value == null)
               {
                  SelectedArbeitsPlan = null;
                  mwservice.IsWaitVisible = false;
               }
               else
               {
                  // One DienstPlanView is built per header and then reused, so switching back to a
                  // header keeps its open view.
                  if (!ArbeitsPlaene.ContainsKey(value))
                  {
                     ArbeitsPlaene.Add(value, new DienstPlanView(value.PlanId, this));
                  }

                  // This goes through the SelectedArbeitsPlan setter, which shows the view and
                  // finds this same header again, so it raises no second change notice.
                  SelectedArbeitsPlan = ArbeitsPlaene[value];
               }
            }
         }
      }

      /// <summary>
      /// Maps each opened header to its view. A header in ArbeitsPlanHeaderList that has not been
      /// opened has no entry here.
      /// </summary>
      private Dictionary<ArbeitsPlanHeader, DienstPlanView> _arbeitsPlaene;
      public Dictionary<ArbeitsPlanHeader, DienstPlanView> ArbeitsPlaene
      {
         get
         {
            if(_arbeitsPlaene==null)
            {
               _arbeitsPlaene = new Dictionary<ArbeitsPlanHeader, DienstPlanView>();
            }
            return _arbeitsPlaene;
         }
      }

      private DienstPlanView _selectedArbeitsPlan;
      public DienstPlanView SelectedArbeitsPlan
      {
         get
         {
            return _selectedArbeitsPlan;
         }
         set
         {
            // The field is stored before SelectControl, so a ViewControlerSelectionChanged for
            // this same element compares equal and keeps the header.
            _selectedArbeitsPlan = value;
            RaisePropertyChanged("SelectedArbeitsPlan");
            if(value==null)
            {
               return;
            }

            var selectionservice = GetService<IViewControler>();
            selectionservice.SelectControl(value);

            // Looks up the header that owns this view. The field is written directly, so the
            // header setter, with its wait indicator and view lookup, does not run again. For
            // example, closing plan B while plan A stays open makes A's view current and sets the
            // header to A here.
            foreach (var plan in ArbeitsPlaene.Keys)
            {
               if (ArbeitsPlaene[plan] == value)
               {
                  if(SelectedArbeitsPlanHeader == plan)
                  {
                     break;
                  }
                  _selectedArbeitsPlanHeader = plan;
                  RaisePropertyChanged("SelectedArbeitsPlanHeader");
                  break;
               }
            }
         }
      }

      [MediatorMessageSink("ViewControlerSelectionChanged", ParameterType = typeof(UIElement))]
      public void ViewControlerSelectionChanged(UIElement selectedElement)
      {
         // Showing any element other than the current plan view clears the header, and through its
         // setter also the plan view and the wait indicator.
         if(selectedElement != SelectedArbeitsPlan)
         {
            SelectedArbeitsPlanHeader = null;
         }
      }

      [MediatorMessageSink("NewPlanAdded", ParameterType = typeof(int))]
      public void NewPlanAdded(int planid)
      {
         var datasvc = GetService<IPlanDataAccess>();
         // A list loaded after the plan was created (the plan screen opened for it) holds it already.
         var ap = ArbeitsPlanHeaderList.FirstOrDefault(a => a.PlanId == planid);
         // A plan missing from the list is read from the data service and inserted at the top.
         if (ap == null)
         {
            ap = datasvc.GetArbeitsPlan(planid);
            ArbeitsPlanHeaderList.Insert(0, ap);
         }
         // The header setter creates the view for the plan and shows it.
         SelectedArbeitsPlanHeader = ap;
      }

      [MediatorMessageSink("PlanDeleted", ParameterType = typeof(int))]
      public void PlanDeleted(int planid)
      {
         ArbeitsPlanHeader toRemove = null;
         foreach (var ap in ArbeitsPlanHeaderList)
         {
            if (ap.PlanId == planid)
            {
               toRemove = ap;
               break;
            }
         }

         if (toRemove == null)
         {
            // An unknown plan id is ignored, and the wait indicator is left as it is.
            return;
         }

         // The header and its open view are both dropped, unlike ClosePlan, which keeps the
         // header.
         ArbeitsPlanHeaderList.Remove(toRemove);
         ArbeitsPlaene.Remove(toRemove);

         if (ArbeitsPlaene.Keys.Count > 0)
         {
            // The view under the last key in the dictionary's enumeration becomes current, and its
            // setter selects the matching header.
            SelectedArbeitsPlan = ArbeitsPlaene[ArbeitsPlaene.Keys.Last()];
         }
         else
         {
            SelectedArbeitsPlan = null;
            var viewcontroler = GetService<IViewControler>();
            viewcontroler.SelectControl(null);
         }

         var mwservice = GetService<IMainWindowDisplayContainer>();
         // After a match the wait indicator is switched off whether or not views remain, unlike in
         // RemovePlan.
         mwservice.IsWaitVisible = false;
      }


      [MediatorMessageSink("RemovePlan", ParameterType = typeof(int))]
      public void RemovePlan(int planid)
      {
         ArbeitsPlanHeader toRemove = null;
         foreach (var ap in ArbeitsPlanHeaderList)
         {
            if(ap.PlanId == planid)
            {
               toRemove = ap;
               break;
            }
         }

         if(toRemove==null)
         {
            return;
         }

         ArbeitsPlanHeaderList.Remove(toRemove);
         // Same removal as PlanDeleted, but the wait indicator is switched off only when no open
         // view remains.
         ArbeitsPlaene.Remove(toRemove);

         if(ArbeitsPlaene.Keys.Count>0)
         {
            SelectedArbeitsPlan = ArbeitsPlaene[ArbeitsPlaene.Keys.Last()];
         }
         else
         {
            SelectedArbeitsPlan = null;
            var viewcontroler = GetService<IViewControler>();
            viewcontroler.SelectControl(null);
            var mwservice = GetService<IMainWindowDisplayContainer>();
            mwservice.IsWaitVisible = false;
         }
      }

      [MediatorMessageSink("RefreshPlanList")]
      public void RefreshPlanList()
      {
         // All open views are dropped first. Setting the header to null then clears the plan view
         // and the wait indicator without touching the dictionary.
         _arbeitsPlaene = null;
         SelectedArbeitsPlanHeader = null;
         // The list is cleared and refilled in place, so bindings keep the same instance. Reading
         // it through the property also makes sure the field below is not null.
         ArbeitsPlanHeaderList.Clear();
         var datasvc = GetService<IPlanDataAccess>();
         var plaene = datasvc.GetArbeitsPlaene(true);
         if (plaene != null)
         {
            var orderedplaene = plaene.OrderByDescending(ap => ap.PlanId);
            foreach (var p in orderedplaene)
            {
               _arbeitsplanheaderlist.Add(p);
            }
         }
      }

      [MediatorMessageSink("RefreshDienste")]
      public void RefreshDienste()
      {
         // Clearing the list makes the next read of Dienste reload it from the service.
         Dienste = null;
      }

      [MediatorMessageSink("ClosePlan", ParameterType = typeof(int))]
      public void ClosePlan(int planId)
      {
         // Looks the plan up by PlanId in the header list. An id that is not there leaves
         // everything unchanged.
         ArbeitsPlanHeader toRemove = null;
         foreach(var a in ArbeitsPlanHeaderList)
         {
            if(a.PlanId == planId)
            {
               toRemove = a;
               break;
            }
         }

         if(toRemove == null)
         {
            return;
         }

         // Only the open view is closed; the header stays in ArbeitsPlanHeaderList so it can be
         // opened again. With no view left the header selection is cleared through its field, so
         // the wait indicator stays off and a click on the header opens the plan again.
         ArbeitsPlaene.Remove(toRemove);
         if (ArbeitsPlaene.Keys.Count > 0)
         {
            SelectedArbeitsPlan = ArbeitsPlaene[ArbeitsPlaene.Keys.Last()];
         }
         else
         {
            SelectedArbeitsPlan = null;
            _selectedArbeitsPlanHeader = null;
            RaisePropertyChanged("SelectedArbeitsPlanHeader");
            var viewcontroler = GetService<IViewControler>();
            viewcontroler.SelectControl(null);
            var mwservice = GetService<IMainWindowDisplayContainer>();
            mwservice.IsWaitVisible = false;
         }
      }

      private string _filterString;
      public string FilterString
      {
         get
         {
            return _filterString;
         }
         set
         {
            _filterString = value;
            RaisePropertyChanged("FilterString");
            // Every change to the text reapplies the filter and may change SelectedDienst.
            RefreshFilter();
         }
      }

      private Dienst _selectedDienst;
      public Dienst SelectedDienst
      {
         get
         {
            return _selectedDienst;
         }
         set
         {
            _selectedDienst = value;
            RaisePropertyChanged("SelectedDienst");
         }
      }

      /// <summary>
      /// Filled by Filter while the view runs it, and used to pick the first duty that matches.
      /// </summary>
      private IList<Dienst> _displayedItems;
      private void RefreshFilter()
      {
         var view = DiensteView;
         if (view != null)
         {
            // Starts empty so that only matches from this pass are collected.
            _displayedItems = new List<Dienst>();
            if (view.Filter != null)
            {
               // Any earlier copy of this Filter delegate is removed first, so the predicate is
               // not chained twice. Delegates compare equal when they have the same target and
               // method.
               view.Filter = (Predicate<Object>)Delegate.Remove(view.Filter, new Predicate<Object>(Filter));
            }
            // Assigning Filter makes the view run it over all items again, which fills
            // _displayedItems before the check below.
            view.Filter = (Predicate<Object>)Delegate.Combine(view.Filter, new Predicate<Object>(Filter));
            if (_displayedItems.Count > 0)
            {
               // The first match is selected. With no match, or with an empty filter,
               // SelectedDienst keeps its value.
               SelectedDienst = _displayedItems[0];
            }
         }

      }

      private Color _selectedColor = Colors.Transparent;
      public Color SelectedColor
      {
         get
         {
            return _selectedColor;
         }
         set
         {
            _selectedColor = value;
            RaisePropertyChanged("SelectedColor");
         }
      }

      private Boolean Filter(Object obj)
      {
         // An empty filter accepts everything without adding to _displayedItems.
         if (String.IsNullOrEmpty(FilterString))
         {
            return true;
         }

         var dienst = obj as Dienst;
         if (dienst == null)
         {
            // While a filter is set, items that are not a Dienst, or have no name, are hidden.
            return false;
         }

         if (String.IsNullOrEmpty(dienst.DienstName))
         {
            return false;
         }

         // A prefix match that ignores case: with FilterString "ab", the names "Abend" and "ABC"
         // pass but "Tab" does not.
         var displayed = dienst.DienstName.StartsWith(FilterString, StringComparison.CurrentCultureIgnoreCase);
         if (displayed)
         {
            _displayedItems.Add(dienst);
         }
         return displayed;
      }

      public DienstPlanPluginViewModel(DependencyObject parent)
         : base(parent)
      {
      }
   }
}
