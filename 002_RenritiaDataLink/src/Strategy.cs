using Renritia.Common;
using static Renritia.Common.Members;
using static Renritia.Common.Enumerations;

namespace Renritia.DataLink
{
	/// <summary>The base class for all data link providers.</summary>
	/// <remarks>
	///  This is an abstract class for all data link provider strategies.
	/// </remarks>
	public abstract class Strategy
	{
        #region COMM Address Constants
        /// <summary>
        /// Status codes the communication link reports back, kept as protected internal so derived
        /// providers and code in the same assembly compare against one shared set. A provider
        /// should treat only CCNACCESS_SUCCESS as a completed exchange.
        /// </summary>
        protected internal const int CCNACCESS_SUCCESS = 30001;
        /// <summary>
        /// Response pending means the module accepted the request but has not yet answered, so this
        /// is neither success nor failure. A caller that treats it as an error would drop replies
        /// that are still on their way.
        /// </summary>
        protected internal const int CCNACCESS_SUCCESS_RESPPENDING = 30003;
        /// <summary>
        /// Retries exhausted means the link already retried and gave up. Callers should report this
        /// as a failure rather than retry again themselves, since the retry limit has already been
        /// spent.
        /// </summary>
        protected internal const int CCNACCESS_ERROR_RETRIESEXH = 30034;
        #endregion

        #region Abstract Methods
        /// <summary>Gets the section information based on section name.</summary>
        /// <param name="section">The section name.</param>
        /// <param name="fileName">The file name used to populate the section.</param>
        /// <param name="bForcedRead">Travereses network if true, else uses cache.</param>
        /// <returns>A valid ISection instance on success, else null.</returns>
        public abstract ISection GetSectionInformation(
            SectionName section, string fileName, bool bForcedRead);

        /// <summary>Gets the section information based on section name.</summary>
        /// <param name="section">The section name.</param>
        /// <param name="fileName">The file name used to populate the section.</param>
        /// <param name="bForcedRead">Travereses network if true, else uses cache.</param>
        /// <param name="zenCommand">The command used to request this section.</param>
        /// <returns>A valid ISection instance on success, else null.</returns>
        /// <remarks>Support for ZenithCommand.GetRTData that indicates the command request.</remarks>
        public abstract ISection GetSectionInformation(
            SectionName section, string fileName, bool bForcedRead, ZenithCommand zenCommand);

        /// <summary>Gets the section information based on section object.</summary>
        /// <param name="section">A section that identifies the section name.</param>
        /// <param name="fileName">The file name used to populate the section.</param>
        /// <param name="bForcedRead">Travereses network if true, else uses cache.</param>
        /// <returns>A valid ISection instance on success, else null.</returns>
        public abstract ISection
            GetSectionInformation(Section
            section, string fileName, bool bForcedRead);

        /// <summary>Sets the section information based on section name.</summary>
        /// <param name="section">A valid section object implementing ISection.</param>
        public abstract void SetSectionInformation(ISection section);

        /// <summary>Sets the section information based on section name.</summary>
        /// <param name="section">A valid section object implementing ISection.</param>
        /// <param name="zenCommand">The command used to request this section.</param>
        public abstract void SetSectionInformation(ISection section, ZenithCommand zenCommand);
        #endregion
    }
}
