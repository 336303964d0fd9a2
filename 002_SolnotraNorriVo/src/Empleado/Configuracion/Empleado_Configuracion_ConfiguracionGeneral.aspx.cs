using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.UI;

namespace Solnotra.NorriVo.Empleado.Configuracion
{
    public partial class Empleado_Configuracion_ConfiguracionGeneral : System.Web.UI.Page
    {
        /// <summary>
        /// All work is done through the static page methods below, which create their own page
        /// instance and read the session themselves.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        //O: CLIENTE SOLICITD -> Se pide que el empleado pueda segmentar por que periodos mandar encuesta médica
        private bool GuardarPeriodicidadParaEncuesta(bool check, int periodos, int cdgimnasio)
        {
            //Entidad donde se guarda, solo son estos campos por ahora
            tblConfiguracion oConfiguracion = new tblConfiguracion();

            //Gimnasio que pertenece el empleado
            ConfiguracionBll oConfiguracionBll = new ConfiguracionBll(cdgimnasio);

            //Asignamos los datos
            oConfiguracion.cdgimnasio = cdgimnasio;
            // Both values are stored as sent: the flag turns periodic questionnaires on or off and
            // periodos says how often, with no range check here on zero or negative counts.
            oConfiguracion.bitSolicitudEncuestaMedicaPorPeriodos = check;
            oConfiguracion.intPeriodosEncuestaMedicaPorPeriodos = periodos;

            //Guardamos
            return oConfiguracionBll.savePeriodicityPoll(oConfiguracion);
        }

        //O: CLIENTE SOLICITD -> Se pide que el empleado pueda segmentar por que periodos mandar encuesta médica
        #region Consulta los datos de configuración actuales
        private tblConfiguracion ConsultarPeriodicidadParaEncuesta(int cdgimnasio)
        {
            //Gimnasio que pertenece el empleado
            ConfiguracionBll oConfiguracionBll = new ConfiguracionBll(cdgimnasio);

            //Aquië no importa el id de la configuracion
            return oConfiguracionBll.GetConfiguration(cdgimnasio);
        }
        #endregion

        #region Datos de las sucursales del gimnasio
        /// <summary>
        /// Returns an empty list when the gym has no branches, leaving the selector empty rather
        /// than failing.
        /// </summary>
        private 
            #region List<EKeyValue> ConsultarSucursales(int cdgimnasio)
                List<EKeyValue> ConsultarSucursales(int cdgimnasio)
            #endregion
            {
            //Instanciamos de sucursales de tipo Bll
            SucursalesBll oSucursalesBll = new SucursalesBll();
            //Obtenemos la lista de sucursales a partir del gimnasio
            List<gim_sucursales> oSucursales = oSucursalesBll.listaSucursalesByGym(cdgimnasio);
            //Instanciamos la lista de llave-valor
            List<EKeyValue> oLstKeyValue = new List<EKeyValue>();
            //Los agregamos a la lista que retornaremos y así llenar la caja de texto
            foreach(gim_sucursales oSucursal in oSucursales)
            {
                // The branch id is sent as text under key and the branch name as value; the client
                // sends that key back as the integer idBranch, so it must stay a plain integer
                // string.
                oLstKeyValue.Add(new EKeyValue
                {
                    key = oSucursal.suc_intpkIdentificacion.ToString(),
                    value = oSucursal.suc_strNombre
                });
            }
            //Retornamos
            return oLstKeyValue;
        }
        #endregion

        #region private string ConsultarEmailSucursal(int cdgimnasio, int idSucursal)
        /// <summary>
        /// The branch is looked up by id and the session's gym; if the lookup finds nothing and
        /// returns null, reading the mail field throws.
        /// </summary>
        private string ConsultarEmailSucursal(int cdgimnasio, int idSucursal)
        {
            //Instanciamos de sucursales de tipo Bll
            SucursalesBll oSucursalesBll = new SucursalesBll(cdgimnasio);

            //Instanciamos la entidad que tiene el email de dicha sucursal
            gim_sucursales oSucursal = new gim_sucursales();

            //La obtenemos
            oSucursal = oSucursalesBll.GetBranchById(idSucursal, cdgimnasio);

            //Retornamos
            return oSucursal.suc_strMail;
        }
        #endregion

