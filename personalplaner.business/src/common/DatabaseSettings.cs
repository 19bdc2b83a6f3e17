/*
 * Holds an ODBC connection string and builds the OdbcConnection from it, applying a configured
 * timeout whenever either value is set. Setting ConnetionString replaces Connection with a new
 * object and copies Timeout into it only when Timeout is positive. Setting Timeout afterwards
 * pushes the value straight into any existing connection. Dispose closes a connection that is not
 * closed, then disposes it.
 */
using System;
using System.Data.Odbc;

namespace personalplaner.business.common
{
    public class DatabaseSettings : IDisposable
    {
        public void Dispose()
        {
            if (Connection == null)
            {
                return;
            }
            if (Connection.State != System.Data.ConnectionState.Closed)
            {
                try
                {
                    // Errors from Close are swallowed so that Connection.Dispose below is still
                    // reached.
                    Connection.Close();
                }
                catch { }
            }
            Connection.Dispose();
        }

        string _connectionString;
        public string ConnetionString
        {
            get
            {
                return _connectionString;
            }
            set
            {
                // The field is stored before the check, so a null or empty value remains in
                // _connectionString after the exception, while Connection keeps its previous
                // object.
                _connectionString = value;
                if (string.IsNullOrEmpty(_connectionString))
                {
                    throw new PersonalplanerException("ConnectionString is not allowed to be null or empty");
                }
                try
                {
                    Connection = new OdbcConnection(ConnetionString);
                    if (Timeout > 0)
                    {
                        Connection.ConnectionTimeout = Timeout;
                    }
                }
                catch (OdbcException ex)
                {
                    throw new PersonalplanerException("Conection object could not be set", ex);
                }
            }
        }

        public OdbcConnection Connection { get; set; }

        /// <summary>
        /// -1 marks a timeout that was never set; the ConnetionString setter copies only values
        /// above zero, so OdbcConnection's own default stays in effect until then.
        /// </summary>
        int _timeout = -1;
        public int Timeout
        {
            get
            {
                return _timeout;
            }
            set
            {
                _timeout = value;
                if (Connection != null)
                {
                    Connection.ConnectionTimeout = value;
                }
            }
        }
    }
}
