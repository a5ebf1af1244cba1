using System;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Util
{
	/// <summary>
	/// WinInetWrapper
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class WinInetWrapper
	{
        /// <summary>
        /// InternetAttemptConnect
        /// </summary>
        /// <param name="dwReserved"></param>
        /// <returns></returns>
        [DllImport("wininet.dll",CharSet=CharSet.Auto)]
		public static extern int InternetAttemptConnect( int dwReserved );

        /// <summary>
        /// InternetDial
        /// </summary>
        /// <param name="hwndParent"></param>
        /// <param name="strConnection"></param>
        /// <param name="dwFlags"></param>
        /// <param name="dwConnection"></param>
        /// <param name="dwReserved"></param>
        /// <returns></returns>
        [DllImport("wininet.dll",CharSet=CharSet.Auto)]
		public static extern int InternetDial( IntPtr hwndParent, [MarshalAs(UnmanagedType.LPTStr)] string strConnection, [MarshalAs(UnmanagedType.U4)] int dwFlags, ref int dwConnection, int dwReserved );

        /// <summary>
        /// InternetHangup
        /// </summary>
        /// <param name="nConnection"></param>
        /// <param name="dwReserved"></param>
        /// <returns></returns>
        [DllImport("wininet.dll",CharSet=CharSet.Auto)]
		public static extern int InternetHangup( [MarshalAs(UnmanagedType.U4)] int nConnection, [MarshalAs(UnmanagedType.U4)] int dwReserved );

        /// <summary>
        /// InternetConnectionState
        /// </summary>
		[Flags()]
		public enum InternetConnectionState 
		{
			/// <summary>
			/// LAN connected
			/// </summary>
			INTERNET_CONNECTION_LAN = 0x01,
			/// <summary>
			/// Modem connected
			/// </summary>
			INTERNET_CONNECTION_MODEM = 0x02,
			/// <summary>
			/// Proxy
			/// </summary>
			INTERNET_CONNECTION_PROXY = 0x04,
			/// <summary>
			/// Reserved
			/// </summary>
			INTERNET_CONNECTION_RESERVED = 0x08,
			/// <summary>
			/// Configured
			/// </summary>
			INTERNET_CONNECTION_CONFIGURED = 0x40,
			/// <summary>
			/// Offline
			/// </summary>
			INTERNET_CONNECTION_OFFLINE = 0x20
		}

        [DllImport("wininet.dll")]
		public static extern bool InternetGetConnectedState(ref InternetConnectionState Description, int ReservedValue);           

        /// <summary>
        /// Determines whether or not the internet connection is enabled.  
        /// </summary>
        /// <returns>if true, the internet connection is functional, and if false the internet connection is not functional</returns>
        public static bool IsConnectedToInternet() 
		{
			WinInetWrapper.InternetConnectionState state = 0;
			return InternetGetConnectedState( ref state, 0 );
		}
	}
}
