/*
 * Lets a signed-in client choose a branch and a plan, then passes the choice to the payment page.
 * Page_Load puts the client's photo into hdFoto as base64, shows the client's name and fills the
 * branch list. The CargarPlanes page method returns the plans for a branch, and the chosen ids
 * come back in hdIdSucursal and hdIdPlan. lnkPagar_Click reloads the plan, gym and branch, works
 * out the start date, the next charge date and the amounts, and saves everything as
 * Session["Plan_Seleccionado"] before redirecting to Autoregistro/Pago.aspx. Errors are written to
 * hdMensajeError with the prefix "Error,".
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using Solnotra.NorriVo.AppCode.Pagos;
using NorriVo.Core.Session;
using Funciones = Solnotra.NorriVo.AppCode.Funciones;

namespace Solnotra.NorriVo.Cliente
{
    public partial class Cliente_EscogerPlan : System.Web.UI.Page
    {
        /// <summary>
        /// There is no IsPostBack guard, so the client data and the branch list are reloaded on
        /// every request, including the postback from lnkPagar.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Session["Cliente"] == null)
                {
                    Response.Redirect(this.ResolveUrl("~/Default.aspx"), false);
                    return;
                }

                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];

                ClientesBll ctrClientesBll = new ClientesBll();
                global::NorriVo.Core.DAL.gim_clientes regCliente = new global::NorriVo.Core.DAL.gim_clientes();
                regCliente = ctrClientesBll.GetClienteByIdentificacion(objSession.IdentificacionUsuario);

                if (regCliente == null) throw new Exception("El cliente no existe");

                // A client with no photo yields an empty byte array, which becomes an empty base64
                // string.
                byte[] imageByteData = regCliente.cli_foto == null ? new byte[0] : regCliente.cli_foto.ToArray();
                string imageBase64Data = Convert.ToBase64String(imageByteData);
                hdFoto.Value = imageBase64Data;
                txtNombreCliente.Text = regCliente.cli_nombres + " " + regCliente.cli_primer_apellido + " " + regCliente.cli_segundo_apellido;

                cargarSucursales(objSession.cdgimnasio);                
            }
            catch (Exception ex)
            {
                // Errors are not rendered on the server; the message goes into the hidden field
                // after the "Error," prefix.
                hdMensajeError.Value = "Error," + ex.Message;
            }      
        }

        protected void lnkPagar_Click(object sender, EventArgs e)
        {
            try
            {
                if (Session["Cliente"] == null)
                {
                    Response.Redirect(this.ResolveUrl("~/Default.aspx"), false);
                    return;
                }


                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];

                global::NorriVo.Core.DAL.gim_clientes dcCliente = new ClientesBll().GetClienteByIdentificacion(objSession.IdentificacionUsuario);
                // An empty plan id gives a readable message. The branch id below is converted as
                // it arrives, so an empty or non-numeric value reports the conversion exception's
                // message instead.
                if (hdIdPlan.Value == "") throw new Exception("Por favor seleccionar un plan");
                int planCodigo = Convert.ToInt32(hdIdPlan.Value);

                //buscar el plan
                PlanesBll ctrPlanesBll = new PlanesBll();
                global::NorriVo.Core.DAL.gim_planes regPlan = new global::NorriVo.Core.DAL.gim_planes();
                regPlan = ctrPlanesBll.GetPlanByIdPlan(planCodigo, objSession.cdgimnasio);
                if (regPlan == null) throw new Exception("El plan seleccionado no existe");

                //buscar el gimnasio
                GimnasioBll ctrGimnasioBll = new GimnasioBll();
                global::NorriVo.Core.DAL.gim_gimnasio regGimnasio = new global::NorriVo.Core.DAL.gim_gimnasio();
                regGimnasio = ctrGimnasioBll.GetGymById(objSession.cdgimnasio);
                if (regGimnasio == null) throw new Exception("No se encontró el gimnasio. No se puede continuar con el proceso");

                //buscar la sucursal
                SucursalesBll ctrSucursalesBll = new SucursalesBll();
                global::NorriVo.Core.DAL.gim_sucursales regSucursal = new global::NorriVo.Core.DAL.gim_sucursales();
                int IdSucursal = Convert.ToInt32(hdIdSucursal.Value);
                regSucursal = ctrSucursalesBll.GetSucursalById(IdSucursal, objSession.cdgimnasio);
                if (regSucursal == null) throw new Exception("No se encontró la sucursal. No se puede continuar con el proceso");

                //consulto si la sucursal está en preapertura, para tomar la
                //Fecha Inicio del plan, automaticamente. Si no es asi la 
                //pide en el pago. Tambien pregunta, si tiene el campo de disentimiento
                //lleno
                DateTime DatFechaInicio = DateTime.Now;
                // A branch in preapertura keeps DateTime.Now as the start date. Otherwise the
                // start date is cli_disentimientoVirtual when it is set, or else the date of the
                // client's pending appointment from CitasBll.
                if (!this.sucursalEnPreapertura(regSucursal.suc_intpkIdentificacion, regSucursal.cdgimnasio))
                {
                    if (!dcCliente.cli_disentimientoVirtual.HasValue)
                    {
                        global::NorriVo.Core.BLL.CitasBll objCita = new CitasBll();
                        global::NorriVo.Core.DAL.tblCitas regCita = new global::NorriVo.Core.DAL.tblCitas();
                        regCita = objCita.consultarCitaPendiente(regGimnasio.cdgimnasio,dcCliente.cli_identifi);
                        DatFechaInicio = regCita.datFechaCita;
                    }
                    else
                        DatFechaInicio = Convert.ToDateTime(dcCliente.cli_disentimientoVirtual);                    
                }

                global::NorriVo.Core.Session.ObjSession objPlan = new global::NorriVo.Core.Session.ObjSession();

                objPlan.cdgimnasio = regGimnasio.cdgimnasio;
                objPlan.IdPlan = regPlan.pla_codigo;
                objPlan.NombrePlan = regPlan.pla_descripc;
                objPlan.IdSucursal = regSucursal.suc_intpkIdentificacion;
                objPlan.NombreSucursal = regSucursal.suc_strNombre;

                objPlan.FechaSiguienteCobro = calcularFechaSiguienteCobro(DatFechaInicio, Convert.ToInt32(regPlan.pla_cantidad), regPlan.pla_tipo, regPlan.pla_tipoMensualidad);
                objPlan.FechaInicio = DatFechaInicio;
                // A subgroup of 0 selects the undiscounted calculation. The results come back
                // through Session["ListaValores"] and are read on the next lines.
                calcularValores(0, regPlan.pla_codigo, regGimnasio.cdgimnasio, regSucursal.suc_intpkIdentificacion, Convert.ToInt32(regPlan.pla_planinscripcion), regPlan.pla_tipo);
                List<decimal> LstValores = new List<decimal>();
                LstValores = (List<decimal>)Session["ListaValores"];

                // The list is used by index: 0 plus 2 gives Valor_SI, and 1 plus 3 gives Valor_CI,
                // while 2 and 3 are also stored alone as the additional values. For example, 100,
                // 119, 20 and 23.8 give Valor_SI 120 and Valor_CI 142.8.
                objPlan.Valor_SI = LstValores[0] + LstValores[2];
                objPlan.Valor_CI = LstValores[1] + LstValores[3];
                objPlan.ValorAdi_SI = LstValores[2];
                objPlan.ValorAdi_CI = LstValores[3];

                if (regPlan.pla_tipo == "T")
                {
                    objPlan.EntradaUnica = true;
                    objPlan.TipoCompra = "ENTRADA UNICA";
                }
                else
                    objPlan.EntradaUnica = false;
                //identificar que tipo de compra es  
                //si es una cliente en proceso de registro
                if (Session["RegalarMembresia"] != null)
                    objPlan.TipoCompra = "REGALAR MEMBRESIA";
                else if (objSession.terminoRegistroGymsoft(objSession.IdentificacionUsuario, objSession.cdgimnasio))
                    objPlan.TipoCompra = "COMPRA NORMAL";
                else
                    objPlan.TipoCompra = "PROCESO DE REGISTRO";

                Session["Plan_Seleccionado"] = objPlan;

                // The temporary list is cleared once it has been copied into objPlan, so a later
                // request cannot read these amounts.
                Session["ListaValores"] = null;

                Response.Redirect(this.ResolveUrl("~/Autoregistro/Pago.aspx?id=" + objSession.cdgimnasio), false);

            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Returns nothing and hands its list to the caller through Session["ListaValores"]. A null
        /// list from DatosPago raises an exception. When no enrollment fee applies, indices 2 and 3
        /// are set to zero, so Valor_SI and Valor_CI become the plan values alone.
        /// </summary>
        private void calcularValores(int IdSubgrupo, int planCodigo, int cdgimnasio, int idSucursal, int planInscripcion, string planTipo)
        {
            List<decimal> LstValores = new List<decimal>();
            Solnotra.NorriVo.AppCode.Pagos.DatosPago prDatosPago = new Solnotra.NorriVo.AppCode.Pagos.DatosPago();

            if (IdSubgrupo == 0)
                LstValores = prDatosPago.calcularValores(planCodigo, idSucursal, planInscripcion, cdgimnasio, "0");
            else
                LstValores = prDatosPago.calcularValoresConDescuento(planCodigo, idSucursal, planInscripcion, IdSubgrupo, cdgimnasio, "0");

            if (LstValores == null) throw new Exception("No se pudo realizar el cálculo de los valores.");
            if (!cobrarIncripcion(planTipo))
            {
                LstValores[2] = 0;
                LstValores[3] = 0;
            }
            Session["ListaValores"] = LstValores;
        }

        

        /// <summary>
        /// A branch that is not found, or whose swPreapertura is unset, counts as not in
        /// preapertura.
        /// </summary>
        private bool sucursalEnPreapertura(int IdSucursal, int cdgimnasio)
        {
            SucursalesBll prSucursalesBll = new SucursalesBll(cdgimnasio);
            global::NorriVo.Core.DAL.gim_sucursales regSucursal = new global::NorriVo.Core.DAL.gim_sucursales();
            regSucursal = prSucursalesBll.GetSucursalById(IdSucursal, cdgimnasio);

            if (regSucursal != null)
            {
                if (regSucursal.swPreapertura.HasValue)
                {
                    return Convert.ToBoolean(regSucursal.swPreapertura);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Plan type T never pays enrollment. For other plans, enrollment is waived only when
        /// consultarEstadoActual reports PLAN VIGENTE or PLAN VENCIDO CON DIAS DE GRACIA. That
        /// status is checked for the gift recipient when "RegalarMembresia" is set and for the
        /// signed-in client otherwise. Without a "Cliente" session the method returns true.
        /// </summary>
        private bool cobrarIncripcion(string TipoPlan)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            if (TipoPlan == "T")
                return false;
            else { 
            //si es cliente activo, no cobrar inscripcion, no importa el dia que se cortó
                if (Session["Cliente"] != null)
                {
                    objSession = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];
                    Funciones objFunciones=new Funciones();                                        
                    string mensajePlanActual="";
                    if (Session["RegalarMembresia"] != null)
                    {
                        global::NorriVo.Core.Session.ObjSession objSessionRegalo = new global::NorriVo.Core.Session.ObjSession();
                        objSessionRegalo = (global::NorriVo.Core.Session.ObjSession)Session["RegalarMembresia"];
                        mensajePlanActual= objFunciones.consultarEstadoActual(objSessionRegalo.IdentificacionMembresia, objSessionRegalo.cdgimnasio);
                    }
                    else
                    mensajePlanActual= objFunciones.consultarEstadoActual(objSession.IdentificacionUsuario, objSession.cdgimnasio);
                    if (mensajePlanActual == "PLAN VIGENTE"
                        || mensajePlanActual == "PLAN VENCIDO CON DIAS DE GRACIA")
                        return false;

                }
                return true;
            }
        }

        /// <summary>
        /// For type M, mensualidad D treats Cantidad as days, so 30 adds 30 days. Mensualidad M
        /// turns Cantidad months into a day count from the start date, so a start on the 31st plus
        /// one month ends on the last day of the shorter month. Type T resets the start to now and
        /// adds zero days. Any other type or mensualidad adds zero days to the start date.
        /// </summary>
        private DateTime calcularFechaSiguienteCobro(DateTime FechaInicio, int Cantidad, string TipoPlan, string TipoMensualidad)
        {
            int DiasSumar = 0;
            if (TipoPlan.Trim() == "M")
            {
                if (TipoMensualidad.Trim() == "D")
                    DiasSumar = Cantidad;
                else if (TipoMensualidad.Trim() == "M")
                {
                    DiasSumar = Convert.ToInt32((FechaInicio.AddMonths(Cantidad) - FechaInicio).TotalDays);
                }
            }
            else if (TipoPlan == "T")
            {
                DiasSumar = 0;
                FechaInicio = System.DateTime.Now;
            }

            DateTime FechaSiguienteCobro = FechaInicio.AddDays(DiasSumar);
            return FechaSiguienteCobro;
        }

        /// <summary>
        /// llenarDDL returns the filled list. A list holding exactly one item is treated as the gym
        /// having no branches configured, and an exception is thrown.
        /// </summary>
        private void cargarSucursales(int cdgimnasio)
        {
            SucursalesBll ctrSucursalesBll = new SucursalesBll();
            ddlSucursales = ctrSucursalesBll.llenarDDL(ddlSucursales, cdgimnasio);
            if (ddlSucursales.Items.Count == 1) throw new Exception("El gimnasio no tiene configuradas las sucursales.");
        }        

        /// <summary>
        /// Returns whatever ListaDePlanesWebPorSucursalYGimnasio produces for the branch and gym.
        /// </summary>
        private static List<object> cargarPlanes(int cdgimnasio, int sucursal)
        {
            PlanesSucursalBll prPlanesSucursalBll = new PlanesSucursalBll();
            List<object> LstPlanes = new List<object>();
            return prPlanesSucursalBll.ListaDePlanesWebPorSucursalYGimnasio(sucursal, cdgimnasio);
        }

        /// <summary>
        /// This static page method can be called from script. With no page instance, it reads the
        /// gym from the "Cliente" session through HttpContext.Current. It returns null when there
        /// is no session or on any error, including a branch value that is not a number.
        /// </summary>
        [WebMethod]
        public static List<object> CargarPlanes(string sucursal)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Cliente"];

                if (objSession == null)
                    return null;
                return cargarPlanes(objSession.cdgimnasio, Convert.ToInt32(sucursal));
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
