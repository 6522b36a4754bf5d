namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetFilterAsHtmlRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetFilterAsHtml", Namespace="http://perfion.com/", Order=0)]
        public Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsHtmlRequestBody Body;
        
        public GetFilterAsHtmlRequest() {
        }
        
        public GetFilterAsHtmlRequest(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsHtmlRequestBody Body) {
            this.Body = Body;
        }
    }
}
