using Intuit.Payroll.ServiceGateway.Api;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{ 
  /// <summary>
  /// Singleton (according to Design patterns: Elements of reusable OO software) 
  /// pattern providing Factory methods for this library.
  /// </summary>
  [ComVisible(false)]
  public sealed class EFPObjectBroker
  {
    #region Singleton pattern implementation.
    // Singleton pattern implementation for this class type here.
    private static readonly EFPObjectBroker instance = new EFPObjectBroker();
    
    private EFPObjectBroker()
    {
    }

    /// <summary>
    /// Singleton pattern GetInstance method to return an instance of EFPObjectBroker.
    /// </summary>
    /// <returns>
    /// Instance of object {#Intuit.Payroll.ServiceGateway.Api.EFPObjectBroker}
    /// </returns>
    public static EFPObjectBroker GetInstance()
    {
      return instance;
    }
    #endregion

    private IEFPService serviceInstance = null;

    /// <summary>
    /// The mediator for the service will provide an IEFPService to the client.
    /// </summary>
    /// <returns>instance of service mediator</returns>
    public IEFPService GetEFPService()
    {
      if (serviceInstance == null)
      {
        serviceInstance = new EFPService();
      }
      return serviceInstance;
    }

    /// <summary>
    /// Factory method to retrieve a implementing class instance of IEFPTransactionRequest
    /// </summary>
    /// <returns>instance of EFPTransactionRequest</returns>
    public IEFPTransactionRequest CreateEFPTransactionRequest()
    {
      return new EFPTransactionRequest();
    }
  }
}
