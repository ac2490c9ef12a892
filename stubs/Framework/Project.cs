// Stand-in for the gallery's project framework: the contract between the gallery and a project
// plug-in, the workarea and text interfaces, and the font colour types of the title page.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using IXVEVO.CUE.Gallery.Framework.Tray;

namespace IXVEVO.CUE.Gallery.Framework.Project
{
    [Flags]
    public enum ClientUIRequirements
    {
        None = 0,
        Workarea = 1
    }

    public enum PluginStatus
    {
        Ok,
        StopProcess,
        StopProcessSaveAs
    }

    public interface IStepUI { }

    public interface IPreviewUI { }

    public class StepInformation
    {
        public StepInformation(bool enabled, string displayName, ClientUIRequirements uiRequirements, object workareaControl)
        {
            DisplayName = displayName;
            UIRequirements = uiRequirements;
            WorkareaControl = workareaControl;
        }

        public string DisplayName { get; private set; }
        public ClientUIRequirements UIRequirements { get; private set; }
        public object WorkareaControl { get; private set; }
    }

    public class PrintRequirements
    {
        public PrintRequirements(Size pageSize, Duplex duplex) { }
    }

    public class FileTypeInformation
    {
        public FileTypeInformation(string description, string extension, bool isImage, object tag)
        {
            Description = description;
            Extension = extension;
            Tag = tag;
        }

        public string Description { get; private set; }
        public string Extension { get; private set; }
        public object Tag { get; private set; }
    }

    public class FileTypeInformationCollection : CollectionBase
    {
        public int Add(FileTypeInformation fileType)
        {
            return List.Add(fileType);
        }

        public FileTypeInformation this[int index]
        {
            get { return (FileTypeInformation)List[index]; }
        }
    }

    /// <summary>
    /// What the gallery offers a plug-in: its buttons, page counters and the steps.
    /// </summary>
    public interface IProjectFramework
    {
        bool PageNavigationVisible { set; }
        bool PrintButtonVisible { set; }
        bool PrintPreviewButtonVisible { set; }
        bool UndoRedoVisible { set; }
        bool ZoomVisible { set; }
        int CurrentPage { set; }
        int TotalPages { set; }
        void EnableStep(int step, bool enable);
    }

    /// <summary>
    /// A project plug-in as the gallery drives it.
    /// </summary>
    public interface IProjectComponent
    {
        void Initialize(IProjectFramework framework);
        void Uninitialize();
        ItemTray Tray { set; }
        void Activate();
        void Deactivate();
        void TabSwitch(bool activating);
        PluginStatus ProjectStatus(bool isTerminating);
        void CreateProject(string projectID, string displayName, string[] args);
        void LoadProject(string fileName, string displayName);
        void DeleteProject(string fileName, string displayName);
        void CloseProject();
        string ProjectID { get; }
        int GetInitialStep();
        StringCollection StepNames { get; }
        ClientUIRequirements GetStepUIRequirements(int stepNumber);
        IStepUI GetStepUI(int stepNumber);
        IPreviewUI GetPreviewUI(int stepNumber);
        IXVEVO.CUE.Gallery.Projects.IWorkareaUI GetWorkareaUI(int stepNumber);
        void StepSwitch(int oldStep, int newStep);
        void Print(PrintDocument printDocument);
        void PrintPreview(PrintDocument printDocument);
        bool DirectPrint { get; }
        bool PrintRequiresPrinter { get; }
        bool PrintPreviewRequiresPrinter { get; }
        void GetPrintRequirements(out PrintRequirements printRequirements);
        string DefaultSavePath { get; }
        string ProjectFilename { get; }
        FileTypeInformationCollection SupportedProjectFileTypes { get; }
        FileTypeInformationCollection SupportedImageFileTypes { get; }
        void SaveFile(string filePath, FileTypeInformation fileType, int compressionFactor);
        void ResetDoNotShowDialogs();
    }
}

namespace IXVEVO.CUE.Gallery.Projects
{
    /// <summary>
    /// A step page shown in the gallery's workarea.
    /// </summary>
    public interface IWorkareaUI
    {
        void Activate();
        void Deactivate();
    }

    public enum FontSize
    {
        Smallest,
        Smaller,
        Medium,
        Larger,
        Largest
    }

    public class FontColor
    {
        public FontColor(string displayName, Color color)
        {
            DisplayName = displayName;
            Color = color;
        }

        public string DisplayName { get; private set; }
        public Color Color { get; private set; }

        public override string ToString()
        {
            return DisplayName;
        }
    }

    public class FontColorCollection : CollectionBase
    {
        public int Add(FontColor fontColor)
        {
            return List.Add(fontColor);
        }

        public FontColor this[int index]
        {
            get { return (FontColor)List[index]; }
        }

        /// <summary>
        /// Orders the colours by hue, then saturation, then brightness, so greys come first.
        /// </summary>
        public void SortByHue()
        {
            ArrayList.Adapter(InnerList).Sort(new HueComparer());
        }

        private class HueComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                Color a = ((FontColor)x).Color;
                Color b = ((FontColor)y).Color;
                int result = a.GetHue().CompareTo(b.GetHue());
                if (result == 0)
                {
                    result = a.GetSaturation().CompareTo(b.GetSaturation());
                }
                if (result == 0)
                {
                    result = a.GetBrightness().CompareTo(b.GetBrightness());
                }
                return result;
            }
        }
    }

    /// <summary>
    /// The gallery's font treatment of a text on the page the step edits.
    /// </summary>
    public interface ISupportFontTreatments
    {
        FontColor CurrentFontColor { get; }
        FontSize CurrentFontSize { get; }
        void SelectFontColor(FontColor fontColor);
        void SelectFontSize(FontSize fontSize);
    }

    /// <summary>
    /// A step page that edits texts: the gallery hands it the font treatment providers.
    /// </summary>
    public interface ITextUI
    {
        ISupportFontTreatments FontTreatmentProvider { get; set; }
        ISupportFontTreatments Font1TreatmentProvider { get; set; }
        ISupportFontTreatments Font2TreatmentProvider { get; set; }
    }
}
