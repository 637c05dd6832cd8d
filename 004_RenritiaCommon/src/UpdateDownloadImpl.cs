/*
 * Declares a callback type that receives one string and returns nothing.
 */
namespace Renritia.Common
{
	public delegate void UpdateDownloadStatus(string input);
 }
