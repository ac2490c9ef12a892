/*
 * Holds a slide show project's settings for transition, delay between slides, background music and
 * image captions, and copies them between a shared SlideShowProject and the controls. The
 * constructor builds the controls, OnLoad skins them and fills the transition list, and each
 * Activate lays them out and loads the project's values into them. Change handlers only set
 * NeedSave on the project; the values are written back by SavePreferenceValues when PrepareToLeave
 * or the preview button calls it. The project's sFullPath keeps the full music path, while the
 * text box shows only the file name.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Utilities.Diagnostics;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using ComboBox = IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox;
using Label = IXVEVO.CUE.Windows.Controls.LimitedL10N.Label;

namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
    public class Settings : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl, IWorkareaUI
    {
        private static HPDebug _HPDebug = IXVEVO.CUE.Utilities.Diagnostics.HPDebug.GetInstance();

        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _TransitionsLabel;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox _TransitionsComboBox;
        private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _PreviewButton;
        private System.Windows.Forms.CheckBox _ShowCaptionsCheckBox;

        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _ContainerPanel;
        /// <summary>
        /// Spin box for the delay, limited by InitializeComponent to the range 1 to 99.
        /// </summary>
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.NumericUpDown _SpeeddomainUpDown;
        private System.Windows.Forms.GroupBox _BgMusicGroupBox;
        private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _BrowseButton;
        private System.Windows.Forms.TextBox _BgMusicBrowseTextBox;
        private Label _SecondsLabel;
        private System.Windows.Forms.CheckBox _PlayMusiccheckBox;
        private Label _SlideShowDelayLabel;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shared with the rest of the program; this control reads and writes its fields but never
        /// replaces it.
        /// </summary>
        private SlideShowProject _SlideShowPrjPreferences = null;

        public Settings(SlideShowProject _SlideShowPrj)
        {
            _SlideShowPrjPreferences = _SlideShowPrj;

            InitializeComponent();
            // Read-only stops typing in the box, while the arrow buttons still change the value
            // within 1 to 99.
            _SpeeddomainUpDown.ReadOnly = true;
            _ToolTip.SetToolTip(this._PreviewButton, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.PreviewButtonToolTipText));
            _ToolTip.SetToolTip(this._BrowseButton, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.BrowseButtonToolTipText));

        }

        // ---------------------------------------------------------
        #region IWorkareaUI Members

        void IWorkareaUI.Deactivate()
        {
        }

        /// <summary>
        /// Needs OnLoad to have run first: setting SelectedIndex to a value past the six items
        /// added by LoadTransitions throws ArgumentOutOfRangeException.
        /// </summary>
        void IWorkareaUI.Activate()
        {
            DoLayout();

            //transition
            if (_SlideShowPrjPreferences.SlideShowType != SlideShowProject.SlideShowFormat.VCD)
            {

                // _CountMessages makes the unsupported-transition warning appear at most once per
                // instance, however often the page is activated.
                if (_SlideShowPrjPreferences.IsOtherTransition && _CountMessages == 0)
                {
                    _CountMessages = 1;
                    MessageDialog.Show(GalleryAccess.GalleryMainWindow,
                             MyImagesResourcesFactory.Resources.StringResourceManager.GetString("TransitionNotSupported"),
                             _GenericTitle,
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Warning);

                }


                // Works because the item order in LoadTransitions matches the numeric order of
                // TransitionsType, so the enum value is the list index.
                _TransitionsComboBox.SelectedIndex = (int)_SlideShowPrjPreferences.TransitionValue;
            }
            //Delay
            _SpeeddomainUpDown.Value = _SlideShowPrjPreferences.Delay;

            //Background Music
            if (_SlideShowPrjPreferences.PlayBackGroundMusic)
            {
                // Setting Checked raises _PlayMusiccheckBox_CheckedChanged if the state changes;
                // unchecking it clears BackgroundMusic before the length test below runs.
                this._PlayMusiccheckBox.Checked = true;
            }
            else
            {
                this._PlayMusiccheckBox.Checked = false;
            }

            // For a stored path ending in song.mp3, sFullPath gets the whole path and the text box
            // shows only song.mp3.
            if (_SlideShowPrjPreferences.BackgroundMusic.Length > 0)
            {
                _SlideShowPrjPreferences.sFullPath = _SlideShowPrjPreferences.BackgroundMusic;
                this._BgMusicBrowseTextBox.Text = System.IO.Path.GetFileName(_SlideShowPrjPreferences.BackgroundMusic);
            }

            if (_SlideShowPrjPreferences.ShowImageCaption)
            {
                this._ShowCaptionsCheckBox.Checked = true;
            }
            else
            {
                this._ShowCaptionsCheckBox.Checked = false;
            }
        }

        #endregion
        // ---------------------------------------------------------
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The ToolTip is created with new rather than added to components, so it is disposed
            // here on its own.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                _ToolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// In design mode the project-dependent steps are skipped.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                SkinControl();
                LoadTransitions();
            }
            base.OnLoad(e);
            // Reset after the steps above, because setting SelectedIndex in LoadTransitions raises
            // SelectedIndexChanged, which sets NeedSave.
            _SlideShowPrjPreferences.NeedSave = false;
        }

        /// <summary>
        /// Takes the back and fore colors from the application skin.
        /// </summary>
        private void SkinControl()
        {
            if (!DesignMode)
            {
                System.Drawing.Color backcolor;
                System.Drawing.Color forecolor;

                Skin.GetApplicationColors(out backcolor, out forecolor);
                this.BackColor = backcolor;
                this.ForeColor = forecolor;
            }
        }

        /// <summary>
        /// Adds six items, indices 0 to 5; the order must stay in step with
        /// SlideShowProject.TransitionsType, since indices and enum values are cast directly.
        /// </summary>
        private void LoadTransitions()
        {
            _TransitionsComboBox.Items.Add(MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.Transition_None));
            _TransitionsComboBox.Items.Add(MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.Transition_Left));
            _TransitionsComboBox.Items.Add(MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.Transition_Right));
            _TransitionsComboBox.Items.Add(MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.Transition_Top));
            _TransitionsComboBox.Items.Add(MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.Transition_Bottom));
            _TransitionsComboBox.Items.Add(MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.Transition_Clock));
             _TransitionsComboBox.SelectedIndex = (int)_SlideShowPrjPreferences.TransitionValue;
        }

        /// <summary>
        /// Most sizes, positions, fonts and texts come from the Settings resources, keyed by
        /// control name and property.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Settings));
            this._TransitionsLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._ShowCaptionsCheckBox = new System.Windows.Forms.CheckBox();
            this._TransitionsComboBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox();
            this._PreviewButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
            this._ContainerPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
            this._SpeeddomainUpDown = new IXVEVO.CUE.Windows.Controls.LimitedL10N.NumericUpDown();
            this._BgMusicGroupBox = new System.Windows.Forms.GroupBox();
            this._BrowseButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
            this._BgMusicBrowseTextBox = new System.Windows.Forms.TextBox();
            this._SecondsLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._PlayMusiccheckBox = new System.Windows.Forms.CheckBox();
            this._SlideShowDelayLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this._ContainerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._SpeeddomainUpDown)).BeginInit();
            this._BgMusicGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _TransitionsLabel
            // 
            this._TransitionsLabel.AutoSize = true;
            this._TransitionsLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TransitionsLabel.Font")));
            this._TransitionsLabel.Image = null;
            this._TransitionsLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TransitionsLabel.Location")));
            this._TransitionsLabel.Name = "_TransitionsLabel";
            this._TransitionsLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TransitionsLabel.Size")));
            this._TransitionsLabel.TabIndex = 1;
            this._TransitionsLabel.Text = resources.GetString("_TransitionsLabel.Text");
            // 
            // _ShowCaptionsCheckBox
            // 
            this._ShowCaptionsCheckBox.AccessibleDescription = resources.GetString("_ShowCaptionsCheckBox.AccessibleDescription");
            this._ShowCaptionsCheckBox.AccessibleName = resources.GetString("_ShowCaptionsCheckBox.AccessibleName");
            this._ShowCaptionsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_ShowCaptionsCheckBox.Anchor")));
            this._ShowCaptionsCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("_ShowCaptionsCheckBox.Appearance")));
            this._ShowCaptionsCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_ShowCaptionsCheckBox.BackgroundImage")));
            this._ShowCaptionsCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_ShowCaptionsCheckBox.CheckAlign")));
            this._ShowCaptionsCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_ShowCaptionsCheckBox.Dock")));
            this._ShowCaptionsCheckBox.Enabled = ((bool)(resources.GetObject("_ShowCaptionsCheckBox.Enabled")));
            this._ShowCaptionsCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("_ShowCaptionsCheckBox.FlatStyle")));
            this._ShowCaptionsCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("_ShowCaptionsCheckBox.Font")));
            this._ShowCaptionsCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("_ShowCaptionsCheckBox.Image")));
            this._ShowCaptionsCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_ShowCaptionsCheckBox.ImageAlign")));
            this._ShowCaptionsCheckBox.ImageIndex = ((int)(resources.GetObject("_ShowCaptionsCheckBox.ImageIndex")));
            this._ShowCaptionsCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_ShowCaptionsCheckBox.ImeMode")));
            this._ShowCaptionsCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("_ShowCaptionsCheckBox.Location")));
            this._ShowCaptionsCheckBox.Name = "_ShowCaptionsCheckBox";
            this._ShowCaptionsCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_ShowCaptionsCheckBox.RightToLeft")));
            this._ShowCaptionsCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("_ShowCaptionsCheckBox.Size")));
            this._ShowCaptionsCheckBox.TabIndex = ((int)(resources.GetObject("_ShowCaptionsCheckBox.TabIndex")));
            this._ShowCaptionsCheckBox.Text = resources.GetString("_ShowCaptionsCheckBox.Text");
            this._ShowCaptionsCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_ShowCaptionsCheckBox.TextAlign")));
            this._ShowCaptionsCheckBox.Visible = ((bool)(resources.GetObject("_ShowCaptionsCheckBox.Visible")));
            this._ShowCaptionsCheckBox.CheckedChanged += new System.EventHandler(this._ShowCaptionsCheckBox_CheckedChanged);
            // 
            // _TransitionsComboBox
            // 
            this._TransitionsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._TransitionsComboBox.Font = ((System.Drawing.Font)(resources.GetObject("_TransitionsComboBox.Font")));
            this._TransitionsComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_TransitionsComboBox.ImeMode")));
            this._TransitionsComboBox.ItemHeight = ((int)(resources.GetObject("_TransitionsComboBox.ItemHeight")));
            this._TransitionsComboBox.Location = ((System.Drawing.Point)(resources.GetObject("_TransitionsComboBox.Location")));
            this._TransitionsComboBox.Name = "_TransitionsComboBox";
            this._TransitionsComboBox.Size = ((System.Drawing.Size)(resources.GetObject("_TransitionsComboBox.Size")));
            this._TransitionsComboBox.TabIndex = 10;
            this._TransitionsComboBox.Text = resources.GetString("_TransitionsComboBox.Text");
            this._TransitionsComboBox.SelectedIndexChanged += new System.EventHandler(this._TransitionsComboBox_SelectedIndexChanged);
            // 
            // _PreviewButton
            // 
            this._PreviewButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._PreviewButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.Default;
            this._PreviewButton.Font = ((System.Drawing.Font)(resources.GetObject("_PreviewButton.Font")));
            this._PreviewButton.Image = null;
            this._PreviewButton.Location = ((System.Drawing.Point)(resources.GetObject("_PreviewButton.Location")));
            this._PreviewButton.Name = "_PreviewButton";
            this._PreviewButton.Size = ((System.Drawing.Size)(resources.GetObject("_PreviewButton.Size")));
            this._PreviewButton.TabIndex = 17;
            this._PreviewButton.Text = resources.GetString("_PreviewButton.Text");
            this._PreviewButton.Click += new System.EventHandler(this._PreviewButton_Click);
            // 
            // _ContainerPanel
            // 
            this._ContainerPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this._ContainerPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this._ContainerPanel.Controls.Add(this._SpeeddomainUpDown);
            this._ContainerPanel.Controls.Add(this._BgMusicGroupBox);
            this._ContainerPanel.Controls.Add(this._SecondsLabel);
            this._ContainerPanel.Controls.Add(this._PlayMusiccheckBox);
            this._ContainerPanel.Controls.Add(this._SlideShowDelayLabel);
            this._ContainerPanel.Font = ((System.Drawing.Font)(resources.GetObject("_ContainerPanel.Font")));
            this._ContainerPanel.Location = ((System.Drawing.Point)(resources.GetObject("_ContainerPanel.Location")));
            this._ContainerPanel.Name = "_ContainerPanel";
            this._ContainerPanel.Size = ((System.Drawing.Size)(resources.GetObject("_ContainerPanel.Size")));
            this._ContainerPanel.TabIndex = 20;
            // 
            // _SpeeddomainUpDown
            // 
            this._SpeeddomainUpDown.Font = ((System.Drawing.Font)(resources.GetObject("_SpeeddomainUpDown.Font")));
            this._SpeeddomainUpDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_SpeeddomainUpDown.ImeMode")));
            this._SpeeddomainUpDown.Location = ((System.Drawing.Point)(resources.GetObject("_SpeeddomainUpDown.Location")));
            this._SpeeddomainUpDown.Maximum = new System.Decimal(new int[] {
            99,
            0,
            0,
            0});
            this._SpeeddomainUpDown.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            this._SpeeddomainUpDown.Name = "_SpeeddomainUpDown";
            this._SpeeddomainUpDown.Size = ((System.Drawing.Size)(resources.GetObject("_SpeeddomainUpDown.Size")));
            this._SpeeddomainUpDown.TabIndex = 24;
            this._SpeeddomainUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._SpeeddomainUpDown.ThousandsSeparator = ((bool)(resources.GetObject("_SpeeddomainUpDown.ThousandsSeparator")));
            this._SpeeddomainUpDown.Value = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            this._SpeeddomainUpDown.ValueChanged += new System.EventHandler(this._SpeeddomainUpDown_ValueChanged);
            // 
            // _BgMusicGroupBox
            // 
            this._BgMusicGroupBox.AccessibleDescription = resources.GetString("_BgMusicGroupBox.AccessibleDescription");
            this._BgMusicGroupBox.AccessibleName = resources.GetString("_BgMusicGroupBox.AccessibleName");
            this._BgMusicGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_BgMusicGroupBox.Anchor")));
            this._BgMusicGroupBox.BackColor = System.Drawing.Color.White;
            this._BgMusicGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_BgMusicGroupBox.BackgroundImage")));
            this._BgMusicGroupBox.Controls.Add(this._BrowseButton);
            this._BgMusicGroupBox.Controls.Add(this._BgMusicBrowseTextBox);
            this._BgMusicGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_BgMusicGroupBox.Dock")));
            this._BgMusicGroupBox.Enabled = ((bool)(resources.GetObject("_BgMusicGroupBox.Enabled")));
            this._BgMusicGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("_BgMusicGroupBox.Font")));
            this._BgMusicGroupBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BgMusicGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_BgMusicGroupBox.ImeMode")));
            this._BgMusicGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("_BgMusicGroupBox.Location")));
            this._BgMusicGroupBox.Name = "_BgMusicGroupBox";
            this._BgMusicGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_BgMusicGroupBox.RightToLeft")));
            this._BgMusicGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("_BgMusicGroupBox.Size")));
            this._BgMusicGroupBox.TabIndex = ((int)(resources.GetObject("_BgMusicGroupBox.TabIndex")));
            this._BgMusicGroupBox.TabStop = false;
            this._BgMusicGroupBox.Text = resources.GetString("_BgMusicGroupBox.Text");
            this._BgMusicGroupBox.Visible = ((bool)(resources.GetObject("_BgMusicGroupBox.Visible")));
            // 
            // _BrowseButton
            // 
            this._BrowseButton.BackColor = System.Drawing.SystemColors.Control;
            this._BrowseButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.Default;
            this._BrowseButton.Font = ((System.Drawing.Font)(resources.GetObject("_BrowseButton.Font")));
            this._BrowseButton.Image = null;
            this._BrowseButton.Location = ((System.Drawing.Point)(resources.GetObject("_BrowseButton.Location")));
            this._BrowseButton.Name = "_BrowseButton";
            this._BrowseButton.OverrideMinimumWidth = true;
            this._BrowseButton.Size = ((System.Drawing.Size)(resources.GetObject("_BrowseButton.Size")));
            this._BrowseButton.TabIndex = 16;
            this._BrowseButton.Text = resources.GetString("_BrowseButton.Text");
            this._BrowseButton.Click += new System.EventHandler(this._BrowseButton_Click);
            // 
            // _BgMusicBrowseTextBox
            // 
            this._BgMusicBrowseTextBox.AccessibleDescription = resources.GetString("_BgMusicBrowseTextBox.AccessibleDescription");
            this._BgMusicBrowseTextBox.AccessibleName = resources.GetString("_BgMusicBrowseTextBox.AccessibleName");
            this._BgMusicBrowseTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_BgMusicBrowseTextBox.Anchor")));
            this._BgMusicBrowseTextBox.AutoSize = ((bool)(resources.GetObject("_BgMusicBrowseTextBox.AutoSize")));
            this._BgMusicBrowseTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_BgMusicBrowseTextBox.BackgroundImage")));
            this._BgMusicBrowseTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_BgMusicBrowseTextBox.Dock")));
            this._BgMusicBrowseTextBox.Enabled = ((bool)(resources.GetObject("_BgMusicBrowseTextBox.Enabled")));
            this._BgMusicBrowseTextBox.Font = ((System.Drawing.Font)(resources.GetObject("_BgMusicBrowseTextBox.Font")));
            this._BgMusicBrowseTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_BgMusicBrowseTextBox.ImeMode")));
            this._BgMusicBrowseTextBox.Location = ((System.Drawing.Point)(resources.GetObject("_BgMusicBrowseTextBox.Location")));
            this._BgMusicBrowseTextBox.MaxLength = ((int)(resources.GetObject("_BgMusicBrowseTextBox.MaxLength")));
            this._BgMusicBrowseTextBox.Multiline = ((bool)(resources.GetObject("_BgMusicBrowseTextBox.Multiline")));
            this._BgMusicBrowseTextBox.Name = "_BgMusicBrowseTextBox";
            this._BgMusicBrowseTextBox.PasswordChar = ((char)(resources.GetObject("_BgMusicBrowseTextBox.PasswordChar")));
            this._BgMusicBrowseTextBox.ReadOnly = true;
            this._BgMusicBrowseTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_BgMusicBrowseTextBox.RightToLeft")));
            this._BgMusicBrowseTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("_BgMusicBrowseTextBox.ScrollBars")));
            this._BgMusicBrowseTextBox.Size = ((System.Drawing.Size)(resources.GetObject("_BgMusicBrowseTextBox.Size")));
            this._BgMusicBrowseTextBox.TabIndex = ((int)(resources.GetObject("_BgMusicBrowseTextBox.TabIndex")));
            this._BgMusicBrowseTextBox.Text = resources.GetString("_BgMusicBrowseTextBox.Text");
            this._BgMusicBrowseTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("_BgMusicBrowseTextBox.TextAlign")));
            this._BgMusicBrowseTextBox.Visible = ((bool)(resources.GetObject("_BgMusicBrowseTextBox.Visible")));
            this._BgMusicBrowseTextBox.WordWrap = ((bool)(resources.GetObject("_BgMusicBrowseTextBox.WordWrap")));
            this._BgMusicBrowseTextBox.TextChanged += new System.EventHandler(this._BgMusicBrowseTextBox_TextChanged);
            // 
            // _SecondsLabel
            // 
            this._SecondsLabel.AutoSize = true;
            this._SecondsLabel.BackColor = System.Drawing.Color.White;
            this._SecondsLabel.Font = ((System.Drawing.Font)(resources.GetObject("_SecondsLabel.Font")));
            this._SecondsLabel.Image = null;
            this._SecondsLabel.Location = ((System.Drawing.Point)(resources.GetObject("_SecondsLabel.Location")));
            this._SecondsLabel.Name = "_SecondsLabel";
            this._SecondsLabel.Size = ((System.Drawing.Size)(resources.GetObject("_SecondsLabel.Size")));
            this._SecondsLabel.TabIndex = 22;
            this._SecondsLabel.Text = resources.GetString("_SecondsLabel.Text");
            // 
            // _PlayMusiccheckBox
            // 
            this._PlayMusiccheckBox.AccessibleDescription = resources.GetString("_PlayMusiccheckBox.AccessibleDescription");
            this._PlayMusiccheckBox.AccessibleName = resources.GetString("_PlayMusiccheckBox.AccessibleName");
            this._PlayMusiccheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_PlayMusiccheckBox.Anchor")));
            this._PlayMusiccheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("_PlayMusiccheckBox.Appearance")));
            this._PlayMusiccheckBox.BackColor = System.Drawing.Color.White;
            this._PlayMusiccheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_PlayMusiccheckBox.BackgroundImage")));
            this._PlayMusiccheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_PlayMusiccheckBox.CheckAlign")));
            this._PlayMusiccheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_PlayMusiccheckBox.Dock")));
            this._PlayMusiccheckBox.Enabled = ((bool)(resources.GetObject("_PlayMusiccheckBox.Enabled")));
            this._PlayMusiccheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("_PlayMusiccheckBox.FlatStyle")));
            this._PlayMusiccheckBox.Font = ((System.Drawing.Font)(resources.GetObject("_PlayMusiccheckBox.Font")));
            this._PlayMusiccheckBox.Image = ((System.Drawing.Image)(resources.GetObject("_PlayMusiccheckBox.Image")));
            this._PlayMusiccheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_PlayMusiccheckBox.ImageAlign")));
            this._PlayMusiccheckBox.ImageIndex = ((int)(resources.GetObject("_PlayMusiccheckBox.ImageIndex")));
            this._PlayMusiccheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_PlayMusiccheckBox.ImeMode")));
            this._PlayMusiccheckBox.Location = ((System.Drawing.Point)(resources.GetObject("_PlayMusiccheckBox.Location")));
            this._PlayMusiccheckBox.Name = "_PlayMusiccheckBox";
            this._PlayMusiccheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_PlayMusiccheckBox.RightToLeft")));
            this._PlayMusiccheckBox.Size = ((System.Drawing.Size)(resources.GetObject("_PlayMusiccheckBox.Size")));
            this._PlayMusiccheckBox.TabIndex = ((int)(resources.GetObject("_PlayMusiccheckBox.TabIndex")));
            this._PlayMusiccheckBox.Text = resources.GetString("_PlayMusiccheckBox.Text");
            this._PlayMusiccheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_PlayMusiccheckBox.TextAlign")));
            this._PlayMusiccheckBox.Visible = ((bool)(resources.GetObject("_PlayMusiccheckBox.Visible")));
            this._PlayMusiccheckBox.CheckedChanged += new System.EventHandler(this._PlayMusiccheckBox_CheckedChanged);
            // 
            // _SlideShowDelayLabel
            // 
            this._SlideShowDelayLabel.AutoSize = true;
            this._SlideShowDelayLabel.BackColor = System.Drawing.Color.White;
            this._SlideShowDelayLabel.Font = ((System.Drawing.Font)(resources.GetObject("_SlideShowDelayLabel.Font")));
            this._SlideShowDelayLabel.Image = null;
            this._SlideShowDelayLabel.Location = ((System.Drawing.Point)(resources.GetObject("_SlideShowDelayLabel.Location")));
            this._SlideShowDelayLabel.Name = "_SlideShowDelayLabel";
            this._SlideShowDelayLabel.Size = ((System.Drawing.Size)(resources.GetObject("_SlideShowDelayLabel.Size")));
            this._SlideShowDelayLabel.TabIndex = 20;
            this._SlideShowDelayLabel.Text = resources.GetString("_SlideShowDelayLabel.Text");
            // 
            // Settings
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._ContainerPanel);
            this.Controls.Add(this._TransitionsComboBox);
            this.Controls.Add(this._ShowCaptionsCheckBox);
            this.Controls.Add(this._TransitionsLabel);
            this.Controls.Add(this._PreviewButton);
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "Settings";
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this._ContainerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._SpeeddomainUpDown)).EndInit();
            this._BgMusicGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Sizes are fixed pixel values. A button text of 12 characters gives a width of 8 * 12 =
        /// 96 and a height of 21; texts of 10 characters or fewer keep their designed size.
        /// </summary>
        private void DoLayout()
        {
            this.AutoScroll = true;
            _TransitionsLabel.Location = new System.Drawing.Point(_TransitionsLabel.Location.X, 4);
            if (_PreviewButton.Text.Length > 10)
            {
                _PreviewButton.Size = new System.Drawing.Size(8 * _PreviewButton.Text.Length, 21);
            }

            if (_BrowseButton.Text.Length > 10)
            {
                _BrowseButton.Size = new System.Drawing.Size(8 * _BrowseButton.Text.Length, 21);
            }

            // The group box is 40 pixels wider than the text box and browse button together.
            this._BgMusicGroupBox.Width = this._BgMusicBrowseTextBox.Width + this._BrowseButton.Width + 40;

            _ContainerPanel.Location = new System.Drawing.Point(_ContainerPanel.Location.X, 50);
            // Leaves 100 pixels on the right; the panel sits at y 50 with height 138.
            _ContainerPanel.Width = this.Width - _ContainerPanel.Location.X - 100;
            _ContainerPanel.Height = 138;

            // Puts the captions check box at 50 + 138 - 2 = 186, just under the panel.
            _ShowCaptionsCheckBox.Location = new System.Drawing.Point(_ShowCaptionsCheckBox.Location.X, 50 + _ContainerPanel.Height - 2);
            _ShowCaptionsCheckBox.Visible = true;

            if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.VCD)
            {
                _TransitionsLabel.Visible = false;
                _TransitionsComboBox.Visible = false;
                _ShowCaptionsCheckBox.Visible = false;
                // For a Video CD the transition row and captions are hidden, and the panel moves
                // up to y 4, the transitions label's row.
                _ContainerPanel.Location = new System.Drawing.Point(_ContainerPanel.Location.X, _TransitionsLabel.Location.Y);
            }
            else
            {
                _TransitionsLabel.Visible = true;
                _TransitionsComboBox.Visible = true;
                _ShowCaptionsCheckBox.Visible = true;
            }

            // Keeps the preview button 5 pixels above the bottom edge of this control.
            _PreviewButton.Location = new System.Drawing.Point(_PreviewButton.Location.X, this.Height - _PreviewButton.Height - 5);
        }


        #region Public Functions

        /// <summary>
        /// Called when leaving this step; it writes the controls back to the project.
        /// </summary>
        public void PrepareToLeave(int nextStep)
        {
            SavePreferenceValues();
        }

        #endregion

        private void SavePreferenceValues()
        {
            string sBkGndMusic = this._BgMusicBrowseTextBox.Text.Trim();

            // Written even for a Video CD, where the combo box is hidden but still holds the
            // index set in LoadTransitions.
            _SlideShowPrjPreferences.Transition = (SlideShowProject.TransitionsType)_TransitionsComboBox.SelectedIndex;

            // Decimal to int cast; the spin box range 1 to 99 keeps the result in that range.
            _SlideShowPrjPreferences.Delay = (int)_SpeeddomainUpDown.Value;

            if (this._PlayMusiccheckBox.Checked)
            {
                _SlideShowPrjPreferences.PlayBackGroundMusic = true;
            }
            else
            {
                _SlideShowPrjPreferences.PlayBackGroundMusic = false;
            }

            // The stored path is copied only when a file name is shown; with an empty box
            // BackgroundMusic keeps whatever it held.
            if (this._BgMusicBrowseTextBox.Text.Length > 0)
            {
                _SlideShowPrjPreferences.BackgroundMusic = _SlideShowPrjPreferences.sFullPath;
            }

            if (this._ShowCaptionsCheckBox.Checked)
            {
                _SlideShowPrjPreferences.ShowImageCaption = true;
            }
            else
            {
                _SlideShowPrjPreferences.ShowImageCaption = false;
            }
        }

        /// <summary>
        /// Saves first so the preview uses the values now shown in the controls.
        /// </summary>
        private void _PreviewButton_Click(object sender, System.EventArgs e)
        {
            SavePreferenceValues();
            _SlideShowPrjPreferences.ShowMFCPreview();        
        }

        private void _BrowseButton_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog OpenDialog = new OpenFileDialog();
            ContextManager CM = new ContextManager();
            string path = CM.GetPath(MacroStrings.ProgramDir);
            // Drops the last 4 characters of the program directory and appends the music
            // subfolder; a 20-character path keeps its first 16.
            OpenDialog.InitialDirectory = path.Substring(0, path.Length - 4) + "\\Data\\Music";

            // Falls back to the user's music folder, then to the personal documents folder.
            if (!Directory.Exists(OpenDialog.InitialDirectory))
            {
                OpenDialog.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.MyMusic);
                if (!Directory.Exists(OpenDialog.InitialDirectory))
                {
                    OpenDialog.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                }
            }

            // The filter allows any file, so the extension is checked again after the dialog
            // closes.
            OpenDialog.Filter = "(*.mp3; *.wav; All Files (*.*))|*.mp3;*.wav;*.*";
            if (OpenDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Only .mp3 and .wav are accepted, matched without regard to case.
                if (OpenDialog.FileName.EndsWith(".mp3", StringComparison.OrdinalIgnoreCase) || OpenDialog.FileName.EndsWith(".wav", StringComparison.OrdinalIgnoreCase))
                {
                    _SlideShowPrjPreferences.sFullPath = OpenDialog.FileName;
                    this._BgMusicBrowseTextBox.Text = System.IO.Path.GetFileName(OpenDialog.FileName);
                }
                else
                {
                    MessageDialog.Show(GalleryAccess.GalleryMainWindow,
                    MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.BkGndMusicFormatWarning),
                    _GenericTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                    // Clearing the box stops a rejected file from being saved, and sFullPath keeps
                    // its previous value.
                    this._BgMusicBrowseTextBox.Text = "";
                }
            }
            // Disposed whether or not a file was chosen.
            OpenDialog.Dispose();
        }

        private void _TransitionsComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // For a Video CD the transition controls are hidden, so TransitionValue is left
            // alone.
            if (_SlideShowPrjPreferences.SlideShowType != SlideShowProject.SlideShowFormat.VCD)
            {
                 _SlideShowPrjPreferences.TransitionValue = (SlideShowProject.TransitionsType)_TransitionsComboBox.SelectedIndex;
            }

            // Marked dirty even for a Video CD, where the value itself is not stored.
            _SlideShowPrjPreferences.NeedSave = true;          
        }
               
        private void _SpeeddomainUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            _SlideShowPrjPreferences.NeedSave = true;            
        }

        /// <summary>
        /// Unchecking clears the shown name and BackgroundMusic but leaves sFullPath as it was;
        /// clearing the text also raises TextChanged.
        /// </summary>
        private void _PlayMusiccheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_PlayMusiccheckBox.Checked == false)
            {
                this._BgMusicBrowseTextBox.Text = string.Empty;
                _SlideShowPrjPreferences.BackgroundMusic = string.Empty;
            }

            _SlideShowPrjPreferences.NeedSave = true;           
        }

        /// <summary>
        /// Used as the caption of both warning dialogs.
        /// </summary>
        private string _GenericTitle = string.Empty;
        /// <summary>
        /// Counts warnings shown by Activate; once it is 1 the transition warning is skipped.
        /// </summary>
        private int _CountMessages = 0;     
        private void _BgMusicBrowseTextBox_TextChanged(object sender, System.EventArgs e)
        {
            _SlideShowPrjPreferences.NeedSave = true;            
        }

        private void _ShowCaptionsCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            _SlideShowPrjPreferences.NeedSave = true;
        }

        /// <summary>
        /// Created with the field rather than in InitializeComponent, and disposed in Dispose.
        /// </summary>
        private ToolTip _ToolTip = new ToolTip();


    }

}
