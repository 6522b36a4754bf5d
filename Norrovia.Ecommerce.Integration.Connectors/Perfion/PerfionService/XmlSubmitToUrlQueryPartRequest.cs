namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class XmlSubmitToUrlQueryPartRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="XmlSubmitToUrlQueryPart", Namespace="http://perfion.com/", Order=0)]
        public Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.XmlSubmitToUrlQueryPartRequestBody Body;
        
        public XmlSubmitToUrlQueryPartRequest() {
        }
        
        public XmlSubmitToUrlQueryPartRequest(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.XmlSubmitToUrlQueryPartRequestBody Body) {
            this.Body = Body;
        }
    }
}
