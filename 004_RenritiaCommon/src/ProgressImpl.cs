using System;
 
 namespace Renritia.Common
 {
	/// <summary>
	/// Raised to report progress to listeners.
	/// </summary>
	public delegate void    ProgressEventHandler(Object sender, ProgressEventArgs e);
 }
