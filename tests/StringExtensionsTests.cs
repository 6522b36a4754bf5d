/*
 * Checks three StringExtensions rules: IsBase64 rejects empty, unpadded or line-broken text, and
 * SaveToPdfFile writes the decoded bytes even from Base64 with line breaks. It also checks that
 * PascalCaseToSpaces keeps a run of capitals together as one word.
 */
using Norrovia.Ecommerce.Integration.ConnectorTestTool;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Norrovia.Ecommerce.Integration.Tests
{
    public class StringExtensionsTests
    {
        [Fact]
        public void ResponseRules()
        {
            Assert.True("QUJDRA==".IsBase64());
            // CRLF breaks make IsBase64 false, yet SaveToPdfFile below accepts them; the
            // five-character string is rejected because its length is not a multiple of four.
            Assert.False("QUJD\r\nQUJD\r\n".IsBase64());
            Assert.False("QUJDR".IsBase64());
            Assert.False("".IsBase64());

            var pdf = Enumerable.Range(0, 200).Select(i => (byte)i).ToArray();
            var path = Path.GetTempFileName();
            Convert.ToBase64String(pdf, Base64FormattingOptions.InsertLineBreaks).SaveToPdfFile(path);
            Assert.Equal(pdf, File.ReadAllBytes(path));

            Assert.Equal("Order Number", "OrderNumber".PascalCaseToSpaces());
            Assert.Equal("XML File", "XMLFile".PascalCaseToSpaces());
        }
    }
}
