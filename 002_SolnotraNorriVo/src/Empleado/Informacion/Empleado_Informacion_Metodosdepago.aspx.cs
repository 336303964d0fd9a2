/*
 * Code-behind for a page that lists, shows and saves a gym's payment forms, and the payment
 * methods linked to each form. Page_Load fills the card-terminal provider dropdown on the first
 * request. Static web methods called from client script return JSON or lists. They all scope their
 * work to the gym code from the "Empleado" session object. The save path (guardar) first writes
 * the form record and only then rewrites its method links through DetalleMtFormaPago, because an
 * insert yields the form code those links need.
 */
using ClosedXML.Excel;
using Microsoft.Reporting.WebForms;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Metodosdepago : System.Web.UI.Page
    {
        /// <summary>
        /// HTML option markup for the payment-method dropdown; only cargarListas fills it, so it
        /// stays empty unless that is called.
        /// </summary>
        public string ListaMetodoP = "";
        /// <summary>
        /// HTML option markup for the provider dropdown, built in Page_Load; it stays empty on
        /// postbacks or with no session.
        /// </summary>
        public string listProveedorDatafanos = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // The markup is built only on the first request; the string is not kept across
            // postbacks.
            if (!IsPostBack)
            {
                var session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session != null)
                {
                    Dataphone_providersBll dataBLL = new Dataphone_providersBll(session.cdgimnasio);
                    List<Dataphone_providers> Entities = dataBLL.GetDataphone_providers();
                    // The leading option has an empty value and is selected but disabled, so the
                    // user must pick a real provider.
                    listProveedorDatafanos = "<option value='' selected='selected' disabled='disabled'>Seleccione</option>";
                    foreach (Dataphone_providers result in Entities)
                    {
                        listProveedorDatafanos += "<option value='" + result.Code + "'>" + result.Name + "</option>";
                    }
                }
            }
        }

        public void cargarListas()
        {
            MetodosPagoBll mpBll = new MetodosPagoBll();
            List<gim_metodos_pago> ListMP = mpBll.GetMetodoByGimn();
            // Same placeholder pattern as the provider list, here with value 0.
            ListaMetodoP = "<option value='0' selected='selected' disabled='disabled'>Seleccione</option>";
            foreach (gim_metodos_pago mp in ListMP) { ListaMetodoP += "<option value='" + mp.mp_id + "'>" + mp.mp_descripcion + "</option>"; }
        }

        /// <summary>
        /// Returns every payment form of the gym as a DataTable; WM_ConsultaPrincipal serializes it
        /// with Json.NET as an array of row objects.
        /// </summary>
        private static DataTable ConsultaPrincipalFormaPago(int cdgimnasio)
        {
            FormasPagoBll fpBll = new FormasPagoBll(cdgimnasio);
            DataTable Dt = new DataTable();
            Dt = fpBll.getFormaPagoAllGym(cdgimnasio);
            return Dt;
        }

        /// <summary>
        /// Fetches one form by code within the gym; ConsultaDetalleFormaPago serializes the result.
        /// </summary>
        private static gim_formas_pago ConsultaDetalle(int codigo, int cdgimnasio)
        {
            FormasPagoBll fpBll = new FormasPagoBll(cdgimnasio);
            gim_formas_pago fp = new gim_formas_pago();
            fp = fpBll.getFormaPago(codigo, cdgimnasio);
            return fp;
        }

        [WebMethod]
        public static string WM_ConsultaPrincipal()
        {
            var session = new ObjSession();
            // Static web methods have no page instance, so they read the session through
            // HttpContext.Current.
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            // Thrown outside any try, so the client receives the failure with the message
            // "SesionMuerta".
            if (session == null) throw new Exception("SesionMuerta");
            return JsonConvert.SerializeObject(ConsultaPrincipalFormaPago(session.cdgimnasio));
        }

        [WebMethod]
        public static string guardar(dynamic jsonForma)
        {
            try
            {
                var session = new ObjSession();
                Funciones funciones = new Funciones();
                bool editar = false;
                string msg = string.Empty;

                List<string> listaItem = new List<string>();
                int codigo = 0;

                session = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (session == null) throw new Exception("DeadSession");

                // A missing or empty pag_codigo gives 0, which marks a new form.
                codigo = (jsonForma["pag_codigo"] == null || jsonForma["pag_codigo"] == "") ? 0 : System.Convert.ToInt32(jsonForma["pag_codigo"]);

                FormasPagoBll FormasPagoBll = new FormasPagoBll(session.cdgimnasio);
                gim_formas_pago formaspago = new gim_formas_pago();

                // A form counts as an edit only if the given code exists for this gym; a code that
                // finds nothing leaves formaspago null and falls through to an insert.
                if (jsonForma["pag_codigo"] != null && jsonForma["pag_codigo"] != "")
                    formaspago = FormasPagoBll.getFormaPago(codigo, session.cdgimnasio);

                else
                    formaspago = null;


                if (formaspago != null)
                {
                    editar = true;
                }

                // A fresh entity is filled from the JSON, so the loaded record is used only to
                // choose between update and insert.
                gim_formas_pago gim_formas_pago = new gim_formas_pago();

                gim_formas_pago.bits_replica = jsonForma["bits_replica"];

                gim_formas_pago.bool_modificado_replica = System.Convert.ToBoolean(jsonForma["bool_modificado_replica"]);

                gim_formas_pago.cdgimnasio = session.cdgimnasio;
                gim_formas_pago.pag_CodCondPago = jsonForma["pag_CodCondPago"];
                if (editar)
                {
                    // On insert pag_codigo is left at its default, and the value Insert returns is
                    // used as the code instead.
                    gim_formas_pago.pag_codigo = System.Convert.ToInt32(jsonForma["pag_codigo"]);
                }

                gim_formas_pago.pag_CodigoCaja = jsonForma["pag_CodigoCaja"];
                gim_formas_pago.pag_CodigoCtaBancaria = jsonForma["pag_CodigoCtaBancaria"];

                gim_formas_pago.pag_codigo_web = jsonForma["pag_codigo_web"];
                gim_formas_pago.pag_ConceptoFlujoCaja = jsonForma["pag_ConceptoFlujoCaja"];
                gim_formas_pago.pag_CtaContable = jsonForma["pag_CtaContable"];
                gim_formas_pago.pag_descrip = jsonForma["pag_descrip"];
                gim_formas_pago.pag_estado = System.Convert.ToBoolean(jsonForma["pag_estado"]);
                gim_formas_pago.pag_IndicadorMvto = jsonForma["pag_IndicadorMvto"];
                gim_formas_pago.pag_modificado = System.Convert.ToInt32(jsonForma["pag_modificado"]);
                gim_formas_pago.pag_NaturalezaTccion = jsonForma["pag_NaturalezaTccion"];
                gim_formas_pago.pag_solic_comprobante = System.Convert.ToBoolean(jsonForma["pag_solic_comprobante"]);
                gim_formas_pago.pag_tipo = System.Convert.ToInt32(jsonForma["pag_tipo"]);
                gim_formas_pago.pag_TipoDoctoPago = jsonForma["pag_TipoDoctoPago"];
                gim_formas_pago.pag_TipoMvto = jsonForma["pag_TipoMvto"];
                gim_formas_pago.pag_ventaennet = System.Convert.ToBoolean(jsonForma["pag_ventaennet"]);
                gim_formas_pago.pag_ventaenweb = System.Convert.ToBoolean(jsonForma["pag_ventaenweb"]);
                gim_formas_pago.bitSolicitarProveedorDatafonos = System.Convert.ToBoolean(jsonForma["bitSolicitarProveedorDatafonos"]);
                gim_formas_pago.bitSolicitaNumerodeLote = System.Convert.ToBoolean(jsonForma["bitSolicitaNumerodeLote"]);
                gim_formas_pago.intProveedorDatafonos = System.Convert.ToInt32(jsonForma["intProveedorDatafonos"]);
                gim_formas_pago.PlataformaExterna = jsonForma["PlataformaExterna"];
                // These three flags read JSON keys whose names differ from the entity property
                // names.
                gim_formas_pago.bit_Solicita_numero_del_cheque = System.Convert.ToBoolean(jsonForma["bitSolicitaNumeroCheque"]);
                gim_formas_pago.bit_Solicita_nombre_del_banco = System.Convert.ToBoolean(jsonForma["bitSolicitaNombreBanco"]);
                gim_formas_pago.bit_Solicita_detalle = System.Convert.ToBoolean(jsonForma["bitSolicitaDetalle"]);

                // The method list is counted through ICollection and each element's "id" is kept
                // as a string; for example, [{id:3},{id:7}] gives "3","7".
                for (int i = 0; i < ((System.Collections.ICollection)jsonForma["paymentMethodList"]).Count; i++)
                {
                    listaItem.Add(jsonForma["paymentMethodList"][i]["id"]);
                }

                // The record is written before the links, so on insert the new code is known when
                // DetalleMtFormaPago runs.
                if (editar)
                {
                    FormasPagoBll.Update(gim_formas_pago);
                    DetalleMtFormaPago(session.cdgimnasio, Convert.ToInt32(gim_formas_pago.pag_codigo), listaItem);
                }

                else
                {
                    int x = FormasPagoBll.Insert(gim_formas_pago);
                    DetalleMtFormaPago(session.cdgimnasio, x, listaItem);
                }

                return msg;
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }

        [WebMethod]
        public static string ConsultaDetalleFormaPago(int codigo)
        {
            var session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null) throw new Exception("SesionMuerta");
            return JsonConvert.SerializeObject(ConsultaDetalle(codigo, session.cdgimnasio));
        }

        /// <summary>
        /// Replaces all method links of one form: it deletes the existing rows, then inserts one
        /// row per id, so a null or empty list leaves the form with no methods.
        /// </summary>
        private static void DetalleMtFormaPago(int cdgimnasio, int codigoforma, List<string> paymentMethodList)
        {
            FormasPagoBll FormasPagoBll = new FormasPagoBll(cdgimnasio);

            FormasPagoBll.DeleteMetodos(cdgimnasio, codigoforma, 0);

            if (paymentMethodList != null)
            {
                if (paymentMethodList.Count > 0)
                {
                    foreach (var item in paymentMethodList)
                    {
                        gim_metodos_formas_pago _gim_metodos_formas_pago = new gim_metodos_formas_pago();
                        // An id that is not numeric makes Convert.ToInt32 throw; in guardar this
                        // becomes an "Error," reply after the form itself is already saved.
                        _gim_metodos_formas_pago.mfp_fkintMetodoPago = Convert.ToInt32(item.ToString());
                        _gim_metodos_formas_pago.mfp_fkintPagCodigo = codigoforma;
                        _gim_metodos_formas_pago.cdgimnasio = cdgimnasio;
                        FormasPagoBll.InsertMetodos(_gim_metodos_formas_pago);
                    }
                }
            }
        }

        /// <summary>
        /// Returns every payment method of the gym as id/value pairs with isChecked false, ready
        /// for the client to mark the selected ones; with no methods it returns an empty list.
        /// </summary>
        [WebMethod]
        public static List<eGenericEntity> GetPaymentMethods()
        {
            var session = new ObjSession();
            MetodosPagoBll MetodosPagoBll = new MetodosPagoBll();
            List<gim_metodos_pago> list = new List<gim_metodos_pago>();
            List<eGenericEntity> listReturn = new List<eGenericEntity>();

            session = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session == null)
            {
                throw new Exception("SesionMuerta");
            }

            list = MetodosPagoBll.GetMetodoByGimn();

            // A null or empty result from the BLL gives an empty list rather than null.
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    eGenericEntity eGenericEntity = new eGenericEntity();
                    eGenericEntity.id = item.mp_id;
                    eGenericEntity.value = item.mp_descripcion;
                    eGenericEntity.isChecked = false;
                    listReturn.Add(eGenericEntity);
                }
            }

            return listReturn;
        }

        [WebMethod]
        public static List<eGenericEntity> GetPaymentMethodByPlan(int id)
        {
            var session = new ObjSession();
            MetodosPagoBll MetodosPagoBll = new MetodosPagoBll();
            List<eGenericEntity> listReturn = new List<eGenericEntity>();

            session = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session == null)
            {
                // Same session rule as the other web methods: with no session, the exception
                // reaches the client.
                throw new Exception("SesionMuerta");
            }

            listReturn = MetodosPagoBll.GetPaymentMethodsByPlan(session.cdgimnasio, id);

            return listReturn;
        }
    }
}
