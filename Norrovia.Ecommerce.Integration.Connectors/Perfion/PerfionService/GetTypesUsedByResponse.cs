namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTypesUsedByResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetTypesUsedByResponse", Namespace="http://perfion.com/", Order=0)]
        public Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetTypesUsedByResponseBody Body;
        
        public GetTypesUsedByResponse() {
        }
        
        public GetTypesUsedByResponse(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetTypesUsedByResponseBody Body) {
            this.Body = Body;
        }
    }
}
