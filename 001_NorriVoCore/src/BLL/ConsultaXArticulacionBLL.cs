/*
 * Loads, adds and deletes the joint entries recorded for a consultation, joining each entry to its
 * joint's description. Every public method opens its own data context through instanciaOBJCn, so
 * no state is shared between calls except the _cdgimnasio value fixed at construction.
 * consultarRegistros returns a DataTable and also supplies the row ids that Elimnar deletes by.
 * consultarArticulacionesApp returns a list for the app that keeps one entry per joint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using System.Data;

namespace NorriVo.Core.BLL
{
    public class ConsultaXArticulacionBll
    {
        #region CONEXION

        /// <summary>
        /// Selects how each data context is built: 0 uses the parameterless constructor, any other
        /// value is passed to the context's constructor.
        /// </summary>
        int _cdgimnasio = 0;

        public ConsultaXArticulacionBll()
        {
            _cdgimnasio = 0;
        }

        public ConsultaXArticulacionBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Instancia el objeto de conexion
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            // The parameterless constructor sets 0, so an instance built without arguments always
            // takes this branch.
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        #endregion CONEXION

        /// <summary>
        /// Every entry of the consultation, one row per entry. The "id" column holds each entry's
        /// row id.
        /// </summary>
        public DataTable consultarRegistros(int idconsulta)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                var query =
                    from CA in ctx.tblConsultaXArticulaciones
                    join A in ctx.tblArticulaciones on CA.intFKArticulacion equals A.intPKArticulacion
                    where CA.intFKConsulta == (idconsulta)
                    select new
                    {
                        id = CA.intPKConsultaXArticulaciones,
                        idconsulta = CA.intFKConsulta,
                        idarticulacion = CA.intFKArticulacion,
                        articulacion = A.strDescripcion,
                        observacion = CA.strObservaciones,
                        limitacion = CA.bitLimitacion

                    };
                // This empty table is replaced by the result of LINQToDataTable on the next lines.
                DataTable dt = new DataTable();
                FuncionesGenerales fg = new FuncionesGenerales();
                dt = fg.LINQToDataTable(query);
                dt.TableName = "ConsultaXArticulacion";

                return dt;
            }
        }

        /// <summary>
        /// Looks up one entry by its own row id, not by consultation id, and returns null when none
        /// matches.
        /// </summary>
        public tblConsultaXArticulaciones consultarRegistro(int idregistro)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                return ctx.tblConsultaXArticulaciones.FirstOrDefault(x => x.intPKConsultaXArticulaciones == idregistro);
            }
        }

        public List<Object> consultarArticulacionesApp(int idconsulta)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                // ToList runs the query while the context is still open. The sort puts each
                // joint's entries next to each other, with the highest limitacion value first.
                var query =
                    (from CA in ctx.tblConsultaXArticulaciones
                     join A in ctx.tblArticulaciones on CA.intFKArticulacion equals A.intPKArticulacion
                     where CA.intFKConsulta == (idconsulta)
                     orderby CA.intFKArticulacion, CA.bitLimitacion descending
                     select new
                     {
                         id = CA.intPKConsultaXArticulaciones,
                         idconsulta = CA.intFKConsulta,
                         idarticulacion = CA.intFKArticulacion,
                         articulacion = A.strDescripcion,
                         observacion = CA.strObservaciones,
                         limitacion = CA.bitLimitacion

                     }).ToList();

                // The starting value 0 matches no positive joint id, so the first row is always
                // kept.
                int idarticulacionprev = 0;
                List<object> Lista = new List<object>();

                foreach (var dr in query)
                {
                    // Because rows are sorted by joint, comparing with the previous row alone is
                    // enough to keep only the first entry of each joint. For example, rows (joint
                    // 3, true), (joint 3, false), (joint 5, false) give a list of the first and
                    // third rows.
                    if (!(idarticulacionprev == dr.idarticulacion))
                    {
                        idarticulacionprev = dr.idarticulacion;
                        Lista.Add(dr);
                    }
                }
                return Lista;
            }
        }

        /// <summary>
        /// Saves the entity straight away and returns true. A failed save surfaces as an exception
        /// from SubmitChanges, not as false.
        /// </summary>
        public bool insertar(tblConsultaXArticulaciones entidad)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                ctx.tblConsultaXArticulaciones.InsertOnSubmit(entidad);
                ctx.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Deletes every entry of the given consultation, not a single row. A consultation with no
        /// entries runs no loop and returns true.
        /// </summary>
        public bool Elimnar(int idconsulta)
        {
            DataTable dt = new DataTable();
            // The ids are read through a separate context, and each entity is then reloaded in
            // this method's own context so that it can be deleted there.
            dt = consultarRegistros(idconsulta);

            if (dt == null)
                throw new Exception("No se encontraron registros");

            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                foreach (DataRow fila in dt.Rows)
                {
                    tblConsultaXArticulaciones ca = new tblConsultaXArticulaciones();

                    ca = ctx.tblConsultaXArticulaciones.FirstOrDefault(x => x.intPKConsultaXArticulaciones == Convert.ToInt32(fila["id"].ToString()));
                    ctx.tblConsultaXArticulaciones.DeleteOnSubmit(ca);
                    // Each row is submitted on its own, so rows deleted before an exception stay
                    // deleted.
                    ctx.SubmitChanges();
                }
                return true;

            }
        }

    }
}
