/*
 * Holds one process-wide filer service client and uses application settings to choose whether
 * callers get the real SOAP client or a locally created mock. The constructor reads the mock flag
 * and, in production mode, applies the timeout and endpoint settings to the SOAP client. Callers
 * then fetch the service through GetFilerService. SetAdapterMode and SetServiceUrl can switch the
 * mode or endpoint after start-up, and because the instance is shared, the change affects every
 * later caller.
 */
using System;
using System.Configuration;
using System.Web.Services.Protocols;
using Intuit.Payroll.ServiceGateway.Adapter;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Services.EFE;

internal class EfeFilerServiceProvider
{
	private EfeAdapterType adapterType;

	private IEfeFilerService filerService;

	private IEfeFilerService mockFilerService;

	/// <summary>
	/// Used when EfpTimeout is missing or is not an integer; 300000 ms is five minutes.
	/// </summary>
	private int defaultTimeout = 300000;

	private static EfeFilerServiceProvider instance = new EfeFilerServiceProvider();

	private EfeFilerServiceProvider()
	{
		filerService = new Intuit.Services.EFE.EfeFilerService();
		LoadAdapterMode();
		ConfigureProduction();
	}

	public static EfeFilerServiceProvider GetInstance()
	{
		return instance;
	}

	private void ConfigureProduction()
	{
		if (adapterType == EfeAdapterType.Production)
		{
			ConfigureTimeout();
			ConfigureEndpoint();
		}
	}

	private void LoadAdapterMode()
	{
		string mockSetting = ConfigurationManager.AppSettings["EfpFilerMockUsed"];
		try
		{
			// "true" selects the mock and "false" selects production. A missing or unparsable
			// value makes bool.Parse throw, which falls back to production.
			SetAdapterMode(!bool.Parse(mockSetting));
		}
		catch
		{
			SetAdapterMode(useProduction: true);
		}
	}

	public void SetAdapterMode(bool useProduction)
	{
		if (useProduction)
		{
			adapterType = EfeAdapterType.Production;
			ConfigureProduction();
		}
		else
		{
			adapterType = EfeAdapterType.MockLocal;
		}
	}

	private void ConfigureTimeout()
	{
		SoapHttpClientProtocol soapHttpClientProtocol = (SoapHttpClientProtocol)filerService;
		string timeoutSetting = ConfigurationManager.AppSettings["EfpTimeout"];
		if (timeoutSetting != null)
		{
			try
			{
				int timeout = int.Parse(timeoutSetting);
				Instrumentation.WriteLine("EfpTimeout set to " + timeout + " milliseconds");
				soapHttpClientProtocol.Timeout = timeout;
				return;
			}
			catch
			{
				Instrumentation.WriteLine("Failed to process 'EfpTimeout' of " + timeoutSetting + " as integer. Using default timeout.");
			}
		}
		// Reached when the setting is absent or fails to parse, such as "abc". A value like
		// "60000" is applied and returns early above.
		soapHttpClientProtocol.Timeout = defaultTimeout;
	}

	private void ConfigureEndpoint()
	{
		string uriString = ConfigurationManager.AppSettings["EfpEndpoint"];
		if (uriString == null || uriString.Length <= 0)
		{
			// A missing or empty setting uses the endpoint stored in resources. A value that is
			// not a valid URI is logged below and falls back to the same default.
			SetServiceUrl(new Uri(ResourceHelper.GetString(Resources.EfpDefaultEfpFilerUrl)));
			return;
		}
		try
		{
			SetServiceUrl(new Uri(uriString));
		}
		catch (Exception)
		{
			Instrumentation.WriteLine("Failed to convert EFP endpoint of " + uriString + " to a URI. Using default endpoint", "EfpServiceGateway");
			SetServiceUrl(new Uri(ResourceHelper.GetString(Resources.EfpDefaultEfpFilerUrl)));
		}
	}

	public void SetServiceUrl(Uri endpointAddress)
	{
		SoapHttpClientProtocol soapHttpClientProtocol = (SoapHttpClientProtocol)filerService;
		soapHttpClientProtocol.Url = endpointAddress.AbsoluteUri;
	}

	public IEfeFilerService GetFilerService()
	{
		switch (adapterType)
		{
		// Production, and any mode other than MockLocal, returns the real client. The mock is
		// created on the first request and then reused.
		default:
			return filerService;
		case EfeAdapterType.MockLocal:
			if (mockFilerService == null)
			{
				mockFilerService = new global::EfeFilerService();
			}
			return mockFilerService;
		}
	}
}
