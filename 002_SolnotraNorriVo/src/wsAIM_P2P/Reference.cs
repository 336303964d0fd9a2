#pragma warning disable 1591

namespace Solnotra.NorriVo.wsAIM_P2P {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0")]
    public partial class Authentication {
        
        private Auth loginField;
        
        /// <remarks/>
        public Auth login {
            get {
                return this.loginField;
            }
            set {
                this.loginField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0")]
    public partial class Auth {
        
        private string loginField;
        
        private byte[] tranKeyField;
        
        private string nonceField;
        
        private System.DateTime seedField;
        
        /// <remarks/>
        public string login {
            get {
                return this.loginField;
            }
            set {
                this.loginField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] tranKey {
            get {
                return this.tranKeyField;
            }
            set {
                this.tranKeyField = value;
            }
        }
        
        /// <remarks/>
        public string nonce {
            get {
                return this.nonceField;
            }
            set {
                this.nonceField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime seed {
            get {
                return this.seedField;
            }
            set {
                this.seedField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0")]
    public partial class CardInfo {
        
        private string numberField;
        
        private short expirationMonthField;
        
        private short expirationYearField;
        
        /// <remarks/>
        public string number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        /// <remarks/>
        public short expirationMonth {
            get {
                return this.expirationMonthField;
            }
            set {
                this.expirationMonthField = value;
            }
        }
        
        /// <remarks/>
        public short expirationYear {
            get {
                return this.expirationYearField;
            }
            set {
                this.expirationYearField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0")]
    public partial class Person {
        
        private string documentField;
        
        private string documentTypeField;
        
        private string firstNameField;
        
        private string lastNameField;
        
        private string companyField;
        
        private string emailField;
        
        private string addressField;
        
        private string cityField;
        
        private string provinceField;
        
        private string countryField;
        
        private string phoneField;
        
        private string mobileField;
        
        /// <remarks/>
        public string document {
            get {
                return this.documentField;
            }
            set {
                this.documentField = value;
            }
        }
        
        /// <remarks/>
        public string documentType {
            get {
                return this.documentTypeField;
            }
            set {
                this.documentTypeField = value;
            }
        }
        
        /// <remarks/>
        public string firstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        /// <remarks/>
        public string lastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        /// <remarks/>
        public string company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }
        
        /// <remarks/>
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        /// <remarks/>
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        /// <remarks/>
        public string province {
            get {
                return this.provinceField;
            }
            set {
                this.provinceField = value;
            }
        }
        
        /// <remarks/>
        public string country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        /// <remarks/>
        public string phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
        
        /// <remarks/>
        public string mobile {
            get {
                return this.mobileField;
            }
            set {
                this.mobileField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0")]
    public partial class TokenInfo {
        
        private string tokenField;
        
        private Person ownerField;
        
        private int reqIDField;
        
        private string statusField;
        
        private Error errorField;
        
        private string returnCodeField;
        
        private string messageField;
        
        private string dateField;
        
        private long transactionIDField;
        
        private string receiptField;
        
        private string authorizationField;
        
        private string amountField;
        
        /// <remarks/>
        public string token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
            }
        }
        
        /// <remarks/>
        public Person owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
            }
        }
        
        /// <remarks/>
        public int reqID {
            get {
                return this.reqIDField;
            }
            set {
                this.reqIDField = value;
            }
        }
        
        /// <remarks/>
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public Error error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        /// <remarks/>
        public string returnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
            }
        }
        
        /// <remarks/>
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        public string date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        /// <remarks/>
        public long transactionID {
            get {
                return this.transactionIDField;
            }
            set {
                this.transactionIDField = value;
            }
        }
        
        /// <remarks/>
        public string receipt {
            get {
                return this.receiptField;
            }
            set {
                this.receiptField = value;
            }
        }
        
        /// <remarks/>
        public string authorization {
            get {
                return this.authorizationField;
            }
            set {
                this.authorizationField = value;
            }
        }
        
        /// <remarks/>
        public string amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0")]
    public partial class Error {
        
        private string codeField;
        
        private string messageField;
        
        /// <remarks/>
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0")]
    public partial class Transaction {
        
        private int reqIDField;
        
        private string statusField;
        
        private Error errorField;
        
        private string returnCodeField;
        
        private string messageField;
        
        private string dateField;
        
        private long transactionIDField;
        
        private string receiptField;
        
        private string authorizationField;
        
        private string amountField;
        
        /// <remarks/>
        public int reqID {
            get {
                return this.reqIDField;
            }
            set {
                this.reqIDField = value;
            }
        }
        
        /// <remarks/>
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public Error error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        /// <remarks/>
        public string returnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
            }
        }
        
        /// <remarks/>
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        public string date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        /// <remarks/>
        public long transactionID {
            get {
                return this.transactionIDField;
            }
            set {
                this.transactionIDField = value;
            }
        }
        
        /// <remarks/>
        public string receipt {
            get {
                return this.receiptField;
            }
            set {
                this.receiptField = value;
            }
        }
        
        /// <remarks/>
        public string authorization {
            get {
                return this.authorizationField;
            }
            set {
                this.authorizationField = value;
            }
        }
        
        /// <remarks/>
        public string amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0")]
    public partial class UpdateInfo {
        
        private int statusField;
        
        private short adjustCodeField;
        
        private bool adjustCodeFieldSpecified;
        
        private bool paidByField;
        
        private bool franchiseField;
        
        private double adjustAmountField;
        
        /// <remarks/>
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public short adjustCode {
            get {
                return this.adjustCodeField;
            }
            set {
                this.adjustCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adjustCodeSpecified {
            get {
                return this.adjustCodeFieldSpecified;
            }
            set {
                this.adjustCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool paidBy {
            get {
                return this.paidByField;
            }
            set {
                this.paidByField = value;
            }
        }
        
        /// <remarks/>
        public bool franchise {
            get {
                return this.franchiseField;
            }
            set {
                this.franchiseField = value;
            }
        }
        
        /// <remarks/>
        public double adjustAmount {
            get {
                return this.adjustAmountField;
            }
            set {
                this.adjustAmountField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0")]
    public partial class QueryRequest {
        
        private System.DateTime beginDateField;
        
        private System.DateTime endDateField;
        
        private int beginRecordField;
        
        private int pageSizeField;
        
        private int filterOptionsField;
        
        private short filterTransactionTypeField;
        
        private int filterStatusField;
        
        private bool filterStatusFieldSpecified;
        
        private Person filterOwnerField;
        
        private string filterCurrencyField;
        
        private string filterProductRefField;
        
        private string filterProductItemRefField;
        
        private string filterReqIDField;
        
        private string filterLoginGateFromField;
        
        private double filterAmountFromField;
        
        private bool filterAmountFromFieldSpecified;
        
        private double filterAmountToField;
        
        private bool filterAmountToFieldSpecified;
        
        /// <remarks/>
        public System.DateTime beginDate {
            get {
                return this.beginDateField;
            }
            set {
                this.beginDateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime endDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
            }
        }
        
        /// <remarks/>
        public int beginRecord {
            get {
                return this.beginRecordField;
            }
            set {
                this.beginRecordField = value;
            }
        }
        
        /// <remarks/>
        public int pageSize {
            get {
                return this.pageSizeField;
            }
            set {
                this.pageSizeField = value;
            }
        }
        
        /// <remarks/>
        public int filterOptions {
            get {
                return this.filterOptionsField;
            }
            set {
                this.filterOptionsField = value;
            }
        }
        
        /// <remarks/>
        public short filterTransactionType {
            get {
                return this.filterTransactionTypeField;
            }
            set {
                this.filterTransactionTypeField = value;
            }
        }
        
        /// <remarks/>
        public int filterStatus {
            get {
                return this.filterStatusField;
            }
            set {
                this.filterStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool filterStatusSpecified {
            get {
                return this.filterStatusFieldSpecified;
            }
            set {
                this.filterStatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public Person filterOwner {
            get {
                return this.filterOwnerField;
            }
            set {
                this.filterOwnerField = value;
            }
        }
        
        /// <remarks/>
        public string filterCurrency {
            get {
                return this.filterCurrencyField;
            }
            set {
                this.filterCurrencyField = value;
            }
        }
        
        /// <remarks/>
        public string filterProductRef {
            get {
                return this.filterProductRefField;
            }
            set {
                this.filterProductRefField = value;
            }
        }
        
        /// <remarks/>
        public string filterProductItemRef {
            get {
                return this.filterProductItemRefField;
            }
            set {
                this.filterProductItemRefField = value;
            }
        }
        
        /// <remarks/>
        public string filterReqID {
            get {
                return this.filterReqIDField;
            }
            set {
                this.filterReqIDField = value;
            }
        }
        
        /// <remarks/>
        public string filterLoginGateFrom {
            get {
                return this.filterLoginGateFromField;
            }
            set {
                this.filterLoginGateFromField = value;
            }
        }
        
        /// <remarks/>
        public double filterAmountFrom {
            get {
                return this.filterAmountFromField;
            }
            set {
                this.filterAmountFromField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool filterAmountFromSpecified {
            get {
                return this.filterAmountFromFieldSpecified;
            }
            set {
                this.filterAmountFromFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double filterAmountTo {
            get {
                return this.filterAmountToField;
            }
            set {
                this.filterAmountToField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool filterAmountToSpecified {
            get {
                return this.filterAmountToFieldSpecified;
            }
            set {
                this.filterAmountToFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("tokenizeCardRequest", Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0", IsNullable=false)]
    public partial class tokenizeCardRequest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Authentication auth;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CardInfo cardInfo;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Person owner;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0")]
    public partial class tokenizeCardResponse {
        
        private TokenInfo tokenizeCardResultField;
        
        /// <remarks/>
        public TokenInfo tokenizeCardResult {
            get {
                return this.tokenizeCardResultField;
            }
            set {
                this.tokenizeCardResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("invalidateTokenRequest", Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0", IsNullable=false)]
    public partial class invalidateTokenRequest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Authentication auth;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string token;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0")]
    public partial class invalidateTokenResponse {
        
        private string invalidateTokenResultField;
        
        /// <remarks/>
        public string invalidateTokenResult {
            get {
                return this.invalidateTokenResultField;
            }
            set {
                this.invalidateTokenResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("voidCardTransactionRequest", Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0", IsNullable=false)]
    public partial class voidCardTransactionRequest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Authentication auth;
        
        /// <remarks/>
        public int transactionID;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0")]
    public partial class voidCardTransactionResponse {
        
        private Transaction voidCardTransactionResultField;
        
        /// <remarks/>
        public Transaction voidCardTransactionResult {
            get {
                return this.voidCardTransactionResultField;
            }
            set {
                this.voidCardTransactionResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("settleCardTransactionRequest", Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0", IsNullable=false)]
    public partial class settleCardTransactionRequest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Authentication auth;
        
        /// <remarks/>
        public int transactionID;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0")]
    public partial class settleCardTransactionResponse {
        
        private Transaction settleCardTransactionResultField;
        
        /// <remarks/>
        public Transaction settleCardTransactionResult {
            get {
                return this.settleCardTransactionResultField;
            }
            set {
                this.settleCardTransactionResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("reverseCardTransactionRequest", Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0", IsNullable=false)]
    public partial class reverseCardTransactionRequest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Authentication auth;
        
        /// <remarks/>
        public int transactionID;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0")]
    public partial class reverseCardTransactionResponse {
        
        private Transaction reverseCardTransactionResultField;
        
        /// <remarks/>
        public Transaction reverseCardTransactionResult {
            get {
                return this.reverseCardTransactionResultField;
            }
            set {
                this.reverseCardTransactionResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("updateTransactionInformationRequest", Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0", IsNullable=false)]
    public partial class updateTransactionInformationRequest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Authentication auth;
        
        /// <remarks/>
        public int transactionID;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public UpdateInfo info;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0")]
    public partial class updateTransactionInformationResponse {
        
        private bool updateTransactionInformationResultField;
        
        /// <remarks/>
        public bool updateTransactionInformationResult {
            get {
                return this.updateTransactionInformationResultField;
            }
            set {
                this.updateTransactionInformationResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("updateTransactionInformationBySessionIDRequest", Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0", IsNullable=false)]
    public partial class updateTransactionInformationBySessionIDRequest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Authentication auth;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sessionID;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public UpdateInfo info;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0")]
    public partial class updateTransactionInformationBySessionIDResponse {
        
        private bool updateTransactionInformationBySessionIDResultField;
        
        /// <remarks/>
        public bool updateTransactionInformationBySessionIDResult {
            get {
                return this.updateTransactionInformationBySessionIDResultField;
            }
            set {
                this.updateTransactionInformationBySessionIDResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("getTransactionInformationRequest", Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0", IsNullable=false)]
    public partial class getTransactionInformationRequest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Authentication auth;
        
        /// <remarks/>
        public int transactionID;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0")]
    public partial class getTransactionInformationResponse {
        
        private Transaction getTransactionInformationResultField;
        
        /// <remarks/>
        public Transaction getTransactionInformationResult {
            get {
                return this.getTransactionInformationResultField;
            }
            set {
                this.getTransactionInformationResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("getTransactionInformationBySessionIDRequest", Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0", IsNullable=false)]
    public partial class getTransactionInformationBySessionIDRequest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Authentication auth;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sessionID;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0")]
    public partial class getTransactionInformationBySessionIDResponse {
        
        private Transaction getTransactionInformationBySessionIDResultField;
        
        /// <remarks/>
        public Transaction getTransactionInformationBySessionIDResult {
            get {
                return this.getTransactionInformationBySessionIDResultField;
            }
            set {
                this.getTransactionInformationBySessionIDResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("queryTransactionRequest", Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0", IsNullable=false)]
    public partial class queryTransactionRequest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Authentication auth;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public QueryRequest request;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0")]
    public partial class queryTransactionResponse {
        
        private Transaction[] queryTransactionResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Transaction[] queryTransactionResult {
            get {
                return this.queryTransactionResultField;
            }
            set {
                this.queryTransactionResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("cancelRecurringBillingByRefenceRequest", Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0", IsNullable=false)]
    public partial class cancelRecurringBillingByRefenceRequest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Authentication auth;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string reference;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string currency;
        
        /// <remarks/>
        public double totalAmount;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://p2p.aimmy.placetopay.com/soapaimmy/v1.0")]
    public partial class cancelRecurringBillingByRefenceResponse {
        
        private string cancelRecurringBillingByRefenceResultField;
        
        /// <remarks/>
        public string cancelRecurringBillingByRefenceResult {
            get {
                return this.cancelRecurringBillingByRefenceResultField;
            }
            set {
                this.cancelRecurringBillingByRefenceResultField = value;
            }
        }
    }
}

#pragma warning restore 1591
