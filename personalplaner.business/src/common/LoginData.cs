/*
 * Holds the database login settings and raises a change notification from every property setter so
 * bound views can update. Serialize writes the settings to data.ser in the current directory, and
 * Deserialize reads them back in the same fixed field order, so the two methods must change
 * together. The password is written only when SavePassword is true; otherwise an empty string is
 * stored. Both methods catch and discard every exception, so Deserialize returns null when the
 * file is missing or unreadable.
 */
using System;
using System.ComponentModel;
using System.IO;
using personalplaner.business.extensions;

namespace personalplaner.business.common
{
    [Serializable()]
    public class LoginData : INotifyPropertyChanged
    {
        /// <summary>
        /// Marked NonSerialized so subscribers are left out when the object goes through runtime
        /// serialization under the Serializable attribute.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler propertyChanged;
        private bool showLogin;
        private string dsn;
        private string database;
        private string password = "PASSWORD_PLACEHOLDER";
        private string userName = "prsadmin";
        private bool _savePassword = true;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Lock-free subscribe: the handler is combined into a snapshot and swapped in with
                // CompareExchange. If another thread changed the field in the meantime, the
                // returned value differs from the snapshot and the loop retries with the newer
                // list.
                PropertyChangedEventHandler handler = this.propertyChanged;
                PropertyChangedEventHandler handler2;
                do
                {
                    handler2 = handler;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, value2, handler2);
                }
                while ((object)handler != (object)handler2);
            }
            remove
            {
                // Uses the same compare-and-swap retry as add, but with Delegate.Remove; removing
                // a handler that isn't subscribed leaves the list unchanged.
                PropertyChangedEventHandler handler = this.propertyChanged;
                PropertyChangedEventHandler handler2;
                do
                {
                    handler2 = handler;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, value2, handler2);
                }
                while ((object)handler != (object)handler2);
            }
        }
        /// <summary>
        /// Every property setter calls this with no check for an unchanged value, so assigning the
        /// same value still notifies.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (propertyChanged != null)
                this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Properties
        /// <summary>
        /// Gets or sets the name of the DB within the database server.
        /// </summary>
        /// <value>
        /// The name of the DB.
        /// </value>
        public string Database
        {
            get { return database; }
            set
            {
                database = value;
                this.RaisePropertyChanged("Database");
            }
        }

        /// <summary>
        /// Gets or sets the "dsn" string.
        /// </summary>
        /// <value>
        /// The "dsn" string.
        /// </value>
        public string DSN
        {
            get { return dsn; }
            set
            {
                dsn = value;
                this.RaisePropertyChanged("DSN");
            }
        }

        /// <summary>
        /// Gets or sets the password for the userName.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                this.RaisePropertyChanged("Password");
            }
        }

        /// <summary>
        /// Gets or sets the username for the DB.
        /// </summary>
        /// <value>
        /// The name of the user.
        /// </value>
        public string UserName
        {
            get { return userName; }
            set
            {
                userName = value;
                this.RaisePropertyChanged("UserName");
            }
        }

        public bool SavePassword
        {
            get { return _savePassword; }
            set
            {
                _savePassword = value;
                this.RaisePropertyChanged("SavePassword");
            }
        }

        public bool ShowLogin
        {
            get { return showLogin; }
            set
            {
                showLogin = value;
                this.RaisePropertyChanged("ShowLogin");
            }
        }
        #endregion

        /// <summary>
        /// A presence flag is written before the string so that null round-trips: null becomes a
        /// single false byte, while "ab" becomes true followed by the length-prefixed string.
        /// </summary>
        private static void WriteString(BinaryWriter writer, string value)
        {
            writer.Write(value != null);
            if (value != null)
                writer.Write(value);
        }

        /// <summary>
        /// Reverses WriteString; a false flag yields null rather than an empty string.
        /// </summary>
        private static string ReadString(BinaryReader reader)
        {
            return reader.ReadBoolean() ? reader.ReadString() : null;
        }

        public static void Serialize(LoginData data)
        {
            Stream stream = null;

            try
            {

                var codata = data.Clone();

                // With SavePassword false, an empty string is stored, so a later Deserialize loads
                // an empty password rather than null.
                if (!codata.SavePassword)
                {
                    codata.Password = "";
                }

                // FileMode.Create replaces any existing data.ser, and the path is relative to the
                // process's current directory.
                stream = new FileStream("data.ser",
                                         FileMode.Create,
                                         FileAccess.Write, FileShare.None);
                var writer = new BinaryWriter(stream);
                // The order of these writes is the file format and must match the reads in
                // Deserialize.
                WriteString(writer, codata.Database);
                WriteString(writer, codata.DSN);
                WriteString(writer, codata.Password);
                WriteString(writer, codata.UserName);
                writer.Write(codata.SavePassword);
                writer.Write(codata.ShowLogin);
                writer.Flush();
            }
            catch (Exception e)
            {
            }
            finally
            {
                // Closing in finally releases the file handle even when a write throws.
                if (stream != null) stream.Close();
            }
        }

        public static LoginData Deserialize()
        {
            Stream stream = null;
            LoginData result = null;
            try
            {
                // FileMode.Open throws if the file is absent, and the catch turns that into a null
                // result.
                stream = new FileStream("data.ser",
                                         FileMode.Open,
                                         FileAccess.Read, FileShare.None);
                var reader = new BinaryReader(stream);
                // Setting properties on the new instance raises PropertyChanged, but nothing has
                // subscribed yet.
                var loaded = new LoginData();
                loaded.Database = ReadString(reader);
                loaded.DSN = ReadString(reader);
                loaded.Password = ReadString(reader);
                loaded.UserName = ReadString(reader);
                loaded.SavePassword = reader.ReadBoolean();
                loaded.ShowLogin = reader.ReadBoolean();
                // result is assigned only after every field has been read, so a truncated file
                // returns null instead of a partly filled object.
                result = loaded;
            }
            catch (Exception e)
            {
            }
            finally
            {
                if (stream != null) stream.Close();
            }

            return result;
        }
    }
}
