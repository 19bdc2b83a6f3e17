/*
 * Contract for an error logger that writes error text, optionally with a caption and location, and
 * logs messages tagged with an enMessageType category.
 */
using System;

namespace personalplaner.servicemodel.common
{
    public interface IErrorLoger
	{
		void ToXML(String errortext);
		void ToXML(String caption, String location, String errorText);
		void LoggMessage(enMessageType messageType, string message);
	}

    public enum enMessageType
    {
        SQL = 0,
        ODBC = 1,
        ERROR = 2,
        ODBC_ERROR = 3,
        SQL_ERROR = 4,
        USER_ERROR = 5,
        USER_EVENT = 6,
        SYSTEM_EVENT = 7,
        DATA_EVENT = 8,
        DATA_ERROR = 9
    }
}
