using System;
using System.Linq;
using NorriVo.Core.DAL;
using System.Data;

namespace NorriVo.Core.BLL
{
    public partial class ConsultaXGrupoMuscularXRetraccionBll
    {
        #region CONEXION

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
        /// Returns null when no record has this id; the entity is detached once the context is
        /// disposed.
        /// </summary>
        public tblConsultaXGrupoMuscularXRetracciones consultarRegistro(int idregistro)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                return ctx.tblConsultaXGrupoMuscularXRetracciones.FirstOrDefault(x => x.intPKConsultaXGrupoMuscularXRetracciones == idregistro);
            }
        }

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
        /// Deletes every retraction finding of the consultation, relying on an "id" column in the
        /// table from consultarRegistros.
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

                    // Re-reads each row by key in this context so DeleteOnSubmit receives a
                    // tracked entity.
                    ca = ctx.tblConsultaXGrupoMuscularXRetracciones.FirstOrDefault(x => x.intPKConsultaXGrupoMuscularXRetracciones == Convert.ToInt32(fila["id"].ToString()));
                    ctx.tblConsultaXGrupoMuscularXRetracciones.DeleteOnSubmit(ca);
                    // Each delete commits separately; an exception midway leaves earlier deletions
                    // in place.
                    ctx.SubmitChanges();
                }
                return true;
            }
        }

    }
}
