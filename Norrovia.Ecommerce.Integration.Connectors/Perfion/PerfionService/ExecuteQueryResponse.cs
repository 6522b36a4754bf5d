namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ExecuteQueryResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ExecuteQueryResponse", Namespace="http://perfion.com/", Order=0)]
        public Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ExecuteQueryResponseBody Body;
        
        public ExecuteQueryResponse() {
        }
        
        public ExecuteQueryResponse(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ExecuteQueryResponseBody Body) {
            this.Body = Body;
        }
    }
}
