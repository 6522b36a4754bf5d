/*
 * Hosts a WPF test screen that sends a request text to a chosen connector, then shows, times,
 * transforms and saves the result. The connector list maps display names either to a type name
 * that is created by reflection or to one of two fixed names that route to the Norrovia web
 * service or the OAuth 2.0 endpoint connector. ExecuteRequest is the single dispatch point for
 * both the single run and burst mode. Runs execute on a worker task and report back through
 * properties that raise PropertyChanged, and the last response that parsed as XML is kept for the
 * XPath tester. Burst mode then splits an XML response into per-table files and can write matching
 * import job and scheduled task definitions from XML templates in the working directory.
 */
namespace Norrovia.Ecommerce.Integration.ConnectorTestTool
{
    using Microsoft.Win32;
    using Norrovia.DataIntegration.Integration.ERPIntegration;
    using Norrovia.Ecommerce.Integration.Connectors;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    using System.Xml;
    using System.Xml.Xsl;


    public partial class TesterControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Registers the inputs with the recall manager and binds the connector list, then sets the
        /// control itself as DataContext so that bindings resolve against the notifying properties
        /// declared below.
        /// </summary>
        public TesterControl()
        {
            InitializeComponent();
            Connectors = new Dictionary<string, string>();

            // Each call pairs an input with its Previous and Next controls; the tenant and client
            // id inputs are registered with none.
            recallManager.Initialize(Request, PreviousRequest, NextRequest);
            recallManager.Initialize(tbBatchBurstRequest, PreviousRequest, NextRequest);
            recallManager.Initialize(Xslt, PreviousXslt, NextXslt);
            recallManager.Initialize(tbServiceUrl, PreviousWebService, NextWebService);
            recallManager.Initialize(tbEndpointUrl, PreviousEndpoint, NextEndpoint);
            recallManager.Initialize(tbTenantId, null, null);
            recallManager.Initialize(tbClientId, null, null);

            // The combo box is bound to the Connectors dictionary itself, so each item is a
            // KeyValuePair whose Value GetConnectorType and ConnectorList_SelectionChanged later
            // unbox.
            var binding = new Binding
            {
                Source = Connectors
            };
            this.ConnectorList.SetBinding(ItemsControl.ItemsSourceProperty, binding);

            this.DataContext = this;
        }

        /// <summary>
        /// Maps the display name shown in the list to a connector identifier: a type name for
        /// Type.GetType, the empty string for the placeholder, or one of the two fixed names below
        /// that ExecuteRequest routes specially.
        /// </summary>
        private Dictionary<string, string> Connectors { get; set; }
        private RecallManager recallManager = new RecallManager();
        /// <summary>
        /// Used as both key and value, so the selected value can be compared directly in
        /// ExecuteRequest and ConnectorList_SelectionChanged.
        /// </summary>
        private readonly string NorroviaServiceName = "NorroviaService";
        private readonly string EndpointConnectorName = "OAuth 2.0";
        /// <summary>
        /// Holds the last response that FormatXml(string) parsed successfully, and TestXPath_Click
        /// queries it. It stays null until a run returns XML, and non-XML responses or burst runs,
        /// which skip formatting, leave it unchanged.
        /// </summary>
        private XmlDocument XmlDocument;

        private string responseStr;
        /// <summary>
        /// Written from the worker task in RunTest_Click; raising PropertyChanged lets bindings
        /// refresh with the result.
        /// </summary>
        public string ResponseStr
        {
            get { return responseStr; }
            set
            {
                responseStr = value;
                RaisePropertyChanged("ResponseStr");
            }
        }

        private string elapsedStr;
        public string ElapsedStr
        {
            get { return elapsedStr; }
            set
            {
                elapsedStr = value;
                RaisePropertyChanged("ElapsedStr");
            }
        }

        /// <summary>
        /// Receives either a fixed success text or, when no token was obtained, the raw result of
        /// the endpoint call.
        /// </summary>
        private string oAuthTokenStr;
        public string OAuthTokenStr
        {
            get { return oAuthTokenStr; }
            set
            {
                oAuthTokenStr = value;
                RaisePropertyChanged("OAuthTokenStr");
            }
        }

        private string responseBatchStr;
        public string ResponseBatchStr
        {
            get { return responseBatchStr; }
            set
            {
                responseBatchStr = value;
                RaisePropertyChanged("ResponseBatchStr");
            }
        }

