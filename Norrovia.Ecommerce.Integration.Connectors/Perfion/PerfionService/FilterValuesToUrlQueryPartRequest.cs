namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class FilterValuesToUrlQueryPartRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="FilterValuesToUrlQueryPart", Namespace="http://perfion.com/", Order=0)]
        public Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.FilterValuesToUrlQueryPartRequestBody Body;
        
        public FilterValuesToUrlQueryPartRequest() {
        }
        
        public FilterValuesToUrlQueryPartRequest(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.FilterValuesToUrlQueryPartRequestBody Body) {
            this.Body = Body;
        }
    }
}
