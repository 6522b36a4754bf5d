namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class XmlSubmitToUrlQueryPartResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="XmlSubmitToUrlQueryPartResponse", Namespace="http://perfion.com/", Order=0)]
        public Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.XmlSubmitToUrlQueryPartResponseBody Body;
        
        public XmlSubmitToUrlQueryPartResponse() {
        }
        
        public XmlSubmitToUrlQueryPartResponse(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.XmlSubmitToUrlQueryPartResponseBody Body) {
            this.Body = Body;
        }
    }
}
