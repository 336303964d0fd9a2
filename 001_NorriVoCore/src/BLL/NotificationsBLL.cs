/*
 * Reads and updates a gym's notification centre entries. GetMyNotifications queries
 * gim_centro_notificaciones for one gym and one identification, copies the rows into Notifications
 * objects and returns them newest first. NotificationsClientByGym forwards to it with its
 * arguments passed in the order GetMyNotifications expects. UpdateNotification wraps Update, which
 * sets noti_estado to false on one entry.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    /// Clase BLL para trabajar la notificaciones del gimnasio o cluub

    public class NotificationsBll
    {
        /// Variables de clase
        private int _cdgimnasio = 0;

        public NotificationsBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public NotificationsBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Zero selects the parameterless context; any other value goes to the gym-specific
        /// constructor.
        /// </summary>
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

        public List<Notifications> NotificationsClientByGym(int cdgimnasio, string Identificacion)
        {
            List<Notifications> Notifications = new List<Notifications>();

            gim_centro_notificaciones NotificationsEntity = new gim_centro_notificaciones();

            Notifications = GetMyNotifications(Identificacion, cdgimnasio);

            return Notifications;
        }

        public List<Notifications> GetMyNotifications(string Identificacion, int cdgimnasio) 
        {
            using (var dc = instanciaOBJCn())
            {
                FuncionesVarias fun = new FuncionesVarias();
                List<Notifications> MyNotifications = new List<Notifications>();
                List<Notifications> NotificationsResult = new List<Notifications>();
                // Rows with an empty identificacion are returned to every caller for the gym,
                // alongside those addressed to the given identification. Distinct is applied
                // before ToList, so it is part of the database query and removes rows whose
                // projected fields are all equal.
                MyNotifications = (from notifications in dc.gim_centro_notificaciones
                                   where notifications.cdgimnasio == cdgimnasio
                                   && (notifications.identificacion == Identificacion
                                   || notifications.identificacion == "")
                                   orderby notifications.noti_fecha descending
                                   select new Notifications()
                                   {
                                       identificacion = notifications.identificacion,
                                       noti_titulo = notifications.noti_titulo,
                                       noti_codigo = notifications.noti_codigo,
                                       noti_descripcion = notifications.noti_descripcion,
                                       noti_fecha = notifications.noti_fecha.ToString(),
                                       noti_estado = notifications.noti_estado,
                                       noti_url = notifications.noti_url
                                   }
                                   ).Distinct().ToList();
                // Each projected item is copied into a fresh Notifications object, keeping the
                // descending date order from the query.
                foreach (var Notification in MyNotifications)
                {
                    Notifications NotificationTemp = new Notifications();
                    NotificationTemp.identificacion = Notification.identificacion;
                    NotificationTemp.noti_codigo = Notification.noti_codigo;
                    // ToString on the title and description means a null in either column throws
                    // NullReferenceException here.
                    NotificationTemp.noti_titulo = Notification.noti_titulo.ToString();
                    NotificationTemp.noti_descripcion = Notification.noti_descripcion.ToString();
                    // When the date string is null, today's date in short date format takes its
                    // place.
                    NotificationTemp.noti_fecha = Convert.ToString(Notification.noti_fecha != null ? Notification.noti_fecha.ToString() : DateTime.Now.Date.ToShortDateString());
                    NotificationTemp.noti_estado = Notification.noti_estado;
                    NotificationTemp.noti_url = Notification.noti_url;
                    NotificationsResult.Add(NotificationTemp);
                }

                return NotificationsResult;
            }
        }

        /// <summary>
        /// Builds an entity carrying only the id and gym, passes it to Update and returns true
        /// whether or not Update found a row.
        /// </summary>
        public bool UpdateNotification(int id, int cdgym)
        {
            gim_centro_notificaciones obj = new gim_centro_notificaciones();
            obj.noti_codigo = id;
            obj.cdgimnasio = cdgym;
            Update(obj);
            return true;
        }

        public gim_centro_notificaciones Update(gim_centro_notificaciones obj)
        {
            using (var dc = instanciaOBJCn())
            {
                gim_centro_notificaciones result = new gim_centro_notificaciones();
                // Matches on noti_codigo alone; the cdgimnasio on the passed object is not part of
                // the lookup, and only the first match is changed.
                result = dc.gim_centro_notificaciones.FirstOrDefault(p => p.noti_codigo == obj.noti_codigo);

                // A missing notification leaves the database untouched and returns null; otherwise
                // SubmitChanges saves the change before the context is disposed.
                if (result != null)
                {
                    result.noti_estado = false;
                    dc.SubmitChanges();
                }
                return result;
            }
        }
    }
}
