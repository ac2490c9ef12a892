/*
 * A wizard-step control that offers three slide-show output formats as radio buttons and keeps the
 * choice in a shared SlideShowProject. The constructor lays the controls out in one column.
 * Activate checks the button that matches the project's SlideShowType. PrepareToLeave and the
 * preview button write the selection back through SavePreferenceValues. PromptForRegistration may
 * ask about a writer device or registration before it initializes the project's wrapper, and the
 * radio handlers switch the options button on or off and reset the project's transition.
 */
using System;
using System.Windows.Forms;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Utilities;
using IXVEVO.CUE.Utilities.Diagnostics;
using IXVEVO.CUE.Skinning.OneVoiceSkin;

namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
	/// <summary>
	/// Wizard step in which the user chooses the output format of the slide show.
	/// </summary>
	public class Format : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl, IWorkareaUI
	{
        #region Static Member Variables
        static HPDebug                  _HPDebug            = HPDebug.GetInstance();
        #endregion

        #region Memberial Data
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton _VideoRadiobutton;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton _DVDRadiobutton;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _featureLabel;
        private CommandButton _OptionButton;
        private CommandButton _PreviewButton;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton _PCPlayableRadiobutton;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Para1Label;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Para2Label;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Para3Label;
		
		// Required designer variable.
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Set once by the constructor and used by every handler and the IWorkareaUI methods
		/// without a null check, so the constructor argument must not be null.
		/// </summary>
		private SlideShowProject _SlideShowPrjPreferences= null;
		private ToolTip _ToolTip = new ToolTip();
		#endregion

		#region Implementation

		#region Member variables
		/// <summary>
		/// Caption for the warning dialogs in PromptForRegistration; filled at the end of the
		/// constructor.
		/// </summary>
		private string _GenericTitle = String.Empty;
		#endregion

		public Format(SlideShowProject _SlideShowPrj)
		{
			_SlideShowPrjPreferences = _SlideShowPrj;
			InitializeComponent();
            
			this.AutoScroll = true;
				
			// Each radio button sits at x=8 and each paragraph label is indented to x=32. Every Y
			// is the bottom (Location.Y + Height) of the control above, so these statements must
			// stay in this order.
			int _LeftPosition = 8 ;
			int _ParaleftPosition = 32 ;

			this._PCPlayableRadiobutton.Location = new System.Drawing.Point(_LeftPosition, _PCPlayableRadiobutton.Location.Y);
            this._PCPlayableRadiobutton.Width = this.Width - _LeftPosition;
			this._PCPlayableRadiobutton.Height = this._PCPlayableRadiobutton.Height + 10;
				
			this._Para1Label.Location = new System.Drawing.Point(_ParaleftPosition, _PCPlayableRadiobutton.Location.Y +  _PCPlayableRadiobutton.Height);
            this._Para1Label.Width = this.Width - _ParaleftPosition;
			// The first paragraph label's height is doubled, and the second and third labels copy
			// that doubled height.
			this._Para1Label.Height = 2* _Para1Label.Height;
				

			this._VideoRadiobutton.Location = new System.Drawing.Point(_LeftPosition, _Para1Label.Location.Y + _Para1Label.Height);
            // The video radio button is 50 pixels narrower than the control to leave room for the
            // options button beside it.
            this._VideoRadiobutton.Width = this.Width - 50;
			this._VideoRadiobutton.Height = this._VideoRadiobutton.Height + 10;
			
			this._Para2Label.Location = new System.Drawing.Point(_ParaleftPosition, _VideoRadiobutton.Location.Y + _VideoRadiobutton.Height);
            this._Para2Label.Width = this.Width - _ParaleftPosition;
			this._Para2Label.Height = _Para1Label.Height;

			this._DVDRadiobutton.Location = new System.Drawing.Point(_LeftPosition, _Para2Label.Location.Y + _Para2Label.Height);
            this._DVDRadiobutton.Width = this.Width - _LeftPosition;
			this._DVDRadiobutton.Height = this._DVDRadiobutton.Height + 10;
				
			this._Para3Label.Location = new System.Drawing.Point(_ParaleftPosition, _DVDRadiobutton.Location.Y + _DVDRadiobutton.Height);
            this._Para3Label.Width = this.Width - _ParaleftPosition;
			this._Para3Label.Height = _Para1Label.Height;
				
			this._featureLabel.Location = new System.Drawing.Point(_ParaleftPosition, _Para3Label.Location.Y + _Para3Label.Height);
            this._featureLabel.Width = this.Width - _ParaleftPosition;
			this._featureLabel.Height =   2* this._featureLabel.Height;
				
			// The options button goes just right of the video button on the same row: with a
			// control width of 400 the video button is 350 wide and this gives x = 8 + 8 + 350 =
			// 366.
			this._OptionButton.Location = new System.Drawing.Point(_LeftPosition +  this._VideoRadiobutton.Location.X + this._VideoRadiobutton.Width,this._VideoRadiobutton.Location.Y);
            this._PreviewButton.Location = new System.Drawing.Point(_PreviewButton.Location.X, _PreviewButton.Location.Y);
            // Long captions get 8 pixels per character, so a 14-character caption makes the
            // preview button 112 wide and 21 high; captions of up to 10 characters keep the
            // resource size.
            if (this._PreviewButton.Text.Length > 10)
                this._PreviewButton.Size = new System.Drawing.Size(8 * _PreviewButton.Text.Length, 21);
			// Fixed size that replaces the size loaded from resources.
			this._OptionButton.Size = new System.Drawing.Size(141,21);
				
			//Tool Tips
			_ToolTip.SetToolTip(this._OptionButton ,MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.OptionsButtonToolTipText));
			_ToolTip.SetToolTip(this._PreviewButton ,MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.PreviewButtonToolTipText));
			
			_GenericTitle = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.GenericTitle);
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The tooltip is created in a field initializer and not added to components, so it has
			// to be disposed on its own.
			if( disposing && ( components != null ) )
				components.Dispose();
			if( disposing )
				_ToolTip.Dispose();
			base.Dispose( disposing );
		}

		protected override void OnLoad(	EventArgs e )
		{
			// Skinning runs at load time, so the skin colors replace the white BackColor set in
			// InitializeComponent.
			if ( ! DesignMode  )
			{
				SkinControl();
			}

			base.OnLoad( e );
		}

		private void SkinControl()
		{
			if ( ! DesignMode )
			{
				// Set the back/fore colors from the application skin
				System.Drawing.Color backColor;
				System.Drawing.Color foreColor;

				Skin.GetApplicationColors( out backColor, out foreColor );
				BackColor = backColor;
				ForeColor = foreColor;
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Format));
			this._PCPlayableRadiobutton = new IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton();
			this._VideoRadiobutton = new IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton();
			this._DVDRadiobutton = new IXVEVO.CUE.Windows.Controls.LimitedL10N.RadioButton();
			this._featureLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._OptionButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			this._PreviewButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			this._Para1Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._Para2Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._Para3Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this.SuspendLayout();
			// 
			// _PCPlayableRadiobutton
			// 
			((System.Windows.Forms.Control)(this._PCPlayableRadiobutton)).Font = ((System.Drawing.Font)(resources.GetObject("_PCPlayableRadiobutton.Font")));
			this._PCPlayableRadiobutton.Image = null;
			((System.Windows.Forms.Control)(this._PCPlayableRadiobutton)).Location = ((System.Drawing.Point)(resources.GetObject("_PCPlayableRadiobutton.Location")));
			((System.Windows.Forms.Control)(this._PCPlayableRadiobutton)).Name = "_PCPlayableRadiobutton";
			((System.Windows.Forms.Control)(this._PCPlayableRadiobutton)).Size = ((System.Drawing.Size)(resources.GetObject("_PCPlayableRadiobutton.Size")));
			this._PCPlayableRadiobutton.TabIndex = 1;
			((System.Windows.Forms.Control)(this._PCPlayableRadiobutton)).Text = resources.GetString("_PCPlayableRadiobutton.Text");
			((System.Windows.Forms.RadioButton)(this._PCPlayableRadiobutton)).CheckedChanged += new System.EventHandler(this._PCPlayableRadiobutton_CheckedChanged);
			// 
			// _VideoRadiobutton
			// 
			((System.Windows.Forms.Control)(this._VideoRadiobutton)).Font = ((System.Drawing.Font)(resources.GetObject("_VideoRadiobutton.Font")));
			this._VideoRadiobutton.Image = null;
			((System.Windows.Forms.Control)(this._VideoRadiobutton)).Location = ((System.Drawing.Point)(resources.GetObject("_VideoRadiobutton.Location")));
			((System.Windows.Forms.Control)(this._VideoRadiobutton)).Name = "_VideoRadiobutton";
			((System.Windows.Forms.Control)(this._VideoRadiobutton)).Size = ((System.Drawing.Size)(resources.GetObject("_VideoRadiobutton.Size")));
			this._VideoRadiobutton.TabIndex = 2;
			((System.Windows.Forms.Control)(this._VideoRadiobutton)).Text = resources.GetString("_VideoRadiobutton.Text");
			((System.Windows.Forms.RadioButton)(this._VideoRadiobutton)).CheckedChanged += new System.EventHandler(this._VideoRadiobutton_CheckedChanged);
			// 
			// _DVDRadiobutton
			// 
			((System.Windows.Forms.Control)(this._DVDRadiobutton)).Font = ((System.Drawing.Font)(resources.GetObject("_DVDRadiobutton.Font")));
			this._DVDRadiobutton.Image = null;
			((System.Windows.Forms.Control)(this._DVDRadiobutton)).Location = ((System.Drawing.Point)(resources.GetObject("_DVDRadiobutton.Location")));
			((System.Windows.Forms.Control)(this._DVDRadiobutton)).Name = "_DVDRadiobutton";
			((System.Windows.Forms.Control)(this._DVDRadiobutton)).Size = ((System.Drawing.Size)(resources.GetObject("_DVDRadiobutton.Size")));
			this._DVDRadiobutton.TabIndex = 4;
			((System.Windows.Forms.Control)(this._DVDRadiobutton)).Text = resources.GetString("_DVDRadiobutton.Text");
			((System.Windows.Forms.RadioButton)(this._DVDRadiobutton)).CheckedChanged += new System.EventHandler(this._DVDRadiobutton_CheckedChanged);
			// 
			// _featureLabel
			// 
			this._featureLabel.BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)(this._featureLabel)).Font = ((System.Drawing.Font)(resources.GetObject("_featureLabel.Font")));
			this._featureLabel.Image = null;
			((System.Windows.Forms.Control)(this._featureLabel)).Location = ((System.Drawing.Point)(resources.GetObject("_featureLabel.Location")));
			((System.Windows.Forms.Control)(this._featureLabel)).Name = "_featureLabel";
			((System.Windows.Forms.Control)(this._featureLabel)).Size = ((System.Drawing.Size)(resources.GetObject("_featureLabel.Size")));
			this._featureLabel.TabIndex = 5;
			((System.Windows.Forms.Control)(this._featureLabel)).Text = resources.GetString("_featureLabel.Text");
			// 
			// _OptionButton
			// 
            this._OptionButton.CommandButtonStyle = CommandButtonStyleEnum.Flat;
			((System.Windows.Forms.Button)(this._OptionButton)).DialogResult = System.Windows.Forms.DialogResult.No;
			((System.Windows.Forms.Control)(this._OptionButton)).Font = ((System.Drawing.Font)(resources.GetObject("_OptionButton.Font")));
			((IXVEVO.CUE.Windows.Controls.LimitedL10N.Button)(this._OptionButton)).Image = null;
			((System.Windows.Forms.Control)(this._OptionButton)).Location = ((System.Drawing.Point)(resources.GetObject("_OptionButton.Location")));
			((System.Windows.Forms.Control)(this._OptionButton)).Name = "_OptionButton";
			((System.Windows.Forms.Control)(this._OptionButton)).Size = ((System.Drawing.Size)(resources.GetObject("_OptionButton.Size")));
			((IXVEVO.CUE.Windows.Controls.LimitedL10N.Button)(this._OptionButton)).TabIndex = 3;
			((System.Windows.Forms.Control)(this._OptionButton)).Text = resources.GetString("_OptionButton.Text");
			((System.Windows.Forms.Control)(this._OptionButton)).Click += new System.EventHandler(this._OptionButton_Click);
			// 
			// _PreviewButton
			// 
			((IXVEVO.CUE.Windows.Controls.LimitedL10N.Button)(this._PreviewButton)).Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._PreviewButton.CommandButtonStyle = CommandButtonStyleEnum.Flat;
			((System.Windows.Forms.Button)(this._PreviewButton)).DialogResult = System.Windows.Forms.DialogResult.No;
			((System.Windows.Forms.Control)(this._PreviewButton)).Font = ((System.Drawing.Font)(resources.GetObject("_PreviewButton.Font")));
			((IXVEVO.CUE.Windows.Controls.LimitedL10N.Button)(this._PreviewButton)).Image = null;
			((System.Windows.Forms.Control)(this._PreviewButton)).Location = ((System.Drawing.Point)(resources.GetObject("_PreviewButton.Location")));
			((System.Windows.Forms.Control)(this._PreviewButton)).Name = "_PreviewButton";
			((System.Windows.Forms.Control)(this._PreviewButton)).Size = ((System.Drawing.Size)(resources.GetObject("_PreviewButton.Size")));
			((IXVEVO.CUE.Windows.Controls.LimitedL10N.Button)(this._PreviewButton)).TabIndex = 7;
			((System.Windows.Forms.Control)(this._PreviewButton)).Text = resources.GetString("_PreviewButton.Text");
			((System.Windows.Forms.Control)(this._PreviewButton)).Click += new System.EventHandler(this._PreviewButton_Click);
			// 
			// _Para1Label
			// 
			((System.Windows.Forms.Control)(this._Para1Label)).Font = ((System.Drawing.Font)(resources.GetObject("_Para1Label.Font")));
			this._Para1Label.Image = null;
			((System.Windows.Forms.Control)(this._Para1Label)).Location = ((System.Drawing.Point)(resources.GetObject("_Para1Label.Location")));
			((System.Windows.Forms.Control)(this._Para1Label)).Name = "_Para1Label";
			((System.Windows.Forms.Control)(this._Para1Label)).Size = ((System.Drawing.Size)(resources.GetObject("_Para1Label.Size")));
			this._Para1Label.TabIndex = 8;
			((System.Windows.Forms.Control)(this._Para1Label)).Text = resources.GetString("_Para1Label.Text");
			// 
			// _Para2Label
			// 
			((System.Windows.Forms.Control)(this._Para2Label)).Font = ((System.Drawing.Font)(resources.GetObject("_Para2Label.Font")));
			this._Para2Label.Image = null;
			((System.Windows.Forms.Control)(this._Para2Label)).Location = ((System.Drawing.Point)(resources.GetObject("_Para2Label.Location")));
			((System.Windows.Forms.Control)(this._Para2Label)).Name = "_Para2Label";
			((System.Windows.Forms.Control)(this._Para2Label)).Size = ((System.Drawing.Size)(resources.GetObject("_Para2Label.Size")));
			this._Para2Label.TabIndex = 9;
			((System.Windows.Forms.Control)(this._Para2Label)).Text = resources.GetString("_Para2Label.Text");
			// 
			// _Para3Label
			// 
			((System.Windows.Forms.Control)(this._Para3Label)).Font = ((System.Drawing.Font)(resources.GetObject("_Para3Label.Font")));
			this._Para3Label.Image = null;
			((System.Windows.Forms.Control)(this._Para3Label)).Location = ((System.Drawing.Point)(resources.GetObject("_Para3Label.Location")));
			((System.Windows.Forms.Control)(this._Para3Label)).Name = "_Para3Label";
			((System.Windows.Forms.Control)(this._Para3Label)).Size = ((System.Drawing.Size)(resources.GetObject("_Para3Label.Size")));
			this._Para3Label.TabIndex = 10;
			((System.Windows.Forms.Control)(this._Para3Label)).Text = resources.GetString("_Para3Label.Text");
			// 
			// Format
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this._Para3Label);
			this.Controls.Add(this._Para2Label);
			this.Controls.Add(this._Para1Label);
			this.Controls.Add(this._PreviewButton);
			this.Controls.Add(this._OptionButton);
			this.Controls.Add(this._featureLabel);
			this.Controls.Add(this._VideoRadiobutton);
			this.Controls.Add(this._PCPlayableRadiobutton);
			this.Controls.Add(this._DVDRadiobutton);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "Format";
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.Format_Layout);
			this.ResumeLayout(false);
		}
		#endregion

		void IWorkareaUI.Deactivate()
		{
		}

		void IWorkareaUI.Activate()
		{
			// Setting Checked here raises the CheckedChanged handlers, which may change the
			// project's Transition and NeedSave. For an unlisted format no button is checked by
			// this method.
			switch (_SlideShowPrjPreferences.SlideShowType)
			{
				case SlideShowProject.SlideShowFormat.CD:
					_PCPlayableRadiobutton.Checked = true;
					break;
				case SlideShowProject.SlideShowFormat.VCD:
					_VideoRadiobutton.Checked = true;
					_SlideShowPrjPreferences.SetDefaultTVFormat();
					break;
				case SlideShowProject.SlideShowFormat.DVD:
					_DVDRadiobutton.Checked = true;
					_SlideShowPrjPreferences.SetDefaultTVFormat();
					break;
				default :
					break;
			}
		}

		/// <summary>
		/// Returns false only when a registration dialog ends with a result other than OK. Every
		/// other path calls InitializeASWrapper and returns true. WriterAvailable is cleared first,
		/// and this method sets it true only in the final branch.
		/// </summary>
		public bool PromptForRegistration()
		{
            this._SlideShowPrjPreferences.CloseProject("");
			this._SlideShowPrjPreferences.WriterAvailable = false;
			if (_VideoRadiobutton.Checked && (!_SlideShowPrjPreferences.VCDRegistered))
			{
				if (_SlideShowPrjPreferences.CheckforWriter(0))
				{
					using(VCDRegPromptDialog _RegPromptDlg = new VCDRegPromptDialog())
					{
						_RegPromptDlg.SlideShowProject = this._SlideShowPrjPreferences;
						if (_RegPromptDlg.ShowDialog(this) == DialogResult.OK)
						{
							this._SlideShowPrjPreferences.InitializeASWrapper();
							return true ;
						}
						else
						{
							return false ;
						}
					}
				}
				else
				{
					// With no writer found the user is warned but the step still succeeds, and
					// WriterAvailable stays false as far as this method is concerned.
					MessageDialog.Show(GalleryAccess.GalleryMainWindow,MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.NoWriteDevice), _GenericTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this._SlideShowPrjPreferences.InitializeASWrapper();
					return true ;
				}
			}
			else if (_DVDRadiobutton.Checked && (!_SlideShowPrjPreferences.DVDRegistered))
			{
				// The DVD branch passes 1 to CheckforWriter where the video branch passes 0;
				// otherwise the two branches match.
				if (_SlideShowPrjPreferences.CheckforWriter(1))
				{
					using(DVDRegPromptDialog _RegPromptDlg = new DVDRegPromptDialog())
					{
						_RegPromptDlg.SlideShowProject = this._SlideShowPrjPreferences;
						if (_RegPromptDlg.ShowDialog(this) == DialogResult.OK)
						{
							this._SlideShowPrjPreferences.InitializeASWrapper();
							return true ;
						}
						else
						{
							return false ;
						}
					}
				}
				else
				{
				MessageDialog.Show(GalleryAccess.GalleryMainWindow,MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.NoWriteDevice), _GenericTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this._SlideShowPrjPreferences.InitializeASWrapper();
				return true ;
				}
			}
			else
			{
				this._SlideShowPrjPreferences.WriterAvailable = true;
				this._SlideShowPrjPreferences.InitializeASWrapper();
				return true ;
			}
		}

		public void PrepareToLeave(int nextStep)
			// for new-flavored workareas, this is how the step tells us where the user wants to go next
		{
			// Any value other than -1 saves the radio selection into the project; -1 leaves the
			// project unchanged.
			if (nextStep != -1)
			{
				SavePreferenceValues();
			}
		}

		/// <summary>
		/// If no radio button is checked nothing is written. When TitleScreenName is false,
		/// ProjectName is replaced with the localized default name for the chosen format.
		/// </summary>
		private void SavePreferenceValues()
		{
			if (_PCPlayableRadiobutton.Checked)
			{
				_SlideShowPrjPreferences.SlideShowType = SlideShowProject.SlideShowFormat.CD;
				if(!_SlideShowPrjPreferences.TitleScreenName)
					_SlideShowPrjPreferences.ProjectName = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.PC_Slide_Show);
			}
			else if (_VideoRadiobutton.Checked)
			{
				_SlideShowPrjPreferences.SlideShowType = SlideShowProject.SlideShowFormat.VCD;
				if(!_SlideShowPrjPreferences.TitleScreenName)
					_SlideShowPrjPreferences.ProjectName = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.VCD);
			}
			else if (_DVDRadiobutton.Checked)
			{
				_SlideShowPrjPreferences.SlideShowType = SlideShowProject.SlideShowFormat.DVD;
				if(!_SlideShowPrjPreferences.TitleScreenName)
					_SlideShowPrjPreferences.ProjectName = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.DVD);
			}
		}

		private void _PreviewButton_Click(object sender, System.EventArgs e)
		{
			// Saves first so the preview uses the current selection and not the last saved one.
			SavePreferenceValues();
			_SlideShowPrjPreferences.ShowMFCPreview();
		}

		/// <summary>
		/// Runs when the video button is checked and also when it is unchecked, so either change
		/// sets Transition to None.
		/// </summary>
		private void _VideoRadiobutton_CheckedChanged(object sender, System.EventArgs e)
		{
			_OptionButton.Enabled = true;
			_SlideShowPrjPreferences.Transition = SlideShowProject.TransitionsType.None;
		}

		private void _OptionButton_Click(object sender, System.EventArgs e)
		{
			using(VideoModeDialog _VideoModeDlg = new VideoModeDialog(this._SlideShowPrjPreferences))
			{
				// The video mode is read back whatever the dialog returns, so closing it by any
				// means still stores the dialog's current VideoMode.
				_VideoModeDlg.ShowDialog();
				_SlideShowPrjPreferences.VCDFormatType = _VideoModeDlg.VideoMode;
			}
		}

		private void _PCPlayableRadiobutton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only checking this button restores the project's stored transition and marks it for
			// saving; unchecking it just re-enables the options button.
			if (_PCPlayableRadiobutton.Checked)
			{
				_OptionButton.Enabled = false;
				this._SlideShowPrjPreferences.Transition = this._SlideShowPrjPreferences.TransitionValue;
				this._SlideShowPrjPreferences.NeedSave = true ;
			}
			else
			{
				_OptionButton.Enabled = true;
			}
		}

		private void _DVDRadiobutton_CheckedChanged(object sender, System.EventArgs e)
		{
			_OptionButton.Enabled = true;
			// Like the video handler, this runs on both check and uncheck, each time restoring
			// TransitionValue and setting NeedSave.
			this._SlideShowPrjPreferences.Transition = this._SlideShowPrjPreferences.TransitionValue;
			this._SlideShowPrjPreferences.NeedSave = true ;
		}

		private void Format_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{		
			// Runs on every layout pass of this control, not only the first one.
			this._SlideShowPrjPreferences.StepSelect = true;
		}


        #endregion
    }
}
