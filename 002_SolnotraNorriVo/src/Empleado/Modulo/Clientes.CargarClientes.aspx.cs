/*
 * Server-side web methods that client script calls for the employee client module, mostly scoped
 * to the gym stored in the session. Each method reads the ObjSession kept under the "Empleado"
 * session key. If it is missing, the method stops with "DeadSession"; cargarInfoPaciente instead
 * returns null. It then passes that session's cdgimnasio to ClientesBll or ClientCardBll, so
 * results come only from that gym. The two validators return an empty string for success, or text
 * starting with "Error," that the caller can split on the first comma. Loaders return lists or
 * entities, and the image methods return a stored binary column as a Base64 string, or an empty
 * string when there is none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Data;
using NorriVo.Core.Session;
using System.Net.Http;
using System.Data.Linq;
using System.Web.Configuration;
using System.Web.UI.WebControls;
using System.Net.Http.Formatting;
using System.Dynamic;
using System.Net.Mail;
using System.Net.Http.Headers;
using System.Web.Services;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using Microsoft.Reporting.WebForms;
using NorriVo.Core;



namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Clientes : System.Web.UI.Page
    {
        /// <summary>
        /// Checks a numeric document number for duplicates within the current gym. The duplicate
        /// check runs only when UpdateVld is false; when it is true, an existing client still
        /// yields "". Any exception, including "DeadSession", is caught and returned as "Error,"
        /// plus its message instead of being thrown.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string ValidarCedula(bool UpdateVld, string cc)
        {
            try
            {
                bool isUpdate = true;
                ObjSession SessionAtributos = new ObjSession();
                SessionAtributos = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (SessionAtributos == null)
                {
                    throw new Exception("DeadSession");
                }

                // The flag is inverted on purpose: UpdateVld=true gives isUpdate=false and skips
                // the check, while UpdateVld=false gives isUpdate=true and reports the match.
                if (UpdateVld) //update
                {
                    isUpdate = false;
                }
                else
                {
                    isUpdate = true;
                }

                ClientesBll ClientesBll = new ClientesBll(SessionAtributos.cdgimnasio);
                gim_clientes objCliente = ClientesBll.GetClienteByIdentificacionGym(cc, SessionAtributos.cdgimnasio);
                if (objCliente != null && isUpdate)
                {
                    return "Error,Ya éxiste un cliente con el mismo número de documento de identidad";
                }
                return "";
            }
            catch (Exception e)
            {
                return "Error," + e.Message;
            }
        }

        /// <summary>
        /// Alphanumeric variant that sends both cc and cc_String to the gym-scoped lookup. Unlike
        /// ValidarCedula, any match at all returns the duplicate error in either mode. In update
        /// mode a null cc makes Trim throw; the catch turns this into an "Error," reply.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string ValidarCedulaAlfanumerica(bool UpdateVld, string cc, string cc_String)
        {

            try
            {
                ObjSession SessionAtributos = new ObjSession();
                SessionAtributos = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (SessionAtributos == null)
                {
                    throw new Exception("DeadSession");
                }



                // For a new client, cc is blanked before the lookup, so only cc_String and the gym
                // identify the candidate.
                if (!UpdateVld) //Cuando es usuario nuevo
                    cc = "";

                ClientesBll ClientesBll = new ClientesBll(SessionAtributos.cdgimnasio);
                gim_clientes objCliente = ClientesBll.GetClienteByIdentificacionStringGym(cc.Trim(), cc_String, SessionAtributos.cdgimnasio);
                if (objCliente != null)
                {
                    return "Error,Ya éxiste un cliente con el mismo número de documento de identidad";
                }
                return "";
            }
            catch (Exception e)
            {
                return "Error," + e.Message;
            }
        }

        /// <summary>
        /// Client search with filters for branch, type, identification, name, email, sales contact
        /// and mobile number, passed in that order. Unlike the validators, this method has no
        /// try/catch, so "DeadSession" reaches the script caller as a failed call, not as a string.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<ClientesConsulta> cargarClientes(int sucursal, int tipo, string identificacion, string nombre, string correo, string comercial, string celular)
        {
            ObjSession SessionAtributos = new ObjSession();
            SessionAtributos = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionAtributos == null)
            {
                throw new Exception("DeadSession");
            }

            return listCliente(SessionAtributos.cdgimnasio, sucursal, tipo, identificacion, nombre, correo, comercial, celular);
        }
        /// <summary>
        /// Loads one client for editing together with its cards and training goals. If the id is
        /// not found for this gym, objClie is null and cards is an empty list. Training goals are
        /// still queried by the raw id.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static eClientCardResponse cargarEditarClientes(string id)
        {
            ObjSession SessionAtributos = new ObjSession();
            SessionAtributos = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionAtributos == null)
            {
                throw new Exception("DeadSession");
            }
            ClientesBll ClientesBll = new ClientesBll(SessionAtributos.cdgimnasio);
            gim_clientes objCliente = ClientesBll.GetClienteByIdentificacionYGym(id, SessionAtributos.cdgimnasio);
            ClientCardBll clientCardBll = new ClientCardBll();
            List<eClientCard> clientCards = new List<eClientCard>();
            // Cards are looked up by the entity's cli_identifi, not the request id, and only when
            // a client was found.
            if (objCliente != null)
            {
                clientCards = clientCardBll.GetByClientEntity(SessionAtributos.cdgimnasio, objCliente.cli_identifi);
            }
            int datos = ClientesBll.ConsultarTrainingGoals(SessionAtributos.cdgimnasio, id);

            eClientCardResponse resp = new eClientCardResponse
            {
                objClie = objCliente,
                cards = clientCards,
                ObjetivosEntrenamiento = ClientesBll.ConsultarTrainingGoals(SessionAtributos.cdgimnasio, id)

            };
            return resp;
        }

        /// <summary>
        /// Returns the consent and appointment status of a patient.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static ePaciente cargarInfoPaciente(string id)
        {


            ObjSession SessionAtributos = new ObjSession();
            SessionAtributos = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionAtributos == null)
            {
                // Unlike the sibling methods, an expired session gives a null result here instead
                // of an exception.
                return null;
            }
            ClientesBll ClientesBll = new ClientesBll(SessionAtributos.cdgimnasio);
            DataTable infoPaciente = ClientesBll.consularInformacionPacienteWeb(SessionAtributos.cdgimnasio, id);
            ePaciente respuesta = new ePaciente();
            // Each row overwrites the same object, so the last row wins. With no rows, a default
            // ePaciente is returned.
            foreach (DataRow row in infoPaciente.Rows)
            {
                // A database null is DBNull, not C# null, so this test passes and ToString yields
                // "". This is why Disentimiento becomes "" rather than null.
                respuesta.FechaCita = row["FechaCita"] != null ? row["FechaCita"].ToString() : "";
                respuesta.Disentimiento = row["Disentimiento"] != null ? row["Disentimiento"].ToString() : null;
                respuesta.Atendida = row["Atendida"] != null ? row["Atendida"].ToString() : "";
                // Apto takes the stored value; a database null counts as false.
                respuesta.Apto = row["Apto"] != DBNull.Value ? Convert.ToBoolean(row["Apto"]) : false;
            }
            return respuesta;
        }

        /// <summary>
        /// Returns the client's stored consent image as Base64 for the page to display.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string convertImage(string id)
        {
            ObjSession SessionAtributos = new ObjSession();
            SessionAtributos = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionAtributos == null)
            {
                throw new Exception("DeadSession");
            }

            ClientesBll ClientesBll = new ClientesBll(SessionAtributos.cdgimnasio);
            gim_clientes objCliente = ClientesBll.GetClienteByIdentificacionYGym(id, SessionAtributos.cdgimnasio);
            byte[] reportBytes = { };
            string base64Img = "";
            // An id not found for this gym gives the same empty answer as a client with no
            // consent image.
            if (objCliente != null && objCliente.cli_imgdisentimiento != null)
            {

                // The entity holds a Linq Binary; ToArray copies the bytes out. Base64 then turns
                // every 3 bytes into 4 characters, so 300 bytes become 400 characters.
                reportBytes = objCliente.cli_imgdisentimiento.ToArray();
                base64Img = Convert.ToBase64String(reportBytes);
            }

           
            return base64Img;

        }


        /// <summary>
        /// Same pattern as convertImage, but for cli_imgAutorizacionMenor. A missing client or a
        /// null column gives "".
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string convertImage2(string id)
        {
            ObjSession SessionAtributos = new ObjSession();
            SessionAtributos = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionAtributos == null)
            {
                throw new Exception("DeadSession");
            }

            ClientesBll ClientesBll = new ClientesBll(SessionAtributos.cdgimnasio);
            gim_clientes objCliente = ClientesBll.GetClienteByIdentificacionYGym(id, SessionAtributos.cdgimnasio);
            byte[] reportBytes = { };
            string base64Img = "";
            if (objCliente != null && objCliente.cli_imgAutorizacionMenor != null)
            {

                reportBytes = objCliente.cli_imgAutorizacionMenor.ToArray();
                base64Img = Convert.ToBase64String(reportBytes);
            }


            return base64Img;

        }

        /// <summary>
        /// Delegates to the instance method FotoCliente, passing the session gym.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string convertImage3(string id)
        {
            ObjSession SessionAtributos = new ObjSession();
            SessionAtributos = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionAtributos == null)
            {
                throw new Exception("DeadSession");
            }

            // A page created with new does not go through the ASP.NET page lifecycle, so only
            // logic that does not rely on controls or request state works on it.
            Empleado_Modulo_Clientes obj = new Empleado_Modulo_Clientes();

            return obj.FotoCliente(id,SessionAtributos.cdgimnasio);
        }

        /// <summary>
        /// Returns the stored COVID-19 vaccination card image as Base64, or "" when the client or
        /// the image is absent.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string convertImageCarnet(string id)
        {
            ObjSession SessionAtributos = new ObjSession();
            SessionAtributos = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionAtributos == null)
            {
                throw new Exception("DeadSession");
            }

            ClientesBll ClientesBll = new ClientesBll(SessionAtributos.cdgimnasio);
            gim_clientes objCliente = ClientesBll.GetClienteByIdentificacionYGym(id, SessionAtributos.cdgimnasio);
            byte[] carnet = { };
            string base64Img = "";
            if (objCliente != null && objCliente.IMGCarnetdevacunaciondeCOVID19 != null)
            {
                carnet = objCliente.IMGCarnetdevacunaciondeCOVID19.ToArray();
                base64Img = Convert.ToBase64String(carnet);
            }
            return base64Img;

        }

        /// <summary>
        /// General client lookup by cc for the current gym, delegated to listaClientesGen.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<ClienteGen> cargarClientesGen(string cc)
        {
            ObjSession SessionAtributos = new ObjSession();
            SessionAtributos = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionAtributos == null)
            {
                throw new Exception("DeadSession");
            }

            return listaClientesGen(SessionAtributos.cdgimnasio, cc);
        }

        /// <summary>
        /// Same lookup as cargarClientesGen, but it goes through listaClientesGenFiltroPrincipal
        /// and returns eConsultaClienteFiltroPrincipal rows for the main search filter.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eConsultaClienteFiltroPrincipal> cargarClientesGenFiltroPrincipal(string cc)
        {
            ObjSession SessionAtributos = new ObjSession();
            SessionAtributos = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (SessionAtributos == null)
            {
                throw new Exception("DeadSession");
            }

            return listaClientesGenFiltroPrincipal(SessionAtributos.cdgimnasio, cc);
        }


    }
}
