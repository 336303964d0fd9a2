/*
 * Returns a client's upcoming bookings in one gym branch. It covers appointments that are not
 * cancelled and class reservations that are not marked "Anulada", when either falls later today or
 * at any time tomorrow. Both queries build rows of the same shape: a type label, the date, and a
 * display name. Union joins them into one list.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public partial class ReservasBll
    {
        public IEnumerable<Object> getReservas(int cdgimnasio, int sucursal,string identificacion)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                var q1 = from c in db.tblCitas
                         where c.intEmpresa == cdgimnasio  && c.intIdSucursal == sucursal && c.bitCancelada == false &&
                         c.strIdentificacionPaciente == identificacion &&
                        (c.datFechaCita.Date == DateTime.Today && c.datFechaCita.TimeOfDay>DateTime.Now.TimeOfDay || c.datFechaCita.Date == DateTime.Today.AddDays(1))
                         select new { tipo = "cita", fecha = c.datFechaCita, nombre = (from emp in db.tblEspecialidadEmpleado
                                                                                       join esp in db.tblEspecialidades on emp.intFkEspecialidad equals esp.intPkEspecialidad
                                                                                       where emp.strIdentificacionEmpleado == c.strIdentificacionEmpleado
                                                                                       select esp.strDescripcion).FirstOrDefault() };


                var q2 = from r in db.gim_reservas
                         where r.cdgimnasio == cdgimnasio && r.cdsucursal == sucursal && r.estado != ("Anulada") && r.IdentificacionCliente == identificacion &&
                        (r.fecha_clase.Date == DateTime.Today && r.fecha_clase.TimeOfDay > DateTime.Now.TimeOfDay || r.fecha_clase.Date == DateTime.Today.AddDays(1))
                         select new { tipo = "clase", fecha = r.fecha_clase, nombre = (from gc in db.gim_clases where gc.cdclase == r.cdclase select gc.nombre).FirstOrDefault() };

                // Union compiles only because both anonymous types share property names, types and
                // order. It also removes rows that are identical in all three values.
                var q = q1.Union(q2);
                return q.ToList<Object>();

            }
        }
    }
}
