/*
 * Loads, adds and deletes the muscle-group retractions recorded for a consultation, joining each
 * entry to its muscle group's description. Each public method opens its own data context through
 * instanciaOBJCn, and the only state kept between calls is the _cdgimnasio value set at
 * construction. Elimnar first calls consultarRegistros to collect the row ids, then deletes the
 * matching rows one by one. Unlike the joint list, consultarRetraccionesApp returns every matching
 * row and does not reduce them to one per group.
 */
using System;
using System.Linq;
using NorriVo.Core.DAL;
using System.Data;
using System.Collections.Generic;

namespace NorriVo.Core.BLL
{
    public partial class ConsultaXGrupoMuscularXRetraccionBll
    {
        #region CONEXION

        /// <summary>
        /// Decides which context constructor is used: 0 picks the parameterless one, and any other
        /// value is passed to the context.
        /// </summary>
        int _cdgimnasio = 0;

        public ConsultaXGrupoMuscularXRetraccionBll()
        {
            _cdgimnasio = 0;
        }

        public ConsultaXGrupoMuscularXRetraccionBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Instancia el objeto de conexion
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            // An instance built with the parameterless constructor always reaches this branch.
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
        /// The parameter is the entry's own row id. The method returns null when no row matches.
        /// </summary>
        public tblConsultaXGrupoMuscularXRetracciones consultarRegistro(int idregistro)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                return ctx.tblConsultaXGrupoMuscularXRetracciones.FirstOrDefault(x => x.intPKConsultaXGrupoMuscularXRetracciones == idregistro);
            }
        }

        /// <summary>
        /// Submits at once and returns true whenever no exception is thrown.
        /// </summary>
        public bool insertar(tblConsultaXGrupoMuscularXRetracciones entidad)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                ctx.tblConsultaXGrupoMuscularXRetracciones.InsertOnSubmit(entidad);
                ctx.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// The parameter is the consultation id, and every retraction of that consultation is
        /// removed. If there are none, the loop is skipped and the method returns true.
        /// </summary>
        public bool Elimnar(int idconsulta)
        {
            DataTable dt = new DataTable();
            dt = consultarRegistros(idconsulta);

            if (dt == null)
                throw new Exception("No se encontraron registros");

            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                foreach (DataRow fila in dt.Rows)
                {
                    tblConsultaXGrupoMuscularXRetracciones ca = new tblConsultaXGrupoMuscularXRetracciones();

                    // The row id taken from the table is used to reload the entity in this
                    // context, because the table's rows are not tracked entities that could be
                    // deleted.
                    ca = ctx.tblConsultaXGrupoMuscularXRetracciones.FirstOrDefault(x => x.intPKConsultaXGrupoMuscularXRetracciones == Convert.ToInt32(fila["id"].ToString()));
                    ctx.tblConsultaXGrupoMuscularXRetracciones.DeleteOnSubmit(ca);
                    // SubmitChanges runs for each row, so a failure partway leaves the earlier
                    // deletions in place.
                    ctx.SubmitChanges();
                }
                return true;
            }
        }


        /// <summary>
        /// The retractions noted in the consultation, one row per muscle group and retraction,
        /// with the muscle group's name. The "id" column is the row id that Elimnar deletes by.
        /// </summary>
        public DataTable consultarRegistros(int idconsulta)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                var query =
                    from CR in ctx.tblConsultaXGrupoMuscularXRetracciones
                    join G in ctx.tblGruposMusculares on CR.intFKGrupoMuscular equals G.intPkGrupoMuscular
                    where CR.intFKConsulta == idconsulta
                    select new
                    {
                        id = CR.intPKConsultaXGrupoMuscularXRetracciones,
                        idconsulta = CR.intFKConsulta,
                        idgrupomuscular = CR.intFKGrupoMuscular,
                        grupomuscular = G.strDescripcion,
                        idretraccion = CR.intFKRetraccion
                    };
                // The table name is set after the conversion and is the only thing added to the
                // result.
                DataTable dt = new FuncionesGenerales().LINQToDataTable(query);
                dt.TableName = "ConsultaXGrupoMuscularXRetraccion";
                return dt;
            }
        }

        /// <summary>
        /// The same rows as consultarRegistros, as a list for the app.
        /// </summary>
        public List<Object> consultarRetraccionesApp(int idconsulta)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                // The query is run by ToList before the context is disposed. Rows are sorted by
                // group and then by retraction id.
                var query =
                    (from CR in ctx.tblConsultaXGrupoMuscularXRetracciones
                     join G in ctx.tblGruposMusculares on CR.intFKGrupoMuscular equals G.intPkGrupoMuscular
                     where CR.intFKConsulta == idconsulta
                     orderby CR.intFKGrupoMuscular, CR.intFKRetraccion
                     select new
                     {
                         id = CR.intPKConsultaXGrupoMuscularXRetracciones,
                         idconsulta = CR.intFKConsulta,
                         idgrupomuscular = CR.intFKGrupoMuscular,
                         grupomuscular = G.strDescripcion,
                         idretraccion = CR.intFKRetraccion
                     }).ToList();
                // Casting to Object gives the app the same List<Object> shape that the joint list
                // uses.
                return query.Cast<Object>().ToList();
            }
        }
    }
}
