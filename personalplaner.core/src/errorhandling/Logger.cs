/*
 * Records errors by appending one XML element per call to errorlog.xml in a per-user local
 * application data folder. Each element carries a sortable local timestamp and, when given,
 * caption and location attributes. The file grows as a sequence of elements without a root
 * element.
 */
using System;
using System.IO;
using System.Xml.Linq;

namespace personalplaner.core.errorhandling
{
    /// <summary>
    /// Appends errors as XML elements to the error log in the user's application data folder.
    /// </summary>
    public static class Logger
    {
        internal static string LogFile(string name)
        {
            // Directory.CreateDirectory does nothing when the folder already exists, so every call
            // can safely ensure the folder before the path is returned.
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Personalplaner");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name);
        }

        public static void ToXML(string text)
        {
            ToXML(null, null, text);
        }

        public static void ToXML(string caption, string location, string text)
        {
            // The text becomes the element's content and XElement escapes it. The "s" format gives
            // a sortable yyyy-MM-ddTHH:mm:ss local time.
            var error = new XElement("error", new XAttribute("date", DateTime.Now.ToString("s")), text);
            if (caption != null)
                error.Add(new XAttribute("caption", caption));
            if (location != null)
                error.Add(new XAttribute("location", location));
            // Locking on the type object serialises appends from threads of this process only.
            lock (typeof(Logger))
                File.AppendAllText(LogFile("errorlog.xml"), error + Environment.NewLine);
        }
    }
}
