using System;
using System.IO;
using System.Reflection;

namespace LanmeVo.RalriZaUtils
{
    /// <summary>
    /// Base of the application settings: keeps the public string properties of the derived class
    /// in one settings file in the user's application data folder.
    /// </summary>
    public class RalriZaApplicationSettings
    {
        private const string cSection = "Settings";

        /// <summary>
        /// The settings file: the application data folder, a folder named after the assembly
        /// of the derived class, and a file named after the class
        /// </summary>
        public string FileName
        {
            get
            {
                return Path.Combine(Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    GetType().Assembly.GetName().Name), GetType().Name + ".xml");
            }
        }

        /// <summary>
        /// Reads the properties; a missing file or key leaves the defaults.
        /// </summary>
        public void Load()
        {
            TmitoXmlSettings Settings = new TmitoXmlSettings(FileName);
            Settings.Load();
            foreach (PropertyInfo Property in StringProperties())
                Property.SetValue(this, Settings.GetString(cSection, Property.Name, (string)Property.GetValue(this, null)), null);
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            TmitoXmlSettings Settings = new TmitoXmlSettings(FileName);
            Settings.ApplicationName = GetType().Assembly.GetName().Name;
            foreach (PropertyInfo Property in StringProperties())
                Settings.SetString(cSection, Property.Name, (string)Property.GetValue(this, null));
            Settings.Save();
        }

        private PropertyInfo[] StringProperties()
        {
            return Array.FindAll(GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance),
                aProperty => aProperty.PropertyType == typeof(string) && aProperty.CanRead && aProperty.CanWrite);
        }
    }
}