        private string elapsedBatchStr;
        public string ElapsedBatchStr
        {
            get { return elapsedBatchStr; }
            set
            {
                elapsedBatchStr = value;
                RaisePropertyChanged("ElapsedBatchStr");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }

        /// <summary>
        /// Builds the connector list in a fixed order: the placeholder and OAuth entry first, then
        /// the types found in the DLLs of the folder, then the Norrovia service entry. Every add is
        /// guarded by ContainsKey, so a repeated call or a DLL key that already exists does not
        /// throw. Because earlier entries win, a DLL cannot replace the OAuth entry but can claim
        /// the Norrovia service name before it is added.
        /// </summary>
        internal void LoadConnectorsFromDirectory(string directory)
        {
            // The placeholder's empty value makes ConnectorList_SelectionChanged return without
            // changing the panels.
            if (!Connectors.ContainsKey("Choose connection type"))
                Connectors.Add("Choose connection type", "");

            if (!Connectors.ContainsKey(EndpointConnectorName))
                Connectors.Add(EndpointConnectorName, EndpointConnectorName);

            // A missing directory is not treated as an error; the list then holds only the
            // built-in entries.
            if (Directory.Exists(directory))
            {
                var filenames = Directory.GetFiles(directory, "*.dll").ToList();

                foreach (var filename in filenames)
                {
                    LoadConnectorsFromFile(filename);
                }
            }

            if (!Connectors.ContainsKey(NorroviaServiceName))
                Connectors.Add(NorroviaServiceName, NorroviaServiceName);

            // Selecting index 0 raises ConnectorList_SelectionChanged for the first bound item.
            ConnectorList.SelectedIndex = 0;
        }

        /// <summary>
        /// Labels the target environment. Colors are optional and may be given as hex with or
        /// without a leading "#", because any "#" is stripped and one is put back, so "FF8800" and
        /// "#FF8800" give the same brush.
        /// </summary>
        public void SetTargetEnvironmentInfo(string text, string fontHexColor, string backgroundHexColor)
        {
            try
            {
                // The text is set before any color is parsed, so it remains even when a color
                // string is invalid.
                TargetEnvironmentLabel.Content = text;

                if (!string.IsNullOrWhiteSpace(fontHexColor))
                {
                    fontHexColor = fontHexColor.Replace("#", "");
                    var fontColor = (Color)ColorConverter.ConvertFromString("#" + fontHexColor);
                    TargetEnvironmentLabel.Foreground = new SolidColorBrush(fontColor);
                }

                if (!string.IsNullOrWhiteSpace(backgroundHexColor))
                {
                    backgroundHexColor = backgroundHexColor.Replace("#", "");
                    var backgroundColor = (Color)ColorConverter.ConvertFromString("#" + backgroundHexColor);
                    TargetEnvironmentLabel.Background = new SolidColorBrush(backgroundColor);
                }

            }
            catch (Exception ex)
            {
                // A color string that ColorConverter cannot parse throws, and the exception text
                // replaces the response box contents instead of reaching the caller.
                this.Response.Text = ex.ToString();
            }
        }

        /// <summary>
        /// Merges the name-to-type map that ConnectorManager returns for one DLL. Keys already
        /// present are skipped, so the first file in GetFiles order to supply a name keeps it.
        /// </summary>
        private void LoadConnectorsFromFile(string filename)
        {
            var connectors = ConnectorManager.LoadClassesFromFile(filename);

            foreach (var key in connectors.Keys)
            {
                if (!Connectors.ContainsKey(key))
                {
                    this.Connectors.Add(key, connectors[key]);
                }
            }
        }

        /// <summary>
        /// Collects every input on the UI thread into a RequestInfo, then runs ExecuteRequest on a
        /// worker task so the window stays responsive. The result arrives through ResponseStr and
        /// the timing through ElapsedStr.
        /// </summary>
        private void RunTest_Click(object sender, RoutedEventArgs e)
        {
            // Hides the token status left from the previous run; the dispatcher branch only
            // matters when this is reached off the UI thread.
            if (OAuthTokenIcon.Dispatcher.CheckAccess())
            {
                this.ShowHideTokenInfo(false);
            }
            else
            {
                this.OAuthTokenIcon.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new UpdateUIDelegate(this.ShowHideTokenInfo), false);
            }

            // The port is fixed here and handed to the connector inside RequestInfo.
            int port = 8080;

            recallManager.SaveItems(Request);
            recallManager.SaveItems(tbServiceUrl);
            recallManager.SaveItems(tbEndpointUrl);
            recallManager.SaveItems(tbTenantId);
            recallManager.SaveItems(tbClientId);

            // Controls cannot be read from the worker thread, so all values are copied now. Secret
            // and WebServiceKey both come from the same password box, Post is true for any choice
            // after the first, and ConnectsToCrm is a case-insensitive check for "crm" in the
            // endpoint URL.
            var requestInfo = new RequestInfo
            {
                Request = Request.Text,
                ClientId = tbClientId.Text,
                ClientSecret = tbClientSecret.Password,
                Port = port,
                Endpoint = tbEndpointUrl.Text,
                Post = cbPost.SelectedIndex > 0,
                Secret = tbSecret.Password,
                TenantId = tbTenantId.Text,
                ConnectsToStandardCodeunitService = cbStandardNorroviaService.IsChecked.Value,
                ConnectsToCrm = tbEndpointUrl.Text.ToLower().Contains("crm"),
                WebServiceUrl = tbServiceUrl.Text,
                WebServiceKey = tbSecret.Password
            };

            var connectorType = GetConnectorType();
            // With no selection, nothing runs and no message is shown.
            if (connectorType != null)
            {
                ResponseTabs.SelectedItem = ResponsePage;
                Response.Text = "Running.  Please Wait...";

                var stopwatch = new Stopwatch();
                stopwatch.Start();

                // Execute the request in a task
                var task = new Task(() =>
                {
                    try
                    {
                        // Any exception from ExecuteRequest, including connector failures it does
                        // not catch itself, ends up as text in ResponseStr.
                        this.ResponseStr = ExecuteRequest(requestInfo, connectorType);
                    }
                    catch (Exception ex)
                    {
                        this.ResponseStr = ex.ToString();
                    }
                });

                // Update the gui in a continue
                task.ContinueWith((t =>
                {
                    // The continuation runs whether the task succeeded or failed, so the time
                    // covers the whole request including formatting.
                    stopwatch.Stop();
                    this.ElapsedStr = GetElapsedTime(stopwatch.Elapsed);
                }));

                task.Start();

            }
        }

