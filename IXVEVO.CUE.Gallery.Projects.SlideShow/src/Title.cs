/*
 * Edits the title slide of a slide show project: whether to include it, a background colour, and
 * two title lines, each with its own size and colour. The constructor fills the colour lists with
 * hue-sorted known colours and the size lists with localized names, then lines every input up at
 * x=200. Activate attaches the selection handlers, copies the font treatment providers' current
 * values into the lists once, and then loads the values saved in the shared SlideShowProject. Each
 * handled selection is passed to its provider and sets NeedSave, and a size change also caps its
 * title line's length. PrepareToLeave and the preview button write the control values back to the
 * project. One _SyncedWithProject flag is shared by Activate, the provider setters and the
 * handlers, so provider values are copied into the lists only until it is first set.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Windows.Forms;
using IXVEVO.CUE.Utilities;
using IXVEVO.CUE.Utilities.Diagnostics;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Windows.Controls.OneVoice;

namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
    /// <summary>
    /// The host drives this panel through the IWorkareaUI Activate and Deactivate calls and through
    /// PrepareToLeave. The project passed to the constructor is read on Activate and written on
    /// leave or preview.
    /// </summary>
    public class Title : IXVEVO.CUE.Windows.Controls.LimitedL10N.UserControl, IWorkareaUI, ITextUI
    {
        #region Size Constants

        /// <summary>
        /// Height in pixels that ColorComboBox_MeasureItem gives each swatch row in an open colour
        /// list.
        /// </summary>
        private const int DroppedItemHeight = 20;
        /// <summary>
        /// Height ColorComboBox_MeasureItem gives the closed edit field, which it sees as index -1.
        /// </summary>
        private const int EditFieldHeight = 16;

        #endregion Size Constants

        #region ObservedComponents

        private System.Windows.Forms.TextBox _Line1TextBox;
        private System.Windows.Forms.TextBox _Line2TextBox;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox _FontColor1ComboBox;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _FontColor1Label;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox _FontSize1ComboBox;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _FontSize1Label;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox _FontColor2ComboBox;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _FontColor2Label;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox _FontSize2ComboBox;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _FontSize2Label;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _BGColorLabel;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox _BGColorComboBox;
        private CommandButton _PreviewButton;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _Line1Label;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _line2Label;
        private System.Windows.Forms.CheckBox _IncludeTitlecheckBox;

        #endregion ObservedComponents

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Receives background colour selections from _BGColorComboBox. While it is null, a
        /// background change only sets NeedSave.
        /// </summary>
        private ISupportFontTreatments _FontTreatmentProvider = null;
        private ISupportFontTreatments _Font1TreatmentProvider = null;
        private ISupportFontTreatments _Font2TreatmentProvider = null;
        /// <summary>
        /// Set true after the first provider synchronization or after the first selection a handler
        /// passes to a provider. Once it is true, Activate and the provider setters no longer copy
        /// provider values into the lists. Because one flag covers all three providers, only the
        /// first setter that runs with the flag false synchronizes; later setters just store their
        /// reference.
        /// </summary>
        private bool _SyncedWithProject = false;
        /// <summary>
        /// Caption for the length warning dialogs. Nothing in this class assigns it, so it keeps
        /// string.Empty.
        /// </summary>
        string _GenericTitle = string.Empty;
        /// <summary>
        /// Shared project: Activate reads saved values from it, SavePreferenceValues writes them,
        /// and every handler sets its NeedSave flag.
        /// </summary>
        SlideShowProject _SlideShowPrjPreferences = null;
        /// <summary>
        /// Holds the tooltip attached to the preview button in the constructor.
        /// </summary>
        System.Windows.Forms.ToolTip _ToolTip = new System.Windows.Forms.ToolTip();
        public Title(SlideShowProject _SlideShowPrj)
        {
            // attach the project reference
            this._SlideShowPrjPreferences = _SlideShowPrj;
            // The project reference is stored before this call on purpose. LoadFontColors then
            // selects default colours, which fires the colour SelectedIndexChanged handlers the
            // designer attached, and those handlers set NeedSave on the project. With no providers
            // set yet, that flag is the only effect.
            InitializeComponent();
            // Load the font color combo box
            LoadFontColors();
            // Load the font size combo box
            LoadFontSizes();

             // Normalize the left side of all objects
            int nColumnWidth = 200; //set the left fields to a fixed width
            // Stretches the include-title checkbox to the control's full width so its localized
            // text is not clipped.
            _IncludeTitlecheckBox.Width = Width;
            _BGColorLabel.AutoSize = true;
            _Line1Label.AutoSize = true;
            _FontSize1Label.AutoSize = true;
            _FontColor1Label.AutoSize = true;
            _line2Label.AutoSize = true;
            _FontSize2Label.AutoSize = true;
            _FontColor2Label.AutoSize = true;

            // Every label is given the same 200-pixel column so that each row's input starts at
            // the same x.
            _BGColorLabel.Width = _Line1Label.Width = _FontSize1Label.Width = _FontColor1Label.Width = _line2Label.Width
                = _FontSize2Label.Width = _FontColor2Label.Width = nColumnWidth;

            // Each input moves to x=200 and keeps the Y that the resources gave it, so rows stay
            // where the designer placed them.
            _BGColorComboBox.Location = new Point(nColumnWidth, _BGColorComboBox.Location.Y);
            _Line1TextBox.Location = new Point(nColumnWidth, _Line1TextBox.Location.Y);
            _FontColor1ComboBox.Location = new Point(nColumnWidth, _FontColor1ComboBox.Location.Y);
            _FontSize1ComboBox.Location = new Point(nColumnWidth, _FontSize1ComboBox.Location.Y);
            _Line2TextBox.Location = new Point(nColumnWidth, _Line2TextBox.Location.Y);
            _FontColor2ComboBox.Location = new Point(nColumnWidth, _FontColor2ComboBox.Location.Y);
            _FontSize2ComboBox.Location = new Point(nColumnWidth, _FontSize2ComboBox.Location.Y);

            // The tooltip text comes from the shared string resource manager rather than from this
            // control's resx.
            _ToolTip.SetToolTip(_PreviewButton, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.PreviewButtonToolTipText));

            // The size handlers that normally set MaxLength are only attached in Activate, so
            // starting limits are set here. 22 and 43 are the limits those handlers use for the
            // Largest and Small cases.
            _Line1TextBox.MaxLength = 22;
            _Line2TextBox.MaxLength = 43;
        }

        #region Control Skinning
        /// <summary>
        /// Skinning runs before base.OnLoad raises the Load event, so Load subscribers already see
        /// the application colours.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if(!DesignMode)
                SkinControl();

            base.OnLoad(e);
        }
        /// <summary>
        /// Copies the application's back and fore colours from the skin onto this control. In
        /// design mode nothing changes, and the designer keeps the White BackColor set in
        /// InitializeComponent.
        /// </summary>
        private void SkinControl()
        {
            if (!DesignMode)
            {
                // Always skin to the application colors.
                System.Drawing.Color backColor, foreColor;
                IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetApplicationColors(out backColor, out foreColor);
                this.BackColor = backColor;
                this.ForeColor = foreColor;
            }
        } 
        #endregion

        /// <summary>
        /// Standard dispose pattern: the component container is disposed only on an explicit
        /// dispose, never from a finalizer pass.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Most properties are read from this control's resx by "control.Property" keys, so text,
        /// sizes and positions can differ per culture. The three colour lists are OwnerDrawVariable
        /// and route drawing through the MeasureItem and DrawItem handlers. SelectedIndexChanged
        /// handlers are attached here for the colour lists only, not the size lists. Layout stays
        /// suspended until ResumeLayout(false) at the end.
        /// </summary>
        private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Title));
			this._IncludeTitlecheckBox = new System.Windows.Forms.CheckBox();
			this._Line1TextBox = new System.Windows.Forms.TextBox();
			this._Line2TextBox = new System.Windows.Forms.TextBox();
			this._FontColor1ComboBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox();
			this._FontColor1Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._FontSize1ComboBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox();
			this._FontSize1Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._FontColor2ComboBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox();
			this._FontColor2Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._FontSize2ComboBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox();
			this._FontSize2Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._BGColorLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._BGColorComboBox = new IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox();
			this._PreviewButton = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
			this._Line1Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._line2Label = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this.SuspendLayout();
			// 
			// _IncludeTitlecheckBox
			// 
			this._IncludeTitlecheckBox.AccessibleDescription = resources.GetString("_IncludeTitlecheckBox.AccessibleDescription");
			this._IncludeTitlecheckBox.AccessibleName = resources.GetString("_IncludeTitlecheckBox.AccessibleName");
			this._IncludeTitlecheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_IncludeTitlecheckBox.Anchor")));
			this._IncludeTitlecheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("_IncludeTitlecheckBox.Appearance")));
			this._IncludeTitlecheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_IncludeTitlecheckBox.BackgroundImage")));
			this._IncludeTitlecheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_IncludeTitlecheckBox.CheckAlign")));
			this._IncludeTitlecheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_IncludeTitlecheckBox.Dock")));
			this._IncludeTitlecheckBox.Enabled = ((bool)(resources.GetObject("_IncludeTitlecheckBox.Enabled")));
			this._IncludeTitlecheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("_IncludeTitlecheckBox.FlatStyle")));
			this._IncludeTitlecheckBox.Font = ((System.Drawing.Font)(resources.GetObject("_IncludeTitlecheckBox.Font")));
			this._IncludeTitlecheckBox.Image = ((System.Drawing.Image)(resources.GetObject("_IncludeTitlecheckBox.Image")));
			this._IncludeTitlecheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_IncludeTitlecheckBox.ImageAlign")));
			this._IncludeTitlecheckBox.ImageIndex = ((int)(resources.GetObject("_IncludeTitlecheckBox.ImageIndex")));
			this._IncludeTitlecheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_IncludeTitlecheckBox.ImeMode")));
			this._IncludeTitlecheckBox.Location = ((System.Drawing.Point)(resources.GetObject("_IncludeTitlecheckBox.Location")));
			this._IncludeTitlecheckBox.Name = "_IncludeTitlecheckBox";
			this._IncludeTitlecheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_IncludeTitlecheckBox.RightToLeft")));
			this._IncludeTitlecheckBox.Size = ((System.Drawing.Size)(resources.GetObject("_IncludeTitlecheckBox.Size")));
			this._IncludeTitlecheckBox.TabIndex = ((int)(resources.GetObject("_IncludeTitlecheckBox.TabIndex")));
			this._IncludeTitlecheckBox.Text = resources.GetString("_IncludeTitlecheckBox.Text");
			this._IncludeTitlecheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_IncludeTitlecheckBox.TextAlign")));
			this._IncludeTitlecheckBox.Visible = ((bool)(resources.GetObject("_IncludeTitlecheckBox.Visible")));
			this._IncludeTitlecheckBox.CheckedChanged += new System.EventHandler(this._IncludeTitlecheckBox_CheckedChanged);
			// 
			// _Line1TextBox
			// 
			this._Line1TextBox.AccessibleDescription = resources.GetString("_Line1TextBox.AccessibleDescription");
			this._Line1TextBox.AccessibleName = resources.GetString("_Line1TextBox.AccessibleName");
			this._Line1TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_Line1TextBox.Anchor")));
			this._Line1TextBox.AutoSize = ((bool)(resources.GetObject("_Line1TextBox.AutoSize")));
			this._Line1TextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_Line1TextBox.BackgroundImage")));
			this._Line1TextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_Line1TextBox.Dock")));
			this._Line1TextBox.Enabled = ((bool)(resources.GetObject("_Line1TextBox.Enabled")));
			this._Line1TextBox.Font = ((System.Drawing.Font)(resources.GetObject("_Line1TextBox.Font")));
			this._Line1TextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_Line1TextBox.ImeMode")));
			this._Line1TextBox.Location = ((System.Drawing.Point)(resources.GetObject("_Line1TextBox.Location")));
			this._Line1TextBox.MaxLength = ((int)(resources.GetObject("_Line1TextBox.MaxLength")));
			this._Line1TextBox.Multiline = ((bool)(resources.GetObject("_Line1TextBox.Multiline")));
			this._Line1TextBox.Name = "_Line1TextBox";
			this._Line1TextBox.PasswordChar = ((char)(resources.GetObject("_Line1TextBox.PasswordChar")));
			this._Line1TextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_Line1TextBox.RightToLeft")));
			this._Line1TextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("_Line1TextBox.ScrollBars")));
			this._Line1TextBox.Size = ((System.Drawing.Size)(resources.GetObject("_Line1TextBox.Size")));
			this._Line1TextBox.TabIndex = ((int)(resources.GetObject("_Line1TextBox.TabIndex")));
			this._Line1TextBox.Text = resources.GetString("_Line1TextBox.Text");
			this._Line1TextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("_Line1TextBox.TextAlign")));
			this._Line1TextBox.Visible = ((bool)(resources.GetObject("_Line1TextBox.Visible")));
			this._Line1TextBox.WordWrap = ((bool)(resources.GetObject("_Line1TextBox.WordWrap")));
			this._Line1TextBox.TextChanged += new System.EventHandler(this._Line1TextBox_TextChanged);
			// 
			// _Line2TextBox
			// 
			this._Line2TextBox.AccessibleDescription = resources.GetString("_Line2TextBox.AccessibleDescription");
			this._Line2TextBox.AccessibleName = resources.GetString("_Line2TextBox.AccessibleName");
			this._Line2TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_Line2TextBox.Anchor")));
			this._Line2TextBox.AutoSize = ((bool)(resources.GetObject("_Line2TextBox.AutoSize")));
			this._Line2TextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_Line2TextBox.BackgroundImage")));
			this._Line2TextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_Line2TextBox.Dock")));
			this._Line2TextBox.Enabled = ((bool)(resources.GetObject("_Line2TextBox.Enabled")));
			this._Line2TextBox.Font = ((System.Drawing.Font)(resources.GetObject("_Line2TextBox.Font")));
			this._Line2TextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_Line2TextBox.ImeMode")));
			this._Line2TextBox.Location = ((System.Drawing.Point)(resources.GetObject("_Line2TextBox.Location")));
			this._Line2TextBox.MaxLength = ((int)(resources.GetObject("_Line2TextBox.MaxLength")));
			this._Line2TextBox.Multiline = ((bool)(resources.GetObject("_Line2TextBox.Multiline")));
			this._Line2TextBox.Name = "_Line2TextBox";
			this._Line2TextBox.PasswordChar = ((char)(resources.GetObject("_Line2TextBox.PasswordChar")));
			this._Line2TextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_Line2TextBox.RightToLeft")));
			this._Line2TextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("_Line2TextBox.ScrollBars")));
			this._Line2TextBox.Size = ((System.Drawing.Size)(resources.GetObject("_Line2TextBox.Size")));
			this._Line2TextBox.TabIndex = ((int)(resources.GetObject("_Line2TextBox.TabIndex")));
			this._Line2TextBox.Text = resources.GetString("_Line2TextBox.Text");
			this._Line2TextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("_Line2TextBox.TextAlign")));
			this._Line2TextBox.Visible = ((bool)(resources.GetObject("_Line2TextBox.Visible")));
			this._Line2TextBox.WordWrap = ((bool)(resources.GetObject("_Line2TextBox.WordWrap")));
			this._Line2TextBox.TextChanged += new System.EventHandler(this._Line2TextBox_TextChanged);
			// 
			// _FontColor1ComboBox
			// 
			this._FontColor1ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this._FontColor1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._FontColor1ComboBox.Font = ((System.Drawing.Font)(resources.GetObject("_FontColor1ComboBox.Font")));
			this._FontColor1ComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_FontColor1ComboBox.ImeMode")));
			this._FontColor1ComboBox.ItemHeight = ((int)(resources.GetObject("_FontColor1ComboBox.ItemHeight")));
			this._FontColor1ComboBox.Location = ((System.Drawing.Point)(resources.GetObject("_FontColor1ComboBox.Location")));
			this._FontColor1ComboBox.Name = "_FontColor1ComboBox";
			this._FontColor1ComboBox.Size = ((System.Drawing.Size)(resources.GetObject("_FontColor1ComboBox.Size")));
			this._FontColor1ComboBox.TabIndex = 7;
			this._FontColor1ComboBox.Text = resources.GetString("_FontColor1ComboBox.Text");
			this._FontColor1ComboBox.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this._FontColor1ComboBox_MeasureItem);
			this._FontColor1ComboBox.SelectedIndexChanged += new System.EventHandler(this._FontColor1ComboBox_SelectedIndexChanged);
			this._FontColor1ComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this._FontColor1ComboBox_DrawItem);
			// 
			// _FontColor1Label
			// 
			this._FontColor1Label.Font = ((System.Drawing.Font)(resources.GetObject("_FontColor1Label.Font")));
			this._FontColor1Label.Image = null;
			this._FontColor1Label.Location = ((System.Drawing.Point)(resources.GetObject("_FontColor1Label.Location")));
			this._FontColor1Label.Name = "_FontColor1Label";
			this._FontColor1Label.Size = ((System.Drawing.Size)(resources.GetObject("_FontColor1Label.Size")));
			this._FontColor1Label.TabIndex = 6;
			this._FontColor1Label.Text = resources.GetString("_FontColor1Label.Text");
			// 
			// _FontSize1ComboBox
			// 
			this._FontSize1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._FontSize1ComboBox.Font = ((System.Drawing.Font)(resources.GetObject("_FontSize1ComboBox.Font")));
			this._FontSize1ComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_FontSize1ComboBox.ImeMode")));
			this._FontSize1ComboBox.ItemHeight = ((int)(resources.GetObject("_FontSize1ComboBox.ItemHeight")));
			this._FontSize1ComboBox.Location = ((System.Drawing.Point)(resources.GetObject("_FontSize1ComboBox.Location")));
			this._FontSize1ComboBox.Name = "_FontSize1ComboBox";
			this._FontSize1ComboBox.Size = ((System.Drawing.Size)(resources.GetObject("_FontSize1ComboBox.Size")));
			this._FontSize1ComboBox.TabIndex = 9;
			this._FontSize1ComboBox.Text = resources.GetString("_FontSize1ComboBox.Text");
			// 
			// _FontSize1Label
			// 
			this._FontSize1Label.Font = ((System.Drawing.Font)(resources.GetObject("_FontSize1Label.Font")));
			this._FontSize1Label.Image = null;
			this._FontSize1Label.Location = ((System.Drawing.Point)(resources.GetObject("_FontSize1Label.Location")));
			this._FontSize1Label.Name = "_FontSize1Label";
			this._FontSize1Label.Size = ((System.Drawing.Size)(resources.GetObject("_FontSize1Label.Size")));
			this._FontSize1Label.TabIndex = 8;
			this._FontSize1Label.Text = resources.GetString("_FontSize1Label.Text");
			// 
			// _FontColor2ComboBox
			// 
			this._FontColor2ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this._FontColor2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._FontColor2ComboBox.Font = ((System.Drawing.Font)(resources.GetObject("_FontColor2ComboBox.Font")));
			this._FontColor2ComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_FontColor2ComboBox.ImeMode")));
			this._FontColor2ComboBox.ItemHeight = ((int)(resources.GetObject("_FontColor2ComboBox.ItemHeight")));
			this._FontColor2ComboBox.Location = ((System.Drawing.Point)(resources.GetObject("_FontColor2ComboBox.Location")));
			this._FontColor2ComboBox.Name = "_FontColor2ComboBox";
			this._FontColor2ComboBox.Size = ((System.Drawing.Size)(resources.GetObject("_FontColor2ComboBox.Size")));
			this._FontColor2ComboBox.TabIndex = 13;
			this._FontColor2ComboBox.Text = resources.GetString("_FontColor2ComboBox.Text");
			this._FontColor2ComboBox.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this._FontColor2ComboBox_MeasureItem);
			this._FontColor2ComboBox.SelectedIndexChanged += new System.EventHandler(this._FontColor2ComboBox_SelectedIndexChanged);
			this._FontColor2ComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this._FontColor2ComboBox_DrawItem);
			// 
			// _FontColor2Label
			// 
			this._FontColor2Label.Font = ((System.Drawing.Font)(resources.GetObject("_FontColor2Label.Font")));
			this._FontColor2Label.Image = null;
			this._FontColor2Label.Location = ((System.Drawing.Point)(resources.GetObject("_FontColor2Label.Location")));
			this._FontColor2Label.Name = "_FontColor2Label";
			this._FontColor2Label.Size = ((System.Drawing.Size)(resources.GetObject("_FontColor2Label.Size")));
			this._FontColor2Label.TabIndex = 12;
			this._FontColor2Label.Text = resources.GetString("_FontColor2Label.Text");
			// 
			// _FontSize2ComboBox
			// 
			this._FontSize2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._FontSize2ComboBox.Font = ((System.Drawing.Font)(resources.GetObject("_FontSize2ComboBox.Font")));
			this._FontSize2ComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_FontSize2ComboBox.ImeMode")));
			this._FontSize2ComboBox.ItemHeight = ((int)(resources.GetObject("_FontSize2ComboBox.ItemHeight")));
			this._FontSize2ComboBox.Location = ((System.Drawing.Point)(resources.GetObject("_FontSize2ComboBox.Location")));
			this._FontSize2ComboBox.Name = "_FontSize2ComboBox";
			this._FontSize2ComboBox.Size = ((System.Drawing.Size)(resources.GetObject("_FontSize2ComboBox.Size")));
			this._FontSize2ComboBox.TabIndex = 15;
			this._FontSize2ComboBox.Text = resources.GetString("_FontSize2ComboBox.Text");
			// 
			// _FontSize2Label
			// 
			this._FontSize2Label.Font = ((System.Drawing.Font)(resources.GetObject("_FontSize2Label.Font")));
			this._FontSize2Label.Image = null;
			this._FontSize2Label.Location = ((System.Drawing.Point)(resources.GetObject("_FontSize2Label.Location")));
			this._FontSize2Label.Name = "_FontSize2Label";
			this._FontSize2Label.Size = ((System.Drawing.Size)(resources.GetObject("_FontSize2Label.Size")));
			this._FontSize2Label.TabIndex = 14;
			this._FontSize2Label.Text = resources.GetString("_FontSize2Label.Text");
			// 
			// _BGColorLabel
			// 
			this._BGColorLabel.Font = ((System.Drawing.Font)(resources.GetObject("_BGColorLabel.Font")));
			this._BGColorLabel.Image = null;
			this._BGColorLabel.Location = ((System.Drawing.Point)(resources.GetObject("_BGColorLabel.Location")));
			this._BGColorLabel.Name = "_BGColorLabel";
			this._BGColorLabel.Size = ((System.Drawing.Size)(resources.GetObject("_BGColorLabel.Size")));
			this._BGColorLabel.TabIndex = 2;
			this._BGColorLabel.Text = resources.GetString("_BGColorLabel.Text");
			// 
			// _BGColorComboBox
			// 
			this._BGColorComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this._BGColorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._BGColorComboBox.Font = ((System.Drawing.Font)(resources.GetObject("_BGColorComboBox.Font")));
			this._BGColorComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_BGColorComboBox.ImeMode")));
			this._BGColorComboBox.ItemHeight = ((int)(resources.GetObject("_BGColorComboBox.ItemHeight")));
			this._BGColorComboBox.Location = ((System.Drawing.Point)(resources.GetObject("_BGColorComboBox.Location")));
			this._BGColorComboBox.Name = "_BGColorComboBox";
			this._BGColorComboBox.Size = ((System.Drawing.Size)(resources.GetObject("_BGColorComboBox.Size")));
			this._BGColorComboBox.TabIndex = 3;
			this._BGColorComboBox.Text = resources.GetString("_BGColorComboBox.Text");
			this._BGColorComboBox.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this._BGColorComboBox_MeasureItem);
			this._BGColorComboBox.SelectedIndexChanged += new System.EventHandler(this._BGColorComboBox_SelectedIndexChanged);
			this._BGColorComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this._BGColorComboBox_DrawItem);
			// 
			// _PreviewButton
			// 
			this._PreviewButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._PreviewButton.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.Normal;
			this._PreviewButton.Font = ((System.Drawing.Font)(resources.GetObject("_PreviewButton.Font")));
			this._PreviewButton.Image = null;
			this._PreviewButton.Location = ((System.Drawing.Point)(resources.GetObject("_PreviewButton.Location")));
			this._PreviewButton.Name = "_PreviewButton";
			this._PreviewButton.Size = ((System.Drawing.Size)(resources.GetObject("_PreviewButton.Size")));
			this._PreviewButton.TabIndex = 16;
			this._PreviewButton.Text = resources.GetString("_PreviewButton.Text");
			this._PreviewButton.Click += new System.EventHandler(this._PreviewButton_Click);
			// 
			// _Line1Label
			// 
			this._Line1Label.Font = ((System.Drawing.Font)(resources.GetObject("_Line1Label.Font")));
			this._Line1Label.Image = null;
			this._Line1Label.Location = ((System.Drawing.Point)(resources.GetObject("_Line1Label.Location")));
			this._Line1Label.Name = "_Line1Label";
			this._Line1Label.Size = ((System.Drawing.Size)(resources.GetObject("_Line1Label.Size")));
			this._Line1Label.TabIndex = 17;
			this._Line1Label.Text = resources.GetString("_Line1Label.Text");
			// 
			// _line2Label
			// 
			this._line2Label.Font = ((System.Drawing.Font)(resources.GetObject("_line2Label.Font")));
			this._line2Label.Image = null;
			this._line2Label.Location = ((System.Drawing.Point)(resources.GetObject("_line2Label.Location")));
			this._line2Label.Name = "_line2Label";
			this._line2Label.Size = ((System.Drawing.Size)(resources.GetObject("_line2Label.Size")));
			this._line2Label.TabIndex = 18;
			this._line2Label.Text = resources.GetString("_line2Label.Text");
			// 
			// Title
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this._line2Label);
			this.Controls.Add(this._Line1Label);
			this.Controls.Add(this._PreviewButton);
			this.Controls.Add(this._BGColorComboBox);
			this.Controls.Add(this._IncludeTitlecheckBox);
			this.Controls.Add(this._BGColorLabel);
			this.Controls.Add(this._Line1TextBox);
			this.Controls.Add(this._FontColor1ComboBox);
			this.Controls.Add(this._FontSize1ComboBox);
			this.Controls.Add(this._FontColor1Label);
			this.Controls.Add(this._FontSize1Label);
			this.Controls.Add(this._FontColor2Label);
			this.Controls.Add(this._FontSize2Label);
			this.Controls.Add(this._FontSize2ComboBox);
			this.Controls.Add(this._Line2TextBox);
			this.Controls.Add(this._FontColor2ComboBox);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "Title";
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
        #endregion
        #region IWorkareaUI Members
        /// <summary>
        /// Called each time the panel becomes active, and must be paired with Deactivate. The size
        /// handlers are added without a prior removal, so a second Activate without a Deactivate in
        /// between would run them twice per change.
        /// </summary>
        void IWorkareaUI.Activate()
        {
            // Long localized captions widen the button to 8 pixels per character at a fixed height
            // of 21. For example, 14 characters gives a 112 by 21 button, while 10 or fewer keep
            // the resource size.
            if (_PreviewButton.Text.Length > 10)
            {
                _PreviewButton.Size = new Size(8 * _PreviewButton.Text.Length, 21);
            }

            // Handlers attached here are detached in Deactivate. Selection changes made while the
            // panel is inactive therefore do not reach the providers or mark the project. The
            // colour handlers the designer attached are detached first, so each runs once.
            _BGColorComboBox.SelectedIndexChanged -= _BGColorComboBox_SelectedIndexChanged;
            _FontColor1ComboBox.SelectedIndexChanged -= _FontColor1ComboBox_SelectedIndexChanged;
            _FontColor2ComboBox.SelectedIndexChanged -= _FontColor2ComboBox_SelectedIndexChanged;
            _BGColorComboBox.SelectedIndexChanged += _BGColorComboBox_SelectedIndexChanged;
            _FontColor1ComboBox.SelectedIndexChanged += _FontColor1ComboBox_SelectedIndexChanged;
            _FontColor2ComboBox.SelectedIndexChanged += _FontColor2ComboBox_SelectedIndexChanged;
            // The size handlers are attached only here, so size selections made in the constructor
            // or before activation never reach the providers or the MaxLength switch.
            _FontSize1ComboBox.SelectedIndexChanged += _FontSize1ComboBox_SelectedIndexChanged;
            _FontSize2ComboBox.SelectedIndexChanged += _FontSize2ComboBox_SelectedIndexChanged;

            // This runs after the handlers are attached, so each selection it makes is passed back
            // to the provider and sets NeedSave. It also runs before the saved project values
            // load, so saved indexes win wherever they are set.
            if (!_SyncedWithProject)
            {
                SynchronizeFontColors(_BGColorComboBox, _FontTreatmentProvider);
                SynchronizeFontColors(_FontColor1ComboBox, _Font1TreatmentProvider);
                SynchronizeFontColors(_FontColor2ComboBox, _Font2TreatmentProvider);
                SynchronizeFontSizes(_FontSize1ComboBox, _Font1TreatmentProvider);
                SynchronizeFontSizes(_FontSize2ComboBox, _Font2TreatmentProvider);
                _SyncedWithProject = true;
            }

            if (_SlideShowPrjPreferences.IncludeTitleAsFirstSlide)
            {
                _IncludeTitlecheckBox.Checked = true;
            }
            else
            {
                _IncludeTitlecheckBox.Checked = false;
            }
            // A saved index of -1 means no colour was stored, so the list keeps its current
            // selection.
            if (_SlideShowPrjPreferences.BackGroundColorIndex > -1)
            {
                _BGColorComboBox.SelectedIndex = _SlideShowPrjPreferences.BackGroundColorIndex;
            }
            // Setting Text here raises _Line1TextBox_TextChanged, which updates ProjectName and
            // TitleScreenName from the saved title.
            _Line1TextBox.Text = _SlideShowPrjPreferences.FirstTitle.ToString();
            // The stored size enum is used directly as the list index, so its value must be 0 to 4
            // in Smallest-to-Largest order. Unlike the colours, it is not checked against -1
            // first.
            _FontSize1ComboBox.SelectedIndex = (int)_SlideShowPrjPreferences.FirstTitleFontSize;
            if (_SlideShowPrjPreferences.FirstTitleColorIndex > -1)
            {
                _FontColor1ComboBox.SelectedIndex = _SlideShowPrjPreferences.FirstTitleColorIndex;
            }
            _Line2TextBox.Text = _SlideShowPrjPreferences.SecondTitle.ToString();
            _FontSize2ComboBox.SelectedIndex = (int)_SlideShowPrjPreferences.SecondTitleFontSize;
            if (_SlideShowPrjPreferences.SecondTitleColorIndex > -1)
            {
                _FontColor2ComboBox.SelectedIndex = _SlideShowPrjPreferences.SecondTitleColorIndex;
            }
        }
        /// <summary>
        /// Removes only the five selection handlers. Text and checkbox handlers stay attached, so
        /// edits made while inactive still set NeedSave.
        /// </summary>
        void IWorkareaUI.Deactivate()
        {
            _BGColorComboBox.SelectedIndexChanged -= _BGColorComboBox_SelectedIndexChanged;
            _FontColor1ComboBox.SelectedIndexChanged -= _FontColor1ComboBox_SelectedIndexChanged;
            _FontColor2ComboBox.SelectedIndexChanged -= _FontColor2ComboBox_SelectedIndexChanged;
            _FontSize1ComboBox.SelectedIndexChanged -= _FontSize1ComboBox_SelectedIndexChanged;
            _FontSize2ComboBox.SelectedIndexChanged -= _FontSize2ComboBox_SelectedIndexChanged;
        }
        #endregion

        #region ISupportFontTreatments Members

        /// <summary>
        /// Background colour provider. Setting it copies the provider's current colour into
        /// _BGColorComboBox only if no synchronization has happened yet.
        /// </summary>
        public ISupportFontTreatments FontTreatmentProvider
        {
            get
            {
                return _FontTreatmentProvider;
            }
            set
            {
                _FontTreatmentProvider = value;
                if (!_SyncedWithProject)
                {
                    SynchronizeFontColors(_BGColorComboBox, _FontTreatmentProvider);
                    _SyncedWithProject = true;
                }
            }
        }
        public ISupportFontTreatments Font1TreatmentProvider
        {
            get
            {
                return _Font1TreatmentProvider;
            }
            set
            {
                _Font1TreatmentProvider = value;
                if (!_SyncedWithProject)
                {
                    SynchronizeFontColors(_FontColor1ComboBox, _Font1TreatmentProvider);
                    SynchronizeFontSizes(_FontSize1ComboBox, _Font1TreatmentProvider);
                    _SyncedWithProject = true;
                }
            }
        }
        public ISupportFontTreatments Font2TreatmentProvider
        {
            get
            {
                return _Font2TreatmentProvider;
            }
            set
            {
                _Font2TreatmentProvider = value;
                if (!_SyncedWithProject)
                {
                    SynchronizeFontColors(_FontColor2ComboBox, _Font2TreatmentProvider);
                    SynchronizeFontSizes(_FontSize2ComboBox, _Font2TreatmentProvider);
                    _SyncedWithProject = true;
                }
            }
        }

        #endregion

        #region Support Methods

        /// <summary>
        /// The same FontColor instances go into all three lists, so a given index names the same
        /// colour in each. The designer-attached colour handlers fire when the defaults are
        /// selected at the end.
        /// </summary>
        private void LoadFontColors()
        {
            // Both indexes stay 0 when DimGray or White is not found. In that case the first
            // colour after the hue sort becomes the default; if a colour matches more than once,
            // the last match wins.
            int nColorDimGrayIndex = 0;
            int nColorWhiteIndex = 0;
            FontColorCollection fontColors;

            // Create and load the local fonts
            GenerateDefaultFontColorCollection(out fontColors);
            // Sort them by hue so that they go in an appealing order
            fontColors.SortByHue();

            // Loop through, select default indexes and load the combo boxes
            for (int i = 0; i < fontColors.Count; i++)
            {
                if (fontColors[i].Color == System.Drawing.Color.DimGray)
                {
                    nColorDimGrayIndex = i;
                }
                if (fontColors[i].Color == System.Drawing.Color.White)
                {
                    nColorWhiteIndex = i;
                }
                this._BGColorComboBox.Items.Add(fontColors[i]);
                this._FontColor1ComboBox.Items.Add(fontColors[i]);
                this._FontColor2ComboBox.Items.Add(fontColors[i]);
            }
            // Default to the indexes that we found in the set of colors
            this._BGColorComboBox.SelectedIndex = nColorDimGrayIndex;
            this._FontColor1ComboBox.SelectedIndex = nColorWhiteIndex;
            this._FontColor2ComboBox.SelectedIndex = nColorWhiteIndex;
        }
        /// <summary>
        /// Walks the contiguous block of named web colours in KnownColor, which is 167 - 28 + 1 =
        /// 140 entries. Transparent and the system UI colours sit outside this range. Each colour
        /// is paired with its enum member name.
        /// </summary>
        private void GenerateDefaultFontColorCollection(out FontColorCollection fontColors)
        {
            fontColors = new FontColorCollection();
            // Built-in Colors are KnownColors AliceBlue (28) through YellowGreen (167)
            for (KnownColor knownColor = KnownColor.AliceBlue; knownColor <= KnownColor.YellowGreen; knownColor++)
            {
                System.Drawing.Color color = System.Drawing.Color.FromKnownColor(knownColor);
                string name = Enum.GetName(typeof(KnownColor), knownColor);
                FontColor newFontColor = new FontColor(name, color);
                fontColors.Add(newFontColor);
            }
        }
        private void LoadFontSizes()
        {
            int nDefaultFontSize = 0;

            this._FontSize1ComboBox.Items.Add(MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.FontSizeSmallest));
            this._FontSize1ComboBox.Items.Add(MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.FontSizeSmaller));
            this._FontSize1ComboBox.Items.Add(MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.FontSizeMedium));
            this._FontSize1ComboBox.Items.Add(MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.FontSizeLarger));
            nDefaultFontSize = this._FontSize1ComboBox.Items.Add(MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.FontSizeLargest));
            this._FontSize1ComboBox.SelectedIndex = nDefaultFontSize;

            this._FontSize2ComboBox.Items.Add(MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.FontSizeSmallest));
            nDefaultFontSize = this._FontSize2ComboBox.Items.Add(MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.FontSizeSmaller));
            this._FontSize2ComboBox.Items.Add(MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.FontSizeMedium));
            this._FontSize2ComboBox.Items.Add(MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.FontSizeLarger));
            this._FontSize2ComboBox.Items.Add(MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.FontSizeLargest));

            this._FontSize2ComboBox.SelectedIndex = nDefaultFontSize;
        }
        /// <summary>
        /// Reads the provider's current colour. A provider exception is treated as no colour, which
        /// falls back to index 0 in the overload below.
        /// </summary>
        private void SynchronizeFontColors(IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox fontColorComboBox, ISupportFontTreatments fontTreatmentProvider)
        {
            FontColor defaultColor = null;
            if (fontTreatmentProvider != null)
            {
                try
                {
                    defaultColor = fontTreatmentProvider.CurrentFontColor;
                }
                catch (Exception)
                {
                    defaultColor = null;
                }
            }
            SynchronizeFontColors(fontColorComboBox, fontTreatmentProvider, defaultColor);
        }

        /// <summary>
        /// Does nothing when the provider is null, even if a colour is passed. Otherwise it selects
        /// the colour's index, or 0 when the colour is null or not in the list. IndexOf uses the
        /// item's Equals, so the match depends on FontColor equality.
        /// </summary>
        private void SynchronizeFontColors(IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox fontColorComboBox, ISupportFontTreatments fontTreatmentProvider, FontColor defaultColor)
        {
            if (fontTreatmentProvider != null)
            {
                int nDefaultIndex = -1;
                if (defaultColor != null)
                {
                    nDefaultIndex = fontColorComboBox.Items.IndexOf(defaultColor);
                }

                if (nDefaultIndex == -1)
                {
                    nDefaultIndex = 0;
                }
                fontColorComboBox.SelectedIndex = nDefaultIndex;
            }
        }
        /// <summary>
        /// -1 cast to FontSize is the marker for no size. A null provider or a provider exception
        /// leaves it in place, so the list keeps its selection.
        /// </summary>
        private void SynchronizeFontSizes(IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox fontSizeComboBox, ISupportFontTreatments fontTreatmentProvider)
        {
            FontSize defaultSize = (FontSize)(-1);
            if (fontTreatmentProvider != null)
            {
                try
                {
                    defaultSize = fontTreatmentProvider.CurrentFontSize;
                }
                catch (Exception)
                {
                    defaultSize = (FontSize)(-1);
                }
            }
            SynchronizeFontSizes(fontSizeComboBox, defaultSize);
        }
        /// <summary>
        /// The size value is used directly as the list index, relying on the order built in
        /// LoadFontSizes.
        /// </summary>
        private void SynchronizeFontSizes(IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox fontSizeComboBox, FontSize defaultSize)
        {
            if (defaultSize != (FontSize)(-1))
            {
                fontSizeComboBox.SelectedIndex = (int)defaultSize;
            }
        }

        /// <summary>
        /// Each of the three colour lists passes itself to the shared painter, which reads the item
        /// from that list; sender is ignored.
        /// </summary>
        private void _BGColorComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ColorComboBox_DrawItem(_BGColorComboBox, sender, e);
        }
        private void _FontColor1ComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ColorComboBox_DrawItem(this._FontColor1ComboBox, sender, e);
        }
        private void _FontColor2ComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ColorComboBox_DrawItem(this._FontColor2ComboBox, sender, e);
        }
        /// <summary>
        /// All three colour lists share one measuring rule, so their row heights always match.
        /// </summary>
        private void _BGColorComboBox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            ColorComboBox_MeasureItem(sender, e);
        }
        private void _FontColor1ComboBox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            ColorComboBox_MeasureItem(sender, e);
        }
        private void _FontColor2ComboBox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            ColorComboBox_MeasureItem(sender, e);
        }

        /// <summary>
        /// Paints one colour swatch. With 200 by 20 bounds at (0,20), an unselected dropped row is
        /// cleared white and then filled at (4,24) with size 192 by 12 and outlined black. A
        /// selected row is filled and outlined across its full bounds, while the closed edit field
        /// is filled without an outline. The brush and pen live only for this call and are disposed
        /// in the finally block, even if painting throws.
        /// </summary>
        private void ColorComboBox_DrawItem(IXVEVO.CUE.Windows.Controls.LimitedL10N.ComboBox fontColorComboBox, object sender, DrawItemEventArgs e)
        {
            SolidBrush whiteBrush = null;
            Pen blackPen = null;
            try
            {
                // Multiple use resources allocated for the duration
                whiteBrush = new SolidBrush(Color.White);
                blackPen = new Pen(Color.Black, 1);

                // Logic for the rectangle size to draw:
                // the edit field fills its bounds without an outline,
                // a selected item fills its bounds, any other item is
                // deflated by 4 units on each side over a cleared background.
                bool bClearBackground = false;
                bool bDrawOutline = true;
                Rectangle outputRect;
                if ((e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit)
                {
                    bDrawOutline = false;
                    outputRect = e.Bounds;
                }
                else if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    outputRect = e.Bounds;
                }
                else
                {
                    outputRect = Rectangle.Inflate(e.Bounds, -4, -4);
                    bClearBackground = true;
                }

                // Fill the background 
                if (bClearBackground)
                {
                    e.Graphics.FillRectangle(whiteBrush, e.Bounds);
                }

                FontColor fontColor;
                // Index -1 is the edit portion with nothing selected, so a black swatch stands in
                // for the missing item.
                if (e.Index < 0)
                {
                    // this is for the editable part of the combo box and can be anything we want to display when nothing is selected
                    fontColor = new FontColor("Black", Color.Black);
                }
                else
                {
                    fontColor = fontColorComboBox.Items[e.Index] as FontColor;
                }
                // The swatch brush is disposed by the using block as soon as the swatch and its
                // outline are drawn.
                using (SolidBrush brush = new SolidBrush(fontColor.Color))
                {
                    // Draw the rectangle
                    e.Graphics.FillRectangle(brush, outputRect);
                    if (bDrawOutline)
                    {
                        e.Graphics.DrawRectangle(blackPen, outputRect);
                    }
                }
            }
            // Clean up resources after use, this will always happen here
            finally
            {
                if (whiteBrush != null)
                {
                    whiteBrush.Dispose();
                }
                if (blackPen != null)
                {
                    blackPen.Dispose();
                }
            }
        }
        /// <summary>
        /// OwnerDrawVariable raises this once per item. The edit field, at index -1, gets 16 pixels
        /// and each dropped row gets 20.
        /// </summary>
        private void ColorComboBox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            if (e.Index == -1)
            {
                e.ItemHeight = EditFieldHeight;
                return;
            }
            e.ItemHeight = DroppedItemHeight;
        }

        /// <summary>
        /// Provider exceptions are swallowed here without a trace. NeedSave is set even when there
        /// is no provider or no selection.
        /// </summary>
        private void _BGColorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((_FontTreatmentProvider != null) && (this._BGColorComboBox.SelectedIndex != -1))
            {
                FontColor fontColor = this._BGColorComboBox.SelectedItem as FontColor;
                try
                {
                    _FontTreatmentProvider.SelectFontColor(fontColor);
                }
                catch (Exception)
                {
                }
                _SyncedWithProject = true;
            }
            
            _SlideShowPrjPreferences.NeedSave = true;
        }
        /// <summary>
        /// Same flow as the background handler, except a provider failure is written to Trace
        /// instead of being silently dropped.
        /// </summary>
        private void _FontColor1ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Font1TreatmentProvider != null && this._FontColor1ComboBox.SelectedIndex != -1)
            {
                FontColor fontColor = this._FontColor1ComboBox.SelectedItem as FontColor;
                try
                {
                    _Font1TreatmentProvider.SelectFontColor(fontColor);
                }
                catch (Exception Err)
                {
                    Trace.WriteLine("Font Color Selection Error:" + Err.Message);
                }
                _SyncedWithProject = true;
            }
            _SlideShowPrjPreferences.NeedSave = true;
        }
        private void _FontColor2ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Font2TreatmentProvider != null && this._FontColor2ComboBox.SelectedIndex != -1)
            {
                FontColor fontColor = this._FontColor2ComboBox.SelectedItem as FontColor;
                try
                {
                    _Font2TreatmentProvider.SelectFontColor(fontColor);
                }
                catch (Exception Err)
                {
                    Trace.WriteLine("Font2 Color Selection Error:" + Err.Message);
                }
                _SyncedWithProject = true;
            }
            
            _SlideShowPrjPreferences.NeedSave = true;
        }
        private void _FontSize1ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Font1TreatmentProvider != null && this._FontSize1ComboBox.SelectedIndex != -1)
            {
                FontSize fontSize = (FontSize)this._FontSize1ComboBox.SelectedIndex;
                try
                {
                    _Font1TreatmentProvider.SelectFontSize(fontSize);
                }
                catch (Exception Err)
                {
                    Trace.WriteLine("Font Size 1 Selection Error:" + Err.Message);
                }
                _SyncedWithProject = true;
            }
            _SlideShowPrjPreferences.NeedSave = true;
            // The same index is cast to SlideShowProject.FontSize here and to FontSize above, so
            // both enums must follow the list order.
            switch ((SlideShowProject.FontSize)_FontSize1ComboBox.SelectedIndex)
            {
                case SlideShowProject.FontSize.Largest:
                    _Line1TextBox.MaxLength = 22;
                    if(_Line1TextBox.Text.Length > 22)
                    {
                        MessageDialog.Show(GalleryAccess.GalleryMainWindow, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.LineFontMatchWarning), _GenericTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        _Line1TextBox.Text = _Line1TextBox.Text.Substring(0, 22);
                    }
                  break;
                case SlideShowProject.FontSize.Large:
                    _Line1TextBox.MaxLength = 29;
                      if (_Line1TextBox.Text.Length > 29)
                      {
                          MessageDialog.Show(GalleryAccess.GalleryMainWindow, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.LineFontMatchWarning), _GenericTitle,
                              MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                          _Line1TextBox.Text = _Line1TextBox.Text.Substring(0, 29);
                      }
                  break;
                case SlideShowProject.FontSize.Medium:
                    _Line1TextBox.MaxLength = 36;
                  if (_Line1TextBox.Text.Length > 36)
                  {
                      MessageDialog.Show(GalleryAccess.GalleryMainWindow, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.LineFontMatchWarning), _GenericTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                      _Line1TextBox.Text = _Line1TextBox.Text.Substring(0, 36);
                  }
                  break;
                case SlideShowProject.FontSize.Small:
                    _Line1TextBox.MaxLength = 43;
                    if (_Line1TextBox.Text.Length > 43)
                    {
                        MessageDialog.Show(GalleryAccess.GalleryMainWindow, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.LineFontMatchWarning), _GenericTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        _Line1TextBox.Text = _Line1TextBox.Text.Substring(0, 43);
                    }
                  break;
                case SlideShowProject.FontSize.Smallest:
                    _Line1TextBox.MaxLength = 50;
                      if (_Line1TextBox.Text.Length > 50)
                      {
                          MessageDialog.Show(GalleryAccess.GalleryMainWindow, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.LineFontMatchWarning), _GenericTitle,
                              MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                          _Line1TextBox.Text = _Line1TextBox.Text.Substring(0, 50);
                      }
                  break;

                default:
                  break;
            }
        }
        private void _FontSize2ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Font2TreatmentProvider != null && this._FontSize2ComboBox.SelectedIndex != -1)
            {
                FontSize fontSize = (FontSize)this._FontSize2ComboBox.SelectedIndex;
                try
                {
                    _Font2TreatmentProvider.SelectFontSize(fontSize);
                }
                catch (Exception Err)
                {
                    Trace.WriteLine("Font Size 2 Selection Error:" + Err.Message);
                }
                _SyncedWithProject = true;
            }
           
            _SlideShowPrjPreferences.NeedSave = true;
            switch ((SlideShowProject.FontSize)_FontSize2ComboBox.SelectedIndex)
            {
                case SlideShowProject.FontSize.Largest:
                    _Line2TextBox.MaxLength = 22;
                    if (_Line2TextBox.Text.Length > 22)
                    {
                        MessageDialog.Show(GalleryAccess.GalleryMainWindow, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.LineFontMatchWarning), _GenericTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        _Line2TextBox.Text = _Line2TextBox.Text.Substring(0, 22);
                    }
                  break;
                case SlideShowProject.FontSize.Large:
                    _Line2TextBox.MaxLength = 29;
                      if (_Line2TextBox.Text.Length > 29)
                      {
                          MessageDialog.Show(GalleryAccess.GalleryMainWindow, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.LineFontMatchWarning), _GenericTitle,
                              MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                          _Line2TextBox.Text = _Line2TextBox.Text.Substring(0, 29);
                      }
                  break;
                case SlideShowProject.FontSize.Medium:
                    _Line2TextBox.MaxLength = 36;
                  if (_Line2TextBox.Text.Length > 36)
                  {
                      MessageDialog.Show(GalleryAccess.GalleryMainWindow, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.LineFontMatchWarning), _GenericTitle,
                          MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                      _Line2TextBox.Text = _Line2TextBox.Text.Substring(0, 36);
                  }
                  break;
                case SlideShowProject.FontSize.Small:
                    _Line2TextBox.MaxLength = 43;
                    if (_Line2TextBox.Text.Length > 43)
                    {
                        MessageDialog.Show(GalleryAccess.GalleryMainWindow, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.LineFontMatchWarning), _GenericTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        _Line2TextBox.Text = _Line2TextBox.Text.Substring(0, 43);
                    }
                  break;
                case SlideShowProject.FontSize.Smallest:
                    _Line2TextBox.MaxLength = 50;
                    if (_Line2TextBox.Text.Length > 50)
                    {
                        MessageDialog.Show(GalleryAccess.GalleryMainWindow, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.LineFontMatchWarning), _GenericTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        _Line2TextBox.Text = _Line2TextBox.Text.Substring(0, 50);
                    }
                  break;

                default:
                  break;
            }
        }

        /// <summary>
        /// nextStep is not used. Leaving the panel always writes every control value back to the
        /// project.
        /// </summary>
        public void PrepareToLeave(int nextStep)
        {
            SavePreferenceValues();
        }
        /// <summary>
        /// Each colour is stored twice, as the swatch's display name and as its list index.
        /// Activate restores colours from the index only. Title text is trimmed before saving. Each
        /// colour list must have a selected item, which the constructor's default selection
        /// provides.
        /// </summary>
        private void SavePreferenceValues()
        {
            if ( _IncludeTitlecheckBox.Checked == true)
                _SlideShowPrjPreferences.IncludeTitleAsFirstSlide = true;
            else
               _SlideShowPrjPreferences.IncludeTitleAsFirstSlide = false;

           FontColor fontColor= _BGColorComboBox.SelectedItem as FontColor;
            _SlideShowPrjPreferences.BackGroundColor = fontColor.DisplayName.ToString();
            _SlideShowPrjPreferences.BackGroundColorIndex = _BGColorComboBox.SelectedIndex;
            _SlideShowPrjPreferences.FirstTitle = _Line1TextBox.Text.Trim();
            _SlideShowPrjPreferences.FirstTitleFontSize = (SlideShowProject.FontSize)_FontSize1ComboBox.SelectedIndex;
             fontColor = _FontColor1ComboBox.SelectedItem as FontColor;
            _SlideShowPrjPreferences.FirstTitleColor = fontColor.DisplayName.ToString();
            _SlideShowPrjPreferences.FirstTitleColorIndex = _FontColor1ComboBox.SelectedIndex;
            _SlideShowPrjPreferences.SecondTitle = _Line2TextBox.Text.Trim();
            _SlideShowPrjPreferences.SecondTitleFontSize = (SlideShowProject.FontSize)_FontSize2ComboBox.SelectedIndex;
            fontColor = _FontColor2ComboBox.SelectedItem as FontColor;
            _SlideShowPrjPreferences.SecondTitleColor = fontColor.DisplayName.ToString();
            _SlideShowPrjPreferences.SecondTitleColorIndex = _FontColor2ComboBox.SelectedIndex;
            
        }

        #endregion
        private static HPDebug _HPDebug = HPDebug.GetInstance();
        
        /// <summary>
        /// Saves first so the preview reflects what is currently in the controls, not the last
        /// saved values.
        /// </summary>
        private void _PreviewButton_Click(object sender, EventArgs e)
        {
            SavePreferenceValues();
            _SlideShowPrjPreferences.ShowMFCPreview();
        }

        /// <summary>
        /// Only marks the project dirty; the checked state itself is written in
        /// SavePreferenceValues.
        /// </summary>
        private void _IncludeTitlecheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _SlideShowPrjPreferences.NeedSave = true;
        }

        /// <summary>
        /// Runs on every edit. Non-empty text becomes the project name and sets TitleScreenName.
        /// Empty text clears that flag and picks a localized default name for CD, VCD or DVD, while
        /// any other format keeps the previous name.
        /// </summary>
        private void _Line1TextBox_TextChanged(object sender, EventArgs e)
        {
            if (_Line1TextBox.Text != string.Empty)
            {
                _SlideShowPrjPreferences.ProjectName = _Line1TextBox.Text;
                _SlideShowPrjPreferences.TitleScreenName = true;
            }
            else
                {
                    _SlideShowPrjPreferences.TitleScreenName = false;
                    if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.CD)
                    {
                        _SlideShowPrjPreferences.ProjectName = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.PC_Slide_Show);
                    }
                    else if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.VCD)
                    {
                        _SlideShowPrjPreferences.ProjectName = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.VCD);
                    }
                    else if (_SlideShowPrjPreferences.SlideShowType == SlideShowProject.SlideShowFormat.DVD)
                    { _SlideShowPrjPreferences.ProjectName = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.DVD); }
                }
            _SlideShowPrjPreferences.NeedSave = true;
         }

        private void _Line2TextBox_TextChanged(object sender, EventArgs e)
        {
            _SlideShowPrjPreferences.NeedSave = true;
        }
    }
}
