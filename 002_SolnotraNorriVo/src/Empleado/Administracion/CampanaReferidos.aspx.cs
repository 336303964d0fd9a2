/*
 * Serves page methods that let a logged-in employee list branches, and list, read, save and delete
 * referral campaigns for the gym held in the employee session. Each static WebMethod reads the
 * ObjSession stored under the "Empleado" session key and rejects a missing one. It then builds a
 * throwaway page instance to reach the private helpers and passes the session's cdgimnasio, so the
 * gym never comes from the client. Reads by id, edits and deletes first go through
 * getCampaingOfGym, which refuses campaigns of another gym. Saves then check that the dates do not
 * overlap another campaign of the same branch before writing.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;



using Suprema;
using NorriVo.Core.Vistas.Empleado;
using System.Web.Services;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_Administracion_CampanaReferidos : System.Web.UI.Page
    {

        private ObjSession session_Emp = new ObjSession();
        private Filtro f = new Filtro();
        private Funciones fun = new Funciones();

        protected void Page_Load(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Returns the branch list for the given gym straight from SucursalesBll, with no filtering
        /// here.
        /// </summary>
        private List<eGenericEntity> selectBranch(int intempresa)
        {
            SucursalesBll oSucursal = new SucursalesBll();
            return oSucursal.getBranchsByGym(intempresa);
        }



        /// <summary>
        /// Copies the posted fields onto a fresh entity instead of saving data itself, so
        /// cdgimnasio comes only from the intempresa argument. Returns true when the write goes
        /// through. A failure in the ownership check, the overlap check or the BLL call is rethrown
        /// to the caller.
        /// </summary>
        private Boolean saveCampaing(gim_CampañaReferidos data, int intempresa, string type)
        {
            try
            {
                gim_CampañaReferidos values = new gim_CampañaReferidos();
                values.cdgimnasio = intempresa;
                values.cref_bitActivo = data.cref_bitActivo;
                values.cref_dtmFechaFinal = data.cref_dtmFechaFinal;
                values.cref_dtmFechaInicio = data.cref_dtmFechaInicio;
                values.cref_intIdSucursal = data.cref_intIdSucursal;
                values.cref_intNumeroDias = data.cref_intNumeroDias;
                values.cref_strDescripcion = data.cref_strDescripcion;

                CampañaReferidosBll oCampaña = new CampañaReferidosBll();
                // Only the exact string "edit" updates; any other value, including null, inserts.
                if (type == "edit")
                {
                    values.cref_intIdCampaña = data.cref_intIdCampaña;
                    // The returned entity is discarded. The call exists to throw when the id is
                    // unknown or belongs to another gym, before anything is validated or written.
                    getCampaingOfGym(oCampaña, intempresa, values.cref_intIdCampaña);
                    // Passing the campaign's own id makes the overlap check skip the stored copy
                    // of this record, so changing its dates is not reported as a clash with
                    // itself.
                    validarCruceDeCampaña(values.cref_dtmFechaInicio, values.cref_dtmFechaFinal, values.cref_intIdCampaña, intempresa, values.cref_intIdSucursal);
                    oCampaña.Update(values);
                }
                else
                {
                    // The id was not copied from data on this path, so the value passed is
                    // whatever the new entity holds by default.
                    validarCruceDeCampaña(values.cref_dtmFechaInicio, values.cref_dtmFechaFinal, values.cref_intIdCampaña, intempresa, values.cref_intIdSucursal);
                    oCampaña.Insert(values);
                }

                return true;
            }
            catch (Exception x)
            {
                throw x;
            }
        }



        private List<eReferredCampaing> selectCampaing(int intempresa)
        {
            CampañaReferidosBll oCampaña = new CampañaReferidosBll();
            return oCampaña.GetListaCampaña(intempresa);
        }

        /// <summary>
        /// Loads the campaign through the gym check and maps it to the view shape. Both dates are
        /// formatted as two-digit day, two-digit month and four-digit year joined by hyphens.
        /// </summary>
        private eReferredCampaing selectCampaingByID(int intempresa, int idCampaing)
        {
            CampañaReferidosBll oCampaña = new CampañaReferidosBll();
            gim_CampañaReferidos campaing = getCampaingOfGym(oCampaña, intempresa, idCampaing);
            eReferredCampaing campainData = new eReferredCampaing();

            campainData.intCampaingID = campaing.cref_intIdCampaña;
            campainData.dtmInitDate = campaing.cref_dtmFechaInicio.ToString("dd-MM-yyyy");
            campainData.dtmFinishDate = campaing.cref_dtmFechaFinal.ToString("dd-MM-yyyy");
            campainData.intBranchID = campaing.cref_intIdSucursal;
            campainData.bitState = campaing.cref_bitActivo;
            campainData.intGiftDays = campaing.cref_intNumeroDias;
            campainData.strDescription = campaing.cref_strDescripcion;

            return campainData;
        }

        /// <summary>
        /// The ownership check runs before Delete, so an id from another gym throws "La campaña no
        /// existe." instead of removing that row. The method returns true or throws.
        /// </summary>
        private Boolean deleteCampaingByID(int intempresa, int idCampaing)
        {
            CampañaReferidosBll oCampaña = new CampañaReferidosBll();
            getCampaingOfGym(oCampaña, intempresa, idCampaing);
            oCampaña.Delete(idCampaing);
            return true;
        }

        /// <summary>
        /// Throws the same message whether the id does not exist or exists under another gym, so
        /// callers cannot tell the two cases apart.
        /// </summary>
        private gim_CampañaReferidos getCampaingOfGym(CampañaReferidosBll oCampaña, int intempresa, int idCampaing)
        {
            gim_CampañaReferidos campaing = oCampaña.GetCampañaById(idCampaing);
            if (campaing == null || campaing.cdgimnasio != intempresa) throw new Exception("La campaña no existe.");
            return campaing;
        }



        /// <summary>
        /// Throws when the range from FechaDesde to FechaHasta clashes with another campaign of the
        /// same branch in this gym; returning normally means no clash. A null list from the BLL
        /// counts as no campaigns.
        /// </summary>
        private void validarCruceDeCampaña(DateTime FechaDesde, DateTime FechaHasta, int campaingID, int intempresa, int branchID)
        {
            try
            {
                CampañaReferidosBll oCampaña = new CampañaReferidosBll();
                List<gim_CampañaReferidos> campaigns = new List<gim_CampañaReferidos>();
                campaigns = oCampaña.listadoCampañas(intempresa);

                Boolean validar = false;

                if(campaigns != null)
                {
                    foreach(gim_CampañaReferidos data in campaigns)
                    {
                        // Only campaigns of the same branch are compared, and the one with
                        // campaingID is skipped.
                        if(data.cref_intIdSucursal == branchID && data.cref_intIdCampaña != campaingID)
                        {
                            // Three tests: the new start falls inside the existing range, the new
                            // end falls inside it, or the new range covers it. Sharing even one
                            // day counts as a clash. Example: existing day 10 to 20, new day 5 to
                            // 25. Neither end is inside, but 5 <= 10 and 25 >= 20, so the third
                            // test finds it.
                            validar = (FechaDesde.Date >= data.cref_dtmFechaInicio.Date && FechaDesde.Date <= data.cref_dtmFechaFinal);
                            if(!validar) validar = (FechaHasta.Date >= data.cref_dtmFechaInicio.Date && FechaHasta.Date <= data.cref_dtmFechaFinal);
                            if(!validar) validar = (FechaDesde.Date <= data.cref_dtmFechaInicio.Date && FechaHasta.Date >= data.cref_dtmFechaFinal);

                            if(validar)
                            {
                                // The first clash found stops the loop, and the message names that
                                // campaign's description.
                                throw new Exception("No se puede agregar esta campaña porque las fechas se cruzarían con las fechas de la campaña " + data.cref_strDescripcion + " por favor verifique las fechas desde y hasta.");
                            }
                        }
                    }
                }
                
            }
            catch (Exception x)
            {
                throw x;
            }
        }


        #region WebMethods
        /// <summary>
        /// Page methods must be static, so this one creates a page instance only to call the
        /// private helper.
        /// </summary>
        [WebMethod]
        public static List<eGenericEntity> selectBranchServer()
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                Empleado_Administracion_CampanaReferidos oCampaña = new Empleado_Administracion_CampanaReferidos();

                // The cast above gives null when no employee session exists. This check stops the
                // call before cdgimnasio is read.
                if (oSession == null) throw new Exception("La sesión ha caducado");
                return oCampaña.selectBranch(oSession.cdgimnasio);
            }
            catch (Exception x)
            {
                throw x;
            }
        }



        /// <summary>
        /// data is built from the client request; type picks edit or insert inside saveCampaing.
        /// </summary>
        [WebMethod]
        public static Boolean saveCampaingServer(gim_CampañaReferidos data, string type)
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                Empleado_Administracion_CampanaReferidos oCampaña = new Empleado_Administracion_CampanaReferidos();

                if (oSession == null) throw new Exception("La sesión ha caducado");
                return oCampaña.saveCampaing(data, oSession.cdgimnasio, type);
            }
            catch (Exception x)
            {
                throw x;
            }
        }



        [WebMethod]
        public static List<eReferredCampaing> selectCampaingServer()
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                Empleado_Administracion_CampanaReferidos oCampaña = new Empleado_Administracion_CampanaReferidos();

                if (oSession == null) throw new Exception("La sesión ha caducado");
                return oCampaña.selectCampaing(oSession.cdgimnasio);
            }
            catch (Exception x)
            {
                throw x;
            }
        }

        /// <summary>
        /// Goes through getCampaingOfGym, so an id from another gym throws instead of returning
        /// that campaign's data.
        /// </summary>
        [WebMethod]
        public static eReferredCampaing selectCampaingServerByID(int idCampaing)
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                Empleado_Administracion_CampanaReferidos oCampaña = new Empleado_Administracion_CampanaReferidos();

                if (oSession == null) throw new Exception("La sesión ha caducado");
                return oCampaña.selectCampaingByID(oSession.cdgimnasio, idCampaing);
            }
            catch (Exception x)
            {
                throw x;
            }
        }




        [WebMethod]
        public static Boolean deleteCampaingServerByID(int idCampaing)
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                Empleado_Administracion_CampanaReferidos oCampaña = new Empleado_Administracion_CampanaReferidos();

                if (oSession == null) throw new Exception("La sesión ha caducado");
                return oCampaña.deleteCampaingByID(oSession.cdgimnasio, idCampaing);
            }
            catch (Exception x)
            {
                throw x;
            }
        }

        #endregion


    }
}