        /// <summary>
        /// Builds a compact duration string that leaves out zero hour, minute and second parts but
        /// always ends with three-digit milliseconds. Hours come from TotalHours, so days are
        /// folded in. For example, 1 h 2 min 3.004 s gives "Elapsed time: 01 hr 02 mn 03 sec 004
        /// ms", 5.007 s gives "05 sec 007 ms", and zero gives "000 ms".
        /// </summary>
        private string GetElapsedTime(TimeSpan ts)
        {
            string elapsed = string.Empty;
            if (ts.TotalHours >= 1)
            {
                elapsed += string.Format("{0:00} hr ", Math.Truncate(ts.TotalHours));
            }

            if (ts.Minutes > 0)
            {
                elapsed += string.Format("{0:00} mn ", ts.Minutes);
            }

            if (ts.Seconds > 0)
            {
                elapsed += string.Format("{0:00} sec ", ts.Seconds);
            }

            elapsed += string.Format("{0:000} ms", ts.Milliseconds);

            return "Elapsed time: " + elapsed;
        }

        /// <summary>
        /// Gets the connector type.
        /// </summary>
        /// <returns>The connector type or null if not selected</returns>
        private string GetConnectorType()
        {
            // The placeholder yields an empty string rather than null, so only an empty selection
            // returns null.
            if (this.ConnectorList.SelectedItem != null)
            {
                return ((KeyValuePair<string, string>)this.ConnectorList.SelectedItem).Value;
            }

            return null;
        }

