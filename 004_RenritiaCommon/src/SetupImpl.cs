using System;
using System.IO;

namespace Renritia.Common
{
	/// <summary>
	/// Raised when a setting changes; the values travel in SetupEventArgs.
	/// </summary>
	public delegate void SettingEventHandler(Object sender, SetupEventArgs e);

	/// <summary>
	/// The step reached and the name of the parameter being processed.
	/// </summary>
	public class SetupEventArgs : EventArgs
	{
		public int Index;
		public string ParameterName;
	}

		/// <summary>
		/// Receives a saved file as an in-memory stream.
		/// </summary>
		public delegate void SavedFileHandler(MemoryStream file);
 }
