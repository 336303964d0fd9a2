namespace Solnotra.NorriVo.wsAIM_P2P {
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PlacetoPay_PlacetoPayPortClient : System.ServiceModel.ClientBase<PlacetoPay_PlacetoPayPort>, PlacetoPay_PlacetoPayPort {

        public PlacetoPay_PlacetoPayPortClient() {
        }
        
        public PlacetoPay_PlacetoPayPortClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PlacetoPay_PlacetoPayPortClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PlacetoPay_PlacetoPayPortClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PlacetoPay_PlacetoPayPortClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        tokenizeCardResponse PlacetoPay_PlacetoPayPort.tokenizeCard(tokenizeCardRequest request) {
            return base.Channel.tokenizeCard(request);
        }
        
        public TokenInfo tokenizeCard(Authentication auth, CardInfo cardInfo, Person owner) {
            tokenizeCardRequest inValue = new tokenizeCardRequest();
            inValue.auth = auth;
            inValue.cardInfo = cardInfo;
            inValue.owner = owner;
            tokenizeCardResponse retVal = ((PlacetoPay_PlacetoPayPort)(this)).tokenizeCard(inValue);
            return retVal.tokenizeCardResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<tokenizeCardResponse> PlacetoPay_PlacetoPayPort.tokenizeCardAsync(tokenizeCardRequest request) {
            return base.Channel.tokenizeCardAsync(request);
        }
        
        public System.Threading.Tasks.Task<tokenizeCardResponse> tokenizeCardAsync(Authentication auth, CardInfo cardInfo, Person owner) {
            tokenizeCardRequest inValue = new tokenizeCardRequest();
            inValue.auth = auth;
            inValue.cardInfo = cardInfo;
            inValue.owner = owner;
            return ((PlacetoPay_PlacetoPayPort)(this)).tokenizeCardAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        invalidateTokenResponse PlacetoPay_PlacetoPayPort.invalidateToken(invalidateTokenRequest request) {
            return base.Channel.invalidateToken(request);
        }
        
        public string invalidateToken(Authentication auth, string token) {
            invalidateTokenRequest inValue = new invalidateTokenRequest();
            inValue.auth = auth;
            inValue.token = token;
            invalidateTokenResponse retVal = ((PlacetoPay_PlacetoPayPort)(this)).invalidateToken(inValue);
            return retVal.invalidateTokenResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<invalidateTokenResponse> PlacetoPay_PlacetoPayPort.invalidateTokenAsync(invalidateTokenRequest request) {
            return base.Channel.invalidateTokenAsync(request);
        }
        
        public System.Threading.Tasks.Task<invalidateTokenResponse> invalidateTokenAsync(Authentication auth, string token) {
            invalidateTokenRequest inValue = new invalidateTokenRequest();
            inValue.auth = auth;
            inValue.token = token;
            return ((PlacetoPay_PlacetoPayPort)(this)).invalidateTokenAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        voidCardTransactionResponse PlacetoPay_PlacetoPayPort.voidCardTransaction(voidCardTransactionRequest request) {
            return base.Channel.voidCardTransaction(request);
        }
        
        public Transaction voidCardTransaction(Authentication auth, int transactionID) {
            voidCardTransactionRequest inValue = new voidCardTransactionRequest();
            inValue.auth = auth;
            inValue.transactionID = transactionID;
            voidCardTransactionResponse retVal = ((PlacetoPay_PlacetoPayPort)(this)).voidCardTransaction(inValue);
            return retVal.voidCardTransactionResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<voidCardTransactionResponse> PlacetoPay_PlacetoPayPort.voidCardTransactionAsync(voidCardTransactionRequest request) {
            return base.Channel.voidCardTransactionAsync(request);
        }
        
        public System.Threading.Tasks.Task<voidCardTransactionResponse> voidCardTransactionAsync(Authentication auth, int transactionID) {
            voidCardTransactionRequest inValue = new voidCardTransactionRequest();
            inValue.auth = auth;
            inValue.transactionID = transactionID;
            return ((PlacetoPay_PlacetoPayPort)(this)).voidCardTransactionAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        settleCardTransactionResponse PlacetoPay_PlacetoPayPort.settleCardTransaction(settleCardTransactionRequest request) {
            return base.Channel.settleCardTransaction(request);
        }
        
        public Transaction settleCardTransaction(Authentication auth, int transactionID) {
            settleCardTransactionRequest inValue = new settleCardTransactionRequest();
            inValue.auth = auth;
            inValue.transactionID = transactionID;
            settleCardTransactionResponse retVal = ((PlacetoPay_PlacetoPayPort)(this)).settleCardTransaction(inValue);
            return retVal.settleCardTransactionResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<settleCardTransactionResponse> PlacetoPay_PlacetoPayPort.settleCardTransactionAsync(settleCardTransactionRequest request) {
            return base.Channel.settleCardTransactionAsync(request);
        }
        
        public System.Threading.Tasks.Task<settleCardTransactionResponse> settleCardTransactionAsync(Authentication auth, int transactionID) {
            settleCardTransactionRequest inValue = new settleCardTransactionRequest();
            inValue.auth = auth;
            inValue.transactionID = transactionID;
            return ((PlacetoPay_PlacetoPayPort)(this)).settleCardTransactionAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        reverseCardTransactionResponse PlacetoPay_PlacetoPayPort.reverseCardTransaction(reverseCardTransactionRequest request) {
            return base.Channel.reverseCardTransaction(request);
        }
        
        public Transaction reverseCardTransaction(Authentication auth, int transactionID) {
            reverseCardTransactionRequest inValue = new reverseCardTransactionRequest();
            inValue.auth = auth;
            inValue.transactionID = transactionID;
            reverseCardTransactionResponse retVal = ((PlacetoPay_PlacetoPayPort)(this)).reverseCardTransaction(inValue);
            return retVal.reverseCardTransactionResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<reverseCardTransactionResponse> PlacetoPay_PlacetoPayPort.reverseCardTransactionAsync(reverseCardTransactionRequest request) {
            return base.Channel.reverseCardTransactionAsync(request);
        }
        
        public System.Threading.Tasks.Task<reverseCardTransactionResponse> reverseCardTransactionAsync(Authentication auth, int transactionID) {
            reverseCardTransactionRequest inValue = new reverseCardTransactionRequest();
            inValue.auth = auth;
            inValue.transactionID = transactionID;
            return ((PlacetoPay_PlacetoPayPort)(this)).reverseCardTransactionAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        updateTransactionInformationResponse PlacetoPay_PlacetoPayPort.updateTransactionInformation(updateTransactionInformationRequest request) {
            return base.Channel.updateTransactionInformation(request);
        }
        
        public bool updateTransactionInformation(Authentication auth, int transactionID, UpdateInfo info) {
            updateTransactionInformationRequest inValue = new updateTransactionInformationRequest();
            inValue.auth = auth;
            inValue.transactionID = transactionID;
            inValue.info = info;
            updateTransactionInformationResponse retVal = ((PlacetoPay_PlacetoPayPort)(this)).updateTransactionInformation(inValue);
            return retVal.updateTransactionInformationResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<updateTransactionInformationResponse> PlacetoPay_PlacetoPayPort.updateTransactionInformationAsync(updateTransactionInformationRequest request) {
            return base.Channel.updateTransactionInformationAsync(request);
        }
        
        public System.Threading.Tasks.Task<updateTransactionInformationResponse> updateTransactionInformationAsync(Authentication auth, int transactionID, UpdateInfo info) {
            updateTransactionInformationRequest inValue = new updateTransactionInformationRequest();
            inValue.auth = auth;
            inValue.transactionID = transactionID;
            inValue.info = info;
            return ((PlacetoPay_PlacetoPayPort)(this)).updateTransactionInformationAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        updateTransactionInformationBySessionIDResponse PlacetoPay_PlacetoPayPort.updateTransactionInformationBySessionID(updateTransactionInformationBySessionIDRequest request) {
            return base.Channel.updateTransactionInformationBySessionID(request);
        }
        
        public bool updateTransactionInformationBySessionID(Authentication auth, string sessionID, UpdateInfo info) {
            updateTransactionInformationBySessionIDRequest inValue = new updateTransactionInformationBySessionIDRequest();
            inValue.auth = auth;
            inValue.sessionID = sessionID;
            inValue.info = info;
            updateTransactionInformationBySessionIDResponse retVal = ((PlacetoPay_PlacetoPayPort)(this)).updateTransactionInformationBySessionID(inValue);
            return retVal.updateTransactionInformationBySessionIDResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<updateTransactionInformationBySessionIDResponse> PlacetoPay_PlacetoPayPort.updateTransactionInformationBySessionIDAsync(updateTransactionInformationBySessionIDRequest request) {
            return base.Channel.updateTransactionInformationBySessionIDAsync(request);
        }
        
        public System.Threading.Tasks.Task<updateTransactionInformationBySessionIDResponse> updateTransactionInformationBySessionIDAsync(Authentication auth, string sessionID, UpdateInfo info) {
            updateTransactionInformationBySessionIDRequest inValue = new updateTransactionInformationBySessionIDRequest();
            inValue.auth = auth;
            inValue.sessionID = sessionID;
            inValue.info = info;
            return ((PlacetoPay_PlacetoPayPort)(this)).updateTransactionInformationBySessionIDAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        getTransactionInformationResponse PlacetoPay_PlacetoPayPort.getTransactionInformation(getTransactionInformationRequest request) {
            return base.Channel.getTransactionInformation(request);
        }
        
        public Transaction getTransactionInformation(Authentication auth, int transactionID) {
            getTransactionInformationRequest inValue = new getTransactionInformationRequest();
            inValue.auth = auth;
            inValue.transactionID = transactionID;
            getTransactionInformationResponse retVal = ((PlacetoPay_PlacetoPayPort)(this)).getTransactionInformation(inValue);
            return retVal.getTransactionInformationResult;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getTransactionInformationResponse> PlacetoPay_PlacetoPayPort.getTransactionInformationAsync(getTransactionInformationRequest request) {
            return base.Channel.getTransactionInformationAsync(request);
        }
        
        public System.Threading.Tasks.Task<getTransactionInformationResponse> getTransactionInformationAsync(Authentication auth, int transactionID) {
            getTransactionInformationRequest inValue = new getTransactionInformationRequest();
            inValue.auth = auth;
            inValue.transactionID = transactionID;
            return ((PlacetoPay_PlacetoPayPort)(this)).getTransactionInformationAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        getTransactionInformationBySessionIDResponse PlacetoPay_PlacetoPayPort.getTransactionInformationBySessionID(getTransactionInformationBySessionIDRequest request) {
            return base.Channel.getTransactionInformationBySessionID(request);
        }
        
        public Transaction getTransactionInformationBySessionID(Authentication auth, string sessionID) {
            getTransactionInformationBySessionIDRequest inValue = new getTransactionInformationBySessionIDRequest();
            inValue.auth = auth;
            inValue.sessionID = sessionID;
            getTransactionInformationBySessionIDResponse retVal = ((PlacetoPay_PlacetoPayPort)(this)).getTransactionInformationBySessionID(inValue);
            return retVal.getTransactionInformationBySessionIDResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getTransactionInformationBySessionIDResponse> PlacetoPay_PlacetoPayPort.getTransactionInformationBySessionIDAsync(getTransactionInformationBySessionIDRequest request) {
            return base.Channel.getTransactionInformationBySessionIDAsync(request);
        }
        
        public System.Threading.Tasks.Task<getTransactionInformationBySessionIDResponse> getTransactionInformationBySessionIDAsync(Authentication auth, string sessionID) {
            getTransactionInformationBySessionIDRequest inValue = new getTransactionInformationBySessionIDRequest();
            inValue.auth = auth;
            inValue.sessionID = sessionID;
            return ((PlacetoPay_PlacetoPayPort)(this)).getTransactionInformationBySessionIDAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        queryTransactionResponse PlacetoPay_PlacetoPayPort.queryTransaction(queryTransactionRequest request) {
            return base.Channel.queryTransaction(request);
        }
        
        public Transaction[] queryTransaction(Authentication auth, QueryRequest request) {
            queryTransactionRequest inValue = new queryTransactionRequest();
            inValue.auth = auth;
            inValue.request = request;
            queryTransactionResponse retVal = ((PlacetoPay_PlacetoPayPort)(this)).queryTransaction(inValue);
            return retVal.queryTransactionResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<queryTransactionResponse> PlacetoPay_PlacetoPayPort.queryTransactionAsync(queryTransactionRequest request) {
            return base.Channel.queryTransactionAsync(request);
        }
        
        public System.Threading.Tasks.Task<queryTransactionResponse> queryTransactionAsync(Authentication auth, QueryRequest request) {
            queryTransactionRequest inValue = new queryTransactionRequest();
            inValue.auth = auth;
            inValue.request = request;
            return ((PlacetoPay_PlacetoPayPort)(this)).queryTransactionAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        cancelRecurringBillingByRefenceResponse PlacetoPay_PlacetoPayPort.cancelRecurringBillingByRefence(cancelRecurringBillingByRefenceRequest request) {
            return base.Channel.cancelRecurringBillingByRefence(request);
        }
        
        public string cancelRecurringBillingByRefence(Authentication auth, string reference, string currency, double totalAmount) {
            cancelRecurringBillingByRefenceRequest inValue = new cancelRecurringBillingByRefenceRequest();
            inValue.auth = auth;
            inValue.reference = reference;
            inValue.currency = currency;
            inValue.totalAmount = totalAmount;
            cancelRecurringBillingByRefenceResponse retVal = ((PlacetoPay_PlacetoPayPort)(this)).cancelRecurringBillingByRefence(inValue);
            return retVal.cancelRecurringBillingByRefenceResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<cancelRecurringBillingByRefenceResponse> PlacetoPay_PlacetoPayPort.cancelRecurringBillingByRefenceAsync(cancelRecurringBillingByRefenceRequest request) {
            return base.Channel.cancelRecurringBillingByRefenceAsync(request);
        }
        
        public System.Threading.Tasks.Task<cancelRecurringBillingByRefenceResponse> cancelRecurringBillingByRefenceAsync(Authentication auth, string reference, string currency, double totalAmount) {
            cancelRecurringBillingByRefenceRequest inValue = new cancelRecurringBillingByRefenceRequest();
            inValue.auth = auth;
            inValue.reference = reference;
            inValue.currency = currency;
            inValue.totalAmount = totalAmount;
            return ((PlacetoPay_PlacetoPayPort)(this)).cancelRecurringBillingByRefenceAsync(inValue);
        }
    }
}
