namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ShortFormToXmlWhereClauseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ShortFormToXmlWhereClause", Namespace="http://perfion.com/", Order=0)]
        public Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ShortFormToXmlWhereClauseRequestBody Body;
        
        public ShortFormToXmlWhereClauseRequest() {
        }
        
        public ShortFormToXmlWhereClauseRequest(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ShortFormToXmlWhereClauseRequestBody Body) {
            this.Body = Body;
        }
    }
}
