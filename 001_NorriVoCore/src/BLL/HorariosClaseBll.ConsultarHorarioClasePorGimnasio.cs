/*
 * Reads a gym's class schedules joined to their class names and returns them as a DataTable named
 * "HorariosClase", filtered either by branch and date window or by a single class. Both methods
 * open a data context from instanciaOBJCn, build the same projection ordered by day, and convert
 * the rows with FuncionesGenerales.LINQToDataTable before the context is disposed.
 */
using System;
using System.Data;
using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public partial class HorariosClaseBll
    {
        /// <summary>
        /// Keeps only schedules of classes in branch IdSucursal whose whole span lies inside the
        /// window, comparing dates only: a schedule that starts inside the window but ends one day
        /// after FechaHasta is left out.
        /// </summary>
        public DataTable consultarHorarioClasePorGimnasioYfecha(int cdgimnasio, DateTime FechaDesde, DateTime FechaHasta, int IdSucursal)
        {
            DataTable dt = new DataTable();
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                var query = from hc in db.gim_horarios_clase
                            join C in db.gim_clases
                                on hc.cdclase equals C.cdclase
                            where hc.cdgimnasio == cdgimnasio 
                            &&  C.cdsucursal == IdSucursal
                            && Convert.ToDateTime(hc.fecha_inicio).Date >= FechaDesde.Date
                            && Convert.ToDateTime(hc.fecha_fin).Date <= FechaHasta.Date
                            orderby hc.dia
                            select new
                            {
                                hc.cdhorario_clase,
                                hc.cdclase,
                                Hora_inicio = hc.hora.TimeOfDay,
                                Hora_fin = hc.hora_fin.TimeOfDay,
                                hc.dia,
                                Clase = C.nombre,
                                fechaIni = hc.fecha_inicio,
                                fechaFin = hc.fecha_fin
                            };
                // AsEnumerable defers execution, so the rows must be read here, inside the using
                // block, while db is still open.
                var list = query.AsEnumerable();
                dt = new DataTable();
                FuncionesGenerales objGral = new FuncionesGenerales();
                dt = objGral.LINQToDataTable(list);
                dt.TableName = "HorariosClase";
            }
            return dt;
        }
        /// <summary>
        /// Same columns and day order as the date-based query, but with no branch or date filter:
        /// every schedule of the given class in the gym is returned.
        /// </summary>
        public DataTable consultarHorarioClasePorGimnasioYclase(int cdgimnasio,
                         int idclase )
        {
            DataTable dt = new DataTable();
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                var query = from hc in db.gim_horarios_clase
                            join C in db.gim_clases
                                on hc.cdclase equals C.cdclase
                            where hc.cdgimnasio == cdgimnasio
                            && hc.cdclase == idclase
                            orderby hc.dia
                            select new
                            {
                                hc.cdhorario_clase,
                                hc.cdclase,
                                Hora_inicio = hc.hora.TimeOfDay,
                                Hora_fin = hc.hora_fin.TimeOfDay,
                                hc.dia,
                                Clase = C.nombre,
                                fechaIni = hc.fecha_inicio,
                                fechaFin = hc.fecha_fin
                            };
                var list = query.AsEnumerable();
                dt = new DataTable();
                FuncionesGenerales objGral = new FuncionesGenerales();
                dt = objGral.LINQToDataTable(list);
                dt.TableName = "HorariosClase";

            }
            return dt;
        }
    }
}
