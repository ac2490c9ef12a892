/*
 * Checks the wizard's Format step and related settings. Choosing Video CD without the needed
 * licence must raise a prompt and keep the wizard on its step, while the PC slide show choice
 * moves on. The Video CD options dialog must pass its TV format to the project only when
 * confirmed, and the registration-prompt setting must survive being saved and read back.
 * OnVideoCDFormat provides the shared starting point for the first two tests.
 */
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Projects.SlideShow;
using Xunit;

namespace SlideShowTests
{
    public class FormatTests
    {
        /// <summary>
        /// Runs the test on the Format step of a new project with Video CD chosen.
        /// </summary>
        private static void OnVideoCDFormat(System.Action<Wizard, Format> test)
        {
            Ui.Run(delegate
            {
                using (Wizard wizard = new Wizard("a.jpg", "b.jpg"))
                {
                    Format format = wizard.Page<Format>("_Format");
                    // Setting the radio button through its private field selects Video CD as if
                    // the user had picked it, before the test body runs.
                    Ui.Field<RadioButton>(format, "_VideoRadiobutton").Checked = true;
                    test(wizard, format);
                }
            });
        }

        [Fact]
        public void VideoCDIsRefusedWithoutTheEngineLicenceAndTheStepStays()
        {
            OnVideoCDFormat(delegate (Wizard wizard, Format format)
            {
                // Cancel answers the licence prompt. Exactly one prompt must appear and the wizard
                // must stay on step 0.
                int prompts = Ui.Answering(DialogResult.Cancel, delegate { wizard.Window.MoveStep(1); });
                Assert.Equal(1, prompts);
                Assert.Equal(0, wizard.Window.CurrentStep);
                // After the activation check, both the Video CD and DVD registration flags are
                // expected to be false.
                wizard.Project.CheckPrimoSDKActivation();
                Assert.False(wizard.Project.VCDRegistered);
                Assert.False(wizard.Project.DVDRegistered);

                // Switching to PC slide show lets the same move succeed, reaching step 1 with the
                // CD format.
                Ui.Field<RadioButton>(format, "_PCPlayableRadiobutton").Checked = true;
                wizard.Window.MoveStep(1);
                Assert.Equal(1, wizard.Window.CurrentStep);
                Assert.Equal(SlideShowProject.SlideShowFormat.CD, wizard.Project.SlideShowType);
            });
        }

        [Fact]
        public void TheTVFormatChosenInTheOptionsReachesTheProject()
        {
            OnVideoCDFormat(delegate (Wizard wizard, Format format)
            {
                // Starting from NTSC makes the switch to PAL observable.
                wizard.Project.VCDFormatType = SlideShowProject.SlideShowVCDFormatType.NTSC;
                // The dialog callback checks PAL on the options dialog before it is answered OK.
                Ui.Answering(DialogResult.OK, delegate (Form dialog) { Ui.Field<RadioButton>(dialog, "_PALRadiobutton").Checked = true; },
                    delegate { Ui.Field<Button>(format, "_OptionButton").PerformClick(); });
                Assert.Equal(SlideShowProject.SlideShowVCDFormatType.PAL, wizard.Project.VCDFormatType);
                // Opening the options again and cancelling must leave PAL in place, so a cancelled
                // dialog writes nothing back.
                Ui.Answering(DialogResult.Cancel, delegate { Ui.Field<Button>(format, "_OptionButton").PerformClick(); });
                Assert.Equal(SlideShowProject.SlideShowVCDFormatType.PAL, wizard.Project.VCDFormatType);
            });
        }

        [Fact]
        public void TheRegistrationPromptSettingIsWrittenAndReadBack()
        {
            // Each CreateInstance call is expected to read the stored value again. Writing true
            // and then false, each followed by Serialize, shows the value is persisted and not
            // just held in memory.
            SlideShowSettings settings = SlideShowSettings.CreateInstance();
            settings.RegistrationPromptDlg = true;
            settings.Serialize();
            Assert.True(SlideShowSettings.CreateInstance().RegistrationPromptDlg);
            settings.RegistrationPromptDlg = false;
            settings.Serialize();
            Assert.False(SlideShowSettings.CreateInstance().RegistrationPromptDlg);
        }
    }
}
