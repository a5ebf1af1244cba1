/*
 * Converts incoming EFE messages into gateway transaction responses through stateless static
 * methods. MapEfeMessageType checks the concrete type of the message's item: customer service
 * messages are copied field by field, and status messages are handed to MapStatusMessageType. That
 * method gathers acknowledgements and errors from the detail entries, works out the transaction id
 * and type from the client filing id's suffix, and turns the filing state, submission type and
 * scope into gateway values using the private switch helpers. The finished status response is
 * written to instrumentation before it is returned.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

using Intuit.Services.EFE;
using Intuit.Payroll.ServiceGateway.Processing;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;

namespace Intuit.Payroll.ServiceGateway.Messaging
{
    /// <summary>
    /// Helper class to map EFE message types to external message types
    /// </summary>
    [ComVisible(false)]
    public class ResponseTypeMapper
    {
        /// <summary>
        /// Because the constructor is protected, only subclasses can create an instance; every
        /// mapping method is static, so none is needed.
        /// </summary>
        protected ResponseTypeMapper()
        {
        }

        /// <summary>
        /// Maps the EFE message to an IEFPTransactionResponse object
        /// </summary>
        /// <param name="status">the status to map</param>
        /// <returns>the mapped response</returns>
        public static IEFPTransactionResponse MapEfeMessageType(EfeMessageType status)
        {
            // If the item is neither of the two handled types, such as a null item where both type
            // checks fail, this empty response is returned unchanged.
            IEFPTransactionResponse response = new EFPTransactionResponse();

            BaseMsgType theMessage = status.Item;

            if (theMessage is CustomerServiceMessageType)
            {
                CustomerServiceMessageType statusMessage = (CustomerServiceMessageType)theMessage;

                response.FilingId = statusMessage.filingId;
                response.Timestamp = statusMessage.timestamp;
                response.TokenId = statusMessage.tokenId;
                response.TransactionId = statusMessage.clientFilingId;
                response.Message = statusMessage.message;
                response.Scope = MapMessageScopeType(statusMessage.scope);
            }
            else if (theMessage is StatusMessageType)
            {
                // This returns a newly built response, so the one created above is discarded on
                // this path.
                return MapStatusMessageType((StatusMessageType)theMessage);
            }

            return response;
        }

        /// <summary>
        /// Maps the EFE StatusMessageType to an IEFPTransactionResponse object
        /// </summary>
        /// <param name="status">the status to map</param>
        /// <returns>the mapped transaction response</returns>
        public static IEFPTransactionResponse MapStatusMessageType(StatusMessageType status)
        {
            IEFPTransactionResponse response = new EFPTransactionResponse();

            MsgDetailsType[] detailTypes = status.details;

            if (detailTypes != null)
            {
                // ASCII decoding replaces any byte above 0x7F with '?', so non-ASCII characters in
                // a raw ack are not kept.
                ASCIIEncoding ascii = new ASCIIEncoding();
                for (int i = 0; i < detailTypes.Length; ++i)
                {
                    MsgDetailsType details = detailTypes[i];
                    // Detail entries whose item is neither an ack nor an error are skipped without
                    // notice.
                    if (details.Item is AckDetailsType)
                    {
                        AckDetailsType ackDetails = (AckDetailsType)details.Item;
                        IEFPTransactionAck ack = new EFPTransactionAck();
                        if (ackDetails.rawAck != null)
                        {
                            ack.RawAck = ascii.GetString(ackDetails.rawAck);
                        }

                        ack.AckTimeStamp = ackDetails.ackTimestamp;
                        ack.ConfirmationNumber = ackDetails.confirmationNumber;

                        // Acks and errors are appended in the order of the details array, into
                        // collections that the new response object provides.
                        response.Acks.Add(ack);
                      }
                      else if (details.Item is ErrorDetailsType)
                    {
                        ErrorDetailsType errorDetails = (ErrorDetailsType)details.Item;
                        IEFPTransactionError error = new EFPTransactionError();
                        error.AgencyErrorCode = errorDetails.errorCode;
                        error.ProblemDescription = errorDetails.problemMsg;
                        error.SolutionDescription = errorDetails.solutionMsg;
                        response.Errors.Add(error);
                    }
                }
            }

            response.FilingId = status.filingId;
            response.StatusCode = MapFilingStateType(status.filingState);
            response.SubmissionDate = status.rxTimestamp;
            response.Timestamp = status.timestamp;
            response.TokenId = status.tokenId;

            // The "-pmt" check comes first, and both suffixes are four characters long, which is
            // why four characters are removed. For example, "12345-pmt" gives TransactionId
            // "12345" with PaymentAndFiling, and "abc_W2W" gives "abc" with W2Warehouse. Any other
            // id is kept whole, and its type comes from submissionType.
            if (status.clientFilingId.EndsWith("-pmt"))
            {
                response.TransactionId = status.clientFilingId.Substring(0, status.clientFilingId.Length - 4);
                response.TransactionType = TransactionType.PaymentAndFiling;
            }
            else if (status.clientFilingId.EndsWith("_W2W"))
            {
                response.TransactionId = status.clientFilingId.Substring(0,  status.clientFilingId.Length - 4);
                response.TransactionType = TransactionType.W2Warehouse;
            }
            else
            {
                response.TransactionId = status.clientFilingId;
                response.TransactionType = MapSubmissionType(status.submissionType);
            }
            
            response.Message = status.message;
            response.Scope = MapMessageScopeType(status.scope);
            // Logging happens after every field is set, so the GLOBALRESPONSE entry shows the
            // complete mapped response.
            Instrumentation.WriteLine(response.ToString(), "GLOBALRESPONSE");

            return response;
        }

        /// <summary>
        /// Maps the transaction type
        /// </summary>
        /// <param name="submissionType">the EFP submission type</param>
        /// <returns>the gateway transaction type</returns>
        private static TransactionType MapSubmissionType(SubmissionType submissionType)
        {
            switch (submissionType)
            {
            case SubmissionType.PAYMENT:
                return TransactionType.Payment;
            case SubmissionType.ENROLL:
                return TransactionType.Enrollment;
            case SubmissionType.FILING:
                return TransactionType.Filing;
            }
            // Submission types without a case here, including any added to the enum later, map to
            // Unknown instead of throwing.
            return TransactionType.Unknown;
        }

        /// <summary>
        /// Maps the EFP MessageScopeType to a message scope type
        /// </summary>
        /// <param name="scope">the EFP message scope type</param>
        /// <returns>the message scope type</returns>
        private static MessageScope MapMessageScopeType(MessageScopeType scope)
        {
            switch (scope)
            {
                case MessageScopeType.SYSTEM: return MessageScope.CLIENT_APP; // SYSTEM mapped to CLIENT_APP
                case MessageScopeType.TRANSACTION: return MessageScope.ALL; // TRANSACTION mapped to ALL
                case MessageScopeType.FILING: return MessageScope.FILING; // FILING maps one-to-one
                default: return MessageScope.ALL; // Default to all.
            }
        }

        /// <summary>
        /// Maps the EFE filing state type to the filing status
        /// </summary>
        /// <param name="filingState">the state</param>
        /// <returns>the status</returns>
        private static String MapFilingStateType(FilingStateType filingState)
        {
            // The status code is a string constant from EFEStatusCodes, so callers compare text
            // and not enum values.
            switch (filingState)
            {
                case FilingStateType.EFE_SUBMIT: return EFEStatusCodes.EFE_SUBMIT;
                case FilingStateType.AGENCY_SUBMIT: return EFEStatusCodes.AGENCY_SUBMIT;
                case FilingStateType.AGENCY_ACK: return EFEStatusCodes.AGENCY_ACK;
                case FilingStateType.AGENCY_REJECT: return EFEStatusCodes.AGENCY_REJECT;
                case FilingStateType.EFE_REJECT: return EFEStatusCodes.EFE_REJECT;
                case FilingStateType.EFE_ACK: return EFEStatusCodes.EFE_ACK;
            }
            // A filing state with no case falls through to the literal "UNKNOWN", which is not an
            // EFEStatusCodes constant, so callers should be ready for it.
            return "UNKNOWN";
        }
    }
}
