namespace Solnotra.NorriVo.wsPSE_P2P
{

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")] [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getBankList", WrapperNamespace="https://api.placetopay.com/soap/pse/", IsWrapped=true)]
    public partial class getBankListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.placetopay.com/soap/pse/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public wsPSE_P2P.Authentication auth;
        
        public getBankListRequest() {
        }

        public getBankListRequest(wsPSE_P2P.Authentication auth)
        {
            this.auth = auth;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PlacetoPay_PSEPortClient : System.ServiceModel.ClientBase<wsPSE_P2P.PlacetoPay_PSEPort>, wsPSE_P2P.PlacetoPay_PSEPort {
        
        public PlacetoPay_PSEPortClient() {
        }
        
        public PlacetoPay_PSEPortClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PlacetoPay_PSEPortClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PlacetoPay_PSEPortClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PlacetoPay_PSEPortClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        wsPSE_P2P.getBankListResponse wsPSE_P2P.PlacetoPay_PSEPort.getBankList(wsPSE_P2P.getBankListRequest request) {
            return base.Channel.getBankList(request);
        }
        
        public wsPSE_P2P.Bank[] getBankList(wsPSE_P2P.Authentication auth) {
            wsPSE_P2P.getBankListRequest inValue = new wsPSE_P2P.getBankListRequest();
            inValue.auth = auth;
            wsPSE_P2P.getBankListResponse retVal = ((wsPSE_P2P.PlacetoPay_PSEPort)(this)).getBankList(inValue);
            return retVal.getBankListResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getBankListResponse> PlacetoPay_PSEPort.getBankListAsync(getBankListRequest request)
        {
            return base.Channel.getBankListAsync(request);
        }

        public System.Threading.Tasks.Task<getBankListResponse> getBankListAsync(Authentication auth)
        {
            getBankListRequest inValue = new getBankListRequest();
            inValue.auth = auth;
            return ((PlacetoPay_PSEPort)(this)).getBankListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        wsPSE_P2P.createTransactionResponse wsPSE_P2P.PlacetoPay_PSEPort.createTransaction(wsPSE_P2P.createTransactionRequest request) {
            return base.Channel.createTransaction(request);
        }
        
        public wsPSE_P2P.PSETransactionResponse createTransaction(wsPSE_P2P.Authentication auth, wsPSE_P2P.PSETransactionRequest transaction) {
            wsPSE_P2P.createTransactionRequest inValue = new wsPSE_P2P.createTransactionRequest();
            inValue.auth = auth;
            inValue.transaction = transaction;
            wsPSE_P2P.createTransactionResponse retVal = ((wsPSE_P2P.PlacetoPay_PSEPort)(this)).createTransaction(inValue);
            return retVal.createTransactionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsPSE_P2P.createTransactionResponse> wsPSE_P2P.PlacetoPay_PSEPort.createTransactionAsync(wsPSE_P2P.createTransactionRequest request) {
            return base.Channel.createTransactionAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsPSE_P2P.createTransactionResponse> createTransactionAsync(wsPSE_P2P.Authentication auth, wsPSE_P2P.PSETransactionRequest transaction) {
            wsPSE_P2P.createTransactionRequest inValue = new wsPSE_P2P.createTransactionRequest();
            inValue.auth = auth;
            inValue.transaction = transaction;
            return ((wsPSE_P2P.PlacetoPay_PSEPort)(this)).createTransactionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        wsPSE_P2P.createTransactionMultiCreditResponse wsPSE_P2P.PlacetoPay_PSEPort.createTransactionMultiCredit(wsPSE_P2P.createTransactionMultiCreditRequest request) {
            return base.Channel.createTransactionMultiCredit(request);
        }
        
        public wsPSE_P2P.PSETransactionResponse createTransactionMultiCredit(wsPSE_P2P.Authentication auth, wsPSE_P2P.PSETransactionMultiCreditRequest transaction) {
            wsPSE_P2P.createTransactionMultiCreditRequest inValue = new wsPSE_P2P.createTransactionMultiCreditRequest();
            inValue.auth = auth;
            inValue.transaction = transaction;
            wsPSE_P2P.createTransactionMultiCreditResponse retVal = ((wsPSE_P2P.PlacetoPay_PSEPort)(this)).createTransactionMultiCredit(inValue);
            return retVal.createTransactionMultiCreditResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsPSE_P2P.createTransactionMultiCreditResponse> wsPSE_P2P.PlacetoPay_PSEPort.createTransactionMultiCreditAsync(wsPSE_P2P.createTransactionMultiCreditRequest request) {
            return base.Channel.createTransactionMultiCreditAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsPSE_P2P.createTransactionMultiCreditResponse> createTransactionMultiCreditAsync(wsPSE_P2P.Authentication auth, wsPSE_P2P.PSETransactionMultiCreditRequest transaction) {
            wsPSE_P2P.createTransactionMultiCreditRequest inValue = new wsPSE_P2P.createTransactionMultiCreditRequest();
            inValue.auth = auth;
            inValue.transaction = transaction;
            return ((wsPSE_P2P.PlacetoPay_PSEPort)(this)).createTransactionMultiCreditAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        wsPSE_P2P.getTransactionInformationResponse wsPSE_P2P.PlacetoPay_PSEPort.getTransactionInformation(wsPSE_P2P.getTransactionInformationRequest request) {
            return base.Channel.getTransactionInformation(request);
        }
        
        public wsPSE_P2P.TransactionInformation getTransactionInformation(wsPSE_P2P.Authentication auth, int transactionID) {
            wsPSE_P2P.getTransactionInformationRequest inValue = new wsPSE_P2P.getTransactionInformationRequest();
            inValue.auth = auth;
            inValue.transactionID = transactionID;
            wsPSE_P2P.getTransactionInformationResponse retVal = ((wsPSE_P2P.PlacetoPay_PSEPort)(this)).getTransactionInformation(inValue);
            return retVal.getTransactionInformationResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<wsPSE_P2P.getTransactionInformationResponse> wsPSE_P2P.PlacetoPay_PSEPort.getTransactionInformationAsync(wsPSE_P2P.getTransactionInformationRequest request) {
            return base.Channel.getTransactionInformationAsync(request);
        }
        
        public System.Threading.Tasks.Task<wsPSE_P2P.getTransactionInformationResponse> getTransactionInformationAsync(wsPSE_P2P.Authentication auth, int transactionID) {
            wsPSE_P2P.getTransactionInformationRequest inValue = new wsPSE_P2P.getTransactionInformationRequest();
            inValue.auth = auth;
            inValue.transactionID = transactionID;
            return ((wsPSE_P2P.PlacetoPay_PSEPort)(this)).getTransactionInformationAsync(inValue);
        }
    }
}
