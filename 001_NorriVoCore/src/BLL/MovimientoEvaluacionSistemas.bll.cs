/*
 * Stores and reads system-evaluation answers recorded for a consultation. Both methods create a
 * parameterless AbstractEntityDataContext for a single call and dispose it afterwards. The query
 * joins each answer to its evaluation item and returns the item description with the answer as a
 * DataTable named infoEvaluacionporsistema.
 */
using System;
using System.Linq;
using NorriVo.Core.DAL;
using System.Data;
using System.Web.Configuration;
using NorriVo.Core.BLL;
using System.Data.Linq;
using System.Linq.Expressions;

namespace NorriVo.Core.BLL
{
    public class MovimientoEvaluacionSistemasBll
    {        
        public DataTable ConsultarEvaluacionSistemaConsulta(int cdgimnasio, int idcita)
        {
            using (AbstractEntityDataContext bd = new AbstractEntityDataContext())
            {
                Table<tblMovimientoEvaluacionPorSistemas> tbmovcom = bd.tblMovimientoEvaluacionPorSistemas;
                Table<tblEvaluacionPorSistemas> tbcom = bd.tblEvaluacionPorSistemas;
                Expression<Func<tblMovimientoEvaluacionPorSistemas, int>> leftFK = MES => MES.intFkEvaluacionPorSistema;
                Expression<Func<tblEvaluacionPorSistemas, int>> rightFK = ES => ES.intPkEvaluacionPorSistema;
                // This is an inner join, so answers whose intFkEvaluacionPorSistema matches no
                // evaluation item are left out. Both sides must have intEmpresa equal to
                // cdgimnasio, and the movement must belong to consultation idcita.
                var query =
                tbmovcom.Join(tbcom, leftFK, rightFK, (MES, ES) => new
                {
                    MES,
                    ES
                }).Where(par => ((par.MES.intEmpresa == cdgimnasio) && ((par.ES.intEmpresa == cdgimnasio) && (par.MES.intFkConsulta == idcita)))).Select(par => new
                { 
                    Descripcion = par.ES.strDescripcion, 
                    Respuesta = par.MES.bitRespuesta
                });
                DataTable dt = new DataTable();
                FuncionesGenerales fg = new FuncionesGenerales();
                // The deferred query is turned into a table here, before the using block disposes
                // the context.
                dt = fg.LINQToDataTable(query);
                dt.TableName = "infoEvaluacionporsistema";
                return dt;
            }
        }

        public int insertarMovimientoEvaluacionSistemas(tblMovimientoEvaluacionPorSistemas entidad)
        {
            using (AbstractEntityDataContext bd = new AbstractEntityDataContext())
            {
                bd.tblMovimientoEvaluacionPorSistemas.InsertOnSubmit(entidad);
                bd.SubmitChanges();
                // This returns the key value on the entity after the insert has been submitted.
                return (entidad.intPkMovimientoEvaluacionPorSistemas);
            }
        }
    }
}
