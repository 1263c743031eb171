using System;
using System.IO;
using System.Windows.Forms;
using LanmeVo.RalriZaUtils;
using L = LanmeVo.i18n.LanguageFacade;

namespace AllaLia
{
    /// <summary>
    /// The main window: shows one project and runs its commands.
    /// </summary>
    public partial class MainForm : Form
    {
        private const string cProjectFilter = "Directory Changes Watcher projects (*.dcw)|*.dcw|All files (*.*)|*.*";

        private DCWApplicationSettings FSettings;
        private DWProject FProject;

        public MainForm()
        {
            InitializeComponent();

            // The translations file lies beside the program; it is read before the window is
            // translated on Load.
            ralriZaCommonTranslator1.FileName = Path.Combine(Application.StartupPath, ralriZaCommonTranslator1.FileName);
            ralriZaCommonTranslator1.Load();

            FSettings = new DCWApplicationSettings();
            FSettings.Load();
            // On the first run no language is stored yet: the current one is kept.
            if (FSettings.Language == "")
                FSettings.Language = L.Language;
            else
                L.Language = FSettings.Language;

            if (!File.Exists(FSettings.LastProject) || !OpenProject(FSettings.LastProject))
                FProject = new DWProject();
        }

        #region Project and fields

        /// <summary>
        /// Puts the field values into the project's properties; a blank folder field keeps the
        /// project's folder.
        /// </summary>
        private void FormToProject()
        {
            FProject.ProjectName = tbProjectName.Text;
            if (tbWatchDirectory.Text.Trim() != "")
                FProject.WatchDirectory = tbWatchDirectory.Text;
            if (tbMirrorDirectory.Text.Trim() != "")
                FProject.MirrorDirectory = tbMirrorDirectory.Text;
            FProject.Exclusions = tbExclusions.Text;
            FProject.AutoSaveAfterCapture = cbAutoSaveAfterCapture.Checked;
        }

        /// <summary>
        /// Shows the project's stored values
        /// </summary>
        private void ProjectToForm()
        {
            tbProjectName.Text = FProject.ProjectName;
            tbWatchDirectory.Text = FProject.WatchDirectory;
            tbMirrorDirectory.Text = FProject.MirrorDirectory;
            tbExclusions.Text = FProject.Exclusions;
            cbAutoSaveAfterCapture.Checked = FProject.AutoSaveAfterCapture;
            lLastCapture.Text = FProject.LastCapture.ToString();
            lFiles.Text = FProject.Files.Count.ToString();
            lMirroredFilesCount.Text = FProject.MirroredFilesCount.ToString();
        }

        /// <summary>
        /// Loads the project from the file; an error is shown and the current project stays.
        /// </summary>
        private bool OpenProject(string aFileName)
        {
            DWProject Project = new DWProject();
            Project.FileName = aFileName;
            try
            {
                Project.LoadFromFile();
            }
            catch (Exception ex)
            {
                RalriZaDialogs.ShowError(L.Get("Can't open project '{0}'\n\n{1}"), aFileName, ex.Message);
                return false;
            }
            FProject = Project;
            return true;
        }

        /// <summary>
        /// Asks for the project's file name
        /// </summary>
        private bool AskFileName()
        {
            using (SaveFileDialog Dialog = new SaveFileDialog())
            {
                Dialog.Title = L.Get("Save project as");
                Dialog.Filter = L.Get(cProjectFilter);
                Dialog.FileName = FProject.FileName;
                if (Dialog.ShowDialog(this) != DialogResult.OK)
                    return false;
                FProject.FileName = Dialog.FileName;
                return true;
            }
        }

        /// <summary>
        /// Runs a command that may save the project; an error is shown and gives false.
        /// </summary>
        private bool RunSaving(Action aCommand)
        {
            bool Result = true;
            try
            {
                aCommand();
            }
            catch (Exception ex)
            {
                RalriZaDialogs.ShowError(L.Get("Can't save project '{0}'\n\n{1}"), FProject.FileName, ex.Message);
                Result = false;
            }
            ProjectToForm();
            return Result;
        }

        /// <summary>
        /// Saves the project, asking for a file name when it has none or when asked to
        /// </summary>
        private bool SaveProject(bool aAskFileName)
        {
            FormToProject();
            if ((aAskFileName || FProject.FileName == null) && !AskFileName())
                return false;
            return RunSaving(FProject.SaveToFile);
        }

        /// <summary>
        /// Runs a capture; the file name is asked first when the capture is to save the project.
        /// </summary>
        private void RunCapture(Action aCommand)
        {
            FormToProject();
            if (FProject.AutoSaveAfterCapture && FProject.FileName == null && !AskFileName())
                return;
            RunSaving(aCommand);
        }

        /// <summary>
        /// Asks whether to save unsaved changes: false when the user cancels or saving fails.
        /// </summary>
        private bool AskSave()
        {
            FormToProject();
            if (FProject.IsSaved)
                return true;
            switch (MessageBox.Show(string.Format(L.Get("Save changes to the project '{0}'?"), FProject.ProjectName),
                Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    return SaveProject(false);
                case DialogResult.No:
                    return true;
                default:
                    return false;
            }
        }

        #endregion

        #region Event procedures

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Runs after the translator's Load handler, so the paths don't pass through it.
            ProjectToForm();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!AskSave())
                e.Cancel = true;
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            FSettings.LastProject = FProject.FileName == null ? "" : FProject.FileName;
            FSettings.Save();
        }

        private void miNew_Click(object sender, EventArgs e)
        {
            if (AskSave())
            {
                FProject = new DWProject();
                ProjectToForm();
            }
        }

        private void miOpen_Click(object sender, EventArgs e)
        {
            if (!AskSave())
                return;
            using (OpenFileDialog Dialog = new OpenFileDialog())
            {
                Dialog.Title = L.Get("Open project");
                Dialog.Filter = L.Get(cProjectFilter);
                if ((Dialog.ShowDialog(this) == DialogResult.OK) && OpenProject(Dialog.FileName))
                    ProjectToForm();
            }
        }

        private void miSave_Click(object sender, EventArgs e)
        {
            SaveProject(false);
        }

        private void miSaveAs_Click(object sender, EventArgs e)
        {
            SaveProject(true);
        }

        private void miSettings_Click(object sender, EventArgs e)
        {
            using (SettingsForm Form = new SettingsForm(FSettings))
            {
                if (Form.ShowDialog(this) == DialogResult.OK)
                    FSettings.Save();
            }
        }

        private void miExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bCapture_Click(object sender, EventArgs e)
        {
            RunCapture(FProject.Capture);
        }

        private void bCreateMirror_Click(object sender, EventArgs e)
        {
            FormToProject();
            FProject.CreateTimedMirror();
            ProjectToForm();
        }

        private void bCreateMirrorAndRecapture_Click(object sender, EventArgs e)
        {
            RunCapture(FProject.CreateTimedMirrorAndRecapture);
        }

        #endregion
    }
}
