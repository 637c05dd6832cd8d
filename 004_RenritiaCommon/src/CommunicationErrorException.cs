using System;

namespace Renritia.Common
{
    /// <summary>
    /// Thrown when the controller does not take or answer a message; the message gives the
    /// returned error code.
    /// </summary>
    public class CommunicationErrorException : ApplicationException
    {
        public CommunicationErrorException(string message)
            : base(message)
        {
        }
    }
}
