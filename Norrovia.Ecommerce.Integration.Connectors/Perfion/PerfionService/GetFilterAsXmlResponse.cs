namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetFilterAsXmlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetFilterAsXmlResponse", Namespace="http://perfion.com/", Order=0)]
        public Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsXmlResponseBody Body;
        
        public GetFilterAsXmlResponse() {
        }
        
        public GetFilterAsXmlResponse(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsXmlResponseBody Body) {
            this.Body = Body;
        }
    }
}
