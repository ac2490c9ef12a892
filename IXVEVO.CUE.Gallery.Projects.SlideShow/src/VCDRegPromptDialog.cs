/*
 * Prompts the user to register the disc format, then polls until the project reports that the
 * format is registered. OK sets the project's slide show type to DiscFormat and starts
 * registration. Each timer tick asks the project to check activation; once IsRegistered is true,
 * the tick stops polling, closes the form and initializes the project's wrapper. Cancel stops
 * polling and closes, but only while the format is unregistered. Subclasses change the format and
 * the registration test by overriding DiscFormat and IsRegistered. The project must be set through
 * SlideShowProject before the timer's first tick or an OK click.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using IXVEVO.CUE.Skinning.OneVoiceSkin;


namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
	/// <summary>
	/// Summary description for VCDRegPromptDialog.
	/// </summary>
	public class VCDRegPromptDialog : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
	{
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Par1Label;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _TitleLabel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox _DoNotShowAgainCheckBox;
		private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _OKButton;
		private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _CancelButton;
		private System.Windows.Forms.Timer _RegistrationTimer;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private SlideShowProject _SlideShowProject = null;
		/// <summary>
		/// Guards the tick handler: it is false while a check is running, so a tick that arrives
		/// before that check finishes does nothing.
		/// </summary>
		private bool	_CheckComplete = true;

		public VCDRegPromptDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Created after InitializeComponent and added to components, so Dispose frees the
			// timer together with the container. It is enabled here, so it polls every 1000 ms
			// from construction on, not only after OK.
			_RegistrationTimer = new System.Windows.Forms.Timer(components);
			_RegistrationTimer.Enabled = true;
			_RegistrationTimer.Interval = 1000;
			_RegistrationTimer.Tick += new System.EventHandler(_RegistrationTimer_Tick);
			CancelButton = _CancelButton;
		}

		public SlideShowProject SlideShowProject
		{
			set
			{
				_SlideShowProject = value;
			}
		}
		/// <summary>
		/// The format this prompt registers; DVDRegPromptDialog answers DVD.
		/// </summary>
		protected virtual SlideShowProject.SlideShowFormat DiscFormat
		{
			get { return SlideShowProject.SlideShowFormat.VCD; }
		}

		/// <summary>
		/// Registration test that pairs with DiscFormat; this version reads the project's VCD flag.
		/// Both the tick handler and the Cancel handler call it, so an override changes when
		/// polling stops and whether Cancel closes the form.
		/// </summary>
		protected virtual bool IsRegistered(SlideShowProject slideShowProject)
		{
			return slideShowProject.VCDRegistered;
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
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VCDRegPromptDialog));
			this._DoNotShowAgainCheckBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.CheckBox();
			this._OKButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			this._Par1Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._TitleLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._CancelButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			this.SuspendLayout();
			// 
			// _DoNotShowAgainCheckBox
			// 
			this._DoNotShowAgainCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this._DoNotShowAgainCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("_DoNotShowAgainCheckBox.Font")));
			this._DoNotShowAgainCheckBox.Image = null;
			this._DoNotShowAgainCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("_DoNotShowAgainCheckBox.Location")));
			this._DoNotShowAgainCheckBox.Name = "_DoNotShowAgainCheckBox";
			this._DoNotShowAgainCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("_DoNotShowAgainCheckBox.Size")));
			this._DoNotShowAgainCheckBox.TabIndex = 1;
			this._DoNotShowAgainCheckBox.Text = resources.GetString("_DoNotShowAgainCheckBox.Text");
			this._DoNotShowAgainCheckBox.Visible = false;
			this._DoNotShowAgainCheckBox.CheckedChanged += new System.EventHandler(this._DoNotShowAgainCheckBox_CheckedChanged);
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
			this._OKButton.Click += new System.EventHandler(this._OKButton_Click);
			// 
			// _Par1Label
			// 
			this._Par1Label.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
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
			this._TitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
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
			this._CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._CancelButton.Font = ((System.Drawing.Font)(resources.GetObject("_CancelButton.Font")));
			this._CancelButton.Image = null;
			this._CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("_CancelButton.Location")));
			this._CancelButton.Name = "_CancelButton";
			this._CancelButton.Size = ((System.Drawing.Size)(resources.GetObject("_CancelButton.Size")));
			this._CancelButton.TabIndex = 6;
			this._CancelButton.Text = resources.GetString("_CancelButton.Text");
			this._CancelButton.Click += new System.EventHandler(this._CancelButton_Click);
			// 
			// VCDRegPromptDialog
			// 
			this.AcceptButton = this._OKButton;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this._CancelButton);
			this.Controls.Add(this._TitleLabel);
			this.Controls.Add(this._Par1Label);
			this.Controls.Add(this._OKButton);
			this.Controls.Add(this._DoNotShowAgainCheckBox);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "VCDRegPromptDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}

		private void _OKButton_Click(object sender, System.EventArgs e)
		{
			// With no project set, OK does nothing: no registration starts and the dialog stays
			// open.
			if (_SlideShowProject == null)
				return;

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			_SlideShowProject.SlideShowType = DiscFormat;
			_SlideShowProject.StartRegistrationProcess();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
			// OK is disabled so registration can't be started a second time. The form's
			// DialogResult is reset to None so the dialog stays open while the timer polls.
			_OKButton.Enabled = false;
			this.DialogResult = DialogResult.None;
			_RegistrationTimer.Start();
		}

		private void _DoNotShowAgainCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// The designer hides this box. Every change writes its state to the global settings
			// and serializes them at once, not when the dialog closes.
			Resources._GlobalSlideShowSettings.RegistrationPromptDlg = _DoNotShowAgainCheckBox.Checked;
			Resources._GlobalSlideShowSettings.Serialize();
		}

		private void _CancelButton_Click(object sender, System.EventArgs e)
		{
			// Once the format is registered, this handler leaves the form open and the timer
			// running.
			if (!IsRegistered(_SlideShowProject))
			{
				_RegistrationTimer.Stop();
				Close();
			}
		}

		private void _RegistrationTimer_Tick(object sender, System.EventArgs e)
		{
			if (_CheckComplete)
			{
				_CheckComplete = false;
				_SlideShowProject.CheckPrimoSDKActivation();
				if (IsRegistered(_SlideShowProject))
				{
					// The timer is stopped before Close so that no later tick runs another check.
					// The wrapper is initialized only after registration has been seen.
					_RegistrationTimer.Stop();
					Close();
					_SlideShowProject.InitializeASWrapper();
				}
				_CheckComplete = true;
			}
		}
	}
}
