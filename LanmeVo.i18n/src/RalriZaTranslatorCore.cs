using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;


namespace LanmeVo.i18n
{
    /// <summary>
    /// Core class for RalriZa.i18n.NET framework.
    /// This class contains main framework features, and any other not uses it except
    /// visualization classes (design-time editors primary).
    /// </summary>
    /// <remarks>
    /// Never use this class as is! Ok, you can if you are braved enough, but most of
    /// internals there can be changed without any notice to you and your app can crash:(
    /// Use eh DLL-open features instea: they are intentionally doesn't contain any
    /// useless internals and made especially for programming.
    /// </remarks>
    internal static class RalriZaTranslatorCore
    {
        #region Default constants

        /// <summary>
        /// Default file name
        /// </summary>
        internal const string DefaultFileName = "i18n.xml";


        #endregion

        #region Fields

        /// <summary>
        /// Filled once by the static constructor. Its order decides the default base language
        /// (index 0) and the order of every enabled list.
        /// </summary>
        private static List<RalriZaLanguage> FLanguagesList;

        /// <summary>
        /// Language storage
        /// </summary>
        private static RalriZaI18NStorage FStorage = null;

        /// <summary>
        /// Current language
        /// </summary>
        private static RalriZaLanguage FLanguage = null;

        /// <summary>
        /// Base language
        /// </summary>
        private static RalriZaLanguage FBaseLanguage = null;

        /// <summary>
        /// Properties that should be translated
        /// </summary>
        private static List<PropertyForTranslation> FGlobalPropertyNames;
        #endregion


        #region Internals

        /// <summary>
        /// Fills list with more useful languages - EN, FR, RU etc
        /// </summary>
        private static void InternalFillLanguages()
        {
            // This entry must stay first, because the static constructor makes index 0 both the
            // base and the current language.
            FLanguagesList.Add(new RalriZaLanguage("EN", "US", "English (United States)", null));
            FLanguagesList.Add(new RalriZaLanguage("RU", null, "Russian", "Русский"));
            FLanguagesList.Add(new RalriZaLanguage("BE", null, "Belarusian", "Беларуская мова"));
            FLanguagesList.Add(new RalriZaLanguage("DA", null, "Danish", null));
            FLanguagesList.Add(new RalriZaLanguage("FI", null, "Finnish", null));
            FLanguagesList.Add(new RalriZaLanguage("BG", null, "Bulgarian", null));
            FLanguagesList.Add(new RalriZaLanguage("HR", null, "Croatian", null));
            FLanguagesList.Add(new RalriZaLanguage("CS", null, "Czech", null));
            FLanguagesList.Add(new RalriZaLanguage("ET", null, "Estonian", null));
            FLanguagesList.Add(new RalriZaLanguage("FR", null, "French", null));
            // A separate entry from plain "FR". Lookup is exact, so "FR" never finds this one and
            // "FR-CA" never finds the other.
            FLanguagesList.Add(new RalriZaLanguage("FR", "CA", "French (Canada)", null));
            FLanguagesList.Add(new RalriZaLanguage("DE", null, "German", null));
            FLanguagesList.Add(new RalriZaLanguage("EL", null, "Greek", null));
            FLanguagesList.Add(new RalriZaLanguage("HU", null, "Hungarian", null));
            FLanguagesList.Add(new RalriZaLanguage("LV", null, "Latvian", null));
            FLanguagesList.Add(new RalriZaLanguage("LT", null, "Lithuanian", null));
            FLanguagesList.Add(new RalriZaLanguage("MT", null, "Maltese", null));
            FLanguagesList.Add(new RalriZaLanguage("PL", null, "Polish", null));
            FLanguagesList.Add(new RalriZaLanguage("RO", null, "Romanian", null));
            FLanguagesList.Add(new RalriZaLanguage("ES", null, "Spanish", null));
            FLanguagesList.Add(new RalriZaLanguage("SV", null, "Swedish", null));
            FLanguagesList.Add(new RalriZaLanguage("UK", null, "Ukrainian", null));
            FLanguagesList.Add(new RalriZaLanguage("TR", null, "Turkish", null));
            FLanguagesList.Add(new RalriZaLanguage("SR", null, "Serbian", null));
        }

        #endregion

        #region Properties
        /// <summary>
        /// Returns list of languages that is always available
        /// </summary>
        internal static List<RalriZaLanguage> LanguagesList
        {
            get
            {
                return FLanguagesList;
            }
        }

