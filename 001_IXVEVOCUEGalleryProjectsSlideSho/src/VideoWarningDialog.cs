using System;
using System.Drawing;
using System.Windows.Forms;

namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
	/// <summary>
	/// Tells the user that the videos in the tray are left out of the slide show.
	/// </summary>
	public class VideoWarningDialog : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
	{
		public VideoWarningDialog()
		{
			IXVEVO.CUE.Windows.Controls.LimitedL10N.Label messageLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton okButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			messageLabel.Location = new Point(12, 12);
			messageLabel.Size = new Size(336, 60);
			messageLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString("VideoWarning");
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new Point(273, 80);
			okButton.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString("OK");
			AcceptButton = okButton;
			ClientSize = new Size(360, 114);
			Controls.Add(messageLabel);
			Controls.Add(okButton);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.GenericTitle);
		}
	}
}
