/*
 * Reads and writes rows of gim_DetallePlanesMetodosPago, which link a plan in a gym to payment
 * methods and payment forms. Each method opens its own AbstractEntityDataContext in a using block,
 * so calls share no state and every query is materialized before the context is disposed. Most
 * reads keep only rows whose aplicativo is "SYLATO". llenarMetodoDDL feeds the rows from
 * GetFormasByIdPlan into a WebForms DropDownList, and GetMetodosByIdPlan formats method names
 * through UppercaseFirst. Insert and Delete commit their changes before returning.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class DetallePlanesMetodosPagoBll
    {
        public int[] GetdetalleMetodosByIdPlan(int IdPlan, int cdgimnasio)
        {
            using (var context = new AbstractEntityDataContext())
            {
                // Returns one id per matching link row, so the same method id can appear more than
                // once; an empty array means the plan has no "SYLATO" links.
                var queryMetodos = (from detalleplan in context.gim_DetallePlanesMetodosPago
                                    where detalleplan.dpm_fkintPlan == IdPlan
                                    && detalleplan.cdgimnasio == cdgimnasio
                                    && detalleplan.dpm_strAplicativo == "SYLATO"
                                    select detalleplan.dpm_fkintMetodoPago);

                // ToArray runs the deferred query here, while the context is still open; returning
                // the query itself would leave it to run after the using block disposed the
                // context.
                int[] idMetodos = queryMetodos.ToArray();

                return idMetodos;
            }

        }

        /// <summary>
        /// The group by id and description makes each method appear once, even when the plan links
        /// it through several forms. For example, method 3 linked through forms 1 and 2 gives two
        /// joined rows but one group and one PaymentMethod.
        /// </summary>
        public List<PaymentMethod> GetMetodosByIdPlan(int IdPlan, int cdgimnasio)
        {
            using (var context = new AbstractEntityDataContext())
            {
                return (from mp in context.gim_metodos_pago
                        join mpp in context.gim_DetallePlanesMetodosPago on mp.mp_id equals mpp.dpm_fkintMetodoPago
                        where mpp.cdgimnasio == cdgimnasio && mpp.dpm_fkintPlan == IdPlan && mpp.dpm_strAplicativo == "SYLATO"
                        group mp by new { mp.mp_id, mp.mp_descripcion } into mp1
                        select new PaymentMethod()
                        {
                            mp_id = mp1.Key.mp_id,
                            mp_descripcion = UppercaseFirst(mp1.Key.mp_descripcion.ToLower())
                        }).ToList();
            }
        }

        /// <summary>
        /// Changes only the first character and leaves the rest as given; a null or empty input
        /// returns an empty string rather than null.
        /// </summary>
        private string UppercaseFirst(string s)
        {
            // Check for empty string.
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            var letters = s.ToCharArray();
            letters[0] = char.ToUpper(letters[0]);
            return new string(letters);
        }

        /// <summary>
        /// Fills the list with value pag_codigo_web and text pag_descrip, and returns the same ddl
        /// instance it was given. The placeholder is inserted after DataBind so that binding does
        /// not clear it, and index 0 puts it first.
        /// </summary>
        public DropDownList llenarMetodoDDL(DropDownList ddl, int Idplan, int cdgimnasio, int metodoPago)
        {
            ddl.DataSource = GetFormasByIdPlan(Idplan, cdgimnasio, metodoPago);
            ddl.DataValueField = "pag_codigo_web";
            ddl.DataTextField = "pag_descrip";
            ddl.DataBind();
            ddl.Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
            return ddl;
        }

        /// <summary>
        /// The active payment forms the plan allows (gim_DetallePlanesMetodosPago for "SYLATO"),
        /// for a drop-down as FormasPagoBll.GetDropDownListInfoValues gives them; empty when the
        /// plan has none configured.
        /// </summary>
        public List<NorriVo.Core.Entidades.DropDownInfoEntityStringValues> GetDropDownListInfoValues(int cdgimnasio, int IdPlan)
        {
            using (var context = new AbstractEntityDataContext())
            {
                // Distinct removes repeated entries when the plan links the same active form
                // through more than one payment method. Value2 joins the names of the flags that
                // are true, each with a leading comma; null and false add nothing. For example,
                // lote and cheque true give
                // ",bitSolicitaNumerodeLote,bit_Solicita_numero_del_cheque", and no flags give "".
                return (from detalle in context.gim_DetallePlanesMetodosPago
                        join P in context.gim_formas_pago on detalle.dpm_fkintFormaPago equals P.pag_codigo
                        where detalle.cdgimnasio == cdgimnasio && detalle.dpm_fkintPlan == IdPlan && detalle.dpm_strAplicativo == "SYLATO"
                              && P.cdgimnasio == cdgimnasio && P.pag_estado == true
                        orderby P.pag_descrip
                        select new NorriVo.Core.Entidades.DropDownInfoEntityStringValues
                        {
                            Description = P.pag_descrip,
                            Value = P.pag_codigo.ToString(),
                            Value1 = P.intProveedorDatafonos.ToString(),
                            Value2 = ((P.bitSolicitaNumerodeLote == null) ? "" : ((bool)P.bitSolicitaNumerodeLote == true) ? ",bitSolicitaNumerodeLote" : "") +
                                     ((P.bit_Solicita_detalle == null) ? "" : ((bool)P.bit_Solicita_detalle == true) ? ",bit_Solicita_detalle" : "") +
                                     ((P.bit_Solicita_nombre_del_banco == null) ? "" : ((bool)P.bit_Solicita_nombre_del_banco == true) ? ",bit_Solicita_nombre_del_banco" : "") +
                                     ((P.bit_Solicita_numero_del_cheque == null) ? "" : ((bool)P.bit_Solicita_numero_del_cheque == true) ? ",bit_Solicita_numero_del_cheque" : "")
                        }).Distinct().ToList();
            }
        }

        /// <summary>
        /// Returns the full form entities linked to the plan through the given method. Unlike
        /// GetDropDownListInfoValues, it neither checks pag_estado nor removes duplicates, so
        /// inactive forms and repeats can appear.
        /// </summary>
        public List<gim_formas_pago> GetFormasByIdPlan(int IdPlan, int cdgimnasio, int metodoPago)
        {
            using (var context = new AbstractEntityDataContext())
            {
                var listaFormas = (from detalle in context.gim_DetallePlanesMetodosPago
                              join formas in context.gim_formas_pago on detalle.dpm_fkintFormaPago equals formas.pag_codigo
                              where detalle.cdgimnasio == cdgimnasio 
                              && detalle.dpm_fkintPlan == IdPlan 
                              && detalle.dpm_fkintMetodoPago == metodoPago
                              && detalle.dpm_strAplicativo == "SYLATO"
                              && formas.cdgimnasio == cdgimnasio
                              select formas).ToList();

                return listaFormas;
            }

        }

        /// <summary>
        /// Uses the same filter as GetFormasByIdPlan but returns only the web code and description
        /// of each form in eFormasPago, not the entities.
        /// </summary>
        public List<eFormasPago> GetFormasByMetodo(int IdPlan, int cdgimnasio, int metodoPago)
        {
            using (var context = new AbstractEntityDataContext())
            {
                var queryMetodos = (from detalle in context.gim_DetallePlanesMetodosPago
                                    join formas in context.gim_formas_pago on detalle.dpm_fkintFormaPago equals formas.pag_codigo
                                    where detalle.cdgimnasio == cdgimnasio
                                    && detalle.dpm_fkintPlan == IdPlan
                                    && detalle.dpm_fkintMetodoPago == metodoPago
                                    && detalle.dpm_strAplicativo == "SYLATO"
                                    && formas.cdgimnasio == cdgimnasio
                                    select new eFormasPago()
                                    {
                                        codigoweb = formas.pag_codigo_web,
                                        descripcion = formas.pag_descrip
                                    });

                return queryMetodos.ToList();
            }

        }

        /// <summary>
        /// Returns the link rows themselves; the list is empty when nothing matches.
        /// </summary>
        public List<gim_DetallePlanesMetodosPago> GetPaymentMethodByPlan(int planId, int gymId)
        {
            using(var context = new AbstractEntityDataContext())
            {
                List<gim_DetallePlanesMetodosPago> metodos = new List<gim_DetallePlanesMetodosPago>();
                // Unlike the other reads, this one filters on aplicativo "RALTERO" and on forma de
                // pago 99, so it returns a different set of rows from GetdetalleMetodosByIdPlan.
                metodos = (context.gim_DetallePlanesMetodosPago.Where(pm => pm.dpm_fkintPlan == planId
                    && pm.cdgimnasio == gymId && pm.dpm_strAplicativo == "RALTERO" && pm.dpm_fkintFormaPago == 99).ToList());
                return metodos;
            }
        }
        /// <summary>
        /// Adds the row and commits it at once. It returns true once SubmitChanges completes, and a
        /// failed submit surfaces as an exception instead of false.
        /// </summary>
        public bool Insert(gim_DetallePlanesMetodosPago objFor)
        {
            using (var context = new AbstractEntityDataContext())
            {
                context.gim_DetallePlanesMetodosPago.InsertOnSubmit(objFor);
                context.SubmitChanges();
                return true;
            }

        }

        /// <summary>
        /// If no rows match, nothing is deleted and no change is submitted.
        /// </summary>
        public void Delete(int gymId, int planId)
        {
            using (var context = new AbstractEntityDataContext())
            {
                List<gim_DetallePlanesMetodosPago> lisPlanesMP = new List<gim_DetallePlanesMetodosPago>();
                // Removes every link row for this plan and gym, whatever its aplicativo value,
                // unlike the reads here, which filter on "SYLATO" or "RALTERO".
                lisPlanesMP = (context.gim_DetallePlanesMetodosPago.Where(bp => bp.cdgimnasio == gymId && bp.dpm_fkintPlan == planId).ToList());

                if (lisPlanesMP != null && lisPlanesMP.Count > 0)
                {
                    foreach (gim_DetallePlanesMetodosPago planpago in lisPlanesMP)
                    {
                        context.gim_DetallePlanesMetodosPago.DeleteOnSubmit(planpago);
                        // Committing inside the loop makes each deletion a separate submit, so if
                        // a later one fails, the rows already removed stay deleted.
                        context.SubmitChanges();
                    }
                }
            }
        }
    }
}
