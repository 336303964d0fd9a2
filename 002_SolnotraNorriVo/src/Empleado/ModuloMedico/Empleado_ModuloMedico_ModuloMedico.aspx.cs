/*
 * Serves the medical module's main page with three page methods. They search clients by name or
 * id, list a client's medical appointments with the logged-in professional, and list clients whose
 * clinical histories are pending for that professional. Each one throws "SessionFailed" without
 * the "Empleado" session. None of them calls Generic.validatePermissions. The professional is
 * always the session's IdentificacionUsuario, and the gym is always the session's cdgimnasio.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Security;

using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.ModuloMedico
{
    public class Empleado_ModuloMedico_ModuloMedico : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
            if (!AppCode.RegistrarSesion.ValidarSiHaySesion())
                return;

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];

        }

        [WebMethod]
        public static List<eGenericEntity> getClientsFilter(string filter)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }

            return getClientsFilter(filter, objSession.cdgimnasio);
        }
        /// <summary>
        /// The filter text goes to ClientesBll unchanged; matching by name or id happens there.
        /// </summary>
        private static List<eGenericEntity> getClientsFilter(string filter, int cdgimnasio)
        {
            List<eGenericEntity> clients = new List<eGenericEntity>();
            ClientesBll clientesBll = new ClientesBll();
            clients = clientesBll.getClientByNameOrID(cdgimnasio, filter);
            return clients;
        }

        [WebMethod]
        public static List<eAppointmentMedical> getAppointmentMedical(string idClient)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }

            // The session user's identification fills the idProfessional parameter, so results
            // cover only that user's appointments.
            return getAppointmentMedical(idClient, objSession.cdgimnasio, objSession.IdentificacionUsuario);
        }
        private static List<eAppointmentMedical> getAppointmentMedical(string idClient, int cdgimnasio, string idProfessional)
        {
            CitasBll citasBll = new CitasBll();
            List<eAppointmentMedical> appointment = new List<eAppointmentMedical>();
            appointment = citasBll.getAppointmentMedicalByProfessionalAndClient(idClient, idProfessional, cdgimnasio);
            return appointment;
        }

        /// <summary>
        /// The "SessionFailed" exception thrown inside the try passes through the catch and reaches
        /// the caller with the same message.
        /// </summary>
        [WebMethod]
        public static List<eGenericEntity> getClientsWithPendingsCH()
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (objSession == null)
                {
                    throw new Exception("SessionFailed");
                }

                return getClientsWithPendingsCH(objSession.cdgimnasio, objSession.IdentificacionUsuario);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Pending clinical histories are looked up for the given gym and user identification, both
        /// taken from the session.
        /// </summary>
        private static List<eGenericEntity> getClientsWithPendingsCH(int cdgimnasio, string userIdentify)
        {
            try
            {
                List<eGenericEntity> clients = new List<eGenericEntity>();
                MedicalConsultationBll medicalConsultationBll = new MedicalConsultationBll();
                clients = medicalConsultationBll.getClientsWithPendingsCH(cdgimnasio,userIdentify);
                return clients;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
