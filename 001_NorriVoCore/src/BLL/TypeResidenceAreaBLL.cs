/*
 * Reads residence area types as id and name pairs and returns them as a list, a DataTable or
 * dropdown items. The first two use the parameterless context, while GetDropDownListInfo uses the
 * gym-specific one.
 */
using NorriVo.Core.Helpers;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;


namespace NorriVo.Core.BLL
{
    public class TypeResidenceAreaBll
    {
        public List<eGenericEntity>  get()
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // No ordering is applied here, unlike in GetDropDownListInfo.
                var result = db.TypeResidenceArea.Select(br => new eGenericEntity { id = br.TypeResidenceAreaID, value = br.Name }).ToList();

                return result;
            }

        }
        public DataTable getAllTypeResidenceArea()
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // The list is materialized first, so the DataTable conversion works on in-memory
                // items; no table name is set, unlike the "TiposConsulta" table in
                // TipoConsultaBll.
                var lstResidenceArea = db.TypeResidenceArea.Select(br => new eGenericEntity { id = br.TypeResidenceAreaID, value = br.Name }).ToList();
                FuncionesGenerales funcGnrls = new FuncionesGenerales();
                DataTable table = new DataTable();
                table = funcGnrls.LINQToDataTable(lstResidenceArea);
                return table;
            }
        }
        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {

            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                // Rows are sorted by name, then Distinct drops repeated pairs of name and id text.
                List<DropDownInfoEntityString> result = db.TypeResidenceArea.OrderBy(P => P.Name).Select(P => new DropDownInfoEntityString()
                {
                    Description = P.Name
                ,
                    Value = P.TypeResidenceAreaID.ToString()
                }).Distinct().ToList();
                return result;
            }
        }
    }
}
