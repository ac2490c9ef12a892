/*
 * Tests saving, reopening, deleting and closing slide show projects through the gallery window.
 * SaveThroughSaveStep reaches step 5, fills in the save page's name and location and clicks its
 * Save button, then returns the .SLD path expected under a Projects folder in the wizard's folder.
 * Each project file sits beside a project folder, located by GetProjectFolder, that holds copies
 * of the images. The tests check that both are written, read back and moved to the recycle bin
 * together, and that the component reports unsaved changes on closing.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Framework.Project;
using IXVEVO.CUE.Gallery.Projects.SlideShow;
using IXVEVO.CUE.Utilities.Shell;
using Xunit;

namespace SlideShowTests
{
    public class ProjectFileTests
    {
        /// <summary>
        /// Saves through the save step's Save button, as the user does, into a new folder.
        /// </summary>
        private static string SaveThroughSaveStep(Wizard wizard, string name)
        {
            Ui.Answering(DialogResult.No, delegate { wizard.Window.GoToStep(5); });
            SaveSlideShow savePage = wizard.Page<SaveSlideShow>("_SaveSlideShow");
            string location = Path.Combine(wizard.Folder, "Projects");
            Ui.Field<TextBox>(savePage, "_ProjectNameTextBox").Text = name;
            Ui.Field<TextBox>(savePage, "_ProjectLocationTextBox").Text = location;
            ((Button)savePage.SaveButton).PerformClick();
            // The path is built from the same name and location rather than read from the project,
            // so callers can check that the file really appears there.
            return Path.Combine(location, name + ".SLD");
        }

        [Fact]
        public void ASavedProjectOpensWithEverySettingAndImage()
        {
            Ui.Run(delegate
            {
                string file;
                using (Wizard wizard = new Wizard("a.jpg", "tall.png", "c.tif"))
                {
                    string music = wizard.MakeImage("song.mp3");
                    Ui.Answering(DialogResult.No, delegate { wizard.Window.GoToStep(5); });
                    SlideShowProject project = wizard.Project;
                    project.Transition = SlideShowProject.TransitionsType.Clock;
                    project.Delay = 7;
                    project.PlayBackGroundMusic = true;
                    project.BackgroundMusic = music;
                    project.ShowImageCaption = true;
                    project.IncludeTitleAsFirstSlide = true;
                    project.FirstTitle = "Summer";
                    project.FirstTitleFontSize = SlideShowProject.FontSize.Medium;
                    project.FirstTitleColorIndex = 3;
                    project.SecondTitle = "2026";
                    project.SecondTitleColor = "Red";
                    project.BackGroundColorIndex = 9;
                    project.VCDFormatType = SlideShowProject.SlideShowVCDFormatType.PAL;
                    file = SaveThroughSaveStep(wizard, "Summer");

                    Assert.True(File.Exists(file));
                    Assert.False(project.NeedSave);
                    // The project folder must hold the original images under their own names; the
                    // TIFF appears as c.tif, not as its converted copy.
                    Assert.Equal(new[] { "a.jpg", "c.tif", "tall.png" }, Directory.GetFiles(SlideShowProject.GetProjectFolder(file)).Select(Path.GetFileName).OrderBy(n => n));
                    wizard.Window.Component.SaveFile(Path.ChangeExtension(file, ".2026"), wizard.Window.Component.SupportedProjectFileTypes[0], 0);
                    // Saving through SaveFile under another extension must leave ProjectFilename
                    // pointing at the .SLD file.
                    Assert.Equal(file, wizard.Window.Component.ProjectFilename);
                }
                using (Wizard reopened = Wizard.Open(file))
                {
                    // After starting with --open, CreateProject is called with the same file to
                    // load the saved settings into the reopened component.
                    reopened.Window.Component.CreateProject(reopened.Window.Component.ProjectID, "Slide Show", new[] { file });
                    SlideShowProject project = reopened.Project;
                    Assert.Equal(SlideShowProject.TransitionsType.Clock, project.TransitionValue);
                    Assert.Equal(7, project.Delay);
                    Assert.True(project.PlayBackGroundMusic && project.ShowImageCaption && project.IncludeTitleAsFirstSlide);
                    // Only the music file's name is compared, not its full path.
                    Assert.Equal("song.mp3", Path.GetFileName(project.BackgroundMusic));
                    Assert.Equal("Summer", project.FirstTitle);
                    Assert.Equal(SlideShowProject.FontSize.Medium, project.FirstTitleFontSize);
                    Assert.Equal(3, project.FirstTitleColorIndex);
                    Assert.Equal("2026", project.SecondTitle);
                    Assert.Equal("Red", project.SecondTitleColor);
                    Assert.Equal(9, project.BackGroundColorIndex);
                    Assert.Equal(SlideShowProject.SlideShowVCDFormatType.PAL, project.VCDFormatType);
                    Assert.Equal("Summer", project.ProjectName);
                    Assert.Equal(3, project.ImageCount);
                    Assert.Equal(3, reopened.Window.Tray.Count);
                    Assert.Equal(file, reopened.Window.Component.ProjectFilename);
                    // Images[1] is tall.png, which was made 60 by 80, so a height greater than the
                    // width shows that the image dimensions were restored.
                    Assert.True(project.Images[1].OrigHeight > project.Images[1].OrigWidth);
                }
            });
        }

        [Fact]
        public void DeletingAProjectMovesItAndItsImagesToTheRecycleBin()
        {
            Ui.Run(delegate
            {
                using (Wizard wizard = new Wizard("a.jpg", "b.jpg"))
                {
                    // Adding the wizard folder's GUID makes the name differ on every run, so a
                    // matching file in the recycle bin can only come from this delete.
                    string file = SaveThroughSaveStep(wizard, "Trip " + Path.GetFileName(wizard.Folder));
                    string folder = SlideShowProject.GetProjectFolder(file);
                    wizard.Window.Component.DeleteProject(file, "Trip");
                    Assert.False(File.Exists(file) || Directory.Exists(folder));
                    // Both the .SLD file and the project folder, with its images, must reach the
                    // recycle bin under their own names.
                    Assert.True(File.Exists(Path.Combine(ShellFileOperations.RecycleBinFolder, Path.GetFileName(file))));
                    Assert.True(File.Exists(Path.Combine(ShellFileOperations.RecycleBinFolder, Path.GetFileName(folder), "b.jpg")));
                }
            });
        }

        [Fact]
        public void ClosingAfterAnImageLeftTheTrayAsksAndCancelStopsTheClose()
        {
            Ui.Run(delegate
            {
                using (Wizard wizard = new Wizard("a.jpg", "b.jpg"))
                {
                    SaveThroughSaveStep(wizard, "Closing");
                    // Reaching the summary right after saving raises no prompt and leaves NeedSave
                    // false. Removing a tray image then counts as an unsaved change.
                    Assert.Equal(0, Ui.Answering(DialogResult.No, delegate { wizard.Window.GoToStep(6); }));
                    Assert.False(wizard.Project.NeedSave);
                    wizard.Window.Tray.RemoveItem(0);
                    PluginStatus status = PluginStatus.Ok;
                    // Asking for the status raises one prompt: Cancel gives StopProcess, and Yes
                    // on the next request gives StopProcessSaveAs.
                    int asked = Ui.Answering(DialogResult.Cancel, delegate { status = wizard.Window.Component.ProjectStatus(true); });
                    Assert.Equal(1, asked);
                    Assert.Equal(PluginStatus.StopProcess, status);
                    Ui.Answering(DialogResult.Yes, delegate { status = wizard.Window.Component.ProjectStatus(true); });
                    Assert.Equal(PluginStatus.StopProcessSaveAs, status);
                }
            });
        }

        [Fact]
        public void EmptyingTheTrayDisablesTheSaveStep()
        {
            Ui.Run(delegate
            {
                using (Wizard wizard = new Wizard("a.jpg", "b.jpg"))
                {
                    Ui.Answering(DialogResult.No, delegate { wizard.Window.GoToStep(2); });
                    Assert.True(wizard.Window.IsStepEnabled(5));
                    wizard.Window.Tray.RemoveItem(0);
                    // The save step (5) stays enabled while one image remains and is disabled only
                    // once the tray is empty, when the project's image count is 0.
                    Assert.True(wizard.Window.IsStepEnabled(5));
                    wizard.Window.Tray.RemoveItem(0);
                    Assert.False(wizard.Window.IsStepEnabled(5));
                    Assert.Equal(0, wizard.Project.ImageCount);
                }
            });
        }
    }
}
