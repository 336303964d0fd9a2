/*
 * Serves the courtesy-plan screen through static page web methods. Each web method reads the
 * employee session, throws "DeadSession" when it is missing, and passes the session's gym code
 * (and sometimes its branch) to business-layer classes. Results go back either as lists and
 * booleans or as JSON text built from DataTables by dataTableJSON. CargarDetalleAbonados adds
 * remaining days, gym identity and freeze state to a courtesy detail row before it is serialized.
 * listaPlanes turns gym plans into Planes descriptors, and it relies on dian(), which needs a live
 * session and also sets cdDian.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using MSCaptcha;
using Solnotra.NorriVo.AppCode;
using System.Web.Services;
using Newtonsoft.Json;
using System.Data.OleDb;
using Newtonsoft.Json.Linq;
using NorriVo.Core.DAL;
using System.Data.Linq;
using System.Net.Http;


namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Cortesias : System.Web.UI.Page
    {
        #region Valores Bolsa Dinero
        /// <summary>
        /// Looks up money-bag values for one invoice, identified by invoice number plus resolution
        /// number, in the session's gym.
        /// </summary>
        [WebMethod]
        public static string valoresBolsaDinero(int intNumeroFactura, int intNumeroResolucion)
        {

            ObjSession objSession = new ObjSession();
            // The "Empleado" entry must hold an ObjSession; a value of any other type makes the
            // cast throw before the null check runs.
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }

            DataTable dtValor = new DataTable();

            PlanesUsuarioBll objVentaPlan = new PlanesUsuarioBll(objSession.cdgimnasio);
            dtValor = objVentaPlan.obtenerValoresBolsaDinero(objSession.cdgimnasio, intNumeroFactura, intNumeroResolucion);

            // The null check comes first, so a missing table and an empty table both give the same
            // Spanish "no invoice" error to the caller.
            if (dtValor == null || dtValor.Rows.Count < 1)
            {
                throw new Exception("No existe factura con ese numero y resolución");
            }
            else
            {

                return dataTableJSON(dtValor);
            }
        }
        #endregion

        #region Consulta Abonados Filtro
        /// <summary>
        /// Date bounds and filters arrive as strings and are passed through unchanged; the gym and
        /// branch come only from the session, never from the client.
        /// </summary>
        [WebMethod]
        public static List<AbonadoFiltro> ConsultaAbonadosFiltro(string fechadesde, string fechahasta, int numerofactura, string identificacion, string comercial, string plan)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }

            return ListaCortesiaFiltro(objSession.cdgimnasio, objSession.IdSucursal, fechadesde, fechahasta, numerofactura, identificacion, comercial, plan);
        }
        #endregion

        #region Cargar Detalle Abonados
        /// <summary>
        /// Returns the courtesy detail for one subscriber as JSON, or null when nothing is found.
        /// Only the first row is read and enriched.
        /// </summary>
        [WebMethod]
        public static string CargarDetalleAbonados(int idAbonado)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }

            DataTable dtFacturaCortesia = new DataTable();

            PlanesUsuarioEspecialBll objPlanesUsuarioEspecialBll = new PlanesUsuarioEspecialBll(objSession.cdgimnasio);
            dtFacturaCortesia = objPlanesUsuarioEspecialBll.obtenerDetalleCortesia(objSession.cdgimnasio, idAbonado);
            if (dtFacturaCortesia != null && dtFacturaCortesia.Rows.Count > 0)
            {
                TimeSpan dias;
                // Both dates go through ToString and back through Convert.ToDateTime, so the
                // stored values must be text the current culture can parse.
                DateTime inicioCortesia = Convert.ToDateTime(dtFacturaCortesia.Rows[0]["fechaInicio"].ToString());
                DateTime finCortesia = Convert.ToDateTime(dtFacturaCortesia.Rows[0]["fechaFin"].ToString());

                dias = finCortesia - inicioCortesia;

                double diasvencen = 0;
                // Remaining days compare dates only. Example: start day 10, end day 40, today day
                // 15 gives 30 - 5 = 25. Before the start, the whole span of 30 is returned. After
                // the end, the result is 0.
                if (DateTime.Now.Date >= inicioCortesia.Date && DateTime.Now.Date <= finCortesia.Date)
                {

                    dias = finCortesia.Date - inicioCortesia.Date - (DateTime.Now.Date - inicioCortesia.Date);
                    diasvencen = dias.Days;
                }
                else if (DateTime.Now.Date < inicioCortesia.Date && DateTime.Now.Date <= finCortesia.Date)
                {
                    dias = finCortesia.Date - inicioCortesia.Date;
                    diasvencen = dias.Days;
                }
                else if (DateTime.Now.Date > finCortesia.Date)
                {
                    diasvencen = 0;
                }
                else
                {
                    diasvencen = 0;
                }
                // Guards spans where the end date comes before the start date; without it the
                // client would see a negative day count.
                if (diasvencen < 0)
                {
                    diasvencen = 0;

                }

                // Each added column is a constant string column whose value comes from
                // DefaultValue, so the values are stored as text whatever their source type.
                dtFacturaCortesia.Columns.Add(agregarColumnaValor("nitGym", objSession.NitGimnasio));
                dtFacturaCortesia.Columns.Add(agregarColumnaValor("nombreGym", objSession.NombreGimnasio));
                dtFacturaCortesia.Columns.Add(agregarColumnaValor("diasvence", diasvencen.ToString()));
                // The source column names (intTiquetesEntradas, planTipo, intTiquetesClases) are
                // copied into new columns under client-facing names; the source columns must exist
                // or indexing throws.
                dtFacturaCortesia.Columns.Add(agregarColumnaValor("TiquetesEntradas", dtFacturaCortesia.Rows[0]["intTiquetesEntradas"].ToString()));
                dtFacturaCortesia.Columns.Add(agregarColumnaValor("PlanTipo", dtFacturaCortesia.Rows[0]["planTipo"].ToString()));
                dtFacturaCortesia.Columns.Add(agregarColumnaValor("TiquetesClases", dtFacturaCortesia.Rows[0]["intTiquetesClases"].ToString()));


                Boolean bl_plan_congelado = false;
                int IdCongelacion = 0;

                gim_con_fac_esp entCongela = new gim_con_fac_esp();
                CongelacionesBLL objComgelacion = new CongelacionesBLL();

                // numAbonado must be numeric text, because Convert.ToInt32 below throws on
                // anything else.
                string numAbonado = dtFacturaCortesia.Rows[0]["numAbonado"].ToString();
                string congelacion= dtFacturaCortesia.Rows[0]["Congelacion"].ToString();

                entCongela = objComgelacion.GetCongelacionesEstadoEsp(Convert.ToInt32(numAbonado), objSession.cdgimnasio);

                // Freeze state: if a freeze record exists, an empty Congelacion value means not
                // frozen. "0" means frozen with no id. Any other value means frozen, and its id is
                // kept only while today is on or before the freeze end date. With no record, the
                // broader lookup only decides frozen or not.
                if (entCongela != null)
                {
                    if (congelacion!="")
                    {
                        if (congelacion !="0")
                        {
                            {
                                DateTime fieterCongelacion = Convert.ToDateTime(entCongela.fec_ter_con);
                                if (DateTime.Now.Date <= fieterCongelacion.Date)
                                {
                                    bl_plan_congelado = true;
                                    IdCongelacion = Convert.ToInt32(congelacion);
                                }
                                else
                                {
                                    bl_plan_congelado = true;
                                    IdCongelacion = 0;
                                }
                            }
                        }
                        else
                        {
                            bl_plan_congelado = true;
                            IdCongelacion = 0;
                        }
                    }
                else
                    {
                        bl_plan_congelado = false;
                        IdCongelacion = 0;

                    }
                }
                else
                {
                    // Fallback lookup; a hit marks the plan frozen but never supplies an id.
                    entCongela = objComgelacion.GetCongelacionesEstadoEspTodo(Convert.ToInt32(numAbonado), objSession.cdgimnasio);
                    if (entCongela != null)
                    {
                        bl_plan_congelado = true;
                        IdCongelacion = 0;
                    }
                    else
                    {
                        bl_plan_congelado = false;
                        IdCongelacion = 0;

                    }
                }
                // Overwrites the row's Congelacion value, so the client receives the resolved id
                // (or 0) instead of the stored one.
                dtFacturaCortesia.Rows[0]["Congelacion"] = IdCongelacion;
                // CongelacionH carries the flag as "True" or "False", the text form of
                // Boolean.ToString.
                dtFacturaCortesia.Columns.Add(agregarColumnaValor("CongelacionH", bl_plan_congelado.ToString()));


                return dataTableJSON(dtFacturaCortesia);
            }
            else
            {
                // Callers must handle a null result as "no courtesy found", not as an empty JSON
                // table.
                return null;

            }
        }
        #endregion

        #region Guardar Acciones
        [WebMethod]
        public static bool GuardarAcciones(string dato)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }

            // The posted text is parsed into a dynamic JSON object, so field names are only
            // checked when the action code reads them.
            dynamic stuff = JsonConvert.DeserializeObject(dato);

           
            // The session user's identification is passed in both user parameters.
            return acciones(objSession.cdgimnasio, objSession.IdSucursal, objSession.IdentificacionUsuario, objSession.IdentificacionUsuario, stuff);
        }

        /// <summary>
        /// Runs the action posted for one courtesy plan and records the change of the plan (see AccionesFactura).
        /// </summary>
        private static bool acciones(int cdgimnasio, int idsucursal, string plusu_usuario, string indentificacionusuario, dynamic Jsondato)
        {
            // The label "Cortesías" is passed to EjecutarEspecial along with the parsed data, the
            // gym, the branch and the user identification.
            return AppCode.AccionesFactura.EjecutarEspecial(cdgimnasio, idsucursal, indentificacionusuario, Jsondato, "Cortesías");
        }
        #endregion


        #region Consulta de Congelación
        /// <summary>
        /// Plan and identification arrive as strings; the gym and branch come from the session.
        /// </summary>
        [WebMethod]
        public static bool ConsultadeCongelacion(string getidplan, string getidentificacion, int factura)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }

            return ConsultadeCongelaciones(objSession.cdgimnasio, getidplan, getidentificacion, factura, objSession.IdSucursal);
        }
        #endregion

        #region Metodo que retorna la lista de planes disponibles para cortesias
        /// <summary>
        /// Metodo que retorna la lista de planes disponibles para cortesias
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="idRol"></param>
        /// <returns>
        /// retorna la lista de planes disponibles para cortesias
        /// </returns>
        private static List<Planes> listaPlanes(int cdgimnasio, int idRol)
        {

            // A non-zero role limits the plans to those the profile may give as courtesies; role 0
            // uses every gym plan without additional payment. Both lists are sorted by
            // description.
            List<Planes> planesAll = new List<Planes>();
            PlanesBll objPlanesBll = new PlanesBll(cdgimnasio);
            List<gim_planes> listaDePlanes = new List<gim_planes>();
            if (idRol != 0)
            {
                List<gim_planes> planesPerfil = new List<gim_planes>();
                planesPerfil = objPlanesBll.ListPlanesByGymAndProfilesAllowCourtesies(cdgimnasio, idRol);
                listaDePlanes = (from p in planesPerfil orderby p.pla_descripc select p).ToList();
            }
            else
            {
                List<gim_planes> planesGym = new List<gim_planes>();
                planesGym = objPlanesBll.ListaDePlanesByGymWithOutAdditionalPayment(cdgimnasio);
                listaDePlanes = (from p in planesGym orderby p.pla_descripc select p).ToList();
            }


            // When the role-based list is empty, it falls back to the gym-wide list, so a role
            // with no courtesy plans still sees plans.
            if (listaDePlanes.Count <= 0)
            {
                listaDePlanes = new List<gim_planes>();
                List<gim_planes> planesGym = new List<gim_planes>();
                planesGym = objPlanesBll.ListaDePlanesByGymWithOutAdditionalPayment(cdgimnasio);
                listaDePlanes = (from p in planesGym orderby p.pla_descripc select p).ToList();
            }

            gim_dian resolucionFacturacion = new gim_dian();
            // dian() reads the session without checking it, so this method needs a live employee
            // session. The call also updates cdDian.
            resolucionFacturacion = dian();
            if (resolucionFacturacion == null)
            {
                throw new Exception("No se encontró resolución de facturación configurada");
            }

            // The resolution's IVA-included flag sets every plan's inclido to "SI" or "NO",
            // whatever the plan's own rate.
            bool blIVAIncluido = resolucionFacturacion.dia_iva_incluido;
            foreach (gim_planes planAux in listaDePlanes)
            {
                bool compartido = false;
                int numPersonas = 0;
                double grabarvalor = 0;

                double porciva = 0;
                double valtotaliva = 0;

                Planes plan = new Planes();
                plan.id = Convert.ToInt32(planAux.pla_codigo.ToString());

                plan.nombre = planAux.pla_descripc.ToString();

                // A plan's own IVA rate is used when it is positive. A null or zero rate is
                // replaced by the resolution's default rate (dia_iva_por).
                porciva = (planAux.pla_por_iva == null) ? 0 : Convert.ToInt32(planAux.pla_por_iva);
                if (porciva > 0)
                {
                    if (blIVAIncluido)
                    {
                        plan.inclido = "SI";
                        valtotaliva = 0;
                        grabarvalor = 0;


                    }
                    else
                    {
                        plan.inclido = "NO";
                        valtotaliva = 0;
                        grabarvalor = 0;
                    }
                }
                else
                {
                    porciva = resolucionFacturacion.dia_iva_por;
                    if (blIVAIncluido)
                    {
                        plan.inclido = "SI";
                        valtotaliva = 0;
                        grabarvalor = 0;

                    }
                    else
                    {
                        plan.inclido = "NO";
                        valtotaliva = 0;
                        grabarvalor = 0;

                    }
                }

                plan.valor = Math.Round(grabarvalor,0).ToString();
                plan.iva = porciva.ToString();
                plan.ivatotal = valtotaliva.ToString();
                



                // A plan counts as shared only when pla_cantidad_personas is above 1; null, 0 or 1
                // leave compartido false and personas 0.
                if (planAux.pla_cantidad_personas != null)
                {
                    if (Convert.ToInt32(planAux.pla_cantidad_personas) > 1)
                    {
                        compartido = true;
                        numPersonas = Convert.ToInt32(planAux.pla_cantidad_personas);
                    }
                }

                string planTipo = "";
                // Codes are trimmed before comparing, so padded values still match. "M" maps to
                // MENSUALIDAD, or to DIAS when the monthly subtype is "D". "T" maps to TIQUETERA,
                // and any other code leaves the type empty.
                if (planAux.pla_tipo != null && planAux.pla_tipo.Trim() == "M")
                {
                    planTipo = "MENSUALIDAD";
                    if (planAux.pla_tipoMensualidad != null && planAux.pla_tipoMensualidad.Trim() == "D")
                    {
                        planTipo = "DIAS";
                    }
                }
                else if (planAux.pla_tipo != null && planAux.pla_tipo.Trim() == "T")
                {
                    planTipo = "TIQUETERA";
                }

                plan.tipo = planTipo;
                plan.dias = Convert.ToInt32(planAux.pla_cantidad);
                // A null ticket count becomes 0 before conversion.
                plan.tiquetes = Convert.ToInt32(planAux.pla_can_tiq_spi == null ? 0 : planAux.pla_can_tiq_spi);
                plan.compartido = compartido;
                plan.personas = numPersonas;

                plan.bitPermitirSimultaneos = planAux.pla_permitir_simultaneos;
                planesAll.Add(plan);
            }

            return planesAll;
        }
        #endregion
        #region Creación de la columna
        /// <summary>
        /// Builds a string column whose only content is its DefaultValue, so the given value is
        /// added to the table as one constant for every row.
        /// </summary>
        private static DataColumn agregarColumnaValor(string nombreColumna, string valor)
        {
            DataColumn info = new DataColumn(nombreColumna, typeof(System.String));

            info.DefaultValue = valor;

            return info;
        }
        #endregion
        #region Metodo que retorna la lista de planes del gimnasio
        /// <summary>
        /// Metodo que retorna la lista de planes del gimnasio
        /// </summary>
        /// <param name="cdgimnasio">Codigo del gimnasio</param>
        /// <returns>
        ///retorna la lista de planes del gimnasio
        /// </returns>
        public static List<DropDownInfoEntityString> GetlistPlan(int cdgimnasio)
        {
            Funciones objfunciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            PlanesBll objPlanesBll = new PlanesBll();
        
            // Options come back sorted by Description only. This method has no WebMethod
            // attribute, so it serves server code rather than page calls.
            list = objPlanesBll.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> lOrdenada =
             (from l in list
              orderby l.Description
              select l).ToList();
            return lOrdenada;
        }
        #endregion
        #region Metodo que retorna la lista de empleados
        /// <summary>
        /// Metodo que retorna la lista de empleados
        /// </summary>
        /// <param name="cdgimnasio">Codigo del gimnasio</param>
        /// <returns>
        /// retorna la lista de empleados
        /// </returns>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {

            Funciones objfunciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            EmpleadosBll objEmpleadosBll = new EmpleadosBll();

            // Same pattern as GetlistPlan: employees of the given gym, sorted by Description.
            list = objEmpleadosBll.GetDropDownListInfo(cdgimnasio);

            List<DropDownInfoEntityString> lOrdenada =
                (from l in list
                orderby l.Description
                select l).ToList();

            return lOrdenada;
        }
        #endregion
        #region Metodo que retorna la lista de cliente de cortesias con nombre y documento
        /// <summary>
        /// Metodo que retorna la lista de cliente de cortesias con nombre y documento
        /// </summary>
        /// <param name="cdgimnasio">Codigo del gimnasio</param>
        /// <param name="cc">Documento que se busca</param>
        /// <returns>
        /// retorna la lista de cliente de cortesias con nombre y documento
        /// </returns>
        private static List<ClienteGen> listaClientesGen(int cdgimnasio, string cc)
        {
            List<ClienteGen> clientes = new List<ClienteGen>();

            ClientesBll objClienteBLL = new ClientesBll(cdgimnasio);
            DataTable dtAbonados = new DataTable("XD");
            // The document is trimmed before the search, so padded input matches.
            dtAbonados = objClienteBLL.consultarClientesParaCortesias(cdgimnasio, cc.Trim());
            // Returns null, not an empty list, when no client matches; callers must check for
            // null.
            if (dtAbonados.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (DataRow rowCliente in dtAbonados.Rows)
                {
                    ClienteGen cliente = new ClienteGen();
                    cliente.identificacion = rowCliente["cli_identifi"].ToString();
                    cliente.nombre = rowCliente["nombre_cliente"].ToString();
                    // grupof is compared with "True", the text form of a boolean column, to set
                    // grupofamiliar to "SI" or "NO".
                    string gru= rowCliente["grupof"].ToString();
                    cliente.grupo = rowCliente["grupo"].ToString();
                    cliente.subgrupo = rowCliente["subgrupo"].ToString();
                    // Commas become dots so the discount text uses a dot as decimal separator, for
                    // example "12,5" becomes "12.5".
                    cliente.descuento = rowCliente["subgrupodescuento"].ToString().Replace(",", ".");
                    // Company fields are always blank here.
                    cliente.nitEmpresa = "";
                    cliente.nombreEmpresa = "";
                    cliente.Tipo = rowCliente["Tipo"].ToString();
                    if (gru== "True")
                    {
                        cliente.grupofamiliar = "SI";
                    }
                    else
                    {
                        cliente.grupofamiliar = "NO";
                    }
                    


                    clientes.Add(cliente);
                }
                return clientes;
            }
        }
        #endregion
        #region Obtención de Resolución Dian Web
        /// <summary>
        /// Consulta la resolución dian por medio de la sucursal
        /// </summary>
        /// <returns></returns>
        public static gim_dian dian()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            SucursalesBll objSucursalesBll = new SucursalesBll(objSession.cdgimnasio);
            gim_sucursales objSucursal = new gim_sucursales();
            // The branch's suc_intfkCodigoDianWeb picks which resolution is loaded.
            objSucursal = objSucursalesBll.GetSucursalById(objSession.IdSucursal, objSession.cdgimnasio);
            DianBll objDianBll = new DianBll(objSession.cdgimnasio);
            gim_dian fact = new gim_dian();
            fact = objDianBll.GetDianByIdDian(Convert.ToInt32(objSucursal.suc_intfkCodigoDianWeb), objSession.cdgimnasio);
            if (fact != null)
            {

                // Besides returning the resolution, stores the next invoice number as text in
                // cdDian; for example current number 150 gives "151". With no resolution, cdDian
                // becomes "0".
                cdDian = (fact.dia_numero_actual + 1).ToString();

            }
            else
            {
                cdDian = "0";
            }

            return fact;



        }
        #endregion
    }
}
