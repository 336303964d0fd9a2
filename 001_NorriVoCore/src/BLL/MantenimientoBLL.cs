/*
 * Every method opens its own context through Contexto and disposes it before returning. Dates
 * arrive as text and are parsed with Convert.ToDateTime in the current culture, so the pages must
 * send them in that culture's format. ToDataTable gives every list the same six columns in the
 * same order, whichever method produced it.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Maintenance notices of the application (tblMantenimiento, administration database): the
    /// administrator creates, edits, searches and deletes them, and the employee pages load the
    /// active ones whose period includes now. Lists come back as DataTables (one row a notice)
    /// because the pages turn them into JSON.
    /// </summary>
    public class MantenimientoBLL
    {
        /// <summary>
        /// The context is created and then pointed at the strConexionSYLATOAdmin connection string
        /// before any query, so notices always come from that database whatever gym is in use. A
        /// missing entry throws at ToString.
        /// </summary>
        private static AbstractEntityDataContext Contexto()
        {
            AbstractEntityDataContext db = new AbstractEntityDataContext();
            db.Connection.ConnectionString = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
            return db;
        }

        public void Insert(string tituloMantenimiento, string fechaDesde, string fechaHasta, string descripcion, bool estado)
        {
            using (AbstractEntityDataContext db = Contexto())
            {
                tblMantenimiento man = new tblMantenimiento();
                man.tituloMantenimiento = tituloMantenimiento;
                // Text that does not parse throws FormatException before anything is saved.
                man.fechaDesde = Convert.ToDateTime(fechaDesde);
                man.fechaHasta = Convert.ToDateTime(fechaHasta);
                man.descripcion = descripcion;
                man.estado = estado;
                db.tblMantenimiento.InsertOnSubmit(man);
                db.SubmitChanges();
            }
        }

        /// <summary>Nothing changes when no notice has this id.</summary>
        public void Update(string tituloMantenimiento, string fechaDesde, string fechaHasta, string descripcion, bool estado, int idMantenimiento)
        {
            using (AbstractEntityDataContext db = Contexto())
            {
                tblMantenimiento man = db.tblMantenimiento.Where(x => x.idMantenimiento == idMantenimiento).FirstOrDefault();
                if (man == null)
                    return;
                man.tituloMantenimiento = tituloMantenimiento;
                man.fechaDesde = Convert.ToDateTime(fechaDesde);
                man.fechaHasta = Convert.ToDateTime(fechaHasta);
                man.descripcion = descripcion;
                man.estado = estado;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Notices whose title contains titulo and whose period lies within fechaDesde..fechaHasta;
        /// an empty filter is left out.
        /// </summary>
        public DataTable ConsultarMantenimiento(string titulo, string fechaDesde, string fechaHasta)
        {
            using (AbstractEntityDataContext db = Contexto())
            {
                IQueryable<tblMantenimiento> query = db.tblMantenimiento;
                // Contains becomes a substring match in the query, so "red" also finds "Redes".
                if (!string.IsNullOrEmpty(titulo))
                    query = query.Where(x => x.tituloMantenimiento.Contains(titulo));
                if (!string.IsNullOrEmpty(fechaDesde))
                {
                    DateTime desde = Convert.ToDateTime(fechaDesde);
                    // Start and end are tested separately: a notice is kept only when it starts on
                    // or after desde and ends on or before hasta. One that crosses either edge of
                    // the range is left out.
                    query = query.Where(x => x.fechaDesde >= desde);
                }
                if (!string.IsNullOrEmpty(fechaHasta))
                {
                    DateTime hasta = Convert.ToDateTime(fechaHasta);
                    query = query.Where(x => x.fechaHasta <= hasta);
                }
                return ToDataTable(query.OrderByDescending(x => x.fechaDesde).ToList());
            }
        }

        public DataTable seleccionarMantenimiento(int idMantenimiento)
        {
            using (AbstractEntityDataContext db = Contexto())
            {
                return ToDataTable(db.tblMantenimiento.Where(x => x.idMantenimiento == idMantenimiento).ToList());
            }
        }

        /// <summary>Deletes the notice and returns it (no row when no notice has this id).</summary>
        public DataTable eliminarMantenimiento(int idMantenimiento)
        {
            using (AbstractEntityDataContext db = Contexto())
            {
                List<tblMantenimiento> list = db.tblMantenimiento.Where(x => x.idMantenimiento == idMantenimiento).ToList();
                // The table is built before the delete is submitted, so it still holds the values
                // of the deleted row.
                DataTable dt = ToDataTable(list);
                db.tblMantenimiento.DeleteAllOnSubmit(list);
                db.SubmitChanges();
                return dt;
            }
        }

        /// <summary>The active notices whose period includes the current moment.</summary>
        public DataTable cargarNovedadesMantenimiento()
        {
            using (AbstractEntityDataContext db = Contexto())
            {
                DateTime ahora = DateTime.Now;
                // Both bounds are inclusive: a notice ending at 10:00 shows at exactly 10:00 but
                // not at 10:01. estado false hides a notice whatever its dates; the earliest start
                // comes first.
                return ToDataTable(db.tblMantenimiento.Where(x => x.estado && x.fechaDesde <= ahora && x.fechaHasta >= ahora).OrderBy(x => x.fechaDesde).ToList());
            }
        }

        /// <summary>
        /// Column names and types are fixed here and the pages read them by name, so changing this
        /// list changes the output of every method.
        /// </summary>
        private static DataTable ToDataTable(List<tblMantenimiento> list)
        {
            DataTable dt = new DataTable("tblMantenimiento");
            dt.Columns.Add("idMantenimiento", typeof(int));
            dt.Columns.Add("tituloMantenimiento", typeof(string));
            dt.Columns.Add("fechaDesde", typeof(DateTime));
            dt.Columns.Add("fechaHasta", typeof(DateTime));
            dt.Columns.Add("descripcion", typeof(string));
            dt.Columns.Add("estado", typeof(bool));
            foreach (tblMantenimiento m in list)
                dt.Rows.Add(m.idMantenimiento, m.tituloMantenimiento, m.fechaDesde, m.fechaHasta, m.descripcion, m.estado);
            return dt;
        }
    }
}
