using System;
using System.Diagnostics;
using System.Text;

namespace Intuit.Payroll.ServiceGateway.Util
{
	/// <summary>
	/// Calls methods on the .NET Trace class.  Makes sure that evaluation of Instrumented code is not performed 
	/// when instrumentation is off.  Also provides proper code categorization for instrumentation statements.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class Instrumentation
	{
        /// <summary>
        /// Turns all instrumentation on or off.
        /// </summary>
        public static TraceSwitch gatewaySwitch = new TraceSwitch("GatewaySwitch", "GatewaySwitch");

        /// <summary>
        /// Writes a message.
        /// </summary>
        /// <param name="input">The message that will be written.</param>
        public static void WriteLine(string input)
        {
            Trace.WriteLine(Timestamp(input));
        }

        /// <summary>
        /// Writes a message with a given category.
        /// </summary>
        /// <param name="input">The message to write.</param>
        /// <param name="category">The category of the input.</param>
        public static void WriteLine(string input, string category)
        {
            Trace.WriteLine(input, Timestamp(category));
        }

        /// <summary>
        /// Writes a message with a given category and time.
        /// </summary>
        /// <param name="input">The message to write.</param>
        /// <param name="category">The category of the input.</param>
        /// <param name="time">The time to print out.</param>
        public static void WriteLine(string input, string category, double time)
        {
            Trace.WriteLine(Timestamp(input, time), Timestamp(category));
        }

        /// <summary>
        /// Spacer.
        /// </summary>
        private static string spacer = " : ";

        /// <summary>
        /// Gets a message with a timestamp attached.
        /// </summary>
        /// <param name="input">The message.</param>
        /// <returns></returns>
        private static String Timestamp(String input)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(DateTime.Now.ToString("MM/dd hh:mm:ss.fff"));
            builder.Append(spacer);
            builder.Append(input);
            return builder.ToString();
        }

        /// <summary>
        /// Gets a message with a timestamp attached.
        /// </summary>
        /// <param name="input">The message.</param>
        /// <param name="time">The time.</param>
        /// <returns></returns>
        private static String Timestamp(String input, double time)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(input);
            builder.Append(spacer);
            builder.Append(time.ToString());
            return builder.ToString();
        }
	}
}
