/*
 * Reads and writes the planner's user options through DataServices.OptionsService. Each option is
 * addressed by an enOptions group plus an integer index within that group, and every call uses
 * Settings.DatabaseSettings. Every accessor has the same shape: it creates a WaitCursor in a using
 * block and calls the service inside try. On any exception it writes the exception to the console
 * and returns a fixed fallback (false, 0.0, Transparent, NameVorname, "Dark", null or an empty
 * string). Booleans go in the number argument as 1 or 0, colors as an integer number plus an ARGB
 * string, and the style name as text. The Mandant methods use DataServices.CommonService instead,
 * and SavePassword lives in serialized LoginData rather than behind the options service.
 */
using System;
using System.Collections.Generic;
using System.Collections.Generic;
using System.Windows.Media;
using personalplaner.business.common;
using personalplaner.business.enums;
using personalplaner.business.extensions;
using personalplaner.common;
using personalplaner.dataprovider;
using personalplaner.business;
using personalplaner.business.common;

namespace personalplaner.servicemodel.dataaccess
{
  /// <summary>
  /// Declares no fields of its own, so every property read calls the service again and nothing here
  /// is cached between calls.
  /// </summary>
  public class OptionsDataAccess : BaseDataAccess, IOptionsDataAccess
  {
    /// <summary>
    /// The settings provider goes to BaseDataAccess; every accessor below reaches the database
    /// through Settings.DatabaseSettings.
    /// </summary>
    public OptionsDataAccess(ISettingsProvider settings)
      : base(settings)
    {
    }

    #region IOptionsDataAccess Members

