namespace Intuit.Payroll.ServiceGateway.Util
{	
	/// <summary>
	/// HelpItems.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	[System.Xml.Serialization.XmlRoot(Namespace="", IsNullable=false) ] public class HelpItems
	{
        /// <summary>The array of help items.</summary>
        [System.Xml.Serialization.XmlElement("HelpItem") ] public HelpItem[] HelpItem;
	}
}
