namespace Intuit.Payroll.ServiceGateway.Processing
{
	/// <summary>
	/// Stores a variety of status codes as static constants.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class EFEStatusCodes
	{
		public static readonly string AGENCY_ACK	= "AGENCY_ACK";
		public static readonly string EFE_REJECT	= "EFE_REJECT";
		public static readonly string AGENCY_SUBMIT	= "AGENCY_SUBMIT";
		public static readonly string EFE_SUBMIT	= "EFE_SUBMIT";
		public static readonly string AGENCY_REJECT	= "AGENCY_REJECT";
		public static readonly string EFE_ACK	= "EFE_ACK";
	}
}
