using System;

namespace Intuit.Payroll.ServiceGateway.Util
{
    /// <summary>
    /// Summary description for Timer.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false) ] public class Timer
    {
        /// <summary>
        /// Start
        /// </summary>
        private DateTime start;

        /// <summary>
        /// end
        /// </summary>
        private DateTime end;

        /// <summary>
        /// diff
        /// </summary>
        private TimeSpan diff;

        /// <summary>
        /// Timer
        /// </summary>
        public Timer()
        {           
        }

        /// <summary>
        /// Start
        /// </summary>
        public void Start()
        {
            this.Reset();
        }

        /// <summary>
        /// Reset
        /// </summary>
        public void Reset()
        {
            this.start = DateTime.Now;
            this.end = start;
        }

        /// <summary>
        /// Stop
        /// </summary>
        public void Stop()
        {  
            this.end = DateTime.Now;
            this.diff = end.Subtract(start);

        }

        /// <summary>
        /// Stop
        /// </summary>
        /// <param name="text"></param>
        /// <param name="text2"></param>
        public void Stop(String text, String text2)
        {
            this.Stop();
            this.PrintResults(text, text2);
        }

        /// <summary>
        /// PrintResults
        /// </summary>
        /// <param name="text"></param>
        /// <param name="text2"></param>
        public void PrintResults(String text, String text2)
        {
            System.Console.WriteLine("{0} {1}: {2}", text, text2, diff.TotalMilliseconds.ToString());
        }

        /// <summary>
        /// TotalMilliseconds
        /// </summary>
        public double TotalMilliseconds
        {
            get
            {
                return diff.TotalMilliseconds;
            }
        }
    }
}
