/*
 * Static page methods called from client script to load and edit a client's data. Each method
 * reads the employee session object stored under "Empleado" and passes its cdgimnasio code to
 * every business-layer lookup, so results are limited to that gym. Most methods first look up the
 * client by identification within the gym, then return that record with its cards and training
 * goals, patient appointment fields, one stored image as a Base64 string, or a list from
 * listaClientesGen. A missing session makes most methods throw "DeadSession", while
 * cargarInfoPaciente returns null instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using NorriVo.Core.Session;
using System.Data;
using NorriVo.Core.BLL;
using NorriVo;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Net.Http;
using System.Net.Mime;
using System.Drawing.Imaging;
using barcodescsharp;
using Microsoft.Reporting.WebForms;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.UI.WebControls;
using System.Web;
using System.ServiceModel;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_ClientesRespaldo : System.Web.UI.Page
    {
        /// <summary>
        /// Builds the combined response the edit screen needs for one client identification.
        /// </summary>
        [WebMethod]
        public static eClientCardResponse cargarEditarClientes(string id)
        {
            ObjSession objeto = new ObjSession();

            objeto = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            // The "DeadSession" message lets the caller tell an expired session apart from other
            // failures.
            if (objeto == null) throw new Exception("DeadSession");
            ClientesBll objclie = new ClientesBll(objeto.cdgimnasio);
            gim_clientes objCbll = objclie.GetClienteByIdentificacionYGym(id, objeto.cdgimnasio);

            ClientCardBll objcard = new ClientCardBll();
            List<eClientCard> ListaClientCardEntity = new List<eClientCard>();
            // Cards are loaded only when the client exists, using the stored cli_identifi rather
            // than the raw id, so an unknown id yields an empty card list instead of an error.
            if (objCbll != null)
            {
                ListaClientCardEntity = objcard.GetByClientEntity(objeto.cdgimnasio, objCbll.cli_identifi);
            }
            int TrainingGoals = objclie.ConsultarTrainingGoals(objeto.cdgimnasio, id);

            // objClie may be null here, but the training-goals query still runs with the raw id.
            return new eClientCardResponse
            {
                objClie = objCbll,
                cards = ListaClientCardEntity,
                ObjetivosEntrenamiento = objclie.ConsultarTrainingGoals(objeto.cdgimnasio, id)
            };
        }

        /// <summary>
        /// Maps the first result table of consularInformacionPacienteWeb onto one ePaciente object.
        /// </summary>
        [WebMethod]
        public static ePaciente cargarInfoPaciente(string id)
        {
            ObjSession objeto = new ObjSession();

            objeto = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            // Unlike the other methods, a missing session returns null here rather than throwing.
            if (objeto == null) return null;
            ClientesBll objclieBll = new ClientesBll(objeto.cdgimnasio);
            DataTable objDt =   objclieBll.consularInformacionPacienteWeb(objeto.cdgimnasio, id);
            ePaciente objP = new ePaciente();
            // Each row overwrites the same object, so with several rows the last one wins. With no
            // rows, a new ePaciente with default field values is returned.
            foreach (DataRow dr in objDt.Rows)
            {
                objP.FechaCita = dr["FechaCita"] != null? dr["FechaCita"].ToString() : "";
                objP.Disentimiento = dr["Disentimiento"] != null ? dr["Disentimiento"].ToString() : null;
                objP.Atendida = dr["Atendida"] != null ? dr["Atendida"].ToString() : ""; ;
                // Apto is false when the column holds DBNull; otherwise the stored value is used.
                objP.Apto = dr["Apto"] != DBNull.Value ? Convert.ToBoolean(dr["Apto"]) : false;
            }
            // The result is never null once the session check has passed.
            return objP;
        }

    
        /// <summary>
        /// Returns the client's cli_imgdisentimiento bytes as Base64 so the page can embed them.
        /// </summary>
        [WebMethod]
        public static string convertImage(string id)
        {
            ObjSession objeto = new ObjSession();

            objeto = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objeto == null) throw new Exception("DeadSession");
            ClientesBll objclie = new ClientesBll(objeto.cdgimnasio);
            gim_clientes objCbll = objclie.GetClienteByIdentificacionYGym(id, objeto.cdgimnasio);

            string imagen = "";
            // An empty string stands for "no image", both when the client is not found and when
            // the field is null.
            if (objCbll != null && objCbll.cli_imgdisentimiento != null)
            {
                byte[] images1 = objCbll.cli_imgdisentimiento.ToArray();
                // For example, the three bytes 0x01 0x02 0x03 become the four-character string
                // "AQID".
                imagen = Convert.ToBase64String(images1);

            }


            return imagen;

        }
        /// <summary>
        /// Same pattern as convertImage, applied to cli_imgAutorizacionMenor.
        /// </summary>
        [WebMethod]
        public static string convertImage2(string id)
        {
            ObjSession objeto = new ObjSession();

            objeto = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objeto == null) throw new Exception("DeadSession");
            ClientesBll objclie = new ClientesBll(objeto.cdgimnasio);
            gim_clientes objCbll = objclie.GetClienteByIdentificacionYGym(id, objeto.cdgimnasio);

            string imagen = "";
            if (objCbll != null && objCbll.cli_imgAutorizacionMenor != null)
            {
                byte[] images1 = objCbll.cli_imgAutorizacionMenor.ToArray();
                imagen = Convert.ToBase64String(images1);
            }

            return imagen;
        }


        /// <summary>
        /// A static page method has no page instance, so a new one is created here to call the
        /// instance method FotoCliente.
        /// </summary>
        [WebMethod]
        public static string convertImage3(string id)
        {
            ObjSession objeto = new ObjSession();

            objeto = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objeto == null) throw new Exception("DeadSession");

            // The session's gym code is passed along with the id, and FotoCliente's string is
            // returned unchanged.
            return (new Empleado_Modulo_ClientesRespaldo()).FotoCliente(id, objeto.cdgimnasio);
        }

        /// <summary>
        /// Same pattern as convertImage, applied to IMGCarnetdevacunaciondeCOVID19, with an empty
        /// string when the client or the field is missing.
        /// </summary>
        [WebMethod]
        public static string convertImageCarnet(string id)
        {
            ObjSession objeto = new ObjSession();

            objeto = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objeto == null) throw new Exception("DeadSession");
            ClientesBll objclie = new ClientesBll(objeto.cdgimnasio);
            gim_clientes objCbll = objclie.GetClienteByIdentificacionYGym(id, objeto.cdgimnasio);

            string imagen = "";
            if (objCbll != null && objCbll.IMGCarnetdevacunaciondeCOVID19 != null)
            {
                byte[] images1 = objCbll.IMGCarnetdevacunaciondeCOVID19.ToArray();
                imagen = Convert.ToBase64String(images1);
            }
            return imagen;
        }

        /// <summary>
        /// Passes the cc argument and the session gym code straight to listaClientesGen.
        /// </summary>
        [WebMethod]
        public static List<ClienteGen> cargarClientesGen(string cc) {

            ObjSession objeto = new ObjSession();

            objeto = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objeto == null) throw new Exception("DeadSession");

           return  listaClientesGen(objeto.cdgimnasio, cc);

        }
    }
}
