using System;
using System.IO;
using System.Web.Services.Protocols;
using System.Text;

namespace Intuit.Payroll.ServiceGateway.Adapter
{
	/// <summary>Summary description for PeriodTypeExtension.</summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class PeriodTypeExtension : SoapExtension
	{
        /// <summary>
        /// The production stream. This is what we do not want to change.
        /// </summary>
        private Stream productionStream;

        /// <summary>
        /// The copied stream. This is what gets changed.
        /// </summary>
        private Stream copiedStream;

		public override Stream ChainStream(Stream stream)
		{
			productionStream = stream;
			copiedStream = new MemoryStream();
			return copiedStream;
		}

		public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute)
		{
			return ((PeriodTypeExtensionAttribute)attribute).Priority;
		}

		public override object GetInitializer(Type serviceType)
		{
            return "1";
		}

		public override void Initialize(object initializer)
		{
            // empty
		}

        /// <summary>
        /// Overrides the ProcessMessage method. Performs whatever actions deemed necessary.
        /// </summary>
        /// <param name="message"></param>
		public override void ProcessMessage(SoapMessage message)
		{        
			switch (message.Stage)
			{
				case SoapMessageStage.BeforeSerialize:
				break;
				case SoapMessageStage.AfterSerialize:
					WriteOutput( message );
				break;
				case SoapMessageStage.BeforeDeserialize:					
                    WriteInput( message );
				break;
				case SoapMessageStage.AfterDeserialize:
				break;
				default:
					throw new Exception("invalid stage");
			}
		}

		public void WriteOutput(SoapMessage message)
		{
            copiedStream.Position = 0;
            TextReader tr = new StreamReader(copiedStream);
            string logText = tr.ReadToEnd();

            copiedStream.Position = 0;
            logText = CleanBadTags(logText);

            UTF8Encoding textEncoding = new System.Text.UTF8Encoding(false);

            MemoryStream memStream = new System.IO.MemoryStream();
            TextWriter writer = new StreamWriter(memStream, textEncoding);
            writer.WriteLine(logText);
            writer.Flush();

            memStream.Position = 0;
			Copy(memStream, productionStream);
		}

		public void WriteInput(SoapMessage message)
		{
			Copy(productionStream, copiedStream);
			copiedStream.Position = 0;
		}

        /// <summary>
        /// Copys the stream
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
		void Copy(Stream from, Stream to)
		{
			TextReader reader = new StreamReader(from);
			TextWriter writer = new StreamWriter(to);
			writer.WriteLine(reader.ReadToEnd());
			writer.Flush();
		}

        /// <summary>
        /// Cleans out docPeriodType tags so that WS can be called without error.
        /// </summary>
        /// <param name="message">old message</param>
        /// <returns>new message</returns>
        string CleanBadTags(string message)
        {
            return message.Replace("<docPeriodType>WH</docPeriodType>", "");
        }
	}   
}
