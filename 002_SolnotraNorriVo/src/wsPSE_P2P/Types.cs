namespace Solnotra.NorriVo.wsPSE_P2P {

    // Types of the PlacetoPay PSE service reference that its contract and client use: the

    // request/response messages and the data types, with the members the site reads and writes.



    /// <summary>Login to the gateway: login, the SHA-1 tranKey of seed and key, and the seed.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.placetopay.com/soap/pse/")]
    public partial class Authentication {

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string login { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string tranKey { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string seed { get; set; }
    }

    /// <summary>State of a transaction as the gateway reports it.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.placetopay.com/soap/pse/")]
    public partial class TransactionInformation {

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string responseCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string responseReasonCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string responseReasonText { get; set; }
    }

    /// <summary>The transaction to create, as the gateway expects it.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.placetopay.com/soap/pse/")]
    public partial class PSETransactionRequest {
    }

    /// <summary>The gateway's answer to a created transaction.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.placetopay.com/soap/pse/")]
    public partial class PSETransactionResponse {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="createTransaction", WrapperNamespace="https://api.placetopay.com/soap/pse/", IsWrapped=true)]
    public partial class createTransactionRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.placetopay.com/soap/pse/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public wsPSE_P2P.Authentication auth;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.placetopay.com/soap/pse/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public wsPSE_P2P.PSETransactionRequest transaction;

        public createTransactionRequest() {
        }

        public createTransactionRequest(wsPSE_P2P.Authentication auth, wsPSE_P2P.PSETransactionRequest transaction) {
            this.auth = auth;
            this.transaction = transaction;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="createTransactionResponse", WrapperNamespace="https://api.placetopay.com/soap/pse/", IsWrapped=true)]
    public partial class createTransactionResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.placetopay.com/soap/pse/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public wsPSE_P2P.PSETransactionResponse createTransactionResult;

        public createTransactionResponse() {
        }

        public createTransactionResponse(wsPSE_P2P.PSETransactionResponse createTransactionResult) {
            this.createTransactionResult = createTransactionResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTransactionInformation", WrapperNamespace="https://api.placetopay.com/soap/pse/", IsWrapped=true)]
    public partial class getTransactionInformationRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.placetopay.com/soap/pse/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public wsPSE_P2P.Authentication auth;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.placetopay.com/soap/pse/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int transactionID;

        public getTransactionInformationRequest() {
        }

        public getTransactionInformationRequest(wsPSE_P2P.Authentication auth, int transactionID) {
            this.auth = auth;
            this.transactionID = transactionID;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTransactionInformationResponse", WrapperNamespace="https://api.placetopay.com/soap/pse/", IsWrapped=true)]
    public partial class getTransactionInformationResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.placetopay.com/soap/pse/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public wsPSE_P2P.TransactionInformation getTransactionInformationResult;

        public getTransactionInformationResponse() {
        }

        public getTransactionInformationResponse(wsPSE_P2P.TransactionInformation getTransactionInformationResult) {
            this.getTransactionInformationResult = getTransactionInformationResult;
        }
    }

    /// <summary>A transaction paid to several credit accounts.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.placetopay.com/soap/pse/")]
    public partial class PSETransactionMultiCreditRequest {
    }

    /// <summary>A bank of the PSE list.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.placetopay.com/soap/pse/")]
    public partial class Bank {

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string bankCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string bankName { get; set; }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getBankListResponse", WrapperNamespace="https://api.placetopay.com/soap/pse/", IsWrapped=true)]
    public partial class getBankListResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.placetopay.com/soap/pse/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public wsPSE_P2P.Bank[] getBankListResult;

        public getBankListResponse() {
        }

        public getBankListResponse(wsPSE_P2P.Bank[] getBankListResult) {
            this.getBankListResult = getBankListResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="createTransactionMultiCredit", WrapperNamespace="https://api.placetopay.com/soap/pse/", IsWrapped=true)]
    public partial class createTransactionMultiCreditRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.placetopay.com/soap/pse/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public wsPSE_P2P.Authentication auth;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.placetopay.com/soap/pse/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public wsPSE_P2P.PSETransactionMultiCreditRequest transaction;

        public createTransactionMultiCreditRequest() {
        }

        public createTransactionMultiCreditRequest(wsPSE_P2P.Authentication auth, wsPSE_P2P.PSETransactionMultiCreditRequest transaction) {
            this.auth = auth;
            this.transaction = transaction;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="createTransactionMultiCreditResponse", WrapperNamespace="https://api.placetopay.com/soap/pse/", IsWrapped=true)]
    public partial class createTransactionMultiCreditResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.placetopay.com/soap/pse/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public wsPSE_P2P.PSETransactionResponse createTransactionMultiCreditResult;

        public createTransactionMultiCreditResponse() {
        }

        public createTransactionMultiCreditResponse(wsPSE_P2P.PSETransactionResponse createTransactionMultiCreditResult) {
            this.createTransactionMultiCreditResult = createTransactionMultiCreditResult;
        }
    }
}
