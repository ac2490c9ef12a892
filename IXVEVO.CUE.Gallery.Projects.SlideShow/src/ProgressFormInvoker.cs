/*
 * Supplies a progress form with its close status and localized text. Each string property looks up
 * one fixed key in the string resource manager of resources fetched once at construction. The
 * object also serves as its own resource handler.
 */
using System.Windows.Forms;
using System.Data;

using IXVEVO.CUE.Gallery.BurnWrapper;


namespace IXVEVO.CUE.Gallery.Projects.SlideShow
{
	public class ProgressFormInvoker : IProgressFormInvoker,IProgressFormInvokerResourceHandler
	{	
		#region ImagesProgressFormResources

		private CloseStatus _Status;		
		private Resources _Resources = null;	
	
		public ProgressFormInvoker()
		{			
			// Every string getter below reads through this reference, so if it is null they throw.
			_Resources = MyImagesResourcesFactory.Resources;
		}
		#endregion

		#region Methods and Properties
		public IProgressFormInvokerResourceHandler ProgressFormResourceHandler
		{
			// Returns this same instance because the class implements the resource handler
			// interface itself.
			get { return this; }
		}

		public CloseStatus Status
		{
			get {	return _Status;}
			set
			{
				_Status = value;
			}
		}

		#region emuns
		/// <summary>
		/// Property names differ from the resource keys they read, such as BackupAborted reading
		/// CancelCopy, so rename a key only together with the resources.
		/// </summary>
		public string BackupAborted
		{
			get { return _Resources.StringResourceManager.GetString("CancelCopy");} 
		}

		public string DiscWriteErrorMessage
		{
			get { return _Resources.StringResourceManager.GetString("CopyFailedText");} 
		}

		public string Backup
		{
			get { return _Resources.StringResourceManager.GetString("ErrorTitle");} 
		}

		public string CancelBackupQuery
		{
			get { return _Resources.StringResourceManager.GetString("CancelWarning");} 
		}

		public string ConfirmRecording
		{
			get { return _Resources.StringResourceManager.GetString("ConfirmRecording");} 
		}

		public string RemainingTimeRef
		{
			get { return _Resources.StringResourceManager.GetString("RemainingTime");} 
		}

		public string Seconds
		{
			get { return _Resources.StringResourceManager.GetString("Seconds");} 
		}

		public string Second
		{
			get { return _Resources.StringResourceManager.GetString("Second");} 
		}

		public string Minute
		{
			get { return _Resources.StringResourceManager.GetString("Minute");} 
		}

		public string Minutes
		{
			get { return _Resources.StringResourceManager.GetString("Minutes");} 
		}

		public string FinishedWritingFiles
		{
			get { return _Resources.StringResourceManager.GetString("FinishedCopyingFiles");} 
		}

		public string ClosingDisc
		{
			get { return _Resources.StringResourceManager.GetString("ClosingDisc");} 
		}


		#endregion

		#endregion


	}
}
