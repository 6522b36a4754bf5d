/*
 * Configures the main window: after building the UI, it passes an environment label and colors
 * from the "ConnectorTestTool" config section to the tester control, then has it load connectors
 * from the working directory and its Connectors subfolder. Any exception during setup is shown in
 * a message box.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Windows;

namespace Norrovia.Ecommerce.Integration.ConnectorTestTool
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            try
            {
                InitializeComponent();
                SetTargetEnvironmentInfo(Tester);
                AddDefaultConnectors(Tester);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }

        }

        private void AddDefaultConnectors(TesterControl testerControl)
        {
            testerControl.LoadConnectorsFromDirectory(System.IO.Directory.GetCurrentDirectory());
            // This is relative to the current working directory, so launching from another folder
            // changes where connectors are found.
            string connectorsFolder = System.IO.Directory.GetCurrentDirectory() + "\\Connectors";
            testerControl.LoadConnectorsFromDirectory(connectorsFolder);
        }

        private void SetTargetEnvironmentInfo(TesterControl testerControl)
        {
            string targetEnvironmentLabel = GetStringFromConfig("TargetEnvironmentLabel", "");

            string targetEnvironmentTextColor = GetStringFromConfig("TargetEnvironmentTextColor", "");

            string targetEnvironmentBackgroundColor = GetStringFromConfig("TargetEnvironmentBackgroundColor", "");

            testerControl.SetTargetEnvironmentInfo(targetEnvironmentLabel, targetEnvironmentTextColor, targetEnvironmentBackgroundColor);
        }

        internal static string GetStringFromConfig(string settingName, string defaultValue)
        {
            NameValueCollection settings = (NameValueCollection)ConfigurationManager.GetSection("ConnectorTestTool");

            // If the section is missing, settings is null and value becomes null, so the default
            // is returned.
            string value = settings?[settingName];

            // Whitespace-only values also fall back, so "  " yields defaultValue.
            return (!string.IsNullOrWhiteSpace(value) ? value : defaultValue);
        }
    }
}
