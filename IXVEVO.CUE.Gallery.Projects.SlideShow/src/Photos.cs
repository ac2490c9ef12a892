/*
 * Shows the Photos step of the slideshow wizard along with a bar for how much of the disc the
 * project uses. Activate, and any Layout event while photosizeEnable is set, call
 * Summary.DiscSize(true) and then UpdateDiskSizeUsage. UpdateDiskSizeUsage reads the drive
 * capacity through the project's ASWrapper object, converts it to MB, and shows Summary.keepsize
 * as a percentage of it. DeleteimageSize redraws the same bar after an image is removed, first
 * deleting that image's processed copy from the temp export folder, or zeroing the size when
 * RemoveAllimage is set. The shared state is the cached mediaCapacity and the static
 * Summary.keepsize.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Resources;
using System.Runtime.CompilerServices;
using System.IO;
using IXVEVO.CUE.Utilities.Diagnostics;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using ASWRAPPERLib; // to get the media capacity

namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
	/// <summary>
	/// Photos step of the slideshow project.
	/// </summary>
	public class Photos : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl, IWorkareaUI
	{
		private static HPDebug _HPDebug = HPDebug.GetInstance();
		private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _PreviewButton;
		private System.Windows.Forms.PictureBox _IllustrationPictureBox;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Para1Label;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Para2Label;
		private IXVEVO.CUE.Windows.Controls.OneVoice.ProgressBar _ProgressBar;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _PercentLabel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SpaceDescLabel;
		///////////////////////////////////////////////////////////////////////
		// instance variables
		///////////////////////////////////////////////////////////////////////

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Project shared with the Summary; supplies the format, registration flags, drive index
		/// and temp names used below.
		/// </summary>
		private SlideShowProject _SlideShowPrjPreferences = null;

		private Summary _Summary = null;
		private ToolTip _ToolTip = new ToolTip();
		/// <summary>
		/// Both values are in MB. mediaCapacity stays 0 until a capacity read succeeds, and
		/// DeleteimageSize depends on an earlier UpdateDiskSizeUsage having set it.
		/// </summary>
		private double projectSize = 0.0;
		private double mediaCapacity = 0.0;
		/// <summary>
		/// When true, the next Layout event recomputes disc usage and then clears the flag.
		/// </summary>
		public bool photosizeEnable = false;
		/// <summary>
		/// Callers set this before DeleteimageSize to reset the used size to zero; every Layout
		/// event sets it back to false.
		/// </summary>
		public bool RemoveAllimage = false;
		///////////////////////////////////////////////////////////////////////
		// constructors and finalizers
		///////////////////////////////////////////////////////////////////////	
		public Photos(SlideShowProject _SlideShowPrj)
		{
			_SlideShowPrjPreferences = _SlideShowPrj;
			InitializeComponent();
			_Summary = new Summary(_SlideShowPrjPreferences);
			// Must follow InitializeComponent, because _PreviewButton does not exist before then.
			_ToolTip.SetToolTip(_PreviewButton, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.PreviewButtonToolTipText));
		}// construcator

		protected override void Dispose(bool disposing)
		{
			// Clean up any resources being usedIn.
			if (disposing && components != null)
				components.Dispose();
			// The tooltip is created by this class rather than added to components, so it is
			// disposed here.
			if (disposing)
				_ToolTip.Dispose();
			base.Dispose(disposing);
		} // Dispose()

		protected override void OnLoad(EventArgs e)
		{
			if (!DesignMode)
			{
				this.SkinControl();
			}
			base.OnLoad(e);
		}// OnLoad()

		///////////////////////////////////////////////////////////////////////
		// 		methods
		///////////////////////////////////////////////////////////////////////
		private void SkinControl()
		{
			if (!DesignMode)
			{
				Color backgroundColor, foregroundColor;

				IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetApplicationColors(out backgroundColor, out foregroundColor);
				this.BackColor = backgroundColor;
				this.ForeColor = foregroundColor;

				this._IllustrationPictureBox.Image = (Image)IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetBitmapByID("cp\\cp-photostep.png");
			}
		}// SkinControl()

		///************************************************************************
		/// IWorkareaUI interface: Deactivate and Activate methods for the
		/// Photos step:
		/// 
		/// 	Deactivate()
		/// 	Activate()
		///*************************************************************************
		void IWorkareaUI.Deactivate()
		{
		}

		void IWorkareaUI.Activate()
		{
			// Widens the button to 8 pixels per character for long captions, e.g. 12 characters
			// gives 96 pixels; the height is fixed at 21.
			if (_PreviewButton.Text.Length > 10)
				_PreviewButton.Size = new System.Drawing.Size(8 * (_PreviewButton.Text.Length), 21);
			photosizeEnable = false;
			// Runs before UpdateDiskSizeUsage, which reads Summary.keepsize.
			this._Summary.DiscSize(true); // add the files needed for the cd
			this.UpdateDiskSizeUsage();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Photos));
			this._Para1Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._IllustrationPictureBox = new System.Windows.Forms.PictureBox();
			this._Para2Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._PreviewButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			this._ProgressBar = new IXVEVO.CUE.Windows.Controls.OneVoice.ProgressBar();
			this._PercentLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._SpaceDescLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this.SuspendLayout();
			// 
			// _Para1Label
			// 
			this._Para1Label.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this._Para1Label.Font = ((System.Drawing.Font)(resources.GetObject("_Para1Label.Font")));
			this._Para1Label.Image = null;
			this._Para1Label.Location = ((System.Drawing.Point)(resources.GetObject("_Para1Label.Location")));
			this._Para1Label.Name = "_Para1Label";
			this._Para1Label.Size = ((System.Drawing.Size)(resources.GetObject("_Para1Label.Size")));
			this._Para1Label.TabIndex = 1;
			this._Para1Label.Text = resources.GetString("_Para1Label.Text");
			// 
			// _IllustrationPictureBox
			// 
			this._IllustrationPictureBox.AccessibleDescription = resources.GetString("_IllustrationPictureBox.AccessibleDescription");
			this._IllustrationPictureBox.AccessibleName = resources.GetString("_IllustrationPictureBox.AccessibleName");
			this._IllustrationPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_IllustrationPictureBox.Anchor")));
			this._IllustrationPictureBox.BackColor = System.Drawing.Color.Transparent;
			this._IllustrationPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_IllustrationPictureBox.BackgroundImage")));
			this._IllustrationPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_IllustrationPictureBox.Dock")));
			this._IllustrationPictureBox.Enabled = ((bool)(resources.GetObject("_IllustrationPictureBox.Enabled")));
			this._IllustrationPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("_IllustrationPictureBox.Font")));
			this._IllustrationPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("_IllustrationPictureBox.Image")));
			this._IllustrationPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_IllustrationPictureBox.ImeMode")));
			this._IllustrationPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("_IllustrationPictureBox.Location")));
			this._IllustrationPictureBox.Name = "_IllustrationPictureBox";
			this._IllustrationPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_IllustrationPictureBox.RightToLeft")));
			this._IllustrationPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("_IllustrationPictureBox.Size")));
			this._IllustrationPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("_IllustrationPictureBox.SizeMode")));
			this._IllustrationPictureBox.TabIndex = ((int)(resources.GetObject("_IllustrationPictureBox.TabIndex")));
			this._IllustrationPictureBox.TabStop = false;
			this._IllustrationPictureBox.Text = resources.GetString("_IllustrationPictureBox.Text");
			this._IllustrationPictureBox.Visible = ((bool)(resources.GetObject("_IllustrationPictureBox.Visible")));
			// 
			// _Para2Label
			// 
			this._Para2Label.Font = ((System.Drawing.Font)(resources.GetObject("_Para2Label.Font")));
			this._Para2Label.Image = null;
			this._Para2Label.Location = ((System.Drawing.Point)(resources.GetObject("_Para2Label.Location")));
			this._Para2Label.Name = "_Para2Label";
			this._Para2Label.Size = ((System.Drawing.Size)(resources.GetObject("_Para2Label.Size")));
			this._Para2Label.TabIndex = 1;
			this._Para2Label.Text = resources.GetString("_Para2Label.Text");
			// 
			// _PreviewButton
			// 
			this._PreviewButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this._PreviewButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.PlainText;
			this._PreviewButton.Font = ((System.Drawing.Font)(resources.GetObject("_PreviewButton.Font")));
			this._PreviewButton.Image = null;
			this._PreviewButton.Location = ((System.Drawing.Point)(resources.GetObject("_PreviewButton.Location")));
			this._PreviewButton.Name = "_PreviewButton";
			this._PreviewButton.Size = ((System.Drawing.Size)(resources.GetObject("_PreviewButton.Size")));
			this._PreviewButton.TabIndex = 18;
			this._PreviewButton.Text = resources.GetString("_PreviewButton.Text");
			this._PreviewButton.Click += new System.EventHandler(this._PreviewButton_Click);
			// 
			// _ProgressBar
			// 
			this._ProgressBar.Font = ((System.Drawing.Font)(resources.GetObject("_ProgressBar.Font")));
			this._ProgressBar.Location = ((System.Drawing.Point)(resources.GetObject("_ProgressBar.Location")));
			this._ProgressBar.Maximum = 100;
			this._ProgressBar.Minimum = 0;
			this._ProgressBar.Name = "_ProgressBar";
			this._ProgressBar.Size = ((System.Drawing.Size)(resources.GetObject("_ProgressBar.Size")));
			this._ProgressBar.TabIndex = 19;
			this._ProgressBar.Text = resources.GetString("_ProgressBar.Text");
			// 
			// _PercentLabel
			// 
			this._PercentLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this._PercentLabel.Font = ((System.Drawing.Font)(resources.GetObject("_PercentLabel.Font")));
			this._PercentLabel.Image = null;
			this._PercentLabel.Location = ((System.Drawing.Point)(resources.GetObject("_PercentLabel.Location")));
			this._PercentLabel.Name = "_PercentLabel";
			this._PercentLabel.Size = ((System.Drawing.Size)(resources.GetObject("_PercentLabel.Size")));
			this._PercentLabel.TabIndex = 20;
			this._PercentLabel.Text = resources.GetString("_PercentLabel.Text");
			this._PercentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _SpaceDescLabel
			// 
			this._SpaceDescLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this._SpaceDescLabel.Font = ((System.Drawing.Font)(resources.GetObject("_SpaceDescLabel.Font")));
			this._SpaceDescLabel.Image = null;
			this._SpaceDescLabel.Location = ((System.Drawing.Point)(resources.GetObject("_SpaceDescLabel.Location")));
			this._SpaceDescLabel.Name = "_SpaceDescLabel";
			this._SpaceDescLabel.Size = ((System.Drawing.Size)(resources.GetObject("_SpaceDescLabel.Size")));
			this._SpaceDescLabel.TabIndex = 21;
			this._SpaceDescLabel.Text = resources.GetString("_SpaceDescLabel.Text");
			// 
			// Photos
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this._SpaceDescLabel);
			this.Controls.Add(this._PercentLabel);
			this.Controls.Add(this._ProgressBar);
			this.Controls.Add(this._PreviewButton);
			this.Controls.Add(this._IllustrationPictureBox);
			this.Controls.Add(this._Para1Label);
			this.Controls.Add(this._Para2Label);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "Photos";
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.Photos_Layout);
			this.ResumeLayout(false);
		}
		#endregion

		public void PrepareToLeave(int nextStep)
		{
			// Only moving to step 3 while the project has video in the tray shows the modal
			// warning, which is disposed once closed.
			if ((nextStep == 3)&&(this._SlideShowPrjPreferences.VideoInTray))
			{
				VideoWarningDialog myVideoWarningDialog = new VideoWarningDialog();
				myVideoWarningDialog.ShowDialog();
				myVideoWarningDialog.Dispose();
			}
		}

		///////////////////////////////////////////////////////////////////////
		//	event handlers
		///////////////////////////////////////////////////////////////////////
		private void _PreviewButton_Click(object sender, System.EventArgs e)
		{
			this._SlideShowPrjPreferences.ShowMFCPreview();
		}

		public void UpdateDiskSizeUsage()
		{
			// For an unregistered VCD or DVD format the method returns early and leaves the bar
			// and labels as they were.
			if ((_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.VCD) && (this._SlideShowPrjPreferences.VCDRegistered == false))
			{
				return;
			}
			if ((_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.DVD) && (this._SlideShowPrjPreferences.DVDRegistered == false))
			{
				return;
			}
			// GetDriveDetails is called only when no capacity is cached yet and no drive index has
			// been chosen.
			if (this.mediaCapacity <= 0 && this._SlideShowPrjPreferences.LogicalDriveIndex < 0)
				_Summary.GetDriveDetails();
			int result = 0;
			// The capacity is written directly into the field, replacing any cached value.
			this._SlideShowPrjPreferences.ASWrapperObject.GetMediaCapacity(this._SlideShowPrjPreferences.LogicalDriveIndex, out this.mediaCapacity, out result);

			// convert the returned capacity to MB
			mediaCapacity = (long)(mediaCapacity / 1048576.000);
			if (this.mediaCapacity > 0)
			{
				this._ProgressBar.Visible = true; // hidden when the drive is empty
				this._PercentLabel.Visible = true;
				this._SpaceDescLabel.Visible = true;
				projectSize = Summary.keepsize; // keep size updated
				// E.g. 351 MB on 700 MB gives 50.14, which rounds up to 51; the value is not
				// capped at 100 when the project exceeds the disc.
				double percent = ((this.projectSize / this.mediaCapacity) * 100.0);
				if (percent < 0)
					percent = 0;
				percent = Math.Ceiling(percent);
				// Overrides the designer minimum of 0.
				this._ProgressBar.Minimum = 1;
				this._ProgressBar.Maximum = 100;
				this._ProgressBar.Current = (int)percent;
				string mbTrans = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.MB);
				// Produces text such as "51% / 700 MB", with the unit taken from localized
				// resources.
				string percentStr = string.Format("{0}% / {1} {2}", (int)percent, this.mediaCapacity, mbTrans);
				this._PercentLabel.Text = percentStr;
			}
			else // hidden when the drive is empty
			{
				this._ProgressBar.Visible = false;
				this._PercentLabel.Visible = false;
				this._SpaceDescLabel.Visible = false;
			}
		}

		public void DeleteimageSize(string path)
		{
			// With no capacity known, nothing is deleted and the bar is hidden.
			if (this.mediaCapacity > 0)
			{
				// removing all images resets the used size; Summary.keepsize holds the space taken by used files
				if (RemoveAllimage == true)
				{
					this.projectSize = 0;
					// The static size is cleared too, so a later UpdateDiskSizeUsage also starts
					// from zero.
					Summary.keepsize = 0;
				}
				else if (RemoveAllimage == false)
				{
					FileInfo _fileInfo;
					try
					{
						_fileInfo = new FileInfo(path);
						// get the name to find where the processed copy of this file exists
						string fileName = "\\" + _fileInfo.Name;

						// the below returns the original file processed
						string mediaOriginalFile = String.Empty;
						string mediaExportFolder = String.Empty;
						bool nonSupportedFormat = false;
						// FileInfo.Extension includes the dot, and the comparison ignores case.
						for (int idx = 0; idx < SlideShowProject.NonSupportedImageFormat.Length; idx++)
						{
							string myFormat = SlideShowProject.NonSupportedImageFormat[idx];
							if (String.Compare(myFormat, _fileInfo.Extension, System.StringComparison.InvariantCultureIgnoreCase) == 0)
							{
								nonSupportedFormat = true;
								break;
							}
						}
						string burnPrefsFilePath = string.Empty;
						// A CD project keeps SS_Prefs.txt in a per-project subfolder of temp;
						// other formats keep BurnPrefsName directly in temp.
						if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.CD)
						{
							mediaExportFolder = Path.GetTempPath() + _SlideShowPrjPreferences.TemporaryProjectName + "\\";
							burnPrefsFilePath = mediaExportFolder + "SS_Prefs.txt";
						}
						else
						{
							mediaExportFolder = Path.GetTempPath();
							burnPrefsFilePath = mediaExportFolder + _SlideShowPrjPreferences.BurnPrefsName;
						}
						if (nonSupportedFormat == true)
						{
							string myLine = string.Empty;
							StreamReader prefsReader = new StreamReader(burnPrefsFilePath);
							using (prefsReader)
							while ((myLine = prefsReader.ReadLine()) != null)
							{
								// A match at position 0 is not counted, since the test is > 0.
								if (myLine.IndexOf(fileName) > 0)
								{
									if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.CD)
									{
										// Drops the first six characters of the line; for CD the
										// rest is relative to the export folder, otherwise it is
										// used as a full path.
										mediaOriginalFile = mediaExportFolder + myLine.Substring(6);//get rid of First line##File
									}
									else
									{
										mediaOriginalFile = myLine.Substring(6); //Single file
									}
									int index = mediaOriginalFile.IndexOf(";Caption=");
									// A line with no caption ends the loop with the whole
									// remainder as the path.
									if (index > 0)
										mediaOriginalFile = mediaOriginalFile.Substring(0, index); // get rid of caption
									else
										break;
									break;
								}
							}
							prefsReader.Close();
						}
						else if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.CD)
						{
							// Supported formats on CD have their copy in the Media subfolder. For
							// other formats the path stays empty, and File.Exists returns false
							// for an empty string, so nothing is deleted.
							mediaOriginalFile = mediaExportFolder + "Media\\" + _fileInfo.Name;
						}
						if (File.Exists(mediaOriginalFile))
						{
							File.Delete(mediaOriginalFile);
						}
					}
					catch
					{
						return;
					}
				}

				this._ProgressBar.Visible = true; // hidden when the drive is empty
				this._PercentLabel.Visible = true;
				this._SpaceDescLabel.Visible = true;
				// The bar is rebuilt from Summary.keepsize as it now stands; the deleted file's
				// size is not subtracted here.
				projectSize = Summary.keepsize;
				double percent = ((this.projectSize / this.mediaCapacity) * 100.0);
				if (percent < 0)
					percent = 0;
				percent = Math.Ceiling(percent);
				this._ProgressBar.Minimum = 1;
				this._ProgressBar.Maximum = 100;
				this._ProgressBar.Current = (int)percent;
				string mbTrans = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.MB);
				string percentStr = String.Format("{0}% / {1} {2}", (int)percent, this.mediaCapacity, mbTrans);
				this._PercentLabel.Text = percentStr;
			}
			else // hidden when the drive is empty
			{
				this._ProgressBar.Visible = false;
				this._PercentLabel.Visible = false;
				this._SpaceDescLabel.Visible = false;
			}
		}

		private void Photos_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			// The wait cursor covers a possibly slow size recomputation.
			Cursor.Current = Cursors.WaitCursor;
			// Clearing it on every layout means a reset request applies only to DeleteimageSize
			// calls made before the next layout.
			RemoveAllimage = false;
			if (this.photosizeEnable)
			{
				this._Summary.DiscSize(true); // add the files needed for the cd
				this.UpdateDiskSizeUsage();
				this.photosizeEnable = false;
			}
			// StepSelect is cleared on every Layout event, whether or not sizes were recomputed.
			this._SlideShowPrjPreferences.StepSelect = false;
			Cursor.Current = Cursors.Arrow;
		}

	}//end of class
}// end of namespace
