/*
 * Holds translations in memory and stores them as XML. Base strings are grouped by the upper-cased
 * first character, and each group is a list searched one entry at a time for an exact match. Get,
 * Set and NewLangString all find or create the group and the entry in the same way. Editor mode
 * decides whether the base language comes from EditorModeProperties or from the static
 * RalriZaTranslatorCore.BaseLanguage. Load clears the storage and rebuilds it by reading elements
 * in document order, and Save writes the header, the stored languages and every entry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;

namespace LanmeVo.i18n
{
    /// <summary>
    /// RalriZa internal class
    /// </summary>
    internal class RalriZaI18NStorage
    {
        private const int cFormatVersion = 1;

        /// <summary>
        /// The key is Char.ToUpper of a base string's first character, so "Open" and "open" share
        /// group 'O' but stay separate entries. The sorted keys also fix the order in which Save
        /// writes the groups.
        /// </summary>
        private SortedList<char, RalriZaLangStringList> FStringsIndex;
        private bool FEditorMode;
        /// <summary>
        /// Save writes translations only for these languages. Load adds the base language from
        /// COMMON and each language from LANGUAGE that is not already listed.
        /// </summary>
        private List<RalriZaLanguage> FStoredLanguages;

        /// <summary>
        /// Used instead of the core base language whenever FEditorMode is true. Because it is a
        /// struct field, its BaseLanguage is null until assigned.
        /// </summary>
        internal TEditorModeProperties EditorModeProperties;

        #region GET / SET

        internal SortedList<char, RalriZaLangStringList> StringsIndex { get { return FStringsIndex; } }
        internal bool EditorMode { get { return FEditorMode; } }
        internal List<RalriZaLanguage> StoredLanguages { get { return FStoredLanguages; } }

        #endregion

        internal RalriZaI18NStorage(bool aEditorMode)
        {
            FEditorMode = aEditorMode;
            FStringsIndex = new SortedList<char, RalriZaLangStringList>();
            FStoredLanguages = new List<RalriZaLanguage>();
        }
 
        /// <summary>
        /// Returns translated string
        /// </summary>
        internal string Get(RalriZaLanguage aLanguage, string aBaseString)
        {
            if (aBaseString == null) return null;
            if (aBaseString.Length == 0) return "";
            char C = Char.ToUpper( aBaseString[0] );
            RalriZaLangStringList L;
            // Even a plain lookup creates the group, so Get changes the storage.
            if (!FStringsIndex.TryGetValue(C, out L))
            {
                L = new RalriZaLangStringList();
                FStringsIndex.Add(C, L);
            }            

            bool B;
            // When aLanguage is the base language, the base string itself is the answer and no
            // translation is read.
            if (FEditorMode) B = (aLanguage == EditorModeProperties.BaseLanguage);
            else B = (aLanguage == RalriZaTranslatorCore.BaseLanguage);

            // Matching uses string ==, which is ordinal and case-sensitive. Example: Get(fr,
            // "open") scans group 'O'. A match returns its French entry; otherwise "open" is added
            // as a new entry and returned unchanged, so every requested string appears in the next
            // Save.
            for (int i = 0; i < L.Count; i++)
            {
                if (L[i].BaseString == aBaseString)
                {
                    if (B) return aBaseString; else return L[i][aLanguage];
                }
            }
            L.Add(new RalriZaLangString(aBaseString));
            return aBaseString;
        }

        /// <summary>
        /// Sets translated string
        /// </summary>
        internal void Set(RalriZaLanguage aLanguage, string aBaseString, string aLangString)
        {
            // A null base string throws NullReferenceException here, while an empty one is
            // silently ignored.
            if (aBaseString.Length == 0) return;
            char C = Char.ToUpper(aBaseString[0]);

            RalriZaLangStringList L;
            if (!FStringsIndex.TryGetValue(C, out L))
            {
                L = new RalriZaLangStringList();
                FStringsIndex.Add(C, L);
            }

            bool B;
            if (FEditorMode) B = (aLanguage == EditorModeProperties.BaseLanguage);
            else B = (aLanguage == RalriZaTranslatorCore.BaseLanguage);

            for (int i = 0; i < L.Count; i++)
            {
                if (L[i].BaseString == aBaseString)
                {
                    // For an existing entry, a value in the base language is discarded, because
                    // Get returns the base string itself for that language.
                    if (!B) L[i][aLanguage] = aLangString;
                    return;
                }
            }
            // A new entry stores aLangString under aLanguage without the base-language check that
            // existing entries get.
            RalriZaLangString NewLangString = new RalriZaLangString(aBaseString);
            L.Add(NewLangString);
            NewLangString[aLanguage] = aLangString;
        }

        /// <summary>
        /// Returns the existing entry when the base string repeats, so duplicate STRING elements in
        /// a file merge into one entry. An empty string returns null and adds nothing.
        /// </summary>
        internal RalriZaLangString NewLangString(string aBaseString)
        {
            if (aBaseString.Length == 0) return null;
            char C = Char.ToUpper(aBaseString[0]);

            RalriZaLangStringList L;
            if (!FStringsIndex.TryGetValue(C, out L))
            {
                L = new RalriZaLangStringList();
                FStringsIndex.Add(C, L);
            }

            for (int i = 0; i < L.Count; i++)
            {
                if (L[i].BaseString == aBaseString) return L[i];
            }
            RalriZaLangString NewLangString = new RalriZaLangString(aBaseString);
            L.Add(NewLangString);
            return NewLangString;
        }

        internal void Save(string FileName)
        {
            // The XmlTextWriter constructor creates or overwrites the file before anything is
            // written, so a failure partway through leaves a partial file.
            XmlTextWriter xw = new XmlTextWriter(FileName, System.Text.Encoding.UTF8);
            // The writer is closed even when writing fails, so the file is not left locked.
            try
            {
                xw.Formatting = Formatting.Indented;
                xw.WriteStartDocument(); 
                xw.WriteComment(" LanmeVo.i18n.NET ");
                xw.WriteComment(" http://translator-site.example ");
                xw.WriteStartElement("LANMEVOI18N");

                xw.WriteStartElement("FORMAT");
                // The "u" format marks the time as UTC with a trailing Z, so UTC time is written.
                xw.WriteAttributeString("LastSave", DateTime.UtcNow.ToString("u"));
                xw.WriteAttributeString("FormatVersion", cFormatVersion.ToString());
                xw.WriteEndElement();

                xw.WriteStartElement("COMMON");
                // COMMON records the base language chosen the same way Get and Set choose it, so
                // Load can restore it.
                if (FEditorMode)
                    xw.WriteAttributeString("BaseLanguage", EditorModeProperties.BaseLanguage.ShortName);
                else
                    xw.WriteAttributeString("BaseLanguage", RalriZaTranslatorCore.BaseLanguage.ShortName);
                xw.WriteEndElement();

                xw.WriteStartElement("LANGUAGES");
                for (int i = 0; i < FStoredLanguages.Count; i++)
                {
                    xw.WriteStartElement("LANGUAGE");
                    xw.WriteAttributeString("ShortName", FStoredLanguages[i].ShortName);
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();

                RalriZaLangString L; int j;
                xw.WriteStartElement("STRINGS");
                // Groups are written in key order, and entries within a group in the order they
                // were added.
                for (int i = 0; i < StringsIndex.Count; i++)
                    for (j = 0; j < StringsIndex.Values[i].Count; j++)
                    {
                        L = StringsIndex.Values[i][j];
                        xw.WriteStartElement("STRING");
                        xw.WriteAttributeString("BaseString", L.BaseString);
                        for (int k = 0; k < L.LangStrings.Count; k++)
                        {
                            // A translation is written only if its language is in
                            // FStoredLanguages; others stay in memory but are left out of the
                            // file.
                            if (FStoredLanguages.Contains(L.LangStrings.Keys[k]))
                            {
                                xw.WriteStartElement("LANGSTRING");
                                xw.WriteAttributeString("Lang", L.LangStrings.Keys[k].ShortName);
                                xw.WriteAttributeString("String", L.LangStrings.Values[k]);
                                xw.WriteEndElement();
                            }
                        }
                        xw.WriteEndElement();
                    }
                xw.WriteEndElement();

                xw.WriteEndElement();
                xw.Flush();
            }
            finally
            {
                xw.Close();
            }
        }

        internal void Load(string aFileName)
        {
            // Both collections are cleared first, so a missing or unopenable file leaves empty
            // storage rather than the previous contents.
            FStringsIndex.Clear();
            FStoredLanguages.Clear();

            if (!File.Exists(aFileName)) return;

            XmlTextReader xr; 
            try
            {
                xr = new XmlTextReader(aFileName);
                // With no resolver, external DTDs and entities named in the file are not fetched.
                xr.XmlResolver = null;
            }
            catch (Exception) 
            {
                //Семантика загрузочного файла - несуществующего или поврежденного пока одинаковая
                //Расчитываем, что существующий файл поврежден
                //и создаем новый в момент Save перевода
                return;
            }

            try
            {
                
                // These carry state from one element to the next. Each LANGSTRING applies to the
                // most recent STRING, so translations must follow their base string in document
                // order.
                RalriZaLangString CurrentLangString = null;
                RalriZaLanguage CurrentLang = null;
                string S;

                while (xr.Read())
                {
                    if (xr.NodeType == XmlNodeType.Element)
                        switch (xr.Name)
                        {
                            // Outside editor mode this replaces the static
                            // RalriZaTranslatorCore.BaseLanguage, so loading changes global state.
                            case "COMMON":
                                S = xr.GetAttribute("BaseLanguage");
                                CurrentLang = RalriZaTranslatorCore.LanguageByShortName(S);
                                if (CurrentLang == null) 
                                    throw new ExceptionRalriZaI18N(String.Format("Unknown base language: {0}", S));
                                if (FEditorMode) EditorModeProperties.BaseLanguage = CurrentLang;
                                else RalriZaTranslatorCore.BaseLanguage = CurrentLang;
                                FStoredLanguages.Add(CurrentLang);
                                break;

                            case "LANGUAGE":
                                S = xr.GetAttribute("ShortName");
                                CurrentLang = RalriZaTranslatorCore.LanguageByShortName(S);
                                if (CurrentLang == null)
                                    throw new ExceptionRalriZaI18N(String.Format("Bad language short name: {0}", S));
                                if (!FStoredLanguages.Contains(CurrentLang)) FStoredLanguages.Add(CurrentLang);
                                break;

                            case "STRING":
                                // A missing BaseString attribute gives null, and NewLangString
                                // then throws on Length. An empty one returns null, so a following
                                // LANGSTRING throws "XML file corrupted".
                                S = xr.GetAttribute("BaseString"); CurrentLangString = NewLangString(S);
                                break;

                            case "LANGSTRING":
                                if (CurrentLangString == null) throw new ExceptionRalriZaI18N("XML file corrupted");
                                S = xr.GetAttribute("Lang");
                                CurrentLang = RalriZaTranslatorCore.LanguageByShortName(S);
                                if (CurrentLang == null)
                                    throw new ExceptionRalriZaI18N(String.Format("Bad language short name: {0}", S));
                                S = xr.GetAttribute("String");
                                CurrentLangString[CurrentLang] = S;
                                break;

                            // The root, FORMAT and any other elements are skipped; FormatVersion
                            // is not checked.
                            default:
                                break;
                        }

                }
                xr.Close();

            }
            catch (Exception E)
            {
                // Any failure is rewrapped as ExceptionRalriZaI18N carrying only the message.
                // Entries read before the failure stay in the storage.
                xr.Close();
                throw new ExceptionRalriZaI18N(E.Message);
            }
        }
    }//End of class
}//End of namespace
