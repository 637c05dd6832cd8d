namespace Renritia.Document
{
    /// <summary>
    /// Status codes of the data file converters.
    /// </summary>
    public class DCXFile
    {
        public enum CONVERTSTATUS
        {
            SUCCESS = 0,
            END_OF_STREAM = -1
        }
    }
}
