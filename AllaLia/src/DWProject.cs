/*
 * Keeps a snapshot of every non-excluded file under a watch directory, with each file's last write
 * time. Later it copies files that are new or changed since that snapshot into a separate mirror
 * directory. Capture walks the tree and rebuilds the file list. CreateTimedMirror empties the
 * mirror, walks the same tree and compares each file against that list. Both walks filter through
 * CheckExclusions, which uses the regexes built by the Exclusions setter. SaveToFile and
 * LoadFromFile persist the project and its snapshot as XML settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using LanmeVo.RalriZaUtils;
using LanmeVo.i18n;
using L = LanmeVo.i18n.LanguageFacade;

namespace AllaLia
{
    /// <summary>
    /// One snapshot entry: the full path as returned by Directory.GetFiles and the last write time
    /// at capture.
    /// </summary>
    public class FileRecord
    {
        public String FileName;
        public DateTime LastChange;
    }

    class DWProject
    {
        /// <summary>
        /// Stored in the project file; when true, Capture saves the project right after rebuilding
        /// the list.
        /// </summary>
        bool FAutoSaveAfterCapture = true;

        /// <summary>
        /// Default time when no capture date is stored
        /// </summary>
        public static readonly DateTime DefaultDateTime = DateTime.ParseExact("2000-01-01", "yyyy-MM-dd", null);

        private String FProjectName;
        private bool FIsSaved;
        private String FWatchDirectory;
        private String FMirrorDirectory;
        private String FFileName;
        /// <summary>
        /// The baseline that mirroring compares against; Capture and LoadFromFile clear and refill
        /// it.
        /// </summary>
        private List<FileRecord> FFiles;
        private String FExclusions;
        /// <summary>
        /// Number of files copied by the latest mirror run; it is set back to 0 when a run fails.
        /// </summary>
        private int FMirroredFilesCount;
        private DateTime FLastCapture;

        /// <summary>
        /// Starts unsaved with no file name, so FileName must be set before SaveToFile or
        /// LoadFromFile. The exclusion list starts empty, so CheckExclusions accepts every path
        /// until Exclusions is assigned.
        /// </summary>
        public DWProject()
        {
            FIsSaved = false;
            FProjectName = L.Get("New Directory Watcher project");
            FWatchDirectory = @"C:\Project\";
            FMirrorDirectory = @"C:\Temp\ForUpload\";
            FExclusions = "";
            FExclusionEntries = new String[0];
            FLastCapture = DefaultDateTime;
            FMirroredFilesCount = 0;
            FFileName = null;
            FFiles = new List<FileRecord>();
        }

        public bool IsSaved
        {
            get
            {
                return FIsSaved;
            }
            set
            {
                FIsSaved = value;
            }
        }

        public string ProjectName
        {
            get
            {
                return FProjectName;
            }
            set
            {
                if (ProjectName != value)
                {
                    FProjectName = value;
                    FIsSaved = false;
                }
            }
        }
        public string WatchDirectory
        {
            get
            {
                return FWatchDirectory;
            }
            set
            {
                if (FWatchDirectory != value)
                {
                    // Trims and forces a trailing backslash, so " C:\Data " becomes "C:\Data\".
                    // Paths are made relative by replacing this prefix as text, and the separator
                    // keeps it from also matching a sibling such as C:\Database.
                    FWatchDirectory = value.Trim();
                    if (FWatchDirectory[FWatchDirectory.Length - 1] != '\\')
                    {
                        FWatchDirectory += '\\';
                    }
                    FIsSaved = false;
                }
            }
        }
        public string MirrorDirectory
        {
            get
            {
                return FMirrorDirectory;
            }
            set
            {
                if (FMirrorDirectory != value)
                {
                    // Same normalisation as WatchDirectory; the destination paths in
                    // CreateDirectoryMirror are built by swapping the watch prefix for this one.
                    FMirrorDirectory = value.Trim();
                    if (FMirrorDirectory[FMirrorDirectory.Length - 1] != '\\')
                    {
                        FMirrorDirectory += '\\';
                    }
                    FIsSaved = false;
                }
            }
        }
        public string FileName
        {
            get
            {
                return FFileName;
            }
            set
            {
                FFileName = value;
            }
        }
        public List<FileRecord> Files
        {
            get
            {
                return FFiles;
            }
            set
            {
                FFiles = value;
            }
        }
        public String Exclusions
        {
            get
            {
                return FExclusions;
            }
            set
            {
                if (FExclusions != value) {
                    FExclusions = value;

                    // Commas and spaces both separate entries, so one pattern cannot contain a
                    // space; doubled separators leave no empty entries.
                    FExclusionEntries = FExclusions.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < FExclusionEntries.Length; i++)
                    {
                        String regExclusion = FExclusionEntries[i];
                        // Uppercasing pairs with the uppercased names in CheckExclusions, which
                        // makes matching case-insensitive. Wildcards become placeholders so
                        // Regex.Escape leaves them alone, and then turn into . and .*. For
                        // example, "*.tmp" becomes "_STARSTAR_.TMP", is escaped to
                        // "_STARSTAR_\.TMP", and ends as ".*\.TMP".
                        regExclusion = regExclusion.ToUpper().Replace("?", "_QUESTIONQUESTION_").Replace("*", "_STARSTAR_");
                        regExclusion = System.Text.RegularExpressions.Regex.Escape(regExclusion);
                        regExclusion = regExclusion.Replace("_QUESTIONQUESTION_", ".").Replace("_STARSTAR_", ".*");
                        // A pattern written with a leading backslash stays tied to the watch root:
                        // "\bin" gives "^\\BIN$" and matches only the top-level BIN. Any other
                        // pattern may match at any depth: "*.tmp" ends as "^(.*\\)?.*\.TMP$".
                        if (!regExclusion.StartsWith("\\"))
                        {
                            regExclusion = @"(.*\\)?" + regExclusion;
                        }
                        FExclusionEntries[i] = "^" + regExclusion + "$";
                    }
                    FIsSaved = false;
                }
            }
        }
        public int MirroredFilesCount
        {
            get
            {
                return FMirroredFilesCount;
            }
        }
        public DateTime LastCapture
        {
            get
            {
                return FLastCapture;
            }
        }
        public bool AutoSaveAfterCapture
        {
            get
            {
                return FAutoSaveAfterCapture;
            }
            set
            {
                FAutoSaveAfterCapture = value;
            }
        }

        /// <summary>
        /// The snapshot is written under indexed keys File0/FileDate0, File1/FileDate1 and so on.
        /// FilesCount tells LoadFromFile how many to read back.
        /// </summary>
        public void SaveToFile()
        {
            TmitoXmlSettings settings = new TmitoXmlSettings(FFileName);
            settings.ApplicationName = "Directory Changes Watcher";
            settings.SetString("Project", "ProjectName", FProjectName);
            settings.SetString("Project", "WatchDirectory", FWatchDirectory);
            settings.SetString("Project", "MirrorDirectory", FMirrorDirectory);
            settings.SetString("Project", "Exclusions", FExclusions);
            settings.SetDateTime("Project", "LastCapture", FLastCapture);
            settings.SetBool("Project", "AutoSaveAfterCapture", FAutoSaveAfterCapture);
            
            settings.SetInteger("Files", "FilesCount", FFiles.Count);
            for (int i = 0; i < FFiles.Count; i++)
            {
                settings.SetString("Files", "File" + i.ToString(), FFiles[i].FileName);
                settings.SetDateTime("Files", "FileDate" + i.ToString(), FFiles[i].LastChange);
            }
            settings.Save();
            FIsSaved = true;
        }

        /// <summary>
        /// Current field values act as defaults for missing keys. Exclusions goes through its
        /// setter so the regexes are rebuilt, which clears IsSaved; that is why it is set true
        /// again at the end. The two directories are assigned directly and skip the backslash
        /// normalisation.
        /// </summary>
        public void LoadFromFile()
        {
            TmitoXmlSettings settings = new TmitoXmlSettings(FFileName);
            settings.Load();

            FProjectName = settings.GetString("Project", "ProjectName", FProjectName);
            FWatchDirectory = settings.GetString("Project", "WatchDirectory", FWatchDirectory);
            FMirrorDirectory = settings.GetString("Project", "MirrorDirectory", FMirrorDirectory);
            Exclusions = settings.GetString("Project", "Exclusions", FExclusions);
            FLastCapture = settings.GetDateTime("Project", "LastCapture", DefaultDateTime);
            FAutoSaveAfterCapture = settings.GetBool("Project", "AutoSaveAfterCapture", true);
            
            FFiles.Clear();
            int files = settings.GetInteger("Files", "FilesCount", 0);
            for (int i = 0; i < files; i++)
            {
                FileRecord rec = new FileRecord();
                // A missing entry becomes "error.err" with the current time, so the list length
                // still matches FilesCount.
                rec.FileName = settings.GetString("Files", "File" + i.ToString(), "error.err");
                rec.LastChange = settings.GetDateTime("Files", "FileDate" + i.ToString(), DateTime.Now);
                FFiles.Add(rec);
            }

            FIsSaved = true;

        }

        /// <summary>
        /// Anchored uppercase regexes; a match on any one of them excludes a path.
        /// </summary>
        private String[] FExclusionEntries;

        /// <summary>
        /// Deletes the mirror recursively, recreates it, then copies the changed files. After
        /// showing an error it returns false if clearing, creating or copying fails.
        /// </summary>
        public bool CreateTimedMirror()
        {
            try
            {
                Directory.Delete(FMirrorDirectory, true);
            }
            catch (DirectoryNotFoundException)
            {
                // Normal - non-existing directory is OK
            }
            catch (UnauthorizedAccessException)
            {
                RalriZaDialogs.ShowError(L.Get("Access denied to directory '{0}'\nMirror was not created!"), FMirrorDirectory);
                return false;
            }
            catch (IOException ex)
            {
                // A file in the mirror folder is in use, so the folder can't be emptied.
                RalriZaDialogs.ShowError(L.Get("Error '{0}' occured during processing.\n\nMirror was not created successfully"), ex.Message);
                return false;
            }

            try
            {
                Directory.CreateDirectory(FMirrorDirectory);
            }
            catch
            {
                RalriZaDialogs.ShowError(L.Get("Can't create directory '{0}'\nMirror was not created!"), FMirrorDirectory);
                return false;
            }

            // The count covers one run, so it restarts before the walk.
            FMirroredFilesCount = 0;
            return CreateDirectoryMirror(FWatchDirectory);
        }

        /// <summary>
        /// Handles subdirectories depth first, then files. A false from any level stops the whole
        /// walk. An excluded directory is never entered, so its whole subtree is skipped.
        /// </summary>
        private bool CreateDirectoryMirror(String aPath)
        {
            try
            {
                String[] dirs;
                dirs = Directory.GetDirectories(aPath);
                for (int i = 0; i < dirs.Length; i++)
                {
                    if (CheckExclusions(dirs[i]))
                    {
                        if (!CreateDirectoryMirror(dirs[i])) return false;
                    }
                }

                String[] files;
                files = Directory.GetFiles(aPath);
                for (int i = 0; i < files.Length; i++)
                {
                    if (CheckExclusions(files[i]))
                    {
                        bool copy = false;
                        FileRecord rec = FindFileRecord(files[i]);
                        if (rec == null)
                        {
                            copy = true;
                        }
                        else
                        {
                            // A file is copied only if it is more than one second newer than
                            // recorded. With 10:00:00 recorded, a file written at 10:00:00.8 is
                            // skipped and one written at 10:00:02 is copied.
                            copy = rec.LastChange.AddSeconds(1) < File.GetLastWriteTime(files[i]);
                        }
                        if (copy)
                        {
                            // The file keeps its relative path under the mirror. A parent folder
                            // is created only when a file is copied into it.
                            String dest = files[i].Replace(FWatchDirectory, FMirrorDirectory);
                            if (!Directory.Exists(Directory.GetParent(dest).FullName))
                            {
                                Directory.CreateDirectory(Directory.GetParent(dest).FullName);
                            }
                            File.Copy(files[i], dest);
                            FMirroredFilesCount++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure leaves a partial mirror, reports zero copied files and passes false up
                // the recursion.
                FMirroredFilesCount = 0;
                RalriZaDialogs.ShowError(L.Get("Error '{0}' occured during processing.\n\nMirror was not created successfully"), ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Linear search comparing full paths exactly, so a path that differs only in letter case
        /// counts as new.
        /// </summary>
        private FileRecord FindFileRecord(String aFileName)
        {
            for (int i = 0; i < FFiles.Count; i++) {
                if (FFiles[i].FileName == aFileName) {
                    return FFiles[i];
                }
            }
            return null;
        }

        /// <summary>
        /// The baseline is renewed only after a successful mirror, so a failed run leaves the
        /// previous snapshot for the next attempt.
        /// </summary>
        public void CreateTimedMirrorAndRecapture()
        {
            if (CreateTimedMirror())
            {
                Capture();
            }
        }

        public void Capture()
        {
            // If the walk throws, the partial list is kept, LastCapture is still updated, and with
            // auto-save on the partial list is saved.
            Files.Clear();
            try
            {
                CaptureDirectory(FWatchDirectory);
            }
            catch (Exception ex)
            {
                RalriZaDialogs.ShowError(L.Get("Error while capturing directory '{0}'\n\n{1}"), FWatchDirectory, ex.Message);
            }
            FLastCapture = DateTime.Now;
            FIsSaved = false;

            if (FAutoSaveAfterCapture)
            {
                this.SaveToFile();
            }
        }
        /// <summary>
        /// Has no handler of its own, so any I/O error ends the walk and reaches the catch in
        /// Capture.
        /// </summary>
        private void CaptureDirectory(String aPath)
		{
            String[] dirs;
            dirs = Directory.GetDirectories(aPath);
            for (int i = 0; i < dirs.Length; i++)
            {
                if (CheckExclusions(dirs[i]))
                {
                    CaptureDirectory(dirs[i]);
                }
            }

            String[] files;
            files = Directory.GetFiles(aPath);
            for (int i = 0; i < files.Length; i++)
            {
                if (CheckExclusions(files[i]))
                {
                    FileRecord rec = new FileRecord();
                    rec.FileName = files[i];
                    rec.LastChange = File.GetLastWriteTime(files[i]);
                    this.FFiles.Add(rec);
                }
            }
		}

        /// <summary>
        /// Returns true when the path is kept. Each pattern is tried on the path relative to the
        /// root, with a leading backslash, and on the bare name. With watch "C:\Proj\",
        /// "C:\Proj\bin\a.dll" gives "\BIN\A.DLL" and "A.DLL".
        /// </summary>
        private bool CheckExclusions(String aName)
        {
            String s = "\\" + aName.ToUpper().Replace(WatchDirectory.ToUpper(), "");
            String s2 = Path.GetFileName(aName.ToUpper());
            for (int i = 0; i < FExclusionEntries.Length; i++)
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(s, FExclusionEntries[i]))
                {
                    return false;
                }
                if (System.Text.RegularExpressions.Regex.IsMatch(s2, FExclusionEntries[i]))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
