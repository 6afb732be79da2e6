/*
 * Holds the connection settings for a Telneria data source and keeps them in the AF configuration
 * database as an encrypted JSON string on the "config" attribute of a "Telneria" element. The
 * PISystem constructor calls readConfig, which decrypts and deserializes the stored JSON and
 * copies it into this instance, or falls back to the defaults. saveTelneriaConfig does the
 * reverse: it serializes, AES-encrypts, Base64-encodes and checks in. Copy is the single path
 * through which loaded or default values replace the current ones, and it raises OnChange
 * afterwards.
 */
using OSIsoft.AF;
using OSIsoft.AF.Asset;
using System;
using System.IO;
using System.Security.Cryptography;

namespace Telneria.Link.DataReference.AF
{
    /// <summary>
    /// Extend the PI System Configuration to configure Telneria support
    /// </summary>
    [Serializable]
    public class TelneriaDataReferenceConfig
    {
        public const string DefaultDatasourceId = "";
        public const string DefaultDatasourceClass = "";
        public const string DefaultUser = "";
        public const string DefaultPassword = "*";
        public const string DefaultProtocol = "HTTP://";
        public const string DefaultServer = "localHost";
        public const int DefaultPort = 80;
        public const bool DefaultPiTrendformat = false;
        public const int DefaultTimeOut = 100;

        /// <summary>
        /// Raised by Copy after every field has been replaced. It is still null while the PISystem
        /// constructor runs readConfig, so the first load raises no callback.
        /// </summary>
        [NonSerialized]
        public Action OnChange;

        [NonSerialized]
        private PISystem _piSystem;

        [NonSerialized]
        private AFDatabase configDB;


        /// <summary>
        /// The copy receives no PISystem or database, so readConfig and saveTelneriaConfig need an
        /// instance built by the PISystem constructor.
        /// </summary>
        public TelneriaDataReferenceConfig(TelneriaDataReferenceConfig old)
        {
            Copy(old);
        }

        /// <summary>
        /// read the configuration from the PI database
        /// </summary>
        /// <param name="piSystem"></param>
        internal TelneriaDataReferenceConfig(PISystem piSystem)
        {
            _piSystem = piSystem;
            readConfig();
        }

        /// <summary>
        /// Read the config from a PI Database or create/update an existing one
        /// </summary>
        public virtual void readConfig()
        {
            // This needs _piSystem, and only the PISystem constructor sets it. configDB is kept
            // here for saveTelneriaConfig, so readConfig must run before any save.
            configDB = _piSystem.Databases.ConfigurationDatabase;

            var element = configDB?.Elements?["Telneria"];
            // A missing database, element or attribute resets every setting to the defaults rather
            // than keeping earlier values.
            if (element?.Attributes?["config"] == null)
            {
                this.Copy(new TelneriaDataReferenceConfig());
                return;
            }

            try
            {
                var val = element.Attributes["config"].GetValue();
                var old = Newtonsoft.Json.JsonConvert.DeserializeObject<TelneriaDataReferenceConfig>(decryptJson((string)val.Value));
                this.Copy(old);
                // A stored timeout of 0 becomes 100, as in the full constructor.
                if (this.TimeOut == 0) this.TimeOut = DefaultTimeOut;
            }
            catch (Exception e)
            {
                var x = e.Message;
                // A bad Base64 string, a decryption failure or bad JSON all fall back to the
                // defaults instead of throwing.
                this.Copy(new TelneriaDataReferenceConfig());
            }
        }

        private static string kee = "KEY_PLACEHOLDER_0123456789ABCDEF";
        private static string ivy = "IV_PLACEHOLDER__";


