namespace LanmeVo.i18n
{
    /// <summary>
    /// Determines properties of editor mode and must placed in <RalriZaI18NStorage>
    /// </summary>
    internal struct TEditorModeProperties
    {
        /// <summary>
        /// Base language used instead of the global one when the storage runs in editor mode.
        /// </summary>
        public RalriZaLanguage BaseLanguage;
    }
}
