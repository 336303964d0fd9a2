/*
 * Server-side web methods for a client master page, each reading the employee session object
 * stored under the "Empleado" key and scoping its work to that session's cdgimnasio. They check
 * whether an identity document is already in use, find the next free numeric client id, look up a
 * client's routine, fill dropdowns chosen by name, and delete, enable or disable a master record
 * named in a JSON payload. Return contracts differ by method: several strings use an "Exitoso," or
 * "Error," prefix before the message. A missing session is reported as an error string, 0, false,
 * null or a thrown exception, depending on the method.
 */
using Newtonsoft.Json;
using NorriVo.Core.BLL;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using System.Data.Linq.SqlClient;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.Empleado.Maestros
{
    public partial class Empleado_Maestros_Clientes : System.Web.UI.Page
    {
        /// <summary>
        /// Returns an empty string when the document may be used and "Error,&lt;message&gt;"
        /// otherwise. Update is the inverse of UpdateVld, so a true UpdateVld suppresses the
        /// duplicate report: with an existing client for cc, UpdateVld=true returns "" and
        /// UpdateVld=false returns the duplicate error.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string ValidarCedula(bool UpdateVld,string cc)
        {
            try
            {
                bool Update = true;

                // The freshly built object is replaced at once by the stored session; an absent
                // entry casts to null, which the next line checks.
                global::NorriVo.Core.Session.ObjSession Session = new global::NorriVo.Core.Session.ObjSession();
                Session = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                // This exception is caught below, so the caller receives "Error,DeadSession"
                // rather than a fault.
                if (Session == null) throw new Exception("DeadSession");
                if (UpdateVld)
                {
                    Update = false;
                }
                else
                {
                    Update = true;
                }
                ClientesBll negocio = new ClientesBll();

                //buscar cliente por cedula
                gim_clientes resultado = negocio.GetClienteByIdentificacionGym(cc, Session.cdgimnasio);

                // The lookup runs even when Update is false; its result only matters when Update
                // is true.
                if (resultado != null && Update)
                {
                    return "Error,Ya éxiste un cliente con el mismo número de documento de identidad";
                }
                return "";
            }
            catch (Exception ex)
            {
                // Any failure, including a lookup error, is folded into the same comma-prefixed
                // format the caller splits on.
                return "Error," + ex.Message;
            }
        }
        /// <summary>
        /// Stores IdCliente as a consecutive record for the session's gym only when
        /// Cli_IdentifiString is true, returning the insert's result, and returns false otherwise.
        /// Exceptions are rethrown to the caller.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool GuardarConsecutivo(string IdCliente)
        {
            try
            {
                if (Cli_IdentifiString)
                {
                    global::NorriVo.Core.Session.ObjSession Session = new global::NorriVo.Core.Session.ObjSession();
                    // There is no session null check in this method, so a missing session makes
                    // the cdgimnasio read below throw, and that exception reaches the caller
                    // through the rethrow.
                    Session = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                    ClientesConsecutivoBll negocio = new ClientesConsecutivoBll();
                    global::NorriVo.Core.DAL.gim_ClientesConsecutivo client = new global::NorriVo.Core.DAL.gim_ClientesConsecutivo();
                    // A non-numeric IdCliente makes Convert.ToInt32 throw a FormatException, which
                    // is rethrown.
                    client.clicons_id = Convert.ToInt32(IdCliente);
                    client.cdgimnasio = Session.cdgimnasio;
                    return negocio.InsertConsecutivo(client);

                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the intPKRutina of the routine record found for the given document in the
        /// session's gym. Zero means no session, no record, or an error, so callers cannot tell
        /// these cases apart.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static int consultarPlanCliente(string cedula)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession Session = new global::NorriVo.Core.Session.ObjSession();
                Session = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (Session == null) return 0;
                RutinasClientesBll negocio = new RutinasClientesBll();
                tblRutinasClientes resultado = negocio.ConsultarRutinasCliente(cedula, Session.cdgimnasio);
                if (resultado == null)
                {
                    return 0;
                }
                return resultado.intPKRutina;
            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// True only when the id already exists in the session's gym. The thrown DeadSession and
        /// any lookup error are both caught and returned as false, the same answer as "not found".
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool consultarIdCliente(string IdCliente)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession Session = new global::NorriVo.Core.Session.ObjSession();
                Session = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (Session == null)
                {
                    throw new Exception("DeadSession");
                }
                ClientesBll negocio = new ClientesBll();
                return negocio.BuscarIdClienteExistente(IdCliente, Session.cdgimnasio);
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Starts from the value TraerConsecutivo gives for the gym and counts upward past every id
        /// already taken. For example, a start of 100 with 100 and 101 in use probes three times
        /// and returns 102. Zero is returned for a missing session or any error.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static int Consecutivo()
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession Session = new global::NorriVo.Core.Session.ObjSession();
                Session = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (Session == null)
                {
                    return 0;
                }
                var consInicial = TraerConsecutivo(Session.cdgimnasio);
                ClientesBll negocio = new ClientesBll();

                // Each iteration is a separate existence check, so a long run of taken ids costs
                // one lookup per id.
                while (negocio.BuscarIdClienteExistente(consInicial.ToString(), Session.cdgimnasio))
                {
                    consInicial++;
                }
                return consInicial;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// Ignores its argument and always returns an empty string.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string actualizarSesionCliente(string cliente)
        {
            return "";
        }




        /// <summary>
        /// Maps a dropdown name to the matching list loader, each called with the session's gym
        /// code. An unrecognised name returns null rather than an empty list. Exceptions, including
        /// the DeadSession one, are rethrown, so the client sees a failed call.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession Session = new global::NorriVo.Core.Session.ObjSession();
                Session = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (Session == null) throw new Exception("DeadSession");
                switch (ddlName)
                {
                    case "Profesions":
                        return GetlistProfesions(Session.cdgimnasio);
                    case "Groups":
                        return GetlistGroups(Session.cdgimnasio);
                    case "HowdidyouKnow":
                        return GetlistHowdidyouKnow(Session.cdgimnasio);
                    case "EPS":
                        return GetlistEPS(Session.cdgimnasio);
                    case "Hobbies":
                        return GetlistHobbie(Session.cdgimnasio);
                    case "TransportWays":
                        return GetlistTransportWays(Session.cdgimnasio);
                    case "Estratos":
                        return GetlistEstratos(Session.cdgimnasio);
                    case "Programs":
                        return GetlistProgram(Session.cdgimnasio);
                    case "DocumentType":
                        return GetlistDocumentType(Session.cdgimnasio);
                    case "Plan":
                        return GetlistPlan(Session.cdgimnasio);
                    case "BranchOffices":
                        return GetlistBranchOffices(Session.cdgimnasio);
                    case "Neighbourhood":
                        return GetlistNeighbourhood(Session.cdgimnasio);
                    case "Machine":
                        return GetlistMachine(Session.cdgimnasio);
                    case "Deposit":
                        return GetlistDeposit(Session.cdgimnasio);
                    case "Seller":
                        return GetlistSeller(Session.cdgimnasio);
                    case "Pais":
                        return GetlistPais(Session.cdgimnasio);
                    case "FormasPago":
                        return GetListMethodOfPayment(Session.cdgimnasio);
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
        /// Same dispatch pattern as GetDropDownInformation, but "Companies" is the only name it
        /// handles. Any other name returns null.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformationString(string ddlName)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession Session = new global::NorriVo.Core.Session.ObjSession();
                Session = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (Session == null) throw new Exception("DeadSession");
                switch (ddlName)
                {
                    case "Companies":
                        return GetlistConpanies(Session.cdgimnasio);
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
        /// Expects a JSON array whose first element carries idMaestro, for example
        /// [{"idMaestro":5}], and deletes that record within the session's gym. It returns null for
        /// a missing session or any error, such as malformed JSON or an empty array.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string EliminarMaestro(string dato)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession Session = new global::NorriVo.Core.Session.ObjSession();
                Session = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (Session == null) return null;

                // The result is dynamic, so data[0].idMaestro.Value is resolved at run time. A
                // missing element or property throws an exception, which the catch below turns
                // into null.
                dynamic data = JsonConvert.DeserializeObject(dato);

                if (eliminarMaestro(data[0].idMaestro.Value, Session.cdgimnasio))
                    return "Exitoso,El maestro se eliminó correctamente";
                else
                    return "Error,El maestro no se pudo eliminar";
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Uses the same payload and null-on-failure contract as EliminarMaestro, but calls
        /// ActivarMaestro and reports success or failure with the "Exitoso," or "Error," prefix.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string HabilitarMaestro(string dato)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession Session = new global::NorriVo.Core.Session.ObjSession();
                Session = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (Session == null) return null;

                dynamic data = JsonConvert.DeserializeObject(dato);

                if (ActivarMaestro(data[0].idMaestro.Value, Session.cdgimnasio))
                    return "Exitoso,El cliente se Activo";
                else
                    return "Error,El cliente no se pudo Activar";
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Mirrors HabilitarMaestro, calling InActivarMaestro on the first element's idMaestro. It
        /// returns null when the session is missing or the payload cannot be read.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string InHabilitarMaestro(string dato)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession Session = new global::NorriVo.Core.Session.ObjSession();
                Session = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (Session == null) return null;

                dynamic data = JsonConvert.DeserializeObject(dato);

                if (InActivarMaestro(data[0].idMaestro.Value, Session.cdgimnasio))
                    return "Exitoso,El cliente se desactivo";
                else
                    return "Error,No se puedo desactivar el cliente";
            }
            catch (Exception ex)
            {
                return null;
            }
        }

    }
}
