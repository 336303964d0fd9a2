/*
 * Groups two eGenericEntity lists, diagnosticType and diagnostic, in one object. Both stay null
 * until assigned.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eDiagnosticMaster
    {
        public List<eGenericEntity> diagnosticType { get; set; }
        public List<eGenericEntity> diagnostic { get; set; }
    }
}
