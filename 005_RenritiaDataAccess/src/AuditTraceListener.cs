using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;

namespace Renritia.DataAccess
{
    /// <summary>
    /// The logging listener that the config file names for the "Audit" and "Debug" categories:
    /// audit entries (AuditHandler.AuditLog) go to the audit table, debug entries
    /// (AuditHandler.LogError) to the error log.
    /// </summary>
    public class AuditTraceListener : CustomTraceListener
    {
        public override void Write(LogEntry entry)
        {
            if (entry.Categories.Contains("Audit"))
            {
                AuditProvider.LogAudit(entry);
            }
            else
            {
                AuditProvider.LogError(entry.Message);
            }
        }
    }
}
