/*
 * Serves a client's feeding-plan page: the page load sends visitors without a client session back
 * to the main page, and two static page methods read that session to return data.
 * GetLastFeedingPlan returns the feeding plan only if the client has a latest plan. getInfoGym
 * builds the gym, logo, branch and person header through getInfoGymById. Both page methods report
 * failure by throwing exceptions that carry short message strings.
 */
namespace Solnotra.NorriVo.Cliente.HistoriaClinica
{
    using System;
    using global::NorriVo.Core.BLL;
    using global::NorriVo.Core.DAL;
    using global::NorriVo.Core.Entidades;
    using global::NorriVo.Core.Helpers;
    using global::NorriVo.Core.Session;
    using System.Web.Services;

    public partial class MyFeedingPlan : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only a missing "Cliente" session entry triggers the redirect, and the incoming id
            // request value is appended unchanged to the redirect target.
            if (Session["Cliente"] == null)
            {
                // Passing false leaves the current response open, so the rest of the page
                // lifecycle still runs after the redirect is queued.
                Response.Redirect(ResolveUrl("~/Principal/Principal.aspx?id=" + Request["id"]), false);
            }
        }

        /// <summary>
        /// Static page method callable from client script; with no Page instance, it reads the
        /// session through HttpContext.Current.
        /// </summary>
        [WebMethod]
        public static eFeedingPlan GetLastFeedingPlan()
        {
            try
            {
                ObjSession sesionUsuario = new ObjSession();
                sesionUsuario = (ObjSession)System.Web.HttpContext.Current.Session["Cliente"];
                // The literal texts SessionFailed and NoPlan are thrown as-is, so callers tell
                // these cases apart by the exception message.
                if (sesionUsuario == null) throw new Exception("SessionFailed");

                int cdgimnasio = sesionUsuario.cdgimnasio;
                string identificacionUsuario = sesionUsuario.IdentificacionUsuario;

                // Both null and empty identification are rejected before any data access happens.
                if (identificacionUsuario == string.Empty || identificacionUsuario == null) throw new Exception("No se pudo obtener la identificación del cliente.");

                PlanesUsuarioBll planUsuarioBLL = new PlanesUsuarioBll(cdgimnasio);
                gim_planes_usuario planActual = planUsuarioBLL.GetUltimoPlanDelCliente(identificacionUsuario, cdgimnasio);

                // The latest plan record is used only as a gate: without one the method throws
                // NoPlan and never queries the feeding plan.
                if (planActual == null) throw new Exception("NoPlan");

                FeedingPlanBLL feedingPlanBLL = new FeedingPlanBLL(cdgimnasio);
                // The argument order here is gym first, then identification, the reverse of the
                // plan lookup above.
                eFeedingPlan feedingPlanDatos = feedingPlanBLL.GetLastFeedingPlan(cdgimnasio, identificacionUsuario);

                return feedingPlanDatos;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the plan header with the logged-in client as the displayed person, and fixes the
        /// specialty fields to 0 and an empty string.
        /// </summary>
        [WebMethod]
        public static eInfoGymNutritionModule getInfoGym()
        {
            ObjSession sesionUsuario = new ObjSession();
            sesionUsuario = (ObjSession)System.Web.HttpContext.Current.Session["Cliente"];
            if (sesionUsuario == null) throw new Exception("SessionFailed");
            int cdgimnasio = sesionUsuario.cdgimnasio;
            string user = sesionUsuario.NombreUsuario;

            // The display name is the first name plus Apellido1, falling back to ApellidoUsuario
            // only when Apellido1 is null; an empty Apellido1 is kept.
            eProfesionalInformation profesional = new eProfesionalInformation
            {
                IdentificacionUsuario = sesionUsuario.IdentificacionUsuario,
                NombreUsuario = sesionUsuario.NombreUsuario + " " + (sesionUsuario.Apellido1 ?? sesionUsuario.ApellidoUsuario),
                IdSucursal = sesionUsuario.IdSucursal,
                Especialityid = 0,
                Especiality = string.Empty
            };
            return getInfoGymById(sesionUsuario.cdgimnasio, profesional);
        }
        
        /// <summary>
        /// Resolves the gym and the optional branch and assembles the header, throwing when the gym
        /// id finds no gym.
        /// </summary>
        private static eInfoGymNutritionModule getInfoGymById(int cdgimnasio, eProfesionalInformation profesional)
        {
            GimnasioBll gimnasioBLL = new GimnasioBll();
            gim_gimnasio datos_basicos = gimnasioBLL.GetGymById(cdgimnasio);
            string logoPath = "";
            if(datos_basicos != null && datos_basicos.url_imagen != null)
            {
                string nameimg = datos_basicos.url_imagen;
                string rutaServer = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + System.Web.HttpContext.Current.Request.ApplicationPath.ToString();
                logoPath = rutaServer + "/images/Gimnasios/" + nameimg;
            }
            SucursalesBll branchBLL = new SucursalesBll();

            gim_sucursales branchSelected = new gim_sucursales();
            // An IdSucursal of 0 skips the lookup and leaves a new, empty gim_sucursales, so
            // branchName takes that object's default value.
            if (profesional.IdSucursal != 0)
                branchSelected = branchBLL.GetBranchById(profesional.IdSucursal, cdgimnasio);

            eInfoGymNutritionModule info = new eInfoGymNutritionModule();

            // The missing-gym check comes after the branch lookup, so a missing gym still triggers
            // a branch query before the exception.
            if (datos_basicos != null)
            {
                // creationDate is the server's current time at the moment of the call, not a
                // stored value.
                info = new eInfoGymNutritionModule
                {
                    img = logoPath,
                    name = datos_basicos.gim_nombre_gimnasio,
                    profesionalName = profesional.NombreUsuario,
                    creationDate = DateTime.Now,
                    branchName = branchSelected.suc_strNombre
                };
            }
            else
                throw new Exception("No se encontro el gimnasio");

            return info;
        }

        #region Helpers
        /// <summary>
        /// Reads the "Empleado" session key rather than "Cliente" and throws DeadSession when it is
        /// absent.
        /// </summary>
        private static ObjSession validarSession()
        {
            ObjSession sesionUsuario = new ObjSession();
            sesionUsuario = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (sesionUsuario == null) throw new Exception("DeadSession");
            return sesionUsuario;
        }
        #endregion
    }
}
