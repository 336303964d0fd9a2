/*
 * Reads city areas through a data context and turns each row into an id and name pair. The pairs
 * come back as a plain list, as a list filtered through the cities table, or as a DataTable. Each
 * method opens and disposes its own context.
 */
namespace NorriVo.Core.BLL {
    using NorriVo.Core.DAL;
    using NorriVo.Core.Entidades;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    
    
    public class CityAreaBll {
        
        public List<eGenericEntity> get() {
            
            using (AbstractEntityDataContext c = new AbstractEntityDataContext()) {
                var b =
                    from br in c.CityArea
                    select new eGenericEntity {
                            id = br.CityAreaID,
                            value = br.Name
                    };
                // ToList runs the query here, while the context is still open inside the using
                // block.
                return b.ToList();
            }
        }
        
        public List<eGenericEntity> getByCityDepartament(int cityID, int cdgimnasio, int departament) {
            
            using (AbstractEntityDataContext c = new AbstractEntityDataContext()) {
                // The inner join keeps only areas whose UniqueCodeCityCountry matches a city row
                // passing all three filters. An area is listed once for each matching city row.
                var b =
                    from ca in c.CityArea
                    join ci in c.gim_ciudades on ca.UniqueCodeCityCountry equals ci.UniqueCodeCityCountry
                    where (ci.cdgimnasio == cdgimnasio) && (ci.ciu_codigo == cityID) && (ci.ciu_codigo_departam == departament)
                    select new eGenericEntity {
                            id = ca.CityAreaID,
                            value = ca.Name
                    };
                return b.ToList();
            }
        }
        
        public DataTable getAllCityArea() {
            
            using (AbstractEntityDataContext c = new AbstractEntityDataContext()) {
                var b =
                    from br in c.CityArea
                    select new eGenericEntity {
                            id = br.CityAreaID,
                            value = br.Name
                    };
                // The query is run into a list before the conversion to a DataTable.
                List<eGenericEntity> local = b.ToList();
                FuncionesGenerales f = new FuncionesGenerales();
                DataTable tbl = new DataTable();
                tbl = f.LINQToDataTable(local);
                return tbl;
            }
        }
    }
}
