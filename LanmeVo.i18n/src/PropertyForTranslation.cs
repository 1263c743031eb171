using System;

namespace LanmeVo.i18n
{
    /// <summary>
    /// Class containing type (optional) and property names for
    /// properties that are liable to translation.
    /// </summary>
    /// <remarks>
    /// This structure may optionally contain no type name so that
    /// the property we want to translate will be considered as
    /// such REGARDLESS the object type it belongs to.
    /// This is indeed helpful if we want i.e. to translate ToolTip.Text property - we dunno type explicitly.
    ///</remarks>
    internal sealed class PropertyForTranslation
    {
        #region Internal fields

        private string FTypeName;
        private string FPropertyName;

        #endregion

        #region Properties

        public string TypeName
        {
            get
            {
                return FTypeName;
            }
        }

        public string PropertyName
        {
            get
            {
                return FPropertyName;
            }
        }

        #endregion

        /// <summary>
        /// The property name is required and null throws. The type name is matched as a suffix of
        /// the full type name; null matches any type.
        /// </summary>
        public PropertyForTranslation(string aTypeName, string aPropertyName)
        {
            if (aPropertyName == null)
                throw new ArgumentNullException("aPropertyName");

            FTypeName = aTypeName;
            FPropertyName = aPropertyName;
        }

        /// <summary>
        /// A type-less entry, so "Text" here matches the Text property on every type.
        /// </summary>
        public PropertyForTranslation(string aPropertyName)
            : this(null, aPropertyName)
        {
        }
    }
}
