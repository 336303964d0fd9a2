/*
 * Reads the fiscal regime master table (tbl_Maestro_Regimen_Fiscal). Both methods open a
 * parameterless context and read every row of the table. One returns the rows as entities, the
 * other maps them to eGenericaMaestros.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class tbl_Maestro_Regimen_FiscalBLL
    {
        public List<tbl_Maestro_Regimen_Fiscal> obtenerTodos(int idEmpresa)
        {

            List<tbl_Maestro_Regimen_Fiscal> res = new List<tbl_Maestro_Regimen_Fiscal>();
            using (AbstractEntityDataContext CN = new AbstractEntityDataContext())
            {

                // ToList loads the whole table before the context is disposed, and there is no
                // filter or ordering.
                res = CN.tbl_Maestro_Regimen_Fiscal.ToList();

            }
            return res;
        }

        public List<eGenericaMaestros> obtenerTodosSelect(int idEmpresa)
        {

            List<eGenericaMaestros> Lista = new List<eGenericaMaestros>();
            using (AbstractEntityDataContext CN = new AbstractEntityDataContext())
            {
                // Maps intPkIdRegimenFiscal to intId and strDescripcion to strDescripcion, with
                // bitEstado always set to 1, so every row is shown as active.
                var query =
                (from o in CN.tbl_Maestro_Regimen_Fiscal
                 select new eGenericaMaestros
                 { intId = o.intPkIdRegimenFiscal, strDescripcion = o.strDescripcion, bitEstado = 1 }).ToList();
                Lista = query;
            }
            return Lista;
        }
    }
}
