/*
 * Runs the slide-show disc project inside the gallery's project framework, turning the framework's
 * calls into work on one SlideShowProject and seven step controls. The framework hands in itself
 * and the item tray. Activate then builds the project, the step controls and the step table, and
 * subscribes to tray events, while StepSwitch, ProjectStatus and GetInitialStep drive navigation
 * and save prompts through _CurrentStep. Projects are read and written as XML by an XmlSerializer
 * that the constructor starts building on a background thread, and loading or saving waits for
 * that build. Tray changes set a static flag that EnableSaveStep later consumes to refresh image
 * counts and disc-size figures.
 */
using System;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing.Printing;
using System.Collections.Specialized;
using System.Drawing.Imaging;
using Microsoft.Win32;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Gallery.Framework.Project;
using IXVEVO.CUE.Gallery.Framework.Tray;
using IXVEVO.CUE.Gallery.Projects;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Utilities;
using IXVEVO.CUE.Utilities.Diagnostics;
using IXVEVO.CUE.Utilities.WindowsForms;
using IXVEVO.CUE.Utilities.Shell;




namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
	public class SlideShowComponentImplementation : IProjectComponent
	{
		/// <summary>
		/// Public and static, so one switch is shared by every instance; Initialize reloads its
		/// listeners each time a component is constructed.
		/// </summary>
		public static TraceOptionSwitch _TraceOptionSwitch = new TraceOptionSwitch("evvaNo.trcf", "CD/DVD Slide Show", "Slide Show Project Plugin");
       /// <summary>
       /// Static, so shared by all instances: each tray event handler sets it and EnableSaveStep
       /// clears it once the summary count has been refreshed.
       /// </summary>
       private static bool imageChange = false;
		#region Internal Members	
		/// <summary>
		/// Returned unchanged by the ProjectID property.
		/// </summary>
		private const string ProjectID = "{38CB6BD0-6FA4-4688-819B-8F856BA92F50}";
		private const string _GifFileExtension = ".gif";
		private const string _JpgFileExtension = ".jpg";
		private const string _TifFileExtension = ".tif";
		private const string _BmpFileExtension = ".bmp";
		private const string _PngFileExtension = ".png";
		private const string MimeTypeJPEG = "image/jpeg";
		private const string MimeTypeTIFF = "image/tiff";
		private const string MimeTypeBMP = "image/bmp";
		private const string MimeTypeGIF = "image/gif";
		private const string MimeTypePNG = "image/png";
		private const string _ImageDescription = "Slide Show Disc";
        /// <summary>
        /// Size of _Steps; InitializeSteps fills indices 0 to 6, and indices 5 (save) and 6
        /// (summary) are referred to by number elsewhere.
        /// </summary>
        private const int NumSteps = 7;
        private const string _DefFolder = "My Projects";
		private string _DisplayName;
        private SlideShowProject _SlideShowPrj = null;
        private int _FileFormatIndex = 0;
        private IXVEVO.CUE.Gallery.Projects.Resources _FrameworkResources = ProjectsResourceFactory.Resources;
        private string _LastSaveFile = string.Empty;
 
        /// <summary>
        /// Delegate and handle of the background serializer build started in the constructor;
        /// LoadProject joins it with EndInvoke and SaveFile waits on its wait handle.
        /// </summary>
        private MethodInvoker _PSMethodInvoker = null;
        private IAsyncResult _PSIAsyncResult = null;

        [XmlIgnore()]
        private ItemTray _Tray = null;
        private IProjectFramework _IProjectFramework = null;
        /// <summary>
        /// Indexed by step number: 0 Format, 1 Settings, 2 Photos, 3 Title, 4 DiscOptions, 5
        /// SaveSlideShow, 6 Summary, matching the cases in StepSwitch.
        /// </summary>
        private StepInformation[] _Steps = new StepInformation[NumSteps];

       /// <summary>
       /// Filled by BackgroundInstantiateProjectSerializer on a thread-pool thread; stays null if
       /// that build throws.
       /// </summary>
       private XmlSerializer _ProjectSerializer = null;
       private string _ProjectFilename = string.Empty;

       /// <summary>
       /// Step controls, all created in Activate around the same _SlideShowPrj instance, so each
       /// sees the edits the others make to the project.
       /// </summary>
       private Settings _Settings = null;
       private Photos _Photos = null;
       private Title _Title = null;
       private Format _Format = null;
       private DiscOptions _DiscOptions = null;
       private SaveSlideShow _SaveSlideShow = null;
       private Summary _Summary = null;
       /// <summary>
       /// -1 until GetInitialStep sets it to 0; StepSwitch updates it, and the step queries use it
       /// to index _Steps.
       /// </summary>
       private int _CurrentStep = -1;
        private string _DefaultLocation = string.Empty;
        #endregion
        /// <summary>
        /// Cleared by CreateProject before it loads a file from the arguments, so that LoadProject
        /// skips ClearTrayWarning once; LoadProject then sets it back to true.
        /// </summary>
        private bool blnShowAppendTrayDialog = true;

		/// <summary>
		/// Initialize runs first, then the serializer build is queued with BeginInvoke and runs
		/// while the framework carries on, so the slow XmlSerializer construction stays off the
		/// calling thread.
		/// </summary>
		public SlideShowComponentImplementation()
		{

            Initialize();

           
            _PSMethodInvoker = new MethodInvoker(this.BackgroundInstantiateProjectSerializer);
            _PSIAsyncResult = _PSMethodInvoker.BeginInvoke(null, null);

         
        }


        #region IProjectComponent Members
        void IProjectComponent.Initialize(IProjectFramework framework)
		{
			_IProjectFramework = framework;
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Reloads the trace listeners and replaces the shared global settings object with a new
        /// one from SlideShowSettings.CreateInstance.
        /// </summary>
        private void Initialize()
        {
            // They may have updated the registry from ON to OFF so reload
            // the trace listeners.
            _TraceOptionSwitch.LoadTraceListeners();
            Resources._GlobalSlideShowSettings = SlideShowSettings.CreateInstance();
        }



        /// <summary>
        /// Must run after Activate has created the step controls, because each StepInformation
        /// captures the control reference current at this call; built earlier, the entries would
        /// hold null. Every step asks for a work area. Any failure, such as a missing resource
        /// string, is only traced and leaves the remaining entries unset.
        /// </summary>
        private void InitializeSteps()
        {
            try
            {
                _Steps[0] = new StepInformation(false, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.FormatName), ClientUIRequirements.Workarea, _Format);
                _Steps[1] = new StepInformation(false, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.SettingsName), ClientUIRequirements.Workarea, _Settings);
                _Steps[2] = new StepInformation(false, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.PhotosName), ClientUIRequirements.Workarea, _Photos);
                _Steps[3] = new StepInformation(false, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.TitlesName), ClientUIRequirements.Workarea, _Title);
                _Steps[4] = new StepInformation(false, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.DiscOptionName), ClientUIRequirements.Workarea, _DiscOptions);
                _Steps[5] = new StepInformation(false, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.SaveProjectName), ClientUIRequirements.Workarea, _SaveSlideShow);
                _Steps[6] = new StepInformation(false, MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.SummaryName), ClientUIRequirements.Workarea, _Summary);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Initialize Steps: " + ex.Message);
            }
        }

        #endregion

        #region IProjectComponent Members
        void IProjectComponent.Uninitialize()
		{
            // Drops the step table; StepNames and the step queries read _Steps and need a new
            // Activate before further use.
            _Steps = null;
		}

		ItemTray IProjectComponent.Tray
		{
			set
			{
				_Tray = value;
			}
		}

		/// <summary>
		/// Hides page navigation, printing, undo/redo and zoom. A project already set by
		/// LoadProject is kept; otherwise a new empty one is made. Exceptions anywhere in the block
		/// are swallowed, so a failure can leave the component partly set up.
		/// </summary>
		void IProjectComponent.Activate()
		{
            try
            {
                using (new WaitCursor())
                {
                    _IProjectFramework.PageNavigationVisible = false;
                    _IProjectFramework.PrintButtonVisible = false;
                    _IProjectFramework.PrintPreviewButtonVisible = false;
                    _IProjectFramework.UndoRedoVisible = false;
                    _IProjectFramework.ZoomVisible = false;
                    if (_SlideShowPrj == null)
                    {
                        _SlideShowPrj = new SlideShowProject();
                    }
                 
                    // New controls are built on every activation, all sharing the one project
                    // object.
                    _Settings = new Settings(_SlideShowPrj);
                    _Photos = new Photos(_SlideShowPrj);
                    _Title = new Title(_SlideShowPrj);
                    _Format = new Format(_SlideShowPrj);
                    _DiscOptions = new DiscOptions(_SlideShowPrj);
                    _SaveSlideShow = new SaveSlideShow(_SlideShowPrj);
                    _Summary = new Summary(_SlideShowPrj);
              

                    // The project gets the same tray the framework handed in. Each Activate adds
                    // tray handlers that Deactivate removes, so the two calls have to alternate or
                    // the handlers would run twice.
                    _SlideShowPrj.Tray = _Tray;

                    // Register for tray events                  
                    _Tray.ItemAdded += new IXVEVO.CUE.Gallery.Framework.Tray.ItemTray.TrayItemHandler(_Tray_ItemAdded);
                    _Tray.ItemRemoved += new IXVEVO.CUE.Gallery.Framework.Tray.ItemTray.TrayItemHandler(_Tray_ItemRemoved);
                    _Tray.AllItemsRemoved += new EventHandler(_Tray_AllItemsRemoved);

                    InitializeSteps();

                    // The tray is filled from the project's assets before UpdateAssets runs, and
                    // NeedSave is reset after both, so whatever those calls leave in it is
                    // overwritten.
                    _SlideShowPrj.AddProjectAssetsToTray();
                    _SlideShowPrj.UpdateAssets(null);
                    // This saves us from seeing the prompt when we create a new project
                    // and leave step 6
                    _SlideShowPrj.NeedSave = false;
                }
            }
            catch
            {
            }
		}

		/// <summary>
		/// Removing with new delegate instances works because delegates compare equal when they
		/// share target and method. Clearing _SlideShowPrj means the next Activate starts a new
		/// project unless LoadProject runs first.
		/// </summary>
		void IProjectComponent.Deactivate()
        {
            _Tray.ItemAdded -= new IXVEVO.CUE.Gallery.Framework.Tray.ItemTray.TrayItemHandler(_Tray_ItemAdded);
            _Tray.ItemRemoved -= new IXVEVO.CUE.Gallery.Framework.Tray.ItemTray.TrayItemHandler(_Tray_ItemRemoved);
            _Tray.AllItemsRemoved -= new EventHandler(_Tray_AllItemsRemoved);
            _SlideShowPrj = null;
        }



        /// <summary>
        /// Both activating and deactivating tab switches refresh the save step and apply pending
        /// tray-driven counts.
        /// </summary>
        void IProjectComponent.TabSwitch(bool activating)
        {
           
            EnableSaveStep();

        }



       /// <summary>
       /// Decides whether the framework may go on with closing or switching away. With no unsaved
       /// changes it returns Ok. Otherwise the user is asked: Cancel gives StopProcess and No gives
       /// Ok. Yes on the save step clicks its save button and returns Ok only if NeedSave has
       /// cleared, else StopProcess. Yes on any other step returns StopProcessSaveAs, so the
       /// framework handles the save. Any other dialog result keeps Ok.
       /// </summary>
       PluginStatus IProjectComponent.ProjectStatus(bool isTerminating)
       {
           PluginStatus status = PluginStatus.Ok;
          

           if (_SlideShowPrj != null && _SlideShowPrj.NeedSave)
           {
               

               string caption = string.Empty;
               caption = string.Format(ProjectsResourceFactory.Resources.StringResourceManager.GetString(IXVEVO.CUE.Gallery.Projects.Resources.MessageDialogCaptionFormat),
                          MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.SlideShowTitle));
               bool blnSaveStepActive = false;
               BaseCommonDialog saveChangesDialog;
               // Step 5 is the save step, whose own button can perform the save; the other steps
               // get a different dialog variant.
               if (_CurrentStep == 5)
               {
                   saveChangesDialog = new SaveChangesWithSaveStepActive();
                   blnSaveStepActive = true;
               }
               else
               {
                   saveChangesDialog = new SaveChangeWithOtherStepActive();
                   blnSaveStepActive = false;
               }


               saveChangesDialog.Text = caption;
               System.Windows.Forms.DialogResult result = saveChangesDialog.ShowDialog();
                switch (result)
                {
                    case DialogResult.Cancel:
                    {
                        status = PluginStatus.StopProcess;
                       break;
                    }

                    case DialogResult.No:
                    {
                        status = PluginStatus.Ok;
                        break;
                    }

                    case DialogResult.Yes:  //Yes means the user wants to save first
                    {
                        // Don't save if not on Save Step.
                        if (blnSaveStepActive == true)
                        {
                            SaveFile();
                            status = PluginStatus.Ok;
                            if (_SlideShowPrj.NeedSave) // We did not save for some reason, don't leave.
                            {
                                status = PluginStatus.StopProcess;
                                return status;
                            }
                        }
                        else
                        {
                            status = PluginStatus.StopProcessSaveAs;
                            break;

                        }
                        break;
                    }

                    default:
                    break;
                }
              
            }
           else
           {
               status = PluginStatus.Ok;            
           }

           return status;
       }

		void IProjectComponent.CreateProject(string projectID, string displayName, string[] args)
		{
            _DisplayName = displayName;
			// args[1] is treated as a project file to open; with zero or one argument nothing is
			// loaded and Activate creates a blank project.
			if( (args != null) && (args.Length > 1) )
			{
                blnShowAppendTrayDialog = false;
				((IProjectComponent)this).LoadProject(args[1].ToString(), displayName);
			}
		}

		/// <summary>
		/// Opens the file read-only and deserializes it into a new SlideShowProject, replacing any
		/// current one. Setting XmlResolver to null stops the reader from resolving external
		/// resources such as DTDs.
		/// </summary>
		void IProjectComponent.LoadProject(string fileName, string displayName)
        {
            _DisplayName = displayName;


            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                XmlReader xmlReader = null;
                try
                {
                    XmlTextReader textReader = new XmlTextReader(fileStream);
                    textReader.XmlResolver = null;
                    xmlReader = textReader;
                    // Only need UI thread deadlock protection to get from here
                    if (_ProjectSerializer == null)
                    {
                        // EndInvoke blocks until the background build has finished; when the
                        // serializer is already set, this join is skipped.
                        _PSMethodInvoker.EndInvoke(_PSIAsyncResult);
                    }

                  _SlideShowPrj = (SlideShowProject)_ProjectSerializer.Deserialize(xmlReader);
                  // Copies the deserialized Transition into TransitionValue.
                  _SlideShowPrj.TransitionValue = _SlideShowPrj.Transition;
                  // Both the project location and the default location become the folder of the
                  // loaded file, e.g. "D:\Shows" for "D:\Shows\trip.SLD".
                  _SlideShowPrj.ProjectLocation = Path.GetDirectoryName(fileName);
                  _DefaultLocation = Path.GetDirectoryName(fileName);
                    // ClearTrayWarning asks whether to keep the existing tray items; a load
                    // started from command-line arguments skips the question this once.
                    if (blnShowAppendTrayDialog)
                    {
                        ClearTrayWarning();
                    }
                    else
                    {
                        // We always want to show this dialog in the future.
                        blnShowAppendTrayDialog = true;
                    }
                    _SlideShowPrj.Tray = _Tray;
                }
                finally
                {
                    // The reader is closed even when deserialization throws; the exception still
                    // propagates to the caller.
                    xmlReader.Close();
                }
            }

            _ProjectFilename = fileName;          
            _SlideShowPrj.AddProjectAssetsToTray();
            _SlideShowPrj.UpdateAssets(null);

            // A project with a non-empty name is recorded as already saved.
            if (_SlideShowPrj.ProjectName != string.Empty)
            {
                _SlideShowPrj.ProjectSaved = true;
            }

            // This saves us from seeing the prompt when we create a new project
            // and leave step 6
            _SlideShowPrj.NeedSave = false;
        }


		/// <summary>
		/// Moves the project's folder, found from the file name by GetProjectFolder, and then the
		/// project file itself to the Recycle Bin. Each deletion has its own catch, so failing on
		/// the folder doesn't stop the file deletion, and no failure reaches the caller.
		/// </summary>
		void IProjectComponent.DeleteProject(string fileName, string displayName)
		{
            string projectPath = SlideShowProject.GetProjectFolder(fileName);
           
            try
            {
                if (Directory.Exists(projectPath))
                {
                    try
                    {
                        ShellFileOperations.DeleteFolderToRecycleBin(projectPath, false);
                    }
                    catch (Exception)
                    {
                    }
                }



                try
                {
                    ShellFileOperations.DeleteFileToRecycleBin(fileName, false);
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }            
		}

		void IProjectComponent.CloseProject()
        {

            CleanUpProject();


		}

		string IProjectComponent.ProjectID
		{
			get { return ProjectID; }
		}

		/// <summary>
		/// Warns when a tray is present but empty, syncs the save step's enabled state, and always
		/// starts at step 0 (Format).
		/// </summary>
		int IProjectComponent.GetInitialStep()
		{
            if (_Tray != null && _Tray.Count == 0)
            {
                NoImagesSelectedDialog dialog = new NoImagesSelectedDialog();
                dialog.ShowDialog(GalleryAccess.GalleryMainWindow);
            }
            EnableSaveStep();
           _CurrentStep = 0;
           return _CurrentStep;
		}

		/// <summary>
		/// Lists the display names of steps whose flags include Workarea, in table order;
		/// InitializeSteps gives every step a work area, so all seven names appear once Activate
		/// has run.
		/// </summary>
		StringCollection IProjectComponent.StepNames
		{
			get
			{
				StringCollection stepNames = new StringCollection();
                for (int i = 0; i < _Steps.Length; i++)
                {
                    StepInformation info = _Steps[i];
                    if ((info.UIRequirements & ClientUIRequirements.Workarea) == ClientUIRequirements.Workarea)
					{
						stepNames.Add(info.DisplayName);
					}
				}

				return stepNames;
			}
		}

		/// <summary>
		/// Answers only for the current step: with _CurrentStep 2 and stepNumber 4 it returns
		/// _Steps[2].UIRequirements.
		/// </summary>
		ClientUIRequirements IProjectComponent.GetStepUIRequirements(int stepNumber)
		{
            if (stepNumber == _CurrentStep)
            {
                return _Steps[stepNumber].UIRequirements;
            }
            else
            {
                return _Steps[_CurrentStep].UIRequirements;
            }
		}

		/// <summary>
		/// No step panel is supplied; each step's UI lives in its work-area control.
		/// </summary>
		IStepUI IProjectComponent.GetStepUI(int stepNumber)
		{
			IStepUI stepUI = null;

			return stepUI;
		}

		IPreviewUI IProjectComponent.GetPreviewUI(int stepNumber)
		{
			IPreviewUI previewUI = null;

			return previewUI;
		}

		/// <summary>
		/// Returns a control only when the requested step has a work area; if the requested step
		/// isn't current, the current step's control is returned instead, as in
		/// GetStepUIRequirements.
		/// </summary>
		IWorkareaUI IProjectComponent.GetWorkareaUI(int stepNumber)
		{
            if ((_Steps[stepNumber].UIRequirements & ClientUIRequirements.Workarea) == ClientUIRequirements.Workarea)
            {
                if (_CurrentStep == stepNumber)
                {
                    return _Steps[stepNumber].WorkareaControl as IWorkareaUI;
                }
                else
                {
                    return _Steps[_CurrentStep].WorkareaControl as IWorkareaUI;
                }                
            }
            return null;

			
		}

        /// <summary>
        /// An oldStep of -1 means no step was shown yet, so there is nothing to leave. The switch
        /// uses _CurrentStep, the step being left, so that control can store its state through
        /// PrepareToLeave. Returning early keeps _CurrentStep unchanged: on step 0 when the
        /// registration prompt returns false, and on step 5 when a requested save left NeedSave
        /// set. Leaving step 6 needs no action.
        /// </summary>
        void IProjectComponent.StepSwitch(int oldStep, int newStep)
        {
            if(oldStep == -1)
            {
                return;
            }

            switch(_CurrentStep)
            {
                case 0:
                    _Format.PrepareToLeave(newStep);
                    // A newStep of -1 means the project is being left, so the registration prompt
                    // only appears when moving to another step.
                    if (newStep != -1)
                    {
                        if (_Format.PromptForRegistration() == false)
                        {
                            return;
                        }
                    }
                    break;

                case 1:
                    _Settings.PrepareToLeave(newStep);
                    break;

                case 2:
                    _Photos.PrepareToLeave(newStep);
                    break;

                case 3:
                    _Title.PrepareToLeave(newStep);
                    break;

                case 4:
                    _DiscOptions.PrepareToLeave(newStep);
                    break;

                case 5:
                    // PromptForSave only asks when the move is from step 5 to step 6 with unsaved
                    // changes.
                    if (PromptForSave(oldStep, newStep))
                    {
                        SaveFile();
                        if (_SlideShowPrj.NeedSave)
                        {
                            // User canceled the save
                            return;
                        }
                    }
                    _SaveSlideShow.PrepareToLeave(newStep);
                    break;
            }
            _CurrentStep = newStep;
        }



        /// <summary>
        /// Activate hides the print buttons; both print entry points do nothing.
        /// </summary>
        void IProjectComponent.Print(PrintDocument printDocument)
		{

		}

		void IProjectComponent.PrintPreview(PrintDocument printDocument)
		{
		
        }

		bool IProjectComponent.DirectPrint
		{
			get { return true; }
		}

        bool IProjectComponent.PrintRequiresPrinter
        {
            get { return true; }
        }

        bool IProjectComponent.PrintPreviewRequiresPrinter
        {
            get { return true; }
        }

		void IProjectComponent.GetPrintRequirements(out PrintRequirements printRequirements)
		{
			// Requests an empty page size with default duplex.
			printRequirements = new PrintRequirements(new System.Drawing.Size(), Duplex.Default);
		}

        /// <summary>
        /// My Documents combined with "My Projects"; the folder is created on any read that finds
        /// it missing.
        /// </summary>
        string IProjectComponent.DefaultSavePath
        {
            get
            {
                string defSaveLoc = Path.Combine(Environment.GetFolderPath( Environment.SpecialFolder.MyDocuments ), _DefFolder);
                if (!Directory.Exists( defSaveLoc ))
                {
                    Directory.CreateDirectory( defSaveLoc );
                }
                return defSaveLoc;
            }
        }

        string IProjectComponent.ProjectFilename
        {
            get
            {
                return _ProjectFilename;
                
            }
        }

        /// <summary>
        /// A single project type with extension ".SLD" and a null fourth argument; a new collection
        /// is built on each read.
        /// </summary>
        FileTypeInformationCollection IProjectComponent.SupportedProjectFileTypes
        {
            get
            {
                FileTypeInformationCollection fileTypes = new FileTypeInformationCollection();
                FileTypeInformation slidshowType = new FileTypeInformation(MyImagesResourcesFactory.Resources.StringResourceManager.GetString("SlideShow_ProjectFormat"), ".SLD", false, null);
                fileTypes.Add(slidshowType);
                return fileTypes;
            }
        }

        FileTypeInformationCollection IProjectComponent.SupportedImageFileTypes
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Creates the target folder if needed. Only file types whose Tag is null are written; for
        /// any other type the method returns after creating the folder.
        /// </summary>
        void IProjectComponent.SaveFile(string filePath, FileTypeInformation fileType, int compressionFactor)
		{
            string savePath = filePath;
            string projectPath = Path.GetDirectoryName(filePath);
            if (!Directory.Exists(projectPath))
            {
                Directory.CreateDirectory(projectPath);
            }

            if (fileType.Tag == null)
            {
                // The extension is forced, so "D:\Shows\trip.txt" is written as
                // "D:\Shows\trip.SLD", and _ProjectFilename below names that file.
                savePath = Path.ChangeExtension(filePath, ".SLD");
                // Lets the save step push its pending edits into the project before the images are
                // copied and the project is serialized.
                _SaveSlideShow.PrepareToLeave(5);
                // Image files are copied before the XML is written.
                _SlideShowPrj.SaveProjectCopyImageFiles(savePath);
                // The serializer is built in the background; the save waits for that to finish.
                _PSIAsyncResult.AsyncWaitHandle.WaitOne();
                using (TextWriter textWriter = new StreamWriter(savePath))
                {
                    _ProjectSerializer.Serialize(textWriter, _SlideShowPrj);
                }

                // After the write completes, NeedSave is cleared, the project is marked saved and
                // its path recorded.
                _FileFormatIndex = 0; 
                _SlideShowPrj.NeedSave = false;
                _SlideShowPrj.ProjectSaved = true;
                _ProjectFilename = savePath;  
            }

		}


        void IProjectComponent.ResetDoNotShowDialogs()
        {
            
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Dereferences _SlideShowPrj and the framework, so a project must be present. Clearing
        /// NeedSave means no save prompt follows, and the page counters return to zero.
        /// </summary>
        private void CleanUpProject()
        {
            _ProjectFilename = string.Empty;
            _SlideShowPrj.NeedSave = false;
            _IProjectFramework.CurrentPage = 0;
            _IProjectFramework.TotalPages = 0;

            _SlideShowPrj.UnInitializeAswrapper();
        }

        /// <summary>
        /// Linear search of the installed GDI+ encoders for an exact MIME string such as
        /// "image/jpeg"; returns null when none matches.
        /// </summary>
        private ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        /// <summary>
        /// Runs on a thread-pool thread via BeginInvoke; an exception is traced and leaves
        /// _ProjectSerializer null.
        /// </summary>
        private void BackgroundInstantiateProjectSerializer()
        {
            try
            {
                // The creation of the serializer blocks on the UI thread.
                _ProjectSerializer = new XmlSerializer(typeof(SlideShowProject));
            }
            catch (Exception ex)
            {
                Trace.WriteLine("BackgroundInstantiateProjectSerializer: " + ex.Message);
            }   
        }
        
        /// <summary>
        /// Returns No without asking when AllItems gives null. Otherwise a Yes keeps the current
        /// items, which stay alongside the assets LoadProject adds afterwards, and a No clears the
        /// tray first.
        /// </summary>
        private DialogResult ClearTrayWarning()
        {
            // Ask them if they want to continue
            DialogResult result = DialogResult.No;
            AssetList assets = _Tray.AllItems();
            if (assets != null)
            {
                string questionString = MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.AppendToTray);
                string caption = string.Format(ProjectsResourceFactory.Resources.StringResourceManager.GetString(IXVEVO.CUE.Gallery.Projects.Resources.MessageDialogCaptionFormat), ProjectsResourceFactory.Resources.StringResourceManager.GetString(IXVEVO.CUE.Gallery.Projects.Resources.TabText));
                result = MessageDialog.Show( GalleryAccess.GalleryMainWindow, questionString, caption, MessageBoxButtons.YesNo );
                if (result == DialogResult.No)
                {
                    _Tray.ClearTray();
                }
            }
            return result;
        }

        #endregion




        /// <summary>
        /// The save step (5) is enabled only while the tray holds items; with no tray its state is
        /// untouched. Pending tray changes are then consumed: the summary recounts images, both
        /// size displays are re-enabled, and a remove-all on the photos step triggers one
        /// disk-usage update.
        /// </summary>
        private void EnableSaveStep()
        {
            if (_Tray != null && _Tray.Count == 0)
            {
                _IProjectFramework.EnableStep(5, false);
            }
            else if (_Tray != null && _Tray.Count > 0)
            {
                _IProjectFramework.EnableStep(5, true);
            }
            
            // Uses _Summary and _Photos, which exist only after Activate.
            if (imageChange == true)
            {
                _Summary.imageCount();
                imageChange = false;
                _Summary.discsizeEnable = true;
                _Photos.photosizeEnable = true;
            }
            if (_Photos.RemoveAllimage == true)
            {
                _Photos.UpdateDiskSizeUsage();
                _Photos.RemoveAllimage = false;
            }
        }
        /// <summary>
        /// EnableSaveStep runs first, clearing imageChange and re-enabling the size displays; for a
        /// drag-drop the disc size is then recomputed at once and both displays stay disabled until
        /// the next change reaches EnableSaveStep.
        /// </summary>
        private void _Tray_ItemAdded(object sender, ItemTray.TrayEventArgs e)
        {
            imageChange = true;
            EnableSaveStep();
            if (e.DragDropped == true)
            {
                _Summary.DiscSize(true);
                _Photos.UpdateDiskSizeUsage();
                _Summary.discsizeEnable = false;
                _Photos.photosizeEnable = false;
            }
            
        }

        /// <summary>
        /// The removed asset's path drops its size entry from both steps. When the tray becomes
        /// empty, both steps are flagged so that EnableSaveStep recomputes the photos' disk usage.
        /// </summary>
        private void _Tray_ItemRemoved(object sender, ItemTray.TrayEventArgs e)
        {
            imageChange = true;
            _Photos.DeleteimageSize(e.Asset.PathName.ToString());
            _Summary.DeleteimageSize(e.Asset.PathName.ToString());
            if (_Tray.Count == 0)
            {
                _Summary.RemoveAllimage = true;
                _Photos.RemoveAllimage = true;
            }
            EnableSaveStep();
        }

        /// <summary>
        /// Sets the same flags as emptying the tray one item at a time, without any per-item size
        /// removal.
        /// </summary>
        private void _Tray_AllItemsRemoved(object sender, EventArgs e)
        {
            imageChange = true;
            _Summary.RemoveAllimage = true;
            _Photos.RemoveAllimage = true;
            EnableSaveStep();
        }

        /// <summary>
        /// Returns true only when there are unsaved changes, the move is from step 5 to step 6, and
        /// the user answers Yes; every other case returns false, so StepSwitch moves on without
        /// saving.
        /// </summary>
        private bool PromptForSave(int oldStep, int newStep)
        {
          
            if (_SlideShowPrj.NeedSave)
            {
                if (newStep == 6 && oldStep == 5)
                {
                    string caption = string.Empty;
                    caption = string.Format(ProjectsResourceFactory.Resources.StringResourceManager.GetString(IXVEVO.CUE.Gallery.Projects.Resources.MessageDialogCaptionFormat),
                              MyImagesResourcesFactory.Resources.StringResourceManager.GetString(Resources.SlideShowTitle));

                    BaseCommonDialog saveChangesDialog = new SaveChangesWithSaveStepActive();
                    saveChangesDialog.Text = caption;
                    System.Windows.Forms.DialogResult result = saveChangesDialog.ShowDialog();

                    bool status = false;
                    switch (result)
                    {
                        case DialogResult.Cancel:
                            {
                                status = false;
                                break;
                            }

                        case DialogResult.No:
                            {
                                status = false;
                                break;
                            }

                        case DialogResult.Yes:  
                            {
                               status = true;
                                break;
                            }
                    }

                    return status;
                }
            }
            return false;
        }

        /// <summary>
        /// Saves by clicking the save step's button, so the save dialog and the writing happen
        /// through that control. Exceptions are swallowed; callers check NeedSave afterwards to
        /// tell whether the save went through.
        /// </summary>
        private void SaveFile()
        {
           
            if (_SaveSlideShow != null)
            {
                try
                {
                    ((Button)_SaveSlideShow.SaveButton).PerformClick();
                }
                catch (Exception)
                {
                }
            }

        }


    }
}
