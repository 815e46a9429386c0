/*
 * Typed, user-scoped settings for addresses, ports, camera login, tracking options, UI language,
 * authority and password, all reached through one shared instance. Each property goes through the
 * base indexer using its own name as the key, so that string must match the property name. The
 * getter casts the stored object to the declared type. Until a value is saved, the attribute
 * default is used. Changes stay in memory until Save writes them, and Save first reassigns every
 * property.
 */
namespace SecureRadar.Properties
{
    /// <summary>
    /// User settings of the program, saved by Save() into the user's config file. Every address
    /// defaults to this machine.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single instance in a thread-safe wrapper. Every caller shares
        /// this object, so a value set anywhere is seen everywhere at once, saved or not.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Every value is assigned before saving: Mono's settings provider writes a setting that was
        /// only read as empty.
        /// </summary>
        public override void Save()
        {
            // Inside the class, Properties resolves to the inherited settings collection, not the
            // namespace. The loop therefore covers every declared setting, including one never
            // touched this run, assigning it its current or default value.
            foreach (global::System.Configuration.SettingsProperty property in Properties)
            {
                // The read-then-write marks the property as assigned without changing its value.
                this[property.Name] = this[property.Name];
            }
            // This is the only place values reach the config file. Assignments made without a
            // later Save are lost at exit.
            base.Save();
        }

        /// <summary>
        /// The address is stored as a plain string and is not checked for format.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string HKCamara_IP
        {
            get { return ((string)(this["HKCamara_IP"])); }
            set { this["HKCamara_IP"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8000")]
        public int HKCamara_Port
        {
            // The (int) cast unboxes, so the stored object must be exactly an int. The typed
            // setter below guarantees that.
            get { return ((int)(this["HKCamara_Port"])); }
            set { this["HKCamara_Port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("admin")]
        public string HKCamara_UserName
        {
            get { return ((string)(this["HKCamara_UserName"])); }
            set { this["HKCamara_UserName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12345")]
        public string HKCamara_PW
        {
            get { return ((string)(this["HKCamara_PW"])); }
            set { this["HKCamara_PW"] = value; }
        }

        /// <summary>
        /// The default must be a PermissionLevel member name: Program parses it with Enum.Parse at
        /// start, and InputPsw writes PermissionLevel.ToString() back here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("普通模式")]
        public string authority
        {
            get { return ((string)(this["authority"])); }
            set { this["authority"] = value; }
        }

        /// <summary>
        /// InputPsw compares the typed text with this string exactly, case included.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("123456")]
        public string password
        {
            get { return ((string)(this["password"])); }
            set { this["password"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double cameraZero
        {
            // The (double) cast unboxes, so the value must have been stored as a double, as the
            // typed setter does.
            get { return ((double)(this["cameraZero"])); }
            set { this["cameraZero"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int followMethod
        {
            get { return ((int)(this["followMethod"])); }
            set { this["followMethod"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public double followThreshold
        {
            get { return ((double)(this["followThreshold"])); }
            set { this["followThreshold"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public double max_distance
        {
            get { return ((double)(this["max_distance"])); }
            set { this["max_distance"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool isAearTracking
        {
            // A bool setting whose default text "False" is converted to the property type when
            // first read.
            get { return ((bool)(this["isAearTracking"])); }
            set { this["isAearTracking"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool isElim_T_outZone
        {
            get { return ((bool)(this["isElim_T_outZone"])); }
            set { this["isElim_T_outZone"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int l_name
        {
            get { return ((int)(this["l_name"])); }
            set { this["l_name"] = value; }
        }

        /// <summary>
        /// Passed to new CultureInfo at start. A name the runtime does not know throws there,
        /// before any form opens.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("zh-CN")]
        public string language
        {
            get { return ((string)(this["language"])); }
            set { this["language"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string Local_IP
        {
            get { return ((string)(this["Local_IP"])); }
            set { this["Local_IP"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("6001")]
        public int Local_Port
        {
            // Ports are plain ints with no range check here, so a value outside 0..65535 is stored
            // as given.
            get { return ((int)(this["Local_Port"])); }
            set { this["Local_Port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string Radar_IP
        {
            get { return ((string)(this["Radar_IP"])); }
            set { this["Radar_IP"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("6000")]
        public int Radar_Port
        {
            get { return ((int)(this["Radar_Port"])); }
            set { this["Radar_Port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM1")]
        public string Serial_Port
        {
            // A port name kept as text; it is not checked against the ports actually present.
            get { return ((string)(this["Serial_Port"])); }
            set { this["Serial_Port"] = value; }
        }
    }
}
