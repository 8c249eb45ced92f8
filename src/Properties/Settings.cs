/*
 * Keeps the per-user choices that outlast a run of the program. ApplicationSettingsBase reads each
 * value from the user's configuration file. When nothing is stored, it converts the
 * DefaultSettingValue string to the property's type, so a fresh install starts with the Ciemny
 * skin, the notice flag off and six of the thirteen column flags on. Every property reads and
 * writes one indexer entry under its own name. A value set here lasts for the session and is
 * written to the file only when Save is called.
 */
using System.Configuration;

namespace PilnujGwarancji.Properties
{
    /// <summary>
    /// User settings: the application version last run, the notice flag, the skin and which grid
    /// columns are shown.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// The one shared instance; Synchronized wraps it so that reads and writes from several
        /// threads are serialized.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ApplicationVersion
        {
            // The indexer key must match the property name exactly, since the settings provider
            // stores and finds values by that name; an unknown key throws
            // SettingsPropertyNotFoundException.
            get { return (string)this["ApplicationVersion"]; }
            set { this["ApplicationVersion"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool Notice
        {
            get { return (bool)this["Notice"]; }
            set { this["Notice"] = value; }
        }

        /// <summary>
        /// App.OnStartup loads the resource dictionary at "/Skins/" + this value + ".xaml", so the
        /// default Ciemny means /Skins/Ciemny.xaml; the value must name a skin dictionary built
        /// into the program.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Ciemny")]
        public string Skin
        {
            get { return (string)this["Skin"]; }
            set { this["Skin"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IdView
        {
            get { return (bool)this["IdView"]; }
            set { this["IdView"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ModelView
        {
            get { return (bool)this["ModelView"]; }
            set { this["ModelView"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ProducerView
        {
            get { return (bool)this["ProducerView"]; }
            set { this["ProducerView"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool StartWarrantyDateView
        {
            get { return (bool)this["StartWarrantyDateView"]; }
            set { this["StartWarrantyDateView"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool WarrantyPeriodView
        {
            get { return (bool)this["WarrantyPeriodView"]; }
            set { this["WarrantyPeriodView"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool EndOfWarrantyView
        {
            get { return (bool)this["EndOfWarrantyView"]; }
            set { this["EndOfWarrantyView"] = value; }
        }

        /// <summary>
        /// From here on every flag defaults to False, so these columns stay hidden until the user
        /// turns them on.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool PurchaseDateView
        {
            get { return (bool)this["PurchaseDateView"]; }
            set { this["PurchaseDateView"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool TypeView
        {
            get { return (bool)this["TypeView"]; }
            set { this["TypeView"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool PriceView
        {
            get { return (bool)this["PriceView"]; }
            set { this["PriceView"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool SerialNumberView
        {
            get { return (bool)this["SerialNumberView"]; }
            set { this["SerialNumberView"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool TypeOfWarrantyView
        {
            get { return (bool)this["TypeOfWarrantyView"]; }
            set { this["TypeOfWarrantyView"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool WhereIsReceiptView
        {
            get { return (bool)this["WhereIsReceiptView"]; }
            set { this["WhereIsReceiptView"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool StatusView
        {
            get { return (bool)this["StatusView"]; }
            set { this["StatusView"] = value; }
        }
    }
}
