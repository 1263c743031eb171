using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace LanmeVo.RalriZaUtils
{
    /// <summary>
    /// Settings kept in one XML file as sections of keys and values.
    /// </summary>
    /// <remarks>
    /// Values are written culture-invariant and dates at full precision, so that a reloaded date
    /// equals the one that was stored. A missing section or key gives the default.
    /// </remarks>
    public class TmitoXmlSettings
    {
        #region Fields

        private string FFileName;
        private string FApplicationName;

        /// <summary>
        /// Sections by name, each holding its values by key
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> FSections;

        #endregion

        public TmitoXmlSettings(string aFileName)
        {
            FFileName = aFileName;
            FApplicationName = "";
            FSections = new Dictionary<string, Dictionary<string, string>>();
        }

        /// <summary>
        /// Name of the application that writes the file, stored in its root element
        /// </summary>
        public string ApplicationName
        {
            get
            {
                return FApplicationName;
            }
            set
            {
                FApplicationName = value;
            }
        }

        #region Load and save

        /// <summary>
        /// Reads the file; a file that does not exist leaves the settings empty.
        /// </summary>
        public void Load()
        {
            FSections.Clear();
            if (!File.Exists(FFileName)) return;

            XmlDocument Document = new XmlDocument();
            Document.Load(FFileName);
            FApplicationName = Document.DocumentElement.GetAttribute("Application");
            foreach (XmlElement Section in Document.DocumentElement.GetElementsByTagName("Section"))
            {
                foreach (XmlElement Key in Section.GetElementsByTagName("Key"))
                {
                    SetValue(Section.GetAttribute("Name"), Key.GetAttribute("Name"), Key.GetAttribute("Value"));
                }
            }
        }

        public void Save()
        {
            XmlTextWriter xw = new XmlTextWriter(FFileName, System.Text.Encoding.UTF8);
            xw.Formatting = Formatting.Indented;
            xw.WriteStartDocument();
            xw.WriteStartElement("Settings");
            xw.WriteAttributeString("Application", FApplicationName);
            foreach (KeyValuePair<string, Dictionary<string, string>> Section in FSections)
            {
                xw.WriteStartElement("Section");
                xw.WriteAttributeString("Name", Section.Key);
                foreach (KeyValuePair<string, string> Key in Section.Value)
                {
                    xw.WriteStartElement("Key");
                    xw.WriteAttributeString("Name", Key.Key);
                    xw.WriteAttributeString("Value", Key.Value);
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
            xw.Flush();
            xw.Close();
        }

        #endregion

        #region Values

        private void SetValue(string aSection, string aKey, string aValue)
        {
            Dictionary<string, string> Section;
            if (!FSections.TryGetValue(aSection, out Section))
            {
                Section = new Dictionary<string, string>();
                FSections.Add(aSection, Section);
            }
            Section[aKey] = aValue;
        }

        /// <summary>
        /// Returns the stored value, or null when the section or the key is missing
        /// </summary>
        private string GetValue(string aSection, string aKey)
        {
            Dictionary<string, string> Section;
            string Value;
            if (FSections.TryGetValue(aSection, out Section) && Section.TryGetValue(aKey, out Value))
                return Value;
            return null;
        }

        public void SetString(string aSection, string aKey, string aValue)
        {
            SetValue(aSection, aKey, aValue);
        }

        public string GetString(string aSection, string aKey, string aDefault)
        {
            string Value = GetValue(aSection, aKey);
            return Value == null ? aDefault : Value;
        }

        public void SetInteger(string aSection, string aKey, int aValue)
        {
            SetValue(aSection, aKey, aValue.ToString(CultureInfo.InvariantCulture));
        }

        public int GetInteger(string aSection, string aKey, int aDefault)
        {
            int Value;
            if (int.TryParse(GetValue(aSection, aKey), NumberStyles.Integer, CultureInfo.InvariantCulture, out Value))
                return Value;
            return aDefault;
        }

        public void SetBool(string aSection, string aKey, bool aValue)
        {
            SetValue(aSection, aKey, aValue.ToString(CultureInfo.InvariantCulture));
        }

        public bool GetBool(string aSection, string aKey, bool aDefault)
        {
            bool Value;
            if (bool.TryParse(GetValue(aSection, aKey), out Value))
                return Value;
            return aDefault;
        }

        public void SetDateTime(string aSection, string aKey, DateTime aValue)
        {
            // The round-trip format keeps every tick and the kind of the date.
            SetValue(aSection, aKey, aValue.ToString("o", CultureInfo.InvariantCulture));
        }

        public DateTime GetDateTime(string aSection, string aKey, DateTime aDefault)
        {
            DateTime Value;
            if (DateTime.TryParseExact(GetValue(aSection, aKey), "o", CultureInfo.InvariantCulture,
                DateTimeStyles.RoundtripKind, out Value))
                return Value;
            return aDefault;
        }

        #endregion
    }
}
