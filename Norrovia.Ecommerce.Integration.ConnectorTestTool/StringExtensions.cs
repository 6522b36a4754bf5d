/*
 * Extension methods for strings: inserting spaces into PascalCase text, checking for valid base64,
 * and turning base64 text into a PDF file. OpenPdf writes Report.pdf in the current directory
 * through SaveToPdfFile, which streams the text through a base64 decoding transform. It then
 * starts the file only if IsPdf finds the "%PDF-" header at its start.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace Norrovia.Ecommerce.Integration.ConnectorTestTool
{
    internal static class StringExtensions
    {
        // Converts a pascal case string to a string with space.
        public static string PascalCaseToSpaces(this string stringValue)
        {
            // A space goes before an uppercase letter that follows a lowercase one, or before an
            // uppercase letter followed by a lowercase one. "OrderNumber" becomes "Order Number"
            // and "XMLFile" becomes "XML File".
            return String.IsNullOrEmpty(stringValue) ? stringValue : Regex.Replace(stringValue, @"((?<=[a-z])[A-Z]\w|(?<=\w)[A-Z][a-z])", " $0");
        }

        // Evaluates if a string is in base64.
        public static bool IsBase64(this string base64String)
        {
            // The cheap checks run before the decode attempt. Whitespace is rejected explicitly
            // because Convert.FromBase64String ignores it and would otherwise accept such text.
            // "QUJD" passes, while "QUJ" fails on length.
            return !string.IsNullOrEmpty(base64String)
                   && base64String.Length % 4 == 0
                   && !base64String.Contains(" ")
                   && !base64String.Contains("\t")
                   && !base64String.Contains("\r")
                   && !base64String.Contains("\n")
                   && SafeIsBase64(base64String);
        }

        // Tries if a string is in base64.
        private static bool SafeIsBase64(string base64String)
        {
            try
            {
                // Any decode exception means the text is not base64.
                Convert.FromBase64String(base64String);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // Opens a Base64 encoded pdf
        public static void OpenPdf(this string base64EncodedPDF)
        {
            String fileName = "Report.pdf";
            string filePath = Directory.GetCurrentDirectory() + @"\" + fileName;

            SaveToPdfFile(base64EncodedPDF, filePath);

            // Starting the file is skipped when decoding gave something that does not begin with
            // the PDF header.
            if (File.Exists(filePath) && IsPdf(filePath))
            {
                Process.Start(filePath);
            }
        }

        public static void SaveToPdfFile(this string base64EncodedPDF, string filePath)
        {
            // The text is turned into bytes so the CryptoStream can read it. Base64 characters are
            // ASCII, so the written bytes match the characters one to one.
            MemoryStream MemStream = new MemoryStream();
            StreamWriter sw = new StreamWriter(MemStream);
            sw.Write(base64EncodedPDF);
            sw.Flush();
            // Rewinding is needed, otherwise decoding would start at the end and read nothing.
            MemStream.Position = 0;

            // File.Create overwrites any existing file at that path.
            using (var output = File.Create(filePath))
            {
                DecodeStream(MemStream, output); 
            }
        }

        private static void DecodeStream(Stream inStream, Stream output)
        {
            var transformer = new FromBase64Transform();

            using (var outStream = new CryptoStream(inStream, transformer, CryptoStreamMode.Read))
            {
                var buffer = new byte[4096];
                var bytesRead = 0;

                // Decoded bytes are copied in chunks of up to 4096 until Read returns 0 at the end
                // of input.
                bytesRead = outStream.Read(buffer, 0, buffer.Length);

                while (bytesRead > 0)
                {
                    output.Write(buffer, 0, bytesRead);

                    bytesRead = outStream.Read(buffer, 0, buffer.Length);
                }
            }
        }

        static bool IsPdf(string path)
        {
            const string Header = "%PDF-";
            var headerBytes = Encoding.ASCII.GetBytes(Header);
            var headerBytesLength = headerBytes.Length;

            var testBytes = new byte[headerBytesLength];
            var bytesRequired = headerBytesLength;
            int n = 0;

            using (var fs = File.OpenRead(path))
            {
                // Read may return fewer bytes than requested, so reading repeats until all five
                // header bytes are in. A shorter file returns false.
                while (bytesRequired > 0)
                {
                    int bytesRead = fs.Read(testBytes, n, bytesRequired);

                    if (bytesRead == 0) return false;

                    bytesRequired -= bytesRead;
                    n += bytesRead;
                }
            }

            return headerBytes.SequenceEqual(testBytes);
        }
    }
}
