/*
 * Carries service credentials and a 64-bit token for a synchronize call; both are plain settable
 * values.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
 
namespace Intuit.Payroll.ServiceGateway.Api {
    [GuidAttribute("8EB74D20-59BD-33BE-8FC0-946E5363CEBF")]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPSynchronizeRequest : IEFPSynchronizeRequest
    {
        /// <summary>
        /// Starts at zero until a caller assigns a token.
        /// </summary>
        private Int64 lastTokenField;
        /// <summary>
        /// Null until assigned; nothing here checks that it has been set.
        /// </summary>
        private IEFPServiceCredentials credentialsField;

        public IEFPServiceCredentials ServiceCredentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
            }
        }

        public Int64 LastToken {
            get {
                return this.lastTokenField;
            }
            set {
                this.lastTokenField = value;
            }
        }

    }

}
