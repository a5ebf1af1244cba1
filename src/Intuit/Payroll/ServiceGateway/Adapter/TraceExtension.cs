using System;
using System.IO;
using System.Web.Services.Protocols;
using System.Diagnostics;
using Intuit.Payroll.ServiceGateway.Api;

namespace Intuit.Payroll.ServiceGateway.Adapter
{
	/// <summary>Summary description for TraceExtension.</summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class TraceExtension : SoapExtension
	{
        /// <summary>
        /// The production stream. This is what we do not want to change.
        /// </summary>
        private Stream productionStream;

        /// <summary>
        /// The copied stream. This is what gets changed.
        /// </summary>
        private Stream copiedStream;

        /// <summary>The re-used soap event object.</summary>
        private EFPEventMediator eventMediator = EFPEventMediator.GetInstance();

		public override Stream ChainStream(Stream stream)
		{
			productionStream = stream;
			copiedStream = new MemoryStream();
			return copiedStream;
		}

		public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute)
		{
			return ((TraceExtensionAttribute)attribute).Filename;
		}

		public override object GetInitializer(Type serviceType)
		{
			return "c:\\" + serviceType.FullName + ".log";
		}

		public override void Initialize(object initializer)
		{
            //empty.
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
			this.WriteOutputToListeners(true, copiedStream);
			// copy the stream to production stream
			copiedStream.Position = 0;
			Copy(copiedStream, productionStream);
		}

		public void WriteInput(SoapMessage message)
		{
			Copy(productionStream, copiedStream);
			copiedStream.Position = 0;
			this.WriteOutputToListeners(false, copiedStream);
			copiedStream.Position = 0;
		}

        /// <summary>
        /// Writes the specified stream contents to the the Trace event source in the Event Gateway.
        /// </summary>
        /// <param name="isOutBound"></param>
        /// <param name="stream"></param>
        private void WriteOutputToListeners(bool isOutBound, Stream stream)
		{
			TextReader tr = new StreamReader(stream);
			String logText = tr.ReadToEnd();

            if (isOutBound)
            {
                // Trace the raw request soap message.
                this.eventMediator.FireOutboundSOAPEvent(logText);
            }
            else
            {
                // Trace the raw response soap message.
                this.eventMediator.FireInboundSOAPEvent(logText);   
            }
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
	}   
}