        /// <summary>
        /// Returns storage object
        /// </summary>
        internal static RalriZaI18NStorage Storage
        {
            get
            {
                return FStorage;
            }
        }

        /// <summary>
        /// Current language
        /// </summary>
        internal static RalriZaLanguage Language
        {
            get
            {
                return FLanguage;
            }
            set
            {
                FLanguage = value;
            }
        }

        /// <summary>
        /// Base language
        /// </summary>
        internal static RalriZaLanguage BaseLanguage
        {
            get
            {
                return FBaseLanguage;
            }
            set
            {
                FBaseLanguage = value;
            }
        }

        /// <summary>
        /// List of properties that contains many string values that should be
        /// translated
        /// </summary>
        internal static List<PropertyForTranslation> GlobalPropertyNames
        {
            get
            {
                return FGlobalPropertyNames;
            }
        }

        /// <summary>
        /// Returns enabled languages list in comma-separated string format
        /// </summary>
        internal static string EnabledLanguagesString
        {
            get
            {
                // The output follows list order, not the order in which the languages were given.
                // Setting "RU,EN-US" reads back as "EN-US,RU".
                List<RalriZaLanguage> EnabledLanguages = new List<RalriZaLanguage>();
                FillEnabledLanguagesList(EnabledLanguages);
                StringBuilder StrBuilder = new StringBuilder(64);
                for (int i = 0; i < EnabledLanguages.Count; i++)
                {
                    if (i > 0)
                        StrBuilder.Append(",");
                    StrBuilder.Append(EnabledLanguages[i].ShortName);
                }
                return StrBuilder.ToString();
            }
            set
            {
                // An empty string or a trailing comma yields an empty code, which fails lookup and
                // throws. A null value throws at Split.
                string[] LanguageCodes = value.Split(',');


                // Every code is checked before anything is disabled, so a bad code throws with the
                // enabled languages left as they were.
                RalriZaLanguage[] Languages = new RalriZaLanguage[LanguageCodes.Length];
                for (int i = 0; i < LanguageCodes.Length; i++)
                {
                    Languages[i] = LanguageByShortName(LanguageCodes[i].Trim());
                    if (Languages[i] == null)
                        throw new ExceptionRalriZaI18N(string.Format("Wrong language short name: '{0}'",
                             LanguageCodes[i]));
                }

                for (int i = 0; i < FLanguagesList.Count; i++)
                    FLanguagesList[i].SetEnabled(false);

                for (int i = 0; i < Languages.Length; i++)
                    Languages[i].SetEnabled(true);

                // указатель на базовый язык обязательно нужно сделать enabled
                FBaseLanguage.SetEnabled(true);

                // если текущий язык выключен - переключаемся на базовый
                if (!FLanguage.Enabled)
                    FLanguage = FBaseLanguage;
            }
        }


        /// <summary>
        /// String representation of base language for streaming
        /// </summary>
        internal static string BaseLanguageString
        {
            get
            {
                // Never null after the static constructor, because the setter rejects names that
                // are not in the list.
                return FBaseLanguage.ShortName;
            }
            set
            {
                // Surrounding spaces are trimmed and case is ignored, so " en-us " is accepted.
                // This setter does not enable the language it picks.
                RalriZaLanguage Language = LanguageByShortName(value.Trim());
                if (Language == null)
                    throw new ExceptionRalriZaI18N(string.Format("Bad language short name: '{0}'",
                          value));
                FBaseLanguage = Language;
            }
        }

