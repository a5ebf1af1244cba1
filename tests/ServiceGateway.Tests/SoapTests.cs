/*
 * Runs the gateway's SOAP path against a StubServer on a loopback port. The constructor starts the
 * server, switches the shared provider into adapter mode and points its service URL at that
 * server. Dispose stops the server and turns adapter mode off again. xUnit builds a new instance
 * for each test, so each test gets its own server, port and submitted-transaction history. Tests
 * call Requests.Service and watch wire traffic through the EFPEventMediator's outbound and inbound
 * SOAP events.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using EfeServer;
using Intuit.Payroll.ServiceGateway.Api;
using Xunit;

namespace ServiceGateway.Tests
{
    /// <summary>
    /// The real SOAP path, against the stand-in server in stubs/EfeServer on a free loopback port.
    /// </summary>
    public class SoapTests : IDisposable
    {
        /// <summary>
        /// Owned by this instance: started in the constructor, stopped in Dispose.
        /// </summary>
        private readonly StubServer server;

        public SoapTests()
        {
            // Requests puts the provider in mock mode when first used: let that happen before the mode changes here.
            IEFPService service = Requests.Service;
            int port = FreePort();
            server = new StubServer(port);
            // The server is listening before the provider is pointed at its URL, so the first
            // request of a test finds it ready.
            server.Start();
            // The provider is a process-wide instance, so this setting also reaches any other test
            // that uses it until Dispose resets it.
            EfeFilerServiceProvider.GetInstance().SetAdapterMode(true);
            EfeFilerServiceProvider.GetInstance().SetServiceUrl(new Uri("http://127.0.0.1:" + port + "/EfeFilerService.asmx"));
        }

        public void Dispose()
        {
            server.Stop();
            EfeFilerServiceProvider.GetInstance().SetAdapterMode(false);
        }

        private static int FreePort()
        {
            // Binding to port 0 lets the operating system pick an unused loopback port. The
            // listener is stopped at once so the port can be bound again by its caller.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void PaymentSubmitsOverSoapAndSynchronizes()
        {
            List<string> outbound = new List<string>();
            List<string> inbound = new List<string>();
            // Each handler is kept in a variable so the same delegate instance can be removed in
            // the finally block.
            OutboundSOAPEvent onOutbound = outbound.Add;
            InboundSOAPEvent onInbound = inbound.Add;
            EFPEventMediator.GetInstance().OutboundSOAP += onOutbound;
            EFPEventMediator.GetInstance().InboundSOAP += onInbound;
            IEFPTransactionResponse response;
            try
            {
                response = Requests.Service.SubmitTransaction(Requests.PaymentRequest("SOAP-1")).Item(0);
            }
            finally
            {
                EFPEventMediator.GetInstance().OutboundSOAP -= onOutbound;
                EFPEventMediator.GetInstance().InboundSOAP -= onInbound;
            }

            Assert.Equal("SOAP-1", response.TransactionId);
            Assert.Equal(TransactionType.Payment, response.TransactionType);
            Assert.Equal("EFE_SUBMIT", response.StatusCode);
            // Exactly one request went out, and it carries the transaction ID.
            Assert.Contains("SOAP-1", Assert.Single(outbound));
            Assert.Contains("submitResponse", Assert.Single(inbound));

            IEFPSynchronizeRequest sync = new EFPSynchronizeRequest();
            sync.ServiceCredentials = Requests.Credentials();
            // With no LastToken set, the sync returns the one submitted transaction under the
            // token assigned at submit.
            IEFPTransactionResponse synced = Assert.Single(All(Requests.Service.Synchronize(sync)));
            Assert.Equal("SOAP-1", synced.TransactionId);
            Assert.Equal(response.TokenId, synced.TokenId);

            // A token one past the newest known one is rejected. For example, synced token 5 gives
            // LastToken 6 and InvalidToken.
            sync.LastToken = synced.TokenId + 1;
            ValidationException error = Assert.Throws<ValidationException>(() => Requests.Service.Synchronize(sync));
            Assert.Equal(EFPErrorType.InvalidToken, error.ErrorType);
        }

        [Fact]
        public void ASecondSubmitOfTheSameTransactionIsADuplicate()
        {
            // The first submit succeeds and registers SOAP-2 on this test's server, so the
            // identical second one is refused.
            Requests.Service.SubmitTransaction(Requests.PaymentRequest("SOAP-2"));

            ValidationException error = Assert.Throws<ValidationException>(() => Requests.Service.SubmitTransaction(Requests.PaymentRequest("SOAP-2")));
            Assert.Equal(EFPErrorType.DuplicateFiling, error.ErrorType);
            Assert.NotEqual("", error.UserSolutionMessage);
        }

        [Fact]
        public void AnUnreachableEndpointIsANetworkFault()
        {
            // A fresh probe port has no listener behind it, so the connection fails and surfaces
            // as a network fault rather than a validation error.
            EfeFilerServiceProvider.GetInstance().SetServiceUrl(new Uri("http://127.0.0.1:" + FreePort() + "/EfeFilerService.asmx"));

            NetworkException error = Assert.Throws<NetworkException>(() => Requests.Service.SubmitTransaction(Requests.PaymentRequest("SOAP-3")));
            Assert.Equal(EFPErrorType.Network, error.ErrorType);
        }

        /// <summary>
        /// Copies the list by index through Count and Item so xUnit's Single can be applied to it.
        /// </summary>
        private static List<IEFPTransactionResponse> All(IEFPTransactionResponseList responses)
        {
            List<IEFPTransactionResponse> all = new List<IEFPTransactionResponse>();
            for (int i = 0; i < responses.Count; i++)
            {
                all.Add(responses.Item(i));
            }
            return all;
        }
    }
}
