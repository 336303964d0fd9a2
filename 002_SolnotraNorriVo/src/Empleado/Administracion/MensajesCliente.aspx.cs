/*
 * Backs the client-message page, where staff manage messages and images shown to clients by type
 * and display order. The grid search turns stored type and order codes into readable labels and
 * formats dates as dd/MM/yyyy and times as HH:mm, while the single-record load returns the raw
 * codes plus the image as Base64 for the edit form. Saving converts form strings into dates and
 * image bytes, and a new message can also trigger a push notification through AppStreamingClassBLL
 * after it is stored. Every page method requires the "Empleado" session and works within its gym.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class MensajesCliente : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        [WebMethod]
        public static List<gridClientMessage> getDataClientMessage(string strDescripcion, int intCodigo, string strFechaDesde, string strFechaHasta, int intTipo, int intOrden)
        {
            ObjSession objSession = validarSession();
            gim_mensajes_cliente obj = new gim_mensajes_cliente();
            obj.cdgimnasio = objSession.cdgimnasio;
            obj.men_codigo = intCodigo;
            // Empty date filters become DateTime.MinValue; non-empty text is parsed with the
            // server culture and throws if it is not a date.
            obj.men_fecha_inicio = string.IsNullOrEmpty(strFechaDesde) ? DateTime.MinValue : Convert.ToDateTime(strFechaDesde);
            obj.men_fecha_fin = string.IsNullOrEmpty(strFechaHasta) ? DateTime.MinValue : Convert.ToDateTime(strFechaHasta);
            obj.men_tipo = intTipo.ToString();
            obj.men_OrdenImgMsg = intOrden.ToString();
            obj.men_Descripcion = strDescripcion;

            clientMessageBLL objBll = new clientMessageBLL(objSession.cdgimnasio);
            List<gim_mensajes_cliente> listMensajes = new List<gim_mensajes_cliente>();
            List<gridClientMessage> goReturn = new List<gridClientMessage>();
            listMensajes = objBll.getDataClientMessage(obj);
            foreach (var msj in listMensajes)
            {
                gridClientMessage msgG = new gridClientMessage();
                string fi = "", ff = "", hi="", hf="";

                msgG.codigo = msj.men_codigo.ToString();
                // Types "1" to "4" are image messages; any other code, such as "0", is labelled as
                // a touch-entry text message. For example men_tipo "3" shows "Imagen para la
                // cartelera de la app móvil".
                if (msj.men_tipo == "1")
                    msgG.tipo = "Imagen Compartida - TCAM";
                else if (msj.men_tipo == "2")
                    msgG.tipo = "Imagen Completa - TCAM";
                else if(msj.men_tipo == "3")
                    msgG.tipo = "Imagen para la cartelera de la app móvil";
                else if (msj.men_tipo == "4")
                    msgG.tipo = "Imagen para clases virtuales en la app móvil";
                else
                    msgG.tipo = "Texto - Ingreso Touch";

                // Only "1" to "3" are tested; every other value, including an empty one, shows the
                // fourth label.
                if (msj.men_OrdenImgMsg == "1")
                    msgG.orden = "1 = Antes de mensaje acceso / denegación";
                else if(msj.men_OrdenImgMsg == "2")
                    msgG.orden = "2 = Después de mensaje acceso / denegación";
                else if (msj.men_OrdenImgMsg == "3")
                    msgG.orden = "3 = Imagen compartida ubicada en mitad inferior";
                else
                    msgG.orden = "4 = Imagen compartida ubicada en mitad superior";


                // Missing dates or times become empty strings instead of failing, and hours keep
                // only HH:mm from the stored DateTime.
                if (msj.men_fecha_inicio.HasValue) fi = msj.men_fecha_inicio.Value.ToString("dd/MM/yyyy");
                if (msj.men_fecha_fin.HasValue) ff = msj.men_fecha_fin.Value.ToString("dd/MM/yyyy");
                if (msj.men_hora_inicio.HasValue) hi = msj.men_hora_inicio.Value.ToString("HH:mm");
                if (msj.men_hora_fin.HasValue) hf = msj.men_hora_fin.Value.ToString("HH:mm");

                msgG.mensaje = msj.men_textomensaje;
                msgG.duracion = msj.men_duracion_pantalla.ToString();
                msgG.fechaInicio = fi;
                msgG.horaInicio = hi;
                msgG.fechaFinal = ff;
                msgG.horaFinal = hf;
                // The grid's branch column is always left blank.
                msgG.sucursal = "";
                msgG.estado = msj.men_estado ? "Activo" : "Inactivo";
                msgG.descripcion = msj.men_Descripcion;
                msgG.urlRedirect = msj.urlRedirect;
                goReturn.Add(msgG);
            }
            return goReturn;
        }

        [WebMethod]
        public static string saveClientMessage(bool blnActualiza, int intCodigo, string strDescripcion, int intTipo, int intOrden, bool blnActivo, string strMensaje, string imagen, string strFechaDesde, string strFechaHasta, string strHoraDesde, string strHoraHasta, int intDuracion,string urlRedirect, bool enviarPush)
        {
            ObjSession objSession = validarSession();
            gim_mensajes_cliente obj = new gim_mensajes_cliente();
            clientMessageBLL objBll = new clientMessageBLL();

            obj.cdgimnasio = objSession.cdgimnasio;
            obj.men_codigo = intCodigo;
            obj.men_tipo = intTipo.ToString();
            obj.men_textomensaje = strMensaje;
            obj.men_duracion_pantalla = intDuracion;
            // Convert.ToDateTime throws FormatException on unparseable text; the hour fields are
            // stored as full DateTime values parsed from the time strings, and only their time
            // part is shown later.
            obj.men_fecha_inicio = Convert.ToDateTime(strFechaDesde);
            obj.men_hora_inicio = Convert.ToDateTime(strHoraDesde);
            obj.men_fecha_fin = Convert.ToDateTime(strFechaHasta);
            obj.men_hora_fin = Convert.ToDateTime(strHoraHasta);
            // The branch comes from the session, not from the form.
            obj.men_sucursal = objSession.IdSucursal;
            obj.men_OrdenImgMsg = intOrden.ToString();
            obj.men_Descripcion = strDescripcion;
            // An empty URL is stored as null; any other value, null included, passes through
            // unchanged.
            obj.urlRedirect = urlRedirect == string.Empty ? null : urlRedirect;
            obj.men_estado = blnActivo;
            obj.men_modificado = 1;
            obj.bits_replica = "111111111111111111111111111111";
            // Only image types decode the Base64 payload; text messages leave men_ImgMsg unset,
            // and invalid Base64 for an image type throws FormatException before anything is
            // saved.
            if (obj.men_tipo == "1" || obj.men_tipo == "2" || obj.men_tipo == "3" || obj.men_tipo == "4")
            {
                obj.men_ImgMsg = Convert.FromBase64String(imagen);  
            }

            gim_mensajes_cliente existe = new gim_mensajes_cliente();

            if (blnActualiza)//actualizo
            {
                // Updating never sends a push notification, even when enviarPush is true.
                if (objBll.updateClientMessage(obj))
                    return "Registro actualizado con éxito";
                else
                    throw new Exception("No se encontró el registro a actualizar");
            }
            else//guardo
            {
                existe = objBll.getClientMessageById(obj);
                if (existe != null) throw new Exception("Ya hay un registro con ese código");

                // The push goes out only after the message is saved, using the description, the
                // start hour and the raw urlRedirect argument rather than the nulled value; if
                // saving throws, no push is sent.
                if (enviarPush)
                {
                    objBll.saveClientMessage(obj);

                    //ENVIAR PUSH
                    AppStreamingClassBLL push = new AppStreamingClassBLL(obj.cdgimnasio);
                    push.EnviarPushMensajeClaseApi(objSession.cdgimnasio, strDescripcion, Convert.ToDateTime(strHoraDesde), urlRedirect, blnActivo);
                }
                else
                {
                    objBll.saveClientMessage(obj);
                  
                }
                return "Registro guardado con éxito";
            }
        }
        /// <summary>
        /// Returns raw type and order codes and estado as "True" or "False", unlike the grid
        /// labels; when no record exists it returns an empty object instead of null.
        /// </summary>
        [WebMethod]
        public static gridClientMessage getClientMessageById(string id)
        {
            ObjSession objSession = validarSession();
            gim_mensajes_cliente obj = new gim_mensajes_cliente();
            obj.cdgimnasio = objSession.cdgimnasio;
            obj.men_codigo = Convert.ToInt32(id);

            clientMessageBLL objBll = new clientMessageBLL(objSession.cdgimnasio);
            gridClientMessage goReturn = new gridClientMessage();
            obj = objBll.getClientMessageById(obj);
            if (obj != null)
            { 
                string fi = "", ff = "", hi="", hf="";

                if (obj.men_fecha_inicio.HasValue) fi = obj.men_fecha_inicio.Value.ToString("dd/MM/yyyy");
                if (obj.men_fecha_fin.HasValue)    ff = obj.men_fecha_fin.Value.ToString("dd/MM/yyyy");
                if (obj.men_hora_inicio.HasValue)  hi = obj.men_hora_inicio.Value.ToString("HH:mm");
                if (obj.men_hora_fin.HasValue)     hf = obj.men_hora_fin.Value.ToString("HH:mm");
                goReturn.codigo = obj.men_codigo.ToString();
                goReturn.tipo = obj.men_tipo;
                goReturn.orden = obj.men_OrdenImgMsg;
                goReturn.mensaje = obj.men_textomensaje;
                goReturn.duracion = obj.men_duracion_pantalla.ToString();
                goReturn.fechaInicio = fi;
                goReturn.horaInicio = hi;
                goReturn.fechaFinal = ff;
                goReturn.horaFinal = hf;
                goReturn.estado = obj.men_estado.ToString();
                goReturn.descripcion = obj.men_Descripcion;
                goReturn.urlRedirect = obj.urlRedirect;
                if (obj.men_ImgMsg != null)
                {
                    // The stored binary is copied to a byte array and sent as Base64, the same
                    // encoding saveClientMessage decodes.
                    goReturn.imagen = Convert.ToBase64String(obj.men_ImgMsg.ToArray());
                }
            }
            return goReturn;
        }

        /// <summary>
        /// Missing "Empleado" session data throws "DeadSession" before any page method reads or
        /// writes.
        /// </summary>
        private static ObjSession validarSession()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");
            return objSession;
        }
    }
}
