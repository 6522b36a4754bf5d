namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSelectableFeaturesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetSelectableFeaturesResponse", Namespace="http://perfion.com/", Order=0)]
        public Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetSelectableFeaturesResponseBody Body;
        
        public GetSelectableFeaturesResponse() {
        }
        
        public GetSelectableFeaturesResponse(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetSelectableFeaturesResponseBody Body) {
            this.Body = Body;
        }
    }
}
