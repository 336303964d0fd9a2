using System;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace Solnotra.NorriVo.wsTUYA_P2P
{
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace = "https://api.placetopay.com/soap/tuya/", ConfigurationName = "wsTUYA_P2P.PlacetoPay_TuyaPort")]
    public interface PlacetoPay_TuyaPort
    {
        [OperationContractAttribute(Action = "https://api.placetopay.com/soap/tuya/#createTransaction", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        createTransactionResponse createTransaction(createTransactionRequest request);

        [OperationContractAttribute(Action = "https://api.placetopay.com/soap/tuya/#createTransaction", ReplyAction = "*")]
        System.Threading.Tasks.Task<createTransactionResponse> createTransactionAsync(createTransactionRequest request);

        [OperationContractAttribute(Action = "https://api.placetopay.com/soap/tuya/#getTransactionInformation", ReplyAction = "*")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        getTransactionInformationResponse getTransactionInformation(getTransactionInformationRequest request);

        [OperationContractAttribute(Action = "https://api.placetopay.com/soap/tuya/#getTransactionInformation", ReplyAction = "*")]
        System.Threading.Tasks.Task<getTransactionInformationResponse> getTransactionInformationAsync(getTransactionInformationRequest request);
    }
}
