/*
 * Company record with address, contact, technologicalSupplier* fields and tax settings, plus
 * listCity as a list of eGenericEntity items. Several ids are nullable, so the record can describe
 * a company with no department, city or supplier set.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eEnterprise
    {
        public string nit { get; set; }
        public string businessName { get; set; }
        public string name { get; set; }
        public string address { get; set; }
        /// <summary>
        /// departmentID, cityID, technologicalSupplierID and branchID are int?, so null means no
        /// value. taxAddId and taxDiscountId are plain ints and default to 0 instead.
        /// </summary>
        public int? departmentID { get; set; }
        public string departmentName { get; set; }
        public int? cityID { get; set; }
        public string cityName { get; set; }
        public string imageEnterprise { get; set; }
        public string nameImageEnterprise { get; set; }
        public string telephone1 { get; set; }
        public string telephone2 { get; set; }
        public string cellPhone { get; set; }
        public string fax { get; set; }
        public string representative { get; set; }
        public string email { get; set; }
        public string webPage { get; set; }
        public int? technologicalSupplierID { get; set; }
        public string technologicalSupplierName { get; set; }
        public string technologicalSupplierUser { get; set; }
        public string technologicalSupplierPassword { get; set; }
        public int cdgimnasio { get; set; }
        public int? branchID { get; set; }
        public List<eGenericEntity> listCity { get; set; }
        public int docCode { get; set; }
        public int taxAddId { get; set; }
        public string taxAddName { get; set; }
        public int taxDiscountId { get; set; }
        public string taxDiscountName { get; set; }
        /// <summary>
        /// IdEmpresa is a separate int from nit and cdgimnasio, and this class does not tie the
        /// three together.
        /// </summary>
        public int IdEmpresa { get; set; }
        /// <summary>
        /// Nullable bool, so null stays distinct from false.
        /// </summary>
        public bool? bitAsignacionManualDocumentosElectronicos { get; set; }
        public int regimenTributario { get; set; }
        public string strRegistroMercantil { get; set; }
    }
}
