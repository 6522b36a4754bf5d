namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ExecuteQueryRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ExecuteQuery", Namespace="http://perfion.com/", Order=0)]
        public Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ExecuteQueryRequestBody Body;
        
        public ExecuteQueryRequest() {
        }
        
        public ExecuteQueryRequest(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ExecuteQueryRequestBody Body) {
            this.Body = Body;
        }
    }
}
