namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTypesUsedByRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetTypesUsedBy", Namespace="http://perfion.com/", Order=0)]
        public Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetTypesUsedByRequestBody Body;
        
        public GetTypesUsedByRequest() {
        }
        
        public GetTypesUsedByRequest(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetTypesUsedByRequestBody Body) {
            this.Body = Body;
        }
    }
}
