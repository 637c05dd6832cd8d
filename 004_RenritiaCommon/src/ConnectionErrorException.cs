using System;

namespace Renritia.Common
{
    /// <summary>
    /// Thrown when no connection to the controller can be made; the screens that talk to the
    /// unit catch it apart from CommunicationErrorException.
    /// </summary>
    public class ConnectionErrorException : ApplicationException
    {
        public ConnectionErrorException()
        {
        }
    }
}
