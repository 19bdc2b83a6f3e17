using System;
using personalplaner.core;

namespace personalplaner.servicemodel.common
{
    /// <summary>
    /// Klasse: Fehlerlogger
    /// </summary>
    public class ErrorLoger : IErrorLoger
    {
        /// <summary>
        /// In XML umwandeln
        /// </summary>
        /// <param name="errortext">Fehlertext</param>
        public void ToXML(string errortext)
        {
            // Passes the text straight to the core logger.
            core.errorhandling.Logger.ToXML(errortext);
        }

        /// <summary>
        /// In XML umwandeln
        /// </summary>
        /// <param name="caption">Titel</param>
        /// <param name="location">Aufrufer</param>
        /// <param name="errorText">Fehlertext</param>
        public void ToXML(string caption, string location, string errorText)
        {
            core.errorhandling.Logger.ToXML(caption, location, errorText);
        }

        /// <summary>
        /// Nachricht loggen
        /// </summary>
        /// <param name="messageType">Meldungstyp</param>
        /// <param name="message">Nachricht</param>
        public void LoggMessage(enMessageType messageType, string message)
        {
            // The two enums are matched by member name, not by number; a member missing in the
            // core enum makes Enum.Parse throw ArgumentException.
            core.errorhandling.MessageType mt = (core.errorhandling.MessageType)Enum.Parse(typeof(core.errorhandling.MessageType), messageType.ToString());

            // Written to the action log, which is separate from the XML error log.
            core.errorhandling.ActionLogger.LoggMessage(mt, message);
        }
    }
}
