namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CalcImageScaleResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CalcImageScaleResponse", Namespace="http://perfion.com/", Order=0)]
        public Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.CalcImageScaleResponseBody Body;
        
        public CalcImageScaleResponse() {
        }
        
        public CalcImageScaleResponse(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.CalcImageScaleResponseBody Body) {
            this.Body = Body;
        }
    }
}
