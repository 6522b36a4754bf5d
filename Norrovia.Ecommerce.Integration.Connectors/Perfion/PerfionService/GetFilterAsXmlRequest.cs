namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetFilterAsXmlRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetFilterAsXml", Namespace="http://perfion.com/", Order=0)]
        public Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsXmlRequestBody Body;
        
        public GetFilterAsXmlRequest() {
        }
        
        public GetFilterAsXmlRequest(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsXmlRequestBody Body) {
            this.Body = Body;
        }
    }
}
