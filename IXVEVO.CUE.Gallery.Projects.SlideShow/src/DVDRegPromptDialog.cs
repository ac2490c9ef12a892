namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
	/// <summary>
	/// The registration prompt of a DVD slide show: VCDRegPromptDialog for the DVD format.
	/// </summary>
	public class DVDRegPromptDialog : VCDRegPromptDialog
	{
		protected override SlideShowProject.SlideShowFormat DiscFormat
		{
			get { return SlideShowProject.SlideShowFormat.DVD; }
		}

		protected override bool IsRegistered(SlideShowProject slideShowProject)
		{
			return slideShowProject.DVDRegistered;
		}
	}
}
