/*
 * One diagnosis attached to a consultation, with its type and primary flag.
 */
namespace NorriVo.Core.Entidades
{
    public class eDiagnostic
    {
        public int diagnosticID { get; set; }
        public int diagnosticTypeID { get; set; }
        public bool isPrimal { get; set; }
    }
}
