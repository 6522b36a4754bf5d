/*
 * Drives every GetDataSoapClient operation against a LoopbackServer whose Respond handler rebuilds
 * each call from the SOAP body it receives. The handler checks the SOAPAction against the body
 * element's name, then answers with <op>Response/<op>Result holding a text description of the
 * parameters as they arrived. Each assertion therefore checks the element names, namespace, order
 * and values of the serialized request, as well as the unwrapping of the result. CalcImageScale
 * gets a number instead, so the float result is parsed and checked too.
 */
using Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService;
using System;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using Xunit;

namespace Norrovia.Ecommerce.Integration.Tests
{
    public class PerfionClientTests
    {
        private static readonly XNamespace Perfion = "http://perfion.com/";

        // Names an element as received, marking one outside the Perfion namespace.
        private static string Name(XElement e) => (e.Name.Namespace == Perfion ? "" : "?") + e.Name.LocalName;

        /// <summary>
        /// Recurses into child elements, so an array parameter is shown as its items joined by
        /// commas, for example itemIDs=int=7,int=9.
        /// </summary>
        private static string Describe(XElement e) => Name(e) + "=" + (e.HasElements ? string.Join(",", e.Elements().Select(Describe)) : e.Value);

        // Answers <Op>Response with an <Op>Result computed from the body element and parameters.
        private static string Respond(System.Net.HttpListenerRequest request, string body)
        {
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            var call = XDocument.Parse(body).Root.Element(soap + "Body").Elements().Single();
            var op = call.Name.LocalName;
            // Trim('"') accepts a quoted SOAPAction; a mismatch throws, and LoopbackServer turns
            // that into a 500 reply carrying the message.
            if (request.Headers["SOAPAction"].Trim('"') != "http://perfion.com/" + op)
                throw new Exception("SOAPAction does not match " + op);

            string result;
            if (op == "CalcImageScale")
            {
                var guids = call.Element(Perfion + "imageIDs").Elements(Perfion + "guid").Count();
                // maxWidth divided by maxHeight, times the guid count: 300, 200 and two guids give
                // 1.5 * 2 = 3, written in invariant culture so the client reads it back as 3f.
                result = (int.Parse(call.Element(Perfion + "maxWidth").Value) / (float)int.Parse(call.Element(Perfion + "maxHeight").Value) * guids).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                // Parameters keep their order, separated by '|'; a leading ? on any name marks an
                // element outside the namespace, and the expected string then fails to match.
                result = Name(call) + "(" + string.Join("|", call.Elements().Select(Describe)) + ")";
            }

            return new XDocument(new XElement(soap + "Envelope", new XElement(soap + "Body",
                new XElement(Perfion + (op + "Response"), new XElement(Perfion + (op + "Result"), result))))).ToString();
        }

        [Fact]
        public void EveryOperationRoundTrips()
        {
            var filter = new Guid("11111111-2222-3333-4444-555555555555");
            using (var server = new LoopbackServer(Respond))
            {
                var client = new GetDataSoapClient(new BasicHttpBinding(), new EndpointAddress(server.Url + "GetData.asmx"));

                Assert.Equal("ExecuteQuery(query=<Query/>)", client.ExecuteQuery("<Query/>"));
                Assert.Equal("GetFilterAsHtml(filterID=" + filter + "|searchFeature=Color)", client.GetFilterAsHtml(filter, "Color"));
                Assert.Equal("GetFilterAsXml(filterID=" + filter + "|searchFeature=Color|language=EN)", client.GetFilterAsXml(filter, "Color", "EN"));
                // Guid.Empty still counts as an element, so the two guids double the ratio.
                Assert.Equal(3f, client.CalcImageScale(300, 200, new ArrayOfGuid { filter, Guid.Empty }));
                Assert.Equal("FilterValuesToUrlQueryPart(formNamesAndValuesXml=<form/>)", client.FilterValuesToUrlQueryPart("<form/>"));
                Assert.Equal("XmlSubmitToUrlQueryPart(xmlSubmit=<submit/>)", client.XmlSubmitToUrlQueryPart("<submit/>"));
                Assert.Equal("ShortFormToXmlWhereClause(shortFormQuery=Color=Red)", client.ShortFormToXmlWhereClause("Color=Red"));
                Assert.Equal("GetLanguages()", client.GetLanguages());
                Assert.Equal("GetSelectableFeatures(language=DA)", client.GetSelectableFeatures("DA"));
                Assert.Equal("GetTypesUsedBy(itemIDs=int=7,int=9|language=EN)", client.GetTypesUsedBy(new ArrayOfInt { 7, 9 }, "EN"));
            }
        }
    }
}
