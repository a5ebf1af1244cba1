/*
 * Gives subclasses XSLT execution over string payloads plus UTF-8 helpers. ApplyXslt loads and
 * compiles the named stylesheet on every call, transforms the data into a string and prefixes
 * ResultPrefix.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Xsl;
using Intuit.Payroll.ServiceGateway.Util;

internal abstract class XsltTransformBase 
{
    protected readonly String ResultPrefix = "\n";
    protected static String DateFormat = "yyyy-MM-dd";

    protected static byte[] ToUtf8Bytes(String input)
    {
        // Passing false omits the byte-order mark, so the returned bytes hold only the encoded
        // text.
        UTF8Encoding encoding = new UTF8Encoding(false);
        byte[] result = encoding.GetBytes(input);
        return result;
    }

    protected static String RoundTripUtf8(String input)
    {
        UTF8Encoding encoding = new UTF8Encoding(false);
        byte[] byteArray = encoding.GetBytes(input);
        String result = encoding.GetString(byteArray);
        return result;
    }

    protected String ApplyXslt(String data, String resource)
    {
        String resourceName = ResourceHelper.GetString(resource);
        XslCompiledTransform transform = new XslCompiledTransform();
        using (Stream resourceStream = ResourceHelper.GetResourceStream(resourceName))
        using (XmlTextReader xsltReader = new XmlTextReader(resourceStream))
        {
            transform.Load(xsltReader);
        }

        StringReader stringReader = new StringReader(data);
        XmlTextReader dataReader = new XmlTextReader(stringReader);
        // With no resolver, external resources referenced by the payload are not fetched during
        // the transform.
        dataReader.XmlResolver = null;
        StringWriter dataWriter = new StringWriter();
        XmlTextWriter dataXMLWriter = new XmlTextWriter(dataWriter);
        transform.Transform(dataReader, dataXMLWriter);
        // The result always begins with ResultPrefix, a line feed, ahead of the transformed text.
        return ResultPrefix + dataWriter.ToString();
    }
}
