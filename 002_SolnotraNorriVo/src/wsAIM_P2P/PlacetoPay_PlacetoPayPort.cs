namespace Solnotra.NorriVo.wsAIM_P2P {
    using System;
    


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://api.placetopay.com/soap/PlacetoPay/", ConfigurationName="wsAIM_P2P.PlacetoPay_PlacetoPayPort")]
    public interface PlacetoPay_PlacetoPayPort {
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#tokenizeCard", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        tokenizeCardResponse tokenizeCard(tokenizeCardRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#tokenizeCard", ReplyAction="*")]
        System.Threading.Tasks.Task<tokenizeCardResponse> tokenizeCardAsync(tokenizeCardRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#invalidateToken", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        invalidateTokenResponse invalidateToken(invalidateTokenRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#invalidateToken", ReplyAction="*")]
        System.Threading.Tasks.Task<invalidateTokenResponse> invalidateTokenAsync(invalidateTokenRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#voidCardTransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        voidCardTransactionResponse voidCardTransaction(voidCardTransactionRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#voidCardTransaction", ReplyAction="*")]
        System.Threading.Tasks.Task<voidCardTransactionResponse> voidCardTransactionAsync(voidCardTransactionRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#settleCardTransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        settleCardTransactionResponse settleCardTransaction(settleCardTransactionRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#settleCardTransaction", ReplyAction="*")]
        System.Threading.Tasks.Task<settleCardTransactionResponse> settleCardTransactionAsync(settleCardTransactionRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#reverseCardTransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        reverseCardTransactionResponse reverseCardTransaction(reverseCardTransactionRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#reverseCardTransaction", ReplyAction="*")]
        System.Threading.Tasks.Task<reverseCardTransactionResponse> reverseCardTransactionAsync(reverseCardTransactionRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#updateTransactionInformation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        updateTransactionInformationResponse updateTransactionInformation(updateTransactionInformationRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#updateTransactionInformation", ReplyAction="*")]
        System.Threading.Tasks.Task<updateTransactionInformationResponse> updateTransactionInformationAsync(updateTransactionInformationRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#updateTransactionInformationBySessionID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        updateTransactionInformationBySessionIDResponse updateTransactionInformationBySessionID(updateTransactionInformationBySessionIDRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#updateTransactionInformationBySessionID", ReplyAction="*")]
        System.Threading.Tasks.Task<updateTransactionInformationBySessionIDResponse> updateTransactionInformationBySessionIDAsync(updateTransactionInformationBySessionIDRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#getTransactionInformation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getTransactionInformationResponse getTransactionInformation(getTransactionInformationRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#getTransactionInformation", ReplyAction="*")]
        System.Threading.Tasks.Task<getTransactionInformationResponse> getTransactionInformationAsync(getTransactionInformationRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#getTransactionInformationBySessionID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getTransactionInformationBySessionIDResponse getTransactionInformationBySessionID(getTransactionInformationBySessionIDRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#getTransactionInformationBySessionID", ReplyAction="*")]
        System.Threading.Tasks.Task<getTransactionInformationBySessionIDResponse> getTransactionInformationBySessionIDAsync(getTransactionInformationBySessionIDRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#queryTransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        queryTransactionResponse queryTransaction(queryTransactionRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#queryTransaction", ReplyAction="*")]
        System.Threading.Tasks.Task<queryTransactionResponse> queryTransactionAsync(queryTransactionRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#cancelRecurringBillingByRefence", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        cancelRecurringBillingByRefenceResponse cancelRecurringBillingByRefence(cancelRecurringBillingByRefenceRequest request);
        
        // CODEGEN: Se está generando un contrato de mensaje, ya que el nombre de un elemento del mensaje login de la solicitud no es wrapper
        [System.ServiceModel.OperationContractAttribute(Action="https://api.placetopay.com/soap/PlacetoPay/#cancelRecurringBillingByRefence", ReplyAction="*")]
        System.Threading.Tasks.Task<cancelRecurringBillingByRefenceResponse> cancelRecurringBillingByRefenceAsync(cancelRecurringBillingByRefenceRequest request);

    }
}
