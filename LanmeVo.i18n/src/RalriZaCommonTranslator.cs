using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Drawing.Design;


namespace LanmeVo.i18n
{
    /// <summary>
    /// Implements common translator that can be useful for whole application.
    /// Fill translation in all interested forms and translate them to get feel :)
    /// </summary>
    /// <remarks>
    /// For using this component drag it from the toolbox to your form (the one you're translating)
    /// and select the language you'll be working with.
    /// </remarks>
    [ToolboxItem(true)]
    [ToolboxItemFilter("System.Windows.Forms")]
    [System.Drawing.ToolboxBitmap(typeof(RalriZaCommonTranslator), "RalriZaCommonTranslator.bmp")]
    public class RalriZaCommonTranslator : Component
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        #region Fields
 
        /// <summary>
        /// Shows is translator enabled or not
        /// </summary>
        private bool FTranslatorMode = false;

        /// <summary>
        /// Current filename
        /// </summary>
        private string FFileName;
        
        #endregion

        #region Properties

        /// <summary>
        /// Shows is translator enabled or not
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        public bool TranslatorMode
        {
            get { return FTranslatorMode; }
            set { FTranslatorMode = value; }
        }


        /// <summary>
        /// Base language
        /// </summary>
        [Category("Languages")]
        [Browsable(true)]
        [Editor(typeof(RalriZaLanguageStringEditor), typeof(UITypeEditor))]
        public string BaseLanguage
        {
            get
            {
                // Forwards to the static core, so every translator component and LanguageFacade
                // share one base language. An unknown name throws ExceptionRalriZaI18N.
                return RalriZaTranslatorCore.BaseLanguageString;
            }
            set
            {
                RalriZaTranslatorCore.BaseLanguageString = value;
            }
        }

        /// <summary>
        /// Hidden from the property grid. It is the object view of the same shared base language.
        /// </summary>
        [Browsable(false)]
        public RalriZaLanguage BaseLanguageObject
        {
            get
            {
                return RalriZaTranslatorCore.BaseLanguage;
            }
        }


        /// <summary>
        /// Current language
        /// </summary>
        [Category("Languages")]
        [Browsable(true)]
        [Description("Current language")]
        [Editor(typeof(RalriZaLanguageStringEditor), typeof(UITypeEditor))]
        public string Language
        {
            get
            {
                return RalriZaTranslatorCore.LanguageString;
            }
            set
            {
                RalriZaTranslatorCore.LanguageString = value;
            }
        }

        [Browsable(false)]
        public RalriZaLanguage LanguageObject
        {
            get
            {
                return RalriZaTranslatorCore.Language;
            }
        }


        /// <summary>
        /// Enabled languages
        /// </summary>
        [Category("Languages")]
        [Browsable(true)]
        [Description("Enabled languages")]
        [Editor(typeof(RalriZaEnabledLanguagesEditor), typeof(UITypeEditor))]
        public string EnabledLanguages
        {
            get
            {
                // A comma-separated list of short names. Setting it first disables every language,
                // then enables only the listed ones, then re-enables the base language.
                return RalriZaTranslatorCore.EnabledLanguagesString;
            }
            set
            {
                RalriZaTranslatorCore.EnabledLanguagesString = value;
            }
        }


        /// <summary>
        /// File name to store i18n data to
        /// </summary>
        [Category("Storage")]
        [Browsable(true)]
        [DefaultValue(RalriZaTranslatorCore.DefaultFileName)]
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        [Description("File name to store i18n data")]
        public string FileName
        {
            get
            {
                // Kept per instance and used only by this instance's Save and Load. The shared
                // core state itself is not per instance.
                return FFileName;
            }
            set
            {
                FFileName = value;
            }
        }

        #endregion


        public RalriZaCommonTranslator()
        {
            InitializeComponent();

            // Every instance, including ones created by the designer, subscribes to this static
            // event. The subscription holds the component until the process ends.
            AppDomain.CurrentDomain.ProcessExit += new EventHandler(ProcessExitEventHandler);

            FFileName = RalriZaTranslatorCore.DefaultFileName;
        }

        public RalriZaCommonTranslator(IContainer container)
            : this()
        {

            // Adding to the container lets the container dispose this component.
            container.Add(this);
        }

        private void ProcessExitEventHandler(object sender, EventArgs e)
        {
            // Runs only in translator mode, and writes to this instance's FileName.
            if (FTranslatorMode)
                RalriZaTranslatorCore.Save(FileName);
        }

        public void Save()
        {
            RalriZaTranslatorCore.Save(FileName);
        }

        public void Load()
        {
            RalriZaTranslatorCore.Load(FileName);
        }
    }
}
