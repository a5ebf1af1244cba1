/*
 * Maps service credentials onto the sender info sent with each filer service call, adding the
 * running assembly's four-part version.
 */
using System;
using System.Reflection;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Services.EFE;

internal class SenderInfoBuilder
{
	public static SenderInfoType BuildSenderInfo(IEFPServiceCredentials credentials)
	{
		// The sender id sent is the subscription key and the dashless service key joined by a dot.
		// An empty email is sent as null.
		return new SenderInfoType
		{
			clientApp = ClientApplicationType.EFP,
			filerId = StripDashes(credentials.SenderId),
			senderId = credentials.SubscriptionKey + "." + StripDashes(credentials.ServiceKey),
			senderEmail = ((credentials.SenderEmail == string.Empty) ? null : credentials.SenderEmail),
			version = credentials.Version,
			gatewayVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString(4),
			legalName = credentials.LegalName
		};
	}

	/// <summary>
	/// Removes every dash, so "a-b-c" becomes "abc". A null value throws from Replace.
	/// </summary>
	private static string StripDashes(string value)
	{
		return value.Replace("-", "");
	}
}
