using System;
using System.IO.IsolatedStorage;
using System.Reflection;

using IXVEVO.CUE.Utilities.Diagnostics;
using IXVEVO.CUE.Utilities.Data;

namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
    /// <summary>
    /// SlideShow Preferences Class.  Inherits from <see cref="PreferenceData"/>.  Used to save the settings (i.e. Preferences) 
    /// for the SlideShow project.  This is saved to the Windows Isolated Storage.
    /// </summary>
    [Serializable]
    public class SlideShowSettings : PreferenceData
    {
        private static HPDebug _HPDebug = HPDebug.GetInstance();
        /// <summary>
        /// Raise this when the stored layout changes so that older settings fail Validate.
        /// </summary>
        private static int _CurrentVersion = 1;
        private static String _FileName = String.Empty;

        /// <summary>
        /// New instances start at the current version, so a default object always passes Validate.
        /// </summary>
        private int _Version = _CurrentVersion;
        private Boolean _RegistrationPromptDlg = false;

        /// <summary>
        /// CTOR
        /// </summary>
        public SlideShowSettings() :
            base()
        {
        }

        /// <summary>
        /// CreateInstance.  Creates an instance of <see cref="SlideShowSettings"/> class.
        /// </summary>
        public static SlideShowSettings CreateInstance()
        {
            _HPDebug.Enter();

            SlideShowSettings ssp = null;
            String fileName = String.Empty;
            try
            {
                fileName = GetFileName();
                // The cast assumes the stored object is a SlideShowSettings; any load failure,
                // including a bad cast, falls through to the defaults below.
                ssp = (SlideShowSettings)PreferenceData.CreateFromIsoStorageBinary(fileName, typeof(SlideShowSettings));
            }
            catch (Exception e)
            {
                _HPDebug.Format("Creating default settings.  Failed to load from \"{0}\".  Exception={1}", fileName, e);
                // A fresh instance carries the current version and a cleared prompt flag, so
                // callers never receive null.
                ssp = new SlideShowSettings();
            }

            return ssp;
        }

        public override void Serialize()
        {
            _HPDebug.Enter();

            String fileName = String.Empty;
            try
            {
                fileName = GetFileName();
                PreferenceData.SerializeToIsoStorageBinary(fileName, typeof(SlideShowSettings), this);
            }
            catch (Exception e)
            {
                // Save failures are only logged, never rethrown, so callers cannot tell whether
                // the save succeeded.
                _HPDebug.Format("Failed to Serialize to file \"{0}\".  Exception={1}", fileName, e);
            }
        }


        /// <summary>
        /// Validate.  Checks that the stored settings have the current version.
        /// </summary>
        protected override Boolean Validate()
        {
            // Version Check
            return this.Version == SlideShowSettings._CurrentVersion;
        }


        /// <summary>
        /// Gets the filename
        /// </summary>
        private static String GetFileName()
        {
            // The file name is built once and cached in a static field; an empty cache means it
            // has not been computed yet.
            if (SlideShowSettings._FileName.Length <= 0)
            {
                // Used as the base name when the executing assembly or its name is unavailable.
                String assemblyName = "SlideShowDisc";
                Assembly asm = Assembly.GetExecutingAssembly();
                if (null != asm)
                {
                    AssemblyName asmName = asm.GetName();
                    if (null != asmName)
                    {
                        assemblyName = asmName.Name;
                    }
                }

                // For example, an assembly named "SlideShowDisc" gives "SlideShowDisc.settings".
                SlideShowSettings._FileName = assemblyName + ".settings";
            }

            return SlideShowSettings._FileName;
        }

        /// <summary>
        /// Turns all suppressed messages back on and saves the global settings
        /// </summary>
        public void TurnOnAllMessages()
        {
            this.RegistrationPromptDlg = false;
            // This saves the shared global instance, not necessarily this object; the two match
            // only when this is that instance.
            Resources._GlobalSlideShowSettings.Serialize();
        }


        //========
        //Version
        //========
        /// <summary>
        /// Gets or sets the version number.
        /// </summary>
        public int Version
        {
            get
            {
                return this._Version;
            }
            set
            {
                this._Version = value;
            }
        }
        //========
        //Registration Dialog Not Shown Again
        //========
        /// <summary>
        /// Gets or sets suppression of the Registration dialog
        /// </summary>
        public Boolean RegistrationPromptDlg
        {
            get
            {
                return this._RegistrationPromptDlg;
            }
            set
            {
                this._RegistrationPromptDlg = value;
            }
        }
    }

}
