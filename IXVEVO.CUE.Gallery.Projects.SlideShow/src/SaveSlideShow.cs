/*
 * A save step for a slide-show project, built on SaveControl, that edits the name and location
 * stored in a shared SlideShowProject. The constructor makes sure a default folder exists under
 * the user's Personal folder, and sends an empty or temp-folder location there. ActivateUI hides
 * the image-save options, gives a blank name a default that depends on the format, fills both
 * boxes and sets the active flag; DeactivateUI clears that flag. Any text edit marks the project
 * as needing a save. PrepareToLeave and the preview button both copy the trimmed box texts back
 * into the project.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Gallery.Controls;

namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
	public class SaveSlideShow : SaveControl
	{
		#region constructors

		/// <summary>
		/// Settings are written straight onto the passed project, so later steps see the location
		/// and name chosen here.
		/// </summary>
		public SaveSlideShow(SlideShowProject _SlideShowPrj)
		{
			_SlideShowPrjPreferences = _SlideShowPrj;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            
            _ToolTip.SetToolTip(_PreviewButton, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.PreviewButtonToolTipText));

			// calculate the default directory
			string _MyImagesPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			// Example: with Personal at D:\Docs and DefaultProjDir "Shows", the default folder is
			// D:\Docs\Shows.
			string _DefaultSlideShowDir = _MyImagesPath + "\\" + _SlideShowPrjPreferences.DefaultProjDir;
			if (Directory.Exists(_DefaultSlideShowDir) == false)
			{
				Directory.CreateDirectory(_DefaultSlideShowDir);
			}

			if (_SlideShowPrjPreferences.ProjectLocation.ToString() == String.Empty)
			{	
				_SlideShowPrjPreferences.ProjectLocation = _DefaultSlideShowDir;	
			}
			// if empty or the same as temp dir
			string _ProjectDir = Path.GetFullPath(_SlideShowPrjPreferences.ProjectLocation);
			// GetTempPath ends with a separator, and GetDirectoryName removes it, so a temp path
			// of D:\Temp\ compares as D:\Temp against the full project path.
			if (_ProjectDir == Path.GetDirectoryName(Path.GetTempPath()))
			{	
				_SlideShowPrjPreferences.ProjectLocation = _DefaultSlideShowDir;	
			}

			if (_SlideShowPrjPreferences.ProjectName != String.Empty)
			{
				_ProjectNameTextBox.Text = _SlideShowPrjPreferences.ProjectName;
			}
		}	

		#endregion constructors

		//public methods
		public void CleanUp()
		{
		}

		#region Windows Desinger support methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
				_ToolTip.Dispose();
			}
			base.Dispose( disposing );
		}

		protected override void ActivateUI()
		{
			// Long translated captions widen the button to 8 pixels per character at height 21; a
			// 14-character caption gives 112 by 21, while 10 or fewer keep the designer size.
			if (_PreviewButton.Text.Length > 10) // i18n issue (greek, german, russian?)
			{
			_PreviewButton.Size = new Size((8 * _PreviewButton.Text.Length) , 21);
			}

			bool _DefaultNameSelected = false;

			//Hide these save options
			_SaveAsImageRadioButton.Visible = false;
			_SaveAsImageRadioButton.Visible = false;
			_ImageQualityTrackBar.Visible = false;
			_ImageTypeComboBox.Visible = false;
			_SmallerFileLabel.Visible = false;
			_LargerFileLabel.Visible = false;
			_LowerQualityLabel.Visible = false;
			_HigherQualityLabel.Visible = false;

			// A name made only of whitespace counts as blank, just like null, and gets the
			// default.
			if (_SlideShowPrjPreferences.ProjectName != null)
			{
				if (_SlideShowPrjPreferences.ProjectName.Trim() != string.Empty)
				{
					// use the name of the file if it exists
					_ProjectNameTextBox.Text = _SlideShowPrjPreferences.ProjectName;
				}
				else
				{
					_DefaultNameSelected = true;
				}
			}
			else
			{
				_DefaultNameSelected = true;
			}

			// A null or blank name gets a default that matches the slide-show format, shown in the
			// name box so that leaving the step keeps it. Any other format leaves the name as it is.
			if (_DefaultNameSelected)
			{
				// only set the default name if the user didn't choose one
				if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.CD)
				{
					_SlideShowPrjPreferences.ProjectName = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.PC_Slide_Show);
				}
				else if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.VCD)
				{
					_SlideShowPrjPreferences.ProjectName = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.VCD);
				}
				else if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.DVD)
				{
					_SlideShowPrjPreferences.ProjectName = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.DVD);
				}
				_ProjectNameTextBox.Text = _SlideShowPrjPreferences.ProjectName;
			}

			// The location box is read-only, so only this code and the base control fill it.
			if (_SlideShowPrjPreferences.ProjectLocation != string.Empty)
			{
				_ProjectLocationTextBox.Text = _SlideShowPrjPreferences.ProjectLocation.ToString();
			}
			
			_IsActive = true;
		}

		protected override void DeactivateUI()
		{
			_IsActive = false;
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false)]
		public bool IsActive
		{
			get
			{
				return _IsActive;
			}
		}


		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SaveSlideShow));
			this._PreviewButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			this.SuspendLayout();
			// 
			// _ProjectNameLabel
			// 
			this._ProjectNameLabel.Font = ((System.Drawing.Font)(resources.GetObject("_ProjectNameLabel.Font")));
			this._ProjectNameLabel.Location = ((System.Drawing.Point)(resources.GetObject("_ProjectNameLabel.Location")));
			this._ProjectNameLabel.Name = "_ProjectNameLabel";
			this._ProjectNameLabel.Size = ((System.Drawing.Size)(resources.GetObject("_ProjectNameLabel.Size")));
			this._ProjectNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _ProjectLocationLabel
			// 
			this._ProjectLocationLabel.Location = ((System.Drawing.Point)(resources.GetObject("_ProjectLocationLabel.Location")));
			this._ProjectLocationLabel.Name = "_ProjectLocationLabel";
			this._ProjectLocationLabel.Size = ((System.Drawing.Size)(resources.GetObject("_ProjectLocationLabel.Size")));
			this._ProjectLocationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _QualityLabel
			// 
			this._QualityLabel.Location = ((System.Drawing.Point)(resources.GetObject("_QualityLabel.Location")));
			this._QualityLabel.Name = "_QualityLabel";
			this._QualityLabel.Size = ((System.Drawing.Size)(resources.GetObject("_QualityLabel.Size")));
			// 
			// _ProjectNameTextBox
			// 
			this._ProjectNameTextBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left);
			this._ProjectNameTextBox.Location = ((System.Drawing.Point)(resources.GetObject("_ProjectNameTextBox.Location")));
			this._ProjectNameTextBox.MaxLength = 255;
			this._ProjectNameTextBox.Name = "_ProjectNameTextBox";
			this._ProjectNameTextBox.Size = ((System.Drawing.Size)(resources.GetObject("_ProjectNameTextBox.Size")));
			this._ProjectNameTextBox.TextChanged += new System.EventHandler(this._ProjectNameTextBox_TextChanged);
			// 
			// _ProjectLocationTextBox
			// 
			this._ProjectLocationTextBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left);
			this._ProjectLocationTextBox.Location = ((System.Drawing.Point)(resources.GetObject("_ProjectLocationTextBox.Location")));
			this._ProjectLocationTextBox.MaxLength = 50;
			this._ProjectLocationTextBox.Name = "_ProjectLocationTextBox";
			this._ProjectLocationTextBox.ReadOnly = true;
			this._ProjectLocationTextBox.Size = ((System.Drawing.Size)(resources.GetObject("_ProjectLocationTextBox.Size")));
			this._ProjectLocationTextBox.TextChanged += new System.EventHandler(this._ProjectLocationTextBox_TextChanged);
			// 
			// _SaveAsProjectRadioButton
			// 
			this._SaveAsProjectRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("_SaveAsProjectRadioButton.Location")));
			this._SaveAsProjectRadioButton.Name = "_SaveAsProjectRadioButton";
			this._SaveAsProjectRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("_SaveAsProjectRadioButton.Size")));
			this._SaveAsProjectRadioButton.Visible = false;
			// 
			// _SaveAsImageRadioButton
			// 
			this._SaveAsImageRadioButton.Location = ((System.Drawing.Point)(resources.GetObject("_SaveAsImageRadioButton.Location")));
			this._SaveAsImageRadioButton.Name = "_SaveAsImageRadioButton";
			this._SaveAsImageRadioButton.Size = ((System.Drawing.Size)(resources.GetObject("_SaveAsImageRadioButton.Size")));
			this._SaveAsImageRadioButton.Visible = false;
			// 
			// _ImageTypeComboBox
			// 
			this._ImageTypeComboBox.Location = ((System.Drawing.Point)(resources.GetObject("_ImageTypeComboBox.Location")));
			this._ImageTypeComboBox.Name = "_ImageTypeComboBox";
			this._ImageTypeComboBox.Size = ((System.Drawing.Size)(resources.GetObject("_ImageTypeComboBox.Size")));
			this._ImageTypeComboBox.Visible = false;
			// 
			// _BrowseButton
			// 
			this._BrowseButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left);
			this._BrowseButton.Location = ((System.Drawing.Point)(resources.GetObject("_BrowseButton.Location")));
			this._BrowseButton.Name = "_BrowseButton";
			// 
			// _SaveButton
			// 
			this._SaveButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this._SaveButton.Location = ((System.Drawing.Point)(resources.GetObject("_SaveButton.Location")));
			this._SaveButton.Name = "_SaveButton";
			// 
			// _ImageQualityTrackBar
			// 
			this._ImageQualityTrackBar.Location = ((System.Drawing.Point)(resources.GetObject("_ImageQualityTrackBar.Location")));
			this._ImageQualityTrackBar.Name = "_ImageQualityTrackBar";
			this._ImageQualityTrackBar.Size = ((System.Drawing.Size)(resources.GetObject("_ImageQualityTrackBar.Size")));
			// 
			// _SmallerFileLabel
			// 
			this._SmallerFileLabel.Location = ((System.Drawing.Point)(resources.GetObject("_SmallerFileLabel.Location")));
			this._SmallerFileLabel.Name = "_SmallerFileLabel";
			this._SmallerFileLabel.Size = ((System.Drawing.Size)(resources.GetObject("_SmallerFileLabel.Size")));
			// 
			// _LargerFileLabel
			// 
			this._LargerFileLabel.Location = ((System.Drawing.Point)(resources.GetObject("_LargerFileLabel.Location")));
			this._LargerFileLabel.Name = "_LargerFileLabel";
			this._LargerFileLabel.Size = ((System.Drawing.Size)(resources.GetObject("_LargerFileLabel.Size")));
			// 
			// _LowerQualityLabel
			// 
			this._LowerQualityLabel.Location = ((System.Drawing.Point)(resources.GetObject("_LowerQualityLabel.Location")));
			this._LowerQualityLabel.Name = "_LowerQualityLabel";
			this._LowerQualityLabel.Size = ((System.Drawing.Size)(resources.GetObject("_LowerQualityLabel.Size")));
			// 
			// _HigherQualityLabel
			// 
			this._HigherQualityLabel.Location = ((System.Drawing.Point)(resources.GetObject("_HigherQualityLabel.Location")));
			this._HigherQualityLabel.Name = "_HigherQualityLabel";
			this._HigherQualityLabel.Size = ((System.Drawing.Size)(resources.GetObject("_HigherQualityLabel.Size")));
			// 
			// _PreviewButton
			// 
			this._PreviewButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this._PreviewButton.CommandButtonStyle = default(IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum);
			this._PreviewButton.DialogResult = System.Windows.Forms.DialogResult.No;
			this._PreviewButton.Font = ((System.Drawing.Font)(resources.GetObject("_PreviewButton.Font")));
			this._PreviewButton.Image = null;
			this._PreviewButton.Location = ((System.Drawing.Point)(resources.GetObject("_PreviewButton.Location")));
			this._PreviewButton.Name = "_PreviewButton";
			this._PreviewButton.Size = ((System.Drawing.Size)(resources.GetObject("_PreviewButton.Size")));
			this._PreviewButton.TabIndex = 15;
			this._PreviewButton.Text = resources.GetString("_PreviewButton.Text");
			this._PreviewButton.Click += new System.EventHandler(this._PreviewButton_Click);
			// 
			// SaveSlideShow
			// 
			this.Controls.Add(this._PreviewButton);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "SaveSlideShow";
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Controls.SetChildIndex(this._SaveAsProjectRadioButton, 0);
			this.Controls.SetChildIndex(this._SaveAsImageRadioButton, 0);
			this.Controls.SetChildIndex(this._ImageTypeComboBox, 0);
			this.Controls.SetChildIndex(this._QualityLabel, 0);
			this.Controls.SetChildIndex(this._ImageQualityTrackBar, 0);
			this.Controls.SetChildIndex(this._SmallerFileLabel, 0);
			this.Controls.SetChildIndex(this._LargerFileLabel, 0);
			this.Controls.SetChildIndex(this._LowerQualityLabel, 0);
			this.Controls.SetChildIndex(this._HigherQualityLabel, 0);
			this.Controls.SetChildIndex(this._BrowseButton, 0);
			this.Controls.SetChildIndex(this._SaveButton, 0);
			this.Controls.SetChildIndex(this._ProjectLocationLabel, 0);
			this.Controls.SetChildIndex(this._ProjectLocationTextBox, 0);
			this.Controls.SetChildIndex(this._ProjectNameLabel, 0);
			this.Controls.SetChildIndex(this._ProjectNameTextBox, 0);
			this.Controls.SetChildIndex(this._PreviewButton, 0);
			this.ResumeLayout(false);

		}
		#endregion		
		#endregion Windows Desinger support methods

		protected override void OnLoad(EventArgs e)
		{
			// setup our default down here so that control designer can work
			// with this class
			if (!DesignMode)
			{
				SkinControl();
			}
			base.OnLoad( e );
		}

		private void SkinControl()
		{
			if (!DesignMode)
			{
				// retrieve the suggested colors
				System.Drawing.Color suggestedColor1;
				System.Drawing.Color suggestedColor2;
				// The first suggested colour becomes the background and the second the text
				// colour.
				Skin.GetApplicationColors( out suggestedColor1 , out suggestedColor2  );
				this.BackColor = suggestedColor1; 
				this.ForeColor = suggestedColor2;
			}
		}
		#region overrides
		/// <summary>
		/// nextStep is not used; every step change saves the current box texts.
		/// </summary>
		public void PrepareToLeave(int nextStep)
		{
			SavePreferenceValues();	
		}
		#endregion overrides

		#region event handlers
		/// <summary>
		/// Handlers are wired in InitializeComponent, so text set from code in the constructor or
		/// ActivateUI also marks the project as needing a save.
		/// </summary>
		private void _ProjectLocationTextBox_TextChanged(object sender, EventArgs e)
		{
			_SlideShowPrjPreferences.NeedSave = true;
		}
		
		private void _ProjectNameTextBox_TextChanged(object sender, EventArgs e)
		{
			_SlideShowPrjPreferences.NeedSave = true;
		}
		#endregion event handlers

		#region variables
		private CommandButton _PreviewButton;
		#endregion variables

		#region fields
		private System.ComponentModel.IContainer components = null;
        private bool _IsActive = false;
		private SlideShowProject _SlideShowPrjPreferences = null;
        /// <summary>
        /// Disposed in Dispose; it holds the preview button's localised hint, which is set in the
        /// constructor.
        /// </summary>
        private ToolTip _ToolTip = new ToolTip();

		#endregion fields

		#region private methods
		/// <summary>
		/// The box texts are saved first so that the preview shows the name and location as
		/// currently typed.
		/// </summary>
		private void _PreviewButton_Click(object sender, EventArgs e)
		{
			SavePreferenceValues();
			_SlideShowPrjPreferences.ShowMFCPreview();
		}

		/// <summary>
		/// Trimming turns an all-space name into an empty one, which ActivateUI replaces with a
		/// default the next time the step opens.
		/// </summary>
		private void SavePreferenceValues()
		{
			_SlideShowPrjPreferences.ProjectName = _ProjectNameTextBox.Text.Trim();
			_SlideShowPrjPreferences.ProjectLocation = _ProjectLocationTextBox.Text.Trim();
		}
		#endregion private methods
	}
}
