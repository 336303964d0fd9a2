/*
 * Static web methods on this page answer client-side calls about permissions, cancellation
 * reasons, plan prices per branch, plan transfers and recurring charges. Each one first reads the
 * "Empleado" session object and throws "DeadSession" when it is missing. It then passes that
 * session's gym code, and sometimes its branch id, to a business-layer class or to the wsMelleTia
 * SOAP client. Results go back as lists, booleans or a JSON string. The nested classes are plain
 * data shapes with no logic.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.wsMelleTia;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System.Data;
using System.Web.Services;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using Newtonsoft.Json;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Cortesias : Page
    {
        /// <summary>
        /// These public fields belong to each page instance, so the static web methods below can
        /// neither read nor set them.
        /// </summary>
        public string descripMaestroSeleccionado = string.Empty;

        public string style = "";
        public string simboloMoneda = "$";
        public string sucursalesList = "";
        public string planesList = "";
        public string ListComercial = "";

        /// <summary>
        /// The current branch is kept as text, starting at "0", like the other fields.
        /// </summary>
        public string sucActual = "0";

        public string ListMotivos = "";

        public string permitirCrear = "";
        public string OcultarBoton = "";

        public string columnasGrid = "";

        public string incripcionList = "";


        [WebMethod]
        public static List<PermissionDetail> GetPermissionByIdemtification(
           int id)
        {
            //pasando a variable temporal la session para evitar errores de nulidad
            var ObjSessionTemporal = new ObjSession();
            // A missing "Empleado" entry gives null here, but an entry of another type makes the
            // cast throw InvalidCastException before the null check runs.
            ObjSessionTemporal = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSessionTemporal == null)
            {
                // Callers can test for the message "DeadSession" to tell an expired session apart
                // from other failures.
                throw new Exception("DeadSession");
            }
            List<PermissionDetail> ListPermisionDetail = new List<PermissionDetail>();
            // The using block disposes the SOAP client when the method returns, whether the loop
            // finishes or throws.
            using(wsMelleTiaSoapClient wsSoapClient = new wsMelleTiaSoapClient())
            {
                // The service receives 0, the operation name "ListarPorIdentification", the id as
                // text and the session's cdgimnasio_MSW gym code, rather than the numeric
                // cdgimnasio used elsewhere.
                var result = wsSoapClient.ConsultarPermisos(0, "ListarPorIdentification",

                          id.ToString(),

                          ObjSessionTemporal.cdgimnasio_MSW);

                // An empty result table gives an empty list. Columns are read by position, so the
                // service must return them in the order detail id, role id, permission id, active
                // flag.
                foreach (DataRow dr in result.Rows)
                {
                    PermissionDetail objPermisionDetail = new PermissionDetail();
                    objPermisionDetail.idPermissionDetail = Convert.ToInt32(dr[0].ToString());
                    objPermisionDetail.idRoll = Convert.ToInt32(dr[1].ToString());
                    objPermisionDetail.idPermission = Convert.ToInt32(dr[2].ToString());
                    // Convert.ToBoolean on a string accepts only "True" or "False" (any case) and
                    // throws FormatException for other text such as "1".
                    objPermisionDetail.activo = Convert.ToBoolean(dr[3].ToString());
                    ListPermisionDetail.Add(objPermisionDetail);
                }

                return ListPermisionDetail;

            }
        }


        [WebMethod]
        public static string GetUserIdFromSession()
        {
            var ObjSessionTemporal = new ObjSession();
            ObjSessionTemporal = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSessionTemporal == null)
            {
                throw new Exception("DeadSession");
            }
            return ObjSessionTemporal.IdentificacionUsuario;
        }

        [System.Web.Services.WebMethod]
        public static string ConsultaHisticoCongelacion(int factura)
        {
            
            var ObjSessionTemporal = new ObjSession();
            ObjSessionTemporal = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSessionTemporal == null)
            {
                throw new Exception("DeadSession");
            }
            // The invoice number is looked up for the session's gym and branch, and the result is
            // serialized to a JSON string with Json.NET.
            return JsonConvert.SerializeObject(HistoricoCongelacion(ObjSessionTemporal.cdgimnasio ,factura ,ObjSessionTemporal.IdSucursal));
        }




        [WebMethod]
        public static List<gim_motivos> GetMotivos()
        {
            //pasando a variable temporal la session para evitar errores de nulidad
            var ObjSessionTemporal = new ObjSession();
            ObjSessionTemporal = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSessionTemporal == null)
            {
                throw new Exception("DeadSession");
            }
            List<gim_motivos> objMotivos = new List<gim_motivos>();

            MotivosBLL objMotivosBLL = new MotivosBLL();

            // The reasons are scoped to the gym stored in the session.
            objMotivos = objMotivosBLL.listadoMotivos(ObjSessionTemporal.cdgimnasio);

            return objMotivos;
        }

        [WebMethod]
        public static List<SucursalesBll.listValoresPlan> cargarEditarValoresPlanes(int id)
        {
            //pasando a variable temporal la session para evitar errores de nulidad
            var ObjSessionTemporal = new ObjSession();
            ObjSessionTemporal = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSessionTemporal == null)
            {
                throw new Exception("DeadSession");
            }
            SucursalesBll objSucurBll = new SucursalesBll(ObjSessionTemporal.cdgimnasio);

            // This holds one row per branch of the gym with its price data. The loop below fills
            // in those same objects and returns them.
            List<SucursalesBll.listValoresPlan> lSucurValores = objSucurBll.ListaValorSucursalPlanes(ObjSessionTemporal.cdgimnasio);


            // These are the entry rules for plan id: which selling branch lets members enter which
            // other branch.
            List<gim_planes_sucursal_ingreso> lSucurIngreso = objSucurBll.ListaPlanesIngresoPorPlan(ObjSessionTemporal.cdgimnasio, id);

            // Branches that have this plan configured. A branch found here is marked as selected.
            List<gim_planes_sucursal> lPlanSucur = objSucurBll.listaPlanesSucursal(ObjSessionTemporal.cdgimnasio, id);
            List<gim_sucursales> lSucursales = objSucurBll.listaSucursalesByGym(ObjSessionTemporal.cdgimnasio);


            foreach (var lSucurValor in lSucurValores)
            {

                // Find returns the first match or null, so a branch without this plan keeps the
                // values it already has.
                var existe = lPlanSucur.Find(x => x.plansuc_intpkSucursal == lSucurValor.idSucursal);

                if (existe != null)
                {
                    lSucurValor.seleccion = true;
                    // Null price and null flags fall back to 0 and false.
                    lSucurValor.valor = existe.plansuc_floValor != null ? (double)existe.plansuc_floValor : 0;
                    lSucurValor.ventaOnLine = existe.plansuc_ventaonline != null ? (Boolean)existe.plansuc_ventaonline : false;
                    lSucurValor.ventaNuevos = existe.plansuc_ventanuevosclientes != null ? (Boolean)existe.plansuc_ventanuevosclientes : false;
                }


                // Builds datosSucursales as a comma-separated list with one entry per gym branch,
                // each "True" or "False" followed by the branch code. Example: with branches 1 and
                // 2 and an entry rule only into 2, the result is "False1,True2".
                foreach (var lSuc in lSucursales)
                {
                   

                    // A comma is added only once the string already holds text, so the first entry
                    // has no leading separator.
                    if (lSucurValor.datosSucursales.Length > 0)
                    {
                        lSucurValor.datosSucursales += ",";
                    }

                    // Int32.Parse throws FormatException if a branch code is not numeric. The
                    // selling side matches this row's idSucursal, and the entry side matches the
                    // inner branch's code.
                    if (lSucurIngreso.Exists(x => x.sucing_intfkSucursalVender == lSucurValor.idSucursal && x.sucing_intfkSucursalEntrar == Int32.Parse(lSuc.suc_strCodigo)))
                    {
                        lSucurValor.datosSucursales += "True" + lSuc.suc_strCodigo;
                    }
                    else
                    {
                        lSucurValor.datosSucursales += "False" +lSuc.suc_strCodigo;
                    }
                }

            }
            return lSucurValores;


        }

        // Metodo que carga los clientes hijos para hacer el cobro de los nuevos   
        [WebMethod]
        public static List<ClienteGen> CargarClientesNuevos(string id)
        {
            // Donde el parametro hace referencia a la cedula del cliente
            var ObjSessionTemporal = new ObjSession();
            ObjSessionTemporal = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSessionTemporal == null)
            {
                throw new Exception("DeadSession");
            }
            int cdgimnasio = ObjSessionTemporal.cdgimnasio;


            // The id is the client's identity number. Clients are listed within the session's gym.
            return listaClientesNuevos(cdgimnasio, id);
        }

        // Metodo que valida el gym y el plan para regresar un boleano al aspx.cs con respecto al traslado de plan 
        [WebMethod]
        public static Boolean ValidarPlan(int cdplanes, int cantidadcambio)
        {
            var ObjSessionTemporal = new ObjSession();
            ObjSessionTemporal = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSessionTemporal == null)
            {
                throw new Exception("DeadSession");
            }

            PlanesBll planbll = new PlanesBll(ObjSessionTemporal.cdgimnasio);

            //optiene el plan del cliente al seleccionarlo 
            gim_planes plan = new gim_planes();

            // The plan is looked up by id within the session's gym.
            plan = planbll.GetPlanByIdPlan(cdplanes,ObjSessionTemporal.cdgimnasio);

            // A missing plan and an unset allowMovePlan both throw the same "not permitted"
            // message instead of returning false.
            if (plan == null) {

                throw new Exception("No está permitido realizar el traslado de plan");

            }

            if (plan.allowMovePlan == null)
            {
                throw new Exception("No está permitido realizar el traslado de plan");
            }

            // When allowMovePlan is false the method returns false without throwing, so callers
            // must handle both the exception and a false result.
            if (Convert.ToBoolean(plan.allowMovePlan))
            {
                //evalua si el plan es elegible para el traslado de plan

                if (plan.numberOfAllowedMoves == null)
                {
                    throw new Exception("No está permitido realizar el traslado de plan");
                }
                // valida que el cliente que esta intentando traladarse de plan no supere el limite de traslado

                if (cantidadcambio >= plan.numberOfAllowedMoves)
                {
                    // The limit is exclusive of the count. With numberOfAllowedMoves = 3, counts
                    // 0, 1 and 2 return true and a count of 3 throws.
                    throw new Exception("El cliente ya superó el número de veces permitido para realizar traslado de plan");
                }
                return true;
            }
            else
            {
                return false;
            }


        }

        //Metodo que cosulta el cobro recurrente

        [WebMethod]
        public static Boolean ConsultatCobrorecurrenteClient(string identificacion, Boolean cancelar, int cdplan)
        {
            // Donde el parametro hace referencia a la cedula del cliente
            var ObjSessionTemporal = new ObjSession();
            ObjSessionTemporal = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSessionTemporal == null)
            {
                throw new Exception("DeadSession");
            }

            PEL_CobrosRecurrentesBll cobrobll = new PEL_CobrosRecurrentesBll(ObjSessionTemporal.cdgimnasio);

            // Looks up the client's active recurring charge for this plan in the session's gym.
            PEL_CobrosRecurrentes cobro = cobrobll.GetCobroRecurrenteActivoPlan(identificacion, ObjSessionTemporal.cdgimnasio, cdplan);

            // The checks run in order. No charge, or a charge without an identification, returns
            // false. Otherwise, with cancelar false it returns true so the caller can show an
            // alert. With cancelar true it deletes that charge by its cr_Id in the session's
            // branch, with reason "Traslado de Plan", and returns the delete result.
            if (cobro == null)
            {
                return false;
            }else if (cobro.cr_strIdentificacion == null)
            {
                return false;
            }

            else if (cobro != null && cancelar != true)
            {
                //retornar la alerta 
                return true;
            }
            else if (cancelar == true)
            {
                // cancelar: elimina el recurrente que tenga el cliente en la sucursal activa actual
                return cobrobll.DeleteCobroRecurrente(identificacion, cdplan, ObjSessionTemporal.IdSucursal, ObjSessionTemporal.cdgimnasio, "Traslado de Plan", cobro.cr_Id, 0);
            }
            else
            {
                return false;
            }




        }







        //Clase que guarda los datos de fechas para ser extraidos al momento de 
        // la acutualizacion en la base de datos
        public class DatosFechas
        {
            public string cliente { get; set; }
            public string cc { get; set; }
            /// <summary>
            /// The start and end dates are DateTime values, while diasvence and the plan fields are
            /// kept as text.
            /// </summary>
            public DateTime fechainicio { get; set; }
            public DateTime fechafin { get; set; }
            public int diasVigencia { get; set; }
            public string diasvence { get; set; }
            public string plan { get; set; }
            public string codigoplan { get; set; }
            public string fact { get; set; }
            public string plantipodePlan { get; set; }
            public string plantiquetes { get; set; }
            public string plandias { get; set; }

        }



        public class Cortesias
        {
            /// <summary>
            /// In this class the purchase, due and start dates are strings, so any date format is
            /// set by whoever fills them.
            /// </summary>
            public int id { get; set; }
            public int numero { get; set; }
            public int codigoPlan { get; set; }
            public string Producto { get; set; }
            public string documento { get; set; }
            public string nombre { get; set; }
            public string fechaCompra { get; set; }
            public string fechaVcto { get; set; }
            public Boolean Avisado { get; set; }

            public string fechaInicio { get; set; }

            public Boolean Anulado { get; set; }

        }

        //Clase para consultar el GrupoFamiliar del cliente
        public class FamilyGroupDetail
        {
            /// <summary>
            /// This pairs a family-group member's identification with their name.
            /// </summary>
            public string identification { get; set; }

            /// <summary>
            /// Nombre del cliente
            /// </summary>
            public string nombre { get; set; }
        }

        //Clase para consular los datos de grupo familiar del cliente
        public class ClienteGen
        {
            /// <summary>
            /// Id holds the client identity as text. CargarClientesNuevos returns a list of this
            /// type.
            /// </summary>
            public string Id { get; set; }

            /// <summary>
            /// Nombre del cliente
            /// </summary>
            public string Nombre { get; set; }

            /// <summary>
            /// Nombre del grupo
            /// </summary>
            public string grupofamiliar { get; set; }
            public string grupo { get; set; }
            public string subgrupo { get; set; }
            /// <summary>
            /// The discount and current plan are kept as text, not as numbers or ids.
            /// </summary>
            public string descuento { get; set; }
            public string planvigente { get; set; }
        }
    }
}
