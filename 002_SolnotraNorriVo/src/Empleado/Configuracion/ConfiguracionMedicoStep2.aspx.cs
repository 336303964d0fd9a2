/*
 * Serves the page methods that configure the medical module for one gym: reading the master
 * section configuration, filling dropdowns, managing perform fields, reading section dependences
 * and saving a nested configuration tree. Each page method reads the "Empleado" session for
 * cdgimnasio and throws when it is missing, so the client sees a failed call instead of data. The
 * private helpers each wrap a single BLL call and rethrow. saveConfiguration reads the existing
 * configuration, inserts the submitted tree recursively, reads it again and passes the before and
 * after lists to SaveMovement.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Session;
using System.Web.Services;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Web.Script.Serialization;
using System.Web.UI.HtmlControls;

namespace Solnotra.NorriVo.Empleado.Configuracion
{
    public partial class Empleado_Configuracion_ConfiguracionModuloMedico : System.Web.UI.Page
    {
        /// <summary>
        /// Unlike the chart page, the session check runs on every request, postbacks included.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!RegistrarSesion.ValidarSiHaySesion()) return;
                ObjSession sesion = new ObjSession();
                sesion = (ObjSession)Session["Empleado"];
               
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region Functions >> Sections ---------------------------------------------------------
        /// <summary>
        /// Gets the gym's master section configuration from a fresh SectionMedicalModuleBll;
        /// getData sends it straight to the client.
        /// </summary>
        private static List<eMedicalModuleConfiguration> getDataMasterConfiguration(int cdgimnasio)
        {
            try
            {
                SectionMedicalModuleBll bll = new SectionMedicalModuleBll();
                List<eMedicalModuleConfiguration> liftata = new List<eMedicalModuleConfiguration>();

                liftata = bll.get(cdgimnasio);
                return liftata;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Only sectionId drives this query. It differs from getDependentsSection just in which
        /// DependenceSectionBll method it calls.
        /// </summary>
        private static List<eSectionDependent> getDependencesSection(int sectionId)
        {
            try
            {
                DependenceSectionBll bll = new DependenceSectionBll();
                List<eSectionDependent> liftata = new List<eSectionDependent>();

                liftata = bll.getDependenceSection(sectionId);
                return liftata;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        private static List<eSectionDependent> getDependentsSection(int sectionId)
        {
            try
            {
                DependenceSectionBll bll = new DependenceSectionBll();
                List<eSectionDependent> liftata = new List<eSectionDependent>();

                liftata = bll.getDependentsSection(sectionId);
                return liftata;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Walks the tree depth-first and inserts each parent before its children; for example a
        /// node A with children B and C is saved as A, B, C before the next top-level node. The
        /// first failed insert throws and stops the walk, and rows already inserted remain. When it
        /// returns, the result is true.
        /// </summary>
        private static bool saveConfigurationMedicalModule(int cdgimnasio, List<eMedicalModuleConfiguration> configuration, string user) {

            ConfigurationMedicalModuleBll bll = new ConfigurationMedicalModuleBll(); ;


            foreach (eMedicalModuleConfiguration item in configuration)
            {
                if (bll.insert(item, cdgimnasio, user)) {
                    // A null or empty sectionChildren marks a leaf, so the recursion stops there.
                    if (item.sectionChildren != null && item.sectionChildren.Count > 0)
                    {
                        if (saveConfigurationMedicalModule(cdgimnasio, item.sectionChildren, user))
                        {
                            
                        }
                        else
                        {
                            throw new Exception("Ocurrio un error al guardar la configuracion. contacte con el administrador del sistema.");                            
                        }

                    }
                }
                else
                {
                    throw new Exception("Ocurrio un error al guardar la configuracion. contacte con el administrador del sistema.");
                }
            }
            return true;
        }


        /// <summary>
        /// Returns the configuration for the session's gym; with no session it throws
        /// "SessionFailed".
        /// </summary>
        [WebMethod]
        public static List<eMedicalModuleConfiguration> getData()
        {
            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sesion == null){throw new Exception("SessionFailed");}//**VALIDATE***//

            return getDataMasterConfiguration(sesion.cdgimnasio); ;
        }
        /// <summary>
        /// Throws "DeadSession", a different message from the "SessionFailed" used by the other
        /// methods, so the client can receive either text for an expired session.
        /// </summary>
        private static ObjSession validarSession()
        {
            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (sesion == null) throw new Exception("DeadSession");

            return sesion;                  
        }
        /// <summary>
        /// Picks a loader by dropdown name. auxId is used only for "SubSections" and defaults to 0.
        /// An unknown name returns null, which the client receives as a null result.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntity> GetDropDownInformation(string ddlName, int auxId = 0)
        {
            try
            {

                ObjSession sesion = validarSession();
                switch (ddlName)
                {
                    case "Specialities":
                        return GetSpeciallities(sesion.cdgimnasio);
                    case "Sections":
                        return GetSections(sesion.cdgimnasio);
                    case "SubSections":
                        return GetSubSections(sesion.cdgimnasio, auxId);
                    default:
                        return null;
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        
        /// <summary>
        /// The list is scoped by cdgimnasio, which reaches both the BLL constructor and the call.
        /// </summary>
        public static List<DropDownInfoEntity> GetSpeciallities(int cdgimnasio)
        {
            try
            {
                List<DropDownInfoEntity> list = new List<DropDownInfoEntity>();
                EspecialidadesBll bll = new EspecialidadesBll(cdgimnasio);
                list = bll.GetDropDownListInfo(cdgimnasio);
                return list;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Unlike GetSpeciallities, cdgimnasio reaches neither the BLL constructor nor the call.
        /// </summary>
        public static List<DropDownInfoEntity> GetSections(int cdgimnasio)
        {
            try
            {
                List<DropDownInfoEntity> list = new List<DropDownInfoEntity>();
                SectionMedicalModuleBll bll = new SectionMedicalModuleBll();
                list = bll.GetDropDownListInfoSections();
                return list;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// auxId is the only value passed to the BLL; cdgimnasio is not used.
        /// </summary>
        public static List<DropDownInfoEntity> GetSubSections(int cdgimnasio, int auxId)
        {
            try
            {
                List<DropDownInfoEntity> list = new List<DropDownInfoEntity>();
                SectionMedicalModuleBll bll = new SectionMedicalModuleBll();
                list = bll.GetDropDownListInfoSubSections(auxId);
                return list;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion

        #region Functions >> Perform Fields ---------------------------------------------------
        /// <summary>
        /// Returns the BLL's result string unchanged, so the client interprets its content.
        /// </summary>
        [WebMethod]
        public static string SavePerformField(ePerformField data)
        {
            try
            {

                ObjSession sesion = new ObjSession();
                sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (sesion == null) { throw new Exception("SessionFailed"); }//**VALIDATE***//

                PerformFieldBLL bll = new PerformFieldBLL();

                return bll.SavePerformFieldHC(sesion.cdgimnasio, data);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Lists the perform fields for the session's gym.
        /// </summary>
        [WebMethod]
        public static List<ePerformField> GetPerformFields()
        {
            try
            {

                ObjSession sesion = new ObjSession();
                sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (sesion == null) { throw new Exception("SessionFailed"); }//**VALIDATE***//

                PerformFieldBLL bll = new PerformFieldBLL();                

                return bll.GetAllPerformFieldHC(sesion.cdgimnasio); ;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// The lookup passes both the id and the session's gym.
        /// </summary>
        [WebMethod]
        public static ePerformField GetPerformFieldById(int id)
        {
            try
            {

                ObjSession sesion = new ObjSession();
                sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (sesion == null) { throw new Exception("SessionFailed"); }//**VALIDATE***//

                PerformFieldBLL bll = new PerformFieldBLL();

                return bll.GetPerformFieldById(id, sesion.cdgimnasio);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion

        #region Functions >> Configurations -----------------------------------------------------
        /// <summary>
        /// The session only gates the call; the query depends on sectionId alone.
        /// </summary>
        [WebMethod]
        public static List<eSectionDependent> getDependences(int sectionId)
        {
            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sesion == null) { throw new Exception("SessionFailed"); }//**VALIDATE***//

            return getDependencesSection(sectionId);
        }
        [WebMethod]
        public static List<eSectionDependent> getDependents(int sectionId)
        {
            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sesion == null) { throw new Exception("SessionFailed"); }//**VALIDATE***//

            return getDependentsSection(sectionId);
        }
        /// <summary>
        /// The order of steps matters: listOld is read before the inserts and listCurrent after
        /// them, so SaveMovement sees the real before and after state. If the recursive save
        /// throws, SaveMovement is skipped and the exception reaches the client, while rows already
        /// inserted stay. The BLL and the lists are created before the session check.
        /// </summary>
        [WebMethod]
        public static bool saveConfiguration(List<eMedicalModuleConfiguration> configuration)
        {
            bool retorno = false;
            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            ConfigurationMedicalModuleBll bll = new ConfigurationMedicalModuleBll();
            List<eConfigurationMedicalModule> listOld = new List<eConfigurationMedicalModule>();
            List<eConfigurationMedicalModule> listCurrent = new List<eConfigurationMedicalModule>();

            if (sesion == null) { throw new Exception("SessionFailed"); }//**VALIDATE***//

            // NombreUsuario is passed both to the read and to each insert.
            listOld = bll.GetMedicalModuleConfiguration(sesion.cdgimnasio, sesion.NombreUsuario);
            retorno = saveConfigurationMedicalModule(sesion.cdgimnasio, configuration, sesion.NombreUsuario);

            listCurrent = bll.GetMedicalModuleConfiguration(sesion.cdgimnasio, sesion.NombreUsuario);

            bll.SaveMovement(sesion.cdgimnasio, listOld, listCurrent);

            return retorno;
        }
        #endregion

    }
}
