/*
 * Attaches one type name string to an interface. Because AllowMultiple is false, an interface can
 * carry it only once. The constructor stores the name without checking it, so null or empty values
 * are kept as given.
 */
using System;

namespace Intuit.Payroll.ServiceGateway.Util
{
	/// <summary>
	/// Summary description for ImplmentationTypeName.
	/// </summary>
	[ AttributeUsage(AttributeTargets.Interface, AllowMultiple=false ) ]
    [System.Runtime.InteropServices.ComVisible(false) ] public class ImplementationTypeNameAttribute : Attribute
	{
        private string typeName;

        /// <summary>
        /// ImplementationTypeNameAttribute
        /// </summary>
        /// <param name="typeName">typeName</param>
        public ImplementationTypeNameAttribute(string typeName) {
            this.typeName = typeName;
        }

        /// <summary>
        /// TypeName
        /// </summary>
        public string TypeName
        {
            get
            {
                return this.typeName;
            }
            // Replaces the name that the constructor set.
            set
            {
                this.typeName = value;
            }
        }
	}
}
