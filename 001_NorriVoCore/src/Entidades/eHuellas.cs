/*
 * Holds an identification string plus one value in both string and byte array form.
 */
namespace NorriVo.Core.Entidades
{
    public class eHuellas
    {
        public string identification { get; set; }
        public string byteHuella { get; set; }
        public byte[] Huellabyte { get; set; }
    }
}
