using System;
 
 namespace Renritia.Common
 {
	/// <summary>
	/// Raised to report progress to listeners.
	/// </summary>
	public delegate void    ProgressEventHandler(Object sender, ProgressEventArgs e);

	/// <summary>
	/// The progress value and the message to show with it.
	/// </summary>
	public class ProgressEventArgs : EventArgs
	{
		public int Progress;
		public string Message;
	}
 }
