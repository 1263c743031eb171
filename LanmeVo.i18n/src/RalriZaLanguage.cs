using System;
using System.Text;

namespace LanmeVo.i18n
{
    /// <summary>
    /// Structure for containing language data
    /// </summary>
    public sealed class RalriZaLanguage : IComparable<RalriZaLanguage>
    {
        #region Internal fields

        /// <summary>
        /// Language. Has two-chars as format, for example, EN.
        /// </summary>
        private string FLanguage;

        /// <summary>
        /// Locale. Has two-chars as format, for example, US.
        /// </summary>
        private string FLocale;

        /// <summary>
        /// English name of language/locale
        /// </summary>
        private string FEnglishName;

        /// <summary>
        /// National name of language/locale, i.e., country name for which it is written
        /// </summary>
        private string FNationalName;

        /// <summary>
        /// Language short name plus full name
        /// </summary>
        private string FFullName;

        #endregion


        #region Properties

        /// <summary>
        /// Short name of this language, which is constructed from language and locale.
        /// For example: RU, EN-US, FR-CA etc
        /// </summary>
        public string ShortName
        {
            get
            {
                // With no locale the short name is the bare language code, e.g. "RU"; otherwise
                // both codes joined by a dash, e.g. "FR-CA". Lookup, sorting and the stored
                // language lists all key on this string.
                if (FLocale == null)
                    return FLanguage;
                else
                    return FLanguage + "-" + FLocale;
            }
        }

        /// <summary>
        /// Englihsh language name
        /// </summary>
        public string EnglishName
        {
            get
            {
                return FEnglishName;
            }
        }


        /// <summary>
        /// National language name
        /// </summary>
        public string NationalName
        {
            get
            {
                return FNationalName;
            }
        }

        /// <summary>
        /// 2-chars language name
        /// </summary>
        public string Language
        {
            get
            {
                return FLanguage;
            }
        }


        /// <summary>
        /// 2-chars locale name/code
        /// </summary>
        public string Locale
        {
            get
            {
                return FLocale;
            }
        }

        /// <summary>
        /// Is this language enabled or not
        /// </summary>
        public bool Enabled
        {
            get
            {
                return FEnabled;
            }
        }

        /// <summary>
        /// internal: set enabled property
        /// </summary>
        private bool FEnabled = true;

        #endregion

        #region Methods
        /// <summary>
        /// Creates internal language information structure
        /// </summary>
        /// <param name="aLanguage">Two-symbols language code</param>
        /// <param name="aLocale">Two-symbols locale code</param>
        /// <param name="aEnglishName">English name of language/locale</param>
        /// <param name="aNationalName">
        /// National name of language/locale - i.e., language/locale name in
        /// this language/locale
        /// </param>
        public RalriZaLanguage(string aLanguage, string aLocale, string aEnglishName, string aNationalName)
        {
            if (aLanguage == null)
                throw new ArgumentNullException("aLanguage");

            // Codes are upper-cased once here, so "en" and "us" give "EN-US", the same form
            // LanguageByShortName produces from its input.
            FLanguage = aLanguage.ToUpper();
            if (aLocale != null)
                FLocale = aLocale.ToUpper();
            FEnglishName = aEnglishName;
            FNationalName = aNationalName;
            // The display text is built once, because the fields never change after construction.
            // For example, "EN", "US", "English (United States)" with no national name gives
            // "[EN-US] English (United States)". A national name is appended in parentheses only
            // when it is not null.
            StringBuilder StrBuilder = new StringBuilder();
            StrBuilder.AppendFormat("[{0}] {1}", ShortName, FEnglishName);
            if (FNationalName != null)
                StrBuilder.AppendFormat(" ({0})", FNationalName);
            FFullName = StrBuilder.ToString();
        }

        /// <summary>
        /// this comparison is necessary for list sorting
        /// </summary>
        public int CompareTo(RalriZaLanguage other)
        {
            // Orders by short name, and SortedList uses this to key translations. Two languages
            // with the same short name would therefore collide. A null argument throws.
            return ShortName.CompareTo(other.ShortName);
        }

        /// <summary>
        /// Some overrided method, that can be usedful in ListBox
        /// </summary>
        public override string ToString()
        {
            return FFullName;
        }

        /// <summary>
        /// Internal: uses by translation kernel
        /// </summary>
        internal void SetEnabled(bool aValue)
        {
           // Only the core changes this flag. Every language starts enabled.
           FEnabled = aValue;
        }

        #endregion
    }
}
