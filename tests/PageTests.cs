/*
 * Checks the wizard pages and dialogs and the values that flow from them into the project and the
 * summary. One test builds every page and dialog directly on a fresh project and checks that their
 * texts are loaded. The others drive a Wizard through its steps, set controls through their
 * private fields, and check the resulting project properties and summary labels. Leaving a step
 * with MoveStep or GoToStep is what carries control values into the project, so each test moves on
 * before asserting.
 */
using System;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Projects.SlideShow;
using Xunit;
using Resources = IXVEVO.CUE.Gallery.Projects.SlideShow.Resources;

namespace SlideShowTests
{
    public class PageTests
    {
        [Fact]
        public void EveryPageAndDialogOpensWithItsTexts()
        {
            Ui.Run(delegate
            {
                SlideShowProject project = new SlideShowProject();
                // The pages are listed in wizard order, so pages[0] is Format and pages[1] is
                // Settings for the text checks below.
                Control[] pages = { new Format(project), new Settings(project), new Photos(project), new Title(project), new DiscOptions(project), new SaveSlideShow(project), new Summary(project) };
                using (Form host = new Form())
                {
                    foreach (Control page in pages)
                    {
                        host.Controls.Add(page);
                        // Each page must have non-empty preview button text as soon as it is
                        // added, before the host is shown.
                        Assert.False(string.IsNullOrEmpty(Ui.Field<Control>(page, "_PreviewButton").Text));
                    }
                    host.Show();
                    Assert.Equal("PC slide show", Ui.Field<RadioButton>(pages[0], "_PCPlayableRadiobutton").Text);
                    Assert.Equal("Transitions:", Ui.Field<Label>(pages[1], "_TransitionsLabel").Text);
                }
                VCDRegPromptDialog vcdPrompt = new VCDRegPromptDialog();
                // Each dialog is shown without blocking, so it can be checked and disposed
                // straight away on the same thread.
                Form[] dialogs = { vcdPrompt, new DVDRegPromptDialog(), new VideoModeDialog(project), new VideoWarningDialog() };
                foreach (Form dialog in dialogs)
                {
                    dialog.Show();
                    Assert.False(string.IsNullOrEmpty(dialog.Text));
                    dialog.Dispose();
                }
                // The resource key for the summary page name must resolve to "Summary" through the
                // shared resource manager.
                Assert.Equal("Summary", MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.SummaryName));
            });
        }

        [Fact]
        public void SettingsAreKeptWhenTheStepIsLeftAndShownInTheSummary()
        {
            Ui.Run(delegate
            {
                using (Wizard wizard = new Wizard("a.jpg", "b.jpg"))
                {
                    // The music file is a bitmap saved under an .mp3 name, since only its path
                    // matters here.
                    string music = wizard.MakeImage("song.mp3");
                    wizard.Window.MoveStep(1);
                    Settings settings = wizard.Page<Settings>("_Settings");
                    // Index 2 is expected to map to Wipe_From_Right, which the summary later shows
                    // as "Wipe from right".
                    Ui.Field<ComboBox>(settings, "_TransitionsComboBox").SelectedIndex = 2;
                    Ui.Field<NumericUpDown>(settings, "_SpeeddomainUpDown").Value = 7;
                    Ui.Field<CheckBox>(settings, "_PlayMusiccheckBox").Checked = true;
                    // The project is given the full path while the text box shows only the file
                    // name. After the step is left, BackgroundMusic must hold the full path.
                    wizard.Project.sFullPath = music;
                    Ui.Field<TextBox>(settings, "_BgMusicBrowseTextBox").Text = "song.mp3";
                    Ui.Field<CheckBox>(settings, "_ShowCaptionsCheckBox").Checked = true;
                    // Moving forward copies the Settings page values into the project.
                    wizard.Window.MoveStep(1);

                    SlideShowProject project = wizard.Project;
                    Assert.Equal(SlideShowProject.TransitionsType.Wipe_From_Right, project.Transition);
                    Assert.Equal(7, project.Delay);
                    Assert.True(project.PlayBackGroundMusic && project.ShowImageCaption);
                    Assert.Equal(music, project.BackgroundMusic);

                    Ui.Answering(DialogResult.No, delegate { wizard.Window.GoToStep(6); });
                    Summary summary = wizard.Page<Summary>("_Summary");
                    Assert.Equal("Wipe from right", Ui.Field<Label>(summary, "_TransitionsDataLabel").Text);
                    Assert.Equal("7", Ui.Field<Label>(summary, "_TransitionsSpeedDataLabel").Text);
                    Assert.Equal(music, Ui.Field<Label>(summary, "_MusicDataLabel").Text);
                    Assert.Equal("Shown", Ui.Field<Label>(summary, "_CaptionsDataLabel").Text);

                    // After the project name is cleared on the save step and the wizard passes
                    // back and forth, the summary must show the default "PC Slide Show.SLD".
                    Ui.Answering(DialogResult.No, delegate
                    {
                        wizard.Window.GoToStep(5);
                        Ui.Field<TextBox>(wizard.Page<SaveSlideShow>("_SaveSlideShow"), "_ProjectNameTextBox").Text = "";
                        wizard.Window.GoToStep(6);
                        wizard.Window.GoToStep(5);
                        wizard.Window.GoToStep(6);
                    });
                    Assert.Equal("PC Slide Show.SLD", Ui.Field<Label>(summary, "_SaveDataLabel").Text);
                }
            });
        }

        [Fact]
        public void TheTitleIsKeptAndALineLongerThanItsSizeAllowsIsCut()
        {
            Ui.Run(delegate
            {
                using (Wizard wizard = new Wizard("a.jpg", "b.jpg"))
                {
                    wizard.Window.GoToStep(3);
                    Title title = wizard.Page<Title>("_Title");
                    Ui.Field<CheckBox>(title, "_IncludeTitlecheckBox").Checked = true;
                    ComboBox size1 = Ui.Field<ComboBox>(title, "_FontSize1ComboBox");
                    // The size list is indexed by FontSize values, so casting the enum selects the
                    // matching entry.
                    size1.SelectedIndex = (int)SlideShowProject.FontSize.Medium;
                    Ui.Field<TextBox>(title, "_Line1TextBox").Text = new string('x', 30);
                    Ui.Field<TextBox>(title, "_Line2TextBox").Text = "second";
                    Ui.Field<ComboBox>(title, "_FontColor1ComboBox").SelectedIndex = 5;
                    // With a 30-character first line, raising the size to Largest must raise
                    // exactly one warning, answered OK. The line is then cut to 22 characters.
                    int warnings = Ui.Answering(DialogResult.OK, delegate { size1.SelectedIndex = (int)SlideShowProject.FontSize.Largest; });
                    Assert.Equal(1, warnings);
                    wizard.Window.MoveStep(1);

                    SlideShowProject project = wizard.Project;
                    Assert.True(project.IncludeTitleAsFirstSlide);
                    Assert.Equal(new string('x', 22), project.FirstTitle);
                    Assert.Equal(SlideShowProject.FontSize.Largest, project.FirstTitleFontSize);
                    Assert.Equal(5, project.FirstTitleColorIndex);
                    Assert.Equal("second", project.SecondTitle);
                    // The background and second title colours were never set, so DimGray and White
                    // are expected as their defaults.
                    Assert.Equal("DimGray", project.BackGroundColor);
                    Assert.Equal("White", project.SecondTitleColor);
                }
            });
        }
    }
}
