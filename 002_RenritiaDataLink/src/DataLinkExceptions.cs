using System;

namespace Renritia.Common
{
    /// <summary>
    /// A settings file or unit names a model that no provider is configured for.
    /// </summary>
    [Serializable]
    public class UnknownModelNumber : ApplicationException
    {
        public UnknownModelNumber()
        {
        }

        public UnknownModelNumber(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A PC card image that could not be read.
    /// </summary>
    [Serializable]
    public class ParseInputFileFailed : ApplicationException
    {
        public ParseInputFileFailed()
        {
        }

        public ParseInputFileFailed(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A PC card image whose card type is known but whose contents could not be read.
    /// </summary>
    [Serializable]
    public class ParseFailedButTypeKnown : ApplicationException
    {
        public ParseFailedButTypeKnown()
        {
        }

        public ParseFailedButTypeKnown(string message) : base(message)
        {
        }
    }
}
