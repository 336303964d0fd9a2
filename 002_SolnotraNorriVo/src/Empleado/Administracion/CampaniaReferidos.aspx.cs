/*
 * Serves page web methods to manage referral campaigns for the gym in the "Empleado" session: list
 * branches, list campaigns, fetch, save and delete. Each static web method reads the session,
 * throws "La sesión ha caducado" if it is missing, and creates a page instance to reach the
 * private helpers, passing session.cdgimnasio. Helpers that act on an existing campaign id first
 * call obtenerCampañaDelGimnasio, which rejects ids that are missing or belong to another gym.
 * Saves also call validarCruceDeCampaña, which rejects date ranges that overlap another campaign
 * of the same branch.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class CampaniaReferidos : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        #region WebMethods

        /// <summary>
        /// The page instance exists only to call the instance helper selectBranch. It is created
        /// before the session check.
        /// </summary>
        [WebMethod]
        public static List<eGenericEntity> selectBranchServer()
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                CampaniaReferidos obj = new CampaniaReferidos ();
                if (session == null)
                    throw new Exception("La sesión ha caducado");
                else
                {                    
                    return obj.selectBranch(session.cdgimnasio);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// type "edit" updates an existing campaign, and any other value inserts a new one. The gym
        /// is always taken from the session, never from the posted data.
        /// </summary>
        [WebMethod]
        public static Boolean saveCampaingServer(gim_CampañaReferidos data, string type)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                CampaniaReferidos obj = new CampaniaReferidos();
                if (session == null)
                    throw new Exception("La sesión ha caducado");
                else
                {
                   return obj.saveCampaing(data, session.cdgimnasio, type);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [WebMethod]
        public static List<eReferredCampaing> selectCampaingServer()
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                CampaniaReferidos obj = new CampaniaReferidos();
                if (session == null)
                    throw new Exception("La sesión ha caducado");
                else
                {
                    return obj.selectCampaing(session.cdgimnasio);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns one campaign mapped for display, after the gym ownership check in
        /// selectCampaingByID.
        /// </summary>
        [WebMethod]
        public static eReferredCampaing selectCampaingServerByID(int idCampaing)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                CampaniaReferidos obj = new CampaniaReferidos();
                if (session == null)
                    throw new Exception("La sesión ha caducado");
                else
                {
                    return obj.selectCampaingByID(session.cdgimnasio, idCampaing);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes a campaign only when it belongs to the session's gym. Otherwise "No se encontró
        /// la campaña" is thrown.
        /// </summary>
        [WebMethod]
        public static Boolean deleteCampaingServerByID(int idCampaing)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                CampaniaReferidos obj = new CampaniaReferidos();
                if (session == null)
                    throw new Exception("La sesión ha caducado");
                else
                {
                    return obj.deleteCampaingByID(session.cdgimnasio, idCampaing);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
#endregion

        private List<eGenericEntity> selectBranch(int intempresa)
        {
            SucursalesBll bll = new SucursalesBll();
            return bll.getBranchsByGym(intempresa);
        }

        /// <summary>
        /// Copies the editable fields onto a new entity, so cdgimnasio is always the session gym
        /// and any gym value in the posted data is ignored. On edit, ownership is checked before
        /// the overlap check, and both must pass before Update runs.
        /// </summary>
        private Boolean saveCampaing(gim_CampañaReferidos data, int intempresa, string type)
        {
            try
            {
                gim_CampañaReferidos entidad = new gim_CampañaReferidos();
                entidad.cdgimnasio = intempresa;
                entidad.cref_bitActivo = data.cref_bitActivo;
                entidad.cref_dtmFechaFinal = data.cref_dtmFechaFinal;
                entidad.cref_dtmFechaInicio = data.cref_dtmFechaInicio;
                entidad.cref_intIdSucursal = data.cref_intIdSucursal;
                entidad.cref_intNumeroDias = data.cref_intNumeroDias;
                entidad.cref_strDescripcion = data.cref_strDescripcion;

                CampañaReferidosBll bll = new CampañaReferidosBll();

                // Exact, case-sensitive comparison, so "Edit" or "EDIT" falls into the insert
                // branch.
                if (type == "edit")
                {
                    entidad.cref_intIdCampaña = data.cref_intIdCampaña;
                    // The returned entity is discarded. The call is made only for its exception
                    // when the campaign is missing or belongs to another gym.
                    obtenerCampañaDelGimnasio(bll, entidad.cref_intIdCampaña, intempresa);
                    validarCruceDeCampaña(entidad.cref_dtmFechaInicio, entidad.cref_dtmFechaFinal, entidad.cref_intIdCampaña, intempresa, entidad.cref_intIdSucursal);
                    bll.Update(entidad);
                }   
                else
                {
                   // On insert, cref_intIdCampaña keeps the new entity's default value, so the
                   // overlap check skips only a stored campaign whose id equals that default.
                   validarCruceDeCampaña(entidad.cref_dtmFechaInicio, entidad.cref_dtmFechaFinal, entidad.cref_intIdCampaña, intempresa, entidad.cref_intIdSucursal);
                   bll.Insert(entidad);
                }
                // Reached only when no check threw, so every failure shows up as an exception
                // rather than as false.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
           
        }

        /// <summary>
        /// Lists the campaigns of the given gym through the BLL.
        /// </summary>
        private List<eReferredCampaing> selectCampaing(int intempresa)
        {
            CampañaReferidosBll bll = new CampañaReferidosBll();               
            return bll.GetListaCampaña(intempresa);
        }

        /// <summary>
        /// Dates are formatted as two-digit day, two-digit month and four-digit year joined by
        /// dashes, for example "05-03-2024". The entity's other fields are copied under English
        /// property names.
        /// </summary>
        private eReferredCampaing selectCampaingByID(int intempresa, int idCampaing)
        {
            CampañaReferidosBll bll = new CampañaReferidosBll();
            gim_CampañaReferidos entidad = obtenerCampañaDelGimnasio(bll, idCampaing, intempresa);
            eReferredCampaing obj = new eReferredCampaing();
            obj.intCampaingID = entidad.cref_intIdCampaña;
            obj.dtmInitDate = entidad.cref_dtmFechaInicio.ToString("dd-MM-yyyy");
            obj.dtmFinishDate =  entidad.cref_dtmFechaFinal.ToString("dd-MM-yyyy");
            obj.intBranchID = entidad.cref_intIdSucursal;
            obj.bitState = entidad.cref_bitActivo;
            obj.intGiftDays = entidad.cref_intNumeroDias;
            obj.strDescription = entidad.cref_strDescripcion;

            return obj;
        }

        /// <summary>
        /// Always returns true. A missing or foreign campaign throws before Delete runs.
        /// </summary>
        private Boolean deleteCampaingByID(int intempresa, int idCampaing)
        {
            CampañaReferidosBll bll = new CampañaReferidosBll();                
            obtenerCampañaDelGimnasio(bll, idCampaing, intempresa);
            bll.Delete(idCampaing);                
            return true;
        }

        /// <summary>
        /// The same message is thrown whether the id does not exist or belongs to another gym, so
        /// callers cannot tell the two cases apart.
        /// </summary>
        private gim_CampañaReferidos obtenerCampañaDelGimnasio(CampañaReferidosBll bll, int idCampaing, int intempresa)
        {
            gim_CampañaReferidos entidad = bll.GetCampañaById(idCampaing);
            if (entidad == null || entidad.cdgimnasio != intempresa)
                throw new Exception("No se encontró la campaña");
            return entidad;
        }

        /// <summary>
        /// Compares the new range with each campaign of the same gym and branch, except the one
        /// being edited. It throws on the first overlap. For example, take a stored campaign from
        /// day 10 to day 20. A range from day 15 to day 25 fails the first test, because its start
        /// lies inside. A range from day 5 to day 12 fails the second test, because its end lies
        /// inside. A range from day 1 to day 30 fails the third test, because it encloses the
        /// stored one. A range from day 21 to day 25 passes.
        /// </summary>
        private void validarCruceDeCampaña (DateTime FechaDesde,DateTime FechaHasta, int campaingID, int intempresa, int branchID)
        {
            try
            {
                CampañaReferidosBll bll = new CampañaReferidosBll();
                List<gim_CampañaReferidos> lista = new List<gim_CampañaReferidos>(); 
                lista = bll.listadoCampañas(intempresa);
                Boolean cruza = false;
                // A null list from the BLL skips the check, so the save goes ahead.
                if (lista!=null)
                {
                    foreach (var cr in lista)
                    {
                        // Only campaigns of the same branch can conflict. Excluding the same id
                        // keeps an edited campaign from clashing with its own stored dates.
                        if (cr.cref_intIdSucursal==branchID && cr.cref_intIdCampaña != campaingID) {
                            cruza = (FechaDesde.Date >= cr.cref_dtmFechaInicio.Date && FechaDesde.Date <= cr.cref_dtmFechaFinal);
                            if (!cruza) cruza = (FechaHasta.Date >= cr.cref_dtmFechaInicio.Date && FechaHasta.Date <= cr.cref_dtmFechaFinal);
                            if (!cruza)  cruza = (FechaDesde.Date <= cr.cref_dtmFechaInicio.Date && FechaHasta.Date >= cr.cref_dtmFechaFinal);
                            if (cruza)
                            {
                                // The message names the conflicting campaign's description, so the
                                // user can tell which stored campaign blocks the save.
                                throw new Exception("No se puede agregar esta campaña porque las fechas se cruzarían con las fechas de la campaña " + cr.cref_strDescripcion + " por favor verifique las fechas desde y hasta.");
                            }
                        }                        
                    }
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
