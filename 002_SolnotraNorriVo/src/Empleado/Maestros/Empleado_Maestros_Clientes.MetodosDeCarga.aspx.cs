/*
 * Serves the client master page's AJAX calls through static page web methods: a run of lookups
 * that each fetch one gym's drop-down entries from a business-layer class and return them sorted
 * by description, plus actions on client records and a client listing. The lookups use the gym
 * code the caller sends. The activate, deactivate, delete and listing methods instead read the
 * employee's ObjSession from the "Empleado" session key, throw "DeadSession" when it is missing,
 * and use the session's gym. The listing turns each row of a stored-procedure DataTable into a
 * ClientesConsulta of trimmed strings, and some search types add extra columns. Every method
 * rethrows whatever it catches, so failures reach the caller.
 */
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Maestros
{
    public partial class Empleado_Maestros_Clientes : System.Web.UI.Page
    {
        #region metodosdecarga

        /// <summary>
        /// This is the pattern for all the lookups that follow. The BLL returns the gym's entries,
        /// OrderBy sorts them by Description with the default string comparer, and ToList builds a
        /// new list, so the caller gets its own copy. No session is read here, so the gym code
        /// comes only from the argument.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistHowdidyouKnow(int cdgimnasio)
        {
            try
            {
                var objFunciones = new Funciones();
                var lisSource = new List<DropDownInfoEntityString>();
                var ComoSupoBLL = new ComoSupoBll();

                lisSource = ComoSupoBLL.GetDropDownListInfo(cdgimnasio);
                // OrderBy is stable, so entries with equal descriptions keep the order the BLL
                // gave. For example, "Radio", "Amigo" and "Internet" come back as "Amigo",
                // "Internet", "Radio".
                var listSourceOrder = lisSource.OrderBy(o => o.Description).ToList();

                return listSourceOrder;

            }
            catch (Exception err)
            {
                // Any BLL failure is rethrown unchanged, so the caller sees a failed call rather
                // than an empty list.
                throw err;
            }
         
        }

        /// <summary>
        /// Same lookup pattern, with entries from EPSBll.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistEPS(int cdgimnasio)
        {
            try
            {
                var objFunciones = new Funciones();
                var lisSource = new List<DropDownInfoEntityString>();
                var EPSBLL = new EPSBll();

                lisSource = EPSBLL.GetDropDownListInfo(cdgimnasio);
                var listSourceOrder = lisSource.OrderBy(o => o.Description).ToList();

                return listSourceOrder;

            }
            catch (Exception err)
            {

                throw err;
            }
       
        }

        /// <summary>
        /// Same lookup pattern, with entries from EmpresasClientesBll.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistConpanies(int cdgimnasio)
        {
            try
            {
                var objFunciones = new Funciones();
                var lisSource = new List<DropDownInfoEntityString>();
                var EmpresaClienteBLL = new EmpresasClientesBll();

                lisSource = EmpresaClienteBLL.GetDropDownListInfo(cdgimnasio);
                var listSourceOrder = lisSource.OrderBy(o => o.Description).ToList();

                return listSourceOrder;

            }
            catch (Exception err)
            {
                throw err;
            }
         
        }

        /// <summary>
        /// Same lookup pattern, with entries from HobbiesBll.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistHobbie(int cdgimnasio)
        {
           
            try
            {
                var objFunciones = new Funciones();
                var lisSource = new List<DropDownInfoEntityString>();
                var HobbieBLL = new HobbiesBll();

                lisSource = HobbieBLL.GetDropDownListInfo(cdgimnasio);
                var listSourceOrder = lisSource.OrderBy(o => o.Description).ToList();

                return listSourceOrder;

            }
            catch (Exception err)
            {
                throw err;
            }
           
        }

        /// <summary>
        /// Same lookup pattern, with entries from MedioTransporteBll.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistTransportWays(int cdgimnasio)
        {
            try
            {
                var objFunciones = new Funciones();
                var lisSource = new List<DropDownInfoEntityString>();
                var MedioTransporteBLL = new MedioTransporteBll();
                
                lisSource = MedioTransporteBLL.GetDropDownListInfo(cdgimnasio);
                var listSourceOrder = lisSource.OrderBy(o => o.Description).ToList();

                return listSourceOrder;

            }
            catch (Exception err)
            {
                throw err;
            }
           
        }

        /// <summary>
        /// Same lookup pattern, with entries from EstratosBll.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistEstratos(int cdgimnasio)
        {
            try
            {
                var objFunciones = new Funciones();
                var lisSource = new List<DropDownInfoEntityString>();
                var EstratosBLL = new EstratosBll();

                lisSource = EstratosBLL.GetDropDownListInfo(cdgimnasio);
                var listSourceOrder = lisSource.OrderBy(o => o.Description).ToList();

                return listSourceOrder;

            }
            catch (Exception err)
            {

                throw err;
            }
         
        }

        /// <summary>
        /// Same lookup pattern, with entries from ProgramasBll.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistProgram(int cdgimnasio)
        {
            try
            {
                var objFunciones = new Funciones();
                var lisSource = new List<DropDownInfoEntityString>();
                var ProgramasBLL = new ProgramasBll();

                lisSource = ProgramasBLL.GetDropDownListInfo(cdgimnasio);
                var listSourceOrder = lisSource.OrderBy(o => o.Description).ToList();

                return listSourceOrder;

            }
            catch (Exception err)
            {
                throw err;
            }
           
        }

        /// <summary>
        /// Same lookup pattern, with entries from TipoIdentificacionBll.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistDocumentType(int cdgimnasio)
        {
            try
            {
                var objFunciones = new Funciones();
                var lisSource = new List<DropDownInfoEntityString>();
                var TipoIdentificacionBLL = new TipoIdentificacionBll();

                lisSource = TipoIdentificacionBLL.GetDropDownListInfo(cdgimnasio);
                var listSourceOrder = lisSource.OrderBy(o => o.Description).ToList();

                return listSourceOrder;

            }
            catch (Exception err)
            {

                throw err;
            }
           
        }
        
        /// <summary>
        /// Same lookup pattern, with entries from PlanesBll.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistPlan(int cdgimnasio)
        {
            try
            {
                var objFunciones = new Funciones();
                var lisSource = new List<DropDownInfoEntityString>();
                var PlanesBLL = new PlanesBll();

                lisSource = PlanesBLL.GetDropDownListInfo(cdgimnasio);
                var listSourceOrder = lisSource.OrderBy(o => o.Description).ToList();

                return listSourceOrder;

            }
            catch (Exception err)
            {

                throw err;
            }
           
        }

        /// <summary>
        /// Same lookup pattern, with entries from SucursalesBll.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistBranchOffices(int cdgimnasio)
        {
            try
            {
                var objFunciones = new Funciones();
                var lisSource = new List<DropDownInfoEntityString>();
                var SucursalesBLL = new SucursalesBll();

                lisSource = SucursalesBLL.GetDropDownListInfo(cdgimnasio);
                var listSourceOrder = lisSource.OrderBy(o => o.Description).ToList();

                return listSourceOrder;

            }
            catch (Exception err)
            {

                throw err;
            }
           
        }

        /// <summary>
        /// Same lookup pattern, with entries from BarriosBll.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistNeighbourhood(int cdgimnasio)
        {
            try
            {
                var objFunciones = new Funciones();
                var lisSource = new List<DropDownInfoEntityString>();
                var BarriosBLL = new BarriosBll();

                lisSource = BarriosBLL.GetDropDownListInfo(cdgimnasio);
                var listSourceOrder = lisSource.OrderBy(o => o.Description).ToList();

                return listSourceOrder;

            }
            catch (Exception err)
            {

                throw err;
            }
           
        }

        /// <summary>
        /// Same lookup pattern, with entries from MedicinaPrepagadaBll.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistMachine(int cdgimnasio)
        {
            try
            {
                var objFunciones = new Funciones();
                var lisSource = new List<DropDownInfoEntityString>();
                var MedicinaPrepagadaBLL = new MedicinaPrepagadaBll();

                lisSource = MedicinaPrepagadaBLL.GetDropDownListInfo(cdgimnasio);
                var listSourceOrder = lisSource.OrderBy(o => o.Description).ToList();

                return listSourceOrder;

            }
            catch (Exception err)
            {

                throw err;
            }
        
        }

        /// <summary>
        /// Same lookup pattern, with entries from NivelIngresosBll.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistDeposit(int cdgimnasio)
        {
            try
            {
                var objFunciones = new Funciones();
                var lisSource = new List<DropDownInfoEntityString>();
                var NivelIngresosBLL = new NivelIngresosBll();

                lisSource = NivelIngresosBLL.GetDropDownListInfo(cdgimnasio);
                var listSourceOrder = lisSource.OrderBy(o => o.Description).ToList();

                return listSourceOrder;

            }
            catch (Exception err)
            {

                throw err;
            }
          
        }

        /// <summary>
        /// Same lookup pattern, with entries from PaisesBll; the gym code is passed on as given.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistPais(int cdgimnasio)
        {
            try
            {
                var objFunciones = new Funciones();
                var lisSource = new List<DropDownInfoEntityString>();
                var PaisesBLL = new PaisesBll();

                lisSource = PaisesBLL.GetDropDownListInfo(cdgimnasio);
                var listSourceOrder = lisSource.OrderBy(o => o.Description).ToList();

                return listSourceOrder;

            }
            catch (Exception err)
            {

                throw err;
            }
           
        }

        /// <summary>
        /// Same lookup pattern, with entries from EmpleadosBll.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            try
            {
                var objFunciones = new Funciones();
                var lisSource = new List<DropDownInfoEntityString>();
                var EmpleadosBLL = new EmpleadosBll();

                lisSource = EmpleadosBLL.GetDropDownListInfo(cdgimnasio);
                var listSourceOrder = lisSource.OrderBy(o => o.Description).ToList();

                return listSourceOrder;

            }
            catch (Exception err)
            {

                throw err;
            }
            
        }

        #endregion

        [System.Web.Services.WebMethod]
        public static bool ActivarMaestro(string idMaestro, int cdgimnasio)
        {
            try
            {
                // The client is the session's gym's, whatever gym the caller names.
                ObjSession session = (ObjSession)HttpContext.Current.Session["Empleado"];
                // A missing session raises "DeadSession", which the catch below rethrows, so the
                // caller gets a fault with that message rather than false.
                if (session == null)
                    throw new Exception("DeadSession");
                ClientesBll clientesBll = new ClientesBll();
                // idMaestro is passed through untrimmed, and the BLL's bool result is returned
                // unchanged.
                return clientesBll.UpdateActivarCliente(idMaestro, session.cdgimnasio);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        [System.Web.Services.WebMethod]
        public static bool InActivarMaestro(string idMaestro, int cdgimnasio)
        {
            try
            {
                // The client is the session's gym's, whatever gym the caller names.
                ObjSession session = (ObjSession)HttpContext.Current.Session["Empleado"];
                // The session check mirrors ActivarMaestro, so a dead session surfaces the same
                // "DeadSession" fault.
                if (session == null)
                    throw new Exception("DeadSession");
                ClientesBll clientesBll = new ClientesBll();
                // The BLL's bool result is returned as is.
                return clientesBll.UpdateInActivarCliente(idMaestro, session.cdgimnasio);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        [System.Web.Services.WebMethod]
        public static bool eliminarMaestro(string idMaestro, int cdgimnasio)
        {
            try
            {
                // The client is the session's gym's, whatever gym the caller names.
                ObjSession session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");
                ClientesBll clientesBll = new ClientesBll();
                // idMaestro is used as the client's identification together with the session's
                // gym, matching how ActivarMaestro and InActivarMaestro look a client up.
                return clientesBll.DeleteByIdentificacionYGym(idMaestro, session.cdgimnasio);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        [System.Web.Services.WebMethod]
        public static bool deleteFootPrint(int id)
        {
            try
            {
                HuellaBll huellaBll = new HuellaBll();
                // The if/else returns exactly what Elimnar reports: true when it succeeds,
                // otherwise false. Any exception is rethrown by the catch.
                if (huellaBll.Elimnar(id 
                    ))
                    return true;
                else
                    return false;
            }
            catch(Exception err)
            {
                throw err;
            }
        }
        

        /// <summary>
        /// This method filters by branch, search type and free text within the session's gym. It
        /// returns one ClientesConsulta per row, or null when nothing matches.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<ClientesConsulta> listCliente(int cdgimnasio, int idsucursal, int tipo, string busqueda)
        {
            try
            {
                // The clients are the session's gym's, whatever gym the caller names.
                ObjSession session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");
                // Overwriting the parameter means both the stored procedure and the Id_gymnasio
                // field set below carry the session's gym.
                cdgimnasio = session.cdgimnasio;
                ClientesBll clientesBll = new ClientesBll();
                Funciones funciones = new Funciones();
                List<ClientesConsulta> listClientes = new List<ClientesConsulta>();
                DataTable dt = new DataTable("XD");

                // Branch, gym, search type and search text are passed in that order. The column
                // names read below have to exist in the result, or the indexer throws.
                dt = clientesBll.ConsultadeClientesSP(idsucursal,cdgimnasio,tipo,busqueda);
                
                // An empty result gives null, not an empty list, so the client script has to treat
                // null as "no clients".
                if (dt.Rows.Count == 0)
                    return null;

                // Every field is read as text through ToString().Trim(). A DBNull column becomes
                // an empty string, and dates and flags arrive in whatever string form the column's
                // type produces.
                foreach(DataRow dr in dt.Rows)
                {
                    ClientesConsulta MetodosClientes = new ClientesConsulta();
                    MetodosClientes.Documento = dr["Documento"].ToString().Trim();
                    MetodosClientes.Identificacion_del_cliente = dr["Identificacion_del_cliente"].ToString().Trim();
                    MetodosClientes.Nombre_del_cliente = dr["Nombre_del_cliente"].ToString().Trim();
                    MetodosClientes.Numero_de_telefono = dr["Numero_de_telefono"].ToString().Trim();
                    MetodosClientes.Numero_de_celular = dr["Numero_de_celular"].ToString().Trim();
                    MetodosClientes.Barrio = dr["Barrio"].ToString().Trim();
                    MetodosClientes.Sexo = dr["Sexo"].ToString().Trim();
                    MetodosClientes.Dia_Mes = dr["Dia_Mes"].ToString().Trim();
                    MetodosClientes.Fecha_de_nacimiento = dr["Fecha_de_nacimiento"].ToString().Trim();
                    MetodosClientes.Direccion = dr["Direccion"].ToString().Trim();
                    MetodosClientes.Fecha_de_ingreso = dr["Fecha_de_ingreso"].ToString().Trim();
                    MetodosClientes.Como_supo = dr["Como_supo"].ToString().Trim();
                    MetodosClientes.Correo = dr["Correo"].ToString().Trim();
                    MetodosClientes.Universidad = dr["Universidad"].ToString().Trim();
                    MetodosClientes.Eps = dr["Eps"].ToString().Trim();
                    MetodosClientes.Profesion = dr["Profesion"].ToString().Trim();
                    MetodosClientes.Grupo = dr["Grupo"].ToString().Trim();
                    MetodosClientes.Subgrupo = dr["Subgrupo"].ToString().Trim();
                    MetodosClientes.Hobbie = dr["Hobbie"].ToString().Trim();
                    MetodosClientes.Nivel_de_ingreso = dr["Nivel_de_ingreso"].ToString().Trim();
                    MetodosClientes.Sucursal = dr["Sucursal"].ToString().Trim();
                    MetodosClientes.Nit_empresa = dr["Nit_empresa"].ToString().Trim();
                    MetodosClientes.Referido = dr["Referido"].ToString().Trim();
                    MetodosClientes.Comercial = dr["Comercial"].ToString().Trim();
                    MetodosClientes.Codigo_plan = dr["Codigo_plan"].ToString().Trim();
                    MetodosClientes.Locker = dr["Locker"].ToString().Trim();
                    MetodosClientes.Grupo_familiar = dr["Grupo_familiar"].ToString().Trim();
                    MetodosClientes.Autoriza_email = dr["Autoriza_email"].ToString().Trim();
                    MetodosClientes.Autoriza_SMS = dr["Autoriza_SMS"].ToString().Trim();
                    MetodosClientes.Autoriza_envio_de_informacion = dr["Autoriza_envio_de_informacion"].ToString().Trim();
                    MetodosClientes.Autoriza_el_uso_de_huella = dr["Autoriza_el_uso_de_huella"].ToString().Trim();
                    MetodosClientes.Codigo_tarjeta = dr["Codigo_tarjeta"].ToString().Trim();
                    MetodosClientes.Replicado_a_TG = dr["Replicado_a_TG"].ToString().Trim();


                    //ESTO PARA LA COLUUMNAS DE MANERA DINAMICA
                    if (tipo == 4 || tipo == 3)
                    {
                        // Only search types 3 and 4 read these payment, last-entry and
                        // minor-authorisation columns. For any other tipo they keep the
                        // ClientesConsulta default.
                        MetodosClientes.Estado_de_pago = dr["Estado_de_pago"].ToString().Trim();
                        MetodosClientes.Ultimo_pago_exitoso = dr["Ultimo_pago_exitoso"].ToString().Trim();
                        MetodosClientes.Ultimo_pago_fallido = dr["Ultimo_pago_fallido"].ToString().Trim();
                        MetodosClientes.Ultimo_ingreso = dr["Ultimo_ingreso"].ToString().Trim();
                        MetodosClientes.Estado_pasos_Web = dr["Estado_pasos_Web"].ToString().Trim();
                        MetodosClientes.Autorizacion_Menor = dr["Autorizacion_Menor"].ToString().Trim();
                        MetodosClientes.Fecha_autorizacion_menor = dr["Fecha_autorizacion_menor"].ToString().Trim();
                        // campo1 to campo3 are read by position, columns 40 to 42, so they depend
                        // on the column order of the procedure's result. A result with fewer than
                        // 43 columns throws IndexOutOfRangeException.
                        MetodosClientes.campo1 = dr[40].ToString().Trim();
                        MetodosClientes.campo2 = dr[41].ToString().Trim();
                        MetodosClientes.campo3 = dr[42].ToString().Trim();
                    }

                    // Each row also records the branch and gym it was listed under, as text. For
                    // example, idsucursal 2 with session gym 15 gives "2" and "15".
                    MetodosClientes.intsucursalact = idsucursal.ToString().Trim();
                    MetodosClientes.Id_gymnasio = cdgimnasio.ToString().Trim();
                    listClientes.Add(MetodosClientes);

                }
                return listClientes;
            }
            catch(Exception err)
            {
                throw err;
            }
        }

        // The page's web method of this name is the one that reads the gym from the session: two web methods of one name stop every web method of the page.
        public static bool consultarIdClienteAlfanumerico(int cdgimnasio)
        {
            try{
                ConfiguracionBll configuracionBll = new ConfiguracionBll();
                // The result is ConfiguracionBll's answer for the gym code passed in; nothing here
                // consults the session.
                bool alfa = configuracionBll.ValidarIdentificacionString(cdgimnasio);
                return alfa;
            }
            catch(Exception err){
                throw err;
            }
        }

    }
}
