namespace Solnotra.NorriVo.wsTUYA_P2P {

    // Types of the PlacetoPay Tuya service reference that its contract and client use: the

    // request/response messages and the data types, with the members the site reads and writes.



    /// <summary>Login to the gateway: login, the SHA-1 tranKey of seed and key, and the seed.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.placetopay.com/soap/tuya/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.placetopay.com/soap/tuya/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.placetopay.com/soap/tuya/")]
    public partial class TuyaTransactionRequest {
    }

    /// <summary>The gateway's answer to a created transaction.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.placetopay.com/soap/tuya/")]
    public partial class TuyaTransactionResponse {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="createTransaction", WrapperNamespace="https://api.placetopay.com/soap/tuya/", IsWrapped=true)]
    public partial class createTransactionRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.placetopay.com/soap/tuya/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public wsTUYA_P2P.Authentication auth;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.placetopay.com/soap/tuya/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public wsTUYA_P2P.TuyaTransactionRequest transaction;

        public createTransactionRequest() {
        }

        public createTransactionRequest(wsTUYA_P2P.Authentication auth, wsTUYA_P2P.TuyaTransactionRequest transaction) {
            this.auth = auth;
            this.transaction = transaction;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="createTransactionResponse", WrapperNamespace="https://api.placetopay.com/soap/tuya/", IsWrapped=true)]
    public partial class createTransactionResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.placetopay.com/soap/tuya/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public wsTUYA_P2P.TuyaTransactionResponse createTransactionResult;

        public createTransactionResponse() {
        }

        public createTransactionResponse(wsTUYA_P2P.TuyaTransactionResponse createTransactionResult) {
            this.createTransactionResult = createTransactionResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTransactionInformation", WrapperNamespace="https://api.placetopay.com/soap/tuya/", IsWrapped=true)]
    public partial class getTransactionInformationRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.placetopay.com/soap/tuya/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public wsTUYA_P2P.Authentication auth;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.placetopay.com/soap/tuya/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int transactionID;

        public getTransactionInformationRequest() {
        }

        public getTransactionInformationRequest(wsTUYA_P2P.Authentication auth, int transactionID) {
            this.auth = auth;
            this.transactionID = transactionID;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTransactionInformationResponse", WrapperNamespace="https://api.placetopay.com/soap/tuya/", IsWrapped=true)]
    public partial class getTransactionInformationResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.placetopay.com/soap/tuya/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public wsTUYA_P2P.TransactionInformation getTransactionInformationResult;

        public getTransactionInformationResponse() {
        }

        public getTransactionInformationResponse(wsTUYA_P2P.TransactionInformation getTransactionInformationResult) {
            this.getTransactionInformationResult = getTransactionInformationResult;
        }
    }
}
