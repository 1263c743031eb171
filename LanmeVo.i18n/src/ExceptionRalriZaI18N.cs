/*
 * Exception thrown by the translation code when a language short name matches no known language.
 */
using System;

namespace LanmeVo.i18n
{
    /// <summary>
    /// RalriZaTranslator exception
    /// </summary>
    public class ExceptionRalriZaI18N : Exception
    {
        public ExceptionRalriZaI18N()
            : base()
        {
        }

        /// <summary>
        /// The message names the short name that could not be matched.
        /// </summary>
        public ExceptionRalriZaI18N(string aString)
            : base(aString)
        {
        }
    }
}
