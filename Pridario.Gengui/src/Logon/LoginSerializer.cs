/*
 * Saves and loads a single LoginData as DataContract XML in a file named "data.ser", resolved
 * against the current working directory. Serialize creates the file or truncates an existing one
 * before writing. Deserialize returns null when the file is missing, cannot be read, or does not
 * hold a LoginData. Both methods catch and ignore every exception, and both close the stream in
 * finally.
 */
#region

using System.IO;
using System.Runtime.Serialization;

#endregion

namespace Pridario.Gengui.Logon
{
    internal class LoginSerializer
    {
        public void Serialize(LoginData data)
        {
            Stream stream = null;
            try
            {
                XmlObjectSerializer formatter = new DataContractSerializer(typeof(LoginData));
                stream = new FileStream("data.ser", FileMode.Create, FileAccess.Write, FileShare.None);
                formatter.WriteObject(stream, data);
            }
            catch
            {
            }
            finally
            {
                // The stream is null when the FileStream constructor threw, in which case there is
                // nothing to close.
                if (stream != null)
                    stream.Close();
            }
        }

        public LoginData Deserialize()
        {
            Stream stream = null;
            LoginData loginData = null;
            try
            {
                XmlObjectSerializer formatter = new DataContractSerializer(typeof(LoginData));
                stream = new FileStream("data.ser", FileMode.Open, FileAccess.Read, FileShare.None);
                loginData = (LoginData)formatter.ReadObject(stream);
            }
            catch
            {
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return loginData;
        }
    }
}
