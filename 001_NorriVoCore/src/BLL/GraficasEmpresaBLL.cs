/*
 * Reads, records, inserts and deletes the per-company chart rows in tblGraficasEmpresa through a
 * LINQ data context. Every method opens its context through instanciaOBJCn, except the query
 * overload that takes a context from its caller. The queries join each company row to tblGraficas,
 * keep only active rows, and order them by intOrden. InsertMovement takes before and after
 * snapshots from GetCompanyCharts and logs them as JSON through MovementsBll.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class GraficasEmpresaBll
    {
        /// <summary>
        /// Picks which data context instanciaOBJCn builds. It is not used to filter queries, which
        /// take their own company argument.
        /// </summary>
        private int _cdgimnasio = 0;

        public GraficasEmpresaBll()
        {
            _cdgimnasio = 0;
        }


        public GraficasEmpresaBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// A value of 0 gives the parameterless context. Any other value is passed to the context,
        /// for example new GraficasEmpresaBll(5) opens AbstractEntityDataContext(5).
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


        /// <summary>
        /// Uses a context owned by the caller, so Elimnar can query and delete on one open
        /// connection. The rendimiento flag selects charts by tblGraficas.bitRendimiento, so a full
        /// set needs one call with false and one with true.
        /// </summary>
        public System.Data.DataTable consultarGraficasEmpresa(Int32 cdgimnasio, bool rendimiento, AbstractEntityDataContext db)
        {
            System.Data.DataTable dt;
            FuncionesGenerales fg;
            // strDescripcion here is the description from tblGraficas, while the company row's own
            // description becomes strInformacion. Null colours and descriptions become empty
            // strings. Elimnar parses column 0 as the key, which is intPKGraficaEmpresa, the first
            // member here.
            var consulta = (from GE in db.tblGraficasEmpresa join G in db.tblGraficas on GE.intFKGrafica equals G.intPKGrafica
                        where GE.intEmpresa == cdgimnasio && G.bitRendimiento == rendimiento && GE.bitActivo == true
                        orderby GE.intOrden
                        select new { GE = GE, G = G })
                        .Select(GE => new
                        {
                            GE.GE.intPKGraficaEmpresa,
                            GE.G.strDescripcion,
                            GE.G.intPKGrafica,
                            strColorBarraIdeal = GE.GE.strColorBarraIdeal == null ? "" : GE.GE.strColorBarraIdeal,
                            strColorBarraActual = GE.GE.strColorBarraActual == null ? "" : GE.GE.strColorBarraActual,
                            strColorBarraAnterior1 = GE.GE.strColorBarraAnterior1 == null ? "" : GE.GE.strColorBarraAnterior1,
                            strColorBarraAnterior2 = GE.GE.strColorBarraAnterior2 == null ? "" : GE.GE.strColorBarraAnterior2,
                            strInformacion = GE.GE.strDescripcion == null ? "" : GE.GE.strDescripcion
                        });

            dt = new System.Data.DataTable();
            fg = new FuncionesGenerales();

            dt = fg.LINQToDataTable(consulta);
            dt.TableName = "Gaficas Empresa";

            return dt;



        }
        /// <summary>
        /// Runs the same query on its own context. It builds the table inside the using block,
        /// before that context is disposed.
        /// </summary>
        public System.Data.DataTable consultarGraficasEmpresa(Int32 cdgimnasio, bool rendimiento)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                System.Data.DataTable dt;
                FuncionesGenerales fg;
                var consulta = (from GE in db.tblGraficasEmpresa
                            join G in db.tblGraficas on GE.intFKGrafica equals G.intPKGrafica
                            where GE.intEmpresa == cdgimnasio && G.bitRendimiento == rendimiento && GE.bitActivo == true
                            orderby GE.intOrden
                            select new { GE = GE, G = G })
                            .Select(GE => new
{
    GE.GE.intPKGraficaEmpresa,
    GE.G.strDescripcion,
    GE.G.intPKGrafica,
    strColorBarraIdeal = GE.GE.strColorBarraIdeal == null ? "" : GE.GE.strColorBarraIdeal,
    strColorBarraActual = GE.GE.strColorBarraActual == null ? "" : GE.GE.strColorBarraActual,
    strColorBarraAnterior1 = GE.GE.strColorBarraAnterior1 == null ? "" : GE.GE.strColorBarraAnterior1,
    strColorBarraAnterior2 = GE.GE.strColorBarraAnterior2 == null ? "" : GE.GE.strColorBarraAnterior2,
    strInformacion = GE.GE.strDescripcion == null ? "" : GE.GE.strDescripcion
});

                dt = new System.Data.DataTable();
                fg = new FuncionesGenerales();

                dt = fg.LINQToDataTable(consulta);
                dt.TableName = "Gaficas Empresa";

                return dt;



            }
        }

        /// <summary>
        /// Unlike consultarGraficasEmpresa, this ignores bitRendimiento and returns the tracked
        /// tblGraficasEmpresa entities. Rows whose intFKGrafica has no match in tblGraficas are
        /// dropped by the join.
        /// </summary>
        public List<tblGraficasEmpresa> GetCompanyCharts(int cdgimnasio)
        {
            List<tblGraficasEmpresa> charts = new List<tblGraficasEmpresa>();

            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                charts = (from GE in db.tblGraficasEmpresa
                            join G in db.tblGraficas on GE.intFKGrafica equals G.intPKGrafica
                            where GE.intEmpresa == cdgimnasio && GE.bitActivo == true
                            orderby GE.intOrden
                            select new { GE = GE, G = G }).Select(GE => GE.GE).ToList<tblGraficasEmpresa>();
            }

            // An empty list when the gym has no active charts: the save's movement loops over it.
            return charts;
        }

        /// <summary>
        /// Logs a single update movement whose before and after states are the two lists serialised
        /// as JSON. It returns true whenever no exception is thrown.
        /// </summary>
        public bool InsertMovement(List<tblGraficasEmpresa> movementListBefore, List<tblGraficasEmpresa> movementListAfter, int cdgimnasio)
        {
            MovementsBll movementsBll = new MovementsBll(cdgimnasio);
            string accesUser = movementsBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
            
            ConvertEntityToJSON<eCompanyCharts> converter = new ConvertEntityToJSON<eCompanyCharts>();
            string movementBeforeJson = converter.GetJSONFromListEntity(GetEntityToMovement(movementListBefore));
            string movementAfterJson = converter.GetJSONFromListEntity(GetEntityToMovement(movementListAfter));

            movementsBll.InsertMovement("tblGraficasEmpresa", "Configuración de gráficas", "U", cdgimnasio, movementBeforeJson, movementAfterJson);
                
            return true;
        }

        /// <summary>
        /// Copies each entity field by field into a plain eCompanyCharts for serialisation. An
        /// empty input gives an empty list, and a null list throws in the foreach.
        /// </summary>
        private List<eCompanyCharts> GetEntityToMovement(List<tblGraficasEmpresa> movementList)
        {
            List<eCompanyCharts> companyCharts = new List<eCompanyCharts>();
            foreach (var companyEntity in movementList)
            {
                eCompanyCharts chart = new eCompanyCharts()
                {
                     bitActivo = companyEntity.bitActivo,
                     intEmpresa = companyEntity.intEmpresa,
                     intFKGrafica = companyEntity.intFKGrafica,
                     intOrden = companyEntity.intOrden,
                     intPKGraficaEmpresa = companyEntity.intPKGraficaEmpresa,
                     strColorBarraActual = companyEntity.strColorBarraActual,
                     strColorBarraAnterior1 = companyEntity.strColorBarraAnterior1,
                     strColorBarraAnterior2 = companyEntity.strColorBarraAnterior2,
                     strColorBarraIdeal = companyEntity.strColorBarraIdeal,
                     strDescripcion = companyEntity.strDescripcion
                };

                companyCharts.Add(chart);
            }

            return companyCharts;
        }

        /// <summary>
        /// Looks up one row by intPKGraficaEmpresa. It returns null if no row matches, and the
        /// entity is returned after its context is disposed.
        /// </summary>
        public tblGraficasEmpresa consultarGraficaEmpresa(int idgrafica)
        {


            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.tblGraficasEmpresa.FirstOrDefault(x => x.intPKGraficaEmpresa == idgrafica);
            }
            
        }
        /// <summary>
        /// Adds the row and submits at once, so database errors surface as exceptions rather than a
        /// false result.
        /// </summary>
        public bool insertar(tblGraficasEmpresa graficaempresa)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                db.tblGraficasEmpresa.InsertOnSubmit(graficaempresa);
                db.SubmitChanges();
                return true;
            }
            
        }
        /// <summary>
        /// Deletes every active row for the company in two passes, first the rows whose chart has
        /// bitRendimiento false, then those with true. Inactive rows are kept.
        /// </summary>
        public bool Elimnar(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                tblGraficasEmpresa dt = new tblGraficasEmpresa();

                System.Data.DataTable dt1 = new System.Data.DataTable();
                // Each key read from column 0 is loaded again as a tracked entity in this same
                // context, because DeleteOnSubmit needs an entity that the context tracks.
                dt1 = consultarGraficasEmpresa(cdgimnasio,false,db);
                foreach (System.Data.DataRow row in dt1.Rows)
                {
                    dt = (from x in db.tblGraficasEmpresa where x.intPKGraficaEmpresa == int.Parse(row[0].ToString()) select x).FirstOrDefault<tblGraficasEmpresa>();
                    db.tblGraficasEmpresa.DeleteOnSubmit(dt);
                    // Submitting inside the loop deletes rows one at a time. An exception partway
                    // through leaves the rows already deleted removed.
                    db.SubmitChanges();

                }

                // Running the query again for the true flag covers the rows that the first pass's
                // filter left out.
                dt1 = consultarGraficasEmpresa(cdgimnasio, true, db);
                foreach (System.Data.DataRow row in dt1.Rows)
                {
                    dt = (from x in db.tblGraficasEmpresa where x.intPKGraficaEmpresa == int.Parse(row[0].ToString()) select x).FirstOrDefault<tblGraficasEmpresa>();
                    db.tblGraficasEmpresa.DeleteOnSubmit(dt);
                    db.SubmitChanges();

                }

                return true;

            }
        }
        


    }
}
