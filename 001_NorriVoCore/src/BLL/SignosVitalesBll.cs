/*
 * Reads vital sign master data and the vital sign values recorded for an appointment, both
 * filtered by company.
 */
using NorriVo.Core.DAL;
using System;
using System.Linq;
using System.Data;

namespace NorriVo.Core.BLL
{
    public class SignosVitalesBll
    {
        /// <summary>
        /// Returns the key of the company's vital sign whose description matches ignoring case.
        /// Returns 0 when none matches, because FirstOrDefault on an int projection yields 0.
        /// </summary>
        public Int32 consultarSignosVitales(Int32 cdgimnasio, string descripcionSigno)
        {
            Int32 codigo;
            try
            {
                using (AbstractEntityDataContext Context = new AbstractEntityDataContext())
                {
                    codigo = (from dt in Context.tblSignosVitales
                              where dt.intEmpresa == cdgimnasio && dt.strDescripcion.ToUpper() == descripcionSigno.ToUpper()
                              select dt.intPkSignoVital).FirstOrDefault();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return codigo;
        }

        /// <summary>
        /// Joins the recorded values with their vital sign definitions and requires the company on
        /// both sides. The result is a DataTable of description and value rows.
        /// </summary>
        public DataTable consultarSignosVitalesCita(Int32 cdgimnasio, Int32 idcita)
        {
            using (AbstractEntityDataContext Context = new AbstractEntityDataContext())
            {
                var result = from dt in Context.tblMovimientoSignosVitales
                             join dt2 in Context.tblSignosVitales on dt.intFkSignoVital equals dt2.intPkSignoVital
                             where dt.intFkConsulta == idcita && dt2.intEmpresa == cdgimnasio && dt.intEmpresa == cdgimnasio
                             select new { Descripcion = dt2.strDescripcion, Valor = dt.intValor };


                DataTable a = new DataTable();
                FuncionesGenerales Fun = new FuncionesGenerales();
                a = Fun.LINQToDataTable(result);
                a.TableName = "Pliegues";

                return a;
            }

        }

    }
}
