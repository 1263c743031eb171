/*
 * Edits the language held in a DCWApplicationSettings object. The combo box lists the enabled
 * languages, Init preselects the stored short name, and Apply writes the chosen short name back.
 */
using System;
using System.Windows.Forms;
using LanmeVo.i18n;
using L = LanmeVo.i18n.LanguageFacade;
using LanmeVo.RalriZaUtils;

namespace AllaLia
{
    public partial class SettingsForm : LanmeVo.RalriZaUtils.CommonForms.CommonOkCancelForm
    {
        private DCWApplicationSettings Settings;
        public SettingsForm(DCWApplicationSettings aSettings)
        {
            Settings = aSettings;

            InitializeComponent();
            L.FillEnabledLanguagesList(cbLanguage.Items);
        }
        protected override void Init()
        {
            base.Init();
            cbLanguage.SelectedItem = L.LanguageByShortName(Settings.Language);
        }

        protected override void Apply()
        {
            Settings.Language = ((RalriZaLanguage)cbLanguage.SelectedItem).ShortName;
            // Nothing here switches the running language, so a different choice only shows a
            // restart warning.
            if (Settings.Language != L.Language)
            {
                RalriZaDialogs.ShowWarning(L.Get("You have to restart program to change language"));
            }
            base.Apply();
        }

        private void SomethingChanged(object sender, EventArgs e)
        {
            // Marks the form as changed whenever the language selection moves.
            this.Changed = true;
        }
    }
}
