namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://perfion.com/", ConfigurationName="PerfionService.GetDataSoap")]
    public interface GetDataSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://perfion.com/ExecuteQuery", ReplyAction="*")]
        Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ExecuteQueryResponse ExecuteQuery(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ExecuteQueryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://perfion.com/GetFilterAsHtml", ReplyAction="*")]
        Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsHtmlResponse GetFilterAsHtml(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsHtmlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://perfion.com/GetFilterAsXml", ReplyAction="*")]
        Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsXmlResponse GetFilterAsXml(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsXmlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://perfion.com/CalcImageScale", ReplyAction="*")]
        Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.CalcImageScaleResponse CalcImageScale(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.CalcImageScaleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://perfion.com/FilterValuesToUrlQueryPart", ReplyAction="*")]
        Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.FilterValuesToUrlQueryPartResponse FilterValuesToUrlQueryPart(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.FilterValuesToUrlQueryPartRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://perfion.com/XmlSubmitToUrlQueryPart", ReplyAction="*")]
        Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.XmlSubmitToUrlQueryPartResponse XmlSubmitToUrlQueryPart(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.XmlSubmitToUrlQueryPartRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://perfion.com/ShortFormToXmlWhereClause", ReplyAction="*")]
        Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ShortFormToXmlWhereClauseResponse ShortFormToXmlWhereClause(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ShortFormToXmlWhereClauseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://perfion.com/GetLanguages", ReplyAction="*")]
        Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetLanguagesResponse GetLanguages(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetLanguagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://perfion.com/GetSelectableFeatures", ReplyAction="*")]
        Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetSelectableFeaturesResponse GetSelectableFeatures(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetSelectableFeaturesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://perfion.com/GetTypesUsedBy", ReplyAction="*")]
        Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetTypesUsedByResponse GetTypesUsedBy(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetTypesUsedByRequest request);
    }
}
