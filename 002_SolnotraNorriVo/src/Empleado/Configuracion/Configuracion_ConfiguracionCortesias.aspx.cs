/*
 * Serves an employee page where client script reads and saves the gym's courtesy-generation
 * settings through static page methods. Each web method takes the "Empleado" session object,
 * throws when it is missing, and passes its gym code to a private helper. The read helper loads
 * the gym through GimnasioBll and maps nullable columns to false or 0. The save helpers overwrite
 * fields on the loaded record and call Update. Save results are strings of the form
 * "Exitoso,<message>" or "Error,<message>", split on the first comma.
 */
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Configuracion
{
    public class Empleado_Configuracion_ConfiguracionCortesias : System.Web.UI.Page
    {
        /// <summary>
        /// Carries a load error to the client as "Error,&lt;exception message&gt;", the same prefix
        /// convention the save methods use.
        /// </summary>
        protected HiddenField hdMensajeError;

        /// <summary>
        /// Only the first request checks the session, and it returns early when ValidarSiHaySesion
        /// reports none. Postbacks skip the check, and data loading is left to the web methods
        /// below.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    ObjSession Sesion = new ObjSession();
                    if (!RegistrarSesion.ValidarSiHaySesion()) return;
                    Sesion = (ObjSession)Session["Empleado"];
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }


        /// <summary>
        /// Maps the gym's gim_planes rows to Plan objects with a code and a trimmed description, in
        /// the order the BLL returns them. No rows gives an empty list, which serializes as an
        /// empty array.
        /// </summary>
        private static List<Plan> ListarPlanes(int cdgimnasio)
        {
            List<Plan> ListaPlanes = new List<Plan>();
            PlanesBll planesbll = new PlanesBll();
            List<gim_planes> listaplanesLinq = new List<gim_planes>();

            listaplanesLinq = planesbll.ListaDePlanesByGym(cdgimnasio);

            foreach (var item in listaplanesLinq)
            {
                var p = new Plan();
                // The code goes through its string form, so a value that does not parse as an int
                // throws FormatException, and the calling web method fails.
                p.IdPlan    = Convert.ToInt32(item.pla_codigo.ToString());
                p.DescPlan  = item.pla_descripc.ToString().Trim();
                ListaPlanes.Add(p);
            }



            return ListaPlanes;
        }

        /// <summary>
        /// When the gym is not found, this returns an all-default object (false and 0) rather than
        /// throwing, unlike the save helpers. Each nullable column falls back separately, for
        /// example a null gim_numero_cortesias_cliente gives NumeroCortesias 0, while a stored 3
        /// gives 3.
        /// </summary>
        private static ConfiguracionCortesias CargarDatosConfiguracionActual(int cdgimnasio)
        {
            gim_gimnasio gimnasio = new gim_gimnasio(); 
            GimnasioBll gimnasiobll = new GimnasioBll(cdgimnasio);
            
            gimnasio = gimnasiobll.GetGymById(cdgimnasio);

            var cortesias = new ConfiguracionCortesias();
            if (gimnasio != null)
            {
                cortesias.BitGenerarCortesias = gimnasio.gim_bitgeneracion_cortesia == null ? false :  Convert.ToBoolean(gimnasio.gim_bitgeneracion_cortesia);
                cortesias.BitGenerarCortesiasFacturaValida = gimnasio.gim_bitcortesia_con_facturas_anteriores == null ? false : Convert.ToBoolean(gimnasio.gim_bitcortesia_con_facturas_anteriores);
                cortesias.IdPlan = gimnasio.gim_codigo_plan_generacion_cortesias == null ? 0 : Convert.ToInt32(gimnasio.gim_codigo_plan_generacion_cortesias);
                cortesias.NumeroCortesias = gimnasio.gim_numero_cortesias_cliente == null ? 0 : Convert.ToInt32(gimnasio.gim_numero_cortesias_cliente);
                cortesias.NumeroEmpieza = gimnasio.gim_inicio_cortesias_web == null ? 0 : Convert.ToInt32(gimnasio.gim_inicio_cortesias_web);

                cortesias.BitEvaluarPeriododeCortesias = gimnasio.BitEvaluarPeriododeCortesias == null ? false : Convert.ToBoolean(gimnasio.BitEvaluarPeriododeCortesias);
                cortesias.BitNumerodeCortesiasXCliente = gimnasio.BitNumerodeCortesiasXCliente == null ? false : Convert.ToBoolean(gimnasio.BitNumerodeCortesiasXCliente);

                cortesias.NumerodeCortesiasXCliente = gimnasio.NumerodeCortesiasXCliente == null ? 0 : Convert.ToInt32(gimnasio.NumerodeCortesiasXCliente);
                cortesias.NumerodePeriodosEvaluarenCortesias = gimnasio.NumerodePeriodosEvaluarenCortesias == null ? 0 : Convert.ToInt32(gimnasio.NumerodePeriodosEvaluarenCortesias);
            }
            return cortesias;
        }

        /// <summary>
        /// Writes only the five base settings and leaves the per-client and period-evaluation
        /// columns as stored. A missing gym throws with an "Error," message instead of returning
        /// false.
        /// </summary>
        private static bool GuardarConfiguracionCortesias(bool swGenerarCortesias , bool swGenerarCortesiasFacturaValida, int ddlPlan, int txtNumeroCortesias , int cdgimnasio , int numero_inicial_cortesias)
        {
            gim_gimnasio gimnasio = new gim_gimnasio();
            GimnasioBll gimnasiobll = new GimnasioBll(cdgimnasio);

            gimnasio = gimnasiobll.GetGymById(cdgimnasio);
            if (gimnasio != null)
            {
                gimnasio.gim_bitgeneracion_cortesia                 = swGenerarCortesias;
                gimnasio.gim_bitcortesia_con_facturas_anteriores    = swGenerarCortesiasFacturaValida;
                gimnasio.gim_codigo_plan_generacion_cortesias       = ddlPlan;
                gimnasio.gim_numero_cortesias_cliente               = txtNumeroCortesias;
                gimnasio.gim_inicio_cortesias_web                   = numero_inicial_cortesias;
                // Update's result replaces the local record, so a null return is what turns into
                // false and the "No se pudo actualizar" reply.
                gimnasio = gimnasiobll.Update(gimnasio);
                if (gimnasio != null) return true; else return false;
            }
            else
            {
                throw new Exception("Error,No se Encuentra Gimnasio");
            }
        }



        /// <summary>
        /// Returns the plans used to fill the plan selector. An expired session surfaces as a
        /// failed call, not as an "Error," string.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Plan> CargarPlanes()
        {
            ObjSession Sesion = new ObjSession();
            Sesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (Sesion == null) throw new Exception("Error,La sesion ha caducado");

            return ListarPlanes(Sesion.cdgimnasio);
        }

        /// <summary>
        /// Supplies the saved values for the form. Unset columns come back as false or 0, so the
        /// client cannot tell them from stored zeros.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static ConfiguracionCortesias CargarConfiguracionActual()
        {
            ObjSession Sesion = new ObjSession();
            Sesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (Sesion == null) throw new Exception("Error,La sesion ha caducado");

            return CargarDatosConfiguracionActual(Sesion.cdgimnasio);
        }

        /// <summary>
        /// Parameter names follow the client controls. The initial-number argument comes last here,
        /// but the helper expects it after the gym code, so the call reorders it.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string GuardarConfiguracion(bool swGenerarCortesias, bool swGenerarCortesiasFacturaValida, int ddlPlan, int txtNumeroCortesias , int txtNumeroInicialCortesias)
        {
            ObjSession Sesion = new ObjSession();
            Sesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (Sesion == null) throw new Exception("Error,La sesion ha caducado");

            // Arguments in helper order: three settings, then the count, the session's gym code,
            // and the starting number.
            if (GuardarConfiguracionCortesias(swGenerarCortesias , swGenerarCortesiasFacturaValida , ddlPlan , txtNumeroCortesias , Sesion.cdgimnasio , txtNumeroInicialCortesias)) return "Exitoso,Configuracion Guardada Exitosamente";
            else return "Error,No se pudo actualizar el registro";
        }

        /// <summary>
        /// Same as GuardarConfiguracion, plus the per-client limit and the period-evaluation flag
        /// and count. A client sending these values must call this method, because the other one
        /// ignores them.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string GuardarConfiguracioGeneralCortesias(bool swGenerarCortesias, bool swGenerarCortesiasFacturaValida, int ddlPlan, int txtNumeroCortesias, int txtNumeroInicialCortesias, bool chkNumerodeCortesiasXCliente, int txtNumerodeCortesiasXCliente, bool chkEvaluarPeriododeCortesias, int txtEvaluarPeriododeCortesias)
        {
            ObjSession Sesion = new ObjSession();
            Sesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (Sesion == null) throw new Exception("Error,La sesion ha caducado");

            // The four extra values go after the starting number, in the helper's order:
            // per-client flag, per-client count, period flag, period count.
            if (GuardarConfiguracionCortesiasGeneral(swGenerarCortesias, swGenerarCortesiasFacturaValida, ddlPlan, txtNumeroCortesias, Sesion.cdgimnasio, txtNumeroInicialCortesias, chkNumerodeCortesiasXCliente, txtNumerodeCortesiasXCliente , chkEvaluarPeriododeCortesias, txtEvaluarPeriododeCortesias)) return "Exitoso,Configuracion Guardada Exitosamente";
            else return "Error,No se pudo actualizar el registro";
        }

        /// <summary>
        /// Writes every property that CargarDatosConfiguracionActual reads, so a load followed by
        /// this save round-trips all nine settings. No range checks are made, and negative or zero
        /// counts are stored as given.
        /// </summary>
        private static bool GuardarConfiguracionCortesiasGeneral(bool swGenerarCortesias, bool swGenerarCortesiasFacturaValida, int ddlPlan, int txtNumeroCortesias, int cdgimnasio, int numero_inicial_cortesias, bool BitNumerodeCortesiasXCliente , int NumerodeCortesiasXCliente , bool BitEvaluarPeriododeCortesias , int NumerodePeriodosEvaluarenCortesias)
        {
            gim_gimnasio gimnasio = new gim_gimnasio();
            GimnasioBll gimnasiobll = new GimnasioBll(cdgimnasio);

            gimnasio = gimnasiobll.GetGymById(cdgimnasio);
            if (gimnasio != null)
            {
                gimnasio.gim_bitgeneracion_cortesia = swGenerarCortesias;
                gimnasio.gim_bitcortesia_con_facturas_anteriores = swGenerarCortesiasFacturaValida;
                gimnasio.gim_codigo_plan_generacion_cortesias = ddlPlan;
                gimnasio.gim_numero_cortesias_cliente = txtNumeroCortesias;
                gimnasio.gim_inicio_cortesias_web = numero_inicial_cortesias;

                gimnasio.BitNumerodeCortesiasXCliente       = BitNumerodeCortesiasXCliente;
                gimnasio.NumerodeCortesiasXCliente          = NumerodeCortesiasXCliente;
                gimnasio.BitEvaluarPeriododeCortesias       = BitEvaluarPeriododeCortesias;
                gimnasio.NumerodePeriodosEvaluarenCortesias = NumerodePeriodosEvaluarenCortesias;


                gimnasio = gimnasiobll.Update(gimnasio);
                if (gimnasio != null) return true; else return false;
            }
            else
            {
                throw new Exception("Error,No se Encuentra Gimnasio");
            }
        }

        /// <summary>
        /// Shape returned by CargarPlanes. IdPlan is the value the client sends back as ddlPlan.
        /// </summary>
        public class Plan
        {
            public int IdPlan { get; set; }
            public string DescPlan { get; set; }
        }

        /// <summary>
        /// Shape returned by CargarConfiguracionActual. Each property mirrors one gym column, and
        /// its name matches the save parameter it corresponds to, except NumeroEmpieza, which pairs
        /// with txtNumeroInicialCortesias.
        /// </summary>
        public class ConfiguracionCortesias
        {
            public bool BitGenerarCortesias { get; set; }
            public bool BitGenerarCortesiasFacturaValida { get; set; }
            public int IdPlan { get; set; }
            public int NumeroCortesias { get; set; }
            public int NumeroEmpieza { get; set; }

            public bool BitNumerodeCortesiasXCliente { get; set; }
            public int NumerodeCortesiasXCliente { get; set; }
            public bool BitEvaluarPeriododeCortesias { get; set; }
            public int NumerodePeriodosEvaluarenCortesias { get; set; }
        }
    }
}
