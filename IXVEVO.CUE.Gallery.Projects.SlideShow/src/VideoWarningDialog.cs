/*
 * Shows a fixed, non-resizable dialog, centred on its parent and kept off the taskbar, with one
 * message and an OK button. The constructor builds the controls from the form's layout resources
 * first, and only then sets their texts from the string table; OnLoad then applies the skin.
 * Because the OK button is the AcceptButton and also carries DialogResult.OK, pressing Enter or
 * clicking it closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using IXVEVO.CUE.Skinning.OneVoiceSkin;

namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
	/// <summary>
	/// Tells the user that the videos in the tray are left out of the slide show.
	/// </summary>
	public class VideoWarningDialog : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
	{
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _MessageLabel;
		private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _OKButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public VideoWarningDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The texts come from the string table; the resources give only the layout.
			_MessageLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString("VideoWarning");
			_OKButton.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString("OK");
			Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.GenericTitle);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void OnLoad(EventArgs e)
		{
			// The skin lookups run only at run time, so the designer shows the defaults set in
			// InitializeComponent.
			if (!DesignMode)
			{
				Color BgColor;
				Color ContentColor;
				Skin.GetApplicationColors(out BgColor, out ContentColor);
				BackColor = BgColor;
				ForeColor = ContentColor;
				Icon = Skin.GetIconByID("fw\\fw-IZShrek.ico");
				_OKButton.Select();
			}
			base.OnLoad (e);
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VideoWarningDialog));
			this._MessageLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._OKButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			this.SuspendLayout();
			// 
			// _MessageLabel
			// 
			this._MessageLabel.Location = ((System.Drawing.Point)(resources.GetObject("_MessageLabel.Location")));
			this._MessageLabel.Name = "_MessageLabel";
			this._MessageLabel.Size = ((System.Drawing.Size)(resources.GetObject("_MessageLabel.Size")));
			this._MessageLabel.TabIndex = 1;
			// 
			// _OKButton
			// 
			this._OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this._OKButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.Default;
			this._OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._OKButton.Location = ((System.Drawing.Point)(resources.GetObject("_OKButton.Location")));
			this._OKButton.Name = "_OKButton";
			this._OKButton.Size = ((System.Drawing.Size)(resources.GetObject("_OKButton.Size")));
			this._OKButton.TabIndex = 2;
			// 
			// VideoWarningDialog
			// 
			this.AcceptButton = this._OKButton;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this._MessageLabel);
			this.Controls.Add(this._OKButton);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "VideoWarningDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
	}
}
