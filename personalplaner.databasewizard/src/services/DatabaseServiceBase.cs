using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using personalplaner.business.common;
using personalplaner.common.mvvm.mediator;
using personalplaner.core.sql;

namespace personalplaner.databasewizard.services
{
  /// <summary>
  /// Reads the manifest (file relative to the working directory, e.g. upd.gc): each node of xpath
  /// names a script, relative to the manifest, in its text and its version in the attribute
  /// "version"; the scripts run in manifest order.
  /// </summary>
  public abstract class DatabaseServiceBase : IDatabaseService
  {
    private readonly string _folder;

    protected DatabaseServiceBase(string xpath, string file)
    {
      Mediator = new Mediator();
      IsNoError = true;
      SqlFileNames = new List<string>();
      SqlFileVersions = new Dictionary<string, string>();

      string manifest = Path.GetFullPath(file);
      _folder = Path.GetDirectoryName(manifest);
      var document = new XmlDocument();
      document.Load(manifest);
      foreach (XmlNode node in document.SelectNodes(xpath))
      {
        string name = node.InnerText.Trim();
        SqlFileNames.Add(name);
        SqlFileVersions[name] = node.Attributes["version"].Value;
      }
    }

    public Mediator Mediator { get; private set; }

    public DatabaseSettings Settings { get; protected set; }

    public bool IsNoError { get; protected set; }

    protected IList<string> SqlFileNames { get; private set; }

    protected IDictionary<string, string> SqlFileVersions { get; private set; }

    public abstract void Execute(string odbcSource, string user, string password, string database);

    /// <summary>
    /// Runs script number index batch by batch (split at lines holding only GO) and reports each
    /// step; an error stops the script, sets IsNoError to false and is reported. Returns false
    /// when no script is left.
    /// </summary>
    protected bool ExecuteSqlFiles(int index)
    {
      if (index >= SqlFileNames.Count)
        return false;

      string name = SqlFileNames[index];
      Mediator.NotifyColleagues("AppendOutputString", string.Format("Execute {0} (Version {1})", name, SqlFileVersions[name]));
      try
      {
        string script = File.ReadAllText(Path.Combine(_folder, name));
        foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
        {
          if (batch.Trim().Length > 0)
            SimpleQuerry.Execute(Settings, batch, true);
        }
        Mediator.NotifyColleagues("AppendOutputString", string.Format("{0} executed", name));
      }
      catch (Exception e)
      {
        IsNoError = false;
        Mediator.NotifyColleagues("AppendOutputString", string.Format("Error in {0}: {1}", name, e.Message));
      }
      return true;
    }
  }
}
