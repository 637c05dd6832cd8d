using System.Data;
using Renritia.DataAccess;

namespace Renritia.Framework
{
    /// <summary>
    /// Searching and deleting the audit trail, through AuditProvider.
    /// </summary>
    public sealed class AuditManager
    {
        private AuditManager()
        {
        }

        /// <summary>
        /// Deletes one audit; returns the number of rows removed (1, or 0 for an unknown id).
        /// </summary>
        public static int DeleteAudits(int auditId)
        {
            return AuditProvider.DeleteAudits(auditId);
        }

        /// <summary>
        /// Deletes every audit.
        /// </summary>
        public static void DeleteAudits()
        {
            AuditProvider.DeleteAudits();
        }

        /// <summary>
        /// One page of audits of the operation between the two dates (both days included); the
        /// all-operations name pages through every audit.
        /// </summary>
        public static DataSet GetAuditsBySearch(string fromDate, string toDate, string auditOperation, int pageSize, int offSet)
        {
            return AuditProvider.GetAuditsBySearch(fromDate, toDate, auditOperation, pageSize, offSet);
        }

        public static int GetAuditCount()
        {
            return AuditProvider.GetAuditCount();
        }

        /// <summary>
        /// The operations that can be searched for.
        /// </summary>
        public static DataSet GetAuditOperations()
        {
            return AuditProvider.GetAuditOperations();
        }

        public static int GetSearchAuditCount(string fromDate, string toDate, string auditOperation)
        {
            return AuditProvider.GetSearchAuditCount(fromDate, toDate, auditOperation);
        }
    }
}
