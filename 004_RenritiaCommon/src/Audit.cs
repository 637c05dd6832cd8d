using System;

namespace Renritia.Common
{
	/// <summary>
	/// The class holds Audit values
	/// </summary>
	public sealed class Audit
	{
		#region Private Variables
		/// <summary>
		/// Local Properties
		/// </summary>
		private string auditOperation = string.Empty;
		private string auditMessage = string.Empty;
		private string auditUserName = string.Empty;
		private string auditType = string.Empty;
		/// <summary>
		/// Defaults to local time at construction, so an Audit built without a time is stamped when
		/// it is created.
		/// </summary>
		private DateTime auditUpdatedOn = DateTime.Now;
		#endregion

		#region Constructors

		/// <summary>
		/// Leaves all strings empty and the time set to the moment of construction.
		/// </summary>
		public Audit()
		{
		}

		/// <summary>
		/// Constructor to construct Audit object from values
		/// </summary>
		/// <param name="auditOperation"></param>
		/// <param name="auditMessage"></param>
		/// <param name="auditUserName"></param>
		/// <param name="auditType"></param>
		/// <param name="auditUpdatedOn"></param>
		public Audit(string auditOperation, string auditMessage, string auditUserName, string auditType, DateTime auditUpdatedOn)
		{
			this.auditOperation = auditOperation;
			this.auditMessage = auditMessage;
			this.auditUserName = auditUserName;
			this.auditType = auditType;
			this.auditUpdatedOn = auditUpdatedOn;
		}
		#endregion



		#region Public Methods
		/// <summary>
		/// Accessors for respective properties
		/// </summary>
		public string AuditOperation
		{
			get
			{
				return auditOperation;
			}
			set
			{
				auditOperation = value;
			}
		}
		public string AuditMessage
		{
			get
			{
				return auditMessage;
			}
			set
			{
				auditMessage = value;
			}
		}
		public string AuditUserName
		{
			get
			{
				return auditUserName;
			}
			set
			{
				auditUserName = value;
			}
		}
		public string AuditType
		{
			get
			{
				return auditType;
			}
			set
			{
				auditType = value;
			}
		}
		public DateTime AuditUpdatedOn
		{
			get
			{
				return auditUpdatedOn;
			}
			set
			{
				auditUpdatedOn = value;
			}
		}
		#endregion
	}
}
