/*
 * Reads, inserts and deletes the rows that link a routine to its objectives in
 * tblRutinaXObjetivosClientes, and each method opens and disposes its own data context. Lookups by
 * routine return named DataTables built by FuncionesGenerales.LINQToDataTable, while a lookup by
 * key returns the entity itself. Deletion reuses the DataTable lookup to collect a routine's rows
 * and then removes them one by one.
 */
using NorriVo.Core.DAL;
using System;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class RutinaXObjetivoClientesBll
    {
        public System.Data.DataTable consultarRutinasXObjetivos(int cdrutina)
        {
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                // The query is deferred, so it is converted to a DataTable inside the using block
                // while the context is still open.
                var consulta = from RO in ctx.tblRutinaXObjetivosClientes
                               where RO.intFKRutina == cdrutina 
                               select RO;

                System.Data.DataTable dt = new System.Data.DataTable();
                FuncionesGenerales fg = new FuncionesGenerales();
                dt = fg.LINQToDataTable<tblRutinaXObjetivosClientes>(consulta);
                dt.TableName = "RutinaXObjetivos";
                return dt;
            }
        }

        public tblRutinaXObjetivosClientes consultarRutinaXObjetivos(int cdrutinaxobjetivo)
        {
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                // Returns null when no row has that key.
                return ctx.tblRutinaXObjetivosClientes.FirstOrDefault(x => x.intPKRutinaXObjetivos == cdrutinaxobjetivo);
            }
        }


        public System.Data.DataTable consultarRutinasObjetivosEditar(int cdrutina)
        {
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                // This is an inner join, so a link whose objective has no matching tblObjetivos
                // row is left out. Each row carries only the objective id and its description.
                var consulta = from RO in ctx.tblRutinaXObjetivosClientes
                               join O in ctx.tblObjetivos
                               on RO.intFKObjetivos equals O.intPkObjetivo
                               where RO.intFKRutina == cdrutina
                               select new
                               {
                                    RO.intFKObjetivos,
                                    O.strDescripcion              
                               };

                System.Data.DataTable dt = new System.Data.DataTable();
                FuncionesGenerales fg = new FuncionesGenerales();
                dt = fg.LINQToDataTable(consulta);
                dt.TableName = "RutinasObjetivos";
                return dt;
            }
        }


        public bool insertar(tblRutinaXObjetivosClientes rutinaobjetivo)
        {
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                ctx.tblRutinaXObjetivosClientes.InsertOnSubmit(rutinaobjetivo);
                // The method always returns true, and a failed insert surfaces as an exception
                // from SubmitChanges.
                ctx.SubmitChanges();

                int llave = rutinaobjetivo.intPKRutinaXObjetivos;

                return true;
            }
        }

        public bool Elimnar(int idRutina)
        {
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                tblRutinaXObjetivosClientes rxo = new tblRutinaXObjetivosClientes();
                System.Data.DataTable dtrxo = new System.Data.DataTable();
                dtrxo = consultarRutinasXObjetivos(idRutina);
                // Column 0 of each row is parsed and matched against intPKRutinaXObjetivos. Each
                // row is deleted and submitted on its own, so an exception partway through leaves
                // the earlier deletions in place.
                foreach(System.Data.DataRow row in dtrxo.Rows){
                    rxo = ctx.tblRutinaXObjetivosClientes.FirstOrDefault(x => x.intPKRutinaXObjetivos == int.Parse(row[0].ToString()));
                    ctx.tblRutinaXObjetivosClientes.DeleteOnSubmit(rxo);
                    ctx.SubmitChanges();
                }
                // With no rows, rxo is still the new instance created above, so nothing is thrown
                // and true is returned. The check only sees the object found for the last row.
                if (rxo == null)
                    throw new Exception("No se encontró un objetivo");
               
                return true;
            }
        }
    }
}
