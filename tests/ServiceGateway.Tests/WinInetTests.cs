/*
 * Compares WinInetWrapper.IsConnectedToInternet against an independent check for any non-loopback
 * interface that is up, so the test passes on machines with or without a network.
 */
using System;
using System.Net.NetworkInformation;
using Intuit.Payroll.ServiceGateway.Util;
using Xunit;

namespace ServiceGateway.Tests
{
    public class WinInetTests
    {
        [Fact]
        public void ConnectedWhenAnInterfaceOtherThanLoopbackIsUp()
        {
            bool expected = Array.Exists(NetworkInterface.GetAllNetworkInterfaces(),
                nic => nic.NetworkInterfaceType != NetworkInterfaceType.Loopback && nic.OperationalStatus == OperationalStatus.Up);

            Assert.Equal(expected, WinInetWrapper.IsConnectedToInternet());
        }
    }
}
