using System;

namespace Renritia.Common
{
    /// <summary>
    /// Thrown when a settings file cannot be read as one: unknown layout, model or checksum.
    /// </summary>
    public class InvalidSettingsFile : ApplicationException
    {
        public InvalidSettingsFile(string message)
            : base(message)
        {
        }
    }
}
