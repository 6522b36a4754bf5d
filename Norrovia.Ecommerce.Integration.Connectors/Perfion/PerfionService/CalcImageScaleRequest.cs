namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CalcImageScaleRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CalcImageScale", Namespace="http://perfion.com/", Order=0)]
        public Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.CalcImageScaleRequestBody Body;
        
        public CalcImageScaleRequest() {
        }
        
        public CalcImageScaleRequest(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.CalcImageScaleRequestBody Body) {
            this.Body = Body;
        }
    }
}