        /// <summary>
        /// Routes by connector identifier: first the Norrovia service name, then the OAuth endpoint
        /// name, and otherwise the value is treated as a type name to instantiate. formatXml is
        /// false in burst mode, which needs the raw text for its own parsing, and a null connector
        /// type gives a null response.
        /// </summary>
        private string ExecuteRequest(RequestInfo requestInfo, string connectorType, bool formatXml = true)
        {
            string response = null;

            if (connectorType != null)
            {
                // Use the norrovia webservice instead.
                if (connectorType == NorroviaServiceName)
                {
                    response = ExecuteNorroviaServiceRequest(requestInfo, formatXml);
                }
                else if (connectorType == EndpointConnectorName)
                {
                    // ExecuteEndpointRequest has already applied FormatXml when formatXml is set.
                    // JSON passes through that unchanged because it does not parse as XML, which
                    // is why the JSON case is handled here.
                    response = ExecuteEndpointRequest(requestInfo, formatXml);

                    // A Base64 response is shown as it is. JSON with an @odata marker is
                    // re-indented, and anything else is formatted as XML when possible.
                    if (response.IsBase64())
                    {
                        // ExecuteEndpointRequest has already opened it as a PDF.
                    }
                    else
                    {
                        if (response.IndexOf("@odata") > 0)
                        {
                            // JObject.Parse throws when the text is not a JSON object; that
                            // exception is not caught here and reaches the caller's handler.
                            JObject data = JObject.Parse(response);
                            response = data.ToString();
                        }
                        else
                        {
                            response = formatXml ? FormatXml(response) : response;
                        }
                    }
                }

                else
                {
                    Connector testConnector = null;
                    try
                    {
                        // Type.GetType returns null for a name it cannot resolve, and
                        // Activator.CreateInstance then throws. An unknown type, a failing
                        // constructor and a type that is not a Connector therefore all land in the
                        // catch with their message.
                        testConnector = (Connector)Activator.CreateInstance(Type.GetType(connectorType));
                    }
                    catch (Exception ex)
                    {
                        response = "Error creating connector instance: " + ex.Message;
                    }

                    if (testConnector != null)
                    {
                        // Exceptions from ProcessRequest are not caught here and reach the caller.
                        string xmlResponse = testConnector.ProcessRequest(requestInfo.Request);

                        // A Base64 result is opened as a PDF and then still passed to FormatXml,
                        // which returns it unchanged because it is not XML.
                        if (xmlResponse.IsBase64())
                        {
                            StringExtensions.OpenPdf(xmlResponse);
                        }

                        response = formatXml ? FormatXml(xmlResponse) : xmlResponse;
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Sends the raw request text to the ERP service with a 60-minute timeout. Any exception
        /// becomes an error string, so ExecuteRequest gets text back instead of a throw.
        /// </summary>
        private string ExecuteNorroviaServiceRequest(RequestInfo requestInfo, bool formatXml = true)
        {
            string response;
            try
            {
                string responseXml = ErpServiceCaller.GetDataFromRequestString(requestInfo.WebServiceUrl, requestInfo.WebServiceKey, requestInfo.Request, TimeSpan.FromMinutes(60), null);

                if (responseXml.IsBase64())
                {
                    StringExtensions.OpenPdf(responseXml);
                }

                response = formatXml ? this.FormatXml(responseXml) : responseXml;

            }
            catch (Exception ex)
            {
                response = "Error requesting Norrovia Service: " + ex.Message;
            }
            
            return response;
        }
        
        #region TokenInfo
        /// <summary>
        /// Uses Hidden rather than Collapsed, so the icon and label keep their layout space.
        /// </summary>
        private void ShowHideTokenInfo(bool show)
        {
            this.OAuthTokenIcon.Visibility = show ? Visibility.Visible : Visibility.Hidden;
            this.lblOAuthToken.Visibility = show ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// error selects errormark.png over checkmark.png; both are loaded from the current working
        /// directory as absolute file URIs.
        /// </summary>
        private void UpdateIcon(bool error)
        {
            var iconPath = System.IO.Directory.GetCurrentDirectory() + "\\" + (error ? "errormark.png" : "checkmark.png");
            this.OAuthTokenIcon.Source = new BitmapImage(new Uri(iconPath));
            this.ShowHideTokenInfo(true);
        }
        #endregion

        /// <summary>
        /// Whether requestInfo.OAuthToken is empty after Execute decides both the token text and
        /// the icon. If it is empty, the call's result is shown as the token text with the error
        /// icon; otherwise a fixed success message is shown with the check mark.
        /// </summary>
        private string ExecuteEndpointRequest(RequestInfo requestInfo, bool formatXml = true)
        {
            string response;
            try
            {
                var endpointConnector = new EndpointConnector();
                var result = endpointConnector.Execute(requestInfo);

                OAuthTokenStr = string.IsNullOrEmpty(requestInfo.OAuthToken) ? result : "Access token received";

                // This runs on the worker task from RunTest_Click, so the icon update normally
                // goes through BeginInvoke, whose delegate matches UpdateIcon's single bool
                // parameter.
                if (OAuthTokenIcon.Dispatcher.CheckAccess())
                {
                    this.UpdateIcon(string.IsNullOrEmpty(requestInfo.OAuthToken));
                }
                else
                {
                    this.OAuthTokenIcon.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new UpdateUIDelegate(this.UpdateIcon), string.IsNullOrEmpty(requestInfo.OAuthToken));
                }

                if (result.IsBase64())
                {
                    StringExtensions.OpenPdf(result);
                }
                response = formatXml ? FormatXml(result) : result;
            }
            catch (Exception ex)
            {
                // For a WebException that carries a response, the body is read and appended,
                // reduced to the SOAP faultstring when one exists; other failures show only the
                // exception message.
                string resultOnError = ex.Message;
                if (ex is System.Net.WebException)
                {
                    var webException = (System.Net.WebException)ex;
                    if (webException != null && webException.Response != null)
                    {
                        string szResponse = null;
                        using (Stream stream = webException.Response.GetResponseStream())
                        {
                            using (StreamReader sr = new StreamReader(stream))
                            {
                                szResponse = sr.ReadToEnd();
                            }
                        }
                        if (!string.IsNullOrEmpty(szResponse))
                        {
                            resultOnError = ex.Message + " Response: " + GetSoapError(szResponse);
                        }
                    }
                }
                response = "Error requesting EndpointRequest: " + resultOnError;
            }

            return response;
        }

        /// <summary>
        /// Returns the SOAP faultstring when the body is XML that has one, and otherwise the body
        /// unchanged. The "soap" prefix is bound to whatever namespace the root element uses, so
        /// Fault is found under any envelope namespace, while faultstring itself is matched only
        /// without a namespace, as in SOAP 1.1. For example, a Fault element holding
        /// &lt;faultstring&gt;Bad key&lt;/faultstring&gt; gives "Bad key".
        /// </summary>
        private static string GetSoapError(string responseXml)
        {
            string result = responseXml;
            var doc = new XmlDocument();
            try
            {
                doc.LoadXml(responseXml);
            }
            catch (XmlException)
            {
                // A JSON or HTML error body is shown as it came.
                return result;
            }

            var manager = new XmlNamespaceManager(doc.NameTable);
            // DocumentElement is not null here because LoadXml succeeded.
            manager.AddNamespace("soap", doc.DocumentElement.NamespaceURI);

            var fault = doc.SelectSingleNode("//soap:Fault/faultstring", manager);
            if (fault != null)
            {
                result = fault.InnerText;
            }

            return result;
        }

        /// <summary>
        /// Pretty-prints XML text and, as a side effect, remembers the parsed document for the
        /// XPath tester. Anything that does not parse, such as JSON, Base64 or error messages,
        /// comes back unchanged and leaves the remembered document as it was.
        /// </summary>
        private string FormatXml(string xmlString)
        {
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(xmlString);
                this.XmlDocument = doc;

                return this.FormatXml(doc);
            }
            catch (Exception)
            {
                return xmlString;
            }
        }

        /// <summary>
        /// Writes the document with indentation into a string. The writer is closed before the
        /// builder is read so that buffered output is flushed into it.
        /// </summary>
        private string FormatXml(XmlDocument doc)
        {
            var stringBuilder = new StringBuilder();

            using (var stringWriter = new StringWriter(stringBuilder))
            using (var xmlTextWriter = new XmlTextWriter(stringWriter))
            {
                xmlTextWriter.Formatting = Formatting.Indented;
                doc.Save(xmlTextWriter);
                xmlTextWriter.Close();
                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// SelectionChanged is a routed event, so it can also arrive from selector controls inside
        /// the tabs; this guard runs the transform only when the Transformed tab is the selected
        /// one.
        /// </summary>
        private void ResponseTabs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!TransformedPage.IsSelected)
                return;

            if (string.IsNullOrEmpty(Xslt.Text))
                return;

            if (string.IsNullOrEmpty(Response.Text))
                return;

            recallManager.SaveItems(Xslt);

            // The stylesheet is compiled again on every visit and applied to the text currently
            // shown in Response, so edits to either box take effect on the next switch to the tab.
            // Compile or transform errors are shown in place of the result.
            var xslt = new XslCompiledTransform();
            try
            {
                using (var xmlReader = new StringReader(Xslt.Text))
                {
                    using (var xsltReader = XmlReader.Create(xmlReader))
                    {
                        xslt.Load(xsltReader);
                    }
                }

                using (var xmlReader = new StringReader(Response.Text))
                {
                    using (var xsltReader = XmlReader.Create(xmlReader))
                    {
                        using (var textWriter = new StringWriter())
                        {
                            xslt.Transform(xsltReader, null, textWriter);
                            Transformed.Text = textWriter.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Transformed.Text = ex.ToString();
            }
        }

        /// <summary>
        /// Queries the document remembered by FormatXml(string) and copies each match into a new
        /// &lt;XML&gt; root for display. Before any response has parsed, that document is null and
        /// the resulting exception text is shown. Matches that cannot be appended to an element,
        /// such as attribute nodes, also end in the catch, and the node count updates only on
        /// success.
        /// </summary>
        private void TestXPath_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var nodes = XmlDocument.SelectNodes(XPathQuery.Text);
                if (nodes == null)
                {
                    XPath.Text = "XPath Query resulted in NULL";
                    return;
                }

                var resultDocument = new XmlDocument();
                resultDocument.AppendChild(resultDocument.CreateNode(XmlNodeType.Element, "XML", ""));

                foreach (XmlNode node in nodes)
                {
                    resultDocument.DocumentElement.AppendChild(resultDocument.ImportNode(node, true));
                }

                XPath.Text = FormatXml(resultDocument);
                NodeCount.Content = string.Format("{0} Nodes", nodes.Count);
            }
            catch (Exception ex)
            {
                XPath.Text = ex.ToString();
            }
        }

        /// <summary>
        /// Writes the response text as UTF-16 (Encoding.Unicode) whichever filter is chosen; the
        /// filter affects only the offered extension.
        /// </summary>
        private void SaveResponseToFile_Click(object sender, RoutedEventArgs e)
        {
            var saveFileDialog = new SaveFileDialog
            {
                Filter = "Text file (*.txt)|*.txt|XML file (*.xml)|*.xml"
            };
            if (saveFileDialog.ShowDialog() == true)
                File.WriteAllText(saveFileDialog.FileName, Response.Text, Encoding.Unicode);
        }

        /// <summary>
        /// Built-in samples are found by short name among embedded resources, and custom ones are
        /// read from their path. The "No custom samples found" entry has an empty FileName and is
        /// ignored.
        /// </summary>
        private void CodeSample_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var sampleFile = CodeSample.SelectedValue as SampleFile;
            if (sampleFile == null) return;

            if (string.IsNullOrEmpty(sampleFile.FileName))
                return;

            if (!sampleFile.IsCustom)
            {
                Request.Text = GetStream(sampleFile.FileName);
            }
            else
            {
                Request.Text = File.ReadAllText(sampleFile.FileName);
            }
        }

        /// <summary>
        /// Looks for an embedded resource whose name contains, ignoring case, the full XmlExamples
        /// prefix plus the name and ".xml"; for "GetOrders" that is "...XmlExamples.GetOrders.xml".
        /// The first match is returned, or an empty string when none matches.
        /// </summary>
        private static string GetStream(string fileName)
        {
            var stringToSearch = "Norrovia.Ecommerce.Integration.ConnectorTestTool.XmlExamples." + fileName + ".xml";

            var assembly = Assembly.GetExecutingAssembly();
            var content = "";

            foreach (var name in assembly.GetManifestResourceNames())
            {
                if (name.ToLower().Contains(stringToSearch.ToLower()))
                {
                    var stream = assembly.GetManifestResourceStream(name);
                    if (stream != null)
                    {
                        var reader = new StreamReader(stream);
                        content = reader.ReadToEnd();
                        reader.Close();

                        return content;
                        
                    }
                }
            }

            return content;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.LoadSamples();
        }

        /// <summary>
        /// Rebuilds the sample list from two sources: embedded resources under the XmlExamples
        /// prefix, and *.xml files in a Samples folder relative to the working directory. The
        /// entries are grouped by Category through the default collection view.
        /// </summary>
        private void LoadSamples()
        {
            var assembly = Assembly.GetExecutingAssembly();

            var samples = new List<SampleFile>();

            foreach (var name in assembly.GetManifestResourceNames().OrderBy(x => x))
            {
                if (name.StartsWith("Norrovia.Ecommerce.Integration.ConnectorTestTool.XmlExamples.", StringComparison.CurrentCultureIgnoreCase))
                {
                    // The short name is the second-to-last dot-separated part, so
                    // "...XmlExamples.GetOrders.xml" gives "GetOrders", the same key GetStream
                    // searches for.
                    var parts = name.Split('.');
                    var fileName = parts[parts.Length - 2];

                    samples.Add(new SampleFile
                    {
                        FileName = fileName,
                        Name = fileName.PascalCaseToSpaces().Trim(),
                        Category = "Built-in"
                    });
                }
            }

            if (Directory.Exists("Samples"))
            {
                var customFiles = Directory.GetFiles("Samples", "*.xml").OrderBy(x => x);
                foreach (var file in customFiles)
                {
                    // Custom entries keep the relative path as FileName, which File.ReadAllText
                    // reads later, and their display name still includes the .xml extension.
                    samples.Add(new SampleFile
                    {
                        FileName = file,
                        Name = Path.GetFileName(file).PascalCaseToSpaces().Trim(),
                        Category = "Custom",
                        IsCustom = true
                    });
                }
            }

            // This placeholder keeps the Custom group visible with a hint when the folder is
            // missing or holds no XML files.
            if (!samples.Any(x => x.IsCustom))
            {
                samples.Add(new SampleFile
                {
                    FileName = "",
                    Name = "No custom samples found",
                    ToolTip = "You can add custom samples by adding them to a Samples sub folder.",
                    Category = "Custom",
                });
            }

            var view = CollectionViewSource.GetDefaultView(samples);
            view.GroupDescriptions.Add(new PropertyGroupDescription("Category"));
            CodeSample.ItemsSource = view;
        }

        /// <summary>
        /// Suggests the Samples folder that LoadSamples reads, and reloads the list after saving so
        /// the new file shows up under Custom.
        /// </summary>
        private void SaveSample_Click(object sender, RoutedEventArgs e)
        {
            var saveFileDialog = new SaveFileDialog
            {
                Filter = "XML file (*.xml)|*.xml",
                DefaultExt = "xml",
                InitialDirectory = Path.Combine(Directory.GetCurrentDirectory(), "Samples")
            };
            if (saveFileDialog.ShowDialog() == true)
            {
                File.WriteAllText(saveFileDialog.FileName, Request.Text);
                this.LoadSamples();
            }
        }

        /// <summary>
        /// Shows the settings panel that matches the chosen connector and moves the response tabs
        /// down by that panel's height: 103 for the Norrovia service, 300 for the OAuth endpoint
        /// and 37 when neither panel is shown. The placeholder's empty value returns early and
        /// leaves the previous layout.
        /// </summary>
        private void ConnectorList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var connectorType = ((KeyValuePair<string, string>)this.ConnectorList.SelectedItem).Value;

            if (string.IsNullOrEmpty(connectorType))
                return;

            if (connectorType == NorroviaServiceName)
            {
                this.NorroviaServiceGrid.Visibility = Visibility.Visible;
                this.EndpointSettingsGrid.Visibility = Visibility.Hidden;
                this.ResponseTabs.Margin = new Thickness(10, 103, 3, 10);
            }
            else if (connectorType == EndpointConnectorName)
            {
                this.NorroviaServiceGrid.Visibility = Visibility.Hidden;
                this.EndpointSettingsGrid.Visibility = Visibility.Visible;
                this.ResponseTabs.Margin = new Thickness(10, 300, 3, 10);
            }
            else
            {
                this.NorroviaServiceGrid.Visibility = Visibility.Hidden;
                this.EndpointSettingsGrid.Visibility = Visibility.Hidden;
                this.ResponseTabs.Margin = new Thickness(10, 37, 3, 10);
            }

            this.ResponseTabs.UpdateLayout();
        }

        /// <summary>
        /// Sends the batch request once. An XML response with //responses/response elements is then
        /// split into one file per response element under Files\Integration in the working
        /// directory, optionally with an import job and a scheduled task for each.
        /// </summary>
        private async void btnRunBurstMode_Click(object sender, RoutedEventArgs e)
        {
            recallManager.SaveItems(tbBatchBurstRequest);

            // Values are read here on the UI thread because the worker does not touch controls.
            // Only the request, service URL and key are passed, so the other RequestInfo fields
            // keep their defaults.
            var fullRequest = tbBatchBurstRequest.Text;
            var webServiceUrl = tbServiceUrl.Text;
            var webServiceKey = tbSecret.Password;

            var connectorType = GetConnectorType();

            if (connectorType != null)
            {
                tbBatchBurstResponse.Text = "Running.  Please Wait...";

                var stopwatch = new Stopwatch();
                stopwatch.Start();

                // Captured by the worker lambda and read after the await, which resumes on the UI
                // thread, so the checkbox values below can be read directly.
                string response = null;
                // Execute the request in a task
                var task = new Task(() =>
                {
                    try
                    {
                        var requestInfo = new RequestInfo() { Request = fullRequest, WebServiceUrl = webServiceUrl, WebServiceKey = webServiceKey };
                        response = ExecuteRequest(requestInfo, connectorType, false);
                        this.ResponseBatchStr = response;
                    }
                    catch (Exception ex)
                    {
                        this.ResponseBatchStr = ex.Message + "\n" + ex.StackTrace;
                    }
                });

                // Update the gui in a continue
                task.ContinueWith((t =>
                {
                    stopwatch.Stop();
                    this.ElapsedBatchStr = GetElapsedTime(stopwatch.Elapsed);
                }));

                // The handler awaits the task rather than its continuation, so ElapsedBatchStr may
                // be set before or after file generation starts.
                task.Start();
                // Waits for the worker without blocking the UI thread, because the file
                // generation below needs the captured response.
                await task;

                if (!string.IsNullOrEmpty(response))
                {
                    var responseXml = new XmlDocument();
                    try
                    {
                        responseXml.LoadXml(response);
                    }
                    catch (XmlException)
                    {
                        // An error message or other non-XML response stays shown; no files are written.
                        return;
                    }

                    // Jobs and ScheduledTasks are created up front because SaveJobFile,
                    // GenerateTask and GenerateRunAllJobsTask save into them without creating
                    // folders.
                    var outputBasePath = System.IO.Directory.GetCurrentDirectory() + "\\Files\\Integration";
                    if (!System.IO.Directory.Exists(outputBasePath))
                    {
                        System.IO.Directory.CreateDirectory(outputBasePath);
                    }

                    if (!System.IO.Directory.Exists(outputBasePath + "\\Jobs"))
                    {
                        System.IO.Directory.CreateDirectory(outputBasePath + "\\Jobs");
                    }

                    if (!System.IO.Directory.Exists(outputBasePath + "\\ScheduledTasks"))
                    {
                        System.IO.Directory.CreateDirectory(outputBasePath + "\\ScheduledTasks");
                    }

                    // jobIndex counts only the jobs actually written, which gives each scheduled
                    // task its sort position starting at 1.
                    var jobIndex = 0;
                    var jobNames = new List<string>();

                    var responses = responseXml.SelectNodes("//responses/response");
                    foreach (XmlNode responseNode in responses)
                    {
                        // Each response's children are cloned under <top><tables>. SaveFile writes
                        // only top's content, so <response name="Orders"><row/></response> becomes
                        // Orders.xml holding <tables><row/></tables>.
                        var defNode = responseXml.CreateElement("top");
                        var tablesNode = responseXml.CreateElement("tables");
                        defNode.AppendChild(tablesNode);

                        foreach (XmlNode childNode in responseNode.ChildNodes)
                        {
                            tablesNode.AppendChild(childNode.Clone());
                        }

                        // The name attribute becomes part of the file path. A name that resolves
                        // outside the output folder, such as "..\x", is skipped and gets no job.
                        var name = responseNode.Attributes["name"].Value;
                        string path = outputBasePath + "\\" + name + ".xml";

                        if (!IsInsideFolder(outputBasePath, path))
                        {
                            continue;
                        }

                        this.SaveFile(path, defNode);

                        if (cbGenerateDIJobs.IsChecked.HasValue && cbGenerateDIJobs.IsChecked.Value)
                        {
                            jobIndex++;
                            jobNames.Add("Import " + name);

                            this.SaveJobFile(name, responseNode, jobIndex);
                        }
                    }

                    // Runs even when job generation is off; the run-all task then gets an empty
                    // job list.
                    this.GenerateRunAllJobsTask(jobNames);
                }
            }
        }
        
        /// <summary>
        /// Serializes only the node's children, not the node itself, without indentation, and
        /// writes them as UTF-16, overwriting any existing file.
        /// </summary>
        private void SaveFile(string filePath, XmlNode node)
        {
            using (var stringWriter = new StringWriter())
            using (var xmlTextWriter = new XmlTextWriter(stringWriter))
            {
                node.WriteContentTo(xmlTextWriter);

                using (StreamWriter writer = new StreamWriter(filePath, false, Encoding.Unicode))
                {
                    writer.Write(stringWriter.ToString());
                }
            }
        }

        /// <summary>
        /// Chooses a job template by substring of the response name: "Users" wins over "Addresses",
        /// and everything else uses the general data import template, which alone receives the
        /// destination language and shop ids from the form. Name, source file and source folder are
        /// then filled in, and if enabled a scheduled task is created with the same index.
        /// </summary>
        private void SaveJobFile(string name, XmlNode responseXml, int index)
        {
            bool isUserResponse = false;
            bool isAddressResponse = false;

            if (responseXml.Attributes["name"].Value.Contains("Users"))
            {
                isUserResponse = true;
            }
            if (responseXml.Attributes["name"].Value.Contains("Addresses"))
            {
                isAddressResponse = true;
            }

            var jobName = "Import " + name;
            // Pairs with the "/Files/Integration" SourceFolder set below, matching where the burst
            // handler saved the data file.
            var sourceFile = "Integration\\" + name + ".xml";

            var jobsFolder = System.IO.Directory.GetCurrentDirectory() + "\\Files\\Integration\\Jobs";
            var jobPath = jobsFolder + "\\" + jobName + ".xml";
            // A job name that resolves outside the Jobs folder is skipped, together with its
            // scheduled task.
            if (!IsInsideFolder(jobsFolder, jobPath))
            {
                return;
            }

            var jobXml = new XmlDocument();

            if (isUserResponse)
            {
                jobXml.Load(System.IO.Directory.GetCurrentDirectory() + "\\NavUserImport.xml");
            }
            else if (isAddressResponse)
            {
                jobXml.Load(System.IO.Directory.GetCurrentDirectory() + "\\NavAddressesImportManualMapping.xml");
            }
            else
            {
                jobXml.Load(System.IO.Directory.GetCurrentDirectory() + "\\NavDataImport.xml");

                this.SetNodeValue(jobXml, "//job/destination/DefaultLanguage", NorroviaDestinationLanguageId.Text);
                this.SetNodeValue(jobXml, "//job/destination/Shop", NorroviaDestinationShopId.Text);
            }

            this.SetNodeValue(jobXml, "//job/Name", jobName);
            this.SetNodeValue(jobXml, "//job/source/SourceFile", sourceFile);
            this.SetNodeValue(jobXml, "//job/source/SourceFolder", "/Files/Integration");

            jobXml.Save(jobPath);

            if (cbGenerateScheduledTasks.IsChecked.HasValue && cbGenerateScheduledTasks.IsChecked.Value)
            {
                GenerateTask(jobName, index);
            }
        }

        /// <summary>
        /// Compares full paths after adding a trailing separator to the folder, so
        /// "C:\Out\Integration2\a.xml" is not counted as inside "C:\Out\Integration"; the
        /// comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            var basePath = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Missing nodes are skipped silently, so a template without that element keeps its own
        /// content.
        /// </summary>
        private void SetNodeValue(XmlDocument doc, string xPath, string value)
        {
            var node = doc.SelectSingleNode(xPath);
            if (node != null)
            {
                node.InnerText = value;
            }
        }

        /// <summary>
        /// Builds "&lt;index&gt; &lt;job name&gt;", for example "2 Import Orders", as both the file
        /// name and the task name. Sort is set to the index and Begin to the current local time in
        /// a fixed invariant format.
        /// </summary>
        private void GenerateTask(string name, int index)
        {
            var taskName = string.Format("{0} {1}", index, name);

            var tasksFolder = System.IO.Directory.GetCurrentDirectory() + "\\Files\\Integration\\ScheduledTasks";
            var taskPath = tasksFolder + "\\" + taskName + ".xml";
            if (!IsInsideFolder(tasksFolder, taskPath))
            {
                return;
            }

            var taskXml = new XmlDocument();
            taskXml.Load(System.IO.Directory.GetCurrentDirectory() + "\\task.xml");

            this.SetNodeValue(taskXml, "//task/Name", taskName);
            this.SetNodeValue(taskXml, "//task/Sort", index.ToString());
            this.SetNodeValue(taskXml, "//task/Begin", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));

            var targetNode = taskXml.SelectSingleNode("//task/Target");
            if (targetNode != null)
            {
                // The log file name replaces ";" with "--" before URI-escaping and appends a
                // timestamp down to fractional seconds, with FFFFFFF dropping trailing zero digits
                // of the fraction.
                var jobLogFile = Uri.EscapeUriString(name.Replace(";", "--")) + DateTime.Now.ToString("yyyyMMdd-HHmmssFFFFFFF") + ".log";
                // The escaped job name and the logFile parameter are appended to whatever Target
                // text the template already holds.
                this.SetNodeValue(taskXml, "//task/Target", targetNode.InnerText + System.Uri.EscapeUriString(name) + "&logFile=" + jobLogFile);
            }

            taskXml.Save(taskPath);
        }

        /// <summary>
        /// Writes a single "Run all jobs" task whose Target lists every generated job name joined
        /// by ";", and EscapeUriString leaves ";" unescaped, so the separators survive. Sort is not
        /// set and keeps the template's value, and the file is overwritten on each burst run.
        /// </summary>
        private void GenerateRunAllJobsTask(List<string> names)
        {
            var taskName = "Run all jobs";

            var taskXml = new XmlDocument();
            taskXml.Load(System.IO.Directory.GetCurrentDirectory() + "\\task.xml");

            this.SetNodeValue(taskXml, "//task/Name", taskName);
            this.SetNodeValue(taskXml, "//task/Begin", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));

            var targetNode = taskXml.SelectSingleNode("//task/Target");
            if (targetNode != null)
            {
                var jobLogFile = Uri.EscapeUriString(taskName.Replace(";", "--")) + DateTime.Now.ToString("yyyyMMdd-HHmmssFFFFFFF") + ".log";
                this.SetNodeValue(taskXml, "//task/Target", targetNode.InnerText + Uri.EscapeUriString(string.Join(";", names)) + "&logFile=" + jobLogFile);
            }

            taskXml.Save(System.IO.Directory.GetCurrentDirectory() + "\\Files\\Integration\\ScheduledTasks\\" + taskName + ".xml");
        }

        /// <summary>
        /// Shared signature of ShowHideTokenInfo and UpdateIcon, so either can be passed to
        /// Dispatcher.BeginInvoke with one bool argument.
        /// </summary>
        private delegate void UpdateUIDelegate(bool error);
    }
}
