/*
 * Holds the gateway's strings in two kinds. The first group are finished messages and log texts
 * that are used as they stand. The last four fields, like both fields of ResourceConstants, hold
 * their own names and act as lookup keys.
 */
namespace Intuit.Payroll.ServiceGateway.Util
{
	/// <summary>
	/// Messages of the gateway, and keys into the resource table ServiceGateway_RES.ResourceStrings.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class Resources
	{
		public const string ServiceCredentialsNull = "The service credentials are missing.";
		public const string SenderEmailMissing = "The sender email address is missing.";
		public const string SenderEmailInvalid = "The sender email address is not valid.";
		public const string ServiceKeyMissing = "The service key is missing.";
		public const string SubscriptionKeyMissing = "The subscription key is missing.";
		public const string SenderIdMissing = "The sender id is missing.";
		public const string LegalNameMissing = "The legal name is missing.";
		public const string SenderInfoNull = "The sender information is missing.";
		public const string FilingsNull = "The filings are missing.";
		/// <summary>
		/// This is a log component name rather than a sentence. The entry and exit texts go with
		/// it, and the exit text labels a duration in milliseconds.
		/// </summary>
		public const string SubmitManageComponentLog = "EfeFilerService";
		public const string SubmitManageComponentLogEntry = "Calling the e-filing service";
		public const string SubmitManageComponentLogExit = "The e-filing service answered after (ms)";

		/// <summary>
		/// Each value here equals its field name because it is a key, not a text. The value the key
		/// stands for comes from the resource table.
		/// </summary>
		public const string IndividualEmailRegex = "IndividualEmailRegex";
		public const string SingleBlockEmailRegex = "SingleBlockEmailRegex";
		public const string MultipleBlockEmailRegex = "MultipleBlockEmailRegex";
		public const string EfpDefaultEfpFilerUrl = "EfpDefaultEfpFilerUrl";
	}

	/// <summary>
	/// Keys into the resource table for the enrollment transform.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class ResourceConstants
	{
		/// <summary>
		/// These are also keys, spelled exactly as their field names.
		/// </summary>
		public const string ENROLLMENT_NEW_TRANSFORM = "ENROLLMENT_NEW_TRANSFORM";
		public const string SCHEMA_VERSION = "SCHEMA_VERSION";
	}
}
