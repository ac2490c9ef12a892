// Stand-in for the photo gallery program: it loads the slide show plug-in, hands it the tray and
// the framework, shows its steps and pages, and saves, opens, deletes and closes its projects.
//   Gallery.exe [--open project.SLD] [image ...]
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Gallery.Controls;
using IXVEVO.CUE.Gallery.Framework.Project;
using IXVEVO.CUE.Gallery.Framework.Tray;
using IXVEVO.CUE.Gallery.Projects;
using IXVEVO.CUE.Gallery.Projects.SlideShow;

namespace IXVEVO.CUE.Gallery
{
    public class GalleryMainWindow : Form, IProjectFramework
    {
        private IProjectComponent _Component = new SlideShowComponentImplementation();
        private ItemTray _Tray = new ItemTray();
        private ListBox _StepList = new ListBox { Dock = DockStyle.Left, Width = 150 };
        private Panel _Workarea = new Panel { Dock = DockStyle.Fill };
        private ListBox _TrayList = new ListBox { Dock = DockStyle.Fill };
        private bool[] _StepEnabled;
        private int _CurrentStep = -1;
        private IWorkareaUI _CurrentPage = null;
        private bool _Moving = false;

        public GalleryMainWindow(string[] args)
        {
            Text = "Gallery - CD/DVD Slide Show";
            ClientSize = new Size(900, 620);
            GalleryAccess.GalleryMainWindow = this;

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            buttons.Controls.Add(NewButton("< Back", delegate { MoveStep(-1); }));
            buttons.Controls.Add(NewButton("Next >", delegate { MoveStep(1); }));
            buttons.Controls.Add(NewButton("Save As...", delegate { SaveAs(); }));
            buttons.Controls.Add(NewButton("Delete project...", delegate { DeleteProject(); }));
            buttons.Controls.Add(NewButton("Add images...", delegate { AddImages(); }));
            buttons.Controls.Add(NewButton("Remove image", delegate { if (_TrayList.SelectedIndex >= 0) _Tray.RemoveItem(_TrayList.SelectedIndex); }));
            Panel trayPanel = new Panel { Dock = DockStyle.Bottom, Height = 110 };
            trayPanel.Controls.Add(_TrayList);
            Controls.Add(_Workarea);
            Controls.Add(_StepList);
            Controls.Add(trayPanel);
            Controls.Add(buttons);

            string[] openArgs = null;
            foreach (string arg in args)
            {
                if (openArgs != null && openArgs[1] == null)
                {
                    openArgs[1] = Path.GetFullPath(arg);
                }
                else if (arg == "--open")
                {
                    openArgs = new string[2] { arg, null };
                }
                else
                {
                    _Tray.AddItem(Path.GetFullPath(arg), false);
                }
            }
            _Tray.ItemAdded += delegate { ShowTray(); };
            _Tray.ItemRemoved += delegate { ShowTray(); };
            _Tray.AllItemsRemoved += delegate { ShowTray(); };
            SaveControl.SaveRequested += new EventHandler(SaveControl_SaveRequested);
            _StepList.SelectedIndexChanged += delegate { if (!_Moving && _StepList.SelectedIndex >= 0) GoToStep(_StepList.SelectedIndex); };

            _Component.Initialize(this);
            _Component.Tray = _Tray;
            _Component.CreateProject(_Component.ProjectID, "Slide Show", openArgs);
            _Component.Activate();
            StringCollection steps = _Component.StepNames;
            _StepEnabled = new bool[steps.Count];
            for (int i = 0; i < steps.Count; i++)
            {
                _StepEnabled[i] = true;
                _StepList.Items.Add(steps[i]);
            }
            ShowTray();
            ShowStep(_Component.GetInitialStep());
            _Component.TabSwitch(true);
        }

        /// <summary>
        /// The plug-in the window drives.
        /// </summary>
        public IProjectComponent Component
        {
            get { return _Component; }
        }

        public ItemTray Tray
        {
            get { return _Tray; }
        }

        public int CurrentStep
        {
            get { return _CurrentStep; }
        }

