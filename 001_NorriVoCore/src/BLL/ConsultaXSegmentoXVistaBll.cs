/*
 * Reads, adds and removes tblConsultaXSegmentosXVistas rows, each tying a consultation to a body
 * segment and a view with a free-text description. Every method opens its own data context through
 * instanciaOBJCn. That helper picks the default database, or the one for the gym given to the
 * constructor. Elimnar depends on consultarRegistros to find the ids it deletes.
 * consultarRegistros and consultarVistaApp build the same joined projection, the first as a
 * DataTable and the second as an ordered list.
 */
using System;
using System.Linq;
using NorriVo.Core.DAL;
using System.Data;
using Errores;

namespace NorriVo.Core.BLL
{
    public partial class ConsultaXSegmentoXVistaBll
    {
        /// <summary>
        /// Zero means no gym was chosen and selects the parameterless data context.
        /// </summary>
        private int _cdgimnasio = 0;

        public ConsultaXSegmentoXVistaBll()
        {
            _cdgimnasio = 0;
        }

        public ConsultaXSegmentoXVistaBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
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
        public tblConsultaXSegmentosXVistas consultarRegistro(int idregistro)
        {
            using (AbstractEntityDataContext idbContext = this.instanciaOBJCn())
            {
                // Returns null when no row has that id.
                return idbContext.tblConsultaXSegmentosXVistas.FirstOrDefault(x => x.intPKConsultaXSegmentosXVistas == idregistro);
            }
        }

        public tblConsultaXSegmentosXVistas getRegisterSegmentxView(int IDSegmento)
        {
            using (AbstractEntityDataContext idbContext = this.instanciaOBJCn())
            {
                // Matches on the segment alone, across all consultations. With several rows for
                // one segment, any one of them may come back; with none, the result is null.
                return idbContext.tblConsultaXSegmentosXVistas.FirstOrDefault(d => d.intFKSegmento == IDSegmento);
            }
        }
        public bool insertar(tblConsultaXSegmentosXVistas entidad)
        {
            using (AbstractEntityDataContext idbContext = this.instanciaOBJCn())
            {
                idbContext.tblConsultaXSegmentosXVistas.InsertOnSubmit(entidad);
                idbContext.SubmitChanges();
                return true;
            }
        }
        public Boolean Elimnar(int idconsulta)
        {
            DataTable dtTodosSegmentos = new DataTable();
            // The ids come from the joined query, so a row whose segment or view has no match in
            // tblSegmentosCorporales or tblVistas is not listed and is not deleted.
            dtTodosSegmentos = consultarRegistros(idconsulta);
            if (dtTodosSegmentos == null)
                throw new Exception("No se encontraron registros");
            using (AbstractEntityDataContext idbContext = this.instanciaOBJCn())
            {
                foreach (DataRow rows in dtTodosSegmentos.Rows)
                {
                    tblConsultaXSegmentosXVistas reconsulta = new tblConsultaXSegmentosXVistas();
                    reconsulta = idbContext.tblConsultaXSegmentosXVistas.FirstOrDefault(x => x.intPKConsultaXSegmentosXVistas == Convert.ToInt32(rows["id"].ToString()));
                    idbContext.tblConsultaXSegmentosXVistas.DeleteOnSubmit(reconsulta);
                    // Each deletion is submitted on its own, so a failure partway leaves the
                    // earlier rows already deleted. A consultation with no rows deletes nothing
                    // and still returns true.
                    idbContext.SubmitChanges();
                }
                return true;
            }
        }

        /// <summary>
        /// The body segments noted in the consultation, one row each with the segment and view
        /// names. The "id" column is the row id that Elimnar deletes by.
        /// </summary>
        public DataTable consultarRegistros(int idconsulta)
        {
            using (AbstractEntityDataContext idbContext = this.instanciaOBJCn())
            {
                // These are inner joins, so a row appears only when both its segment and its view
                // exist. The query is passed unexecuted to LINQToDataTable while the context is
                // still open.
                var query =
                    from CS in idbContext.tblConsultaXSegmentosXVistas
                    join S in idbContext.tblSegmentosCorporales on CS.intFKSegmento equals S.intPKSegmentoCorporal
                    join V in idbContext.tblVistas on CS.intFKVista equals V.intPKVista
                    where CS.intFKConsulta == idconsulta
                    select new
                    {
                        id = CS.intPKConsultaXSegmentosXVistas,
                        idconsulta = CS.intFKConsulta,
                        idsegmento = CS.intFKSegmento,
                        segmento = S.strDescripcion,
                        idvista = CS.intFKVista,
                        vista = V.strDescripcion,
                        descripcion = CS.strDescripcion
                    };
                DataTable dt = new FuncionesGenerales().LINQToDataTable(query);
                dt.TableName = "ConsultaXSegmentoXVista";
                return dt;
            }
        }

        /// <summary>
        /// The same rows as consultarRegistros, as a list for the app.
        /// </summary>
        public System.Collections.Generic.List<Object> consultarVistaApp(int idconsulta)
        {
            using (AbstractEntityDataContext idbContext = this.instanciaOBJCn())
            {
                var query =
                    (from CS in idbContext.tblConsultaXSegmentosXVistas
                     join S in idbContext.tblSegmentosCorporales on CS.intFKSegmento equals S.intPKSegmentoCorporal
                     join V in idbContext.tblVistas on CS.intFKVista equals V.intPKVista
                     where CS.intFKConsulta == idconsulta
                     orderby CS.intFKSegmento, CS.intFKVista
                     select new
                     {
                         id = CS.intPKConsultaXSegmentosXVistas,
                         idconsulta = CS.intFKConsulta,
                         idsegmento = CS.intFKSegmento,
                         segmento = S.strDescripcion,
                         idvista = CS.intFKVista,
                         vista = V.strDescripcion,
                         descripcion = CS.strDescripcion
                     }).ToList();
                return query.Cast<Object>().ToList();
            }
        }
    }
}
