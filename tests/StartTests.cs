/*
 * A UI test builds a gallery wizard from three image files, steps it forward through all seven
 * steps with DialogResult.No handed to Ui.Answering, then checks that the last step shows a
 * summary and that the project counts three images.
 */
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Projects;
using Xunit;

namespace SlideShowTests
{
    public class StartTests
    {
        [Fact]
        public void TheGalleryWalksEveryStepToTheSummary()
        {
            Ui.Run(delegate
            {
                using (Wizard wizard = new Wizard("a.jpg", "b.jpg", "c.png"))
                {
                    // If the component is not an IProjectComponent, the count becomes 0 and the
                    // assertion fails.
                    Assert.Equal(7, wizard.Component is IXVEVO.CUE.Gallery.Framework.Project.IProjectComponent ? wizard.Window.Component.StepNames.Count : 0);
                    Assert.Equal(0, wizard.Window.CurrentStep);
                    Ui.Answering(DialogResult.No, delegate
                    {
                        // Six forward moves go from index 0 to index 6, the last of seven steps.
                        for (int step = 1; step <= 6; step++)
                        {
                            wizard.Window.MoveStep(1);
                            Assert.Equal(step, wizard.Window.CurrentStep);
                        }
                    });
                    Assert.IsType<IXVEVO.CUE.Gallery.Projects.SlideShow.Summary>(wizard.Window.Component.GetWorkareaUI(6));
                    Assert.Equal(3, wizard.Project.ImageCount);
                }
            });
        }
    }
}
