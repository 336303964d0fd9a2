namespace Solnotra.NorriVo.wsPSE_P2P {
    using System;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://api.placetopay.com/soap/pse/", ConfigurationName="wsPSE_P2P.PlacetoPay_PSEPort")]
    public interface PlacetoPay_PSEPort {
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/pse/#getBankList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getBankListResponse getBankList(getBankListRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/pse/#getBankList", ReplyAction="*")]
        System.Threading.Tasks.Task<getBankListResponse> getBankListAsync(getBankListRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/pse/#createTransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        createTransactionResponse createTransaction(createTransactionRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/pse/#createTransaction", ReplyAction="*")]
        System.Threading.Tasks.Task<createTransactionResponse> createTransactionAsync(createTransactionRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/pse/#createTransactionMultiCredit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        createTransactionMultiCreditResponse createTransactionMultiCredit(createTransactionMultiCreditRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/pse/#createTransactionMultiCredit", ReplyAction="*")]
        System.Threading.Tasks.Task<createTransactionMultiCreditResponse> createTransactionMultiCreditAsync(createTransactionMultiCreditRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/pse/#getTransactionInformation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getTransactionInformationResponse getTransactionInformation(getTransactionInformationRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/pse/#getTransactionInformation", ReplyAction="*")]
        System.Threading.Tasks.Task<getTransactionInformationResponse> getTransactionInformationAsync(getTransactionInformationRequest request);
    }
}
