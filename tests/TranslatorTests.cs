/*
 * Tests the translator library: loading and saving translations files, translating a form's texts,
 * the enabled-languages rules, the language lookup and the two design-time editors. CoreStateTest
 * snapshots the static language state when a test object is built and restores it on Dispose. Each
 * test writes its files into a private temporary folder through WriteTranslations. Because that
 * state is static, the assembly attribute turns off parallel test runs. EditorService stands in
 * for the property grid's dropdown service, so the editors run without a designer.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using LanmeVo.i18n;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AllaLia.Tests
{
    /// <summary>
    /// Keeps the translator core's static state and a temporary folder for one test, and puts
    /// both back afterwards.
    /// </summary>
    public abstract class CoreStateTest : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor, so these values are taken before the test
        /// changes anything.
        /// </summary>
        private readonly string FBaseLanguage = LanguageFacade.BaseLanguage;
        private readonly string FLanguage = LanguageFacade.Language;
        private readonly string FEnabledLanguages = RalriZaTranslatorCore.EnabledLanguagesString;
        /// <summary>
        /// A random name under the temp path, so tests never share a folder.
        /// </summary>
        protected readonly string FFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        protected CoreStateTest()
        {
            Directory.CreateDirectory(FFolder);
        }

        /// <summary>
        /// Writes a translations file into the temporary folder.
        /// </summary>
        protected string WriteTranslations(string aBaseLanguage, string aLanguages, string aStrings)
        {
            string FileName = Path.Combine(FFolder, "i18n.xml");
            // The arguments go in unescaped, so callers pass ready XML fragments for the LANGUAGES
            // and STRINGS elements.
            File.WriteAllText(FileName, "<LANMEVOI18N><COMMON BaseLanguage=\"" + aBaseLanguage + "\"/><LANGUAGES>" +
                aLanguages + "</LANGUAGES><STRINGS>" + aStrings + "</STRINGS></LANMEVOI18N>");
            return FileName;
        }

        public virtual void Dispose()
        {
            // Loading a file that doesn't exist empties the stored strings and languages, as
            // SaveThenLoadKeepsBaseLanguageStoredLanguagesAndTranslations checks.
            RalriZaTranslatorCore.Load(Path.Combine(FFolder, "missing.xml"));
            // Order matters. Enabled languages always keep the base language, and setting them
            // moves a current language that is no longer enabled back to the base. So the base is
            // restored first and the current language last.
            LanguageFacade.BaseLanguage = FBaseLanguage;
            RalriZaTranslatorCore.EnabledLanguagesString = FEnabledLanguages;
            LanguageFacade.Language = FLanguage;
            // Recursive, removing the translation and project files the test wrote.
            Directory.Delete(FFolder, true);
        }
    }

    public class TranslatorTests : CoreStateTest
    {
        private class TranslatedForm : Form
        {
            /// <summary>
            /// Public so the tests can read the texts after translation.
            /// </summary>
            public Label FLabel = new Label();
            public ToolTip FToolTip = new ToolTip();
            public ListView FListView = new ListView();
            public Button FButton = new Button();
            private RalriZaFormTranslator FTranslator = new RalriZaFormTranslator();

            public TranslatedForm()
            {
                Text = "Title";
                FLabel.Text = "Name";
                FToolTip.SetToolTip(FLabel, "Hint");
                FListView.Columns.Add("Column");
                // No translation is written for this text, so it stays as it is and is later found
                // in the saved file.
                FButton.Text = "Unseen";
                Controls.Add(FLabel);
                Controls.Add(FListView);
                Controls.Add(FButton);
                // Set after the controls are added. The texts are checked only after the form is
                // shown.
                FTranslator.ParentControl = this;
            }
        }

        [Fact]
        public void FormIsTranslatedWhenItLoads()
        {
            RalriZaCommonTranslator Translator = new RalriZaCommonTranslator();
            Translator.FileName = WriteTranslations("EN-US", "<LANGUAGE ShortName=\"RU\"/>",
                "<STRING BaseString=\"Title\"><LANGSTRING Lang=\"RU\" String=\"RU Title\"/></STRING>" +
                "<STRING BaseString=\"Name\"><LANGSTRING Lang=\"RU\" String=\"RU Name\"/></STRING>" +
                "<STRING BaseString=\"Hint\"><LANGSTRING Lang=\"RU\" String=\"RU Hint\"/></STRING>" +
                "<STRING BaseString=\"Column\"><LANGSTRING Lang=\"RU\" String=\"RU Column\"/></STRING>");
            Translator.Load();
            Translator.Language = "RU";

            using (TranslatedForm Form = new TranslatedForm())
            {
                Form.Show();
                Assert.Equal("RU Title", Form.Text);
                Assert.Equal("RU Name", Form.FLabel.Text);
                // Mono's ToolTip.CanExtend answers false for every control, so there the
                // translator leaves tooltips alone.
                if (Form.FToolTip.CanExtend(Form.FLabel))
                    Assert.Equal("RU Hint", Form.FToolTip.GetToolTip(Form.FLabel));
                Assert.Equal("RU Column", Form.FListView.Columns[0].Text);
                Assert.Equal("Unseen", Form.FButton.Text);
                Form.Close();
            }

            // The save also writes strings met during translation that had no entry, such as
            // "Unseen".
            Translator.Save();
            Assert.Contains("BaseString=\"Unseen\"", File.ReadAllText(Translator.FileName));
        }

        [Fact]
        public void TranslatorDroppedOnADesignedFormTakesItAsParent()
        {
            using (DesignSurface Surface = new DesignSurface(typeof(Form)))
            {
                IDesignerHost Host = (IDesignerHost)Surface.GetService(typeof(IDesignerHost));
                // CreateComponents with a designer host runs the component's designer
                // initialization, which is what sets the parent.
                RalriZaFormTranslator Translator = (RalriZaFormTranslator)new ToolboxItem(typeof(RalriZaFormTranslator))
                    .CreateComponents(Host, new Hashtable())[0];
                Assert.Same(Host.RootComponent, Translator.ParentControl);
            }
        }

        [Fact]
        public void SaveThenLoadKeepsBaseLanguageStoredLanguagesAndTranslations()
        {
            RalriZaCommonTranslator Translator = new RalriZaCommonTranslator();
            Translator.FileName = WriteTranslations("RU", "<LANGUAGE ShortName=\"DE\"/>",
                "<STRING BaseString=\"Hello\"><LANGSTRING Lang=\"DE\" String=\"Hallo\"/></STRING>");
            Translator.Load();
            // Only DE is enabled besides the base RU before saving to a new file.
            Translator.EnabledLanguages = "DE";
            Translator.FileName = Path.Combine(FFolder, "saved.xml");
            Translator.Save();

            Translator.BaseLanguage = "EN-US";
            RalriZaTranslatorCore.EnabledLanguagesString = "EN-US";
            // Loading a missing file clears the storage, so the checks after the next Load see
            // only what saved.xml holds.
            RalriZaTranslatorCore.Load(Path.Combine(FFolder, "missing.xml"));
            Assert.Empty(RalriZaTranslatorCore.Storage.StringsIndex);
            Assert.Empty(RalriZaTranslatorCore.Storage.StoredLanguages);

            Translator.Load();
            Assert.Equal("RU", Translator.BaseLanguage);
            // The base language comes first among the stored languages, followed by DE.
            Assert.Equal(new[] { "RU", "DE" },
                RalriZaTranslatorCore.Storage.StoredLanguages.ConvertAll(aLanguage => aLanguage.ShortName));
            Translator.Language = "DE";
            Assert.Equal("Hallo", LanguageFacade.Get("Hello"));
        }

        /// <summary>
        /// Three broken files: a LANGSTRING that is not inside a STRING, a LANGUAGE with the
        /// unknown short name XX, and a translation into XX.
        /// </summary>
        [Theory]
        [InlineData("", "<LANGSTRING Lang=\"RU\" String=\"x\"/><STRING BaseString=\"Hello\"/>")]
        [InlineData("<LANGUAGE ShortName=\"XX\"/>", "")]
        [InlineData("", "<STRING BaseString=\"Hello\"><LANGSTRING Lang=\"XX\" String=\"x\"/></STRING>")]
        public void LoadOfABrokenFileThrows(string aLanguages, string aStrings)
        {
            string FileName = WriteTranslations("EN-US", aLanguages, aStrings);
            Assert.Throws<ExceptionRalriZaI18N>(() => RalriZaTranslatorCore.Load(FileName));
        }

        [Fact]
        public void EnabledLanguagesFollowListOrderAndKeepBaseAndCurrentValid()
        {
            RalriZaCommonTranslator Translator = new RalriZaCommonTranslator();
            Translator.Language = "DE";
            Translator.EnabledLanguages = "RU";
            // The base EN-US is kept and comes first. DE, no longer enabled, gives way to the base
            // as the current language.
            Assert.Equal("EN-US,RU", Translator.EnabledLanguages);
            Assert.Equal("EN-US", Translator.Language);

            Translator.EnabledLanguages = "RU,EN-US";
            // The order follows the list of languages, not the order given.
            Assert.Equal("EN-US,RU", Translator.EnabledLanguages);
            // An unknown short name fails the whole assignment.
            Assert.Throws<ExceptionRalriZaI18N>(() => Translator.EnabledLanguages = "RU,XX");
        }

        [Fact]
        public void LanguageFacadeFindsLanguagesAndKeepsBaseStrings()
        {
            // The lookup ignores case, keeps FR and FR-CA apart, and throws for an unknown name.
            Assert.Equal("EN-US", LanguageFacade.LanguageByShortName("en-us").ShortName);
            Assert.NotSame(LanguageFacade.LanguageByShortName("FR"), LanguageFacade.LanguageByShortName("FR-CA"));
            Assert.Throws<ExceptionRalriZaI18N>(() => LanguageFacade.LanguageByShortName("XX"));

            RalriZaTranslatorCore.Load(WriteTranslations("EN-US", "",
                "<STRING BaseString=\"Hello\"><LANGSTRING Lang=\"EN-US\" String=\"Howdy\"/></STRING>"));
            // A translation into the base language is ignored here, and Get returns the base
            // string itself.
            Assert.Equal("Hello", LanguageFacade.Get("Hello"));
        }

        /// <summary>
        /// Plays the property grid's part: checks or selects the items named in FChoice in the
        /// control it is handed, and notes which items were checked when it was shown.
        /// </summary>
        private class EditorService : IWindowsFormsEditorService, IServiceProvider
        {
            private readonly string[] FChoice;
            /// <summary>
            /// Comma-separated short names of the items that were checked when the dropdown opened,
            /// in list order.
            /// </summary>
            public string FCheckedWhenShown;

            public EditorService(params string[] aChoice)
            {
                FChoice = aChoice;
            }

            public object GetService(Type aServiceType)
            {
                // Any other type gets null, as a provider without the service would give.
                return aServiceType == typeof(IWindowsFormsEditorService) ? this : null;
            }

            public void DropDownControl(Control aControl)
            {
                // The items are RalriZaLanguage objects, as both editors fill them.
                ListBox List = (ListBox)aControl;
                if (List is CheckedListBox)
                    FCheckedWhenShown = string.Join(",", ((CheckedListBox)List).CheckedItems.Cast<RalriZaLanguage>().Select(aLanguage => aLanguage.ShortName));
                // A CheckedListBox ends with exactly the chosen items checked and the others
                // cleared. A plain ListBox selects a chosen item, the last one winning if several
                // are chosen.
                for (int i = 0; i < List.Items.Count; i++)
                {
                    bool Chosen = Array.IndexOf(FChoice, ((RalriZaLanguage)List.Items[i]).ShortName) >= 0;
                    if (List is CheckedListBox)
                        ((CheckedListBox)List).SetItemChecked(i, Chosen);
                    else if (Chosen)
                        List.SelectedIndex = i;
                }
            }

            public void CloseDropDown()
            {
            }

            public DialogResult ShowDialog(Form aDialog)
            {
                return DialogResult.None;
            }
        }

        [Fact]
        public void LanguageEditorReturnsTheSelectedLanguage()
        {
            RalriZaLanguageStringEditor Editor = new RalriZaLanguageStringEditor();
            // RU chosen gives RU. Nothing chosen, or no editor service, gives back the value
            // passed in.
            Assert.Equal("RU", Editor.EditValue(null, new EditorService("RU"), "EN-US"));
            Assert.Equal("EN-US", Editor.EditValue(null, new EditorService(), "EN-US"));
            Assert.Equal("EN-US", Editor.EditValue(null, new ServiceContainer(), "EN-US"));
        }

        [Fact]
        public void EnabledLanguagesEditorReturnsTheCheckedLanguages()
        {
            // RU and DE are enabled, plus the base EN-US, which the core keeps.
            RalriZaTranslatorCore.EnabledLanguagesString = "RU,DE";
            RalriZaEnabledLanguagesEditor Editor = new RalriZaEnabledLanguagesEditor();
            EditorService Service = new EditorService("DE", "EN-US");
            // The boxes checked on opening come from the core's enabled languages, not from the
            // value passed. The result lists the chosen languages in list order.
            Assert.Equal("EN-US,DE", Editor.EditValue(null, Service, "EN-US,RU,DE"));
            Assert.Equal("EN-US,RU,DE", Service.FCheckedWhenShown);
            // Unchecking everything returns the original value, and without the service the value
            // comes back untouched.
            Assert.Equal("EN-US,RU", Editor.EditValue(null, new EditorService(), "EN-US,RU"));
            Assert.Equal("EN-US", Editor.EditValue(null, new ServiceContainer(), "EN-US"));
        }
    }
}
