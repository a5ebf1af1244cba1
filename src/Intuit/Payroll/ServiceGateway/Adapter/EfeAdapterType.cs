namespace Intuit.Payroll.ServiceGateway.Adapter
{
	/// <summary>
	/// Which e-filing service the gateway calls: the real one over SOAP, or the built-in mock.
	/// </summary>
	internal enum EfeAdapterType
	{
		Production,
		MockLocal
	}
}
