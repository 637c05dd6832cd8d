using System;

namespace Renritia.Common
{
    /// <summary>
    /// Thrown when a setting's value steps (increments) are missing from the model file; the
    /// setup screens catch it when they send a settings file.
    /// </summary>
    public class IncrementsNotFound : ApplicationException
    {
    }
}
