namespace Solnotra.NorriVo.wsTUYA_P2P {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PlacetoPay_TuyaPortClient : System.ServiceModel.ClientBase<PlacetoPay_TuyaPort>, PlacetoPay_TuyaPort {
        public PlacetoPay_TuyaPortClient() {
        }
        
        public PlacetoPay_TuyaPortClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PlacetoPay_TuyaPortClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PlacetoPay_TuyaPortClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PlacetoPay_TuyaPortClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        createTransactionResponse PlacetoPay_TuyaPort.createTransaction(createTransactionRequest request) {
            return base.Channel.createTransaction(request);
        }
        
        public TuyaTransactionResponse createTransaction(Authentication auth, TuyaTransactionRequest transaction) {
            createTransactionRequest inValue = new createTransactionRequest();
            inValue.auth = auth;
            inValue.transaction = transaction;
            createTransactionResponse retVal = ((PlacetoPay_TuyaPort)(this)).createTransaction(inValue);
            return retVal.createTransactionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<createTransactionResponse> PlacetoPay_TuyaPort.createTransactionAsync(createTransactionRequest request) {
            return base.Channel.createTransactionAsync(request);
        }
        
        public System.Threading.Tasks.Task<createTransactionResponse> createTransactionAsync(Authentication auth, TuyaTransactionRequest transaction) {
            createTransactionRequest inValue = new createTransactionRequest();
            inValue.auth = auth;
            inValue.transaction = transaction;
            return ((PlacetoPay_TuyaPort)(this)).createTransactionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getTransactionInformationResponse PlacetoPay_TuyaPort.getTransactionInformation(getTransactionInformationRequest request) {
            return base.Channel.getTransactionInformation(request);
        }
        
        public TransactionInformation getTransactionInformation(Authentication auth, int transactionID) {
            getTransactionInformationRequest inValue = new getTransactionInformationRequest();
            inValue.auth = auth;
            inValue.transactionID = transactionID;
            getTransactionInformationResponse retVal = ((PlacetoPay_TuyaPort)(this)).getTransactionInformation(inValue);
            return retVal.getTransactionInformationResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getTransactionInformationResponse> PlacetoPay_TuyaPort.getTransactionInformationAsync(getTransactionInformationRequest request) {
            return base.Channel.getTransactionInformationAsync(request);
        }
        
        public System.Threading.Tasks.Task<getTransactionInformationResponse> getTransactionInformationAsync(Authentication auth, int transactionID) {
            getTransactionInformationRequest inValue = new getTransactionInformationRequest();
            inValue.auth = auth;
            inValue.transactionID = transactionID;
            return ((PlacetoPay_TuyaPort)(this)).getTransactionInformationAsync(inValue);
        }
    }
}
