/*
 * Marks a web method so that its SOAP messages pass through TraceExtension, which fires each raw
 * outgoing and incoming message as an event.
 */
using System;
using System.Web.Services.Protocols;

namespace Intuit.Payroll.ServiceGateway.Adapter
{
	/// <summary>
	/// Summary description for TraceExtensionAttribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class TraceExtensionAttribute : SoapExtensionAttribute
	{
		private string filename = "c:\\trace.log";

		public override Type ExtensionType
		{
			get { return typeof(TraceExtension); }
		}

		private int priority = 0;
		public override int Priority
		{
			get { return priority; }
			set { priority = value; }
		}

		/// <summary>
		/// TraceExtension returns this path from GetInitializer, but its Initialize ignores the
		/// value.
		/// </summary>
		public string Filename
		{
			get { return this.filename;  }
			set { filename = value; }
		}
	}

}
