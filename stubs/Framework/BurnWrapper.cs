// Stand-in for the gallery's burn wrapper and for the one disc writer this machine has: the
// writer's disc is a folder (FolderDisc), and DiscWriter copies a built folder onto it while a
// plain progress dialog shows the invoker's texts.
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace IXVEVO.CUE.Gallery.BurnWrapper
{
    public enum CloseStatus
    {
        Success,
        Cancelled,
        Failed
    }

    public enum MediaEventKinds
    {
        DriveConnected,
        DriveDisconnected,
        MediaInserted,
        MediaRemoved
    }

    public delegate void MediaEventHandler(string drive, MediaEventKinds kind);

    public interface IProgressFormInvokerResourceHandler
    {
        string BackupAborted { get; }
        string DiscWriteErrorMessage { get; }
        string Backup { get; }
        string CancelBackupQuery { get; }
        string ConfirmRecording { get; }
        string RemainingTimeRef { get; }
        string Seconds { get; }
        string Second { get; }
        string Minute { get; }
        string Minutes { get; }
        string FinishedWritingFiles { get; }
        string ClosingDisc { get; }
    }

    public interface IProgressFormInvoker
    {
        IProgressFormInvokerResourceHandler ProgressFormResourceHandler { get; }
        CloseStatus Status { get; set; }
    }

    /// <summary>
    /// The simulated writer. Its drive is the folder named by SLIDESHOW_DISC_DRIVE (by default
    /// SlideShowDiscDrive in the temp folder); a medium is in it while the sub-folder "disc"
    /// exists, and that folder is the disc. The file "disc.type" names the medium (CD-R, CD-RW,
    /// CD-ROM, DVD-R, DVD-RW, DVD+R, DVD+RW, DVD-RAM, DVD-ROM; CD-RW when it is missing).
    /// Creating or removing "disc" from outside raises MediaInserted or MediaRemoved.
    /// </summary>
    public static class FolderDisc
    {
        public const string DriveLetter = "E:";
        public const string DriveName = DriveLetter + " Folder Disc Writer";
        private static FileSystemWatcher _Watcher;

        public static string DriveFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("SLIDESHOW_DISC_DRIVE");
                return string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "SlideShowDiscDrive") : folder;
            }
        }

        public static string DiscFolder
        {
            get { return Path.Combine(DriveFolder, "disc"); }
        }

        public static bool MediaPresent
        {
            get { return Directory.Exists(DiscFolder); }
        }

        public static string MediaTypeName
        {
            get
            {
                string typeFile = Path.Combine(DriveFolder, "disc.type");
                return File.Exists(typeFile) ? File.ReadAllText(typeFile).Trim().ToUpperInvariant() : "CD-RW";
            }
        }

        public static bool IsDvd
        {
            get { return MediaTypeName.StartsWith("DVD"); }
        }

        public static bool Rewritable
        {
            get { return MediaTypeName.Contains("RW") || MediaTypeName.Contains("RAM"); }
        }

        public static bool WriteProtected
        {
            get { return MediaTypeName.Contains("ROM"); }
        }

        public static double Capacity
        {
            get { return MediaPresent ? (IsDvd ? 4700000000.0 : 734003200.0) : 0; }
        }

        public static string[] Speeds
        {
            get { return !MediaPresent ? new string[0] : IsDvd ? new string[] { "16x", "8x", "4x" } : new string[] { "48x", "24x", "16x" }; }
        }

        public static bool IsBlank
        {
            get { return MediaPresent && Directory.GetFileSystemEntries(DiscFolder).Length == 0; }
        }

        public static void Erase()
        {
            foreach (string entry in Directory.GetDirectories(DiscFolder))
            {
                Directory.Delete(entry, true);
            }
            foreach (string entry in Directory.GetFiles(DiscFolder))
            {
                File.Delete(entry);
            }
        }

        /// <summary>
        /// Starts watching the drive folder, so that inserting and removing the disc reach
        /// DiscWriter.MediaEvent.
        /// </summary>
        public static void Watch()
        {
            if (_Watcher != null)
            {
                return;
            }
            Directory.CreateDirectory(DriveFolder);
            _Watcher = new FileSystemWatcher(DriveFolder, "disc");
            _Watcher.NotifyFilter = NotifyFilters.DirectoryName;
            _Watcher.Created += delegate { DiscWriter.RaiseMediaEvent(DriveLetter, MediaEventKinds.MediaInserted); };
            _Watcher.Deleted += delegate { DiscWriter.RaiseMediaEvent(DriveLetter, MediaEventKinds.MediaRemoved); };
            _Watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Copies a file onto the disc at its place relative to the disc's root.
        /// </summary>
        public static void WriteFile(string sourceFile, string relativePath)
        {
            string target = Path.Combine(DiscFolder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(sourceFile, target, true);
        }
    }

    /// <summary>
    /// Writes a folder to the writer's disc and shows its progress.
    /// </summary>
    public class DiscWriter
    {
        public static event MediaEventHandler MediaEvent;

        private IProgressFormInvoker _Invoker;
        private bool _Cancelled;

        public DiscWriter(IProgressFormInvoker invoker)
        {
            _Invoker = invoker;
        }

        public static void RaiseMediaEvent(string drive, MediaEventKinds kind)
        {
            if (MediaEvent != null)
            {
                MediaEvent(drive, kind);
            }
        }

        /// <summary>
        /// Copies every file under sourceFolder to the disc; the result is also left in the
        /// invoker's Status.
        /// </summary>
        public CloseStatus WriteFolder(string sourceFolder, int driveIndex, int writeSpeed)
        {
            IProgressFormInvokerResourceHandler texts = _Invoker.ProgressFormResourceHandler;
            using (Form progressForm = new Form())
            {
                Label stageLabel = new Label { Location = new Point(12, 12), Size = new Size(360, 20) };
                ProgressBar progressBar = new ProgressBar { Location = new Point(12, 40), Size = new Size(360, 20) };
                Button cancelButton = new Button { Text = "Cancel", Location = new Point(297, 70) };
                cancelButton.Click += delegate { _Cancelled = true; };
                progressForm.ClientSize = new Size(384, 104);
                progressForm.FormBorderStyle = FormBorderStyle.FixedDialog;
                progressForm.Controls.AddRange(new Control[] { stageLabel, progressBar, cancelButton });
                progressForm.Show();
                try
                {
                    string[] files = Directory.GetFiles(sourceFolder, "*", SearchOption.AllDirectories);
                    for (int i = 0; i < files.Length && !_Cancelled; i++)
                    {
                        stageLabel.Text = Path.GetFileName(files[i]);
                        progressBar.Value = i * 100 / files.Length;
                        Application.DoEvents();
                        FolderDisc.WriteFile(files[i], files[i].Substring(sourceFolder.TrimEnd(Path.DirectorySeparatorChar).Length + 1));
                    }
                    stageLabel.Text = _Cancelled ? texts.BackupAborted : texts.ClosingDisc;
                    progressBar.Value = 100;
                    Application.DoEvents();
                    _Invoker.Status = _Cancelled ? CloseStatus.Cancelled : CloseStatus.Success;
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(texts.Backup + ": " + texts.DiscWriteErrorMessage + " " + ex.Message);
                    _Invoker.Status = CloseStatus.Failed;
                }
                progressForm.Close();
            }
            return _Invoker.Status;
        }
    }
}
