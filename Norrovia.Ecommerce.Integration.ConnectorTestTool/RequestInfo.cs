namespace Norrovia.Ecommerce.Integration.ConnectorTestTool
{
    /// <summary>
    /// What the user entered for one request, copied from the controls so that the worker task and
    /// the connections read it without touching the UI.
    /// </summary>
    class RequestInfo
    {
        public string Request { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public int Port { get; set; }
        public string Endpoint { get; set; }
        public bool Post { get; set; }
        public string Secret { get; set; }
        public string TenantId { get; set; }
        public bool ConnectsToStandardCodeunitService { get; set; }
        public bool ConnectsToCrm { get; set; }
        public string WebServiceUrl { get; set; }
        public string WebServiceKey { get; set; }
        public string OAuthToken { get; set; }
    }
}
