/*
 * Manages on-screen client messages per gym: a filtered search for administration, insert and
 * update, and read-only queries that pick the messages active right now. The active queries keep
 * rows whose men_estado is true, whose date range contains today and whose start and end hours
 * contain the current hour. The Api methods then turn each gim_mensajes_cliente into an
 * eClientMessage with formatted dates, hours and a base64 image. Each call opens its own context
 * from instanciaOBJCn and disposes it before returning.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq.SqlClient;
using System;
using System.Data.SqlClient;

namespace NorriVo.Core.BLL
{
    public class clientMessageBLL
    {
        /// <summary>
        /// Zero selects the parameterless context constructor; any other value is passed to the
        /// gym-specific one.
        /// </summary>
        int _cdgimnasio = 0; 

        public clientMessageBLL(int gymId)
        {
            this._cdgimnasio = gymId;
        }
        public clientMessageBLL()
        {
            this._cdgimnasio = 0;
        }
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// Each filter is skipped when its field holds the sentinel: 0 for men_codigo,
        /// DateTime.MinValue for the dates, "-1" for men_tipo and men_OrdenImgMsg, and an empty
        /// string for men_Descripcion. The code filter is a text containment, so 12 also matches
        /// 112 and 120. The cdgimnasio condition is always applied.
        /// </summary>
        public List<gim_mensajes_cliente> getDataClientMessage(gim_mensajes_cliente eClientMessage)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                List<gim_mensajes_cliente> messagesClientList = cn.gim_mensajes_cliente.Where(mc => mc.cdgimnasio == eClientMessage.cdgimnasio
                    && (eClientMessage.men_codigo == 0 || mc.men_codigo.ToString().Contains(eClientMessage.men_codigo.ToString()))
                    && (eClientMessage.men_fecha_inicio == DateTime.MinValue || mc.men_fecha_inicio >= eClientMessage.men_fecha_inicio)
                    && (eClientMessage.men_fecha_fin == DateTime.MinValue || mc.men_fecha_fin <= eClientMessage.men_fecha_fin)
                    && (eClientMessage.men_tipo == "-1" || mc.men_tipo == eClientMessage.men_tipo)
                    && (eClientMessage.men_OrdenImgMsg == "-1" || mc.men_OrdenImgMsg == eClientMessage.men_OrdenImgMsg)
                    && (eClientMessage.men_Descripcion == "" || mc.men_Descripcion.Contains(eClientMessage.men_Descripcion))).ToList();

                return messagesClientList;
            }
        }
        
        /// <summary>
        /// Inserts the entity as given and commits. Nothing is returned, and a database error
        /// propagates to the caller.
        /// </summary>
        public void saveClientMessage(gim_mensajes_cliente eClientMessage)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                cn.gim_mensajes_cliente.InsertOnSubmit(eClientMessage);
                cn.SubmitChanges();
                
            }
        }
        /// <summary>
        /// Finds the message by code and gym and returns false without writing when none matches.
        /// On a match it copies every editable field, sets men_modificado to 1 and stores a fixed
        /// value in bits_replica before committing.
        /// </summary>
        public bool updateClientMessage(gim_mensajes_cliente eClientMessage)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                gim_mensajes_cliente messageUpdate = cn.gim_mensajes_cliente.Where(mc => mc.men_codigo == eClientMessage.men_codigo
                 && mc.cdgimnasio == eClientMessage.cdgimnasio).FirstOrDefault();
                if (messageUpdate != null)
                {
                    messageUpdate.men_tipo = eClientMessage.men_tipo;
                    messageUpdate.men_textomensaje = eClientMessage.men_textomensaje;
                    messageUpdate.men_duracion_pantalla = eClientMessage.men_duracion_pantalla;
                    messageUpdate.men_fecha_inicio = eClientMessage.men_fecha_inicio;
                    messageUpdate.men_hora_inicio = eClientMessage.men_hora_inicio;
                    messageUpdate.men_fecha_fin = eClientMessage.men_fecha_fin;
                    messageUpdate.men_hora_fin = eClientMessage.men_hora_fin;
                    messageUpdate.men_sucursal = eClientMessage.men_sucursal;
                    messageUpdate.men_OrdenImgMsg = eClientMessage.men_OrdenImgMsg;
                    messageUpdate.men_ImgMsg = eClientMessage.men_ImgMsg;
                    messageUpdate.men_Descripcion = eClientMessage.men_Descripcion;
                    messageUpdate.men_estado = eClientMessage.men_estado;
                    messageUpdate.urlRedirect = eClientMessage.urlRedirect;
                    messageUpdate.men_modificado = 1;
                    messageUpdate.bits_replica = "111111111111111111111111111111";

                    cn.SubmitChanges();
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Returns null when no message has that code in that gym.
        /// </summary>
        public gim_mensajes_cliente getClientMessageById(gim_mensajes_cliente eClientMessage)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                gim_mensajes_cliente messageUpdate = cn.gim_mensajes_cliente.Where(mc => mc.men_codigo == eClientMessage.men_codigo
                 && mc.cdgimnasio == eClientMessage.cdgimnasio).FirstOrDefault();
                
                return messageUpdate;
            }
        }
        /// <summary>
        /// Builds the API list for one message type from the currently active messages, newest
        /// start date first. Dates become dd/MM/yyyy and hours HH:mm, so a null date or hour in any
        /// row makes .Value throw InvalidOperationException. An image, when present, becomes a data
        /// URI with a PNG prefix whatever bytes it holds, and is stored on img.
        /// </summary>
        public List<eClientMessage> getClientMessageApiList(int cdgym, int typeId)
        {
            List<eClientMessage> messageApiList = new List<eClientMessage>();
            List<gim_mensajes_cliente> messageList = new List<gim_mensajes_cliente>();
            List<gim_mensajes_cliente> clientMessageApiList = new List<gim_mensajes_cliente>();
            


            messageList = getClientMessageByIdApiList(cdgym,typeId);

            clientMessageApiList = messageList.OrderByDescending(p => p.men_fecha_inicio).ToList();
            
            foreach (var item in clientMessageApiList)
            {
                
                eClientMessage clientMessage = new eClientMessage();
                clientMessage.codigo = item.men_codigo.ToString();
                clientMessage.tipo = item.men_tipo;
                clientMessage.orden = item.men_OrdenImgMsg;
                clientMessage.mensaje = item.men_textomensaje;
                clientMessage.duracion = item.men_duracion_pantalla.ToString();
                clientMessage.fechaInicio = item.men_fecha_inicio.Value.ToString("dd/MM/yyyy");
                clientMessage.horaInicio = item.men_hora_inicio.Value.ToString("HH:mm");
                clientMessage.fechaFinal = item.men_fecha_fin.Value.ToString("dd/MM/yyyy");
                clientMessage.horaFinal = item.men_hora_fin.Value.ToString("HH:mm");
                clientMessage.estado = item.men_estado.ToString();
                clientMessage.descripcion = item.men_Descripcion;
                clientMessage.urlRedirect = item.urlRedirect;
                clientMessage.img = item.men_ImgMsg == null ? null : "data:image/png;base64," + Convert.ToBase64String(item.men_ImgMsg.ToArray());

                messageApiList.Add(clientMessage);
                
            }

            return messageApiList;
        }
        public List<gim_mensajes_cliente> getClientMessageByIdApiList(int cdgym, int typeId)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                // Only the hour part of the start and end times is compared. For example, a start
                // of 08:45 and an end of 17:10 keep the message active from 08:00 to 17:59 on each
                // day of its date range. men_tipo is stored as text, so typeId is compared as its
                // decimal string.
                List<gim_mensajes_cliente> messageApiList = cn.gim_mensajes_cliente.Where(mc => mc.men_tipo == typeId.ToString()
                    && mc.cdgimnasio == cdgym
                    && mc.men_estado == true && DateTime.Now.Date >= mc.men_fecha_inicio.Value.Date
                    && DateTime.Now.Date <= mc.men_fecha_fin.Value.Date
                    && DateTime.Now.Hour >= mc.men_hora_inicio.Value.Hour
                    && DateTime.Now.Hour <= mc.men_hora_fin.Value.Hour ).ToList();
                

                return messageApiList;
            }
        }
        /// <summary>
        /// Takes the earliest-starting active type-3 message inside its window. When none is inside
        /// its window an empty object is returned, not null, so callers test the fields.
        /// </summary>
        public eClientMessage getClientMessageApi(int cdgym)
        {

            eClientMessage eMessageApi = new eClientMessage();

            gim_mensajes_cliente messageApi = new gim_mensajes_cliente();
            messageApi = getClientMessageByIdApi(cdgym);

            if (messageApi != null)
            {
                eMessageApi.codigo = messageApi.men_codigo.ToString();
                eMessageApi.tipo = messageApi.men_tipo;
                eMessageApi.orden = messageApi.men_OrdenImgMsg;
                eMessageApi.mensaje = messageApi.men_textomensaje;
                eMessageApi.duracion = messageApi.men_duracion_pantalla.ToString();
                eMessageApi.fechaInicio = messageApi.men_fecha_inicio.Value.ToString("dd/MM/yyyy");
                eMessageApi.horaInicio = messageApi.men_hora_inicio.Value.ToString("HH:mm");
                eMessageApi.fechaFinal = messageApi.men_fecha_fin.Value.ToString("dd/MM/yyyy");
                eMessageApi.horaFinal = messageApi.men_hora_fin.Value.ToString("HH:mm");
                eMessageApi.estado = messageApi.men_estado.ToString();
                eMessageApi.descripcion = messageApi.men_Descripcion;
                // Unlike the list method, the image goes into imagen and urlRedirect is not
                // copied. Callers of the two APIs therefore read different fields.
                if (messageApi.men_ImgMsg != null)
                    eMessageApi.imagen = "data:image/png;base64," + Convert.ToBase64String(messageApi.men_ImgMsg.ToArray());

                // This is the same window check as the list query, done in memory after the fetch.
                // The fetch already applies it, so expired messages are skipped in favour of active
                // ones.
                if (DateTime.Now.Date >= messageApi.men_fecha_inicio.Value.Date 
                    && DateTime.Now.Date <= messageApi.men_fecha_fin.Value.Date
                    && DateTime.Now.Hour >= messageApi.men_hora_inicio.Value.Hour 
                    && DateTime.Now.Hour <= messageApi.men_hora_fin.Value.Hour)
                {
                    return eMessageApi;
                }
                else
                {
                    // The emptied object replaces the filled one, so a caller sees blank fields
                    // here just as when no message was found.
                    return eMessageApi = new eClientMessage();
                }
            }
            else
                return eMessageApi;
        }
        /// <summary>
        /// Picks type "3" messages only and returns null when none is active now. When two messages
        /// start on the same date, the database decides which comes first, so the winner between
        /// them is not fixed by this query.
        /// </summary>
        public gim_mensajes_cliente getClientMessageByIdApi(int cdgym)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                gim_mensajes_cliente messageApi = cn.gim_mensajes_cliente.Where(mc => mc.men_tipo == "3"
                    && mc.cdgimnasio == cdgym
                    && mc.men_estado == true
                    && DateTime.Now.Date >= mc.men_fecha_inicio.Value.Date
                    && DateTime.Now.Date <= mc.men_fecha_fin.Value.Date
                    && DateTime.Now.Hour >= mc.men_hora_inicio.Value.Hour
                    && DateTime.Now.Hour <= mc.men_hora_fin.Value.Hour).OrderBy(mc => mc.men_fecha_inicio).FirstOrDefault();

                return messageApi;
            }
        }
    }
}
