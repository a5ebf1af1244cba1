/*
 * Marks a web method so that its SOAP messages pass through PeriodTypeExtension, which strips WH
 * period-type tags from the serialized message.
 */
using System;
using System.Web.Services.Protocols;

namespace Intuit.Payroll.ServiceGateway.Adapter
{
	/// <summary>
	/// Summary description for PeriodTypeExtensionAttribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class PeriodTypeExtensionAttribute : SoapExtensionAttribute
	{
        /// <summary>
        /// Priority
        /// </summary>
		private int priority;
        
		public override Type ExtensionType
		{
			get { return typeof(PeriodTypeExtension); }
		}

		/// <summary>
		/// When unset, priority is 0. PeriodTypeExtension returns this value from GetInitializer.
		/// </summary>
		public override int Priority
		{
			get { return this.priority; }
			set { this.priority = value; }
		}

	}

}
