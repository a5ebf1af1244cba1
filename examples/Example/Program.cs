/*
 * Drives the gateway's public Api once from start to end. It prints whether a network connection
 * is reported and hooks the mediator's outbound and inbound SOAP events to print each envelope's
 * length. It then builds one payment request through the broker, submits it, synchronizes with the
 * same credentials and prints every returned response with its errors. The handlers are attached
 * before either service call because a C# event only reaches handlers that are already subscribed
 * when it is raised.
 */
using System;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;

// Submits one payment through the gateway, synchronizes from token 0 and prints what came back.
class Program
{
    static void Main()
    {
        Console.WriteLine("connected to a network: {0}", WinInetWrapper.IsConnectedToInternet());

        EFPEventMediator mediator = EFPEventMediator.GetInstance();
        mediator.OutboundSOAP += envelope => Console.WriteLine("outbound SOAP envelope: {0} characters", envelope.Length);
        mediator.InboundSOAP += envelope => Console.WriteLine("inbound SOAP envelope: {0} characters", envelope.Length);

        EFPObjectBroker broker = EFPObjectBroker.GetInstance();
        IEFPTransactionRequest request = broker.CreateEFPTransactionRequest();
        request.ServiceCredentials.ServiceKey = "SVC-123";
        request.ServiceCredentials.SubscriptionKey = "SUB9";
        request.ServiceCredentials.SenderId = "12-3456789";
        request.ServiceCredentials.LegalName = "Acme Widgets";
        request.ServiceCredentials.SenderEmail = "payroll@acme.example";
        request.ServiceCredentials.Version = "2011.1";

        // Assigned before the next lines reach through it into
        // TransactionHeader.AgencyCredentials, so that chain is read from this new object.
        request.PaymentTransaction = new EFPPaymentTransaction();
        request.PaymentTransaction.TransactionHeader.AgencyCredentials.UserID = "user1";
        request.PaymentTransaction.TransactionHeader.AgencyCredentials.PIN = "1234";
        IEFPPayment payment = new EFPPayment();
        // The format gives the prefix plus 17 digits of local time: four for the year, two each
        // for month, day, 24-hour hour, minute and second, then three for milliseconds. Runs at
        // least a millisecond apart therefore get different ids.
        payment.TransactionId = "PAY-" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
        payment.AgencyCode = "IRS";
        payment.PaymentTemplateId = "941";
        payment.FrequencyId = CodeNames.FREQUENCY_CODE_QUARTERLY;
        payment.SettlementDate = DateTime.Today.AddDays(3);
        payment.FilingPeriodStart = new DateTime(2026, 7, 1);
        payment.FilingPeriodEnd = new DateTime(2026, 9, 30);
        payment.BankAccount.AccountNumber = "000123456";
        payment.BankAccount.RoutingTransitNumber = "021000021";
        payment.PaymentInformation.PaymentAmountTotal = 1234.56;
        request.PaymentTransaction.Payment = payment;

        IEFPService service = broker.GetEFPService();
        Print("submit", service.SubmitTransaction(request));

        IEFPSynchronizeRequest sync = new EFPSynchronizeRequest();
        // Assigns the same credentials object rather than a copy, so both requests carry identical
        // sender details and a later change to one shows in the other.
        sync.ServiceCredentials = request.ServiceCredentials;
        sync.LastToken = 0;
        Print("synchronize", service.Synchronize(sync));
    }

    static void Print(string call, IEFPTransactionResponseList responses)
    {
        Console.WriteLine("{0}: {1} response(s)", call, responses.Count);
        for (int i = 0; i < responses.Count; i++)
        {
            IEFPTransactionResponse response = responses.Item(i);
            Console.WriteLine("  {0} {1} {2} token {3}, {4} error(s)", response.TransactionId, response.TransactionType,
                response.StatusCode, response.TokenId, response.Errors.Count);
            for (int j = 0; j < response.Errors.Count; j++)
            {
                // Errors holds plain objects, so each item is cast; an item of any other type
                // would throw InvalidCastException here.
                IEFPTransactionError error = (IEFPTransactionError)response.Errors.Item(j);
                Console.WriteLine("    {0}: {1}", error.AgencyErrorCode, error.ProblemDescription);
            }
        }
    }
}
