namespace personalplaner.core.errorhandling
{
    /// <summary>
    /// Kind of an action log entry; the upper-case names match servicemodel's enMessageType by name.
    /// </summary>
    public enum MessageType
    {
        Debug,
        Warning,
        Error,
        Exception,
        SQL,
        ODBC,
        ERROR,
        ODBC_ERROR,
        SQL_ERROR,
        USER_ERROR,
        USER_EVENT,
        SYSTEM_EVENT,
        DATA_EVENT,
        DATA_ERROR
    }
}
