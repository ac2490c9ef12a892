/*
 * Holds the two ResourceManager objects that the slide-show code reads its strings and graphics
 * from, plus a long list of static string fields whose values can be passed as names to those
 * managers. The constructor builds both managers against this assembly's embedded resource sets,
 * and the two properties expose them read-only. The static fields need no instance, but the
 * managers do, and MyImagesResourcesFactory supplies one shared instance. A single internal static
 * field also keeps a SlideShowSettings reference for the assembly.
 */
using System;
using System.Resources;
using System.Drawing;

namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
    #region Resource strings and graphics

    /// <summary>
    /// Each instance owns its own pair of managers, so code that wants the shared pair goes through
    /// the factory's static Resources property rather than calling new.
    /// </summary>
    public class Resources
    {
        #region Variable Declarations

         /// <summary>
         /// Manager for the strings set. It is assigned only in the constructor, so it is never
         /// null after construction.
         /// </summary>
         private ResourceManager _stringsResourceManager= null;

        /// <summary>
        /// Counterpart of the strings manager for the graphics resource set, and likewise set only
        /// in the constructor.
        /// </summary>
        private ResourceManager _graphicsResourceManager= null;

        #endregion

        #region constructor

        public Resources()
        {
            // A ResourceManager only records the base name and assembly here. The .resources data
            // is looked up on the first GetString or GetObject call, so a wrong base name shows up
            // then as a MissingManifestResourceException, not at construction.
            _stringsResourceManager = new ResourceManager("IXVEVO.CUE.Gallery.Projects.SlideShow.Res.strings",
                                           this.GetType().Assembly);

            // GetType() gives the runtime type, so for a subclass declared in another assembly
            // both managers would search that assembly rather than this one.
            _graphicsResourceManager = new ResourceManager("IXVEVO.CUE.Gallery.Projects.SlideShow.Res.graphics",
                                          this.GetType().Assembly);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns the same manager object on each read, so every caller shares it.
        /// </summary>
        public ResourceManager StringResourceManager
        {
            get
            {
                return _stringsResourceManager;
            }
        }

        /// <summary>
        /// Read-only access to the graphics manager. With no setter, the base names chosen in the
        /// constructor cannot be swapped later.
        /// </summary>
        public ResourceManager GraphicsResourceManager
        {
            get
            {
                return _graphicsResourceManager;
            }
        }

        #endregion

        #region GlobalSettings::const and Resource strings

        // SlidShow Info
        public static readonly string FormatName = "FormatName";
        /// <summary>
        /// Each value in these groups equals its field name, for example SettingsName holds
        /// "SettingsName". Renaming a field therefore does not change the lookup name unless the
        /// string literal is edited as well.
        /// </summary>
        public static readonly string SettingsName = "SettingsName";
        public static readonly string PhotosName = "PhotosName";
        public static readonly string TitlesName = "TitlesName";
        public static readonly string DiscOptionName = "DiscOptionName";
        public static readonly string SaveProjectName = "SaveProjectName";
        public static readonly string SummaryName = "SummaryName";
        public static readonly string SlideShow_ProjectFormat = "SlideShow_ProjectFormat";

        // Forms resources
        public static string SlideShowTitle = "SlideShowTitle";
        /// <summary>
        /// Internal, so only this assembly can reach it. It starts null and nothing in this class
        /// assigns it, so readers must handle null until other code stores a SlideShowSettings
        /// instance.
        /// </summary>
        internal static SlideShowSettings _GlobalSlideShowSettings = null;

        // Common Strings
        public static readonly string MB = "MB";
        public static readonly string CD = "CD";
        public static readonly string VCD = "VCD";
        public static readonly string DVD = "DVD";
        public static readonly string Disc = "Disc";
        public static readonly string Discs = "Discs";

        // Name of Font size submenu items
        public static string FontSizeSmallest = "FontSizeSmallest";
        /// <summary>
        /// Unlike most groups here, the font-size names are static but not readonly. Any code can
        /// reassign them at run time, and later lookups would then use the new value.
        /// </summary>
        public static string FontSizeSmaller = "FontSizeSmaller";
        public static string FontSizeMedium = "FontSizeMedium";
        public static string FontSizeLarger = "FontSizeLarger";
        public static string FontSizeLargest = "FontSizeLargest";

        //Create folders.
        public static string CreateFolderTitle = "CreateFolderTitle";
        public static string GenericTitle = "GenericTitle";
        public static string ErrorTitle = "ErrorTitle";
        public static string FolderNameSpaceError = "FolderNameSpaceError";
        /// <summary>
        /// The transition names run from None through four edges to Clock. Like the create-folder
        /// names above them, they are not readonly.
        /// </summary>
        public static string Transition_None = "Transition_None";
        public static string Transition_Left = "Transition_Left";
        public static string Transition_Right = "Transition_Right";
        public static string Transition_Top = "Transition_Top";
        public static string Transition_Bottom = "Transition_Bottom";
        public static string Transition_Clock = "Transition_Clock";

        // Generic
        public static readonly string FailedToLaunch = "FailedToLaunch";
        public static readonly string Included = "Included";
        public static readonly string None = "None";

        // Captions
        public static readonly string ShowCaptions = "ShowCaptions";
        public static readonly string DoNotShowCaptions = "DoNotShowCaptions";

        // Answer list items
        public static readonly string PC_Slide_Show = "PC_Slide_Show";
        public static readonly string VCD_NTSC = "VCD_NTSC";
        public static readonly string VCD_PAL = "VCD_PAL";
        public static readonly string DVD_NTSC = "DVD_NTSC";
        public static readonly string DVD_PAL = "DVD_PAL";

        // Validation messages
        public static readonly string SelectImages = "SelectImages";
        public static readonly string SelectDrive = "SelectDrive";

         // Errors and Warnings
        public static readonly string BurnAborted = "BurnAborted";
        public static readonly string DiscWriteErrorMessage = "DiscWriteErrorMessage";

        // common strings on other screens
        public static readonly string SlideShow = "SlideShow";
        public static readonly string CancelBackupQuery = "CancelBackupQuery";
        public static readonly string PreparingBackup = "PreparingBackup";
        public static readonly string WritingToDisc = "WritingToDisc";
        public static readonly string PreparingToBurn = "PreparingToBurn";
        public static readonly string ClosingDisc = "ClosingDisc";
        /// <summary>
        /// Second and Seconds, like Image and Images or Disc and Discs, are separate singular and
        /// plural names, and nothing here picks between them.
        /// </summary>
        public static readonly string RemainingTimeRef = "RemainingTimeRef";
        public static readonly string Second = "Second";
                public static readonly string Seconds = "Seconds";
        public static readonly string FinishedWritingFiles = "FinishedWritingFiles";
        public static readonly string NoDisc = "NoDisc";
        public static readonly string InsertBlank = "InsertBlank";
        public static readonly string DriveNotAvailableWarning = "DriveNotAvailableWarning";
        public static readonly string WriteProtectedWarning = "WriteProtectedWarning";
        public static readonly string IncorrectMedia = "IncorrectMedia";
        public static readonly string NoWriteDevice = "NoWriteDevice";
        public static readonly string WriteFailed = "WriteFailed";
        public static readonly string Image = "Image";
        public static readonly string Images = "Images";
        public static readonly string BurnToDisc = "BurnToDisc";
        public static readonly string GetDriveError = "GetDriveError";

        // Button Tips
        public static readonly string BrowseButtonToolTipText = "BrowseButtonToolTipText";
        public static readonly string PreviewButtonToolTipText = "PreviewButtonToolTipText";
        public static readonly string OptionsButtonToolTipText = "OptionsButtonToolTipText";
        public static readonly string StartBurnButtonToolTipText = "StartBurnButtonToolTipText";

        // Disc type names
        public static readonly string EraseContinue="EraseContinue";
        public static readonly string CDMinusRW="CDMinusRW";
        public static readonly string CDMinusR="CDMinusR";
        public static readonly string DVDPlusR="DVDPlusR";
        public static readonly string CDRAM="CDRAM";
        public static readonly string CDROM="CDROM";
        public static readonly string DLT="DLT";
        public static readonly string DVDMinusR="DVDMinusR";
        public static readonly string DVDMinusRW="DVDMinusRW";
        public static readonly string DVDMinusRForAuthoring="DVDMinusRForAuthoring";
        public static readonly string DVDPlusRW="DVDPlusRW";
        public static readonly string DVDRAM="DVDRAM";
        public static readonly string DVDROM="DVDROM";

        // Other states
        public static readonly String NotPresent = "NotPresent";
        public static readonly String Unknown = "Unknown";
        
        // Slide Show Prep screen and others
        public static readonly string BuildingSlideShow="BuildingSlideShow";
        public static readonly string BurningDisc="BurningDisc";
        public static readonly string WritingFiles="WritingFiles";
        public static readonly string WritingLeadOut="WritingLeadOut";
        public static readonly string ErasingDisc="ErasingDisc";
        public static readonly string EjectingDisc="EjectingDisc";
        public static readonly string CopyCompleted="CopyCompleted";
        public static readonly string CancellingJob="CancellingJob";
        public static readonly string UserCancelled="UserCancelled";
        public static readonly string InternalError="InternalError";

        public static readonly string BurnSizeError="BurnSizeError";
        public static readonly string WaitErase="WaitErase";
        public static readonly string DeviceCheck="DeviceCheck";
        public static readonly string DeviceValidate="DeviceValidate";
        public static readonly string CopyCompletedSuccessfully="CopyCompletedSuccessfully";
        public static readonly string NoRecordingDevice="NoRecordingDevice";
        public static readonly string EraseWarning ="EraseWarning";
        public static readonly string CancelWarning="CancelWarning";
        public static readonly string ConfirmRecording="ConfirmRecording";
        public static readonly string AppendToTray="AppendToTray";
        public static readonly string BurnImageCountError="BurnImageCountError";
        public static readonly string Kilobytes ="Kilobytes";
        public static readonly string MediaNotInitialized ="MediaNotInitialized";

        /// <summary>
        /// BlankSpace is the one field whose value is not its own name. It is string.Empty, set
        /// once when the class is initialized.
        /// </summary>
        public static readonly string BlankSpace = string.Empty;

        /// <summary>
        /// The warning names close the list and keep the same readonly, field-equals-value form.
        /// </summary>
        public static readonly string BkGndMusicFormatWarning="BkGndMusicFormatWarning";
        public static readonly string LineFontMatchWarning="LineFontMatchWarning";

        #endregion

    }
    #endregion
}
