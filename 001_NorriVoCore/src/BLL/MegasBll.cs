/*
 * Stores gim_megas rows and returns the modified ones for a replicator. mGuardarMegas updates rows
 * whose transaction number already exists with direct SQL and inserts the rest in one batch. It
 * then reads every row still flagged as modified into a DataTable and clears that flag across the
 * whole table. Both methods use a context that instanciaOBJCn builds from the gym code given at
 * construction.
 */
using System;
using System.Data;
using System.Collections.Generic;
using NorriVo.Core.DAL;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace NorriVo.Core.BLL
{
    public class MegasBll
    {
        private int _cdgimnasio = 0;
        public MegasBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public MegasBll()
        {
            _cdgimnasio = 0;
        }

        public bool Insert(gim_megas Entity)
        {
            using (var cn = instanciaOBJCn())
            {
                cn.gim_megas.InsertOnSubmit(Entity);
                cn.SubmitChanges();
                // Returns true once SubmitChanges completes; a failure surfaces as an exception,
                // never as false.
                return true;
            }
        }

        public DataTable mGuardarMegas(List<gim_megas> listaMegas)
        {
            try
            {
                using (var cn = instanciaOBJCn())
                {
                    var nuevasMegas = new List<gim_megas>();
                    foreach (gim_megas item in listaMegas)
                    {
                        gim_megas result = new gim_megas();
                        // Rows are matched on intmeg_Fknumero_transaccion alone, so that number
                        // acts as the key for this upsert.
                        result = (from p in cn.gim_megas
                                  where p.intmeg_Fknumero_transaccion == item.intmeg_Fknumero_transaccion
                                  select p).FirstOrDefault();

                        // The UPDATE runs at once through ExecuteCommand, outside the change
                        // tracker, and writes bitmeg_modificado as 0, so updated rows are not
                        // picked up by the flagged-row query below.
                        if (result != null)
                        {
                            //actualizo las existentes
                            cn.ExecuteCommand("UPDATE gim_megas SET " +
                                              "intmeg_Fknumero_transaccion={0}, " +
                                              "intmeg_puntos={1}, " +
                                              "strmeg_tipotrasaccion={2},  " +
                                              "bitmeg_modificado='0', " +
                                              "intmeg_sucursal_transaccion={3}, " +
                                              "intmeg_identifi_cliente={4}, " +
                                              "bool_modificado_replica='', " +
                                              "bits_replica={5} " +
                                              "WHERE intmeg_Fknumero_transaccion={6}",
                                              item.intmeg_Fknumero_transaccion,
                                              item.intmeg_puntos,
                                              item.strmeg_tipotrasaccion,
                                              item.intmeg_sucursal_transaccion,
                                              item.intmeg_identifi_cliente,
                                              item.bits_replica,
                                              item.intmeg_Fknumero_transaccion);
                        }
                        else
                        {
                            //agrego a la lista nuevas
                            nuevasMegas.Add(item);
                        }
                    }
                    // New rows are collected during the loop and inserted with a single submit.
                    if (nuevasMegas.Count > 0)
                    {
                        cn.gim_megas.InsertAllOnSubmit(nuevasMegas);
                        cn.SubmitChanges();
                    }
                    //retorna el listado para el replicador.
                    var query = from p in cn.gim_megas
                                where p.bitmeg_modificado == true
                                select p;
                    var funciones = new FuncionesGenerales();
                    // This read has to come before the reset below, or the table would always come
                    // back empty; its TableName labels it for the replicator.
                    var replicaMegas = funciones.LINQToDataTable<gim_megas>(query);
                    replicaMegas.TableName = "gim_megas";

                    // With no WHERE clause, the flag is cleared on every row of gim_megas, not
                    // only on the rows just returned.
                    cn.ExecuteCommand("UPDATE gim_megas Set bitmeg_modificado = {0}",
                                    0);
                    return replicaMegas;
                }
            }
            catch (Exception)
            {
                // Any exception yields null, while updates already executed and a completed batch
                // insert stay in the database.
                return null;
            }
        }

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

    }
}
