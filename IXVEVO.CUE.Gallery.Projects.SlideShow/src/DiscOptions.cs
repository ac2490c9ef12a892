/*
 * A WinForms user control that lets the user pick a writer drive and a write speed for a
 * slide-show project, and shows the media type in the chosen drive. On load it asks the project's
 * wrapper object for devices and lists those that report being writers. Choosing a drive stores
 * both indexes on the project, reads the media type and refills the speed list. The project's
 * MediaChanged event reloads the drives when one is connected or disconnected, and refreshes the
 * media text and speeds for the active drive. Selections are copied back to the project before
 * preview and on PrepareToLeave.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Diagnostics;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.BurnWrapper;
using IXVEVO.CUE.Utilities.Diagnostics;

using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using UserControl = IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl;
using Label = IXVEVO.CUE.Windows.Controls.LimitedL10N.Label;
using ComboBox = IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox;

namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
	public class DiscOptions : UserControl, IWorkareaUI
	{
    private CommandButton _PreviewButton;
    private Label _DriveLabel;
    private Label _MediaLabel;
    private Label _WriteLabel;
    private ComboBox _DriveComboBox;
    private ComboBox _WriteSpeedComboBox;
    private Label _MediaTypelabel;
    private IXVEVO.CUE.Gallery.BurnWrapper.DiscWriter discWriter;
	private System.ComponentModel.IContainer components = null;

		#region HPDEBUG
    private static HPDebug _HPDebug = HPDebug.GetInstance();
    #endregion

		#region Globals        
    /// <summary>
    /// Shared project state. It supplies the wrapper object and MediaChanged, and receives Drive,
    /// LogicalDriveIndex, DriveName, WriteSpeed, WriteSpeedIndex, ActiveDrive and NeedSave.
    /// </summary>
    private SlideShowProject _SlideShowPrjPreferences = null;
    private bool _DrivesLoaded = false;
    private ToolTip _ToolTip = new ToolTip();
		#endregion
    /// <summary>
    /// Scratch reference to a drive item. Enumeration, selection, speed loading and saving each
    /// overwrite it, so it holds only the last item touched.
    /// </summary>
    private objDriveInfo DriveInfo = null;
    public DiscOptions(SlideShowProject _SlideShowPrj)
    {
      _SlideShowPrjPreferences = _SlideShowPrj;
      // Must run before the next lines, which use controls it creates.
      InitializeComponent();
      _MediaTypelabel.Text = "";

     _ToolTip.SetToolTip(this._PreviewButton, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.PreviewButtonToolTipText));

       _SlideShowPrjPreferences.MediaChanged += new MediaChangedEventHandler(_SlideShowPrjPreferences_MediaChanged);
    }
    #region Overrides
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      if( disposing )
        _ToolTip.Dispose();
			base.Dispose( disposing );
		}

    /// <summary>
    /// Drives are enumerated only if the project reports its author script object created.
    /// Otherwise the list stays empty until a drive connect or disconnect event reloads it.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      if (!this.DesignMode)
      {
        SkinControl();
        Cursor.Current = Cursors.WaitCursor;
        if (_SlideShowPrjPreferences.AuthorScriptObjectCreated)
        {
          GetDriveDetails();
        }
        // GetDriveDetails catches its own exceptions, so this restore is reached after a failure
        // too.
        Cursor.Current = Cursors.Arrow;
      }
      base.OnLoad(e);
    }
		#endregion

    #region Skin

    private void SkinControl()
    {
      if( !DesignMode )
      {
        Color backgroundColor;
        Color textColor;
        // These skin colors replace the white background set in InitializeComponent.
        IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetApplicationColors(out backgroundColor, out textColor);
        BackColor = backgroundColor;
        ForeColor = textColor;
      }
    }
    #endregion

		#region Designer generated code		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DiscOptions));
			this._PreviewButton = new CommandButton();
      this._DriveComboBox = new ComboBox();
      this._DriveLabel = new Label();
      this._MediaLabel = new Label();
      this._WriteLabel = new Label();
      this._WriteSpeedComboBox = new ComboBox();
      this._MediaTypelabel = new Label();
      this.SuspendLayout();
			// 
			// PreviewButton
			// 
			this._PreviewButton.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
			this._PreviewButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.Default;
      this._PreviewButton.DialogResult = DialogResult.No;
			this._PreviewButton.Font = ((System.Drawing.Font)(resources.GetObject("_PreviewButton.Font")));
			this._PreviewButton.Image = ((System.Drawing.Image)(null));
			this._PreviewButton.Location = ((System.Drawing.Point)(resources.GetObject("_PreviewButton.Location")));
			this._PreviewButton.Name = "_PreviewButton";
			this._PreviewButton.Size = ((System.Drawing.Size)(resources.GetObject("_PreviewButton.Size")));
			this._PreviewButton.TabIndex = 25;
			this._PreviewButton.Text = resources.GetString("_PreviewButton.Text");
      this._PreviewButton.Click += new EventHandler(_PreviewButton_Click);
			// 
			// DriveComboBox
			// 
      this._DriveComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      this._DriveComboBox.Font = ((System.Drawing.Font)(resources.GetObject("_DriveComboBox.Font")));
      this._DriveComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_DriveComboBox.ImeMode")));
      this._DriveComboBox.ItemHeight = ((int)(resources.GetObject("_DriveComboBox.ItemHeight")));
			this._DriveComboBox.Location = ((System.Drawing.Point)(resources.GetObject("_DriveComboBox.Location")));
			this._DriveComboBox.Name = "_DriveComboBox";
			this._DriveComboBox.Size = ((System.Drawing.Size)(resources.GetObject("_DriveComboBox.Size")));
			this._DriveComboBox.TabIndex = 27;
			this._DriveComboBox.Text = resources.GetString("_DriveComboBox.Text");
			this._DriveComboBox.SelectedIndexChanged += new System.EventHandler(this._DriveComboBox_SelectedIndexChanged);
			// 
			// DriveLabel
			// 
			this._DriveLabel.Font = ((System.Drawing.Font)(resources.GetObject("_DriveLabel.Font")));
			this._DriveLabel.Image = ((System.Drawing.Image)(null));
			this._DriveLabel.Location = ((System.Drawing.Point)(resources.GetObject("_DriveLabel.Location")));
			this._DriveLabel.Name = "_DriveLabel";
			this._DriveLabel.Size = ((System.Drawing.Size)(resources.GetObject("_DriveLabel.Size")));
			this._DriveLabel.TabIndex = 26;
			this._DriveLabel.Text = resources.GetString("_DriveLabel.Text");
			// 
			// MediaLabel
			// 
			this._MediaLabel.Font = ((System.Drawing.Font)(resources.GetObject("_MediaLabel.Font")));
			this._MediaLabel.Image = ((System.Drawing.Image)(null));
			this._MediaLabel.Location = ((System.Drawing.Point)(resources.GetObject("_MediaLabel.Location")));
			this._MediaLabel.Name = "_MediaLabel";
			this._MediaLabel.Size = ((System.Drawing.Size)(resources.GetObject("_MediaLabel.Size")));
			this._MediaLabel.TabIndex = 26;
			this._MediaLabel.Text = resources.GetString("_MediaLabel.Text");
			// 
			// WriteLabel
			// 
			this._WriteLabel.Font = ((System.Drawing.Font)(resources.GetObject("_WriteLabel.Font")));
			this._WriteLabel.Image = ((System.Drawing.Image)(null));
			this._WriteLabel.Location = ((System.Drawing.Point)(resources.GetObject("_WriteLabel.Location")));
			this._WriteLabel.Name = "_WriteLabel";
			this._WriteLabel.Size = ((System.Drawing.Size)(resources.GetObject("_WriteLabel.Size")));
			this._WriteLabel.TabIndex = 26;
			this._WriteLabel.Text = resources.GetString("_WriteLabel.Text");
			// 
			// WriteSpeedComboBox
			// 
			this._WriteSpeedComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      this._WriteSpeedComboBox.Font = ((System.Drawing.Font)(resources.GetObject("_WriteSpeedComboBox.Font")));
      this._WriteSpeedComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_WriteSpeedComboBox.ImeMode")));
      this._WriteSpeedComboBox.ItemHeight = ((int)(resources.GetObject("_WriteSpeedComboBox.ItemHeight")));
      this._WriteSpeedComboBox.Location = ((System.Drawing.Point)(resources.GetObject("_WriteSpeedComboBox.Location")));
			this._WriteSpeedComboBox.Name = "_WriteSpeedComboBox";
			this._WriteSpeedComboBox.Size = ((System.Drawing.Size)(resources.GetObject("_WriteSpeedComboBox.Size")));
			this._WriteSpeedComboBox.TabIndex = 27;
			this._WriteSpeedComboBox.Text = resources.GetString("_WriteSpeedComboBox.Text");
			this._WriteSpeedComboBox.SelectedIndexChanged += new System.EventHandler(this._WriteSpeedComboBox_SelectedIndexChanged);
			// 
			// MediaTypelabel
			// 
			this._MediaTypelabel.Font = ((System.Drawing.Font)(resources.GetObject("_MediaTypelabel.Font")));
			this._MediaTypelabel.Image = ((System.Drawing.Image)(null));
			this._MediaTypelabel.Location = ((System.Drawing.Point)(resources.GetObject("_MediaTypelabel.Location")));
			this._MediaTypelabel.Name = "_MediaTypelabel";
			this._MediaTypelabel.Size = ((System.Drawing.Size)(resources.GetObject("_MediaTypelabel.Size")));
			this._MediaTypelabel.TabIndex = 28;
			this._MediaTypelabel.Text = resources.GetString("_MediaTypelabel.Text");

			// 
			// DiscOptions
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this._MediaTypelabel);
			this.Controls.Add(this._DriveComboBox);
			this.Controls.Add(this._DriveLabel);
			this.Controls.Add(this._PreviewButton);
			this.Controls.Add(this._MediaLabel);
			this.Controls.Add(this._WriteLabel);
			this.Controls.Add(this._WriteSpeedComboBox);
			
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "DiscOptions";
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion
		
		#region IWorkareaUI

		void IWorkareaUI.Deactivate()
		{
		}

		/// <summary>
		/// Assumes the stored Drive and WriteSpeed positions are within the current lists, since
		/// the SelectedIndex setters here are not guarded.
		/// </summary>
		void IWorkareaUI.Activate()
		{
      _DriveLabel.AutoSize = true;
      _MediaLabel.AutoSize = true;
      _MediaTypelabel.AutoSize = true;
      _WriteLabel.AutoSize = true;

      if (_PreviewButton.Text.Length > 10)
      {
        // A 15-character caption gives a width of 8 * 15 = 120 at height 21. Captions of 10
        // characters or fewer keep the designer size.
        _PreviewButton.Size = new Size(8 * _PreviewButton.Text.Length, 21);
      }
      if (_SlideShowPrjPreferences.Drive != -1)
      {
        // A changed drive position raises SelectedIndexChanged, which reloads the speeds and
        // selects the first one. The stored speed is therefore applied after this so it is not
        // overwritten.
        _DriveComboBox.SelectedIndex = _SlideShowPrjPreferences.Drive;
      }

      if (_SlideShowPrjPreferences.WriteSpeed != -1)
      {
        _WriteSpeedComboBox.SelectedIndex = _SlideShowPrjPreferences.WriteSpeed;
      }
		}

		/// <summary>
		/// nextStep is not used. Leaving always saves the current selections.
		/// </summary>
		public void PrepareToLeave(int nextStep)
		{
      SavePreferenceValues();
		}
		#endregion

		#region Event handlers

		private void _PreviewButton_Click(object sender, EventArgs e)
		{     
      // Saving first lets the preview see the current drive and speed choices.
      SavePreferenceValues();
			_SlideShowPrjPreferences.ShowMFCPreview();
		}

		#endregion

    private void GetDriveDetails()
    {
      try
      {

        // Drives are enumerated once. After the flag is set, later calls return without
        // reloading; MediaChanged clears it when a drive comes or goes. An early return on a
        // wrapper error leaves the flag false, so the next call tries again.
        if (!_DrivesLoaded)
        {
          if (_SlideShowPrjPreferences.ASWrapperObject != null)
          {
            string driveName = string.Empty;
            int totalCount = 0, deviceType = 0;
            int result = -1;
            bool driveExists = false;
            _DriveComboBox.Items.Clear();
            _SlideShowPrjPreferences.ASWrapperObject.GetDeviceCount(out totalCount, out result);
            // The code treats a result of 0 as success and anything else as failure.
            if (result != 0)
            {
              MessageDialog.Show(GalleryAccess.GalleryMainWindow, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.GetDriveError), 
                MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.GenericTitle), MessageBoxButtons.OK, MessageBoxIcon.Error);
              // Returns after the list was cleared and before the flag is set, so the drive list
              // is left empty.
              return;
            }
            if (totalCount > 0)
            {
              for (int i = 0; i < totalCount; i++)
              {
                result = -1;
                int isWriter = 0;
                // The stored DriveIndex is the loop position i; later calls pass it back to the
                // wrapper as the drive's index.
                _SlideShowPrjPreferences.ASWrapperObject.GetDriveName(ref i, ref driveName, out deviceType, out isWriter, out result);
                if (result != 0)
                {
                  MessageDialog.Show(GalleryAccess.GalleryMainWindow, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.GetDriveError), 
                    MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.GenericTitle), MessageBoxButtons.OK, MessageBoxIcon.Error);
                  return;
                }
                // Only drives reporting isWriter == 1 are listed, so a combo index can
                // differ from the device index. Both are kept: Drive holds the combo position,
                // LogicalDriveIndex the device position.
                if (isWriter == 1)
                {
                  DriveInfo = new objDriveInfo();
                  DriveInfo.DriveIndex = i;
                  DriveInfo.DriveName = driveName;
                  _DriveComboBox.Items.Add(this.DriveInfo);
                  driveExists = true;

                }
              }
              if (driveExists)
              {
                // After the Clear above, SelectedIndex is -1, so this always raises
                // SelectedIndexChanged and loads the media type and speeds for the first writer.
                _DriveComboBox.SelectedIndex = 0;
                _SlideShowPrjPreferences.Drive = 0;


              }
              else
              {
                // With no writer found, both lists are disabled. Only LoadWriteSpeedComboBox turns
                // the speed list back on.
                _DriveComboBox.Enabled = false;
                _WriteSpeedComboBox.Enabled = false;
              }


            }
            else
            {
              _DriveComboBox.Enabled = false;
              _WriteSpeedComboBox.Enabled = false;

            }
          }
          // Set even when ASWrapperObject is null, so no retry happens until a drive connect or
          // disconnect clears the flag.
          _DrivesLoaded = true;
        }
      }
      catch (Exception ex)
      {
        Trace.WriteLine("GetDriveDetails: " + ex.Message);
      }
    }

    private void _DriveComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      string sMediaType = string.Empty;
      Cursor myCursor = this.Cursor;
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        _MediaTypelabel.Text = string.Empty;
        _SlideShowPrjPreferences.NeedSave = true;
        // With no selection, SelectedItem is null and the next line throws. The catch then
        // restores the cursor and traces the message.
        DriveInfo = (objDriveInfo)_DriveComboBox.SelectedItem;
        _SlideShowPrjPreferences.LogicalDriveIndex = DriveInfo.DriveIndex;
        _SlideShowPrjPreferences.Drive = _DriveComboBox.SelectedIndex;
        _SlideShowPrjPreferences.GetMediaType(ref sMediaType);
        _MediaTypelabel.Text = sMediaType;
        if (_DriveComboBox.SelectedIndex > -1)
        {
          LoadWriteSpeedComboBox();
        }
        // Keeps the first two characters, so a name beginning "E:" gives "E:". MediaChanged
        // compares args.Drive with this value. A shorter name throws and ends in the catch.
        _SlideShowPrjPreferences.ActiveDrive = DriveInfo.DriveName.Substring(0, 2);
        Cursor.Current = myCursor;

      }
      catch (Exception ex)
      {
        Cursor.Current = myCursor;
        Trace.WriteLine("Drive Selected Changed: " + ex.Message);
      }
    }

    private void _WriteSpeedComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Only marks the project dirty. The speed itself is read when SavePreferenceValues runs.
      _SlideShowPrjPreferences.NeedSave = true;
    }
    /// <summary>
    /// Drive is written first. If nothing is selected, the cast gives null and the next property
    /// access throws, leaving Drive at -1 and the later values unchanged.
    /// </summary>
    private void SavePreferenceValues()
    {
      this.DriveInfo = null;
      try
      {
        _SlideShowPrjPreferences.Drive = _DriveComboBox.SelectedIndex;
        DriveInfo = (objDriveInfo)_DriveComboBox.SelectedItem;
        _SlideShowPrjPreferences.LogicalDriveIndex = DriveInfo.DriveIndex;
        if (_DriveComboBox.SelectedIndex > -1)
        {
          // objDriveInfo.ToString returns DriveName, so this stores the displayed name.
          _SlideShowPrjPreferences.DriveName = DriveInfo.ToString();
        }
        // WriteSpeed keeps the list position, while WriteSpeedIndex below keeps the numeric speed
        // parsed from the text.
        _SlideShowPrjPreferences.WriteSpeed = _WriteSpeedComboBox.SelectedIndex;
        if (_WriteSpeedComboBox.Text != string.Empty && _WriteSpeedComboBox.Text.Length > 1)
        {
          // Strips the "x" suffix and parses the rest, so "16x" gives 16 and "8x" gives 8. Text
          // of one character or none is not parsed and leaves WriteSpeedIndex unchanged.
          _SlideShowPrjPreferences.WriteSpeedIndex = Convert.ToInt32(_WriteSpeedComboBox.Text.Replace("x", ""));
        }
      }
      catch (Exception ex)
      {
        Trace.WriteLine("SavePreferenceValues: " + ex.Message);
      }
    }

    /// <summary>
    /// Drive changes are handled before media changes, so the active-drive check runs against the
    /// reloaded list.
    /// </summary>
    private void _SlideShowPrjPreferences_MediaChanged(object sender, MediaEventArgs args)
    {
       Cursor myCursor = this.Cursor;
      string sMediaType = "";
      Cursor.Current = Cursors.WaitCursor;
      if (args.MediaKinds == MediaEventKinds.DriveConnected || args.MediaKinds == MediaEventKinds.DriveDisconnected)
      {
        // Clearing the flag makes GetDriveDetails enumerate again instead of returning at once.
        _DrivesLoaded = false;
        GetDriveDetails();
        LoadWriteSpeedComboBox();
      }
      // A plain string comparison, so only an event whose Drive text exactly matches the stored
      // two characters updates the label and speeds.
      if (args.Drive == _SlideShowPrjPreferences.ActiveDrive)
      {
        if (args.MediaKinds == MediaEventKinds.MediaInserted)
        {
          try
          {
            _MediaTypelabel.Text = string.Empty;
            _SlideShowPrjPreferences.GetMediaType(ref sMediaType);
            _MediaTypelabel.Text = sMediaType;
            this.LoadWriteSpeedComboBox();
            Cursor.Current = myCursor;
          }
          catch (Exception ex)
          {
            Cursor.Current = myCursor;
            Trace.WriteLine("Drive opened: " + ex.Message);

          }
        }
        else if (args.MediaKinds == MediaEventKinds.MediaRemoved)
        {
          // The speed list is emptied and disabled until a MediaInserted event for this drive
          // reloads it.
          _MediaTypelabel.Text = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.NotPresent);
          _WriteSpeedComboBox.Items.Clear();
          _WriteSpeedComboBox.Enabled = false;
          Cursor.Current = myCursor;
        }
      }
    }

    /// <summary>
    /// Speeds are queried by the selected item's device index, not by its position in the list. A
    /// nonzero result from GetSpeedCount leaves the list empty with its Enabled state unchanged.
    /// </summary>
    private void LoadWriteSpeedComboBox()
    {
      int logicalIndex = 0;
      int result = -1;
      int totalWriteSpeeds = 0;
      string writeSpeed = "";
      
      try
      {
        DriveInfo = (objDriveInfo)_DriveComboBox.SelectedItem;
        logicalIndex = DriveInfo.DriveIndex;
        _WriteSpeedComboBox.Items.Clear();
        _SlideShowPrjPreferences.ASWrapperObject.GetSpeedCount(logicalIndex, out totalWriteSpeeds, out result);
        if (result == 0)
        {
          if(totalWriteSpeeds > 0)
          {
            for (int i = 0; i < totalWriteSpeeds; i++)
            {
              result = -1;
              _SlideShowPrjPreferences.ASWrapperObject.GetSpeedValues(logicalIndex, i, ref writeSpeed, out result);
              // A failed GetSpeedValues skips only that entry, and the loop goes on to the next
              // speed index.
              if (result == 0)
              {
                bool exists = false;
                // Skips speed strings already in the list. exists is set when a match is found.
                for (int counter = 0; counter < _WriteSpeedComboBox.Items.Count; counter++)
                {
                  if (_WriteSpeedComboBox.Items[counter].ToString() == writeSpeed)
                  {
                    exists = true;
                    break;
                  }
                }
                if (!exists)
                {
                  _WriteSpeedComboBox.Items.Add(writeSpeed);
                }
              }
              // Each reload selects the first speed once the list has one, which raises
              // SelectedIndexChanged and marks the project as needing a save.
              if (_WriteSpeedComboBox.Items.Count > 0)
                _WriteSpeedComboBox.SelectedIndex = 0;
              _WriteSpeedComboBox.Enabled = true;
            }
          }
          else
          {
            _WriteSpeedComboBox.Enabled =false ;
          }
        }
      }
      catch (Exception ex)
      {
        Trace.WriteLine("Loading WriteSpeed Combobox: " + ex.Message);
      }

    }
    /// <summary>
    /// Item type for the drive list. ToString supplies the text the combo shows and the DriveName
    /// saved to the project, and throws if DriveName is null.
    /// </summary>
    private class objDriveInfo
    {
      private int _DriveIndex;
      private string _DriveName;

      public int DriveIndex
      {
        get { return _DriveIndex; }
        set { _DriveIndex = value; }
      }

      public string DriveName
      {
        get { return _DriveName; }
        set { _DriveName = value; }
      }
      public override string ToString()
      {
        return _DriveName.ToString();
      }

      public objDriveInfo() { }
    }
	}
}
