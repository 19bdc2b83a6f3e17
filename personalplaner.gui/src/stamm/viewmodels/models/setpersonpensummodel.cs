/*
 * Holds one Pensum entry: a month range from Von to Bis, a Prozent value and an IsKuendigung flag,
 * each raising a change notice when it is set.
 */
using personalplaner.common.mvvm;
using System;
using personalplaner.business.stamm;
using personalplaner.common;
using personalplaner.common.mvvm.common;
using personalplaner.servicemodel.dataaccess;

namespace personalplaner.gui.stamm.viewmodels.models
{
  public class SetPersonPensumModel : BaseModel
  {
    private DateTime _von;
    private DateTime _bis;
    private Int16 _prozent;
    private Boolean _isKuendigung;

    public DateTime Von
    {
      get
      {
        return _von;
      }
      set
      {
        // Any day is moved to day 1 of its month at midnight, so the range always starts at the
        // beginning of a month.
        _von = new DateTime(value.Year, value.Month, 1);
        RaisePropertyChanged("Von");
      }
    }


    public DateTime Bis
    {
      get
      {
        return _bis;
      }
      set
      {
        // Any day is moved to the last day of its month, which DaysInMonth gives as 28 or 29 for
        // February and 30 or 31 otherwise. The time is midnight, not the end of that day.
        _bis = new DateTime(value.Year, value.Month, DateTime.DaysInMonth(value.Year, value.Month));
        RaisePropertyChanged("Bis");
      }
    }

    public Int16 Prozent
    {
      get
      {
        return _prozent;
      }
      set
      {
        _prozent = value;
        RaisePropertyChanged("Prozent");
      }
    }

    public Boolean IsKuendigung
    {
      get
      {
        return _isKuendigung;
      }
      set
      {
        _isKuendigung = value;
        RaisePropertyChanged("IsKuendigung");
      }
    }
  }
}
