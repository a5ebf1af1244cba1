using System;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

namespace Intuit.Payroll.ServiceGateway.Util
{
	/// <summary>
	/// Summary description for ResourceHelper.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class ResourceHelper
	{
		/// <summary>
		/// The resource manager object for this class.
		/// </summary>
		static ResourceManager rm = 
			new ResourceManager("ServiceGateway_RES.ResourceStrings", Assembly.GetExecutingAssembly());

		/// <summary>
		/// The resource stream reference.
		/// </summary>
		static Stream helpDataStream;

		/// <summary>
		/// The help data object. This is set after the deserialization of the XML file.
		/// </summary>
		public static HelpItems m_helpData;

        /// <summary>
        /// Constructs a new ResourceHelper class.
        /// </summary>
        public ResourceHelper() {}

        /// <summary>
        /// Gets a string from the string resource table.
        /// </summary>
        /// <param name="key">The key to get a value for.</param>
        /// <returns>The string with the given key.</returns>
        public static string GetString(string key) 
		{
			return rm.GetString(key);
		}

        /// <summary>
        /// Gets a help item based on the key specified.
        /// </summary>
        /// <param name="key">The key to search for a help item form.</param>
        /// <returns>The help item for the key.</returns>
        public static HelpItem GetHelpItem(string key)
        {
            HelpItems items = GetHelpItems();
            HelpItem[] helpItems = items.HelpItem;
            int upper = helpItems.GetLength(0);
            for (int i = 0; i < upper; ++i)
            {
                if (helpItems[i].fieldid.Equals(key))
                {
                    return helpItems[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Gets all of the help items.
        /// </summary>
        /// <returns>All HelpItems.</returns>
        public static HelpItems GetHelpItems()
        {
            if (m_helpData == null)
            {
                if (helpDataStream == null)
                {
                    helpDataStream = ResourceHelper.GetResourceStream("Intuit.Payroll.ServiceGateway.Proxy.PayrollGateway.help_items.xml");
                }

                XmlSerializer deserializer = new XmlSerializer(typeof(HelpItems));
                XmlTextReader reader = new XmlTextReader(helpDataStream);
                reader.XmlResolver = null;
                try
                {
                    m_helpData = (HelpItems)deserializer.Deserialize(reader);
                }
                finally
                {
                    reader.Close();
                    helpDataStream = null;
                }
            }

            return m_helpData;
        }

        /// <summary>
        /// Gets the resource stream from the current assembly for the given ID.
        /// </summary>
        /// <param name="resourceKey">The full path to the resource.</param>
        /// <returns>A reference to the resource.</returns>
        public static Stream GetResourceStream(string resourceKey)
        {
            Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceKey);

            if (resourceStream == null)
            {
                string msg = string.Format("{0} is not a resource.", resourceKey);
                throw new FileNotFoundException(msg);
            }

            return resourceStream;
        }
	}
}
