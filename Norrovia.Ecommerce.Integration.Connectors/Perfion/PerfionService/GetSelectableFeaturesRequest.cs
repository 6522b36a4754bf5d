namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetSelectableFeaturesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetSelectableFeatures", Namespace="http://perfion.com/", Order=0)]
        public Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetSelectableFeaturesRequestBody Body;
        
        public GetSelectableFeaturesRequest() {
        }
        
        public GetSelectableFeaturesRequest(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetSelectableFeaturesRequestBody Body) {
            this.Body = Body;
        }
    }
}
