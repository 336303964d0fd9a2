using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using System.Data;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Business logic over the gim_subgrupos table. Each public method opens its own data context
    /// through instanciaOBJCn, works inside a using block and disposes the context before
    /// returning, so every result is built before the context is released.
    /// </summary>
    public class SubgruposBll
    {
        /// <summary>
        /// Only picks which data context constructor instanciaOBJCn uses: 0 selects the
        /// parameterless one. Queries do not filter by this value; they use the cdgimnasio argument
        /// or the entity's own cdgimnasio.
        /// </summary>
        private int _cdgimnasio = 0;

        #region constructores


        public SubgruposBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
            
        }

        /// <summary>
        /// Leaves the gym at 0, so every context made by this instance comes from the parameterless
        /// constructor.
        /// </summary>
        public SubgruposBll()
        {
            this._cdgimnasio = 0;
            
        }

        #endregion

        /// <summary>
        /// The row is matched on the pair code and gym. The method returns null when no row
        /// matches.
        /// </summary>
        public gim_subgrupos GetSubgrupo(int? IdSubgrupo, int cdgimnasio)
        {
            using (var dc = instanciaOBJCn())
            {
                return dc.gim_subgrupos.FirstOrDefault(p => p.subg_intcodigo == IdSubgrupo && p.cdgimnasio == cdgimnasio);
            }
        }

        public List<gim_subgrupos> GetSubgruposxGrupos(int grupo, int cdgimnasio)
        {
            using (var dc = instanciaOBJCn())
            {
                // ToList runs the query while the context is still open. Rows come back in
                // ascending subgroup code order.
                return dc.gim_subgrupos.Where(subgrupos => subgrupos.subg_intcodigogrupo == grupo && subgrupos.cdgimnasio == cdgimnasio).OrderBy(subgrupos => subgrupos.subg_intcodigo).ToList();
            }
        }

        public IQueryable GetSubgrupos(int cdgimnasio)
        {
            using (var dc = instanciaOBJCn())
            {
                // ToList runs the query before the context is disposed. Further LINQ on the
                // returned IQueryable therefore runs in memory, not in the database.
                var subgrupos = dc.gim_subgrupos.Where(s => s.cdgimnasio == cdgimnasio).ToList().AsQueryable();
                
                return subgrupos;
            }
        }

        public DataTable GetSubgruposPorGym(int cdgimnasio)
        {
            using (var dc = instanciaOBJCn())
            {
                // AsEnumerable does not run the query. The rows are only read when LINQToDataTable
                // enumerates them on the next lines, so that call must stay inside the using
                // block.
                var enumSubGrupos = dc.gim_subgrupos.Where(S => S.cdgimnasio == cdgimnasio).AsEnumerable();
                var dtSubGrupos = new DataTable();
                var FUnciones = new FuncionesGenerales();
                dtSubGrupos = FUnciones.LINQToDataTable(enumSubGrupos);

                dtSubGrupos.TableName = "dtSubGrupos";

                return dtSubGrupos;
            }
        }

        /// <summary>
        /// There is no ordering, so which of the gym's subgroups comes back depends on the
        /// database. The result is null if the gym has none.
        /// </summary>
        public gim_subgrupos GetSubgruposxGym(int cdgimnasio)
        {
            using (var dc = instanciaOBJCn())
            {
                return dc.gim_subgrupos.FirstOrDefault(p => p.cdgimnasio == cdgimnasio);
            }
        }

        public List<gim_subgrupos> ListaSubGruposByGym(int cdgimnasio)
        {
            using (var dc = instanciaOBJCn())
            {
                return dc.gim_subgrupos.Where(S => S.cdgimnasio == cdgimnasio).ToList();
            }
        }

        /// <summary>
        /// Rejects a duplicate code/gym pair with an exception, inserts and submits, then writes an
        /// "I" movement with an empty previous JSON. Any failure surfaces as an exception, so true
        /// is the only return value.
        /// </summary>
        public bool Insert(gim_subgrupos subgrupos)
        {
            using (var dc = instanciaOBJCn())
            {
                //valido que el subgrupo no exista
                gim_subgrupos gsubgrupos = new gim_subgrupos();

                gsubgrupos = dc.gim_subgrupos.FirstOrDefault(p => p.subg_intcodigo == subgrupos.subg_intcodigo && p.cdgimnasio == subgrupos.cdgimnasio);
                if (gsubgrupos != null)
                {
                    throw new Exception("No se puede insertar el subgrupo " + subgrupos.subg_intcodigo + " " + subgrupos.cdgimnasio + " porque ya existe.");
                }

                int subg_intcodigo = 0;
                int cdgimnasio = 0;

                // The keys are kept in locals so the row can be read back after the submit.
                subg_intcodigo = subgrupos.subg_intcodigo;
                cdgimnasio = subgrupos.cdgimnasio;

                dc.gim_subgrupos.InsertOnSubmit(subgrupos);
                dc.SubmitChanges();

                MovementsBll MBll = new MovementsBll(subgrupos.cdgimnasio);
                String strIdentificacionUsuario = MBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;


                //INSERTA LOG DE MOVIMIENTOS
                Helpers.ConvertEntityToJSON<gim_subgrupos> CVJson = new Helpers.ConvertEntityToJSON<gim_subgrupos>();



                string strJsonLast = string.Empty;

                //INSERTAR EN LOG DE MOVIMIENTOS
                gim_subgrupos subgrupoMov = new gim_subgrupos();

                // Reads the saved row back. The movement is written only if the row is found after
                // the submit.
                subgrupoMov = dc.gim_subgrupos.FirstOrDefault(p => p.subg_intcodigo == subg_intcodigo && p.cdgimnasio == cdgimnasio);
                if (subgrupoMov != null)
                {
                    string strJsonCurrent = CVJson.GetJSONFromEntity(subgrupos);
                    // Arguments are table name, module label, operation code, gym, previous JSON
                    // and current JSON.
                    MBll.InsertMovement("gim_subgrupos", "Subgrupos", "I", subgrupoMov.cdgimnasio, strJsonLast, strJsonCurrent);
                }



                return true;
            }
        }

        /// <summary>
        /// Fails if the code/gym pair does not exist. The stored row is captured as JSON before any
        /// field changes, so the "U" movement records both the before and after state.
        /// </summary>
        public bool Update(gim_subgrupos subgrupos)
        {
            using (var dc = instanciaOBJCn())
            {
                gim_subgrupos subgrupsEx = new gim_subgrupos();
                subgrupsEx = dc.gim_subgrupos.FirstOrDefault(p => p.subg_intcodigo == subgrupos.subg_intcodigo && p.cdgimnasio == subgrupos.cdgimnasio);
                if (subgrupsEx == null)
                {
                    throw new Exception("No se puede actualizar el sub grupo " + subgrupos.subg_intcodigo + " " + subgrupos.cdgimnasio + " porque no existe.");
                }
                else
                {

                    MovementsBll MBll = new MovementsBll(subgrupsEx.cdgimnasio);
                    String strIdentificacionUsuario = MBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                    //INSERTA LOG DE MOVIMIENTOS
                    Helpers.ConvertEntityToJSON<gim_subgrupos> CVJson = new Helpers.ConvertEntityToJSON<gim_subgrupos>();


                    //INSERTAR EN LOG DE MOVIMIENTOS
                    string strJsonLast = CVJson.GetJSONFromEntity(subgrupsEx);
                    //FIN INSERTA LOG DE MOVIMIENTOS

                    subgrupsEx.subg_intcodigo = subgrupos.subg_intcodigo;
                    // Only the fields assigned here are copied from the argument. Other columns
                    // keep their stored values. The code and gym are set to the values the row was
                    // just found by, so the key does not change.
                    subgrupsEx.subg_charnombre = subgrupos.subg_charnombre;
                    subgrupsEx.subg_intcodigogrupo = subgrupos.subg_intcodigogrupo;
                    subgrupsEx.subg_decdescuento = subgrupos.subg_decdescuento;
                    subgrupsEx.subg_intmegasadicionales = subgrupos.subg_intmegasadicionales;
                    subgrupsEx.subg_intdiasadicionales = subgrupos.subg_intdiasadicionales;
                    subgrupsEx.subg_bitActivaValidarEdad = subgrupos.subg_bitActivaValidarEdad;
                    subgrupsEx.subg_intEdadInicial = subgrupos.subg_intEdadInicial;
                    subgrupsEx.subg_intEdadFinal = subgrupos.subg_intEdadFinal;
                    subgrupsEx.cdgimnasio = subgrupos.cdgimnasio;
                    subgrupsEx.bits_replica = subgrupos.bits_replica;
                    // Both modification flags are forced to true whatever the caller passed.
                    // mGuardarSubgrupos instead clears them.
                    subgrupsEx.bool_modificado_replica = true;
                    subgrupsEx.subg_modificado = true;
                    subgrupsEx.bool_MostrarEdadInformes = subgrupos.bool_MostrarEdadInformes;
                    subgrupsEx.bool_MostrarSexoInformes = subgrupos.bool_MostrarSexoInformes;
                    subgrupsEx.subg_strCodigoSirevac = subgrupos.subg_strCodigoSirevac;
                    subgrupsEx.subg_MostrarInfSubDem = subgrupos.subg_MostrarInfSubDem;
                    // Saving happens before the second JSON snapshot, so the log holds the state
                    // as written.
                    dc.SubmitChanges();

                    //INSERTAR EN LOGS DE MOVIMIENTOS
                    string strJsonCurrent = CVJson.GetJSONFromEntity(subgrupsEx);

                    MBll.InsertMovement("gim_subgrupos", "Subgrupos", "U", subgrupsEx.cdgimnasio, strJsonLast, strJsonCurrent);

                }
                return true;
            }
        }

        //metodo encargado de guardar la lista de subgrupos seleccionada
        public List<int> mGuardarSubgrupos(List<gim_subgrupos> listaSubgrupos)
        {
            // Collects the code of each item that was saved, in input order. It is returned on
            // success and on failure.
            List<int> listaGruposActualizada = new List<int>();

            // Any exception is swallowed. Items before the failing one are already committed,
            // because each item is submitted on its own. Comparing the returned codes with the
            // input shows how far the loop got.
            try
            {
                using (var dc = instanciaOBJCn())
                {
                    //para insertar por varios
                    List<gim_subgrupos> listaSubgruposAInsertar = new List<gim_subgrupos>();
                    gim_subgrupos subg;
                    foreach (var item in listaSubgrupos)
                    {
                        // Existing rows are matched on code and gym, the same key that Insert
                        // checks.
                        subg = dc.gim_subgrupos.Where(subgrupo => subgrupo.subg_intcodigo == item.subg_intcodigo && subgrupo.cdgimnasio == item.cdgimnasio).FirstOrDefault();
                        if (subg != null)
                        {
                            // Updates a smaller set of fields than Update. Columns such as the
                            // report flags and the Sirevac code are left untouched, and both
                            // modification flags are cleared.
                            subg.subg_charnombre = item.subg_charnombre;
                            subg.subg_decdescuento = item.subg_decdescuento;
                            subg.subg_intEdadInicial = item.subg_intEdadInicial;
                            subg.subg_intEdadFinal = item.subg_intEdadFinal;
                            subg.subg_intcodigogrupo = item.subg_intcodigogrupo;
                            subg.subg_bitActivaValidarEdad = item.subg_bitActivaValidarEdad;
                            subg.subg_intdiasadicionales = item.subg_intdiasadicionales;
                            subg.subg_modificado = false;
                            subg.bool_modificado_replica = false;
                            dc.SubmitChanges();
                            listaGruposActualizada.Add(item.subg_intcodigo);
                        }
                        else
                        {
                            //se hace el insert
                            listaSubgruposAInsertar.Add(item);
                            // The list only ever holds the current item, because it is cleared
                            // after each submit. With two new items A and B, A is inserted and
                            // cleared, then B is inserted alone.
                            dc.gim_subgrupos.InsertAllOnSubmit(listaSubgruposAInsertar);
                            dc.SubmitChanges();
                            listaSubgruposAInsertar.Clear();
                            // Inserted and updated codes go into the same list, so the caller
                            // cannot tell the two cases apart.
                            listaGruposActualizada.Add(item.subg_intcodigo);
                        }
                    }

                    return listaGruposActualizada;

                }
            }
            catch (Exception)
            {
                return listaGruposActualizada;
            }
        }

        /// <summary>
        /// Builds name/code pairs for the gym's subgroups in one group. Distinct is applied to the
        /// projected pairs in the query, so repeated name/code pairs appear once.
        /// </summary>
        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio, int idgrupo)
        {
            using (var dc = instanciaOBJCn())
            {


                return dc.gim_subgrupos.Where(S => S.cdgimnasio == cdgimnasio && S.subg_intcodigogrupo == idgrupo)
                    .Select(S=>new DropDownInfoEntityString{
                        Description =S.subg_charnombre,
                        Value=S.subg_intcodigo.ToString()
                    }).Distinct().ToList();
            }
        }

        #region instanciasOBJCn
        /// <summary>
        /// A new context is created on every call. Each caller owns it and disposes it through its
        /// using block. A nonzero gym selects the constructor that takes the gym code.
        /// </summary>
        AbstractEntityDataContext instanciaOBJCn()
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
        #endregion
    }
}
