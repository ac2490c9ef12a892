/*
 * Asks the user to pick NTSC or PAL for a slide show disc, preselecting the project's current VCD
 * format type. The constructor reads the project once and sets the radio buttons. The caller shows
 * the dialog and, on OK, reads VideoMode. Nothing in this class writes the choice back to the
 * project.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using IXVEVO.CUE.Skinning.OneVoiceSkin;

namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
	/// <summary>
	/// Lets the user choose the TV format (NTSC or PAL) of a Video CD or DVD.
	/// </summary>
	public class VideoModeDialog : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
	{
		private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _OKButton;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Par1Label;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _TitleLabel;
		private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _CancelButton;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Par2Label;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Par3Label;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Par4Label;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Par5Label;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton _NTSCRadiobutton;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton _PALRadiobutton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The slideShowProject argument is read only here and is not kept.
		/// </summary>
		public VideoModeDialog(SlideShowProject slideShowProject)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// These lines run after InitializeComponent, so they replace the designer's TopMost
			// value of true and its resource-loaded StartPosition. The dialog opens centered on
			// its parent and not topmost.
			TopMost = false;
			StartPosition = FormStartPosition.CenterParent;
			// The first choice is NTSC and the second PAL; the project's format is checked, so
			// closing without a change keeps it.
			_OKButton.DialogResult = DialogResult.OK;
			_CancelButton.DialogResult = DialogResult.Cancel;
			CancelButton = _CancelButton;
			// Any format other than NTSC checks PAL; for example, a project set to PAL gives NTSC
			// false and then PAL true.
			_NTSCRadiobutton.Checked = (slideShowProject.VCDFormatType == SlideShowProject.SlideShowVCDFormatType.NTSC);
			_PALRadiobutton.Checked = !_NTSCRadiobutton.Checked;
		}

		/// <summary>
		/// The TV format chosen.
		/// </summary>
		public SlideShowProject.SlideShowVCDFormatType VideoMode
		{
			get
			{
				// A checked PAL button gives PAL; every other state, including neither button
				// checked, gives NTSC.
				return _PALRadiobutton.Checked ? SlideShowProject.SlideShowVCDFormatType.PAL : SlideShowProject.SlideShowVCDFormatType.NTSC;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// This class never assigns components, so it stays null and this check skips
				// disposing the container.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void OnLoad(EventArgs e)
		{
			if (!DesignMode)
			{
				SkinControl();
			}
			base.OnLoad (e);
		}
		
		private void SkinControl()
		{
			if (!DesignMode)
			{
				Color BgColor;
				Color ContentColor;
				Skin.GetApplicationColors(out BgColor, out ContentColor);
				BackColor = BgColor;
				ForeColor = ContentColor;
				Icon = Skin.GetIconByID("fw\\fw-IZShrek.ico");
			
				//  To fix CPR about coming to the grounds of the dialog screen when tabbing,
				//  enable the first control regardless of the tab order in the dialog screen
				//  Fix for CPR JAUF5L38L5
				_OKButton.Select();
			}
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VideoModeDialog));
			this._OKButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			this._Par1Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._TitleLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._CancelButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			this._Par2Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._Par3Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._Par4Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._Par5Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._NTSCRadiobutton = new IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton();
			this._PALRadiobutton = new IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton();
			this.SuspendLayout();
			// 
			// _OKButton
			// 
			this._OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this._OKButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.Default;
			this._OKButton.Font = ((System.Drawing.Font)(resources.GetObject("_OKButton.Font")));
			this._OKButton.Image = null;
			this._OKButton.Location = ((System.Drawing.Point)(resources.GetObject("_OKButton.Location")));
			this._OKButton.Name = "_OKButton";
			this._OKButton.Size = ((System.Drawing.Size)(resources.GetObject("_OKButton.Size")));
			this._OKButton.TabIndex = 2;
			this._OKButton.Text = resources.GetString("_OKButton.Text");
			// 
			// _Par1Label
			// 
			this._Par1Label.Font = ((System.Drawing.Font)(resources.GetObject("_Par1Label.Font")));
			this._Par1Label.Image = null;
			this._Par1Label.Location = ((System.Drawing.Point)(resources.GetObject("_Par1Label.Location")));
			this._Par1Label.Name = "_Par1Label";
			this._Par1Label.Size = ((System.Drawing.Size)(resources.GetObject("_Par1Label.Size")));
			this._Par1Label.TabIndex = 3;
			this._Par1Label.Text = resources.GetString("_Par1Label.Text");
			// 
			// _TitleLabel
			// 
			this._TitleLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TitleLabel.Font")));
			this._TitleLabel.Image = null;
			this._TitleLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TitleLabel.Location")));
			this._TitleLabel.Name = "_TitleLabel";
			this._TitleLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TitleLabel.Size")));
			this._TitleLabel.TabIndex = 5;
			this._TitleLabel.Text = resources.GetString("_TitleLabel.Text");
			// 
			// _CancelButton
			// 
			this._CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this._CancelButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.Default;
			this._CancelButton.Font = ((System.Drawing.Font)(resources.GetObject("_CancelButton.Font")));
			this._CancelButton.Image = null;
			this._CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("_CancelButton.Location")));
			this._CancelButton.Name = "_CancelButton";
			this._CancelButton.Size = ((System.Drawing.Size)(resources.GetObject("_CancelButton.Size")));
			this._CancelButton.TabIndex = 6;
			this._CancelButton.Text = resources.GetString("_CancelButton.Text");
			// 
			// _Par2Label
			// 
			this._Par2Label.Font = ((System.Drawing.Font)(resources.GetObject("_Par2Label.Font")));
			this._Par2Label.Image = null;
			this._Par2Label.Location = ((System.Drawing.Point)(resources.GetObject("_Par2Label.Location")));
			this._Par2Label.Name = "_Par2Label";
			this._Par2Label.Size = ((System.Drawing.Size)(resources.GetObject("_Par2Label.Size")));
			this._Par2Label.TabIndex = 3;
			this._Par2Label.Text = resources.GetString("_Par2Label.Text");
			// 
			// _Par3Label
			// 
			this._Par3Label.Font = ((System.Drawing.Font)(resources.GetObject("_Par3Label.Font")));
			this._Par3Label.Image = null;
			this._Par3Label.Location = ((System.Drawing.Point)(resources.GetObject("_Par3Label.Location")));
			this._Par3Label.Name = "_Par3Label";
			this._Par3Label.Size = ((System.Drawing.Size)(resources.GetObject("_Par3Label.Size")));
			this._Par3Label.TabIndex = 3;
			this._Par3Label.Text = resources.GetString("_Par3Label.Text");
			// 
			// _Par4Label
			// 
			this._Par4Label.Font = ((System.Drawing.Font)(resources.GetObject("_Par4Label.Font")));
			this._Par4Label.Image = null;
			this._Par4Label.Location = ((System.Drawing.Point)(resources.GetObject("_Par4Label.Location")));
			this._Par4Label.Name = "_Par4Label";
			this._Par4Label.Size = ((System.Drawing.Size)(resources.GetObject("_Par4Label.Size")));
			this._Par4Label.TabIndex = 3;
			this._Par4Label.Text = resources.GetString("_Par4Label.Text");
			// 
			// _Par5Label
			// 
			this._Par5Label.Font = ((System.Drawing.Font)(resources.GetObject("_Par5Label.Font")));
			this._Par5Label.Image = null;
			this._Par5Label.Location = ((System.Drawing.Point)(resources.GetObject("_Par5Label.Location")));
			this._Par5Label.Name = "_Par5Label";
			this._Par5Label.Size = ((System.Drawing.Size)(resources.GetObject("_Par5Label.Size")));
			this._Par5Label.TabIndex = 3;
			this._Par5Label.Text = resources.GetString("_Par5Label.Text");
			// 
			// _NTSCRadiobutton
			// 
			this._NTSCRadiobutton.Font = ((System.Drawing.Font)(resources.GetObject("_NTSCRadiobutton.Font")));
			this._NTSCRadiobutton.Image = null;
			this._NTSCRadiobutton.Location = ((System.Drawing.Point)(resources.GetObject("_NTSCRadiobutton.Location")));
			this._NTSCRadiobutton.Name = "_NTSCRadiobutton";
			this._NTSCRadiobutton.Size = ((System.Drawing.Size)(resources.GetObject("_NTSCRadiobutton.Size")));
			this._NTSCRadiobutton.TabIndex = 21;
			this._NTSCRadiobutton.Text = resources.GetString("_NTSCRadiobutton.Text");
			// 
			// _PALRadiobutton
			// 
			this._PALRadiobutton.Font = ((System.Drawing.Font)(resources.GetObject("_PALRadiobutton.Font")));
			this._PALRadiobutton.Image = null;
			this._PALRadiobutton.Location = ((System.Drawing.Point)(resources.GetObject("_PALRadiobutton.Location")));
			this._PALRadiobutton.Name = "_PALRadiobutton";
			this._PALRadiobutton.Size = ((System.Drawing.Size)(resources.GetObject("_PALRadiobutton.Size")));
			this._PALRadiobutton.TabIndex = 21;
			this._PALRadiobutton.Text = resources.GetString("_PALRadiobutton.Text");
			// 
			// VideoModeDialog
			// 
			this.AcceptButton = this._OKButton;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this._Par3Label);
			this.Controls.Add(this._Par2Label);
			this.Controls.Add(this._NTSCRadiobutton);
			this.Controls.Add(this._CancelButton);
			this.Controls.Add(this._TitleLabel);
			this.Controls.Add(this._Par1Label);
			this.Controls.Add(this._OKButton);
			this.Controls.Add(this._Par4Label);
			this.Controls.Add(this._Par5Label);
			this.Controls.Add(this._PALRadiobutton);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "VideoModeDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.TopMost = true;
			this.ResumeLayout(false);

		}
	}
}
