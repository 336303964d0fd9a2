/*
 * Root print object joining a header and the consultation body.
 */
namespace NorriVo.Core.Entidades
{
    public class ePrintClinicHistory
    {
        public ePrintHeader header { get; set; }
        public ePrintMaster  consultation { get; set; }
    }
}
