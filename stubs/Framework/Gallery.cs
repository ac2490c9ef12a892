// Stand-in for the gallery's shared project parts: its main window, its string table, the common
// dialogs that ask about saving and the notice for an empty tray, and the save step's base page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Projects;

namespace IXVEVO.CUE.Gallery
{
    public static class GalleryAccess
    {
        /// <summary>
        /// The gallery's main window, the owner of the plug-in's messages; the host sets it.
        /// </summary>
        public static IWin32Window GalleryMainWindow { get; set; }
    }
}

namespace IXVEVO.CUE.Gallery.Projects
{
    public class Resources
    {
        public static readonly string MessageDialogCaptionFormat = "MessageDialogCaptionFormat";
        public static readonly string TabText = "TabText";

        private ResourceManager _StringResourceManager = new StringTable();

        public ResourceManager StringResourceManager
        {
            get { return _StringResourceManager; }
        }

        private class StringTable : ResourceManager
        {
            private static readonly Dictionary<string, string> _Strings = new Dictionary<string, string>
            {
                { "MessageDialogCaptionFormat", "{0}" },
                { "TabText", "Projects" }
            };

            public override string GetString(string name)
            {
                return GetString(name, null);
            }

            public override string GetString(string name, CultureInfo culture)
            {
                string value;
                return _Strings.TryGetValue(name, out value) ? value : null;
            }
        }
    }

    public static class ProjectsResourceFactory
    {
        private static Resources _Resources = new Resources();

        public static Resources Resources
        {
            get { return _Resources; }
        }
    }

    /// <summary>
    /// A plain dialog: a message and a row of buttons, each closing it with its result.
    /// </summary>
    public class BaseCommonDialog : Form
    {
        public BaseCommonDialog(string message, params DialogResult[] buttons)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(400, 120);
            Controls.Add(new Label { Text = message, Location = new Point(12, 12), Size = new Size(376, 60) });
            for (int i = 0; i < buttons.Length; i++)
            {
                Button button = new Button { Text = buttons[i].ToString(), DialogResult = buttons[i], Location = new Point(400 - (buttons.Length - i) * 88, 84), Size = new Size(80, 24) };
                Controls.Add(button);
                if (buttons[i] == DialogResult.Cancel)
                {
                    CancelButton = button;
                }
            }
        }
    }

    public class SaveChangesWithSaveStepActive : BaseCommonDialog
    {
        public SaveChangesWithSaveStepActive()
            : base("Do you want to save the changes to this project before you go on?", DialogResult.Yes, DialogResult.No, DialogResult.Cancel)
        {
        }
    }

    public class SaveChangeWithOtherStepActive : BaseCommonDialog
    {
        public SaveChangeWithOtherStepActive()
            : base("This project has changes that are not saved. Do you want to save them?", DialogResult.Yes, DialogResult.No, DialogResult.Cancel)
        {
        }
    }

    public class NoImagesSelectedDialog : BaseCommonDialog
    {
        public NoImagesSelectedDialog()
            : base("No images are selected. Add images to the tray to use them in this project.", DialogResult.OK)
        {
        }
    }
}

namespace IXVEVO.CUE.Gallery.Controls
{
    /// <summary>
    /// The save step's base page: project name and location, a Browse button for the location and
    /// a Save button. The gallery handles Save through SaveRequested and saves through the plug-in.
    /// </summary>
    public class SaveControl : UserControl, IWorkareaUI
    {
        public static event EventHandler SaveRequested;

        protected Label _ProjectNameLabel = new Label { Text = "Project name:", Location = new Point(8, 12), Size = new Size(120, 20) };
        protected Label _ProjectLocationLabel = new Label { Text = "Location:", Location = new Point(8, 44), Size = new Size(120, 20) };
        protected Label _QualityLabel = new Label { Text = "Quality:", Location = new Point(8, 108), Size = new Size(120, 20) };
        protected TextBox _ProjectNameTextBox = new TextBox { Location = new Point(132, 10), Size = new Size(260, 20) };
        protected TextBox _ProjectLocationTextBox = new TextBox { Location = new Point(132, 42), Size = new Size(260, 20) };
        protected RadioButton _SaveAsProjectRadioButton = new RadioButton { Text = "Project", Location = new Point(8, 76), Checked = true };
        protected RadioButton _SaveAsImageRadioButton = new RadioButton { Text = "Image", Location = new Point(132, 76) };
        protected ComboBox _ImageTypeComboBox = new ComboBox { Location = new Point(260, 76) };
        protected Button _BrowseButton = new Button { Text = "Browse...", Location = new Point(400, 40), Size = new Size(80, 24) };
        protected Button _SaveButton = new Button { Text = "Save", Location = new Point(132, 150), Size = new Size(80, 24) };
        protected TrackBar _ImageQualityTrackBar = new TrackBar { Location = new Point(132, 104) };
        protected Label _SmallerFileLabel = new Label { Text = "Smaller file", Location = new Point(132, 130) };
        protected Label _LargerFileLabel = new Label { Text = "Larger file", Location = new Point(260, 130) };
        protected Label _LowerQualityLabel = new Label { Text = "Lower quality", Location = new Point(132, 90) };
        protected Label _HigherQualityLabel = new Label { Text = "Higher quality", Location = new Point(260, 90) };

        public SaveControl()
        {
            Size = new Size(500, 200);
            Controls.AddRange(new Control[] { _ProjectNameLabel, _ProjectLocationLabel, _QualityLabel, _ProjectNameTextBox, _ProjectLocationTextBox,
                _SaveAsProjectRadioButton, _SaveAsImageRadioButton, _ImageTypeComboBox, _BrowseButton, _SaveButton, _ImageQualityTrackBar,
                _SmallerFileLabel, _LargerFileLabel, _LowerQualityLabel, _HigherQualityLabel });
            _BrowseButton.Click += new EventHandler(_BrowseButton_Click);
            _SaveButton.Click += new EventHandler(_SaveButton_Click);
        }

        public object SaveButton
        {
            get { return _SaveButton; }
        }

        /// <summary>
        /// The file the project is saved to: the location, the name and the .SLD extension.
        /// </summary>
        public string ProjectFilePath
        {
            get { return Path.Combine(_ProjectLocationTextBox.Text.Trim(), _ProjectNameTextBox.Text.Trim() + ".SLD"); }
        }

        protected virtual void ActivateUI() { }

        protected virtual void DeactivateUI() { }

        void IWorkareaUI.Activate()
        {
            ActivateUI();
        }

        void IWorkareaUI.Deactivate()
        {
            DeactivateUI();
        }

        private void _BrowseButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = _ProjectLocationTextBox.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    _ProjectLocationTextBox.Text = dialog.SelectedPath;
                }
            }
        }

        private void _SaveButton_Click(object sender, EventArgs e)
        {
            if (SaveRequested != null)
            {
                SaveRequested(this, EventArgs.Empty);
            }
        }
    }
}
