namespace Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetDataSoapClient : System.ServiceModel.ClientBase<Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap>, Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap {
        
        public GetDataSoapClient() {
        }
        
        public GetDataSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GetDataSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GetDataSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GetDataSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ExecuteQueryResponse Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap.ExecuteQuery(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ExecuteQueryRequest request) {
            return base.Channel.ExecuteQuery(request);
        }
        
        public string ExecuteQuery(string query) {
            Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ExecuteQueryRequest inValue = new Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ExecuteQueryRequest();
            inValue.Body = new Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ExecuteQueryRequestBody();
            inValue.Body.query = query;
            Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ExecuteQueryResponse retVal = ((Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap)(this)).ExecuteQuery(inValue);
            return retVal.Body.ExecuteQueryResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsHtmlResponse Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap.GetFilterAsHtml(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsHtmlRequest request) {
            return base.Channel.GetFilterAsHtml(request);
        }
        
        public string GetFilterAsHtml(System.Guid filterID, string searchFeature) {
            Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsHtmlRequest inValue = new Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsHtmlRequest();
            inValue.Body = new Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsHtmlRequestBody();
            inValue.Body.filterID = filterID;
            inValue.Body.searchFeature = searchFeature;
            Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsHtmlResponse retVal = ((Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap)(this)).GetFilterAsHtml(inValue);
            return retVal.Body.GetFilterAsHtmlResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsXmlResponse Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap.GetFilterAsXml(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsXmlRequest request) {
            return base.Channel.GetFilterAsXml(request);
        }
        
        public string GetFilterAsXml(System.Guid filterID, string searchFeature, string language) {
            Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsXmlRequest inValue = new Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsXmlRequest();
            inValue.Body = new Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsXmlRequestBody();
            inValue.Body.filterID = filterID;
            inValue.Body.searchFeature = searchFeature;
            inValue.Body.language = language;
            Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetFilterAsXmlResponse retVal = ((Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap)(this)).GetFilterAsXml(inValue);
            return retVal.Body.GetFilterAsXmlResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.CalcImageScaleResponse Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap.CalcImageScale(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.CalcImageScaleRequest request) {
            return base.Channel.CalcImageScale(request);
        }
        
        public float CalcImageScale(int maxWidth, int maxHeight, Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ArrayOfGuid imageIDs) {
            Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.CalcImageScaleRequest inValue = new Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.CalcImageScaleRequest();
            inValue.Body = new Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.CalcImageScaleRequestBody();
            inValue.Body.maxWidth = maxWidth;
            inValue.Body.maxHeight = maxHeight;
            inValue.Body.imageIDs = imageIDs;
            Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.CalcImageScaleResponse retVal = ((Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap)(this)).CalcImageScale(inValue);
            return retVal.Body.CalcImageScaleResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.FilterValuesToUrlQueryPartResponse Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap.FilterValuesToUrlQueryPart(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.FilterValuesToUrlQueryPartRequest request) {
            return base.Channel.FilterValuesToUrlQueryPart(request);
        }
        
        public string FilterValuesToUrlQueryPart(string formNamesAndValuesXml) {
            Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.FilterValuesToUrlQueryPartRequest inValue = new Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.FilterValuesToUrlQueryPartRequest();
            inValue.Body = new Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.FilterValuesToUrlQueryPartRequestBody();
            inValue.Body.formNamesAndValuesXml = formNamesAndValuesXml;
            Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.FilterValuesToUrlQueryPartResponse retVal = ((Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap)(this)).FilterValuesToUrlQueryPart(inValue);
            return retVal.Body.FilterValuesToUrlQueryPartResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.XmlSubmitToUrlQueryPartResponse Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap.XmlSubmitToUrlQueryPart(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.XmlSubmitToUrlQueryPartRequest request) {
            return base.Channel.XmlSubmitToUrlQueryPart(request);
        }
        
        public string XmlSubmitToUrlQueryPart(string xmlSubmit) {
            Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.XmlSubmitToUrlQueryPartRequest inValue = new Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.XmlSubmitToUrlQueryPartRequest();
            inValue.Body = new Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.XmlSubmitToUrlQueryPartRequestBody();
            inValue.Body.xmlSubmit = xmlSubmit;
            Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.XmlSubmitToUrlQueryPartResponse retVal = ((Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap)(this)).XmlSubmitToUrlQueryPart(inValue);
            return retVal.Body.XmlSubmitToUrlQueryPartResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ShortFormToXmlWhereClauseResponse Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap.ShortFormToXmlWhereClause(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ShortFormToXmlWhereClauseRequest request) {
            return base.Channel.ShortFormToXmlWhereClause(request);
        }
        
        public string ShortFormToXmlWhereClause(string shortFormQuery) {
            Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ShortFormToXmlWhereClauseRequest inValue = new Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ShortFormToXmlWhereClauseRequest();
            inValue.Body = new Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ShortFormToXmlWhereClauseRequestBody();
            inValue.Body.shortFormQuery = shortFormQuery;
            Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ShortFormToXmlWhereClauseResponse retVal = ((Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap)(this)).ShortFormToXmlWhereClause(inValue);
            return retVal.Body.ShortFormToXmlWhereClauseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetLanguagesResponse Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap.GetLanguages(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetLanguagesRequest request) {
            return base.Channel.GetLanguages(request);
        }
        
        public string GetLanguages() {
            Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetLanguagesRequest inValue = new Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetLanguagesRequest();
            inValue.Body = new Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetLanguagesRequestBody();
            Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetLanguagesResponse retVal = ((Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap)(this)).GetLanguages(inValue);
            return retVal.Body.GetLanguagesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetSelectableFeaturesResponse Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap.GetSelectableFeatures(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetSelectableFeaturesRequest request) {
            return base.Channel.GetSelectableFeatures(request);
        }
        
        public string GetSelectableFeatures(string language) {
            Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetSelectableFeaturesRequest inValue = new Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetSelectableFeaturesRequest();
            inValue.Body = new Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetSelectableFeaturesRequestBody();
            inValue.Body.language = language;
            Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetSelectableFeaturesResponse retVal = ((Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap)(this)).GetSelectableFeatures(inValue);
            return retVal.Body.GetSelectableFeaturesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetTypesUsedByResponse Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap.GetTypesUsedBy(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetTypesUsedByRequest request) {
            return base.Channel.GetTypesUsedBy(request);
        }
        
        public string GetTypesUsedBy(Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.ArrayOfInt itemIDs, string language) {
            Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetTypesUsedByRequest inValue = new Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetTypesUsedByRequest();
            inValue.Body = new Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetTypesUsedByRequestBody();
            inValue.Body.itemIDs = itemIDs;
            inValue.Body.language = language;
            Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetTypesUsedByResponse retVal = ((Norrovia.Ecommerce.Integration.Connectors.Perfion.PerfionService.GetDataSoap)(this)).GetTypesUsedBy(inValue);
            return retVal.Body.GetTypesUsedByResult;
        }
    }
}
