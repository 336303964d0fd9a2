/*
 * Reads and inserts activity movement rows that belong to a program activity, each method in its
 * own disposed data context. GetAllByintID joins movements to their state descriptions and turns
 * the anonymous projection into a DataTable named "MvtoAct" through
 * FuncionesGenerales.LINQToDataTable.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NorriVo.Core.DAL;


namespace NorriVo.Core.BLL
{
    public class MvtoActividadBll
    {
        public tbl_MvtoActividad GetByintID(int intID)
        {
            using (AbstractEntityDataContext dx = new AbstractEntityDataContext())
            {
                // Filters on the program-activity foreign key, not the movement's own key, and
                // returns the first match or null.
                var mvtoAct = (from p in dx.tbl_MvtoActividad where p.intFkIdModComProgramaActividad == intID select p).FirstOrDefault();
                return mvtoAct;
            }
        }

        public DataTable GetAllByintID(int intID) 
        {
            using (AbstractEntityDataContext dx = new AbstractEntityDataContext())
            {
                // Inner join: a movement whose estado has no matching state code is left out of
                // the table.
                var query = from mvtoAct in dx.tbl_MvtoActividad
                            join e in dx.gim_ModCom_estados on mvtoAct.estado equals e.ModCom_es_codigo
                            where mvtoAct.intFkIdModComProgramaActividad == intID
                            select new
                            {
                                mvtoAct.datFechaCreacion,
                                mvtoAct.cdempleado,
                                mvtoAct.strResultado,
                                mvtoAct.estado,
                                e.ModCom_es_descripcion,
                                mvtoAct.bitRenueva,
                                mvtoAct.strPorque,
                                mvtoAct.intMvto_Actividad,
                                mvtoAct.intFkIdModComProgramaActividad,
                                mvtoAct.dtmFechaPospuesta
                            };

                // This empty table is discarded once the converter's result is assigned.
                DataTable dt = new DataTable();

                FuncionesGenerales fg = new FuncionesGenerales();

                // The deferred query is enumerated here, so the conversion has to stay inside the
                // using block while dx is open.
                dt = fg.LINQToDataTable(query);
                dt.TableName = "MvtoAct";

                return dt;
            }
        }
        public List<tbl_MvtoActividad> Get() 
        {
            using (AbstractEntityDataContext dx = new AbstractEntityDataContext())
            {
                return (from p in dx.tbl_MvtoActividad select p).ToList();
            }
        }

        public int Insert(tbl_MvtoActividad entity)
        {
            using (AbstractEntityDataContext dx = new AbstractEntityDataContext())
            {
                dx.tbl_MvtoActividad.InsertOnSubmit(entity);
                dx.SubmitChanges();
                // The key is read after SubmitChanges, once the insert has been written.
                int identidad = entity.intMvto_Actividad;
                return identidad;
            }
        }

    }
}
