namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://perfion.com/")]
    public partial class CalcImageScaleRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public int maxWidth;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public int maxHeight;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ArrayOfGuid imageIDs;
        
        public CalcImageScaleRequestBody() {
        }
    }
}
