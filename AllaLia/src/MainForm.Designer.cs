namespace AllaLia
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.miProject = new System.Windows.Forms.ToolStripMenuItem();
            this.miNew = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.miSave = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.lProjectName = new System.Windows.Forms.Label();
            this.tbProjectName = new System.Windows.Forms.TextBox();
            this.lWatchDirectory = new System.Windows.Forms.Label();
            this.tbWatchDirectory = new System.Windows.Forms.TextBox();
            this.lMirrorDirectory = new System.Windows.Forms.Label();
            this.tbMirrorDirectory = new System.Windows.Forms.TextBox();
            this.lExclusions = new System.Windows.Forms.Label();
            this.tbExclusions = new System.Windows.Forms.TextBox();
            this.cbAutoSaveAfterCapture = new System.Windows.Forms.CheckBox();
            this.lLastCaptureTitle = new System.Windows.Forms.Label();
            this.lLastCapture = new System.Windows.Forms.Label();
            this.lFilesTitle = new System.Windows.Forms.Label();
            this.lFiles = new System.Windows.Forms.Label();
            this.lMirroredFilesCountTitle = new System.Windows.Forms.Label();
            this.lMirroredFilesCount = new System.Windows.Forms.Label();
            this.bCapture = new System.Windows.Forms.Button();
            this.bCreateMirror = new System.Windows.Forms.Button();
            this.bCreateMirrorAndRecapture = new System.Windows.Forms.Button();
            this.ralriZaFormTranslator1 = new LanmeVo.i18n.RalriZaFormTranslator(this.components);
            this.ralriZaCommonTranslator1 = new LanmeVo.i18n.RalriZaCommonTranslator(this.components);
            this.msMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // msMain
            // 
            this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miProject});
            this.msMain.Location = new System.Drawing.Point(0, 0);
            this.msMain.Name = "msMain";
            this.msMain.Size = new System.Drawing.Size(560, 24);
            this.msMain.TabIndex = 0;
            // 
            // miProject
            // 
            this.miProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNew,
            this.miOpen,
            this.miSave,
            this.miSaveAs,
            this.toolStripSeparator1,
            this.miSettings,
            this.toolStripSeparator2,
            this.miExit});
            this.miProject.Name = "miProject";
            this.miProject.Text = "&Project";
            // 
            // miNew
            // 
            this.miNew.Name = "miNew";
            this.miNew.Text = "&New";
            this.miNew.Click += new System.EventHandler(this.miNew_Click);
            // 
            // miOpen
            // 
            this.miOpen.Name = "miOpen";
            this.miOpen.Text = "&Open...";
            this.miOpen.Click += new System.EventHandler(this.miOpen_Click);
            // 
            // miSave
            // 
            this.miSave.Name = "miSave";
            this.miSave.Text = "&Save";
            this.miSave.Click += new System.EventHandler(this.miSave_Click);
            // 
            // miSaveAs
            // 
            this.miSaveAs.Name = "miSaveAs";
            this.miSaveAs.Text = "Save &as...";
            this.miSaveAs.Click += new System.EventHandler(this.miSaveAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // miSettings
            // 
            this.miSettings.Name = "miSettings";
            this.miSettings.Text = "S&ettings...";
            this.miSettings.Click += new System.EventHandler(this.miSettings_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // miExit
            // 
            this.miExit.Name = "miExit";
            this.miExit.Text = "E&xit";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // lProjectName
            // 
            this.lProjectName.AutoSize = true;
            this.lProjectName.Location = new System.Drawing.Point(12, 39);
            this.lProjectName.Name = "lProjectName";
            this.lProjectName.TabIndex = 1;
            this.lProjectName.Text = "Project name:";
            // 
            // tbProjectName
            // 
            this.tbProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbProjectName.Location = new System.Drawing.Point(150, 36);
            this.tbProjectName.Name = "tbProjectName";
            this.tbProjectName.Size = new System.Drawing.Size(398, 20);
            this.tbProjectName.TabIndex = 2;
            // 
            // lWatchDirectory
            // 
            this.lWatchDirectory.AutoSize = true;
            this.lWatchDirectory.Location = new System.Drawing.Point(12, 65);
            this.lWatchDirectory.Name = "lWatchDirectory";
            this.lWatchDirectory.TabIndex = 3;
            this.lWatchDirectory.Text = "Watch directory:";
            // 
            // tbWatchDirectory
            // 
            this.tbWatchDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbWatchDirectory.Location = new System.Drawing.Point(150, 62);
            this.tbWatchDirectory.Name = "tbWatchDirectory";
            this.tbWatchDirectory.Size = new System.Drawing.Size(398, 20);
            this.tbWatchDirectory.TabIndex = 4;
            // 
            // lMirrorDirectory
            // 
            this.lMirrorDirectory.AutoSize = true;
            this.lMirrorDirectory.Location = new System.Drawing.Point(12, 91);
            this.lMirrorDirectory.Name = "lMirrorDirectory";
            this.lMirrorDirectory.TabIndex = 5;
            this.lMirrorDirectory.Text = "Mirror directory:";
            // 
            // tbMirrorDirectory
            // 
            this.tbMirrorDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbMirrorDirectory.Location = new System.Drawing.Point(150, 88);
            this.tbMirrorDirectory.Name = "tbMirrorDirectory";
            this.tbMirrorDirectory.Size = new System.Drawing.Size(398, 20);
            this.tbMirrorDirectory.TabIndex = 6;
            // 
            // lExclusions
            // 
            this.lExclusions.AutoSize = true;
            this.lExclusions.Location = new System.Drawing.Point(12, 117);
            this.lExclusions.Name = "lExclusions";
            this.lExclusions.TabIndex = 7;
            this.lExclusions.Text = "Exclusions:";
            // 
            // tbExclusions
            // 
            this.tbExclusions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbExclusions.Location = new System.Drawing.Point(150, 114);
            this.tbExclusions.Name = "tbExclusions";
            this.tbExclusions.Size = new System.Drawing.Size(398, 20);
            this.tbExclusions.TabIndex = 8;
            // 
            // cbAutoSaveAfterCapture
            // 
            this.cbAutoSaveAfterCapture.AutoSize = true;
            this.cbAutoSaveAfterCapture.Location = new System.Drawing.Point(150, 140);
            this.cbAutoSaveAfterCapture.Name = "cbAutoSaveAfterCapture";
            this.cbAutoSaveAfterCapture.TabIndex = 9;
            this.cbAutoSaveAfterCapture.Text = "Save the project after each capture";
            this.cbAutoSaveAfterCapture.UseVisualStyleBackColor = true;
            // 
            // lLastCaptureTitle
            // 
            this.lLastCaptureTitle.AutoSize = true;
            this.lLastCaptureTitle.Location = new System.Drawing.Point(12, 174);
            this.lLastCaptureTitle.Name = "lLastCaptureTitle";
            this.lLastCaptureTitle.TabIndex = 10;
            this.lLastCaptureTitle.Text = "Last capture:";
            // 
            // lLastCapture
            // 
            this.lLastCapture.AutoSize = true;
            this.lLastCapture.Location = new System.Drawing.Point(150, 174);
            this.lLastCapture.Name = "lLastCapture";
            this.lLastCapture.TabIndex = 11;
            // 
            // lFilesTitle
            // 
            this.lFilesTitle.AutoSize = true;
            this.lFilesTitle.Location = new System.Drawing.Point(12, 196);
            this.lFilesTitle.Name = "lFilesTitle";
            this.lFilesTitle.TabIndex = 12;
            this.lFilesTitle.Text = "Captured files:";
            // 
            // lFiles
            // 
            this.lFiles.AutoSize = true;
            this.lFiles.Location = new System.Drawing.Point(150, 196);
            this.lFiles.Name = "lFiles";
            this.lFiles.TabIndex = 13;
            // 
            // lMirroredFilesCountTitle
            // 
            this.lMirroredFilesCountTitle.AutoSize = true;
            this.lMirroredFilesCountTitle.Location = new System.Drawing.Point(12, 218);
            this.lMirroredFilesCountTitle.Name = "lMirroredFilesCountTitle";
            this.lMirroredFilesCountTitle.TabIndex = 14;
            this.lMirroredFilesCountTitle.Text = "Mirrored files:";
            // 
            // lMirroredFilesCount
            // 
            this.lMirroredFilesCount.AutoSize = true;
            this.lMirroredFilesCount.Location = new System.Drawing.Point(150, 218);
            this.lMirroredFilesCount.Name = "lMirroredFilesCount";
            this.lMirroredFilesCount.TabIndex = 15;
            // 
            // bCapture
            // 
            this.bCapture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bCapture.Location = new System.Drawing.Point(12, 252);
            this.bCapture.Name = "bCapture";
            this.bCapture.Size = new System.Drawing.Size(120, 23);
            this.bCapture.TabIndex = 16;
            this.bCapture.Text = "&Capture";
            this.bCapture.UseVisualStyleBackColor = true;
            this.bCapture.Click += new System.EventHandler(this.bCapture_Click);
            // 
            // bCreateMirror
            // 
            this.bCreateMirror.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bCreateMirror.Location = new System.Drawing.Point(138, 252);
            this.bCreateMirror.Name = "bCreateMirror";
            this.bCreateMirror.Size = new System.Drawing.Size(120, 23);
            this.bCreateMirror.TabIndex = 17;
            this.bCreateMirror.Text = "Create &mirror";
            this.bCreateMirror.UseVisualStyleBackColor = true;
            this.bCreateMirror.Click += new System.EventHandler(this.bCreateMirror_Click);
            // 
            // bCreateMirrorAndRecapture
            // 
            this.bCreateMirrorAndRecapture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bCreateMirrorAndRecapture.Location = new System.Drawing.Point(264, 252);
            this.bCreateMirrorAndRecapture.Name = "bCreateMirrorAndRecapture";
            this.bCreateMirrorAndRecapture.Size = new System.Drawing.Size(200, 23);
            this.bCreateMirrorAndRecapture.TabIndex = 18;
            this.bCreateMirrorAndRecapture.Text = "Create mirror and &recapture";
            this.bCreateMirrorAndRecapture.UseVisualStyleBackColor = true;
            this.bCreateMirrorAndRecapture.Click += new System.EventHandler(this.bCreateMirrorAndRecapture_Click);
            // 
            // ralriZaFormTranslator1
            // 
            this.ralriZaFormTranslator1.ParentControl = this;
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(560, 287);
            this.Controls.Add(this.bCreateMirrorAndRecapture);
            this.Controls.Add(this.bCreateMirror);
            this.Controls.Add(this.bCapture);
            this.Controls.Add(this.lMirroredFilesCount);
            this.Controls.Add(this.lMirroredFilesCountTitle);
            this.Controls.Add(this.lFiles);
            this.Controls.Add(this.lFilesTitle);
            this.Controls.Add(this.lLastCapture);
            this.Controls.Add(this.lLastCaptureTitle);
            this.Controls.Add(this.cbAutoSaveAfterCapture);
            this.Controls.Add(this.tbExclusions);
            this.Controls.Add(this.lExclusions);
            this.Controls.Add(this.tbMirrorDirectory);
            this.Controls.Add(this.lMirrorDirectory);
            this.Controls.Add(this.tbWatchDirectory);
            this.Controls.Add(this.lWatchDirectory);
            this.Controls.Add(this.tbProjectName);
            this.Controls.Add(this.lProjectName);
            this.Controls.Add(this.msMain);
            this.MainMenuStrip = this.msMain;
            this.MinimumSize = new System.Drawing.Size(480, 314);
            this.Name = "MainForm";
            this.Text = "Directory Changes Watcher";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.msMain.ResumeLayout(false);
            this.msMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip msMain;
        private System.Windows.Forms.ToolStripMenuItem miProject;
        private System.Windows.Forms.ToolStripMenuItem miNew;
        private System.Windows.Forms.ToolStripMenuItem miOpen;
        private System.Windows.Forms.ToolStripMenuItem miSave;
        private System.Windows.Forms.ToolStripMenuItem miSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem miSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem miExit;
        private System.Windows.Forms.Label lProjectName;
        private System.Windows.Forms.TextBox tbProjectName;
        private System.Windows.Forms.Label lWatchDirectory;
        private System.Windows.Forms.TextBox tbWatchDirectory;
        private System.Windows.Forms.Label lMirrorDirectory;
        private System.Windows.Forms.TextBox tbMirrorDirectory;
        private System.Windows.Forms.Label lExclusions;
        private System.Windows.Forms.TextBox tbExclusions;
        private System.Windows.Forms.CheckBox cbAutoSaveAfterCapture;
        private System.Windows.Forms.Label lLastCaptureTitle;
        private System.Windows.Forms.Label lLastCapture;
        private System.Windows.Forms.Label lFilesTitle;
        private System.Windows.Forms.Label lFiles;
        private System.Windows.Forms.Label lMirroredFilesCountTitle;
        private System.Windows.Forms.Label lMirroredFilesCount;
        private System.Windows.Forms.Button bCapture;
        private System.Windows.Forms.Button bCreateMirror;
        private System.Windows.Forms.Button bCreateMirrorAndRecapture;
        private LanmeVo.i18n.RalriZaFormTranslator ralriZaFormTranslator1;
        private LanmeVo.i18n.RalriZaCommonTranslator ralriZaCommonTranslator1;
    }
}
