/*
 * Writes response bodies as XML through XmlSerializer instead of the formatter's default writer,
 * with the character encoding picked from the response content headers.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;

namespace MedicalManage.Controller.Base
{
    /// <summary>
    /// 修改输出的xml格式：用XmlSerializer输出，去掉xsi、xsd命名空间声明
    /// </summary>
    public class CustomXmlFormatter : XmlMediaTypeFormatter
    {
        public CustomXmlFormatter()
        {
            UseXmlSerializer = true;
        }

        public override Task WriteToStreamAsync(Type type, object value, Stream writeStream, HttpContent content, TransportContext transportContext)
        {
            var namespaces = new XmlSerializerNamespaces();
            // Mapping an empty prefix to an empty namespace keeps XmlSerializer from declaring the
            // xsi and xsd namespaces on the root element.
            namespaces.Add("", "");
            var settings = new XmlWriterSettings { Encoding = SelectCharacterEncoding(content?.Headers) };
            using (var writer = XmlWriter.Create(writeStream, settings))
            {
                new XmlSerializer(type).Serialize(writer, value, namespaces);
            }
            return Task.FromResult(0);
        }
    }
}
