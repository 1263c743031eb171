using System;
using System.Collections.Generic;

namespace LanmeVo.i18n
{
    /// <summary>
    /// Class containing a string and its representation in various languages
    /// </summary>
    internal class RalriZaLangString
    {
        private string FBaseString;

        internal string BaseString
        {
            get
            {
                return FBaseString;
            }
            set
            {
                FBaseString = value;
            }
        }


        /// <summary>
        /// Индексируемое свойство returns (and sets) string translation for the given language
        /// </summary>
        internal string this[RalriZaLanguage Language]
        {
            get
            {
                // Keys are compared by reference. When there is no translation for the language,
                // the base string is returned, so a missing French entry yields the base text.
                for (int i = 0; i < FLangStrings.Count; i++)
                {
                    if (FLangStrings.Keys[i] == Language)
                        return FLangStrings.Values[i];
                }
                return FBaseString;
            }
            set
            {
                // a hack because of language enabling/disabling
                if (!RalriZaTranslatorCore.LanguagesList.Contains(Language))
                    return;

                // Writes for languages outside the core list are silently dropped. Otherwise the
                // entry is added or replaced, kept sorted by short name.
                FLangStrings[Language] = value;
            }
        }

        private SortedList<RalriZaLanguage, string> FLangStrings;

        /// <summary>
        /// Returns the live list. Changes made through it bypass the setter's check.
        /// </summary>
        public SortedList<RalriZaLanguage, string> LangStrings
        {
            get
            {
                return FLangStrings;
            }
        }


        public RalriZaLangString(string aBaseString)
        {
            FBaseString = aBaseString;
            FLangStrings = new SortedList<RalriZaLanguage, string>();
        }
    }

    /// <summary>
    /// A list containing list of strings
    /// </summary>
    internal class RalriZaLangStringList : List<RalriZaLangString> 
    {
        public RalriZaLangStringList()
        {
        }
    }
}