        #region private bool GuardarEmailPorSucursal(int idSucursal, string email, int cdgimnasio)
        /// <summary>
        /// Only the id, gym and mail are filled in; the remaining branch fields keep their
        /// defaults, so saveMailBranch has to write just the mail.
        /// </summary>
        private bool GuardarEmailPorSucursal(int idSucursal, string email, int cdgimnasio)
        {
            //Entidad donde se guarda, solo son estos campos por ahora
            tblConfiguracion oConfiguracion = new tblConfiguracion();

            //Instanciamos de sucursales de tipo Bll
            SucursalesBll oSucursalesBll = new SucursalesBll(cdgimnasio);

            //Instanciamos la entidad que se guarda
            gim_sucursales oSucursal = new gim_sucursales();

            //Asignamos los datos
            oSucursal.suc_intpkIdentificacion = idSucursal;
            // The gym always comes from the employee session, never from the request, so a branch
            // id is only ever paired with the signed-in employee's gym.
            oSucursal.cdgimnasio = cdgimnasio;
            oSucursal.suc_strMail = email;

            //LLamamos al método
            return oSucursalesBll.saveMailBranch(oSucursal);
        }
        #endregion

        #region WEBSERVICES

        //O: CLIENTE SOLICITD -> Se pide que el empleado pueda segmentar por que periodos mandar encuesta médica
        #region Guardar la periodicidad
        [WebMethod]
        public static bool savePeriodicityPoll(bool check, int periodos)
        {
            //Instanciamos
            Empleado_Configuracion_ConfiguracionGeneral oPage = new Empleado_Configuracion_ConfiguracionGeneral();

            //Obtenemos el objecto de session
            ObjSession objSession = new ObjSession();

            //Obtenemos la sessión actual
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            // Without an employee session the save is refused with false and nothing is written,
            // so the client must treat false as either not signed in or a failed save.
            if(objSession == null)
                return false;

            //Guardamos y el cdgimnasio 
            return oPage.GuardarPeriodicidadParaEncuesta(check, periodos, objSession.cdgimnasio);
        }
        #endregion

        //O: CLIENTE SOLICITD -> Se pide que el empleado pueda segmentar por que periodos mandar encuesta médica
        #region Seleccionar la periodicidad
        [WebMethod]
        public static tblConfiguracion selectPeriodicityPoll()
        {
            //Instanciamos
            Empleado_Configuracion_ConfiguracionGeneral oPage = new Empleado_Configuracion_ConfiguracionGeneral();

            //Obtenemos el objecto de session
            ObjSession objSession = new ObjSession();

            //Obtenemos la sessión actual
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            // A missing session yields null rather than an error, so the page script has to handle
            // a null configuration object as well as a real one.
            if (objSession == null)
                return null;

            //Consultamos con el cdgimnasio 
            return oPage.ConsultarPeriodicidadParaEncuesta(objSession.cdgimnasio);
        }
        #endregion

        #region Consultar datos de sucursales del gimnasio
        /// <summary>
        /// Every page method reads the same "Empleado" session key; if that key changes, all five
        /// must change together.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> selectBranches()
        {
            //Instanciamos
            Empleado_Configuracion_ConfiguracionGeneral oPage = new Empleado_Configuracion_ConfiguracionGeneral();

            //Obtenemos el objecto de session
            ObjSession objSession = new ObjSession();

            //Obtenemos la sessión actual
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            // Unlike the save methods, the read methods throw when there is no session; page
            // methods return a thrown exception to the caller as a failed request, not as a value.
            if (objSession == null)
                throw new Exception("Debes iniciar sesión.");

            //Retornamos
             return oPage.ConsultarSucursales(objSession.cdgimnasio);
        }
        #endregion

        #region Consultar el email de la sucursal
        [WebMethod]
        public static string selectBranchMail(int idBranch)
        {
            //Instanciamos
            Empleado_Configuracion_ConfiguracionGeneral oPage = new Empleado_Configuracion_ConfiguracionGeneral();

            //Obtenemos el objecto de session
            ObjSession objSession = new ObjSession();

            //Obtenemos la sessión actual
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
                throw new Exception("Debes iniciar sesión.");

            //Retornamos
            return oPage.ConsultarEmailSucursal(objSession.cdgimnasio, idBranch);
        }
        #endregion

        #region Guardar el email
        [WebMethod]
        public static bool saveBranchMail(int idBranch, string email)
        {
            //Instanciamos
            Empleado_Configuracion_ConfiguracionGeneral oPage = new Empleado_Configuracion_ConfiguracionGeneral();

            //Obtenemos el objecto de session
            ObjSession objSession = new ObjSession();

            //Obtenemos la sessión actual
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
                return false;

            //Guardamos y el cdgimnasio 
            return oPage.GuardarEmailPorSucursal(idBranch, email, objSession.cdgimnasio);
        }
        #endregion
        #endregion
    }
}
