/*
 * Tests the application's project snapshots, timed mirrors, settings and forms against real files
 * in a temporary watch and mirror folder. Each test builds a project through NewProject, writes
 * files with WriteFile and compares sorted relative names from Relative. Dialogs are driven by
 * WithModalForms, whose timer hands each new modal form to a callback that must close it, and
 * CountBoxes uses it to count message boxes. The shared application settings file is kept in the
 * constructor and written back or deleted in Dispose, before the base class restores the
 * translator state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using LanmeVo.i18n;
using Xunit;

namespace AllaLia.Tests
{
    public class ProgramTests : CoreStateTest
    {
        /// <summary>
        /// The settings file that DCWApplicationSettings reads and writes. Tests here overwrite it,
        /// so its bytes are kept in FSettingsBefore.
        /// </summary>
        private readonly string FSettingsFile = new DCWApplicationSettings().FileName;
        private readonly byte[] FSettingsBefore;
        private readonly string FWatch;
        private readonly string FMirror;

        public ProgramTests()
        {
            // FSettingsBefore stays null when no settings file existed, which tells Dispose to
            // delete the one the test may have created.
            if (File.Exists(FSettingsFile))
                FSettingsBefore = File.ReadAllBytes(FSettingsFile);
            FWatch = Path.Combine(FFolder, "watch");
            FMirror = Path.Combine(FFolder, "mirror");
        }

        public override void Dispose()
        {
            // Done before base.Dispose, which deletes FFolder and resets the translator's static
            // state.
            if (FSettingsBefore != null)
                File.WriteAllBytes(FSettingsFile, FSettingsBefore);
            else
                File.Delete(FSettingsFile);
            base.Dispose();
        }

        /// <summary>
        /// Runs aAction and hands each modal form that opens meanwhile to aOnForm, which plays the
        /// user and must close it.
        /// </summary>
        internal static void WithModalForms(Action aAction, Action<Form> aOnForm)
        {
            List<Form> Seen = new List<Form>();
            // A Windows Forms timer ticks on the UI thread, so it keeps firing from the message
            // loop of a modal dialog that aAction is blocked in. Disposing it at the end of the
            // using block stops it.
            using (Timer Timer = new Timer())
            {
                Timer.Interval = 100;
                Timer.Tick += delegate
                {
                    // ToList copies the matches before the loop. Seen keeps a form that is still
                    // open on the next tick from being handed over twice.
                    foreach (Form Form in Application.OpenForms.Cast<Form>().Where(aForm => aForm.Modal && !Seen.Contains(aForm)).ToList())
                    {
                        Seen.Add(Form);
                        // BeginInvoke runs the callback after the tick handler returns, from the
                        // dialog's own loop, so a callback that closes or clicks does so outside
                        // the timer event.
                        Form.BeginInvoke(new Action(() => aOnForm(Form)));
                    }
                };
                Timer.Start();
                aAction();
            }
        }

        /// <summary>
        /// Runs aAction and returns how many message boxes it showed, closing each.
        /// </summary>
        internal static int CountBoxes(Action aAction)
        {
            int Boxes = 0;
            // Every modal form counts as a box, whatever its kind, and each is closed at once. The
            // count is read after aAction returns.
            WithModalForms(aAction, aForm => { Boxes++; aForm.Close(); });
            return Boxes;
        }

        private string WriteFile(string aName, string aText)
        {
            string FileName = Path.Combine(FWatch, aName);
            // aName may hold folders, as in "sub/keep.log", and they are created first.
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            File.WriteAllText(FileName, aText);
            return FileName;
        }

        private DWProject NewProject()
        {
            DWProject Project = new DWProject();
            Project.WatchDirectory = FWatch;
            Project.MirrorDirectory = FMirror;
            // Placed in FFolder, so Dispose removes it along with the folders.
            Project.FileName = Path.Combine(FFolder, "project.dcw");
            return Project;
        }

        /// <summary>
        /// The names below aFolder, with '/' between folders, sorted
        /// </summary>
        private static string[] Relative(IEnumerable<string> aNames, string aFolder)
        {
            // For aFolder "/tmp/x/watch", the name "/tmp/x/watch/sub/keep.log" becomes
            // "sub/keep.log". Sorting makes the result independent of enumeration order.
            return aNames.Select(aName => aName.Substring(aFolder.Length).TrimStart('\\', '/').Replace('\\', '/'))
                .OrderBy(aName => aName).ToArray();
        }

        private string[] MirroredFiles()
        {
            return Relative(Directory.GetFiles(FMirror, "*", SearchOption.AllDirectories), FMirror);
        }

        [Fact]
        public void CaptureSaveAndLoadKeepTheSnapshot()
        {
            WriteFile("keep.txt", "1");
            WriteFile("sub/keep.log", "2");
            WriteFile("sub/drop.tmp", "3");
            WriteFile("a1.log", "4");
            WriteFile("bin/deep/keep.txt", "5");
            DWProject Project = NewProject();
            // These patterns leave out drop.tmp, a1.log and everything under bin, as the assertion
            // below expects. The space after the first comma is tolerated.
            Project.Exclusions = "*.tmp, ?1.log,bin";
            // The test relies on Capture having saved the project to FileName, which the fresh
            // instance below then loads.
            Project.Capture();

            DWProject Loaded = new DWProject();
            Loaded.FileName = Project.FileName;
            Loaded.LoadFromFile();
            Assert.True(Loaded.IsSaved);
            Assert.Equal(Project.WatchDirectory, Loaded.WatchDirectory);
            Assert.Equal(Project.Exclusions, Loaded.Exclusions);
            Assert.Equal(Project.LastCapture, Loaded.LastCapture);
            Assert.Equal(new[] { "keep.txt", "sub/keep.log" },
                Relative(Loaded.Files.Select(aRecord => aRecord.FileName), FWatch));
            // Comparing ticks checks that change times survive the save at full precision, not
            // just to the second.
            Assert.Equal(Project.Files.Select(aRecord => aRecord.FileName + aRecord.LastChange.Ticks),
                Loaded.Files.Select(aRecord => aRecord.FileName + aRecord.LastChange.Ticks));
        }

        [Fact]
        public void MirrorTakesNewAndChangedFilesAndRecaptureRenewsTheSnapshot()
        {
            string Changed = WriteFile("changed.txt", "1");
            WriteFile("same.txt", "2");
            DWProject Project = NewProject();
            Project.Capture();
            // Moving the write time five seconds ahead makes it differ from the time recorded at
            // capture.
            File.SetLastWriteTime(Changed, DateTime.Now.AddSeconds(5));
            WriteFile("sub/new.txt", "3");
            Directory.CreateDirectory(FMirror);
            // A file already in the mirror folder. The expected listing shows the folder is
            // emptied before copying.
            File.WriteAllText(Path.Combine(FMirror, "stale.txt"), "4");

            Assert.True(Project.CreateTimedMirror());
            // Only the changed and the new file are copied. same.txt, unchanged since the capture,
            // is not.
            Assert.Equal(new[] { "changed.txt", "sub/new.txt" }, MirroredFiles());
            Assert.Equal(2, Project.MirroredFilesCount);

            DateTime LastCapture = Project.LastCapture;
            // Mirrors and then captures again, so the snapshot now holds all three files and has a
            // new capture time.
            Project.CreateTimedMirrorAndRecapture();
            Assert.NotEqual(LastCapture, Project.LastCapture);
            Assert.Equal(3, Project.Files.Count);
            // Nothing changed since the recapture, so this mirror succeeds yet leaves the folder
            // with no files, the earlier copies included.
            Assert.True(Project.CreateTimedMirror());
            Assert.Empty(MirroredFiles());
        }

        /// <summary>
        /// The address of a Unix socket file, which can't be copied
        /// </summary>
        private class UnixSocketPath : EndPoint
        {
            private readonly byte[] FPath;

            public UnixSocketPath(string aPath)
            {
                FPath = Encoding.UTF8.GetBytes(aPath);
            }

            public override AddressFamily AddressFamily
            {
                get { return AddressFamily.Unix; }
            }

            public override SocketAddress Serialize()
            {
                // The buffer holds two bytes for the family, which the constructor fills, then the
                // path's bytes, then one zero byte left at its initial value to end the path. For
                // "/a" that is 2 + 2 + 1 = 5 bytes.
                SocketAddress Address = new SocketAddress(AddressFamily.Unix, 2 + FPath.Length + 1);
                for (int i = 0; i < FPath.Length; i++)
                    Address[2 + i] = FPath[i];
                return Address;
            }
        }

        [Fact]
        public void FailedSubfolderFailsTheMirrorAndKeepsTheSnapshot()
        {
            string Changed = WriteFile("changed.txt", "1");
            DWProject Project = NewProject();
            Project.Capture();
            File.SetLastWriteTime(Changed, DateTime.Now.AddSeconds(5));
            Directory.CreateDirectory(Path.Combine(FWatch, "sub"));
            // Binding puts a socket file into watch/sub, which stays there while the socket is
            // open within this block.
            using (Socket Socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified))
            {
                Socket.Bind(new UnixSocketPath(Path.Combine(Path.Combine(FWatch, "sub"), "sock")));
                bool Made = true;
                // The failure shows exactly one message box and makes CreateTimedMirror return
                // false.
                Assert.Equal(1, CountBoxes(() => Made = Project.CreateTimedMirror()));
                Assert.False(Made);

                DateTime LastCapture = Project.LastCapture;
                // The combined call also shows one box and, since the mirror failed, keeps the old
                // snapshot time.
                Assert.Equal(1, CountBoxes(Project.CreateTimedMirrorAndRecapture));
                Assert.Equal(LastCapture, Project.LastCapture);
            }
        }

        [Fact]
        public void MirrorFolderThatCantBeEmptiedShowsTheErrorAndFailsTheMirror()
        {
            DWProject Project = NewProject();
            Directory.CreateDirectory(FMirror);
            string Stuck = Path.Combine(FMirror, "stuck.txt");
            File.WriteAllText(Stuck, "1");
            // An immutable file can't be deleted, as a file held open by another program can't be
            // on Windows.
            System.Diagnostics.Process.Start("chattr", "+i \"" + Stuck + "\"").WaitForExit();
            try
            {
                bool Made = true;
                // The stuck file makes emptying the mirror folder fail, giving one box and a false
                // result.
                Assert.Equal(1, CountBoxes(() => Made = Project.CreateTimedMirror()));
                Assert.False(Made);
            }
            finally
            {
                // The immutable flag is cleared again so that Dispose can delete the folder.
                System.Diagnostics.Process.Start("chattr", "-i \"" + Stuck + "\"").WaitForExit();
            }
        }

        [Fact]
        public void CaptureOfAMissingFolderShowsTheErrorAndStillSetsLastCapture()
        {
            DWProject Project = NewProject();
            // With AutoSaveAfterCapture off, exactly one box is expected from capturing a watch
            // folder that was never created.
            Project.AutoSaveAfterCapture = false;
            Assert.Equal(1, CountBoxes(Project.Capture));
            // The capture time is set even though reading failed, and the snapshot stays empty.
            Assert.NotEqual(DWProject.DefaultDateTime, Project.LastCapture);
            Assert.Empty(Project.Files);
        }

        [Fact]
        public void ApplicationSettingsAreSavedAndLoaded()
        {
            DCWApplicationSettings Settings = new DCWApplicationSettings();
            Settings.LastProject = Path.Combine(FFolder, "project.dcw");
            Settings.Language = "RU";
            // Writes the shared settings file, which Dispose puts back afterwards.
            Settings.Save();

            DCWApplicationSettings Loaded = new DCWApplicationSettings();
            Loaded.Load();
            Assert.Equal(Settings.LastProject, Loaded.LastProject);
            Assert.Equal("RU", Loaded.Language);
        }

        [Theory]
        [InlineData("bOk", "RU")]
        [InlineData("bCancel", "EN-US")]
        public void SettingsFormStoresTheLanguageOnOkOnly(string aButton, string aStored)
        {
            DCWApplicationSettings Settings = new DCWApplicationSettings();
            Settings.Language = "EN-US";
            using (SettingsForm Form = new SettingsForm(Settings))
            {
                // Only Form itself is driven; any other modal form, such as a message box, is just
                // closed.
                WithModalForms(() => Form.ShowDialog(), aForm =>
                {
                    if (aForm != Form)
                    {
                        aForm.Close();
                        return;
                    }
                    ((ComboBox)Form.Controls.Find("cbLanguage", true)[0]).SelectedItem = LanguageFacade.LanguageByShortName("RU");
                    ((Button)Form.Controls.Find(aButton, true)[0]).PerformClick();
                });
            }
            // bOk stores the chosen RU, while bCancel leaves the EN-US that was set before the
            // dialog.
            Assert.Equal(aStored, Settings.Language);
        }

        /// <summary>
        /// Captures a new project of one file and stores it as the last project, with aLanguage
        /// </summary>
        private DWProject CaptureLastProject(string aLanguage)
        {
            // keep.txt gives the project one file, which the main form shows as the count "1".
            WriteFile("keep.txt", "1");
            DWProject Project = NewProject();
            Project.Capture();
            DCWApplicationSettings Settings = new DCWApplicationSettings();
            Settings.LastProject = Project.FileName;
            Settings.Language = aLanguage;
            Settings.Save();
            return Project;
        }

        [Fact]
        public void MainFormStartsWithTheStoredLanguageAndLastProject()
        {
            DWProject Project = CaptureLastProject("RU");

            using (MainForm Form = new MainForm())
            {
                // The stored language is already applied by the constructor, before the form is
                // shown.
                Assert.Equal("RU", LanguageFacade.Language);
                Form.Show();
                Assert.Equal(Project.WatchDirectory, Form.Controls.Find("tbWatchDirectory", true)[0].Text);
                Assert.Equal("1", Form.Controls.Find("lFiles", true)[0].Text);
                Form.Close();
            }
        }

        [Fact]
        public void BlankWatchFolderFieldKeepsTheProjectsFolder()
        {
            DWProject Project = CaptureLastProject("");
            using (MainForm Form = new MainForm())
            {
                Form.Show();
                Control Field = Form.Controls.Find("tbWatchDirectory", true)[0];
                // A blank watch folder field. After the click, the field shows the project's
                // folder again.
                Field.Text = " ";
                // Any box the click raises is closed, and their number does not matter here.
                CountBoxes(((Button)Form.Controls.Find("bCreateMirror", true)[0]).PerformClick);
                Assert.Equal(Project.WatchDirectory, Field.Text);
                // Closing may raise boxes as well, so it also runs under CountBoxes.
                CountBoxes(Form.Close);
            }
        }
    }
}
