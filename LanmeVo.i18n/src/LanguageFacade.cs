using System.Collections.Generic;

using System.Windows.Forms;
using System.Collections;

namespace LanmeVo.i18n
{
    /// <summary>
    /// Contains static class methods for accessing translations by environment variables and
    /// by programmer
    /// </summary>
    /// <remarks>
    /// Useful for internationalization of not FormTranslator-driven places: i.e. within
    /// message handlers, or when application is loading and it is NOT possible
    /// to find translatable string (resource) using the standard Internationalization approach...
    /// </remarks>
    public static class LanguageFacade
    {
        #region Language and locale access

        /// <summary>
        /// Base language name
        /// </summary>
        public static string BaseLanguage
        {
            get
            {
                // The core state is shared, so this also changes the base language seen by every
                // translator component.
                return RalriZaTranslatorCore.BaseLanguageString;
            }
            set
            {
                RalriZaTranslatorCore.BaseLanguageString = value;
            }
        }


        /// <summary>
        /// Base language object
        /// </summary>
        public static RalriZaLanguage BaseLanguageObject
        {
            get
            {
                return RalriZaTranslatorCore.BaseLanguage;
            }
        }



        /// <summary>
        /// Current language
        /// </summary>
        public static string Language
        {
            get
            {
                // Setting this only changes the core field. Forms already translated are not
                // translated again by it.
                return RalriZaTranslatorCore.LanguageString;
            }
            set
            {
                RalriZaTranslatorCore.LanguageString = value;
            }
        }

        /// <summary>
        /// Current language object
        /// </summary>
        public static RalriZaLanguage LanguageObject
        {
            get
            {
                return RalriZaTranslatorCore.Language;
            }
        }
        #endregion

        #region Access methods
        /// <summary>
        /// Returns a translation of the string received
        /// </summary>
        public static string Get(string aString)
        {
            // The entry point for strings that never pass through a form translator, such as
            // message box text.
            return RalriZaTranslatorCore.Get(aString);
        }


        /// <summary>
        /// Fills the target list with pointers to enabled languages
        /// </summary>
        public static void FillEnabledLanguagesList(IList aList)
        {
            // Clears the target first and adds only enabled languages, in the fixed list order.
            RalriZaTranslatorCore.FillEnabledLanguagesList(aList);
        }

        /// <summary>
        /// Returns language by its short name
        /// </summary>
        /// <remarks>
        /// It receives string in either of next 2 formats:
        /// "EN" or "EN-US" - en uppercase, US-uppercase separated by dash
        /// </remarks>
        public static RalriZaLanguage LanguageByShortName(string aShortName)
        {
            // Unlike the core, this throws for an unknown name instead of returning null. A null
            // name throws ArgumentNullException.
            RalriZaLanguage result = RalriZaTranslatorCore.LanguageByShortName(aShortName);
            if (result == null)
                throw new ExceptionRalriZaI18N(string.Format("Can't find such language: {0}",
                   aShortName));
            return result;
        }
        #endregion
    }
}
