/*
 * Fetches an account's property setup as XML from a remote endpoint, turns each property node into
 * a House, and caches the whole Account as a binary-serialized file in the working directory. Load
 * prefers that cached file over the arguments it is given. If the file cannot be deserialized,
 * Load deletes it and calls itself with save set to true, so a fresh account is built and, when an
 * email address is present, fetched and saved again. AccountBinder limits which types
 * deserialization may bind to.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.Ports;
using System.Windows.Forms;
using System.IO;

namespace NorreRex
{
    [Serializable()]
    class Account
    {
        public Account()
        {

        }

        public string EmailAddress { get; set; }
        public string Password { get; set; }
        public List<House> Houses { get; set; }


        private const string URL = "http://www.norrerex.example/iautomate/getConfigXml.php?username=";

        /// <summary>
        /// Houses is replaced before the download, so a failed load or parse leaves an empty list
        /// and returns without saving. Callers read Houses.Count == 0 as failure, and the previous
        /// cache file stays untouched. Null credentials are sent as empty strings.
        /// </summary>
        public void ParseConfig(bool save)
        {
            Houses = new List<House>();
            XmlDocument xd = new XmlDocument();
            // This keeps the loader from resolving external resources, such as a DTD, while it
            // reads the response.
            xd.XmlResolver = null;
            try
            {
                xd.Load(URL + Uri.EscapeDataString(this.EmailAddress ?? string.Empty) + "&pass=" + Uri.EscapeDataString(this.Password ?? string.Empty));
            }
            catch { return; }
            XmlNodeList xl = xd.SelectNodes("/properties/property");
            foreach (XmlNode xn in xl)
            {
                // House.Parse reads the property node's own contents. Houses are added in document
                // order, which later sets the order of rows on screen.
                House h = new House();
                h.Parse(xn);
                this.Houses.Add(h);
            }
            if (save) Save();
        }

        /// <summary>
        /// The file is overwritten, not appended, with the whole object graph, including
        /// EmailAddress, Password and every House.
        /// </summary>
        private void Save()
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (StreamWriter sw = new StreamWriter("NorreRex.data", false))
            {
                formatter.Serialize(sw.BaseStream, this);
                sw.Close();
            }
        }
       

        /// <summary>
        /// When the cache file exists, the emailAddress and Password arguments are ignored. They
        /// only seed a new account.
        /// </summary>
        public static Account Load(string emailAddress, string Password, bool save)
        {
            Account a;
            if (File.Exists("NorreRex.data"))
            {
                BinaryFormatter formatter = new BinaryFormatter() { Binder = new AccountBinder() };
                using (StreamReader sr = new StreamReader("NorreRex.data"))
                {
                    try
                    {
                        a = (Account)formatter.Deserialize(sr.BaseStream);
                        sr.Close();
                    }
                    catch
                    {
                        sr.Close();
                        File.Delete("NorreRex.data");
                        // After the delete, File.Exists is false, so the recursive call takes the
                        // else branch. With save true, a successful fetch rewrites the cache.
                        return Load(emailAddress, Password, true);
                    }
                }
            }
            else
            {
                a = new Account();
                a.Houses = new List<House>();
                a.EmailAddress = emailAddress;
                a.Password = Password;
                // A null or empty address skips the fetch, leaving Houses empty and EmailAddress
                // as given.
                if (!string.IsNullOrEmpty(emailAddress))
                {
                    a.ParseConfig(save);
                }
            }
            return a;
        }
    }

    // Lets NorreRex.data hold only the account's own types and their lists.
    class AccountBinder : SerializationBinder
    {
        /// <summary>
        /// The type is allowed when it, or the element type of a List&lt;&gt;, is string or comes
        /// from this assembly. For example, List&lt;House&gt; passes through House, and
        /// List&lt;string&gt; passes through string. A Dictionary&lt;string,string&gt; from the
        /// core library is checked as itself and throws. A type name that cannot be resolved also
        /// throws, because throwOnError is true.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type t = Type.GetType(typeName + ", " + assemblyName, true);
            Type e = t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : t;
            if (e != typeof(string) && e.Assembly != typeof(Account).Assembly)
                throw new SerializationException("NorreRex.data holds " + t.FullName);
            return t;
        }
    }

}
