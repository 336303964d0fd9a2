/*
 * Reports one row of an uploaded file: the client and account holder ids and names, the account
 * number, a response text, and the row number as an int.
 */
namespace NorriVo.Core.Entidades
{
    public class eResponseUploadFile
    {
        public string  clientID { get; set; }
        public string clientName { get; set; }
        public string holderID { get; set; }
        public string holderName { get; set; }
        public string accountNumber { get; set; }
        public string response { get; set; }
        public int row { get; set; }
    }
}
