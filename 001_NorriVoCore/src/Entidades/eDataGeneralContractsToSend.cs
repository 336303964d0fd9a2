/*
 * Bundles a list of contract rows with one company-data object shared by all of them.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eDataGeneralContractsToSend
    {
        public List<eDataToFillContractReports> contractList { get; set; }
        public eCompanyDataToReport companyData { get; set; }
    }
}
