using System.Resources;
using System.Xml.Serialization;
using System.Xml;

namespace Intuit.Payroll.ServiceGateway.Util
{
	/// <summary>
	/// Help item object.
	/// </summary>
	[System.Xml.Serialization.XmlRoot(Namespace="", IsNullable=false) ]
	[System.Runtime.InteropServices.ComVisible(false)] public class HelpItem
	{
        /// <summary>Its name.</summary>
        public string name;
        /// <summary>Its value.</summary>
        public string value;
        /// <summary>Its comment.</summary>
        public string comment;
        /// <summary>Its field id.</summary>
        public string fieldid;
        /// <summary>Its help link.</summary>
        public string helplink;
        /// <summary>Its example.</summary>
        public string example;
	}
}
