/*
 * Reads and writes appointment-lock rows (gim_bloqueo_citas) for one client, who is identified by
 * a gym code and an identification string. Each call opens its own data context through
 * instanciaOBJCn. The list methods narrow the same filter step by step: all rows, then active
 * rows, then active rows with a lock date after today, then those for one speciality. Update
 * deactivates every active lock of the client and then clears the client's not-attendance lock
 * flag through ClientesBll. Insert adds a single row.
 */
using NorriVo.Core.DAL;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class BloquearCitasBll
    {

        /// <summary>
        /// Gym code fixed at construction. A value of 0 selects the parameterless data context.
        /// </summary>
        private int _cdgimnasio = 0;

        public BloquearCitasBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public BloquearCitasBll()
        {
            _cdgimnasio = 0;
        }


        /// <summary>
        /// Picks the context constructor. With _cdgimnasio 0 it uses the default one; with 5 it
        /// uses the gym-specific one. The list methods still filter by their own cdgimnasio
        /// argument, which is separate from this field.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
                return new AbstractEntityDataContext();
            else
                return new AbstractEntityDataContext(_cdgimnasio);
        }


        public List<gim_bloqueo_citas> ListLockappointment(int cdgimnasio, string identificacion)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                // Only the argument is trimmed, not the stored identidicacion. A stored value with
                // surrounding spaces therefore won't match.
                return dc.gim_bloqueo_citas.Where(csu => csu.cdgimnasio == cdgimnasio
                && csu.identidicacion == identificacion.Trim()).ToList();
            }
        }

        public List<gim_bloqueo_citas> ListLockappointmentAct(int cdgimnasio, string identificacion)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_bloqueo_citas.Where(csu => csu.cdgimnasio == cdgimnasio
                && csu.identidicacion == identificacion.Trim()
                && csu.estado == true).ToList();
            }
        }

        public List<gim_bloqueo_citas> ListLockappointmentActDate(int cdgimnasio, string identificacion)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                // The stored lock date is converted and must be strictly later than today at
                // midnight. A lock dated exactly today at 00:00 is excluded, while one at 10:00
                // today is kept.
                return dc.gim_bloqueo_citas.Where(csu => csu.cdgimnasio == cdgimnasio
                && csu.identidicacion == identificacion.Trim()
                && csu.estado == true && System.Convert.ToDateTime(csu.fecha_bloqueo) > System.DateTime.Now.Date
                
                
                ).ToList();
            }
        }

        public List<gim_bloqueo_citas> ListLockappointmentActDateSpeciality(int cdgimnasio, string identificacion,int especialidad)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_bloqueo_citas.Where(csu => csu.cdgimnasio == cdgimnasio
                && csu.identidicacion == identificacion.Trim()
                && csu.estado == true 
                && System.Convert.ToDateTime(csu.fecha_bloqueo) > System.DateTime.Now.Date
                && csu.especialidad == especialidad).ToList();
            }
        }


        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public gim_bloqueo_citas Lockappointment(int id)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_bloqueo_citas.FirstOrDefault(p => p.id == id);
            }
        }

        /// <summary>
        /// Only cdgimnasio and identidicacion are read from the argument; every other field is
        /// ignored.
        /// </summary>
        public bool Update(gim_bloqueo_citas bloqueo)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var listLock = new List<gim_bloqueo_citas>();
                // The active locks are read through a separate context. Each row is then fetched
                // again by id in dc, so dc tracks the change and SubmitChanges writes it.
                listLock = this.ListLockappointmentAct(bloqueo.cdgimnasio, bloqueo.identidicacion);

                // With no active locks the list is empty, so the loop does nothing and the client
                // flag is still cleared below.
                if (listLock == null) throw new System.Exception("No se encontró citas bloqueadas.");

                foreach (var item in listLock)
                {
                    var eLock = new gim_bloqueo_citas();
                    eLock = dc.gim_bloqueo_citas.FirstOrDefault(p => p.id == item.id);

                    // A row deleted since the list was read is skipped.
                    if (eLock == null) continue;

                    eLock.estado = false;
                    // Changes are submitted once per row, so a failure partway leaves the earlier
                    // rows already deactivated.
                    dc.SubmitChanges();
                }

                // A fresh gim_clientes carries only the gym, the identification and the cleared
                // flag. The client update's result becomes this method's result.
                var clientLogic = new ClientesBll(bloqueo.cdgimnasio);
                var eClientUnlock = new gim_clientes();
                eClientUnlock.cdgimnasio = bloqueo.cdgimnasio;
                eClientUnlock.cli_identifi = bloqueo.identidicacion;
                eClientUnlock.lockedByNotAttendance = false;
                return clientLogic.UpdateClientLockAttendedAppointment(eClientUnlock);
            }
        }

        /// <summary>
        /// Returns true whenever SubmitChanges doesn't throw.
        /// </summary>
        public bool Insert(gim_bloqueo_citas bloqueo)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                dc.gim_bloqueo_citas.InsertOnSubmit(bloqueo);
                dc.SubmitChanges();
                return true;
            }
        }
    }
}
