namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Uploaded file record: fileSubscription holds the file as a string, along with name,
    /// cdgimnasio and both bankID and bankCode.
    /// </summary>
    public class eFileUploadSubscription
    {
        public int fileUploadSubscriptionID { get; set; }
        public string name { get; set; }
        public string fileSubscription { get; set; }
        public int cdgimnasio { get; set; }
        public int bankID { get; set; }
        public string bankCode { get; set; }
    }
}
