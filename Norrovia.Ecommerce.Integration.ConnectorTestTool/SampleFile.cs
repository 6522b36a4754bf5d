namespace Norrovia.Ecommerce.Integration.ConnectorTestTool
{
    /// <summary>
    /// A built-in or custom request sample listed in the sample box.
    /// </summary>
    public class SampleFile
    {
        public string FileName { get; set; }
        public string Name { get; set; }
        public string Category { get; set; }
        public string ToolTip { get; set; }
        public bool IsCustom { get; set; }
    }
}
