namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class FilterValuesToUrlQueryPartResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="FilterValuesToUrlQueryPartResponse", Namespace="http://perfion.com/", Order=0)]
        public Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.FilterValuesToUrlQueryPartResponseBody Body;
        
        public FilterValuesToUrlQueryPartResponse() {
        }
        
        public FilterValuesToUrlQueryPartResponse(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.FilterValuesToUrlQueryPartResponseBody Body) {
            this.Body = Body;
        }
    }
}