        /// <summary>
        /// The key and IV are the UTF-8 bytes of the static strings. Aes needs a 16, 24 or 32 byte
        /// key and a 16 byte IV, otherwise the setters throw. Aes.Create defaults to CBC with PKCS7
        /// padding.
        /// </summary>
        private string encryptJson(string json)
        {
            byte[] inBytes = System.Text.Encoding.UTF8.GetBytes(kee);

            Aes aes = Aes.Create();
            aes.Key = inBytes;

            byte[] ivBytes = System.Text.Encoding.UTF8.GetBytes(ivy);
            aes.IV = ivBytes;

            byte[] encrypted;
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream crypto = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] plain = System.Text.Encoding.UTF8.GetBytes(json);
                    crypto.Write(plain, 0, plain.Length);
                }
                // ToArray runs after the CryptoStream is disposed, so the final padded block has
                // been written. ToArray still works on the closed MemoryStream.
                encrypted = ms.ToArray();
            }
            return Convert.ToBase64String(encrypted);

        }
        /// <summary>
        /// Reverses encryptJson using the same key and IV. Malformed input throws FormatException
        /// or CryptographicException, which readConfig catches.
        /// </summary>
        private string decryptJson(string encrypted)
        {

            byte[] inBytes = System.Text.Encoding.UTF8.GetBytes(kee);

            Aes aes = Aes.Create();
            aes.Key = inBytes;

            byte[] ivBytes = System.Text.Encoding.UTF8.GetBytes(ivy);
            aes.IV = ivBytes;

            string plain;
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream crypto = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    byte[] toDecrypt = Convert.FromBase64String(encrypted);
                    crypto.Write(toDecrypt, 0, toDecrypt.Length);
                }
                plain = System.Text.Encoding.UTF8.GetString(ms.ToArray());
            }

            return plain;
        }


        public TelneriaDataReferenceConfig(string datasourceId, string datasourceClass, string username, string userPassword, string connectionProtocol, string serverName, int serverPort, bool piTrendFormat, int sdkTimeout)
        {
            DatasourceId = datasourceId;
            DatasourceClass = datasourceClass;
            User = username;
            Password = userPassword;
            Protocol = connectionProtocol;
            Server = serverName;
            Port = serverPort;
            PiTrendformat = piTrendFormat;
            // A timeout of 0 is replaced by DefaultTimeOut. For example, sdkTimeout 0 gives
            // TimeOut 100, while 250 stays 250.
            TimeOut = sdkTimeout == 0 ? DefaultTimeOut : sdkTimeout;
        }

        public TelneriaDataReferenceConfig() : this(DefaultDatasourceId, DefaultDatasourceClass, DefaultUser, DefaultPassword, DefaultProtocol, DefaultServer, DefaultPort, DefaultPiTrendformat, DefaultTimeOut)
        {
        }

        /// <summary>
        /// Overwrites all nine settings and then raises OnChange once. A null argument throws
        /// before anything changes.
        /// </summary>
        public void Copy(TelneriaDataReferenceConfig config)
        {
            this.DatasourceClass = config.DatasourceClass;
            this.Server = config.Server;
            this.DatasourceId = config.DatasourceId;
            this.User = config.User;
            this.Password = config.Password;
            this.Port = config.Port;
            this.Protocol = config.Protocol;
            this.PiTrendformat = config.PiTrendformat;
            this.TimeOut = config.TimeOut;
            this.OnChange?.Invoke();
        }

        public string DatasourceId
        {
            get;
            set;
        }
        public string DatasourceClass
        {
            get;
            set;
        }
        public string User
        {
            get;
            set;
        }
        public string Password
        {
            get;
            set;
        }
        public string Protocol
        {
            get;
            set;
        }
        public string Server
        {
            get;
            set;
        }
        public int Port
        {
            get;
            set;
        }

        public int TimeOut
        {
            get;
            set;
        }
        public bool PiTrendformat
        {
            get;
            set;
        }

        internal bool saveTelneriaConfig()
        {
            // Relies on configDB having been set by readConfig. Without write access this throws,
            // and the method otherwise returns true.
            if (!this.configDB.Security.CanWrite)throw new Exception("No Write access to AF configuration database");
            var element = configDB.Elements["Telneria"];
            // Creates the element and attribute on first save, then looks them up again by name.
            if (element == null)
            {
                configDB.Elements.Add(new OSIsoft.AF.Asset.AFElement("Telneria"));
                element = configDB.Elements["Telneria"];
            }
            var attr = element.Attributes["config"];
            if (attr == null)
            {
                element.Attributes.Add("config");
                attr = element.Attributes["config"];
            }

            var json = Newtonsoft.Json.JsonConvert.SerializeObject(this);
            var v = encryptJson(json);
            attr.SetValue(new AFValue(v));
            // Check-in commits the new attribute value to the database.
            configDB.CheckIn();
            return true;
        }
        public string Url
        {
            get
            {
                return string.Format("{0}{1}:{2}/api",Protocol??"http://", Server, Port);
            }
        }
    }



}