        /// <summary>
        /// String representation of language for streaming
        /// </summary>
        internal static string LanguageString
        {
            get
            {
                return FLanguage.ShortName;
            }
            set
            {
                // No Enabled check here, so the current language can be set to a disabled one.
                RalriZaLanguage Language = LanguageByShortName(value.Trim());
                if (Language == null)
                    throw new ExceptionRalriZaI18N(string.Format("Bad language short name: '{0}'",
                          value));
                FLanguage = Language;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Static constructor - a just initializer
        /// </summary>
        static RalriZaTranslatorCore()
        {
            // The list has to be filled before index 0 is read for the base and current languages.
            FLanguagesList = new List<RalriZaLanguage>();
            InternalFillLanguages();

            FStorage = new RalriZaI18NStorage(false);
            FBaseLanguage = FLanguagesList[0];
            FLanguage = FBaseLanguage;
          
            FGlobalPropertyNames = new List<PropertyForTranslation>();

            
            // Entries without a type name match on any type, so Text, Items and Columns are
            // checked everywhere. ToolTipText matches only on types whose full name ends with
            // "ToolStripItem".
            FGlobalPropertyNames.Add(new PropertyForTranslation("Text"));
            FGlobalPropertyNames.Add(new PropertyForTranslation("Items"));
            FGlobalPropertyNames.Add(new PropertyForTranslation("ToolStripItem", "ToolTipText"));
            FGlobalPropertyNames.Add(new PropertyForTranslation("Columns"));
        }

        /// <summary>
        /// Returns info if the given property can be translated
        /// </summary>
        internal static bool CanTranslateProperty(object o, Type t, string aPropertyName)
        {
            // know bug of .NET: AutoToolTip
            if (t == typeof(ToolStripItem))
            {
                // This block runs only when t is exactly ToolStripItem. When AutoToolTip is on and
                // the tooltip equals the text, it turns AutoToolTip off, so the check changes the
                // item.
                ToolStripItem Item = (ToolStripItem)o;
                if (Item.AutoToolTip)
                {
                    if (Item.Text == Item.ToolTipText)
                        Item.AutoToolTip = false;
                }
            }




            int i;
            // Property names are compared case-sensitively. Type names are matched as a suffix of
            // the full type name.
            for (i = 0; i < GlobalPropertyNames.Count; i++)
            {
                if (
                    (GlobalPropertyNames[i].TypeName == null) ||
                    (t.FullName.EndsWith(GlobalPropertyNames[i].TypeName))
                    )
                {
                    if (GlobalPropertyNames[i].PropertyName.Equals(aPropertyName))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Saves information to the given file 
        /// </summary>
        internal static void Save(string FileName)
        {
            // The stored enabled list is refreshed from the current flags just before writing, so
            // the file reflects the state at save time.
            FillEnabledLanguagesList(FStorage.StoredLanguages);

            FStorage.Save(FileName);
        }

        /// <summary>
        /// Saves information to the default file (DefaultFileName constant)
        /// </summary>
        internal static void Save()
        {
            // This overload always uses DefaultFileName, whatever FileName a component holds.
            Save(DefaultFileName);
        }

        /// <summary>
        /// Loads information from the given file 
        /// </summary>
        internal static void Load(string FileName)
        {
            FStorage.Load(FileName);
        }

        /// <summary>
        /// Loads information from the default file (DefaultFileName constant)
        /// </summary>
        internal static void Load()
        {
            Load(DefaultFileName);
        }



        /// <summary>
        /// Returns language by its short name
        /// </summary>
        /// <remarks>
        /// It receives string in either of next 2 formats:
        /// "EN" or "EN-US" - en uppercase, US-uppercase separated by dash
        /// </remarks>
        internal static RalriZaLanguage LanguageByShortName(string aShortName)
        {
            if (aShortName == null)
                throw new ArgumentNullException("aShortName");

            // Input is only upper-cased, not trimmed; callers trim. "en-us" matches, but "en_us"
            // does not. An unknown name returns null rather than throwing.
            string ShortName = aShortName.ToUpper();

            for (int i = 0; i < LanguagesList.Count; i++)
                if (LanguagesList[i].ShortName == ShortName)
                    return LanguagesList[i];

            return null;
        }

        /// <summary>
        /// Fills the target object with pointers to enabled languages
        /// </summary>
        /// <remarks>
        /// Useful for filling forms comboboxes with enabled langauges
        /// </remarks>
        internal static void FillEnabledLanguagesList(IList aList)
        {
            // The target is cleared first. It receives the shared language instances themselves,
            // so flags read through it stay live.
            aList.Clear();

            for (int i = 0; i < LanguagesList.Count; i++)
                if (LanguagesList[i].Enabled)
                    aList.Add(LanguagesList[i]);
        }

        /// <summary>
        /// Fills the target object list with pointers to all available languages
        /// </summary>
        internal static void FillLanguagesList(IList aList)
        {
            aList.Clear();

            for (int i = 0; i < LanguagesList.Count; i++)
                aList.Add(LanguagesList[i]);
        }

        /// <summary>
        /// Returns a translation of the string received
        /// </summary>
        /// <remarks>
        /// This is up to programmer to call this method from all ready-for-internationalization places
        /// </remarks>
        internal static string Get(string aString)
        {
            // Uses whichever language is current at call time. Switching language affects later
            // calls only.
            return FStorage.Get(FLanguage, aString);
        }
        #endregion
    }
}
