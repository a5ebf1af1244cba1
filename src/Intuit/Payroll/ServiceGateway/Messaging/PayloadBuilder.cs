using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Intuit.Payroll.ServiceGateway.Api;

namespace Intuit.Payroll.ServiceGateway.Messaging
{
    /// <summary>
    /// Creates payloads for a given request and publishes them.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false) ] public class PayloadBuilder
    {
        /// <summary>
        /// The highest order bits in the DualPayloadPrefix, indicating that this is a dual Payload.
        /// </summary>
        protected static readonly byte DualPayloadIndicator = 2;

        protected static readonly byte AsciiZeroCharEncoding = (byte)'0';

        /// <summary>
        /// The size of the Dual Payload Prefix (13).
        /// </summary>
        protected static readonly int HeaderSize = 13;

        /// <summary>
        /// Creates a Payment only payload, and publishes it unless told not to.
        /// </summary>
        public static byte[] CreatePaymentPayload(EFPPayment paymentToPackage, bool publish = true)
        {
            // Serialize the payment and return.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(EFPPayment));           
            Stream msPayment = new MemoryStream(3000);
            UTF8Encoding textEncoding = new System.Text.UTF8Encoding(false);

            XmlTextWriter xtw = new XmlTextWriter(msPayment,textEncoding);

            xmlSerializer.Serialize(xtw, paymentToPackage);

            MemoryStream payloadPaymentStream = (MemoryStream)xtw.BaseStream;
            byte[] paymentPayload = payloadPaymentStream.ToArray();

            if (publish)
            {
                PublishMessage(paymentPayload);
            }

            return paymentPayload;
        }

        /// <summary>
        /// Creates a Dual Payload
        /// </summary>
        public static byte[] CreatePaymentAndFilingPayload(EFPPayment payment, IEFPFiling filing)
        {
            // Serialize the Payment
            byte[] paymentPayload = CreatePaymentPayload(payment, false);

            // Serialize the Filing
            byte[] filingPayload = filing.Form;

            // Concatenate together with header
            byte[] dualPayload = CreatePaymentAndFilingPayloadImpl(paymentPayload, filingPayload);

            PublishMessage(dualPayload);

            return dualPayload;
        }

        /// <summary>
        /// Concatinates together the payment and the filing on to the header.
        /// </summary>
        protected static byte[] CreatePaymentAndFilingPayloadImpl(byte[] payment, byte[] filing)
        {
            // Header
            int lengthOfFilingPortion = filing.Length;
            byte[] headerPayload = GetDualPayloadHeader(lengthOfFilingPortion);

            // Concatenate Paymay and Filing onto header
            int lengthOfEntirePayload = headerPayload.Length+payment.Length+filing.Length;
            byte[] dualPayload = new byte[lengthOfEntirePayload];

            // Buffer.BlockCopy  http://msdn.microsoft.com/en-us/library/system.buffer.blockcopy.aspx
            Buffer.BlockCopy(headerPayload, 0, dualPayload, 0, headerPayload.Length);
            Buffer.BlockCopy(filing, 0, dualPayload, headerPayload.Length, filing.Length);
            Buffer.BlockCopy(payment, 0, dualPayload, headerPayload.Length+filing.Length, payment.Length);

            return dualPayload;
        }
        
        /// <summary>
        /// Creates a 13 digit dual header.
        /// </summary>
        protected static byte[] GetDualPayloadHeader(int lengthOfFilingPortionOfPayload)
        {
            byte[] header = new byte[HeaderSize];

            // Set up Dual indicator. 
            // The high order bits of the DualPayloadPrefix indicate a dual
            // payment/filing packet.
            header[0] = DualPayloadIndicator;

            // Set up prefix zeros and length of filing portion.
            // The remaining lower order ascii digits represent the
            // count of filing bytes in the packet.

            // Encode the int to bytes for the header.
            byte[] lengthInBytes = System.Text.Encoding.ASCII.GetBytes(
                                    lengthOfFilingPortionOfPayload.ToString());
            int lengthIndex = lengthInBytes.Length - 1;

            int i = HeaderSize-1;
            do
            {
                // Fill remaining space with zero.
                if (lengthIndex < 0)
                {
                    header[i] = AsciiZeroCharEncoding;
                }
                else {
                    // Fill in the ascii value of length from last char to first.
                    header[i] = lengthInBytes[lengthIndex];
                    lengthIndex--;
                }
                i--;
            }
            while (i > 0);

            return header;
        }

        /// <summary>
        /// Publishes the payload to the EFOEvent Source.
        /// </summary>
        protected static void PublishMessage(byte[] payload)
        {
            UTF8Encoding encoding = new System.Text.UTF8Encoding();
            string payloadString = encoding.GetString(payload);
            EFPEventMediator.GetInstance().FirePaymentPayloadEvent(payloadString);
        }
    }
}
