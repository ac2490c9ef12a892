using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using ASWRAPPERLib;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Gallery.BurnWrapper;
using IXVEVO.CUE.Gallery.Framework.Tray;
using IXVEVO.CUE.Windows.Controls.OneVoice;

namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
    public delegate void MediaChangedEventHandler(object sender, MediaEventArgs args);
    public delegate void BurnCompleteEventHandler(object sender, BurnCompleteEventArgs args);

    /// <summary>
    /// One slide show disc project: the settings the step pages edit and the .SLD file keeps, the
    /// image list kept in step with the tray, the disc content built from them, and the burning
    /// engine with its licence.
    /// </summary>
    public class SlideShowProject
    {
        #region Enums

        public enum SlideShowFormat { CD, VCD, DVD }
        public enum SlideShowVCDFormatType { NTSC, PAL }
        /// <summary>
        /// In the order of the Settings step's transition list.
        /// </summary>
        public enum TransitionsType { None, Wipe_From_Left, Wipe_From_Right, Wipe_From_Top, Wipe_From_Bottom, Clock }
        /// <summary>
        /// In the order of the Title step's size lists.
        /// </summary>
        public enum FontSize { Smallest, Small, Medium, Large, Largest }

        #endregion

        #region Constants

        /// <summary>
        /// Extensions the slide show player does not show; such images go on the disc as JPEG.
        /// </summary>
        public static readonly string[] NonSupportedImageFormat = { ".tif", ".tiff", ".png" };
        /// <summary>
        /// The host's appSettings key naming a class to use as the burning engine instead of the
        /// COM class.
        /// </summary>
        private const string EngineSetting = "ASWrapComponent";
        private const string PlayerName = "SlideShowPlayer.exe";
        private const string CDPrefsName = "SS_Prefs.txt";
        private const string ImageKey = "Image=";
        private const string CaptionKey = ";Caption=";
        /// <summary>
        /// Media type codes of the engine, in the engine's order.
        /// </summary>
        private static readonly string[] _MediaTypeNames = { Resources.Unknown, Resources.CDROM, Resources.CDMinusR, Resources.CDMinusRW, Resources.CDRAM,
            Resources.DVDROM, Resources.DVDMinusR, Resources.DVDMinusRW, Resources.DVDPlusR, Resources.DVDPlusRW, Resources.DVDRAM, Resources.DVDMinusRForAuthoring, Resources.DLT };
        private const int FirstDVDMediaType = 5;
        private static readonly string[] _NTSCRegions = { "US", "CA", "MX", "JP", "KR", "TW", "PH", "CO", "VE", "PE", "CL", "EC", "GT", "HN", "SV", "NI", "CR", "PA", "DO", "PR" };

        #endregion

        #region Member Variables

        private MpvAssetCollection _Images = new MpvAssetCollection();
        private PrimoSDK _PrimoSDK = new PrimoSDK();
        private bool _ActivationChecked = false;
        private SynchronizationContext _SyncContext = null;
        private ASWrapComponent _ASWrapperObject = null;
        /// <summary>
        /// The full path of the chosen music file while the Settings step shows only its name.
        /// </summary>
        [XmlIgnore]
        public string sFullPath = string.Empty;

        #endregion

        public event MediaChangedEventHandler MediaChanged;
        public event BurnCompleteEventHandler BurnComplete;

        #region Saved settings

        public SlideShowFormat SlideShowType { get; set; } = SlideShowFormat.CD;
        public SlideShowVCDFormatType VCDFormatType { get; set; } = SlideShowVCDFormatType.NTSC;
        /// <summary>
        /// The transition the disc uses: the Format step sets None when Video CD is chosen, and the
        /// Settings step writes its list's choice, whatever the format.
        /// </summary>
        public TransitionsType Transition { get; set; } = TransitionsType.None;
        /// <summary>
        /// The transition chosen on the Settings step, kept while Video CD sets Transition to None.
        /// </summary>
        [XmlIgnore]
        public TransitionsType TransitionValue { get; set; } = TransitionsType.None;
        public bool IsOtherTransition { get; set; } = false;
        public int Delay { get; set; } = 5;
        public bool PlayBackGroundMusic { get; set; } = false;
        public string BackgroundMusic { get; set; } = string.Empty;
        public bool ShowImageCaption { get; set; } = false;
        public bool IncludeTitleAsFirstSlide { get; set; } = false;
        public bool TitleScreenName { get; set; } = false;
        public string FirstTitle { get; set; } = string.Empty;
        public FontSize FirstTitleFontSize { get; set; } = FontSize.Largest;
        public string FirstTitleColor { get; set; } = "White";
        public int FirstTitleColorIndex { get; set; } = -1;
        public string SecondTitle { get; set; } = string.Empty;
        public FontSize SecondTitleFontSize { get; set; } = FontSize.Small;
        public string SecondTitleColor { get; set; } = "White";
        public int SecondTitleColorIndex { get; set; } = -1;
        public string BackGroundColor { get; set; } = "DimGray";
        public int BackGroundColorIndex { get; set; } = -1;
        /// <summary>
        /// Position of the chosen writer in the Disc options list, or -1.
        /// </summary>
        public int Drive { get; set; } = -1;
        /// <summary>
        /// Position of the chosen speed in the Disc options list, or -1.
        /// </summary>
        public int WriteSpeed { get; set; } = -1;
        /// <summary>
        /// The chosen speed itself, 16 for "16x".
        /// </summary>
        public int WriteSpeedIndex { get; set; } = 0;
        public string ProjectName { get; set; } = string.Empty;
        public string ProjectLocation { get; set; } = string.Empty;

        /// <summary>
        /// The images, those removed from the tray marked deleted.
        /// </summary>
        public MpvAssetCollection Images
        {
            get { return _Images; }
            set { _Images = value; }
        }

        #endregion

        #region Runtime state

        [XmlIgnore]
        public bool NeedSave { get; set; } = false;
        [XmlIgnore]
        public bool ProjectSaved { get; set; } = false;
        [XmlIgnore]
        public bool StepSelect { get; set; } = false;
        [XmlIgnore]
        public bool WriterAvailable { get; set; } = false;
        [XmlIgnore]
        public bool AuthorScriptObjectCreated { get; set; } = false;
        /// <summary>
        /// The burning engine, created on first use; null when it cannot be created.
        /// </summary>
        [XmlIgnore]
        public ASWrapComponent ASWrapperObject
        {
            get
            {
                InitializeASWrapper();
                return _ASWrapperObject;
            }
            set { _ASWrapperObject = value; }
        }
        [XmlIgnore]
        public ItemTray Tray { get; set; } = null;
        /// <summary>
        /// Device index of the chosen writer, or -1.
        /// </summary>
        [XmlIgnore]
        public int LogicalDriveIndex { get; set; } = -1;
        [XmlIgnore]
        public string DriveName { get; set; } = string.Empty;
        /// <summary>
        /// The chosen writer's drive letter, as "E:".
        /// </summary>
        [XmlIgnore]
        public string ActiveDrive { get; set; } = string.Empty;
        /// <summary>
        /// The size of the disc content in MB.
        /// </summary>
        [XmlIgnore]
        public long BurnFolderSize { get; set; } = 0;

        public string DefaultProjDir
        {
            get { return "My Projects"; }
        }

        /// <summary>
        /// The folder under the temp path where the PC slide show content is built.
        /// </summary>
        public string TemporaryProjectName
        {
            get { return "SlideShowDisc"; }
        }

        /// <summary>
        /// The preferences file under the temp path that the engine sizes and burns.
        /// </summary>
        public string BurnPrefsName
        {
            get { return "SS_BurnPrefs.txt"; }
        }

        public int ImageCount
        {
            get
            {
                UpdateAssets(null);
                return _Images.AssetCount;
            }
        }

        public bool VideoInTray
        {
            get
            {
                AssetList items = (Tray == null) ? null : Tray.AllItems();
                if (items != null)
                {
                    foreach (MediaAsset item in items)
                    {
                        if (!AssetTypes.IsStillImage(item.PathName))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        public bool VCDRegistered
        {
            get { return CheckedLicence.VcdActivated; }
        }

        public bool DVDRegistered
        {
            get { return CheckedLicence.DvdActivated; }
        }

        /// <summary>
        /// The engine's licence, asked once before its first answer is read.
        /// </summary>
        private PrimoSDK CheckedLicence
        {
            get
            {
                if (!_ActivationChecked)
                {
                    CheckPrimoSDKActivation();
                }
                return _PrimoSDK;
            }
        }

        #endregion

        #region Tray

        /// <summary>
        /// Puts the project's images into the tray.
        /// </summary>
        public void AddProjectAssetsToTray()
        {
            if (Tray == null)
            {
                return;
            }
            for (int i = 0; i < _Images.Count; i++)
            {
                if (!_Images[i].Deleted && File.Exists(_Images[i].OrigFilename))
                {
                    Tray.AddItem(_Images[i].OrigFilename, false);
                }
            }
        }

        /// <summary>
        /// Brings the image list in step with the given items, or with the tray's when null: still
        /// images are added or kept, everything else is marked deleted. An image that comes or goes
        /// marks the project changed.
        /// </summary>
        public void UpdateAssets(AssetList items)
        {
            if (items == null)
            {
                if (Tray == null)
                {
                    return;
                }
                items = Tray.AllItems();
            }
            string before = ImageNames();
            _Images.DeleteAll();
            if (items != null)
            {
                foreach (MediaAsset item in items)
                {
                    _Images.AddAsset(item.PathName, false);
                }
            }
            NeedSave = NeedSave || ImageNames() != before;
        }

        /// <summary>
        /// The file names of the images, sorted: a save that points the list at the copies
        /// beside the project file leaves them as they are.
        /// </summary>
        private string ImageNames()
        {
            return string.Join("|", _Images.Cast<MpvAsset>().Where(image => !image.Deleted).Select(image => Path.GetFileName(image.OrigFilename)).OrderBy(name => name).ToArray());
        }

        #endregion

        #region Disc content

        /// <summary>
        /// The bytes of the files in a folder and its subfolders; 0 when it doesn't exist.
        /// </summary>
        public static double FolderSize(string folder)
        {
            double size = 0;
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                {
                    size += new FileInfo(file).Length;
                }
            }
            return size;
        }

        /// <summary>
        /// The folder beside a project file that holds its images.
        /// </summary>
        public static string GetProjectFolder(string projectFile)
        {
            return Path.Combine(Path.GetDirectoryName(projectFile), Path.GetFileNameWithoutExtension(projectFile) + " Images");
        }

        /// <summary>
        /// Builds a PC slide show in the folder: the images in Media\, the music, the album
        /// manifest and SS_Prefs.txt.
        /// </summary>
        public void CreateContentsForCD(string folder)
        {
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            Directory.CreateDirectory(Path.Combine(folder, "Media"));
            File.WriteAllText(Path.Combine(folder, CDPrefsName), BuildPreferences(folder, true));
            // The manifest writer leaves out what it has written before.
            for (int i = 0; i < _Images.Count; i++)
            {
                _Images[i].SentToMPV = false;
            }
            File.Copy(_Images.GetMPV(_Images.AssetCount), Path.Combine(folder, "Album.pvm"), true);
        }

        /// <summary>
        /// Writes the preferences file of a Video CD or DVD, with whole paths; images the player
        /// does not show are converted into the folder's Media\. contentRequired comes back false
        /// when there is no image to put on the disc.
        /// </summary>
        public bool CreatePreferencesFile(string fileName, bool burning, string folder, ref bool contentRequired)
        {
            try
            {
                Directory.CreateDirectory(Path.Combine(folder, "Media"));
                File.WriteAllText(fileName, BuildPreferences(folder, false));
                contentRequired = contentRequired && _Images.AssetCount > 0;
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("CreatePreferencesFile: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The settings lines, then one Image= line per image: relative to the folder on a PC
        /// slide show, whole paths otherwise, with ;Caption= when captions are shown.
        /// </summary>
        private string BuildPreferences(string folder, bool relative)
        {
            UpdateAssets(null);
            string root = relative ? string.Empty : folder.TrimEnd('\\', '/') + "\\";
            StringBuilder prefs = new StringBuilder();
            prefs.AppendLine("Title=" + (IncludeTitleAsFirstSlide ? 1 : 0));
            prefs.AppendLine("Line1=" + FirstTitle + ";Size=" + (int)FirstTitleFontSize + ";Color=" + FirstTitleColor);
            prefs.AppendLine("Line2=" + SecondTitle + ";Size=" + (int)SecondTitleFontSize + ";Color=" + SecondTitleColor);
            prefs.AppendLine("Backgr=" + BackGroundColor);
            prefs.AppendLine("Format=" + SlideShowType + " " + VCDFormatType);
            prefs.AppendLine("Transi=" + (int)Transition);
            prefs.AppendLine("Delay=" + Delay);
            prefs.AppendLine("Captio=" + (ShowImageCaption ? 1 : 0));
            if (PlayBackGroundMusic && File.Exists(BackgroundMusic))
            {
                File.Copy(BackgroundMusic, Path.Combine(folder, "Media", Path.GetFileName(BackgroundMusic)), true);
                prefs.AppendLine("Music=" + root + "Media\\" + Path.GetFileName(BackgroundMusic));
            }
            for (int i = 0; i < _Images.Count; i++)
            {
                MpvAsset image = _Images[i];
                if (image.Deleted)
                {
                    continue;
                }
                string name = Path.GetFileName(image.OrigFilename);
                string slide;
                if (Array.IndexOf(NonSupportedImageFormat, Path.GetExtension(name).ToLowerInvariant()) >= 0)
                {
                    using (System.Drawing.Image picture = System.Drawing.Image.FromFile(image.OrigFilename))
                    {
                        picture.Save(Path.Combine(folder, "Media", name + ".jpg"), ImageFormat.Jpeg);
                    }
                    slide = root + "Media\\" + name + ".jpg";
                }
                else if (relative)
                {
                    File.Copy(image.OrigFilename, Path.Combine(folder, "Media", name), true);
                    slide = "Media\\" + name;
                }
                else
                {
                    slide = image.OrigFilename;
                }
                prefs.AppendLine(ImageKey + slide + (ShowImageCaption ? CaptionKey + Path.GetFileNameWithoutExtension(name) : string.Empty));
            }
            return prefs.ToString();
        }

        /// <summary>
        /// Builds what the chosen format needs and opens the slide show player on it.
        /// </summary>
        public void ShowMFCPreview()
        {
            try
            {
                string prefsFile;
                using (new IXVEVO.CUE.Utilities.WindowsForms.WaitCursor())
                {
                    if (SlideShowType == SlideShowFormat.CD)
                    {
                        string folder = Path.GetTempPath() + TemporaryProjectName;
                        CreateContentsForCD(folder);
                        prefsFile = Path.Combine(folder, CDPrefsName);
                    }
                    else
                    {
                        bool contentRequired = true;
                        prefsFile = Path.GetTempPath() + BurnPrefsName;
                        CreatePreferencesFile(prefsFile, false, Path.GetTempPath(), ref contentRequired);
                    }
                }
                ProcessStartInfo player = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PlayerName), "\"" + prefsFile + "\"");
                player.UseShellExecute = false;
                Process.Start(player);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("ShowMFCPreview: " + ex.Message);
                Warn(Resources.FailedToLaunch, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the images next to the project file and points the list at the copies.
        /// </summary>
        public void SaveProjectCopyImageFiles(string projectFile)
        {
            UpdateAssets(null);
            _Images.RemoveUnusedImages(_Images.AssetCount);
            _Images.SaveProjectCopyImageFiles(projectFile);
        }

        #endregion

        #region Burning engine

        /// <summary>
        /// Creates the burning engine, the COM class unless the host's configuration names another
        /// class, and starts it.
        /// </summary>
        public void InitializeASWrapper()
        {
            if (_ASWrapperObject != null)
            {
                return;
            }
            try
            {
                string engine = ConfigurationManager.AppSettings[EngineSetting];
                if (string.IsNullOrEmpty(engine))
                {
                    ASWrapperObject = new ASWrapComponentClass() as ASWrapComponent;
                }
                else
                {
                    ASWrapperObject = (ASWrapComponent)Activator.CreateInstance(Type.GetType(engine, true));
                }
                int result = -1;
                ASWrapperObject.Init(out result);
                AuthorScriptObjectCreated = (result == 0);
                _SyncContext = SynchronizationContext.Current;
                DiscWriter.MediaEvent += new MediaEventHandler(DiscWriter_MediaEvent);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("InitializeASWrapper: " + ex.Message);
                ASWrapperObject = null;
                AuthorScriptObjectCreated = false;
            }
        }

        public void UnInitializeAswrapper()
        {
            if (_ASWrapperObject == null)
            {
                return;
            }
            DiscWriter.MediaEvent -= new MediaEventHandler(DiscWriter_MediaEvent);
            try
            {
                int result;
                ASWrapperObject.Quit(out result);
                if (Marshal.IsComObject(ASWrapperObject))
                {
                    Marshal.ReleaseComObject(ASWrapperObject);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("UnInitializeAswrapper: " + ex.Message);
            }
            ASWrapperObject = null;
            AuthorScriptObjectCreated = false;
        }

        /// <summary>
        /// Whether a drive can write the format: 0 asks for Video CD, 1 for DVD.
        /// </summary>
        public bool CheckforWriter(int discType)
        {
            InitializeASWrapper();
            if (ASWrapperObject == null)
            {
                return false;
            }
            int count, result;
            ASWrapperObject.GetDeviceCount(out count, out result);
            for (int drive = 0; result == 0 && drive < count; drive++)
            {
                int writeDevice = -1;
                if (discType == 0)
                {
                    ASWrapperObject.CheckVCDSupport(ref drive, out writeDevice, out result);
                }
                else
                {
                    ASWrapperObject.CheckDVDSupport(ref drive, out writeDevice, out result);
                }
                if (result == 0 && writeDevice == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The localized name of the medium in the chosen drive.
        /// </summary>
        public void GetMediaType(ref string mediaType)
        {
            string key = Resources.Unknown;
            if (ASWrapperObject != null)
            {
                int drive = LogicalDriveIndex, state, type, result;
                ASWrapperObject.GetMediaState(ref drive, out state, out result);
                if (result == 0 && state == 0)
                {
                    key = Resources.NotPresent;
                }
                else if (result == 0)
                {
                    ASWrapperObject.GetMediaType(ref drive, out type, out result);
                    if (result == 0 && type >= 0 && type < _MediaTypeNames.Length)
                    {
                        key = _MediaTypeNames[type];
                    }
                }
            }
            mediaType = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(key);
        }

        /// <summary>
        /// Closes the engine's open project, if any.
        /// </summary>
        public void CloseProject(string projectName)
        {
            if (ASWrapperObject != null)
            {
                int result;
                ASWrapperObject.CloseProject(out result);
            }
        }

        private void DiscWriter_MediaEvent(string drive, MediaEventKinds kind)
        {
            if (_SyncContext != null)
            {
                _SyncContext.Post(delegate { OnMediaChanged(drive, kind); }, null);
            }
            else
            {
                OnMediaChanged(drive, kind);
            }
        }

        private void OnMediaChanged(string drive, MediaEventKinds kind)
        {
            if (MediaChanged != null)
            {
                MediaChanged(this, new MediaEventArgs(drive, kind));
            }
        }

        /// <summary>
        /// Checks the chosen drive and its medium, builds the content and burns it. isEnabled
        /// comes back true when the burn button may be used again at once.
        /// </summary>
        public void BurnToDevice(ref bool isEnabled)
        {
            isEnabled = true;
            if ((SlideShowType == SlideShowFormat.VCD && !VCDRegistered) || (SlideShowType == SlideShowFormat.DVD && !DVDRegistered))
            {
                return;
            }
            InitializeASWrapper();
            if (ASWrapperObject == null || LogicalDriveIndex < 0)
            {
                Warn(Resources.NoWriteDevice, MessageBoxIcon.Warning);
                return;
            }
            int drive = LogicalDriveIndex, state, type, result;
            ASWrapperObject.GetMediaState(ref drive, out state, out result);
            if (result != 0 || state == 0)
            {
                Warn(Resources.NoDisc, MessageBoxIcon.Warning);
                return;
            }
            ASWrapperObject.GetMediaType(ref drive, out type, out result);
            if (type < 0 || type >= _MediaTypeNames.Length || _MediaTypeNames[type] == Resources.CDROM || _MediaTypeNames[type] == Resources.DVDROM)
            {
                Warn(Resources.WriteProtectedWarning, MessageBoxIcon.Warning);
                return;
            }
            if ((SlideShowType == SlideShowFormat.DVD) != (type >= FirstDVDMediaType))
            {
                Warn(Resources.IncorrectMedia, MessageBoxIcon.Warning);
                return;
            }
            ASWrapperObject.IsBlank(ref drive, out result);
            if (result != 0)
            {
                ASWrapperObject.CheckMediaErase(ref drive, out result);
                if (result != 0)
                {
                    Warn(Resources.InsertBlank, MessageBoxIcon.Warning);
                    return;
                }
                if (MessageDialog.Show(GalleryAccess.GalleryMainWindow, GetString(Resources.EraseWarning), GetString(Resources.GenericTitle), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                ASWrapperObject.EraseMedia(ref drive, out result);
            }

            string folder = Path.GetTempPath() + TemporaryProjectName;
            string prefsFile = Path.GetTempPath() + BurnPrefsName;
            bool contentRequired = true;
            if (SlideShowType == SlideShowFormat.CD)
            {
                CreateContentsForCD(folder);
                BurnFolderSize = (long)Math.Ceiling(FolderSize(folder) / 1048576);
            }
            else
            {
                int project = (int)SlideShowType, format = (int)VCDFormatType, size;
                ASWrapperObject.CreateProject(ref project, ref format, out result);
                CreatePreferencesFile(prefsFile, true, Path.GetTempPath(), ref contentRequired);
                ASWrapperObject.EstimateSize(ref prefsFile, out size, out result);
                BurnFolderSize = size;
            }
            double capacity;
            ASWrapperObject.GetMediaCapacity(drive, out capacity, out result);
            if (BurnFolderSize > capacity / 1048576)
            {
                CloseProject(string.Empty);
                Warn(Resources.BurnSizeError, MessageBoxIcon.Warning);
                return;
            }

            string status;
            if (SlideShowType == SlideShowFormat.CD)
            {
                CloseStatus closeStatus = new DiscWriter(new ProgressFormInvoker()).WriteFolder(folder, drive, WriteSpeedIndex);
                status = (closeStatus == CloseStatus.Success) ? Resources.CopyCompletedSuccessfully : (closeStatus == CloseStatus.Cancelled) ? Resources.UserCancelled : Resources.WriteFailed;
            }
            else
            {
                int speed = WriteSpeedIndex;
                _IASWrapComponentEvents_ReportProgressEventHandler progress = new _IASWrapComponentEvents_ReportProgressEventHandler(ASWrapperObject_ReportProgress);
                ((_IASWrapComponentEvents_Event)ASWrapperObject).ReportProgress += progress;
                ASWrapperObject.BurnToDevice(ref drive, ref prefsFile, ref speed, out result);
                ((_IASWrapComponentEvents_Event)ASWrapperObject).ReportProgress -= progress;
                CloseProject(string.Empty);
                status = (result == 0) ? Resources.CopyCompletedSuccessfully : Resources.WriteFailed;
            }
            Warn(status, MessageBoxIcon.Information);
            if (BurnComplete != null)
            {
                BurnCompleteEventArgs args = new BurnCompleteEventArgs();
                args.BurnStatus = GetString(status);
                BurnComplete(this, args);
            }
        }

        private void ASWrapperObject_ReportProgress(ref double lProgress, ref string bstrTask)
        {
            Trace.WriteLine(string.Format("{0} {1:0}%", bstrTask, lProgress));
        }

        #endregion

        #region Licence

        /// <summary>
        /// Asks the engine's licence whether Video CD and DVD burning are activated.
        /// </summary>
        public void CheckPrimoSDKActivation()
        {
            int vcdActivated, dvdActivated;
            _ActivationChecked = true;
            _PrimoSDK.CheckActivation(out vcdActivated, out dvdActivated);
        }

        /// <summary>
        /// Starts the engine's limited licence and ends it again.
        /// </summary>
        public void StartRegistrationProcess()
        {
            if (_PrimoSDK.IsPrimoSDKInitialized())
            {
                _PrimoSDK.PrimoSDKUnInitialize();
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// NTSC where this machine's region uses it, PAL elsewhere.
        /// </summary>
        public void SetDefaultTVFormat()
        {
            string region = RegionInfo.CurrentRegion.TwoLetterISORegionName;
            VCDFormatType = (Array.IndexOf(_NTSCRegions, region) >= 0) ? SlideShowVCDFormatType.NTSC : SlideShowVCDFormatType.PAL;
        }

        private static string GetString(string key)
        {
            return MyImagesResourcesFactory.Resources.StringResourceManager.GetString(key);
        }

        private static void Warn(string key, MessageBoxIcon icon)
        {
            MessageDialog.Show(GalleryAccess.GalleryMainWindow, GetString(key), GetString(Resources.GenericTitle), MessageBoxButtons.OK, icon);
        }

        #endregion
    }
}
