using System;
using System.Text;
using System.Text;
using System.Runtime.InteropServices; 


using IXVEVO.CUE.Gallery.BurnWrapper;


namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
	/// <summary>
	/// Wraps the native PrimoSDK.dll to check, per disc type, whether the burning engine is
	/// licensed for unlimited Video CD and Video DVD burns.
	/// </summary>
	public class PrimoSDK
	{		
		#region Const		
		//
		// Use these values when checking return codes.
		// Primo SDK functions can return 0 or higher.
		//
		private const int PRIMOSDK_OK				= 0;		// success
		private const int PRIMOSDK_CMDSEQUENCE		= 1;		// inappropriate command sequence
		private const int PRIMOSDK_NOASPI			= 2;		// wnaspi32.dll missing? can't get SCSI address?
		private const int PRIMOSDK_INTERR			= 3;		// internal error
		private const int PRIMOSDK_BADPARAM			= 4;		// bad function parameter
		private const int PRIMOSDK_ALREADYEXIST		= 6;		// file or directory already exists
		private const int PRIMOSDK_NOTREADABLE		= 7;		// file or disk not readable
		private const int PRIMOSDK_NOSPACE			= 8;		// not enough space or file size too big
		private const int PRIMOSDK_INVALIDMEDIUM	= 9;		// missing or invalid recordable optical medium
		private const int PRIMOSDK_RUNNING			= 10;		// an operation is in progress
		private const int PRIMOSDK_BUR				= 11;		// buffer underrun
		private const int PRIMOSDK_SCSIERROR		= 12;		// low-level SCSI error
		private const int PRIMOSDK_UNITERROR		= 13;		// unit error (see SENSE error code)
		private const int PRIMOSDK_NOTREADY			= 14;		// unit not ready or not connected
		private const int PRIMOSDK_INVALIDSOURCE	= 16;		// invalid source object
		private const int PRIMOSDK_INCOMPATIBLE		= 17;		// incompatible file or volume
		private const int PRIMOSDK_FILEERROR		= 18;		// file error (see GetLastError)
		private const int PRIMOSDK_ITSADEMO			= 23;		// wrong SDK. Can be caused by wrong incompatible version of DLL files, e.g. DLLcache
		private const int PRIMOSDK_USERABORT		= 24;		// user aborted the operation
		private const int PRIMOSDK_BADHANDLE		= 25;		// object handle mismatch or NULL
		private const int PRIMOSDK_BADUNIT			= 26;		// bad recorder index
		private const int PRIMOSDK_ERRORLOADING		= 27;		// either the rsrc.dll file was not found, or a suitable loclisation could not be found
		private const int PRIMOSDK_NOAINCONTROL		= 29;		// recorder and/or operating system does not support automatic control over recording/burning speeds
		private const int PRIMOSDK_READERROR		= 30;		// read error
		private const int PRIMOSDK_WRITEERROR		= 31;		// write error
		private const int PRIMOSDK_TMPOVERFLOW		= 32;		// the intermediate DVD image has exceeded the limit of 8.5 GB
		private const int PRIMOSDK_DVDSTRUCTERROR	= 33;		// the files and directories in the project are not suitable for burning directly to DVD with this software. You should create a DVD UDF file-system image, and then burn that image to DVD
		private const int PRIMOSDK_FILETOOLARGE		= 34;		// one or more files is over the 4 GB limit
		private const int PRIMOSDK_CACHEFULL		= 35;		// not used at present
		private const int PRIMOSDK_FEATURE_NOT_SUPPORTED = 36;	// the specified feature is not supported on the OS or by the software
		private const int PRIMOSDK_FEATURE_DISABLED	= 37;		// the specified feature is disabled in the software (e.g. MP3 AAD is disabled as decryption fails)

		/// <summary>
		/// These values are sent to PrimoSDK_GetLimitProperty as its dwAction argument; only
		/// BurnVideoCD and BurnVideoDVD are used here.
		/// </summary>
		private const int PRIMOSDK_Action_BurnToCD		= 16777217;	// Burn a CD from a collection of files and folders
		private const int PRIMOSDK_Action_BurnToDVD		= 16777218;	// Burn a DVD from a collection of files and folders
		private const int PRIMOSDK_Action_BurnVideoDVD	= 16777219;	// Burn a Video DVD from a collection of files and folders
		private const int PRIMOSDK_Action_BurnVideoCD	= 16777220;	// Burn a Video CD from a collection of files and folders
		/// <summary>
		/// These values are sent as the dwProperty argument; only BurnsLeft is queried here, and a
		/// result of -1 is what counts as activated.
		/// </summary>
		private const int PRIMOSDK_LimitPropBurnsLeft   = 1;		// For free versions, how many more burns can the customer make? A value of -1 means an infinite number of burns
		private const int PRIMOSDK_LimitPropDaysLeft    = 2;		// For trial versions, how many days has the trial been on? A value of -1 mean an infinite number of days!
		private const int PRIMOSDK_LimitPropURLtoActivate = 3;		// String giving the URL to activate the SDK
		private const int PRIMOSDK_LimitPropBurnPermitted = 4;		// 0 if not permitted to burn, 1 if permitted
		/// <summary>
		/// These two codes are returned by PrimoSDK_InitLimited and count as a successful
		/// initialization in IsPrimoSDKInitialized.
		/// </summary>
		private const int PRIMOSDK_DEMOVERSION		= 1025;
		private const int PRIMOSDK_CDDVDVERSION		= 1028;

		private const string _PrimoGoldenKey = "PRIMO_SERIAL_KEY_PLACEHOLDER";
		private const string _PrimoGoldenKey1 = "PRIMO_SERIAL_KEY1_PLACEHOLDER";

		/// <summary>
		/// This is set by IsPrimoSDKInitialized and cleared by PrimoSDKUnInitialize.
		/// </summary>
		public bool _Initialized = false;
		private bool _vcdActivated = false;
		private bool _dvdActivated = false;
		#endregion

		#region DllImports

		[DllImport("PrimoSDK.dll")]
		static extern int PrimoSDK_Init(ref int Release);

		[DllImport("PrimoSDK.dll", CharSet = CharSet.Unicode)]
		static extern int PrimoSDK_InitLimited(ref int release, int initFlag, string serialNum);

		[DllImport("PrimoSDK.dll")]
		static extern int PrimoSDK_GetLimitProperty(
											int	dwAction,			// one of the PRIMOSDK_Action_BurnTo** or PRIMOSDK_Action_* values
											int	dwProperty,			// one of the PRIMOSDK_LimitProp*** values
											int	dwSizeRequested,	// on input, the size of *pBuffer
											StringBuilder pBuffer,		// output. The contents of the buffer will indicate the status of the action.
											ref int	pdwSizeWeHave		// returns the number of bytes used
											);

		[DllImport("PrimoSDK.dll")]
		static extern int PrimoSDK_End();

		#endregion

		#region Methods


        public PrimoSDK()
        {}

		public bool VcdActivated
		{
			set { _vcdActivated = value; }
			get { return _vcdActivated; }
		}

		public bool DvdActivated
		{
			set { _dvdActivated = value; }
			get { return _dvdActivated; }
		}

		/// <summary>
		/// Tries a limited initialization and reports whether the engine is usable; any exception
		/// thrown across the native call counts as not initialized.
		/// </summary>
		public bool IsPrimoSDKInitialized()
		{
			try
			{
				int i = 0;
				long l = 0;
				_Initialized = false;
				i = 0;
				l = 0;	// zero
				// The release number comes back through i and is not read; only the return code
				// decides the result.
				l = PrimoSDK_InitLimited(ref i, 0, _PrimoGoldenKey1);
				switch (l)
				{
					// A command-sequence result is taken as success along with the demo and CD/DVD
					// codes.
					case PRIMOSDK_CMDSEQUENCE :
					case PRIMOSDK_DEMOVERSION:
					case PRIMOSDK_CDDVDVERSION :
						_Initialized = true;
						break;

					case PRIMOSDK_NOASPI:
					case PRIMOSDK_INTERR:
					case PRIMOSDK_FEATURE_DISABLED :
						_Initialized = false;
						break;

					// Any other code, including PRIMOSDK_OK, leaves _Initialized false, because
					// the flag was reset before the call.
					default :
						break;
				}
				return _Initialized;
			}
			catch
			(System.Exception ex)
			{
				System.Console.WriteLine(ex.Message);
				return false;
			}
		}

		/// <summary>
		/// The flag is cleared in finally, so it is false afterwards even if PrimoSDK_End throws.
		/// </summary>
		public void PrimoSDKUnInitialize()
		{
			try
			{
				PrimoSDK_End();
			}
			catch(Exception ex)
			{
				System.Console.WriteLine(ex.Message);
			}		
			finally
			{
				_Initialized = false;
			}
		}



		#region

			/// <summary>
			/// Platform Type
			/// </summary>
		public enum Primo_AppType
		{
			/// <summary>unknown </summary>
			None = 0,
			/// <summary>primosdk</summary>
			VCD  = 1,
			/// <summary>primosdk</summary>
			DVD	 = 2
		}

		#endregion
		/// <summary>
		/// Reports activation as -1 (unlimited burns) or 0 for each disc type. If the engine cannot
		/// be initialized, both outputs stay 0 and cached flags are not reread.
		/// </summary>
		public void CheckActivation(out int vcdActivated, out int dvdActivated)
		{	
			vcdActivated = 0;
			dvdActivated = 0;
			// When both types are already known to be activated, the engine is not loaded again.
			if(_vcdActivated && _dvdActivated)
			{
				vcdActivated = -1;
				dvdActivated = -1;
				return;
			}
			
			// This returns before the try/finally, so no PrimoSDK_End call follows a failed
			// initialization.
			if(!IsPrimoSDKInitialized()) return;
			long err = 0;
			StringBuilder SB = new StringBuilder(256);
			int PropSize = 0;
			
			try
			{
				if(!_vcdActivated)
				{				
					PropSize = 0;
					// The 256 passed here matches the StringBuilder capacity, so the native side
					// cannot be told the buffer is larger than it is.
					err = PrimoSDK_GetLimitProperty(PRIMOSDK_Action_BurnVideoCD, PRIMOSDK_LimitPropBurnsLeft, 256, SB, ref PropSize);
					if (err == PRIMOSDK_OK)
					{
						// An empty answer is treated as not activated rather than handed to
						// Convert.ToInt32.
						if(SB.ToString() == string.Empty)
						{
							_vcdActivated = false;
						}
						else
						{
							// A non-numeric answer throws here, and the catch below leaves the VCD
							// flag unchanged.
							vcdActivated = Convert.ToInt32(SB.ToString());
							if (vcdActivated ==-1)
							{
								_vcdActivated = true;								
							}
							else
							{
								_vcdActivated = false;								
							}
						}
					}				
				}
			}
			catch (System.Exception ex)
			{
				System.Console.WriteLine(ex.Message);
			}
			
			
			try
			{
				if(!_dvdActivated)
				{
					// A fresh buffer keeps the VCD answer from carrying over into the DVD check.
					SB= new StringBuilder(256);
					PropSize = 0;
					err = PrimoSDK_GetLimitProperty(PRIMOSDK_Action_BurnVideoDVD, PRIMOSDK_LimitPropBurnsLeft, 256, SB, ref PropSize);
					if (err == PRIMOSDK_OK)
					{
						if(SB.ToString() == string.Empty)
						{
							_dvdActivated = false; 
						}
						else
						{
							dvdActivated = Convert.ToInt32(SB.ToString());
							if (dvdActivated ==-1)
							{
								_dvdActivated = true;
							}
							else
							{
								_dvdActivated = false;
							}
						}		
					
					}	
				}
			}
			catch (System.Exception ex)
			{
				System.Console.WriteLine(ex.Message);
			}
			finally
			{
				// The engine is shut down after both queries, whether or not either one failed.
				PrimoSDKUnInitialize();
			}
			
			// The outputs are rebuilt from the cached flags, so a positive burn count read above,
			// such as 5, is reported as 0.
			if(_vcdActivated)
			{
				vcdActivated = -1;
			}
			else
			{
				vcdActivated = 0;
			}
			if(_dvdActivated)
			{
				dvdActivated = -1;
			}
			else
			{
				dvdActivated = 0;
			}
		}
		#endregion
	}
}
