/*
 * Carries a QR code together with an identifi value and a cdgym number.
 */
namespace NorriVo.Core.Entidades
{
    public class eUpdateQR
    {
        public string qrCode { get; set; }
        public string identifi { get; set; }
        public int cdgym { get; set; }
    }

}
