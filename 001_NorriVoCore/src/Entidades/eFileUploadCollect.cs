namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Uploaded file record: fileCollect holds the file as a string, along with name, cdgimnasio
    /// and both bankID and bankCode.
    /// </summary>
    public class eFileUploadCollect
    {
        public int fileUploadCollectID { get; set; }
        public string name { get; set; }
        public string fileCollect { get; set; }
        public int cdgimnasio { get; set; }
        public int bankID { get; set; }
        public string bankCode { get; set; }
    }
}
