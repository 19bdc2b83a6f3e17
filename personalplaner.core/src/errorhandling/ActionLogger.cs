using System;
using System.IO;

namespace personalplaner.core.errorhandling
{
    /// <summary>
    /// Appends one line per message to the action log, beside the XML error log.
    /// </summary>
    public static class ActionLogger
    {
        public static void LoggMessage(MessageType type, string message)
        {
            lock (typeof(ActionLogger))
                File.AppendAllText(Logger.LogFile("actionlog.txt"), string.Format("{0:s}\t{1}\t{2}{3}", DateTime.Now, type, message, Environment.NewLine));
        }
    }
}
