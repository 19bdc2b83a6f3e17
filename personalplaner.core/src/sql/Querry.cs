using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using personalplaner.business.common;

namespace personalplaner.core.sql
{
    /// <summary>
    /// Calls a stored procedure over ODBC as {call name(?,...)}; the parameters are bound by
    /// position, in the order of AddParameter.
    /// </summary>
    public class Querry
    {
        private readonly DatabaseSettings _settings;
        private readonly List<OdbcParameter> _parameters = new List<OdbcParameter>();
        private string _stpName;

        public Querry(DatabaseSettings settings)
        {
            _settings = settings;
        }

        public Querry(DatabaseSettings settings, string stpName)
            : this(settings)
        {
            SetSTPName(stpName);
        }

        public void SetSTPName(string stpName)
        {
            _stpName = stpName;
        }

        /// <summary>
        /// Output parameters hold their value after Execute or ExecuteForDataTable returns.
        /// </summary>
        public OdbcParameter AddParameter(string name, object value, ParameterDirection direction)
        {
            var parameter = new OdbcParameter(name, value ?? DBNull.Value) { Direction = direction };
            _parameters.Add(parameter);
            return parameter;
        }

        private string CommandText
        {
            get { return string.Format("{{call {0}({1})}}", _stpName, string.Join(",", _parameters.Select(p => "?"))); }
        }

        public DataTable ExecuteForDataTable(bool transaction = false)
        {
            return Run(_settings, CommandText, _parameters, transaction, Fill);
        }

        public bool Execute(bool transaction = false)
        {
            Run(_settings, CommandText, _parameters, transaction, command => command.ExecuteNonQuery());
            return true;
        }

        internal static DataTable Fill(OdbcCommand command)
        {
            var table = new DataTable();
            using (var adapter = new OdbcDataAdapter(command))
                adapter.Fill(table);
            return table;
        }

        /// <summary>
        /// Runs the command on the settings' connection (opened from ConnetionString when no
        /// connection is set). With transaction true (the callers pass it with writes) the command
        /// runs in a transaction that is committed on success and rolled back on an error. Errors
        /// throw.
        /// </summary>
        internal static T Run<T>(DatabaseSettings settings, string sql, IEnumerable<OdbcParameter> parameters, bool transaction, Func<OdbcCommand, T> action)
        {
            var connection = settings.Connection ?? new OdbcConnection(settings.ConnetionString);
            bool opened = connection.State != ConnectionState.Open;
            if (opened)
                connection.Open();
            try
            {
                using (var command = new OdbcCommand(sql, connection))
                {
                    foreach (var parameter in parameters)
                        command.Parameters.Add(parameter);
                    if (settings.Timeout > 0)
                        command.CommandTimeout = settings.Timeout;
                    if (!transaction)
                        return action(command);

                    using (command.Transaction = connection.BeginTransaction())
                    {
                        var result = action(command);
                        command.Transaction.Commit();
                        return result;
                    }
                }
            }
            finally
            {
                if (opened)
                    connection.Close();
            }
        }
    }
}
