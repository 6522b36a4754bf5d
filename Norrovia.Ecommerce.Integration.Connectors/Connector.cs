namespace Norrovia.Ecommerce.Integration.Connectors
{
    /// <summary>
    /// Base class of the connector plug-ins that the connector test tool finds in a DLL, creates
    /// and hands the request to.
    /// </summary>
    public abstract class Connector
    {
        public abstract string ProcessRequest(string request);
    }
}