        public bool IsStepEnabled(int step)
        {
            return _StepEnabled[step];
        }

        #region IProjectFramework

        public bool PageNavigationVisible { set { } }
        public bool PrintButtonVisible { set { } }
        public bool PrintPreviewButtonVisible { set { } }
        public bool UndoRedoVisible { set { } }
        public bool ZoomVisible { set { } }
        public int CurrentPage { set { } }
        public int TotalPages { set { } }

        public void EnableStep(int step, bool enable)
        {
            if (_StepEnabled != null)
            {
                _StepEnabled[step] = enable;
            }
        }

        #endregion

        /// <summary>
        /// Moves to the next or previous enabled step.
        /// </summary>
        public void MoveStep(int direction)
        {
            int step = _CurrentStep + direction;
            while (step >= 0 && step < _StepEnabled.Length && !_StepEnabled[step])
            {
                step += direction;
            }
            if (step >= 0 && step < _StepEnabled.Length)
            {
                GoToStep(step);
            }
        }

        /// <summary>
        /// Asks the plug-in to switch steps; a step it refuses to leave stays shown.
        /// </summary>
        public void GoToStep(int step)
        {
            if (step == _CurrentStep || !_StepEnabled[step])
            {
                ShowStepName();
                return;
            }
            _Component.StepSwitch(_CurrentStep, step);
            if (_Component.GetWorkareaUI(step) != _CurrentPage)
            {
                ShowStep(step);
            }
            ShowStepName();
        }

        private void ShowStep(int step)
        {
            if (_CurrentPage != null)
            {
                _CurrentPage.Deactivate();
            }
            _CurrentStep = step;
            _CurrentPage = _Component.GetWorkareaUI(step);
            Control page = (Control)_CurrentPage;
            _Workarea.Controls.Clear();
            page.Dock = DockStyle.Fill;
            _Workarea.Controls.Add(page);
            _CurrentPage.Activate();
            ShowStepName();
        }

        private void ShowStepName()
        {
            _Moving = true;
            _StepList.SelectedIndex = _CurrentStep;
            _Moving = false;
        }

        private void ShowTray()
        {
            _TrayList.Items.Clear();
            AssetList items = _Tray.AllItems();
            if (items != null)
            {
                foreach (MediaAsset item in items)
                {
                    _TrayList.Items.Add(item.PathName);
                }
            }
        }

        private void AddImages()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Multiselect = true })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (string file in dialog.FileNames)
                    {
                        _Tray.AddItem(file, false);
                    }
                }
            }
        }

        private void SaveControl_SaveRequested(object sender, EventArgs e)
        {
            _Component.SaveFile(((SaveControl)sender).ProjectFilePath, _Component.SupportedProjectFileTypes[0], 0);
        }

        /// <summary>
        /// Saves under a name the user picks; false when the user cancels.
        /// </summary>
        private bool SaveAs()
        {
            FileTypeInformation fileType = _Component.SupportedProjectFileTypes[0];
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.InitialDirectory = _Component.DefaultSavePath;
                dialog.Filter = fileType.Description + "|*" + fileType.Extension;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                _Component.SaveFile(dialog.FileName, fileType, 0);
                return true;
            }
        }

        private void DeleteProject()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = _Component.DefaultSavePath;
                dialog.Filter = "*.SLD|*.SLD";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    _Component.DeleteProject(dialog.FileName, Path.GetFileNameWithoutExtension(dialog.FileName));
                }
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            PluginStatus status = _Component.ProjectStatus(true);
            if (status == PluginStatus.StopProcess || (status == PluginStatus.StopProcessSaveAs && !SaveAs()))
            {
                e.Cancel = true;
                return;
            }
            _Component.CloseProject();
            _Component.Deactivate();
            _Component.Uninitialize();
            SaveControl.SaveRequested -= new EventHandler(SaveControl_SaveRequested);
            base.OnFormClosing(e);
        }

        private Button NewButton(string text, EventHandler click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new GalleryMainWindow(args));
        }
    }
}
