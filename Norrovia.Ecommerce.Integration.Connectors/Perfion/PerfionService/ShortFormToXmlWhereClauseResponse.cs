namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ShortFormToXmlWhereClauseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ShortFormToXmlWhereClauseResponse", Namespace="http://perfion.com/", Order=0)]
        public Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ShortFormToXmlWhereClauseResponseBody Body;
        
        public ShortFormToXmlWhereClauseResponse() {
        }
        
        public ShortFormToXmlWhereClauseResponse(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ShortFormToXmlWhereClauseResponseBody Body) {
            this.Body = Body;
        }
    }
}
