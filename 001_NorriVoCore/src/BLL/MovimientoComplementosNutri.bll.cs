/*
 * Stores and reads nutritional-complement movements for a consultation. Each call opens its own
 * AbstractEntityDataContext through instanciaOBJCn and disposes it before returning, so no context
 * is shared between calls. An insert returns the new row's key, and a query joins movements to
 * their complement rows and returns a named DataTable.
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
    public class MovimientoComplementosNutriBll
    {
        /// <summary>
        /// Zero makes instanciaOBJCn use the parameterless context constructor; any other value is
        /// passed to the context constructor.
        /// </summary>
        int _cdgimnasio = 0;

        public MovimientoComplementosNutriBll()
        {
            _cdgimnasio = 0;
        }

        public MovimientoComplementosNutriBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public int insertarMovimientoComplementoNutri(tblMovimientoComplementoNutricional entidad)
        {
            using (AbstractEntityDataContext bdLenin = instanciaOBJCn())
            {
                bdLenin.tblMovimientoComplementoNutricional.InsertOnSubmit(entidad);
                bdLenin.SubmitChanges();
                // The key is read from the entity after SubmitChanges has run the insert.
                return (entidad.intPkMovimientoComplementoNutri);
            }
        }

        public DataTable ConsultarMovimientoComplemento(int cdgimnasio, int idcita)
        {
            using (AbstractEntityDataContext bd = instanciaOBJCn())
            {
                Table<tblMovimientoComplementoNutricional> tbmovcom = bd.tblMovimientoComplementoNutricional;
                Table<tblComplementoNutricional> tbcom = bd.tblComplementoNutricional;
                Expression<Func<tblMovimientoComplementoNutricional, int>> leftFK = MC => MC.intFkComplementoNutricional;
                Expression<Func<tblComplementoNutricional, int>> rightFK = C => C.intPkComplementoNutricional;
                // This is an inner join, so a movement whose intFkComplementoNutricional matches
                // no complement row is dropped. Both rows must have intEmpresa equal to the
                // cdgimnasio argument, which is separate from the _cdgimnasio field used to open
                // the context.
                var query =
                tbmovcom.Join(tbcom, leftFK, rightFK, (MC, C) => new
                {
                    MC,
                    C
                }).Where(par => ((par.MC.intEmpresa == cdgimnasio) && ((par.C.intEmpresa == cdgimnasio) && (par.MC.intFkConsulta == idcita)))).Select(par => new
                {
                    complemento = par.C.strDescripcion, 
                    tiempoconsumo = par.MC.strTiempoConsumo, 
                    dosis = par.MC.strDosis
                });
                    DataTable dt = new DataTable();
                FuncionesGenerales fg = new FuncionesGenerales();
                    // The query is deferred, so it is converted here, before the using block
                    // disposes the context it runs against.
                    dt = fg.LINQToDataTable(query);
                dt.TableName = "infoMovimientoComplementosNutri";
                return dt;
            }
        }

        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
                return new AbstractEntityDataContext();
            else
                return new AbstractEntityDataContext(_cdgimnasio);
        }
    }
}
