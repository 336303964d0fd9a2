/*
 * Backs a credit-note page whose script calls its static web methods. Each method reads the
 * employee session object, throws "DeadSession" when it is absent, and turns DataTables from
 * CreditNotesBLL and other business classes into small DTO lists. Lookups list notes, load an
 * invoice's lines with the amounts already credited, load one note for display or printing, and
 * report configuration flags. LastCreditNoteNumber formats the next number through
 * DatosEstablecimiento, which also stores the establishment and invoice-book parts in session.
 * SaveCreditNote copies those stored parts into the note, so the number lookup must run first.
 * Another path turns pending notes into electronic-document JSON after reconciling rounding gaps.
 */
using Microsoft.Reporting.WebForms;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.Empleado.Modulo.ContificoBLL;
using Solnotra.NorriVo.Empleado.Modulo.EntidadesFacturaDescargarContifico;
using Solnotra.NorriVo.wsMelleTia;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class CreditNotes : System.Web.UI.Page
    {
        /// <summary>
        /// Currency symbol for the markup. A new page instance is built for every request, so this
        /// is "$" on each request until Page_Load replaces it.
        /// </summary>
        public string simboloMoneda = "$";
        /// <summary>
        /// Invoice-book part of the formatted number. It is kept in session so that it survives
        /// between separate web-method requests. DatosEstablecimiento writes it and SaveCreditNote
        /// copies it into the saved note.
        /// </summary>
        private static string InvoiceNumber
        {
            // The null-coalescing fallback makes an unset entry read as the text "0" instead of
            // failing on ToString.
            get { return (HttpContext.Current.Session["InvoiceNumber"] ?? 0).ToString(); }
            set { HttpContext.Current.Session["InvoiceNumber"] = value; }
        }
        /// <summary>
        /// Establishment part of the formatted number, stored, read and defaulted to "0" exactly
        /// like InvoiceNumber.
        /// </summary>
        private static string EstablishmentInvoiceNumber
        {
            get { return (HttpContext.Current.Session["EstablishmentInvoiceNumber"] ?? 0).ToString(); }
            set { HttpContext.Current.Session["EstablishmentInvoiceNumber"] = value; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];
            if (!IsPostBack)
            {
                // Only the first GET takes the session's currency symbol. Postbacks rebuild the
                // page, so on those requests the field keeps its "$" initializer.
                if (objSession != null) this.simboloMoneda = objSession.strSimboloMoneda;
            }
        }

        /// <summary>
        /// Returns the list for a named dropdown. Only "Concept" is recognised, and any other name
        /// yields null, so callers must handle a null list.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {

            try
            {

                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                // Without a session object there is no gym or branch to scope queries by. The call
                // therefore fails with the message "DeadSession" before any data access; the other
                // web methods repeat this check.
                if (objSession == null) throw new Exception("DeadSession");

                switch (ddlName)
                {
                    case "Concept": return GetlistConcept();
                    default: return null;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Devuelve la lista de conceptos
        /// </summary>
        /// <returns></returns>
        public static List<DropDownInfoEntityString> GetlistConcept()
        {
            Funciones functions;
            List<DropDownInfoEntityString> temp;
            CreditNotesBLL objReglaPlanBLL;
            List<DropDownInfoEntityString> ordertemp;
            List<DropDownInfoEntityString> result;
            try
            {
                functions = new Funciones();
                temp = new List<DropDownInfoEntityString>();
                objReglaPlanBLL = new CreditNotesBLL();
                temp = objReglaPlanBLL.GetDropDownListConceptInfo();
                // Sorts ascending by Description in memory, so the order the business layer
                // returns does not matter. An empty list stays empty, while a null list from the
                // business layer makes the LINQ query throw.
                ordertemp = (from o in temp orderby o.Description select o).ToList();
                result = ordertemp;
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }

        /// <summary>
        /// Search entry point. The gym and branch come from the session rather than from the
        /// caller. The date, note-number, invoice and identification filters pass unchanged to
        /// GetCreditNotesModule, and the result is null when nothing matches.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<CreditNotesFilter> GetCreditNotesFilter(string fechadesde,
                                                        string fechahasta, int CreditNoteNumber, int numerofactura, string identificacion)
        {

            try
            {

                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (objSession == null) throw new Exception("DeadSession");

                return GetCreditNotesListFilter(objSession.cdgimnasio, objSession.IdSucursal, fechadesde, fechahasta, CreditNoteNumber, numerofactura, identificacion);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Looks up the invoice header for an invoice number and DianID within the session's gym
        /// and branch. It yields null when no invoice matches.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<CreditNotesAndInvoice> GetCreditNotesFilterDetailByInvoice(int Invoice, int DianID)
        {

            try
            {

                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (objSession == null) throw new Exception("DeadSession");

                return GetCreditNotesListFilterDetailByInvoice(objSession.cdgimnasio, objSession.IdSucursal, Invoice, DianID);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Devuelve una lista con los datos de la NC y diana
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="sucursal"></param>
        /// <param name="numerofactura"></param>
        /// <param name="DianID"></param>
        /// <returns></returns>
        private static List<CreditNotesAndInvoice> GetCreditNotesListFilterDetailByInvoice(int cdgimnasio, int sucursal, int numerofactura, int DianID)
        {

            try
            {

                List<CreditNotesAndInvoice> lstCreditNotes = new List<CreditNotesAndInvoice>();

                CreditNotesBLL objCreditNotes = new CreditNotesBLL();

                DataTable dtCreditNotes = new DataTable();
                dtCreditNotes = objCreditNotes.GetInvoicesByIDs(cdgimnasio, sucursal, numerofactura, DianID);

                // Only the first row is mapped, so the result holds at most one entry even if the
                // query returns several. No rows returns null rather than an empty list.
                if (dtCreditNotes.Rows.Count > 0)
                {

                    CreditNotesAndInvoice objCreditNotesFiltro = new CreditNotesAndInvoice();
                    objCreditNotesFiltro.Client = dtCreditNotes.Rows[0]["CLIENTE"].ToString();
                    objCreditNotesFiltro.Invoice = dtCreditNotes.Rows[0]["NUMERO_FACTURA"].ToString();
                    objCreditNotesFiltro.IDClient = dtCreditNotes.Rows[0]["DOCUMENTO"].ToString();
                    objCreditNotesFiltro.DianID = dtCreditNotes.Rows[0]["DIAN"].ToString();
                    objCreditNotesFiltro.CodPlan = dtCreditNotes.Rows[0]["COD_PLAN"].ToString();

                    lstCreditNotes.Add(objCreditNotesFiltro);

                }
                else
                {
                    return null;
                }

                return lstCreditNotes;

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Devuelve la lista de notas de credito filtradas
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="sucursal"></param>
        /// <param name="fechadesde"></param>
        /// <param name="fechahasta"></param>
        /// <returns></returns>
        private static List<CreditNotesFilter> GetCreditNotesListFilter(int cdgimnasio, int sucursal,
                                                          string fechadesde, string fechahasta, int CreditNoteNumber, int numerofactura, string identificacion)
        {

            try
            {

                List<CreditNotesFilter> lstCreditNotes = new List<CreditNotesFilter>();

                CreditNotesBLL objCreditNotes = new CreditNotesBLL();

                DataTable dtCreditNotes = new DataTable();
                dtCreditNotes = objCreditNotes.GetCreditNotesModule(cdgimnasio, sucursal, fechadesde, fechahasta, CreditNoteNumber, numerofactura, identificacion);

                // No matches returns null, not an empty list, the same as the other header lookups
                // on this page.
                if (dtCreditNotes.Rows.Count > 0)
                {
                    // The configuration is read once per call, outside the loop, because the
                    // numbering flag applies to every row of the gym.
                    var objGymConfiguration = new ConfiguracionBll(cdgimnasio);
                    tblConfiguracion objConfiguration = new tblConfiguracion();
                    objConfiguration = objGymConfiguration.GetConfiguration(cdgimnasio);

                    for (int i = 0; i < dtCreditNotes.Rows.Count; i++)
                    {
                        CreditNotesFilter objCreditNotesFiltro = new CreditNotesFilter();
                        var invoice = dtCreditNotes.Rows[i]["InvoiceNumber"].ToString();
                        var establishment = dtCreditNotes.Rows[i]["EstablishmentInvoiceNumber"].ToString();
                        objCreditNotesFiltro.CreditNoteNumber = dtCreditNotes.Rows[i]["NumeroNotaCredito"].ToString();
                        // Holds the bare note number, and it keeps that value even when
                        // CreditNoteNumber is replaced below by the formatted form.
                        objCreditNotesFiltro.intCreditNoteNumber = dtCreditNotes.Rows[i]["NumeroNotaCredito"].ToString();
                        objCreditNotesFiltro.CreditNoteID = dtCreditNotes.Rows[i]["CreditNoteID"].ToString();

                        if (objConfiguration != null)
                        {
                            // A null bitInvoiceNumberForEcuador counts as false, which leaves the
                            // bare number in place.
                            if (Convert.ToBoolean(objConfiguration.bitInvoiceNumberForEcuador ?? false))
                            {
                                // Rows with no invoice-book value keep the bare number. Otherwise
                                // each part is zero-padded: establishment "1", book "2" and note
                                // 45 become "001-002-000000045". PadLeft never truncates, so a
                                // longer part is kept whole.
                                if (invoice != "")
                                {
                                    objCreditNotesFiltro.CreditNoteNumber = establishment.PadLeft(3, '0')+"-"+ invoice.PadLeft(3, '0') + "-" + dtCreditNotes.Rows[i]["NumeroNotaCredito"].ToString().PadLeft(9, '0');
                                }
                            }
                        }

                        // These Spanish column names must match the query's aliases, ignoring
                        // letter case. A missing column throws ArgumentException and aborts the
                        // whole list.
                        objCreditNotesFiltro.Identification = dtCreditNotes.Rows[i]["Documento"].ToString();
                        objCreditNotesFiltro.Client = dtCreditNotes.Rows[i]["Nombre_Cliente"].ToString();
                        objCreditNotesFiltro.Invoice = dtCreditNotes.Rows[i]["Factura"].ToString();
                        objCreditNotesFiltro.Branch = dtCreditNotes.Rows[i]["Sucursal de la factura"].ToString();
                        objCreditNotesFiltro.Date = dtCreditNotes.Rows[i]["Fecha de elaboración"].ToString();
                        objCreditNotesFiltro.DateSinhoras = dtCreditNotes.Rows[i]["Fecha de elaboración sin horas"].ToString();
                        objCreditNotesFiltro.Total = dtCreditNotes.Rows[i]["Valor total"].ToString();

                        lstCreditNotes.Add(objCreditNotesFiltro);

                    }

                }
                else
                {
                    return null;
                }

                return lstCreditNotes;

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Asks the wsMelleTia SOAP service for the permission rows of an identification and maps
        /// them to PermissionDetail. The call passes the session's cdgimnasio_MSW, not cdgimnasio.
        /// An empty table gives null.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<PermissionDetail> GetPermissionByIdemtification(string id)
        {
            try
            {

                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (objSession == null) throw new Exception("DeadSession");


                List<PermissionDetail> lstCreditNotes = new List<PermissionDetail>();

                wsMelleTiaSoapClient objCreditNotes = new wsMelleTiaSoapClient();

                DataTable dtCreditNotes = new DataTable();
                dtCreditNotes = objCreditNotes.ConsultarPermisos(0, "ListarPorIdentification", id.ToString(), objSession.cdgimnasio_MSW);

                if (dtCreditNotes.Rows.Count > 0)
                {

                    foreach (DataRow rowTmp in dtCreditNotes.Rows)
                    {
                        PermissionDetail objPermissionDetailFiltro = new PermissionDetail();

                        // Columns are read by position, so the service must return them in the
                        // order detail id, role id, permission id, active flag. Convert.ToInt32
                        // throws on empty or non-numeric text. Convert.ToBoolean accepts only
                        // "True" or "False" in any letter case.
                        objPermissionDetailFiltro.idPermissionDetail = Convert.ToInt32((rowTmp[0]).ToString());
                        objPermissionDetailFiltro.idRoll = Convert.ToInt32((rowTmp[1]).ToString());
                        objPermissionDetailFiltro.idPermission = Convert.ToInt32((rowTmp[2]).ToString());
                        objPermissionDetailFiltro.activo = Convert.ToBoolean((rowTmp[3]).ToString());

                        lstCreditNotes.Add(objPermissionDetailFiltro);
                    }


                }
                else
                {
                    return null;
                }

                return lstCreditNotes;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns the logged-in user's identification from the session.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string GetUserIdFromSession()
        {
            try
            {

                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (objSession == null) throw new Exception("DeadSession");

                return objSession.IdentificacionUsuario;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Obtiene la identificacion del comercial de la session
        /// </summary>
        /// <returns></returns>
        [System.Web.Services.WebMethod]
        public static string Comercialid()
        {
            try
            {

                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (objSession == null) throw new Exception("DeadSession");

                // Returns the same session field as GetUserIdFromSession, exposed under a second
                // name.
                return objSession.IdentificacionUsuario;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Returns the next credit-note number for the session's gym and branch, formatted when the
        /// numbering flag is on. When a row exists, calling it also refreshes the session parts
        /// that SaveCreditNote later reads.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string LastCreditNoteNumber()
        {
            try
            {

                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (objSession == null) throw new Exception("DeadSession");

                return GetLastCreditNumber(objSession.cdgimnasio, objSession.IdSucursal);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Loads an invoice's lines with credited amounts for a branch the caller chooses.
        /// LoadDetailInvoiceWithCreditNotes uses the session's branch instead and maps two more
        /// fields.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DataInvoiceDetail> LoadDetailInvoice(string fact, string iddian, int idsucursal)
        {
            try
            {

                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (objSession == null) throw new Exception("DeadSession");

                return listDataInvoiceDetail(objSession.cdgimnasio, fact, iddian, idsucursal);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private static List<DataInvoiceDetail> listDataInvoiceDetail(int GYMID, string InvoiceID, string DianID, int BranchID)
        {


            try
            {

                // Convert.ToInt32 on these strings turns null into 0 and throws FormatException on
                // non-numeric text such as an empty string, before any query runs.
                int factura = Convert.ToInt32(InvoiceID);
                int dian = Convert.ToInt32(DianID);

                List<DataInvoiceDetail> DetailInvoice = new List<DataInvoiceDetail>();

                CreditNotesBLL objInvoice = new CreditNotesBLL();
                DataTable DetailInvoiceTable = new DataTable();
                DetailInvoiceTable = objInvoice.GetInvoiceDetailWithCnotes(GYMID, BranchID, factura, dian);

                // Unlike the header lookups, no rows yields an empty list, not null.
                if (DetailInvoiceTable.Rows.Count > 0)
                {

                    for (int i = 0; i < DetailInvoiceTable.Rows.Count; i++)
                    {
                        DataInvoiceDetail objInvoiceDetail = new DataInvoiceDetail();
                        objInvoiceDetail.Id = DetailInvoiceTable.Rows[i]["Código"].ToString();
                        objInvoiceDetail.ApplyCnote = DetailInvoiceTable.Rows[i]["Aplicar NC"].ToString();
                        // The column is named "Isproduct" here and "isProduct" in
                        // listdataInvoiceDetail. DataTable column lookup by name falls back to a
                        // case-insensitive match, so both names resolve to the same column.
                        objInvoiceDetail.Isproduct = DetailInvoiceTable.Rows[i]["Isproduct"].ToString();
                        objInvoiceDetail.Detail = DetailInvoiceTable.Rows[i]["Producto"].ToString();
                        objInvoiceDetail.Value = DetailInvoiceTable.Rows[i]["Valor Venta"].ToString();
                        objInvoiceDetail.ValueCnote = DetailInvoiceTable.Rows[i]["Valor Nota Crédito"].ToString();
                        objInvoiceDetail.IVA = DetailInvoiceTable.Rows[i]["IVA"].ToString();

                        DetailInvoice.Add(objInvoiceDetail);
                    }
                }

                return DetailInvoice;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Reads the last credit-note value for the gym and branch. It trims the first cell of the
        /// first row and hands it to DatosEstablecimiento for formatting.
        /// </summary>
        private static string GetLastCreditNumber(int GYMID, int BranchID)
        {

            try
            {

                CreditNotesBLL objCredit = new CreditNotesBLL();
                DataTable objCreditTable = new DataTable();
                objCreditTable = objCredit.GetLastNumberOfCreditNote(GYMID, BranchID);

                if (objCreditTable.Rows.Count > 0)
                {                    
                    // DatosEstablecimiento runs only when a row exists, so on this path that is
                    // the only place where the session's numbering parts are refreshed.
                    return DatosEstablecimiento(objCreditTable.Rows[0][0].ToString().Trim());

                }

                // With no rows, the bare "1" is returned without formatting, and the session's
                // establishment and book values stay as they were.
                return "1";
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Returns invoice lines for the session's branch. Each line includes the amount already
        /// subtracted by earlier notes and the family-member name.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DataInvoiceDetail> LoadDetailInvoiceWithCreditNotes(string fact, string iddian)
        {
            try
            {

                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (objSession == null) throw new Exception("DeadSession");

                return listdataInvoiceDetail(objSession.cdgimnasio, fact, iddian, objSession.IdSucursal);
            }
            catch (Exception e)
            {
                throw e;
            }

        }
        /// <summary>
        /// Loads one saved credit note, header and lines, within the session's gym. fact is the
        /// invoice and cnote is the note number.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DataInvoice> LoadSpecificCreditNote(int fact, int cnote)
        {
            try
            {

                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (objSession == null) throw new Exception("DeadSession");

                return listdataLoadSpecificCreditNote(objSession.cdgimnasio, fact, cnote);
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Builds a single DataInvoice from the note header and attaches its lines from a second
        /// query. It returns null when the header query has no rows; the line query runs only when
        /// the header exists.
        /// </summary>
        private static List<DataInvoice> listdataLoadSpecificCreditNote(int cdgimnasio, int fact, int cnote)
        {
            try
            {

                List<DataInvoice> DetailInvoice = new List<DataInvoice>();

                CreditNotesBLL objInvoice = new CreditNotesBLL();
                DataTable ListDataInvoicenCNote = new DataTable();
                ListDataInvoicenCNote = objInvoice.LoadSpecificCreditNote(cdgimnasio, fact, cnote);

                DataInvoice objInvoiceDetail = new DataInvoice();

                if (ListDataInvoicenCNote.Rows.Count > 0)
                {
                    objInvoiceDetail.ClientID = ListDataInvoicenCNote.Rows[0]["ClientID"].ToString();
                    objInvoiceDetail.InvoiceID = fact.ToString();
                    objInvoiceDetail.ConceptCreditNoteID = Convert.ToInt32(ListDataInvoicenCNote.Rows[0]["ConceptCreditNoteID"].ToString());
                    objInvoiceDetail.CreditNoteValue = Convert.ToDouble(ListDataInvoicenCNote.Rows[0]["CreditNoteValue"]);
                    objInvoiceDetail.CreditNoteValueIVA = Convert.ToDouble(ListDataInvoicenCNote.Rows[0]["CreditNoteValueIVA"]);
                    objInvoiceDetail.CreditNoteTotalValue = Convert.ToDouble(ListDataInvoicenCNote.Rows[0]["CreditNoteTotalValue"]);
                    objInvoiceDetail.strComment = ListDataInvoicenCNote.Rows[0]["Comment"].ToString();
                    objInvoiceDetail.CreationDate = Convert.ToDateTime(ListDataInvoicenCNote.Rows[0]["CreationDate"]);
                    objInvoiceDetail.strName = ListDataInvoicenCNote.Rows[0]["ClientName"].ToString();


                    // Starts as the bare note number. It is replaced below by the padded
                    // establishment-book-number form when the numbering flag is on and the row has
                    // an invoice-book value.
                    objInvoiceDetail.CreditNoteID = cnote.ToString();
                    objInvoiceDetail.DianID = Convert.ToInt32(ListDataInvoicenCNote.Rows[0]["DianID"].ToString());
                    // Builds year-month-day without zero padding, so a month or day below ten
                    // appears as a single digit.
                    objInvoiceDetail.strCreationDate = Convert.ToString(objInvoiceDetail.CreationDate.Year + "-" + objInvoiceDetail.CreationDate.Month + "-" + objInvoiceDetail.CreationDate.Day);
                    // True for any value other than null, empty or "False". A DBNull column
                    // converts to empty text and so reads as false, while "True" or "1" read as
                    // true.
                    objInvoiceDetail.bitDocumentoElectronicoNC = ListDataInvoicenCNote.Rows[0]["bitDocumentoElectronicoNC"] != null && ListDataInvoicenCNote.Rows[0]["bitDocumentoElectronicoNC"].ToString() != "" &&
                        ListDataInvoicenCNote.Rows[0]["bitDocumentoElectronicoNC"].ToString() != "False" ? true : false;

                    var objEnterpriseConfigurationBLL = new ConfiguracionBll(cdgimnasio);
                    tblConfiguracion objEnterpriseConfiguration = new tblConfiguracion();
                    var invoice = ListDataInvoicenCNote.Rows[0]["InvoiceNumber"].ToString();
                    var establishment = ListDataInvoicenCNote.Rows[0]["EstablishmentInvoiceNumber"].ToString();
                    var CreditNoteNumber = cnote.ToString();
                    objEnterpriseConfiguration = objEnterpriseConfigurationBLL.GetConfiguration(cdgimnasio);
                    if (objEnterpriseConfiguration != null)
                    {
                        if (Convert.ToBoolean(objEnterpriseConfiguration.bitInvoiceNumberForEcuador ?? false))
                        {
                            if (invoice != "")
                            {
                                objInvoiceDetail.CreditNoteID = establishment.PadLeft(3, '0') + "-" + invoice.PadLeft(3, '0') + "-" + CreditNoteNumber.PadLeft(9, '0');
                            }
                        }
                    }


                    DataTable ListDataInvoicenCNoteD = new DataTable();
                    // Detail rows are queried with the same gym, invoice and note keys as the
                    // header. An empty result leaves CreditNoteDetail as an empty list, not null.
                    ListDataInvoicenCNoteD = objInvoice.LoadSpecificCreditNoteDetail(cdgimnasio, fact, cnote);

                    var objListDataInvoicenCNoteD = new List<DataInvoiceDetail>();

                    for (int i = 0; i < ListDataInvoicenCNoteD.Rows.Count; i++)
                    {
                        DataInvoiceDetail objListDataInvoicenCNoteDTmp = new DataInvoiceDetail();
                        // Lines of a saved note are always marked "0" in ApplyCnote, whatever the
                        // stored data holds.
                        objListDataInvoicenCNoteDTmp.ApplyCnote = "0";
                        objListDataInvoicenCNoteDTmp.Id = ListDataInvoicenCNoteD.Rows[i]["ProductID"].ToString();
                        objListDataInvoicenCNoteDTmp.ProducName = ListDataInvoicenCNoteD.Rows[i]["ProducName"].ToString();
                        objListDataInvoicenCNoteDTmp.Isproduct = ListDataInvoicenCNoteD.Rows[i]["isProduct"].ToString();
                        objListDataInvoicenCNoteDTmp.ValueCnote = ListDataInvoicenCNoteD.Rows[i]["CreditNoteValue"].ToString();
                        objListDataInvoicenCNoteDTmp.IVA = ListDataInvoicenCNoteD.Rows[i]["CreditNoteValueIVA"].ToString();
                        objListDataInvoicenCNoteD.Add(objListDataInvoicenCNoteDTmp);
                    }


                    objInvoiceDetail.CreditNoteDetail = objListDataInvoicenCNoteD;

                    DetailInvoice.Add(objInvoiceDetail);

                }
                else
                {
                    return null;
                }

                return DetailInvoice;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Runs the same query as listDataInvoiceDetail but also maps Valor Restado and
        /// NombreFamiliar. The two method names differ only in letter case and are separate
        /// methods.
        /// </summary>
        private static List<DataInvoiceDetail> listdataInvoiceDetail(int cdgimnasio, string fact, string iddian, int idsucursal)
        {
            try
            {

                int factura = Convert.ToInt32(fact);
                int dian = Convert.ToInt32(iddian);

                List<DataInvoiceDetail> DetailInvoice = new List<DataInvoiceDetail>();

                CreditNotesBLL objInvoice = new CreditNotesBLL();
                DataTable DetailInvoiceTable = new DataTable();
                DetailInvoiceTable = objInvoice.GetInvoiceDetailWithCnotes(cdgimnasio, idsucursal, factura, dian);

                if (DetailInvoiceTable.Rows.Count > 0)
                {

                    for (int i = 0; i < DetailInvoiceTable.Rows.Count; i++)
                    {
                        DataInvoiceDetail objInvoiceDetail = new DataInvoiceDetail();
                        objInvoiceDetail.ApplyCnote = DetailInvoiceTable.Rows[i]["Aplicar NC"].ToString();
                        objInvoiceDetail.Id = DetailInvoiceTable.Rows[i]["Código"].ToString();
                        objInvoiceDetail.Isproduct = DetailInvoiceTable.Rows[i]["isProduct"].ToString();
                        objInvoiceDetail.Detail = DetailInvoiceTable.Rows[i]["Producto"].ToString();
                        objInvoiceDetail.Value = DetailInvoiceTable.Rows[i]["Valor Venta"].ToString();
                        objInvoiceDetail.ValueCnote = DetailInvoiceTable.Rows[i]["Valor Nota Crédito"].ToString();
                        objInvoiceDetail.IVA = DetailInvoiceTable.Rows[i]["IVA"].ToString();
                        // Amount that earlier credit notes already took off this line, taken as
                        // text from the query.
                        objInvoiceDetail.subtractedValue = DetailInvoiceTable.Rows[i]["Valor Restado"].ToString();
                        objInvoiceDetail.NombreFamiliar = DetailInvoiceTable.Rows[i]["NombreFamiliar"].ToString();

                        DetailInvoice.Add(objInvoiceDetail);
                    }
                }

                return DetailInvoice;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Saves the note and returns a message for the page. Gym, branch and creating user come
        /// from the session, and so do the invoice-book and establishment parts that
        /// DatosEstablecimiento stored; these override whatever the caller sent. After the save,
        /// the invoice's plan-user record decides the message: one technological supplier ID yields
        /// a "SeFactura" instruction, and every other case yields text about rule-type side
        /// effects.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string SaveCreditNote(DataCreditNote conf)
        {



            ObjSession objSession = new ObjSession();
            var message = string.Empty;
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            var objCreditNotesBLL = new CreditNotesBLL();

            if (objSession == null) throw new Exception("DeadSession");

            conf.GYMID = objSession.cdgimnasio;
            conf.BranchID = objSession.IdSucursal;
            conf.CreationUser = objSession.IdentificacionUsuario;
            // Both values read "0" when DatosEstablecimiento has not stored them earlier in this
            // session.
            conf.InvoiceNumber = InvoiceNumber;
            conf.EstablishmentInvoiceNumber = EstablishmentInvoiceNumber;
            DataSet dsCreditsNote = new DataSet();
            dsCreditsNote = objCreditNotesBLL.DsSaveCreditNote(conf);
            string messagew = "";
            var objGympPlansUser4 = new gim_planes_usuario();
            PlanesUsuarioBll objPlanesUsuarioBllTmp = new PlanesUsuarioBll(objSession.cdgimnasio);
            // The plan-user record is looked up after the save by gym, invoice, DianID and client.
            // This is the invoice's own record, not the enterprise setting that
            // GetTecnologicalSupplier reads.
            objGympPlansUser4 = objPlanesUsuarioBllTmp.getFacturaCedulaNumeroResolucion(objSession.cdgimnasio, Convert.ToInt32(conf.InvoiceID), conf.DianID, conf.ClientID);
            if (objGympPlansUser4 != null && objGympPlansUser4.TechnologicalSupplierID != null && objGympPlansUser4.TechnologicalSupplierID == 5)
            {
                TechnologicalSupplierBll objTechnologicalSupplierBll = new TechnologicalSupplierBll(objGympPlansUser4.cdgimnasio);
                TechnologicalSupplier objTechnologicalSupplier = new TechnologicalSupplier();
                objTechnologicalSupplier = objTechnologicalSupplierBll.getTechnologicalSupplier((int)objGympPlansUser4.TechnologicalSupplierID);
                // A missing supplier record leaves the URL empty rather than failing.
                var url = objTechnologicalSupplier == null ? "" : objTechnologicalSupplier.UrlApi;
                if (dsCreditsNote != null && dsCreditsNote.Tables.Count > 0)
                {
                    // Every table is visited and messagew is overwritten each time, so only the
                    // last table decides. If that table has a NumeroNotaCredito column, the result
                    // is "SeFactura,<number>,<url>", for example "SeFactura,45," when the URL is
                    // empty. Otherwise the result is empty text.
                    for (int i = 0; i < dsCreditsNote.Tables.Count; i++)
                    {
                        if (dsCreditsNote.Tables[i].Columns.Contains("NumeroNotaCredito"))
                        {
                            // Rows[0] requires that table to have at least one row; a table with
                            // the column but no rows throws IndexOutOfRangeException.
                            messagew = "SeFactura," + dsCreditsNote.Tables[i].Rows[0]["NumeroNotaCredito"].ToString() + "," + url;
                        }
                        else
                        {
                            messagew = "";
                        }
                    }


                }
                else
                {
                    messagew = "";
                }

                return messagew;

            }
            else
            {
                // When the invoice does not have that supplier, only the first table of the result
                // is examined.
                if (dsCreditsNote != null && dsCreditsNote.Tables.Count > 0)
                {

                    if (dsCreditsNote.Tables[0].Rows.Count > 0)
                    {
                        // A NumeroNotaCredito column in the first table means no rule side effects
                        // are reported, so the message stays empty.
                        if (dsCreditsNote.Tables[0].Columns != null && dsCreditsNote.Tables[0].Columns.Contains("NumeroNotaCredito"))
                        {

                            messagew = "";

                        }
                        else
                        {

                            DataTable dtregla = new DataTable();
                            // The first row's tipodeRegla picks one of four rule types, compared
                            // case-insensitively through ToUpper. An unknown type leaves the
                            // message empty, and a table without that column throws
                            // ArgumentException.
                            if (dsCreditsNote.Tables[0].Rows[0]["tipodeRegla"].ToString().ToUpper() == "Plan Compartido".ToUpper())
                            {
                                dtregla = dsCreditsNote.Tables[0];
                                // The RowFilter is set on the table's own DefaultView, so the
                                // filter stays on that DataTable after this method has read it.
                                dtregla.DefaultView.RowFilter = "tipodeRegla = 'Plan Compartido'";
                                if (dtregla != null && dtregla.DefaultView.Count > 0)
                                {
                                    string codigo = "";
                                    string factura = "";
                                    // Joins every filtered plusu_numero_fact into a comma list,
                                    // while factura ends up holding the IDFactura of the last
                                    // filtered row. For example, rows (10, 7) and (11, 7) give
                                    // codigo "10,11" and factura "7", and the plural wording is
                                    // chosen because the count is 2.
                                    for (int i = 0; i < dtregla.DefaultView.Count; i++)
                                    {

                                        if (codigo == "")
                                        {
                                            codigo = dtregla.DefaultView[i]["plusu_numero_fact"].ToString();
                                        }
                                        else
                                        {
                                            codigo = codigo + "," + dtregla.DefaultView[i]["plusu_numero_fact"].ToString();
                                        }

                                        factura = dtregla.DefaultView[i]["IDFactura"].ToString();
                                    }
                                    // Singular or plural wording depends only on how many rows
                                    // matched the filter.
                                    if (dtregla.DefaultView.Count > 1)
                                    {
                                        messagew = "Se ha anulado la factura #" + factura + " y se han inactivado las cortesías: " + codigo;
                                    }
                                    else
                                    {
                                        messagew = "Se ha anulado la factura #" + factura + " y se ha inactivado la Cortesía: " + codigo;

                                    }
                                }
                            }
                            else if (dsCreditsNote.Tables[0].Rows[0]["tipodeRegla"].ToString().ToUpper() == "Bolsa de dinero".ToUpper())
                            {
                                // Accumulates exactly like the shared-plan branch. Only the filter
                                // value and the wording differ: here subscribers are inactivated.
                                dtregla = dsCreditsNote.Tables[0];
                                dtregla.DefaultView.RowFilter = "tipodeRegla = 'Bolsa de dinero'";
                                if (dtregla != null && dtregla.DefaultView.Count > 0)
                                {
                                    string codigo = "";
                                    string factura = "";
                                    for (int i = 0; i < dtregla.DefaultView.Count; i++)
                                    {

                                        if (codigo == "")
                                        {
                                            codigo = dtregla.DefaultView[i]["plusu_numero_fact"].ToString();
                                        }
                                        else
                                        {
                                            codigo = codigo + "," + dtregla.DefaultView[i]["plusu_numero_fact"].ToString();
                                        }

                                        factura = dtregla.DefaultView[i]["IDFactura"].ToString();
                                    }

                                    if (dtregla.DefaultView.Count > 1)
                                    {
                                        messagew = "Se ha anulado la factura #" + factura + " y se han inactivado los Abonados: " + codigo;
                                    }
                                    else
                                    {
                                        messagew = "Se ha anulado la factura #" + factura + " y se ha inactivado el Abonado: " + codigo;

                                    }
                                }
                            }
                            else if (dsCreditsNote.Tables[0].Rows[0]["tipodeRegla"].ToString().ToUpper() == "Empresas cliente".ToUpper())
                            {
                                // Accumulates the same way as the branches above, but the wording
                                // says the subscribers are marked pending to be invoiced rather
                                // than inactivated.
                                dtregla = dsCreditsNote.Tables[0];
                                dtregla.DefaultView.RowFilter = "tipodeRegla = 'Empresas cliente'";
                                if (dtregla != null && dtregla.DefaultView.Count > 0)
                                {
                                    string codigo = "";
                                    string factura = "";
                                    for (int i = 0; i < dtregla.DefaultView.Count; i++)
                                    {

                                        if (codigo == "")
                                        {
                                            codigo = dtregla.DefaultView[i]["plusu_numero_fact"].ToString();
                                        }
                                        else
                                        {
                                            codigo = codigo + "," + dtregla.DefaultView[i]["plusu_numero_fact"].ToString();
                                        }

                                        factura = dtregla.DefaultView[i]["IDFactura"].ToString();
                                    }
                                    if (dtregla.DefaultView.Count > 1)
                                    {
                                        messagew = "Se ha anulado la factura #" + factura + " y se han marcado como pendientes por facturar a los abonados : " + codigo;
                                    }
                                    else
                                    {
                                        messagew = "Se ha anulado la factura #" + factura + " y se ha marcado como pendiente por facturar al Abonado : " + codigo;

                                    }
                                }
                            }
                            else if (dsCreditsNote.Tables[0].Rows[0]["tipodeRegla"].ToString().ToUpper() == "Plan Grupo Familiar".ToUpper())
                            {
                                // Accumulates the same way as the branches above, and Plan Grupo
                                // Familiar reuses the courtesy wording of the shared-plan branch.
                                dtregla = dsCreditsNote.Tables[0];
                                dtregla.DefaultView.RowFilter = "tipodeRegla = 'Plan Grupo Familiar'";
                                if (dtregla != null && dtregla.DefaultView.Count > 0)
                                {
                                    string codigo = "";
                                    string factura = "";
                                    for (int i = 0; i < dtregla.DefaultView.Count; i++)
                                    {

                                        if (codigo == "")
                                        {
                                            codigo = dtregla.DefaultView[i]["plusu_numero_fact"].ToString();
                                        }
                                        else
                                        {
                                            codigo = codigo + "," + dtregla.DefaultView[i]["plusu_numero_fact"].ToString();
                                        }

                                        factura = dtregla.DefaultView[i]["IDFactura"].ToString();
                                    }
                                    if (dtregla.DefaultView.Count > 1)
                                    {
                                        messagew = "Se ha anulado la factura #" + factura + " y se han inactivado las cortesías: " + codigo;
                                    }
                                    else
                                    {
                                        messagew = "Se ha anulado la factura #" + factura + " y se han inactivado la cortesía: " + codigo;

                                    }
                                }
                            }

                        }
                    }

                }


                // Empty when the save returned no tables or no rows, or when the first table
                // signals no side effects.
                return messagew;

            }

        }
        /// <summary>
        /// Lists a client's invoices for the session's gym and branch. It passes getFacturas a
        /// DataCreditNote that carries only the client, gym and branch.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DataInvoiceClient> getInvoices(string cc)
        {
            ObjSession objSession = new ObjSession();
            var message = string.Empty;
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            var objCreditNotesBLL = new CreditNotesBLL();
            if (objSession == null) throw new Exception("DeadSession");
            DataCreditNote conf = new DataCreditNote();
            conf.ClientID = cc;
            conf.GYMID = objSession.cdgimnasio;
            conf.BranchID = objSession.IdSucursal;

            return objCreditNotesBLL.getFacturas(conf); ;
        }

        /// <summary>
        /// Returns print data for one note, using the gym from the session. The public overload
        /// below does the work.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static DataInvoice LoadingCreditNoteImp(int CreditNoteID)
        {

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            var objCreditNotesBLL = new CreditNotesBLL();

            if (objSession == null) throw new Exception("DeadSession");

            return LoadingCreditNoteImp(objSession.cdgimnasio, CreditNoteID);
        }

        /// <summary>
        /// Reads the first row of the first table from LoadingCreditNoteImp: note amounts, comment
        /// and date, plus the gym's name, Nit, address, phone and city for the printed header.
        /// strName holds the gym name here, whereas listdataLoadSpecificCreditNote fills it with
        /// the client name.
        /// </summary>
        public static DataInvoice LoadingCreditNoteImp(int cdgimnasio, int CreditNoteID)
        {
            DataInvoice objInvoice = new DataInvoice();
            CreditNotesBLL objCreditNotesBLL = new CreditNotesBLL();
            var DataSet = objCreditNotesBLL.LoadingCreditNoteImp(cdgimnasio, CreditNoteID);

            // Indexing Tables[1] and Rows[0] throws when the dataset has fewer than two tables or
            // the first table has no rows.
            DataTable DTCreditNote = DataSet.Tables[0],
            DTCreditNoteE = DataSet.Tables[1];

            /*tblCreditNote*/
            objInvoice.CreditNoteID = DTCreditNote.Rows[0]["CreditNoteID"].ToString();
            objInvoice.ClientID = DTCreditNote.Rows[0]["ClientID"].ToString();
            objInvoice.CreditNoteValue = Convert.ToDouble(DTCreditNote.Rows[0]["CreditNoteValue"]);
            objInvoice.CreditNoteValueIVA = Convert.ToDouble(DTCreditNote.Rows[0]["CreditNoteValueIVA"]);
            objInvoice.CreditNoteTotalValue = Convert.ToDouble(DTCreditNote.Rows[0]["CreditNoteTotalValue"]);
            objInvoice.strComment = DTCreditNote.Rows[0]["Comment"].ToString();
            objInvoice.CreationDate = Convert.ToDateTime(DTCreditNote.Rows[0]["CreationDate"]);
            objInvoice.strName = DTCreditNote.Rows[0]["GymName"].ToString();
            objInvoice.strNit = DTCreditNote.Rows[0]["Nit"].ToString();
            objInvoice.strDirecion = DTCreditNote.Rows[0]["Direccion"].ToString();
            objInvoice.strTelefono = DTCreditNote.Rows[0]["Telefono"].ToString();
            objInvoice.strCiudad = DTCreditNote.Rows[0]["Ciudad"].ToString();


            return objInvoice;
        }

        /// <summary>
        /// Arma el número con establecimiento y facturero cuando la configuración lo exige
        /// </summary>
        /// <param name="IdFactura"></param>
        /// <returns></returns>
        public static string DatosEstablecimiento(string IdFactura)
        {
            // Reads the session without a null check, so callers must ensure a session exists, as
            // LastCreditNoteNumber does before reaching here.
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            SucursalesBll objSucursalesBll = new SucursalesBll(objSession.cdgimnasio);
            gim_sucursales objSucursal = new gim_sucursales();
            ConfiguracionBll objConfiguracionBll = new ConfiguracionBll(objSession.cdgimnasio);
            tblConfiguracion objConfiguration = new tblConfiguracion();
            DianBll objDianBll = new DianBll(objSession.cdgimnasio);
            gim_dian objDian = new gim_dian();
            DatosEstablecimientoFactura objDatosFactura = new DatosEstablecimientoFactura();
            objSucursal = objSucursalesBll.GetSucursalById(objSession.IdSucursal, objSession.cdgimnasio);
            objConfiguration = objConfiguracionBll.GetConfiguration(objSession.cdgimnasio);
            // The gim_dian record is found through the branch's suc_intfkCodigoDianWeb, and that
            // record's InvoiceNumber supplies the invoice-book part.
            objDian = objDianBll.GetDianByIdDian(Convert.ToInt32(objSucursal.suc_intfkCodigoDianWeb), objSession.cdgimnasio);
            string numero = IdFactura;
            // When any lookup is missing or the input is empty, the input is returned unchanged
            // and the session values are left as they were.
            if (objDian != null && IdFactura != "" && objSucursal != null && objConfiguration != null)
            {
                // A "0" input is also returned unformatted, and the session values stay untouched.
                if (Convert.ToBoolean(objConfiguration.bitInvoiceNumberForEcuador ?? false) && IdFactura != "0" && IdFactura != "")
                {
                    objDatosFactura.Estableclimiento = objSucursal.EstablishmentInvoiceNumber == null ? "" : objSucursal.EstablishmentInvoiceNumber;
                    objDatosFactura.nroFacturero = objDian.InvoiceNumber == null ? "" : objDian.InvoiceNumber;
                    // For example, establishment "1", book "2" and number "45" give
                    // "001-002-000000045". A null establishment or book becomes "" and then pads
                    // to "000".
                    objDatosFactura.NroDian = objDatosFactura.Estableclimiento.PadLeft(3, '0') + "-" + objDatosFactura.nroFacturero.PadLeft(3, '0') + "-" + numero.PadLeft(9, '0');
                    // Storing these two parts in session is the side effect that SaveCreditNote
                    // depends on, and it happens only on this formatted path.
                    InvoiceNumber = objDatosFactura.nroFacturero;
                    EstablishmentInvoiceNumber = objDatosFactura.Estableclimiento;
                    IdFactura = objDatosFactura.NroDian;
                }
                else
                {
                    objDatosFactura.NroDian = IdFactura;
                }
            }
            return IdFactura;
        }


        /// <summary>
        /// Returns the enterprise's manual electronic-document assignment flag, looked up by
        /// NitGimnasio and cdgimnasio. It returns null when no enterprise record exists, and also
        /// when the record's own flag is null.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static Nullable<bool> consularAsignacionManualDocumentosElectrónicos()
        {
            Nullable<bool> bitAsignacionManualDocumentosElectronicos = false;
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }

            var objEnterprise = new EmpresasBll();
            eEnterprise objEnterpriseBLL = new eEnterprise();

            objEnterpriseBLL = objEnterprise.geteEnterprisewithoutscript(objSession.NitGimnasio, objSession.cdgimnasio);

            if (objEnterpriseBLL != null)
            {
                bitAsignacionManualDocumentosElectronicos = objEnterpriseBLL.bitAsignacionManualDocumentosElectronicos;
                return bitAsignacionManualDocumentosElectronicos;
            }
            else
            {
                return default(Nullable<bool>);
            }
        }

        /// <summary>
        /// Wraps GetTecnologicalSupplier with a session check. The private method has no check of
        /// its own, so this wrapper provides its precondition.
        /// </summary>
        [WebMethod]
        public static bool GetifTecnologicalSupplier()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }

            bool obBool = GetTecnologicalSupplier();
            return obBool;
        }

        private static bool GetTecnologicalSupplier()
        {
            var objBLL = new EmpresasBll();
            var objEnterpriseact = new eEnterprise();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            objEnterpriseact = objBLL.geteEnterprisewithoutscript(objSession.NitGimnasio, objSession.cdgimnasio);

            if (objEnterpriseact != null)
            {
                // True only for an enterprise whose technologicalSupplierID is above zero. A
                // missing enterprise, or a null or zero ID, gives false.
                if (objEnterpriseact.technologicalSupplierID != null && objEnterpriseact.technologicalSupplierID > 0)
                {
                    return true;
                }
                else { return false; }
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Returns the gym's configuration record exactly as the business layer supplies it, which
        /// may be null.
        /// </summary>
        [WebMethod]
        public static tblConfiguracion ConsultartblConfiguracion()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }
            var objConvenioBLL = new ConfiguracionBll(objSession.cdgimnasio);
            tblConfiguracion objConfiguration = new tblConfiguracion();
            objConfiguration = objConvenioBLL.GetConfiguration(objSession.cdgimnasio);
            return objConfiguration;
        }

        /// <summary>
        /// Consultar notas de credito para descargar
        /// </summary>
        /// <param name="cc"></param>
        /// <param name="sucursal"></param>
        /// <param name="NotaCreditoDescargar"></param>
        /// <returns></returns>
        [WebMethod]
        public static string ConsultarNotasCreditoDescargar(string cc, string sucursal, string NotaCreditoDescargar)
        {
            string messagew = "";
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }
            

            DataSet dsInvoice = new DataSet();
            var objCreditNotes = new CreditNotesBLL(objSession.cdgimnasio);
            List<eDocumentToSend> ListeDocumentToSend = new List<eDocumentToSend>();
            List<eDocumentDetail> ListeDocumentDetail = new List<eDocumentDetail>();
            List<eDocumentDetail> ListeDocumentDetailFilter = new List<eDocumentDetail>();
            List<ePaymentMethodDetail> ListePaymentMethodDetail = new List<ePaymentMethodDetail>();
            List<ePaymentMethodDetail> ListePaymentMethodDetailFilter = new List<ePaymentMethodDetail>();
            // The dataset must hold documents, their lines and their payment methods in tables 0,
            // 1 and 2. Fewer tables throw when indexed below.
            dsInvoice = objCreditNotes.ConsultaNotasCreditoDescargar(objSession.cdgimnasio, NotaCreditoDescargar, sucursal, cc);
            // A null dataset leaves all three lists empty, so the method ends up returning empty
            // text.
            if(dsInvoice != null)
            {
                ConvertDataTableToListEntity<eDocumentToSend> ConvertToEntitydocument = new ConvertDataTableToListEntity<eDocumentToSend>();
                ListeDocumentToSend =  ConvertToEntitydocument.DataTableToList(dsInvoice.Tables[0]);
                ConvertDataTableToListEntity<eDocumentDetail> ConvertToEntitydetail = new ConvertDataTableToListEntity<eDocumentDetail>();
                ListeDocumentDetail = ConvertToEntitydetail.DataTableToList(dsInvoice.Tables[1]);
                ConvertDataTableToListEntity<ePaymentMethodDetail> ConvertToEntityPayment = new ConvertDataTableToListEntity<ePaymentMethodDetail>();
                ListePaymentMethodDetail = ConvertToEntityPayment.DataTableToList(dsInvoice.Tables[2]);
            }

            // Children are attached only when there are both documents and lines. Otherwise the
            // documents are still serialized below, without detail or payment lists set here.
            if (ListeDocumentToSend != null && ListeDocumentToSend.Count > 0 && ListeDocumentDetail != null && ListeDocumentDetail.Count > 0)
            {
                foreach (eDocumentToSend inv in ListeDocumentToSend)
                {
                    // A line belongs to a document when gym, electronicDocumentId, branch and dian
                    // all match.
                    ListeDocumentDetailFilter = ListeDocumentDetail.Where(dt => dt.gymId == inv.gymId &&
                                                                                    dt.electronicDocumentId == inv.electronicDocumentId &&
                                                                                    dt.branchId == inv.branchId &&
                                                                                    dt.dian == inv.dian).ToList();
                    inv.detail = ListeDocumentDetailFilter;
                    // Payments use the same keys, except that their electronicDocumentId is
                    // compared with the document's invoiceId rather than its electronicDocumentId.
                    ListePaymentMethodDetailFilter = ListePaymentMethodDetail.Where(pm => pm.gymId == inv.gymId &&
                                                                                     pm.electronicDocumentId == inv.invoiceId &&
                                                                                     pm.branchId == inv.branchId &&
                                                                                     pm.dian == inv.dian).ToList();
                    inv.paymentMethodDetail = ListePaymentMethodDetailFilter;
                }

            }

        // Each document is serialized, but messagew is overwritten on every pass. The method
        // therefore returns only the last document's JSON, or empty text when there are no
        // documents.
        foreach (var ct in ListeDocumentToSend)
            {
                messagew = CrearJsonNotaCreditoContifico(ct, objSession.cdgimnasio);
            }
                
            return messagew;

        }

        /// <summary>
        /// Crear Nota de credito Contifico
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns> Resultado</returns>
        public static string CrearJsonNotaCreditoContifico(eDocumentToSend doc, int cdgimnasio)
        {
            eResponse Result = new eResponse();
            eElectronicDocumentBLL objeElectronicDocumentBLL = new eElectronicDocumentBLL();

            eElectronicDocument ObjEntity = new eElectronicDocument();
            eElectronicDocument ObjoRequest = new eElectronicDocument();
            // Fetches the electronic-document entity for the note, reconciles its rounding gaps,
            // and returns it as JSON. Nothing is sent anywhere in this method.
            ObjEntity = objeElectronicDocumentBLL.GetDocumentNC(doc);
            ObjEntity = ValidarDatosEntidadValoresNotaCredito(ObjEntity, cdgimnasio.ToString());

            string strUrl = string.Empty;
            string strJobj = string.Empty;

            // Json.NET default settings are used, so property names appear exactly as declared on
            // eElectronicDocument.
            strJobj = JsonConvert.SerializeObject(ObjEntity);
            return strJobj;
        }
        /// <summary>
        /// Objeto electronicDocument
        /// </summary>
        /// <param name="entidad"></param>
        /// <param name="gymId"></param>
        /// <returns></returns>
        public static eElectronicDocument ValidarDatosEntidadValoresNotaCredito(eElectronicDocument entidad, string gymId)
        {
            /*Validar que no existan diferencias sobre los descuentos e impuestos*/
            try
            {

                string obJson = JsonConvert.SerializeObject(entidad);

                /*SUBTOTAL_12*/
                double cal_subtotal_12 = 0;
                double cal_subtotal_0 = 0;
                // Recomputes the taxed and zero-rate subtotals from the detail lines. A null
                // detalles throws, and the final catch swallows it, leaving the entity unchanged.
                foreach (eProduct d in entidad.detalles)
                {
                    cal_subtotal_12 += d.base_gravable;
                    cal_subtotal_0 += d.base_cero;
                }

                double subtotal_12 = entidad.subtotal_12;
                if (subtotal_12 != cal_subtotal_12)
                {
                    double onu_subtotal_12 = Math.Round(subtotal_12 - cal_subtotal_12, 2);
                    // A stored subtotal is replaced by the line sum only when the rounded gap is
                    // under 0.04 in either direction. For example, stored 100.00 against a sum of
                    // 100.03 gives -0.03 and is replaced, while a gap of 0.05 is left as stored.
                    if (onu_subtotal_12 > -0.04 && onu_subtotal_12 < 0.04)
                    {
                        // The unrounded sum is written back, so floating-point residue from the
                        // additions can stay in the value.
                        entidad.subtotal_12 = cal_subtotal_12;
                    }
                }
                /*SUBTOTAL_0*/

                double subtotal_0 = entidad.subtotal_0;
                if (subtotal_0 != cal_subtotal_0)
                {
                    double onu_subtotal_0 = Math.Round(subtotal_0 - cal_subtotal_0, 2);
                    if (onu_subtotal_0 > -0.04 && onu_subtotal_0 < 0.04)
                    {
                        entidad.subtotal_0 = cal_subtotal_0;
                    }
                }

                /*IVA*/
                double cal_subtotal_base = entidad.subtotal_12;
                double ponderacion = Math.Round(Convert.ToDouble(Convert.ToDouble(ConfigurationManager.AppSettings["IvaEcuador"] == null ? "12" : (ConfigurationManager.AppSettings["IvaEcuador"] == "" ? "12" : ConfigurationManager.AppSettings["IvaEcuador"].ToString())) / 100), 2);
                // Uses subtotal_12 after the adjustment above, so the order of these blocks
                // matters. For example, 100.03 at 0.12 gives 12.0036, rounded to 12.00. A stored
                // iva of 12.02 differs by 0.02 and is replaced, while 12.10 is kept.
                double cal_iva = Math.Round(cal_subtotal_base * ponderacion, 2);
                double iva = entidad.iva;
                if (iva != cal_iva)
                {
                    double onu_iva = Math.Round(iva - cal_iva, 2);
                    if (onu_iva > -0.04 && onu_iva < 0.04)
                    {
                        entidad.iva = cal_iva;
                    }
                }

                /*TOTAL*/
                double cal_total = Math.Round(entidad.subtotal_12 + entidad.subtotal_0 + entidad.servicio + entidad.iva, 2);
                // The total is rebuilt from the possibly adjusted subtotals, service charge and
                // iva, so it must come after those steps. For example, 100.03 + 0 + 0 + 12.00 =
                // 112.03 replaces a stored 112.05, a gap of 0.02.
                if (cal_total != entidad.total)
                {
                    double onu_total = Math.Round(entidad.total - cal_total, 2);
                    if (onu_total > -0.04 && onu_total < 0.04)
                    {
                        entidad.total = cal_total;
                    }
                }

                /*COBROS*/
                double monto_total = 0;

                // Payments are summed only after the total is settled. A null cobros throws here,
                // and the final catch swallows it.
                foreach (ePayment p in entidad.cobros)
                {
                    monto_total += p.monto;
                }
                if (monto_total != entidad.total)
                {
                    // The rounded gap between the total and the payment sum is added to the first
                    // payment so that the payments add up to the total. For example, a total of
                    // 112.03 with payments of 112.00 adds 0.03 to cobros[0]. An empty cobros list
                    // throws at that index.
                    double onu_monto_total = Math.Round(entidad.total - monto_total, 2);
                    if (onu_monto_total > -0.04 || onu_monto_total < 0.04)
                    {
                        entidad.cobros[0].monto = entidad.cobros[0].monto + onu_monto_total;
                    }
                };
            }
            catch
            {
            }
            // Any exception in the checks is swallowed, so the caller always gets the same entity
            // object back, adjusted up to the step that failed.
            return entidad;
        }

        /// <summary>
        /// Row shape for the credit-note search grid. Every value is text as read from the
        /// DataTable.
        /// </summary>
        public class CreditNotesFilter
        {
            /// <summary>
            /// Display number, in the padded establishment-book-number form when the numbering flag
            /// applies.
            /// </summary>
            public string CreditNoteNumber { get; set; }
            /// <summary>
            /// Bare note number, kept next to the display form.
            /// </summary>
            public string intCreditNoteNumber { get; set; }
            public string Invoice { get; set; }
            public string Identification { get; set; }
            public string Client { get; set; }
            public string Date { get; set; }
            public string Total { get; set; }
            public string Branch { get; set; }
            public string Prefix { get; set; }
            public string CreditNoteID { get; set; }
            /// <summary>
            /// Date from the query's without-time column, alongside Date, which keeps the time.
            /// </summary>
            public string DateSinhoras { get; set; }

        }

        /// <summary>
        /// Invoice header returned by GetCreditNotesFilterDetailByInvoice. This page fills only
        /// Client, Invoice, IDClient, DianID and CodPlan.
        /// </summary>
        public class CreditNotesAndInvoice
        {
            public string CreditNoteNumber { get; set; }
            public string Invoice { get; set; }
            public string Identification { get; set; }
            public string Client { get; set; }
            public string Date { get; set; }
            public string Total { get; set; }
            public string Branch { get; set; }
            public string Prefix { get; set; }
            public string IDClient { get; set; }
            public string DianID { get; set; }
            public string CodPlan { get; set; }

        }

        /// <summary>
        /// Credit-note shape shared by the single-note view and the print view, each of which fills
        /// a different subset of fields.
        /// </summary>
        public class DataInvoice
        {
            /*NULL or IDENTITY SAVE*/
            public string action { get; set; }
            public int GYMID { get; set; }
            /// <summary>
            /// Text, so it can hold either the bare note number or the padded formatted one.
            /// </summary>
            public string CreditNoteID { get; set; }
            /*DATA to save*/
            public string ClientID { get; set; }
            public string InvoiceID { get; set; }
            public int BranchID { get; set; }
            public int DianID { get; set; }
            public int ConceptCreditNoteID { get; set; }
            public double CreditNoteValue { get; set; }
            public double CreditNoteValueIVA { get; set; }
            public double CreditNoteTotalValue { get; set; }
            public string DocumentID { get; set; }
            public int TechnologicalSupplierID { get; set; }
            public string CreationUser { get; set; }
            /// <summary>
            /// Lines of the note, filled by listdataLoadSpecificCreditNote.
            /// </summary>
            public List<DataInvoiceDetail> CreditNoteDetail { get; set; }
            public string strBranches { get; set; }
            /*DATE to PRINT*/
            public string strComment { get; set; }
            public DateTime CreationDate { get; set; }
            public string strName { get; set; }
            public string strCreationDate { get; set; }
            public string strNit { get; set; }
            public string strDirecion { get; set; }
            public string strTelefono { get; set; }
            public string strCiudad { get; set; }
            public string strPla_Codigo { get; set; }
            /// <summary>
            /// Nullable, though the loader on this page always sets it to true or false.
            /// </summary>
            public Nullable<bool> bitDocumentoElectronicoNC { get; set; }
        }

        /// <summary>
        /// Invoice or credit-note line. Every value is kept as text from the DataTable, so amounts
        /// are not parsed on this page.
        /// </summary>
        public class DataInvoiceDetail
        {
            /// <summary>
            /// The Aplicar NC value from the invoice query, or "0" for lines of a saved note.
            /// </summary>
            public string ApplyCnote { get; set; }
            /* NULL or IDENTITY SAVE */
            public string Id { get; set; }
            /*DATA to save*/
            public string Isproduct { get; set; }
            public string Detail { get; set; }
            public string Value { get; set; }
            public string ValueCnote { get; set; }
            public string IVA { get; set; }
            /// <summary>
            /// Filled only by listdataInvoiceDetail, from the Valor Restado column.
            /// </summary>
            public string subtractedValue { get; set; }
            /*DATA to print*/
            public string ProducName { get; set; }
            public string NombreFamiliar{ get; set; }
        }

        /// <summary>
        /// Typed counterpart of DataInvoice with int keys, float amounts and a single detail object
        /// instead of a list.
        /// </summary>
        public class DataInvoiceSave
        {
            /* NULL or IDENTITY SAVE */
            public string action { get; set; }
            public int GYMID { get; set; }
            public int CreditNoteID { get; set; }
            /*DATA to save*/
            public string ClientID { get; set; }
            public int InvoiceID { get; set; }
            public int BranchID { get; set; }
            public int DianID { get; set; }
            public int ConceptCreditNoteID { get; set; }
            public float CreditNoteValue { get; set; }
            public float CreditNoteValueIVA { get; set; }
            public float CreditNoteTotalValue { get; set; }
            public string DocumentID { get; set; }
            public int TechnologicalSupplierID { get; set; }
            public string CreationUser { get; set; }
            public DataInvoiceDetailSave CreditNoteDetail { get; set; }
            public string strBranches { get; set; }
            /*DATE to PRINT*/
            public string strComment { get; set; }
            public DateTime CreationDate { get; set; }
            public string strName { get; set; }
        }

        /// <summary>
        /// Line counterpart of DataInvoiceSave, with typed IDs, a boolean product flag and float
        /// amounts.
        /// </summary>
        public class DataInvoiceDetailSave
        {
            /* NULL or IDENTITY SAVE */
            public string CreditNoteDetailID { get; set; }
            public int CreditNoteID { get; set; }
            /*DATA to save*/
            public int ProductID { get; set; }
            public Boolean IsProduct { get; set; }
            public float CreditNoteValue { get; set; }
            public float CreditNoteValueIVA { get; set; }
        }

        /// <summary>
        /// Holds the three pieces DatosEstablecimiento assembles: establishment, invoice book and
        /// the final joined number.
        /// </summary>
        public class DatosEstablecimientoFactura
        {
            public string Estableclimiento { get; set; }
            public string nroFacturero { get; set; }
            /// <summary>
            /// The joined padded form, or the unchanged input when formatting does not apply.
            /// </summary>
            public string NroDian { get; set; }
        }

    }
}
