namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetFilterAsHtmlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetFilterAsHtmlResponse", Namespace="http://perfion.com/", Order=0)]
        public Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsHtmlResponseBody Body;
        
        public GetFilterAsHtmlResponse() {
        }
        
        public GetFilterAsHtmlResponse(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsHtmlResponseBody Body) {
            this.Body = Body;
        }
    }
}