    /// <summary>
    /// Program option at index 1, stored as 1 for true and 0 for false.
    /// </summary>
    public bool ShowDaysInPlan
    {
      get
      {
        // The using block disposes the WaitCursor on every exit, including the return inside try
        // and the fallback after a caught exception.
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            // The number is cast to int and compared with 1, so a stored 1 reads true while 0, 2
            // or -1 all read false.
            return (int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.Program, 1) == 1;
          }
          catch (Exception exc)
          {
            // The exception text goes to standard output and is not rethrown, so the caller only
            // ever sees the fallback below.
            Console.Write(exc);
          }
          // Reached only after an exception; to a caller, a failed read and a stored 0 look the
          // same.
          return false;
        }
      }
      set
      {
        // Setters use the same cursor pattern, so the cursor is disposed whether the save succeeds
        // or throws.
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            // Writes 1 or 0 as the number and an empty string as text under the same group and
            // index the getter reads; if the call throws, the caller is not told the value was not
            // saved.
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.Program, 1, value ? 1 : 0, "");
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }

    /// <summary>
    /// Same 1/0 encoding as ShowDaysInPlan, at Program index 2.
    /// </summary>
    public bool ShowPensumInPlan
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            return (int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.Program, 2) == 1;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return false;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.Program, 2, value ? 1 : 0, "");
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }

    /// <summary>
    /// Program index 3, with the same read and write rules as the two options above.
    /// </summary>
    public bool ColorWeekendInPlan
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            return (int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.Program, 3) == 1;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return false;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.Program, 3, value ? 1 : 0, "");
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }

    /// <summary>
    /// The index is the integer value of enMainOptions.NameDisplayShowPersonId rather than a
    /// literal, within the Program group.
    /// </summary>
    public bool ShowPrsId
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            return (int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.Program, (int)enMainOptions.NameDisplayShowPersonId) == 1;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return false;
        }
      }
      // Saves under the same enMainOptions-derived index the getter reads, so both sides stay on
      // one key.
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.Program, (int)enMainOptions.NameDisplayShowPersonId, value ? 1 : 0, "");
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }

    /// <summary>
    /// Stores the chosen enNameDisplay member as its integer value in the Program group, at index
    /// enMainOptions.NameDisplay.
    /// </summary>
    public enNameDisplay NameDisplayOption
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            int nameDisplay = (int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.Program, (int)enMainOptions.NameDisplay);
            // Casting an integer to an enum does not check that a matching member exists, so a
            // stored number with no enNameDisplay member comes back as that raw value instead of
            // the fallback.
            return (enNameDisplay)nameDisplay;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          // NameVorname is returned only when the service call throws.
          return enNameDisplay.NameVorname;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            // (int)value writes the enum's underlying number, which is exactly what the getter
            // casts back.
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.Program, (int)enMainOptions.NameDisplay, (int)value, "");
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }

    #region DienstCount
    /// <summary>
    /// The three DienstCount colors use indices 1, 2 and 3 of the DienstCount group, all stored the
    /// same way.
    /// </summary>
    public Color DienstCountPlusColor
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            // Only the number is read back; ColorExtensions.ToColor turns it into a nullable
            // Color, and the next line maps a null result to Transparent.
            Color? color = ColorExtensions.ToColor((int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.DienstCount, 1));
            return color.HasValue ? color.Value : Colors.Transparent;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          // Transparent is also the fallback when reading throws, so an unset color and a failed
          // read look the same.
          return Colors.Transparent;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            // Both forms of the color are written: ToInt() as the number, which the getter reads,
            // and ToArgbString() as the text, which no getter here reads.
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.DienstCount, 1, value.ToInt(), value.ToArgbString());
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }

    /// <summary>
    /// Index 2 of the DienstCount group, same storage as the color above.
    /// </summary>
    public Color DienstCountEnoughColor
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            Color? color = ColorExtensions.ToColor((int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.DienstCount, 2));
            return color.HasValue ? color.Value : Colors.Transparent;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return Colors.Transparent;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.DienstCount, 2, value.ToInt(), value.ToArgbString());
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }

    /// <summary>
    /// Index 3 of the DienstCount group, same storage as the colors above.
    /// </summary>
    public Color DienstCountMinusColor
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            Color? color = ColorExtensions.ToColor((int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.DienstCount, 3));
            return color.HasValue ? color.Value : Colors.Transparent;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return Colors.Transparent;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.DienstCount, 3, value.ToInt(), value.ToArgbString());
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }
    #endregion

    #region DienstCountColor
    /// <summary>
    /// Weekend and holiday colors live in the DienstColors group at index 1 for Saturday, 2 for
    /// Sunday and 3 for holiday, with the same integer-plus-ARGB storage as the DienstCount colors.
    /// </summary>
    public Color SaturdayColor
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            Color? color = ColorExtensions.ToColor((int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.DienstColors, 1));
            return color.HasValue ? color.Value : Colors.Transparent;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return Colors.Transparent;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.DienstColors, 1, value.ToInt(), value.ToArgbString());
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }

    /// <summary>
    /// DienstColors index 2; reads Transparent when the stored number yields no color or the call
    /// throws.
    /// </summary>
    public Color SundayColor
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            Color? color = ColorExtensions.ToColor((int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.DienstColors, 2));
            return color.HasValue ? color.Value : Colors.Transparent;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return Colors.Transparent;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.DienstColors, 2, value.ToInt(), value.ToArgbString());
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }

    /// <summary>
    /// DienstColors index 3, read and written like the Saturday and Sunday colors.
    /// </summary>
    public Color HolidayColor
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            Color? color = ColorExtensions.ToColor((int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.DienstColors, 3));
            return color.HasValue ? color.Value : Colors.Transparent;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return Colors.Transparent;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.DienstColors, 3, value.ToInt(), value.ToArgbString());
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }
    #endregion

    #region Ferien
    /// <summary>
    /// Each value in this region uses index 0 but its own group: Ferien here, FerienDays for the
    /// weekly time and FerienHolydays for the yearly entitlement.
    /// </summary>
    public double WorkTimePerDay
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            // Returned as stored, with no rounding or range check; 0.0 is also the error fallback,
            // so a real zero and a failed read cannot be told apart.
            return DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.Ferien, 0);
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return 0.0;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            // The double is passed unchanged as the number, with empty text.
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.Ferien, 0, value, "");
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }

    /// <summary>
    /// Stored under the FerienDays group at index 0; the getter and the setter use the same key.
    /// </summary>
    public double WorkTimePerWeek
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            return DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.FerienDays, 0);
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return 0.0;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.FerienDays, 0, value, "");
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }

    /// <summary>
    /// Get or set Ferienanspruch pro Jahr in Tage
    /// </summary>
    public double HolydaysPerYear
    {
      // Reads group FerienHolydays at index 0 and returns 0.0 if the call throws.
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            return DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.FerienHolydays, 0);
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return 0.0;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.FerienHolydays, 0, value, "");
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }
    #endregion

    #region Print
    /// <summary>
    /// Print flags sit at indices 1 to 3 of the Print group, each 1 for true and 0 for false.
    /// </summary>
    public bool PrintSaldoDifference
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            return (int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.Print, 1) == 1;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return false;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.Print, 1, value ? 1 : 0, "");
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }

    /// <summary>
    /// Print group index 2, same 1/0 encoding.
    /// </summary>
    public bool PrintSoll
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            return (int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.Print, 2) == 1;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return false;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.Print, 2, value ? 1 : 0, "");
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }

    /// <summary>
    /// Print group index 3, same 1/0 encoding.
    /// </summary>
    public bool PrintHaben
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            return (int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.Print, 3) == 1;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return false;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.Print, 3, value ? 1 : 0, "");
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }
    #endregion

    #region Exports
    /// <summary>
    /// Export flags occupy indices 1 to 4 of the Exports group with the 1/0 encoding.
    /// </summary>
    public bool ShowAbteilungName
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            return (int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.Exports, 1) == 1;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return false;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.Exports, 1, value ? 1 : 0, "");
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }
    /// <summary>
    /// Exports index 2.
    /// </summary>
    public bool ShowMonth
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            return (int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.Exports, 2) == 1;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return false;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.Exports, 2, value ? 1 : 0, "");
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }

    /// <summary>
    /// Exports index 3.
    /// </summary>
    public bool ShowSaldo
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            return (int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.Exports, 3) == 1;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return false;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.Exports, 3, value ? 1 : 0, "");
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }

    /// <summary>
    /// Exports index 4, the last export flag.
    /// </summary>
    public bool ShowPlanName
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            return (int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.Exports, 4) == 1;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return false;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.Exports, 4, value ? 1 : 0, "");
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }
    #endregion

    #region Mandant
    /// <summary>
    /// Asks CommonService, not OptionsService, for all Mandant records.
    /// </summary>
    public IEnumerable<Mandant> GetMandanten()
    {
      using (WaitCursor cursor = new WaitCursor())
      {
        try
        {
          return DataServices.CommonService.GetMandanten(Settings.DatabaseSettings);
        }
        catch (Exception exc)
        {
          Console.Write(exc);
        }
        // null, not an empty sequence, is returned after an exception, so callers iterating the
        // result must check for null first.
        return null;
      }
    }

    /// <summary>
    /// Passes mandid through unchanged; the result is whatever CommonService reports, or false when
    /// the call throws.
    /// </summary>
    public bool SetActiveMandant(string mandid)
    {
      using (WaitCursor cursor = new WaitCursor())
      {
        try
        {
          return DataServices.CommonService.SetActiveMandant(Settings.DatabaseSettings, mandid);
        }
        catch (Exception exc)
        {
          Console.Write(exc);
        }
        return false;
      }
    }

    public string GetActiveMandid()
    {
      using (WaitCursor cursor = new WaitCursor())
      {
        try
        {
          return DataServices.CommonService.GetMandid(Settings.DatabaseSettings);
        }
        catch (Exception exc)
        {
          Console.Write(exc);
        }
        // An empty string signals a failed call, which callers cannot tell apart from the service
        // itself returning an empty mandid.
        return "";
      }
    }
    #endregion

    /// <summary>
    /// Kept in LoginData's serialized form rather than behind the options service, so it does not
    /// use Settings.DatabaseSettings at all.
    /// </summary>
    public bool SavePassword
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            LoginData loginData = LoginData.Deserialize();
            // No stored login data means the password is not being saved.
            if (loginData == null)
              return false;
            return loginData.SavePassword;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return false;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            // Loading first keeps the other fields of any existing LoginData when only this flag
            // changes; a new LoginData is used when nothing was stored yet.
            LoginData loginData = LoginData.Deserialize();
            if (loginData == null)
              loginData = new LoginData();

            loginData.SavePassword = value;
            // Writes the whole object back; if this throws, the flag change is lost and only
            // written to the console.
            LoginData.Serialize(loginData);
            return;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }

    #region DatabaseBackup
    /// <summary>
    /// Backup-related flags at indices 1 to 3 of the DatabaseBackup group, 1 for true and 0 for
    /// false.
    /// </summary>
    public bool ShowDatabaseName
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            return (int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.DatabaseBackup, 1) == 1;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return false;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.DatabaseBackup, 1, value ? 1 : 0, "");
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }

    /// <summary>
    /// DatabaseBackup index 2, same 1/0 encoding.
    /// </summary>
    public bool DeleteSchemaOnDeletePlan
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            return (int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.DatabaseBackup, 2) == 1;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return false;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.DatabaseBackup, 2, value ? 1 : 0, "");
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }

    /// <summary>
    /// DatabaseBackup index 3, same 1/0 encoding.
    /// </summary>
    public bool ResetLastSchemaOnDeleteSchema
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            return (int)DataServices.OptionsService.NumberValue(Settings.DatabaseSettings, enOptions.DatabaseBackup, 3) == 1;
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return false;
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.DatabaseBackup, 3, value ? 1 : 0, "");
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }
    #endregion

    #region Style
    /// <summary>
    /// The only option held as text, at group Style, index 1.
    /// </summary>
    public string Style
    {
      get
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            // An empty or unknown stored name is returned as is; "Dark" is used only when the call
            // throws.
            return DataServices.OptionsService.StringValue(Settings.DatabaseSettings, enOptions.Style, 1);
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
          return "Dark";
        }
      }
      set
      {
        using (WaitCursor cursor = new WaitCursor())
        {
          try
          {
            // The number argument is fixed at 0 and the name goes in as text, the part the getter
            // reads.
            DataServices.OptionsService.SaveData(Settings.DatabaseSettings, enOptions.Style, 1, 0, value);
          }
          catch (Exception exc)
          {
            Console.Write(exc);
          }
        }
      }
    }
    #endregion
    #endregion
  }
}
