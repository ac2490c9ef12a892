/*
 * Shows a read-only summary of a slideshow project's settings and estimated disc size, and starts
 * a preview or a burn to disc. The workspace manager calls Activate, which fills each data label
 * from the SlideShowProject, then counts images, measures disc size, looks up the writer drive,
 * subscribes to BurnComplete and lays the rows out through SummaryScreen. Deactivate removes that
 * subscription. Summary_Resize resets column widths, calls SummaryScreen again and places the
 * buttons. Disc size comes either from the size of a temp folder (CD) or from the wrapper's
 * estimate (VCD/DVD). The results go into BurnFolderSize, the static keepsize and
 * _DiscSizeDataLabel. Outside code can set discsizeEnable and RemoveAllimage to request a
 * recalculation, which Summary_Layout and imageCount carry out.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using ASWRAPPERLib;
using IXVEVO.CUE.Utilities.Drawing;
using IXVEVO.CUE.Utilities.Diagnostics;
using IXVEVO.CUE.Utilities.WindowsForms;
using IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Gallery;
using IXVEVO.CUE.Windows;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using Label = IXVEVO.CUE.Windows.Controls.LimitedL10N.Label;
using OneVoice = IXVEVO.CUE.Windows.Controls.OneVoice;


namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
  /// <summary>
  /// Used to show a summary of the slideshow settings.
  /// Also used to burn the slideshow to a disc when the user is done setting up the slideshow
  /// </summary>
	public class Summary : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl, IWorkareaUI
  {
		private static HPDebug _HPDebug = HPDebug.GetInstance();	
		private OneVoice.CommandButton _PreviewButton;

		private OneVoice.CommandButton _CancelButton;

		private OneVoice.CommandButton _StartBurnButton;

		private Label _TransitionsLabel;

		private System.ComponentModel.IContainer components = null;
		private Label _TitlePageLabel;
		private Label _TransitionsSpeedLabel;
		private Label _MusicLabel;
		private Label _ImagesLabel;
		private Label _OuputFormatLabel;
		private Label _DriveLabel;
		private Label _SaveLabel;
		private Label _DiscSizeLabel;
		private Label _CaptionsLabel;

		/// <summary>
		/// To hold the SliseShowproject object, to access the project preferences and methods
		/// </summary>
		SlideShowProject _SlideShowPrjPreferences = null;

    /// <summary>
    /// Not added to the components container, so Dispose releases it explicitly.
    /// </summary>
    private ToolTip _ToolTip = new ToolTip();

    private Label _TransitionsDataLabel;
    private Label _TransitionsSpeedDataLabel;
    private Label _TitlePageDataLabel;
    private Label _MusicDataLabel;
    private Label _CaptionsDataLabel;
    private Label _ImagesDataLabel;
    private Label _OuputFormatDataLabel;
    private Label _DriveDataLabel;
    private Label _SaveDataLabel;
    private Label _DiscSizeDataLabel;

    /// <summary>
    /// Localized caption for the warning shown when too few images are selected for a burn.
    /// </summary>
    private string _GenericTitle = string.Empty;
    private Label _TransitionSpeedSuffixLabel;
    /// <summary>
    /// Boolean to check the slide show option selected(true-Disk size selected,false-other options selected)
    /// </summary>
    public bool discsizeEnable = false;

    /// <summary>
    /// Static, so every Summary instance shares it. For CD it holds the last size in fractional MB;
    /// for VCD/DVD it holds the wrapper estimate. It is reset to 0 when there are no images or all
    /// images were removed.
    /// </summary>
    public static double keepsize = 0;
    /// <summary>
    /// Static out-target for EstimateSize. When a call skips estimation, DiscSize reuses whatever
    /// value the previous call left here.
    /// </summary>
    static int _VCDFolderSize = 0;
    /// <summary>
    /// When true, the next imageCount call recalculates disc size without building content, clears
    /// keepsize and then clears this flag.
    /// </summary>
    public bool RemoveAllimage = false;
	bool createContent = false;

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="_SlideShowPrj">Project object</param>
		public Summary(SlideShowProject _SlideShowPrj)
      {
				// Stored before InitializeComponent because the Resize and Layout handlers wired
				// there read the project when they run.
				_SlideShowPrjPreferences = _SlideShowPrj;
        InitializeComponent();

        //strings that are already localized 
        _GenericTitle = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.GenericTitle);
      
        //for tooltip
        _ToolTip.SetToolTip(this._PreviewButton, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.PreviewButtonToolTipText));
        // Only Preview and Start Burn get tooltips; the Cancel button is created hidden.
        _ToolTip.SetToolTip(this._StartBurnButton, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.StartBurnButtonToolTipText));
      }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed children and the tooltip are released only on an explicit Dispose, not from
			// the finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				_ToolTip.Dispose();
			}
			base.Dispose( disposing );
		}
	
    /// <summary>
    /// To set the look and feel of the control
    /// </summary>
    /// <param name="e">Event args</param>
		protected override void OnLoad(System.EventArgs e)
		{
      // Skinning is skipped in the designer. It runs before base.OnLoad, so Load subscribers
      // already see the skin colors.
      if (!DesignMode)
      {
        SkinControl();
      }
			base.OnLoad(e);
		}

    /// <summary>
    /// Skinning function to skin the control
    /// </summary>
    private void SkinControl()
    {
      // Repeats the design-mode guard so the method behaves the same if called from somewhere
      // other than OnLoad.
      if (!DesignMode)
      {
        Color applicationBackColor;
        Color applicationForeColor;
        // The skin palette replaces the White BackColor set in InitializeComponent.
        Skin.GetApplicationColors(out applicationBackColor, out applicationForeColor);
        this.BackColor = applicationBackColor;
        this.ForeColor = applicationForeColor;
      }
    }

    #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Summary));
			_TransitionsLabel = new Label();
			_PreviewButton = new OneVoice.CommandButton();
			_CancelButton = new OneVoice.CommandButton();
			_TitlePageLabel = new Label();
			_StartBurnButton = new OneVoice.CommandButton();
			_TransitionsSpeedLabel = new Label();
			_MusicLabel = new Label();
			_ImagesLabel = new Label();
			_OuputFormatLabel = new Label();
			_DriveLabel = new Label();
			_SaveLabel = new Label();
			_DiscSizeLabel = new Label();
			_TransitionsDataLabel = new Label();
			_TransitionsSpeedDataLabel = new Label();
			_TitlePageDataLabel = new Label();
			_MusicDataLabel = new Label();
			_CaptionsDataLabel = new Label();
			_ImagesDataLabel = new Label();
			_OuputFormatDataLabel = new Label();
			_DriveDataLabel = new Label();
			_SaveDataLabel = new Label();
			_DiscSizeDataLabel = new Label();
			_TransitionSpeedSuffixLabel = new Label();
			_CaptionsLabel = new Label();
			this.SuspendLayout();
			// 
			// _TransitionsLabel
			// 
			this._TransitionsLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TransitionsLabel.Font")));
			this._TransitionsLabel.Image = null;
			this._TransitionsLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TransitionsLabel.Location")));
			_TransitionsLabel.Name = "_TransitionsLabel";
			this._TransitionsLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TransitionsLabel.Size")));
			this._TransitionsLabel.TabIndex = 25;
			this._TransitionsLabel.Text = resources.GetString("_TransitionsLabel.Text");
			this._TransitionsLabel.Visible = false;
			// 
			// _PreviewButton
			// 
			
			this._PreviewButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._PreviewButton.CommandButtonStyle = default(IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum);
			this._PreviewButton.DialogResult = System.Windows.Forms.DialogResult.No;
			this._PreviewButton.Font = ((System.Drawing.Font)(resources.GetObject("_PreviewButton.Font")));
			this._PreviewButton.Image = null;
			this._PreviewButton.Location = ((System.Drawing.Point)(resources.GetObject("_PreviewButton.Location")));
			this._PreviewButton.Name = "_PreviewButton";
			this._PreviewButton.Size = ((System.Drawing.Size)(resources.GetObject("_PreviewButton.Size")));
			this._PreviewButton.TabIndex = 28;
			this._PreviewButton.Text = resources.GetString("_PreviewButton.Text");
			this._PreviewButton.Click += new System.EventHandler(this._PreviewButton_Click);
			// 
			// _CancelButton
			// 
			
			this._CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._CancelButton.CommandButtonStyle = default(IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum);
			this._CancelButton.DialogResult = System.Windows.Forms.DialogResult.No;
			this._CancelButton.Font = ((System.Drawing.Font)(resources.GetObject("_CancelButton.Font")));
			this._CancelButton.Image = null;
			this._CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("_CancelButton.Location")));
			this._CancelButton.Name = "_CancelButton";
			this._CancelButton.Size = ((System.Drawing.Size)(resources.GetObject("_CancelButton.Size")));
			this._CancelButton.TabIndex = 27;
			this._CancelButton.Text = resources.GetString("_CancelButton.Text");
			this._CancelButton.Visible = false;
			this._CancelButton.Click += new System.EventHandler(this._CancelButton_Click);
			// 
			// _TitlePageLabel
			// 
			this._TitlePageLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TitlePageLabel.Font")));
			this._TitlePageLabel.Image = null;
			this._TitlePageLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TitlePageLabel.Location")));
			_TitlePageLabel.Name = "_TitlePageLabel";
			this._TitlePageLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TitlePageLabel.Size")));
			this._TitlePageLabel.TabIndex = 25;
			this._TitlePageLabel.Text = resources.GetString("_TitlePageLabel.Text");
			// 
			// _StartBurnButton
			// 
			
			this._StartBurnButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._StartBurnButton.CommandButtonStyle = default(IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum);
			this._StartBurnButton.DialogResult = System.Windows.Forms.DialogResult.No;
			this._StartBurnButton.Font = ((System.Drawing.Font)(resources.GetObject("_StartBurnButton.Font")));
			this._StartBurnButton.Image = null;
			this._StartBurnButton.Location = ((System.Drawing.Point)(resources.GetObject("_StartBurnButton.Location")));
			this._StartBurnButton.Name = "_StartBurnButton";
			this._StartBurnButton.Size = ((System.Drawing.Size)(resources.GetObject("_StartBurnButton.Size")));
			this._StartBurnButton.TabIndex = 29;
			this._StartBurnButton.Text = resources.GetString("_StartBurnButton.Text");
			this._StartBurnButton.Click += new System.EventHandler(this._StartBurnButton_Click);
			// 
			// _TransitionsSpeedLabel
			// 
			this._TransitionsSpeedLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TransitionsSpeedLabel.Font")));
			this._TransitionsSpeedLabel.Image = null;
			this._TransitionsSpeedLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TransitionsSpeedLabel.Location")));
			_TransitionsSpeedLabel.Name = "_TransitionsSpeedLabel";
			this._TransitionsSpeedLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TransitionsSpeedLabel.Size")));
			this._TransitionsSpeedLabel.TabIndex = 25;
			this._TransitionsSpeedLabel.Text = resources.GetString("_TransitionsSpeedLabel.Text");
			// 
			// _MusicLabel
			// 
			this._MusicLabel.Font = ((System.Drawing.Font)(resources.GetObject("_MusicLabel.Font")));
			this._MusicLabel.Image = null;
			this._MusicLabel.Location = ((System.Drawing.Point)(resources.GetObject("_MusicLabel.Location")));
			_MusicLabel.Name = "_MusicLabel";
			this._MusicLabel.Size = ((System.Drawing.Size)(resources.GetObject("_MusicLabel.Size")));
			this._MusicLabel.TabIndex = 25;
			this._MusicLabel.Text = resources.GetString("_MusicLabel.Text");
			// 
			// _ImagesLabel
			// 
			this._ImagesLabel.Font = ((System.Drawing.Font)(resources.GetObject("_ImagesLabel.Font")));
			this._ImagesLabel.Image = null;
			this._ImagesLabel.Location = ((System.Drawing.Point)(resources.GetObject("_ImagesLabel.Location")));
			_ImagesLabel.Name = "_ImagesLabel";
			this._ImagesLabel.Size = ((System.Drawing.Size)(resources.GetObject("_ImagesLabel.Size")));
			this._ImagesLabel.TabIndex = 25;
			this._ImagesLabel.Text = resources.GetString("_ImagesLabel.Text");
			// 
			// _OuputFormatLabel
			// 
			this._OuputFormatLabel.Font = ((System.Drawing.Font)(resources.GetObject("_OuputFormatLabel.Font")));
			this._OuputFormatLabel.Image = null;
			this._OuputFormatLabel.Location = ((System.Drawing.Point)(resources.GetObject("_OuputFormatLabel.Location")));
			_OuputFormatLabel.Name = "_OuputFormatLabel";
			this._OuputFormatLabel.Size = ((System.Drawing.Size)(resources.GetObject("_OuputFormatLabel.Size")));
			this._OuputFormatLabel.TabIndex = 25;
			this._OuputFormatLabel.Text = resources.GetString("_OuputFormatLabel.Text");
			// 
			// _DriveLabel
			// 
			this._DriveLabel.Font = ((System.Drawing.Font)(resources.GetObject("_DriveLabel.Font")));
			this._DriveLabel.Image = null;
			this._DriveLabel.Location = ((System.Drawing.Point)(resources.GetObject("_DriveLabel.Location")));
			_DriveLabel.Name = "_DriveLabel";
			this._DriveLabel.Size = ((System.Drawing.Size)(resources.GetObject("_DriveLabel.Size")));
			this._DriveLabel.TabIndex = 25;
			this._DriveLabel.Text = resources.GetString("_DriveLabel.Text");
			// 
			// _SaveLabel
			// 
			this._SaveLabel.Font = ((System.Drawing.Font)(resources.GetObject("_SaveLabel.Font")));
			this._SaveLabel.Image = null;
			this._SaveLabel.Location = ((System.Drawing.Point)(resources.GetObject("_SaveLabel.Location")));
			_SaveLabel.Name = "_SaveLabel";
			this._SaveLabel.Size = ((System.Drawing.Size)(resources.GetObject("_SaveLabel.Size")));
			this._SaveLabel.TabIndex = 25;
			this._SaveLabel.Text = resources.GetString("_SaveLabel.Text");
			// 
			// _DiscSizeLabel
			// 
			this._DiscSizeLabel.Font = ((System.Drawing.Font)(resources.GetObject("_DiscSizeLabel.Font")));
			this._DiscSizeLabel.Image = null;
			this._DiscSizeLabel.Location = ((System.Drawing.Point)(resources.GetObject("_DiscSizeLabel.Location")));
			_DiscSizeLabel.Name = "_DiscSizeLabel";
			this._DiscSizeLabel.Size = ((System.Drawing.Size)(resources.GetObject("_DiscSizeLabel.Size")));
			this._DiscSizeLabel.TabIndex = 25;
			this._DiscSizeLabel.Text = resources.GetString("_DiscSizeLabel.Text");
			// 
			// _TransitionsDataLabel
			// 
			this._TransitionsDataLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
									 | System.Windows.Forms.AnchorStyles.Left)
									 | System.Windows.Forms.AnchorStyles.Right)));
			this._TransitionsDataLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TransitionsDataLabel.Font")));
			this._TransitionsDataLabel.Image = null;
			this._TransitionsDataLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TransitionsDataLabel.Location")));
			_TransitionsDataLabel.Name = "_TransitionsDataLabel";
			this._TransitionsDataLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TransitionsDataLabel.Size")));
			this._TransitionsDataLabel.TabIndex = 25;
			this._TransitionsDataLabel.Text = resources.GetString("_TransitionsDataLabel.Text");
			this._TransitionsDataLabel.Visible = false;
			//
			// _TransitionsSpeedDataLabel
			// 
			this._TransitionsSpeedDataLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TransitionsSpeedDataLabel.Font")));
			this._TransitionsSpeedDataLabel.Image = null;
			this._TransitionsSpeedDataLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TransitionsSpeedDataLabel.Location")));
			this._TransitionsSpeedDataLabel.Name = "_TransitionsSpeedDataLabel";
			this._TransitionsSpeedDataLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TransitionsSpeedDataLabel.Size")));
			this._TransitionsSpeedDataLabel.TabIndex = 25;
			this._TransitionsSpeedDataLabel.Text = resources.GetString("_TransitionsSpeedDataLabel.Text");
			// 
			// _TitlePageDataLabel
			// 
			this._TitlePageDataLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
									 | System.Windows.Forms.AnchorStyles.Left)
									 | System.Windows.Forms.AnchorStyles.Right)));
			this._TitlePageDataLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TitlePageDataLabel.Font")));
			this._TitlePageDataLabel.Image = null;
			this._TitlePageDataLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TitlePageDataLabel.Location")));
			_TitlePageDataLabel.Name = "_TitlePageDataLabel";
			this._TitlePageDataLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TitlePageDataLabel.Size")));
			this._TitlePageDataLabel.TabIndex = 25;
			this._TitlePageDataLabel.Text = resources.GetString("_TitlePageDataLabel.Text");
			// 
			// _MusicDataLabel
			// 
			this._MusicDataLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
									 | System.Windows.Forms.AnchorStyles.Left)
									 | System.Windows.Forms.AnchorStyles.Right)));
			this._MusicDataLabel.Font = ((System.Drawing.Font)(resources.GetObject("_MusicDataLabel.Font")));
			this._MusicDataLabel.Image = null;
			this._MusicDataLabel.Location = ((System.Drawing.Point)(resources.GetObject("_MusicDataLabel.Location")));
			_MusicDataLabel.Name = "_MusicDataLabel";
			this._MusicDataLabel.Size = ((System.Drawing.Size)(resources.GetObject("_MusicDataLabel.Size")));
			this._MusicDataLabel.TabIndex = 25;
			this._MusicDataLabel.Text = resources.GetString("_MusicDataLabel.Text");
			// 
			// _CaptionsDataLabel
			// 
			
			this._CaptionsDataLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
									 | System.Windows.Forms.AnchorStyles.Left)
									 | System.Windows.Forms.AnchorStyles.Right)));
			this._CaptionsDataLabel.Font = ((System.Drawing.Font)(resources.GetObject("_CaptionsDataLabel.Font")));
			this._CaptionsDataLabel.Image = null;
			this._CaptionsDataLabel.Location = ((System.Drawing.Point)(resources.GetObject("_CaptionsDataLabel.Location")));
			_CaptionsDataLabel.Name = "_CaptionsDataLabel";
			this._CaptionsDataLabel.Size = ((System.Drawing.Size)(resources.GetObject("_CaptionsDataLabel.Size")));
			this._CaptionsDataLabel.TabIndex = 25;
			this._CaptionsDataLabel.Text = resources.GetString("_CaptionsDataLabel.Text");
			this._CaptionsDataLabel.Visible = false;
			// 
			// _ImagesDataLabel
			// 
			this._ImagesDataLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
									 | System.Windows.Forms.AnchorStyles.Left)
									 | System.Windows.Forms.AnchorStyles.Right)));
			this._ImagesDataLabel.Font = ((System.Drawing.Font)(resources.GetObject("_ImagesDataLabel.Font")));
			this._ImagesDataLabel.Image = null;
			this._ImagesDataLabel.Location = ((System.Drawing.Point)(resources.GetObject("_ImagesDataLabel.Location")));
			_ImagesDataLabel.Name = "_ImagesDataLabel";
			this._ImagesDataLabel.Size = ((System.Drawing.Size)(resources.GetObject("_ImagesDataLabel.Size")));
			this._ImagesDataLabel.TabIndex = 25;
			this._ImagesDataLabel.Text = resources.GetString("_ImagesDataLabel.Text");
			// 
			// _OuputFormatDataLabel
			// 
			this._OuputFormatDataLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
									 | System.Windows.Forms.AnchorStyles.Left)
									 | System.Windows.Forms.AnchorStyles.Right)));
			this._OuputFormatDataLabel.Font = ((System.Drawing.Font)(resources.GetObject("_OuputFormatDataLabel.Font")));
			this._OuputFormatDataLabel.Image = null;
			this._OuputFormatDataLabel.Location = ((System.Drawing.Point)(resources.GetObject("_OuputFormatDataLabel.Location")));
			_OuputFormatDataLabel.Name = "_OuputFormatDataLabel";
			this._OuputFormatDataLabel.Size = ((System.Drawing.Size)(resources.GetObject("_OuputFormatDataLabel.Size")));
			this._OuputFormatDataLabel.TabIndex = 25;
			this._OuputFormatDataLabel.Text = resources.GetString("_OuputFormatDataLabel.Text");
			// 
			// _DriveDataLabel
			// 
			this._DriveDataLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
									 | System.Windows.Forms.AnchorStyles.Left)
									 | System.Windows.Forms.AnchorStyles.Right)));
			this._DriveDataLabel.Font = ((System.Drawing.Font)(resources.GetObject("_DriveDataLabel.Font")));
			this._DriveDataLabel.Image = null;
			this._DriveDataLabel.Location = ((System.Drawing.Point)(resources.GetObject("_DriveDataLabel.Location")));
			_DriveDataLabel.Name = "_DriveDataLabel";
			this._DriveDataLabel.Size = ((System.Drawing.Size)(resources.GetObject("_DriveDataLabel.Size")));
			this._DriveDataLabel.TabIndex = 25;
			this._DriveDataLabel.Text = resources.GetString("_DriveDataLabel.Text");
			// 
			// _SaveDataLabel
			// 
			this._SaveDataLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
									 | System.Windows.Forms.AnchorStyles.Left)
									 | System.Windows.Forms.AnchorStyles.Right)));
			this._SaveDataLabel.Font = ((System.Drawing.Font)(resources.GetObject("_SaveDataLabel.Font")));
			this._SaveDataLabel.Image = null;
			this._SaveDataLabel.Location = ((System.Drawing.Point)(resources.GetObject("_SaveDataLabel.Location")));
			_SaveDataLabel.Name = "_SaveDataLabel";
			this._SaveDataLabel.Size = ((System.Drawing.Size)(resources.GetObject("_SaveDataLabel.Size")));
			this._SaveDataLabel.TabIndex = 25;
			this._SaveDataLabel.Text = resources.GetString("_SaveDataLabel.Text");
			// 
			// _DiscSizeDataLabel
			// 
			this._DiscSizeDataLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
									 | System.Windows.Forms.AnchorStyles.Left)
									 | System.Windows.Forms.AnchorStyles.Right)));
			this._DiscSizeDataLabel.Font = ((System.Drawing.Font)(resources.GetObject("_DiscSizeDataLabel.Font")));
			this._DiscSizeDataLabel.Image = null;
			this._DiscSizeDataLabel.Location = ((System.Drawing.Point)(resources.GetObject("_DiscSizeDataLabel.Location")));
			_DiscSizeDataLabel.Name = "_DiscSizeDataLabel";
			this._DiscSizeDataLabel.Size = ((System.Drawing.Size)(resources.GetObject("_DiscSizeDataLabel.Size")));
			this._DiscSizeDataLabel.TabIndex = 25;
			this._DiscSizeDataLabel.Text = resources.GetString("_DiscSizeDataLabel.Text");
			// 
			// _TransitionSpeedSuffixLabel
			// 
			this._TransitionSpeedSuffixLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
									 | System.Windows.Forms.AnchorStyles.Left)
									 | System.Windows.Forms.AnchorStyles.Right)));
			this._TransitionSpeedSuffixLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TransitionSpeedSuffixLabel.Font")));
			this._TransitionSpeedSuffixLabel.Image = null;
			this._TransitionSpeedSuffixLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TransitionSpeedSuffixLabel.Location")));
			this._TransitionSpeedSuffixLabel.Name = "_TransitionSpeedSuffixLabel";
			this._TransitionSpeedSuffixLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TransitionSpeedSuffixLabel.Size")));
			this._TransitionSpeedSuffixLabel.TabIndex = 30;
			this._TransitionSpeedSuffixLabel.Text = resources.GetString("_TransitionSpeedSuffixLabel.Text");			
			// 
			// _CaptionsLabel
			// 
			this._CaptionsLabel.Font = ((System.Drawing.Font)(resources.GetObject("_CaptionsLabel.Font")));
			this._CaptionsLabel.Image = null;
			this._CaptionsLabel.Location = ((System.Drawing.Point)(resources.GetObject("_CaptionsLabel.Location")));
			_CaptionsLabel.Name = "_CaptionsLabel";
			this._CaptionsLabel.Size = ((System.Drawing.Size)(resources.GetObject("_CaptionsLabel.Size")));
			this._CaptionsLabel.TabIndex = 31;
			this._CaptionsLabel.Text = resources.GetString("_CaptionsLabel.Text");
			this._CaptionsLabel.Visible = false;
			// 
			// Summary
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this._CaptionsLabel);
			this.Controls.Add(this._TransitionSpeedSuffixLabel);
			this.Controls.Add(this._StartBurnButton);
			this.Controls.Add(this._PreviewButton);
			this.Controls.Add(this._CancelButton);
			this.Controls.Add(this._TransitionsLabel);
			this.Controls.Add(this._TitlePageLabel);
			this.Controls.Add(this._TransitionsSpeedLabel);
			this.Controls.Add(this._MusicLabel);
			this.Controls.Add(this._ImagesLabel);
			this.Controls.Add(this._OuputFormatLabel);
			this.Controls.Add(this._DriveLabel);
			this.Controls.Add(this._SaveLabel);
			this.Controls.Add(this._DiscSizeLabel);
			this.Controls.Add(this._TransitionsDataLabel);
			this.Controls.Add(this._TransitionsSpeedDataLabel);
			this.Controls.Add(this._TitlePageDataLabel);
			this.Controls.Add(this._MusicDataLabel);
			this.Controls.Add(this._CaptionsDataLabel);
			this.Controls.Add(this._ImagesDataLabel);
			this.Controls.Add(this._OuputFormatDataLabel);
			this.Controls.Add(this._DriveDataLabel);
			this.Controls.Add(this._SaveDataLabel);
			this.Controls.Add(this._DiscSizeDataLabel);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "Summary";
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Resize += new System.EventHandler(this.Summary_Resize);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.Summary_Layout);
			this.ResumeLayout(false);

		}
		#endregion


    #region IWorkareaUI Members
    /// <summary>
    /// To activate the control - called by workspace manager
    /// </summary>
    void IWorkareaUI.Activate()
    {
      //set the cursor to "wait" mode because this processing could last a while
      Cursor.Current = Cursors.WaitCursor;
     
      //disable the disk size calculation 

      //by checking this, it knows to bypass processing that does an estimate of
      //the size but is not required on this page because we are on the summary page.
      discsizeEnable = false;
      // Cleared first so the imageCount call below does not take its "all removed" path, which
      // would zero keepsize and skip building content.
      RemoveAllimage = false;
     
      //Set transition format based on Transition Type

      switch (_SlideShowPrjPreferences.SlideShowType)
      {
        // VCD shows a blank transition, because SummaryScreen hides the transitions row for VCD.
        case SlideShowProject.SlideShowFormat.VCD:
          {
            _TransitionsDataLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.BlankSpace);
            break;
          }
        default:
          {
            // Maps the transition enum to localized text. A value not listed falls to default and
            // leaves whatever text the label already had.
            switch (_SlideShowPrjPreferences.TransitionValue)
            {
              case SlideShowProject.TransitionsType.None:
                {
                  _TransitionsDataLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.Transition_None);
                  break; 
                }

              case SlideShowProject.TransitionsType.Wipe_From_Left:
                {             
                  _TransitionsDataLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.Transition_Left);
                  break;             
                }
                
              case SlideShowProject.TransitionsType.Wipe_From_Right:
                {
                  _TransitionsDataLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.Transition_Right);
                  break; 
                }
              
              case SlideShowProject.TransitionsType.Wipe_From_Top:
                {
                  _TransitionsDataLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.Transition_Top);
                  break;
                }

              case SlideShowProject.TransitionsType.Wipe_From_Bottom:
                {
                  _TransitionsDataLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.Transition_Bottom);
                  break;
                }

              case SlideShowProject.TransitionsType.Clock:
                {
                  _TransitionsDataLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.Transition_Clock);
                  break;
                }
              
              default:
                {
                  break;
                }
            }
            break;
          }
      }

      //Set the transition speed
      _TransitionsSpeedDataLabel.Text = _SlideShowPrjPreferences.Delay.ToString();

      //Set the title page
      if (_SlideShowPrjPreferences.IncludeTitleAsFirstSlide)
      {
        // Title page shows Included or None depending on IncludeTitleAsFirstSlide.
        _TitlePageDataLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.Included);
      }
      else
      {
        _TitlePageDataLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.None);
      }

      //set music information

      if (_SlideShowPrjPreferences.PlayBackGroundMusic)
      {
        // The music name is shown only when background music is on and a name is set; both other
        // cases show None.
        if (_SlideShowPrjPreferences.BackgroundMusic != string.Empty)
        {
          _MusicDataLabel.Text = _SlideShowPrjPreferences.BackgroundMusic.ToString();
        }
        else
        {
          _MusicDataLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.None);
        }
      }
      else
      {
        _MusicDataLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.None);
      }

      //set captions 

      if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.VCD)
      {
        // Captions are blank for VCD, whose row SummaryScreen hides.
        _CaptionsDataLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.BlankSpace);
      }
      else
      {
        if (_SlideShowPrjPreferences.ShowImageCaption)
        {
          _CaptionsDataLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.ShowCaptions);
        }
        else
        {
          _CaptionsDataLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.DoNotShowCaptions);
        }
      }

      //set image and disk size info
      imageCount();
      // Passing true makes DiscSize build the CD content, or request content for the VCD/DVD prefs
      // file, before measuring. This is the slow step the wait cursor covers.
      DiscSize(true);

      //output format
      
      if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.CD)
        {
          // CD shows the PC slideshow text. VCD and DVD both pick NTSC or PAL from VCDFormatType.
          // Any other type leaves the label unchanged.
          _OuputFormatDataLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.PC_Slide_Show);
        }
      else if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.VCD)
      {
          if (_SlideShowPrjPreferences.VCDFormatType == SlideShowProject.SlideShowVCDFormatType.NTSC)
          {
            _OuputFormatDataLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.VCD_NTSC);
          }
          else
          {
            _OuputFormatDataLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.VCD_PAL);
          }
       }
      else if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.DVD)
      {
          if (_SlideShowPrjPreferences.VCDFormatType == SlideShowProject.SlideShowVCDFormatType.NTSC)
          {
            _OuputFormatDataLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.DVD_NTSC);
          }
          else
          {
            _OuputFormatDataLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.DVD_PAL);
          }
      }

      // Drive lookup runs only while both the project's drive name and the label are empty. If
      // GetDriveDetails returns early without setting DriveName, the label stays empty and the
      // next activation tries again.
      if (_SlideShowPrjPreferences.DriveName == string.Empty && _DriveDataLabel.Text == string.Empty)
      {
        GetDriveDetails();//drive name
      }
      _DriveDataLabel.Text = _SlideShowPrjPreferences.DriveName.ToString();
      
      if (_SlideShowPrjPreferences.ProjectName != string.Empty)
      {
        // The save name is the project name plus the .SLD extension.
        _SaveDataLabel.Text = _SlideShowPrjPreferences.ProjectName.ToString() + ".SLD";
      }
      else
      {
        _SaveDataLabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.BlankSpace);
      }
      
      // subscribe to this event so that when the burning is complete, we get notified
      _SlideShowPrjPreferences.BurnComplete += new BurnCompleteEventHandler(_SlideShowPrjPreferences_BurnComplete);


      // Must run after the texts are set: SummaryScreen sizes the music and save rows from the
      // lengths of BackgroundMusic and ProjectName.
      SummaryScreen();

      // Once disabled here, the button is re-enabled only by the BurnComplete handler or by the
      // result of a burn.
      if (!_SlideShowPrjPreferences.WriterAvailable)
      {
        _StartBurnButton.Enabled = false;
      }

      //restore the cursor
      Cursor.Current = Cursors.Arrow;
    }
   
    /// <summary>
    /// To deactivate the control - called by workspace manger
    /// </summary>
    void IWorkareaUI.Deactivate()
    {
      // A new delegate for the same target and method compares equal, so this removes the handler
      // Activate added. Without it, each activation would stack another subscription.
      _SlideShowPrjPreferences.BurnComplete -= new BurnCompleteEventHandler(_SlideShowPrjPreferences_BurnComplete);
    }
    
    #endregion

    /// <summary>
    /// TO show teh summary screen  
    /// </summary>
    private void SummaryScreen()
    {
      // Width the hosting dialog needs, compared with the desktop width to choose the row spacing.
      long ParentWidth = 0;
      int SmallScreen = 0;
      //check the screen resolution
      try
      {

        // Walks ten parents up to the hosting dialog and adds 305 to its width. A missing parent
        // anywhere in the chain throws, and the catch below falls back to 500.
        ParentWidth = this.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Width + 305;    //its the PSP dialog width
      }
      catch (Exception E)
      {

        Trace.WriteLine("PSP Width: " + E.Message);  //in emulator mode, the project will not be available but for debugging use, use 500
        ParentWidth = 500;
      }


      // A desktop narrower than the dialog gets 5 px between rows; otherwise rows overlap by 1 px.
      // Example: a row at Y=5 with height 20 puts the next row at 30 on a small screen, or at 24
      // otherwise.
      if (DrawingUtil.GetDesktopSize().Width < ParentWidth)
      {

        //set the smallscreen flag so that the UI layout could be adjusted

        SmallScreen = 5;  // need to give gap

      }
      else
      {
        SmallScreen = -1;  //need to make the labels and data close
      }

      // Text width is estimated at 8 px per character. A 40-character music name is 320 px; if
      // that exceeds the data label's width, the row is made taller so the text can wrap.
      int perCharSizepixel = 8;
      // Wrapped rows get SpaceBetweenData + 1 = 3 row heights. Example, with a 20 px row and
      // SmallScreen 5: 3*20 + 5 + 5 = 70 px.
      int SpaceBetweenData = 2;

      #region normal screen settings
      // to show the data to the right of the image data label 

      _TransitionsLabel.Location = new Point(5, 5);
      // The data column starts where the caption column ends, on the same row.
      _TransitionsDataLabel.Location = new Point(_TransitionsLabel.Location.X + _TransitionsLabel.Width, 5);

      #region Transition none, no speed option
      // VCD layout: the transitions and captions rows are hidden, and the speed row moves up to
      // the transitions row's position at Y=5.
      if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.VCD)
      {
        _TransitionsLabel.Visible = false;
        _TransitionsSpeedLabel.Location = new Point(_TransitionsLabel.Location.X, _TransitionsLabel.Location.Y);
        _TitlePageLabel.Location = new Point(_TransitionsSpeedLabel.Location.X, _TransitionsSpeedLabel.Location.Y + _TransitionsSpeedLabel.Height + SmallScreen);

        // Uses the music data label's width from Summary_Resize, so that handler must set widths
        // before this runs. The caption and data columns use the same test, so both rows get the
        // same height.
        if ((_SlideShowPrjPreferences.BackgroundMusic.Length) * perCharSizepixel > _MusicDataLabel.Width)
        {
          // need to adjust the height
          if (SmallScreen == 1)
          {
            _MusicLabel.Height = ((SpaceBetweenData + 1) * _TitlePageLabel.Height) + (5 * SmallScreen);
          }
          else
          {
            _MusicLabel.Height = ((SpaceBetweenData + 1) * _TitlePageLabel.Height) + SmallScreen + 5; //integrate line size 
          }
          _MusicLabel.Location = new Point(_TitlePageLabel.Location.X, _TitlePageLabel.Location.Y + _TitlePageLabel.Height + SmallScreen);
        }
        else
        {
          _MusicLabel.Height = _TitlePageLabel.Height;
          _MusicLabel.Location = new Point(_TitlePageLabel.Location.X, _TitlePageLabel.Location.Y + _TitlePageLabel.Height + SmallScreen);
        }

        _CaptionsLabel.Visible = false;

        // Each row is placed below the previous row's bottom plus the SmallScreen gap.
        _ImagesLabel.Location = new Point(_MusicLabel.Location.X, _MusicLabel.Location.Y + _MusicLabel.Height + SmallScreen);
        _OuputFormatLabel.Location = new Point(_ImagesLabel.Location.X, _ImagesLabel.Location.Y + _ImagesLabel.Height + SmallScreen);
        _DriveLabel.Location = new Point(_OuputFormatLabel.Location.X, _OuputFormatLabel.Location.Y + _OuputFormatLabel.Height + SmallScreen);

        // Same wrap test for the project name against the save data label, giving the save row
        // extra height when needed.
        if ((_SlideShowPrjPreferences.ProjectName.Length) * perCharSizepixel > _SaveDataLabel.Width)
        {
          // need to adjust the height

          if (SmallScreen == 1)
          {
            _SaveLabel.Height = ((SpaceBetweenData + 1) * _DriveLabel.Height) + (5 * SmallScreen);
          }
          else
          {
            _SaveLabel.Height = ((SpaceBetweenData + 1) * _DriveLabel.Height) + SmallScreen + 5; //integrate line size 
          }
          _SaveLabel.Location = new Point(_DriveLabel.Location.X, _DriveLabel.Location.Y + _DriveLabel.Height + SmallScreen);
        }
        else
        {
          _SaveLabel.Height = _DriveLabel.Height;
          _SaveLabel.Location = new Point(_DriveLabel.Location.X, _DriveLabel.Location.Y + _DriveLabel.Height + SmallScreen);
        }

        // Disc size is the last row; Summary_Resize uses its position to place the buttons.
        _DiscSizeLabel.Location = new Point(_SaveLabel.Location.X, _SaveLabel.Location.Y + _SaveLabel.Height + SmallScreen);

        _TransitionsDataLabel.Visible = false;
        // AutoSize lets the speed value take its text width, so the suffix label placed next can
        // sit right after the number.
        _TransitionsSpeedDataLabel.AutoSize = true;
        _TransitionsSpeedDataLabel.Location = new Point(_TransitionsDataLabel.Location.X, _TransitionsDataLabel.Location.Y);
        _TransitionSpeedSuffixLabel.Location = new Point (_TransitionsSpeedDataLabel.Location.X + _TransitionsSpeedDataLabel.Width , _TransitionsDataLabel.Location.Y);
        // Title page data goes below the suffix row, which shares the speed value's Y.
        _TitlePageDataLabel.Location = new Point(_TransitionsSpeedDataLabel.Location.X, _TransitionSpeedSuffixLabel.Location.Y + _TransitionSpeedSuffixLabel.Height + SmallScreen);

        if ((_SlideShowPrjPreferences.BackgroundMusic.Length) * perCharSizepixel > _MusicDataLabel.Width)
        {
          // need to adjust the height
          if (SmallScreen == 1)
          {
            _MusicDataLabel.Height = ((SpaceBetweenData + 1) * _TitlePageDataLabel.Height) + (5 * SmallScreen);
          }
          else
          {
            _MusicDataLabel.Height = ((SpaceBetweenData + 1) * _TitlePageDataLabel.Height) + SmallScreen + 5; //integrate line size 
          }
          _MusicDataLabel.Location = new Point(_TitlePageDataLabel.Location.X, _TitlePageDataLabel.Location.Y + _TitlePageDataLabel.Height + SmallScreen);
        }
        else
        {
          _MusicDataLabel.Height = _TitlePageLabel.Height;
          _MusicDataLabel.Location = new Point(_TitlePageDataLabel.Location.X, _TitlePageDataLabel.Location.Y + _TitlePageDataLabel.Height + SmallScreen);
        }

        _CaptionsDataLabel.Visible = false;
        _ImagesDataLabel.Location = new Point(_MusicDataLabel.Location.X, _MusicDataLabel.Location.Y + _MusicDataLabel.Height + SmallScreen);
        // From here down, data rows take their Y from the caption column (_ImagesLabel,
        // _OuputFormatLabel, and so on). Each value therefore lines up with its caption even if
        // the data rows differ in height.
        _OuputFormatDataLabel.Location = new Point(_ImagesDataLabel.Location.X, _ImagesLabel.Location.Y + _ImagesLabel.Height + SmallScreen);
        _DriveDataLabel.Location = new Point(_OuputFormatDataLabel.Location.X, _OuputFormatLabel.Location.Y + _OuputFormatLabel.Height + SmallScreen);

        if ((_SlideShowPrjPreferences.ProjectName.Length) * perCharSizepixel > _SaveDataLabel.Width)
        {
          // need to adjust the height
          if (SmallScreen == 1)
          {
            _SaveDataLabel.Height = ((SpaceBetweenData + 1) * _DriveDataLabel.Height) + (5 * SmallScreen);
          }
          else
          {
            _SaveDataLabel.Height = ((SpaceBetweenData + 1) * _DriveDataLabel.Height) + SmallScreen + 5; //integrate line size 
          }
          // The save value aligns with the caption-column drive row, not the drive data label.
          _SaveDataLabel.Location = new Point(_DriveDataLabel.Location.X, _DriveLabel.Location.Y + _DriveLabel.Height + SmallScreen);
        }
        else
        {
          _SaveDataLabel.Height = _DriveDataLabel.Height;
          _SaveDataLabel.Location = new Point(_DriveDataLabel.Location.X, _DriveLabel.Location.Y + _DriveLabel.Height + SmallScreen);

        }

        // Disc size value aligned to the caption column's save row.
        _DiscSizeDataLabel.Location = new Point(_SaveDataLabel.Location.X, _SaveLabel.Location.Y + _SaveLabel.Height + SmallScreen);
     
      }
      #endregion
      #region data or svideo setting
      else
      {
        // Layout for the other formats: the transitions row is shown at the top and the speed row
        // moves below it.
        _TransitionsLabel.Visible = true;
    
    
        _TransitionsSpeedLabel.Location = new Point(_TransitionsLabel.Location.X, _TransitionsLabel.Location.Y + _TransitionsLabel.Height + SmallScreen);
        _TitlePageLabel.Location = new Point(_TransitionsSpeedLabel.Location.X, _TransitionsSpeedLabel.Location.Y + _TransitionsSpeedLabel.Height + SmallScreen);

        if ((_SlideShowPrjPreferences.BackgroundMusic.Length) * perCharSizepixel > _MusicDataLabel.Width)
        {
          // need to adjust the height
          if (SmallScreen == 1)
          {
            _MusicLabel.Height = ((SpaceBetweenData + 1) * _TitlePageLabel.Height) + (5 * SmallScreen);
          }
          else
          {
            _MusicLabel.Height = ((SpaceBetweenData + 1) * _TitlePageLabel.Height) + SmallScreen + 5; //integrate line size 
          }
          _MusicLabel.Location = new Point(_TitlePageLabel.Location.X, _TitlePageLabel.Location.Y + _TitlePageLabel.Height + SmallScreen);
        }
        else
        {
          _MusicLabel.Height = _TitlePageLabel.Height;
          _MusicLabel.Location = new Point(_TitlePageLabel.Location.X, _TitlePageLabel.Location.Y + _TitlePageLabel.Height + SmallScreen);
        }

        // Captions sit between music and images only for these formats.
        _CaptionsLabel.Visible = true;
        _CaptionsLabel.Location = new Point(_MusicLabel.Location.X, _MusicLabel.Location.Y + _MusicLabel.Height + SmallScreen);

        _ImagesLabel.Location = new Point(_CaptionsLabel.Location.X, _CaptionsLabel.Location.Y + _CaptionsLabel.Height + SmallScreen);
        _OuputFormatLabel.Location = new Point(_ImagesLabel.Location.X, _ImagesLabel.Location.Y + _ImagesLabel.Height + SmallScreen);
        _DriveLabel.Location = new Point(_OuputFormatLabel.Location.X, _OuputFormatLabel.Location.Y + _OuputFormatLabel.Height + SmallScreen);

        if ((_SlideShowPrjPreferences.ProjectName.Length) * perCharSizepixel > _SaveDataLabel.Width)
        {
          // need to adjust the height
          if (SmallScreen == 1)
          {
            _SaveLabel.Height = ((SpaceBetweenData + 1) * _DriveLabel.Height) + (5 * SmallScreen);
          }
          else
          {
            _SaveLabel.Height = ((SpaceBetweenData + 1) * _DriveLabel.Height) + SmallScreen + 5; //integrate line size 
          }
          _SaveLabel.Location = new Point(_DriveLabel.Location.X, _DriveLabel.Location.Y + _DriveLabel.Height + SmallScreen);
        }
        else
        {
          _SaveLabel.Height = _DriveLabel.Height;
          _SaveLabel.Location = new Point(_DriveLabel.Location.X, _DriveLabel.Location.Y + _DriveLabel.Height + SmallScreen);
        }

        _DiscSizeLabel.Location = new Point(_SaveLabel.Location.X, _SaveLabel.Location.Y + _SaveLabel.Height + SmallScreen);



        //data folder 
        _TransitionsDataLabel.Visible = true;
        _TransitionsSpeedDataLabel.AutoSize = true;;
        // Speed value goes one row below the transitions value, with the suffix directly to its
        // right.
        _TransitionsSpeedDataLabel.Location = new Point(_TransitionsDataLabel.Location.X, _TransitionsDataLabel.Location.Y + _TransitionsDataLabel.Height + SmallScreen);        
        _TransitionSpeedSuffixLabel.Location = new Point(_TransitionsSpeedDataLabel.Location.X + _TransitionsSpeedDataLabel.Width, _TransitionsDataLabel.Location.Y + _TransitionsDataLabel.Height + SmallScreen);
        
        _TitlePageDataLabel.Location = new Point(_TransitionsSpeedDataLabel.Location.X, _TransitionSpeedSuffixLabel.Location.Y + _TransitionSpeedSuffixLabel.Height + SmallScreen);

        if ((_SlideShowPrjPreferences.BackgroundMusic.Length) * perCharSizepixel > _MusicDataLabel.Width)
        {
          // need to adjust the height
          if (SmallScreen == 1)
          {
            _MusicDataLabel.Height = ((SpaceBetweenData + 1) * _TitlePageDataLabel.Height) + (5 * SmallScreen);
          }
          else
          {
            _MusicDataLabel.Height = ((SpaceBetweenData + 1) * _TitlePageDataLabel.Height) + SmallScreen + 5; //integrate line size 
          }
          _MusicDataLabel.Location = new Point(_TitlePageDataLabel.Location.X, _TitlePageDataLabel.Location.Y + _TitlePageDataLabel.Height + SmallScreen);
        }
        else
        {
          _MusicDataLabel.Height = _TitlePageLabel.Height;
          _MusicDataLabel.Location = new Point(_TitlePageDataLabel.Location.X, _TitlePageDataLabel.Location.Y + _TitlePageDataLabel.Height + SmallScreen);
        }
        _CaptionsDataLabel.Visible = true;
        _CaptionsDataLabel.Location = new Point(_MusicDataLabel.Location.X, _MusicDataLabel.Location.Y + _MusicDataLabel.Height + SmallScreen);
        // Images value is aligned to the caption-column captions row.
        _ImagesDataLabel.Location = new Point(_CaptionsDataLabel.Location.X, _CaptionsLabel.Location.Y + _CaptionsLabel.Height + SmallScreen);
        _OuputFormatDataLabel.Location = new Point(_ImagesDataLabel.Location.X, _ImagesLabel.Location.Y + _ImagesLabel.Height + SmallScreen);
        _DriveDataLabel.Location = new Point(_OuputFormatDataLabel.Location.X, _OuputFormatLabel.Location.Y + _OuputFormatLabel.Height + SmallScreen);

        if ((_SlideShowPrjPreferences.ProjectName.Length) * perCharSizepixel > _SaveDataLabel.Width)
        {
          // need to adjust the height
          if (SmallScreen == 1)
          {
            _SaveDataLabel.Height = ((SpaceBetweenData + 1) * _DriveDataLabel.Height) + (5 * SmallScreen);
          }
          else
          {
            _SaveDataLabel.Height = ((SpaceBetweenData + 1) * _DriveDataLabel.Height) + SmallScreen + 5; //integrate line size 
          }
          _SaveDataLabel.Location = new Point(_DriveDataLabel.Location.X, _DriveLabel.Location.Y + _DriveLabel.Height + SmallScreen);
        }
        else
        {
          _SaveDataLabel.Height = _DriveDataLabel.Height;
          _SaveDataLabel.Location = new Point(_DriveDataLabel.Location.X, _DriveLabel.Location.Y + _DriveLabel.Height + SmallScreen);

        }

        _DiscSizeDataLabel.Location = new Point(_SaveDataLabel.Location.X, _SaveLabel.Location.Y + _SaveLabel.Height + SmallScreen);
      }
      #endregion
      #endregion
    }


    /// <summary>
    /// to get the drive details
    /// </summary>
    public void GetDriveDetails() 
    {


      // Stays empty unless a drive name is read; it becomes None at the end if nothing was found.
      string DeviceName = string.Empty;
      int DeviceCount = 0;
      int ok = -1;


      // A known active drive ends the lookup without touching DriveName.
      if(_SlideShowPrjPreferences.ActiveDrive != string.Empty) 
      {
        return; //active drive already detected 
      }

      // With no images the lookup is skipped and DriveName is left as is, so Activate will retry
      // later.
      if(_SlideShowPrjPreferences.ImageCount <= 0) 
      {

        return;  //there are no images on the page
      }

      try 
      {

        // With no wrapper the try block does nothing, and DriveName is set to None below.
        if(_SlideShowPrjPreferences.ASWrapperObject != null) 
        {
          //get the device details
          _SlideShowPrjPreferences.ASWrapperObject.GetDeviceCount(out DeviceCount,out ok);

          // A non-zero ok means the count failed. The method returns silently and DriveName stays
          // unset.
          if(ok != 0) 
          {
            return;
          }

          if(DeviceCount > 0) 
          {
            // Stops at the first device the support check accepts.
            for(int lIndex = 0; lIndex < DeviceCount; lIndex++) 
            {

              // Reset so a success from the previous device cannot carry over.
              ok = -1;

              //sonic accept logical drive index to validate

              int VCDDeviceType = -1;
              
              // CD and VCD projects use the VCD support check; DVD uses the DVD check. Any other
              // type leaves ok at -1, so the error dialog below is shown.
              if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.CD ||
                  _SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.VCD        )
              {
                _SlideShowPrjPreferences.ASWrapperObject.CheckVCDSupport(ref lIndex, out VCDDeviceType, out ok);

              }
              else if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.DVD)
              {
                _SlideShowPrjPreferences.ASWrapperObject.CheckDVDSupport(ref lIndex, out VCDDeviceType, out ok);

              }


              // Any failed check reports an error to the user and ends the lookup without setting
              // DriveName.
              if(ok != 0) 
              {
                //make sure that we report the error to the user

                MessageDialog.Show(GalleryAccess.GalleryMainWindow, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.GetDriveError),
                  MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.GenericTitle), MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;  //writer not available
              }


              //set active drive
              if(VCDDeviceType == 0) 
              {
                
                // Reached when the support check returned a VCDDeviceType of 0, which selects this
                // device.
                int IsWriter = 0;
                int DriveType = 0;
                _SlideShowPrjPreferences.ASWrapperObject.GetDriveName(ref lIndex,ref DeviceName,out DriveType,out IsWriter,out ok);

                // Records the index of the accepted device on the project.
                _SlideShowPrjPreferences.LogicalDriveIndex = lIndex;
             
                //for simplicity, we only want the drive letter
                string DriveLetter = DeviceName;
                // Keeps only the first two characters, e.g. "E:" from a name starting "E:\". A
                // name shorter than two characters throws; the catch logs it, and DriveName then
                // receives the full DeviceName.
                DriveLetter = DriveLetter.Substring(0,2);    
      
                //save the drive
                _SlideShowPrjPreferences.ActiveDrive = DriveLetter;

                // The first accepted device wins.
                break;

              }
              else if(ok != 0 ) 
              {
                MessageDialog.Show(GalleryAccess.GalleryMainWindow, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.GetDriveError),
                  MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.GenericTitle), MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;  //device couldnt' be obtained.
              }
         

            }

          }
        }


      }

      catch(Exception E) 
      {

        // Exceptions are only traced. Execution continues, so DriveName is still set from
        // DeviceName.
        Trace.WriteLine("GetDriveDetails: " + E.Message);
      }

      // No drive name read, so the label shows the localized None.
      if (DeviceName.ToString() == string.Empty)
      {
        DeviceName = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.None);
      }


      // DriveName gets the full device name, while ActiveDrive gets only the drive letter.
      _SlideShowPrjPreferences.DriveName = DeviceName;


    }


    /// <summary>
    /// To preview the slideshow
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">EventArgs</param>
    private void _PreviewButton_Click(object sender, System.EventArgs e)
    {
     // The preview itself is run by the project object.
     _SlideShowPrjPreferences.ShowMFCPreview();
    }



    /// <summary>
    /// For burning the slideshow to a disc
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">EventArgs</param>
		private void _StartBurnButton_Click(object sender, System.EventArgs e)
		{
      // Read before the name defaulting so the count check below uses the current count.
      int iCount = _SlideShowPrjPreferences.ImageCount;
      //if name is set empty by default write it as VCD or Data_Slideshow based on type except blank space
      if (_SaveDataLabel.Text == string.Empty)
      {
        // With an empty save label, the project name defaults to the format's localized name. This
        // happens even when the count check below then refuses the burn.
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
      }
      // At least two images are needed. With one image the user is warned and nothing is burned.
      if (iCount < 2)
      {
        MessageDialog.Show(GalleryAccess.GalleryMainWindow, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.SelectImages), _GenericTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }

			// WaitCursor is disposed at the end of the block, which restores the cursor even if
			// the burn throws.
			using (new WaitCursor())
			{
				bool isEnabled = false;
				// The button stays disabled while burning. BurnToDevice reports through its ref
				// argument whether to re-enable it, and the BurnComplete handler enables it again
				// later.
				_StartBurnButton.Enabled = isEnabled;
				_SlideShowPrjPreferences.BurnToDevice(ref isEnabled);
				_StartBurnButton.Enabled = isEnabled;
			}
     
    }


    /// <summary>
    /// To cancel
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">EventArgs</param>
    private void _CancelButton_Click(object sender, System.EventArgs e)
    {
      //doesnt do anything as done by the button by itself
    }


    /// <summary>
    /// To enable the Burn button after the burning procedure is complete
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="args">BurnCompleteEventArgs</param>
    private void _SlideShowPrjPreferences_BurnComplete(object sender, BurnCompleteEventArgs args)
    {
      //once a dialog is displayed after the burn, this should be enabled.
      // Enables burning again whatever status the burn reported.
      _StartBurnButton.Enabled = true;
    }

    /// <summary>
    /// To set the image count in the UI
    /// </summary>
    public void imageCount()
    {
      // A negative count is shown as 0. The label reads, for example, "12  " followed by the
      // localized image word.
      int iTotImg = _SlideShowPrjPreferences.ImageCount;

      //*it should never be less than 0, hence this check added to make sure prefs file doenst fail */
      if (iTotImg < 0)
      {
        iTotImg = 0;
      }
      //Add next to Image correctly for other languages in place of number of images
      _ImagesDataLabel.Text = iTotImg.ToString() + "  " + MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.Image);

      //*it should never be less than 0, hence this check added to make sure prefs file doenst fail   */
      if (_SlideShowPrjPreferences.BurnFolderSize < 0)
      {
        // A negative stored size is clamped to 0 on the project itself, not just for display.
        _SlideShowPrjPreferences.BurnFolderSize = 0;
      }

      //After the image have been removed and there are no images or captions remaining
      //reset the size to 0
      if (RemoveAllimage == true)
      {
        // Recalculates without building content. With no images left, DiscSize takes its empty
        // path and shows "0 MB".
        DiscSize(false);
        discsizeEnable = false;
        RemoveAllimage = false;

        //*in case if all the images are deleted then keepsize value should also be reseted */
        keepsize = 0;
      }
    }



    /// <summary>
    /// Discsize calculation for vcd and data project.so for these project contents has to be build
    /// because for these projects,user wont be able to acces the Temp files
    /// </summary>
    public void DiscSize(bool blnCreateContent)
    {
      Cursor.Current = Cursors.WaitCursor;
      // Zero images skips all measuring and shows "0 MB".
      if (_SlideShowPrjPreferences.ImageCount > 0)
      {
        // CD projects are measured as the size of a folder named TemporaryProjectName under the
        // user's temp path.
        if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.CD)
        {
          //Create contents for Data slideshow project
          string strTempFolder = Path.GetTempPath();

          //Reset the string to contain full path
          strTempFolder += _SlideShowPrjPreferences.TemporaryProjectName;

          // Content is rebuilt only when requested; otherwise the folder's current contents are
          // measured.
          if (blnCreateContent)
          {
            _SlideShowPrjPreferences.CreateContentsForCD(strTempFolder);
          }

          //Now check the folder size
          double dblFolderSize = SlideShowProject.FolderSize(strTempFolder);

          //Make sure the folder size is not zero
          keepsize = (dblFolderSize / 1048576);
          // Bytes divided by 1048576 give MB. Anything under 1 MB is reported as 1, and larger
          // sizes round up. Example: 300,000 bytes is 0.29, reported as 1; 5,500,000 bytes is
          // 5.25, reported as 6.
          if (keepsize < 1)
          {
            _SlideShowPrjPreferences.BurnFolderSize = 1;
          }
          else
          {
            //Round it up
            _SlideShowPrjPreferences.BurnFolderSize = (long)Math.Ceiling(keepsize);
          }

          // Label text is the whole MB value followed by the localized MB unit.
          _DiscSizeDataLabel.Text = _SlideShowPrjPreferences.BurnFolderSize.ToString() + " " + MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.MB);
        }
        else
        {
          // -1 is the failure value; each wrapper call below writes surface and is checked against
          // it.
          int surface = -1;
          // Enum values are cast to int because the wrapper takes them by ref.
          int Project = (int)_SlideShowPrjPreferences.SlideShowType;
          int VCDProject = (int)_SlideShowPrjPreferences.VCDFormatType;

          try
          {
            // Without a wrapper, or an unregistered VCD/DVD component, the method returns and the
            // label keeps its previous text.
            if (_SlideShowPrjPreferences.ASWrapperObject == null)
            {
              return;
            }

            if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.VCD)
            {
              if (!_SlideShowPrjPreferences.VCDRegistered)
              {
                return;
              }
            }

            if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.DVD)
            {
              if (!_SlideShowPrjPreferences.DVDRegistered)
              {
                return;
              }
            }

            // Opens a wrapper project of the current type and format. It must be closed again,
            // which both the normal path and the catch do.
            _SlideShowPrjPreferences.ASWrapperObject.CreateProject(ref Project, ref VCDProject, out surface);

            if (surface != -1)
            {
              // The prefs file is written to the temp path under BurnPrefsName and then passed to
              // EstimateSize.
              string sFileName = Path.GetTempPath() + _SlideShowPrjPreferences.BurnPrefsName;
              // Copied because CreatePreferencesFile takes it by ref and can change whether
              // content is needed.
              bool blnContentReq = blnCreateContent;

              // The size is updated only when the prefs file was written; otherwise the label
              // keeps its old text.
              if (_SlideShowPrjPreferences.CreatePreferencesFile(sFileName, false, Path.GetTempPath(), ref blnContentReq) == true)
              {
                if (blnContentReq == true)
                {
                  // The estimate is written into the static _VCDFolderSize.
                  _SlideShowPrjPreferences.ASWrapperObject.EstimateSize(ref sFileName, out _VCDFolderSize, out surface); //estimate the project size

                  // A failed estimate leaves BurnFolderSize unchanged.
                  if (surface != -1)
                  {
                    _SlideShowPrjPreferences.BurnFolderSize = _VCDFolderSize;
                  } //estimated project size is updated to SlideShowproject
                }
                else
                {
                  // No estimate this time, so the value from the previous estimate is reused.
                  _SlideShowPrjPreferences.BurnFolderSize = _VCDFolderSize;
                }
                // keepsize follows _VCDFolderSize even when the estimate failed.
                keepsize = _VCDFolderSize;
                _DiscSizeDataLabel.Text = Convert.ToString(_SlideShowPrjPreferences.BurnFolderSize) + " " + MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.MB);	  //show the estimated project size
              }
              // Closes the wrapper project whether or not the prefs file was written.
              _SlideShowPrjPreferences.ASWrapperObject.CloseProject(out surface);		 //close the currently opened project
            }
          }
          catch (Exception E)
          {
            Trace.WriteLine("VCD / DVD Estimate Size Error = " + E.Message);
            surface = -1;
            // Closes the project after an error so the wrapper is not left with it open.
            _SlideShowPrjPreferences.ASWrapperObject.CloseProject(out surface);
          }
        }
      }
      else
      {
        keepsize = 0;
        // Empty project: keepsize and the label both go to zero.
        _DiscSizeDataLabel.Text = "0 " + MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.MB);
      }
      Cursor.Current = Cursors.Arrow;
    }

    /// <summary>
    /// Event fired when the layout is done
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">LayoutEventArgs</param>
    private void Summary_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
    {
      Cursor.Current = Cursors.WaitCursor;

      // If Summary is opened immediately after removing all of the images,
      //disc size is incorrect
      RemoveAllimage = false;

      // A true discsizeEnable, set by outside code, makes this layout pass rebuild content and
      // measure once, then clears the flag. Each pass also clears StepSelect, which
      // DeleteimageSize checks before recalculating.
      if (discsizeEnable == true)
      {
        DiscSize(true);
        discsizeEnable = false;
      }

      //reset step selection flag
      _SlideShowPrjPreferences.StepSelect = false;
      Cursor.Current = Cursors.Arrow;
    }

    /// <summary>
    /// Called when the control gets re-sized
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">EventArgs</param>
		private void Summary_Resize(object sender, System.EventArgs e)
		{
      // called when the screen is resized to take into account localized strings
      Cursor.Current = Cursors.WaitCursor;
      // Lets the user scroll to rows pushed below the visible area.
      AutoScroll = true;


      // Long localized button texts widen the button to 8 px per character at 21 px high. Example:
      // a 15-character Preview text gives 120x21. Start Burn is resized only above 12 characters.
      int sizeBuffer = 10;    //a buffer size this it doesnt get correctly scaled in the center
      //for localized strings, button sizes and data sizes need to be adjusted

      //for buttons
      if (_PreviewButton.Text.Length > sizeBuffer)
      {
        //reset button size
        _PreviewButton.Size = new System.Drawing.Size(8 * _PreviewButton.Text.Length, 21);
      }
      if (_StartBurnButton.Text.Length > (sizeBuffer + 2))
      {
        //reset button size
        _StartBurnButton.Size = new System.Drawing.Size(8 * _StartBurnButton.Text.Length, 21);
      }
      //for labels and datalabels

      _TransitionsLabel.Width =

      _TransitionsSpeedLabel.Width =
      _TitlePageLabel.Width =
      _MusicLabel.Width =
      _CaptionsLabel.Width =
      _ImagesLabel.Width =
      _OuputFormatLabel.Width =
      _DriveLabel.Width =
      _SaveLabel.Width =
      _DiscSizeLabel.Width = 260; //default width in designer

      // Captions get a fixed 260 px, and the data column gets the rest. Example: a 700 px control
      // with the caption column at X=5 gives 700-5-260 = 435. These widths must be set before
      // SummaryScreen, which compares text lengths against them.
      _TransitionsDataLabel.Width =
      _TransitionsSpeedDataLabel.Width =
      _TitlePageDataLabel.Width =
      _MusicDataLabel.Width =
      _CaptionsDataLabel.Width =
      _ImagesDataLabel.Width =
      _OuputFormatDataLabel.Width =
      _DriveDataLabel.Width =
      _SaveDataLabel.Width =

       this.Width - _TransitionsLabel.Location.X - _TransitionsLabel.Width;

      // Re-lays out the rows using the widths just set.
      SummaryScreen();

      // AutoSize gives the disc size value its text width, which the button positions below depend
      // on.
      _DiscSizeDataLabel.AutoSize = true;

      // When the disc size row falls below the control's height, the buttons go on that row to its
      // right. Otherwise they sit near the bottom edge: 40 px up for VCD, 10 px for other formats.
      if (_DiscSizeDataLabel.Location.Y > this.Height)
      {
        _PreviewButton.Location = new Point(_DiscSizeDataLabel.Location.X + _DiscSizeDataLabel.Width + 50, _DiscSizeDataLabel.Location.Y);
        _StartBurnButton.Location = new Point(_PreviewButton.Location.X + _PreviewButton.Width + 20, _DiscSizeDataLabel.Location.Y);
      }

        //VCD show
      else if (_SlideShowPrjPreferences.SlideShowType == (SlideShowProject.SlideShowFormat.VCD))
      {
          _PreviewButton.Location = new Point(_DiscSizeDataLabel.Location.X + _DiscSizeDataLabel.Width + 50, this.Height - _PreviewButton.Height - 40);
          _StartBurnButton.Location = new Point(_PreviewButton.Location.X + _PreviewButton.Width + 50, this.Height - _StartBurnButton.Height - 40);
      }
        // Standard Slideshow
      else
      {
          _PreviewButton.Location = new Point(_DiscSizeDataLabel.Location.X + _DiscSizeDataLabel.Width + 50, this.Height - _PreviewButton.Height - 10);
          _StartBurnButton.Location = new Point(_PreviewButton.Location.X + _PreviewButton.Width + 50, this.Height - _StartBurnButton.Height - 10);
      }



      Cursor.Current = Cursors.Arrow;

    }
    #region DeleteSizeFile

    /// <summary>
    /// Deletion of image from file.If any image is deleted then this function deletes that from file inside temp folder.
    /// </summary>
    /// <param name="path">Path of the deleted image</param>
    public void DeleteimageSize(string path)
    {
      // Any exception from reading or deleting is swallowed. The caller gets no error, and disc
      // size is then not recalculated.
      try
      {
        // The leading backslash makes the match below look for the file name as a path segment in
        // the prefs lines.
        FileInfo ImageName = new FileInfo(path);
        string FileName = "\\" + ImageName.Name;
        string str = string.Empty;
        string strCaptions = string.Empty;
        bool blnNonSupportImg = false;
        // Case-insensitive comparison of the file's extension against the project's
        // unsupported-format list.
        for (int i = 0; i < SlideShowProject.NonSupportedImageFormat.Length; i++)
        {
          string strExt = SlideShowProject.NonSupportedImageFormat[i];
          if (string.Compare(strExt, ImageName.Extension, true, CultureInfo.InvariantCulture) == 0)
          {
            blnNonSupportImg = true;
            break;
          }
        }
        string strPrefPath = string.Empty;
        string strPrefFile = string.Empty;
        // CD projects keep SS_Prefs.txt inside their temp project folder; other formats use
        // BurnPrefsName directly under the temp path.
        if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.CD)
        {
          strPrefPath = System.IO.Path.GetTempPath() + _SlideShowPrjPreferences.TemporaryProjectName + "\\";
          strPrefFile = strPrefPath + "SS_Prefs.txt";
        }
        else
        {
          //Set the path for the prefs file for VCD projects
          strPrefPath = System.IO.Path.GetTempPath();
          strPrefFile = strPrefPath + _SlideShowPrjPreferences.BurnPrefsName;
        }
        if (blnNonSupportImg)
        {
          // The first line containing the file name (at a position after the start) is taken.
          TextReader tr = new StreamReader(strPrefFile);
          using (tr)
          while ((str = tr.ReadLine()) != null)
          {
            if (str.IndexOf(FileName) > 0)
            {
              if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.CD)
              {
                // Drops the line's first six characters. For CD the rest is a path relative to the
                // prefs folder; for other formats it is used as is.
                strCaptions = strPrefPath + str.Substring(6);
              }
              else
              {
                strCaptions = str.Substring(6);
              }
              // Cuts the path at ";Caption=". For example "Media\a.bmp;Caption=Hi" becomes
              // "Media\a.bmp". If the marker is missing, the whole remainder is kept.
              int intIndx = strCaptions.IndexOf(";Caption=");
              if (intIndx <= 0)
              {
                break;
              }
              else
              {
                strCaptions = strCaptions.Substring(0, intIndx);
                break;
              }
            }
          }
          tr.Close();
        }
        else if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.CD)
        {
          // A supported image in a CD project is expected in the project's Media folder under its
          // own name.
          strCaptions = strPrefPath + "Media\\" + ImageName.Name;
        }
        // When no path was found, nothing is deleted.
        if (System.IO.File.Exists(strCaptions))
        {
          System.IO.File.Delete(strCaptions);
        }
        // Recalculates without rebuilding content only when the project has a name and is not in
        // step selection.
        if ((_SlideShowPrjPreferences.ProjectName != string.Empty) && (!_SlideShowPrjPreferences.StepSelect))
        {
          DiscSize(false);//Re-calculate disc size and update.
        }
      }
      catch
      {
      }
    }
    #endregion






  }
}
