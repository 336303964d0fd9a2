/*
 * Reads and writes EPS rows of the gim_eps table for one gym, giving them to callers as entities,
 * drop-down items, key/value lists, REST rows or a DataTable. Every method opens its own data
 * context through instanciaOBJCn, whose connection depends on the gym code given to the
 * constructor, while the gym filter comes from each method's own parameter. Insert and Update also
 * write an audit record through MovementsBll, with JSON snapshots of the row, but only when a
 * session employee identification is found. mGuardarEPS is a bulk upsert that keeps the incoming
 * codes and writes no audit record.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class EPSBll
    {
        #region Attributes
        /// <summary>
        /// Gym code that picks the data context; 0 means the parameterless context is used.
        /// </summary>
        private int _cdgimnasio = 0;
        #endregion Attributes

        #region constructor
        /// <summary>
        /// Binds every context this instance opens to the given gym code.
        /// </summary>
        public EPSBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        public EPSBll()
        {
            _cdgimnasio = 0;
        }
        #endregion

        /// <summary>
        /// Each call returns a new context, which callers dispose with using, so no context is
        /// shared between calls.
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
        /// Binds the gym's EPS list, ordered by name, using eps_codigo as value and eps_nombre as
        /// text, then returns the same control it was given.
        /// </summary>
        public DropDownList llenarDDL(DropDownList ddl, int cdgimnasio)
        {
            ddl.DataSource = listadoEPSByGym(cdgimnasio);
            ddl.DataValueField = "eps_codigo";
            ddl.DataTextField = "eps_nombre";
            ddl.DataBind();
            // The placeholder is inserted after DataBind so that binding does not remove it; it
            // always sits at index 0 above the real items.
            ddl.Items.Insert(0, new ListItem("EPS", "SELECCIONE"));
            return ddl;
        }

        /// <summary>
        /// Metodo que consulta un eps de la entidad gim_eps en la bd_gimnasio
        /// </summary>
        /// <param name="Codigo">Identificador del eps</param>
        /// <returns>Una fila de la entidad gim_eps que corresponde a todos los campos de eps</returns>
        public gim_eps getEps(int Codigo, int cdgimnasio)
        {
            // Both the code and the gym must match, so the same code under another gym is not
            // returned; yields null when no row matches.
            using (AbstractEntityDataContext bd = instanciaOBJCn())
            {
                gim_eps eps = (from p in bd.gim_eps
                               where p.eps_codigo == Codigo && p.cdgimnasio == cdgimnasio
                               select p).FirstOrDefault();
                return eps;
            }
        }


        /// <summary>
        /// Metodo que genera un listado de eps en la bd_gimnasio
        /// </summary>
        /// <returns>Retorna un listado en una entidad  de gimEps</returns>


        public List<gim_eps> listadoEPSByGym(int cdgimnasio)
        {
            // The query runs inside ToList, before the context is disposed, so the returned
            // entities are already loaded.
            using (AbstractEntityDataContext bd = instanciaOBJCn())
            {
                List<gim_eps> listado = (from eps in bd.gim_eps
                                         where eps.cdgimnasio == cdgimnasio
                                         orderby eps.eps_nombre
                                         select eps).ToList();

                return listado;


            }
        }


        /// <summary>
        /// Metodo que genera un listado de eps en la bd_gimnasio
        /// </summary>
        /// <returns>Retorna un listado en una entidad  eGenericEntity</returns>
        public List<eGenericEntity> getEps(int cdgimnasio)
        {
            // Overload by arity of getEps(int, int): this one returns every EPS of the gym as
            // id/value pairs ordered by name.
            using (AbstractEntityDataContext bd = instanciaOBJCn())
            {
                List<eGenericEntity> listado = (from eps in bd.gim_eps
                                                where eps.cdgimnasio == cdgimnasio
                                                orderby eps.eps_nombre
                                                select new eGenericEntity()
                                                {
                                                    id = eps.eps_codigo,
                                                    value = eps.eps_nombre
                                                }).ToList();
                return listado;
            }
        }




        /// <summary>
        /// Metodo que genera un listado de simple tipo id - value que busca un eps en la bd_gimnasio 
        /// </summary>
        /// <returns>Retorna un listado de simple tipo id - value que busca un eps en la bd_gimnasio </returns>
        public List<eListaEpsRest> listadoEPSByGymRest(int cdgimnasio)
        {
            // Same rows as listadoEPSByGym, with code and name turned into strings for the REST
            // type.
            using (AbstractEntityDataContext bd = instanciaOBJCn())
            {
                List<eListaEpsRest> listado = (from eps in bd.gim_eps
                                               where eps.cdgimnasio == cdgimnasio
                                               orderby eps.eps_nombre
                                               select new eListaEpsRest()
                                               {
                                                   codigo = eps.eps_codigo.ToString(),
                                                   nombre = eps.eps_nombre.ToString()
                                               }).ToList();

                return listado;
            }
        }

        /// <summary>
        /// Next code is the gym's highest eps_codigo plus one; for codes 1, 2 and 7 it returns 8,
        /// and for a gym without EPS it returns 1. It reads through listadoEPSByGym, which opens a
        /// separate context.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio)
        {
            List<NorriVo.Core.DAL.gim_eps> Listeps = new List<NorriVo.Core.DAL.gim_eps>();
            Listeps = listadoEPSByGym(cdgimnasio);
            int id = 1;
            if (Listeps != null && Listeps.Count > 0)
                id = Listeps.Max(p => p.eps_codigo) + 1;

            return id;
        }

        /// <summary>
        /// Key/value version of the gym's list: the key is the code as text and the value is the
        /// name, ordered by name.
        /// </summary>
        public List<EKeyValue> GetEPSByGym(int idGym)
        {
            using (AbstractEntityDataContext bd = instanciaOBJCn())
            {
                List<EKeyValue> listado = (from EPS in bd.gim_eps
                                           where EPS.cdgimnasio == idGym
                                           orderby EPS.eps_nombre
                                           select new EKeyValue()
                                           {
                                               key = EPS.eps_codigo.ToString(),
                                               value = EPS.eps_nombre
                                           }).ToList();

                return listado;
            
            }
        
        }

        public DataTable getAllEPSByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext bd = instanciaOBJCn())
            {
                List<gim_eps> listadoEPS = (from eps in bd.gim_eps
                                            where eps.cdgimnasio == cdgimnasio
                                            orderby eps.eps_nombre
                                            select eps).ToList();
                //pasar la lista a datatable
                FuncionesGenerales objFuncionesgenerales = new FuncionesGenerales();
                DataTable dtEPS = new DataTable();
                // FuncionesGenerales.LINQToDataTable turns the loaded entity list into the table;
                // the new DataTable created just above is replaced by this result.
                dtEPS = objFuncionesgenerales.LINQToDataTable(listadoEPS);
                return dtEPS;
            }
        }

        /// <summary>
        /// Action insert en base de datos
        /// </summary>
        /// <param name="eps">Entidad con los datos que se necesitan</param>
        public void Insert(gim_eps eps)
        {
            using (AbstractEntityDataContext bd = instanciaOBJCn())
            {
                // Any eps_codigo the caller set is overwritten with the next consecutive code for
                // the entity's gym.
                eps.eps_codigo = getIdConsecutivo(eps.cdgimnasio);

                bd.gim_eps.InsertOnSubmit(eps);
                // The row is saved before the audit record is built, so the RegisterAfter JSON
                // holds the assigned code.
                bd.SubmitChanges();

                MovementsBll objMovementsBll = new MovementsBll(eps.cdgimnasio);
                // A null identification becomes an empty string, which the check below treats as
                // no logged-in employee.
                string emplCode = objMovementsBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_eps> objConvertEntityToJSON = new ConvertEntityToJSON<gim_eps>();
                MovementsTables objMovementsTables = new MovementsTables()
                {
                    Date = System.DateTime.Now,
                    LoginModify = emplCode,
                    TableName = "gim_eps",
                    TableNameShow = "EPS",
                    TypeMovemnt = "I",
                    cdgimnasio = eps.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = objConvertEntityToJSON.GetJSONFromEntity(eps),
                    
                };

                // With no employee identification the EPS row stays saved but no movement is
                // recorded.
                if (!string.IsNullOrEmpty(emplCode))
                {
                    objMovementsBll.Insert(objMovementsTables);
                }

            }
        }

        /// <summary>
        /// Action update en base de datos
        /// </summary>
        /// <param name="eps">Entidad gim_eps con los datos que se necesitan</param>
        public void Update(gim_eps eps)
        {
            using (AbstractEntityDataContext bd = instanciaOBJCn())
            {
                gim_eps epss = new gim_eps();
                epss = (from p in bd.gim_eps
                        where p.eps_codigo == eps.eps_codigo && p.cdgimnasio == eps.cdgimnasio
                        select p).FirstOrDefault();
                // The row is found by code and gym together; an unknown pair stops the update with
                // an exception before anything changes.
                if (epss == null)
                    throw new Exception("No se encontró la eps a modificar.");

                MovementsBll objMovementsBll = new MovementsBll(eps.cdgimnasio);
                string emplCode = objMovementsBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_eps> objConvertEntityToJSON = new ConvertEntityToJSON<gim_eps>();
                // RegisterBefore is serialized here, before the fields are copied, so it holds the
                // stored values and not the incoming ones.
                MovementsTables objMovementsTables = new MovementsTables()
                {
                    Date = System.DateTime.Now,
                    LoginModify = emplCode,
                    TableName = "gim_eps",
                    TableNameShow = "EPS",
                    TypeMovemnt = "U",
                    cdgimnasio = eps.cdgimnasio,
                    RegisterBefore = objConvertEntityToJSON.GetJSONFromEntity(epss),
                };

                // Only these four fields are copied from the incoming entity; the code and gym
                // stay as stored.
                epss.bool_Modificado_Medisoft = eps.bool_Modificado_Medisoft;
                epss.bool_modificado_replica = eps.bool_modificado_replica;
                epss.eps_modificado = eps.eps_modificado;
                epss.eps_nombre = eps.eps_nombre;

                bd.SubmitChanges();

                // The after snapshot is taken from the tracked row once it is saved, so both JSON
                // strings describe the same record.
                objMovementsTables.RegisterAfter = objConvertEntityToJSON.GetJSONFromEntity(epss);

                if (!string.IsNullOrEmpty(emplCode))
                {
                    objMovementsBll.Insert(objMovementsTables);
                }
            }
        }



        /// <summary>
        /// Upserts a batch, keyed on code plus gym, and returns the codes processed in input order,
        /// one per input item; an empty list returns an empty list.
        /// </summary>
        public List<int> mGuardarEPS(List<gim_eps> listaEPS)
        {

            using (AbstractEntityDataContext bd = instanciaOBJCn())
            {
                //Guardando códigos de eps guardados
                List<int> listaCodigosEPS = new List<int>();

                List<gim_eps> listaInsertarEPS = new List<gim_eps>();

                // Each item is queried and saved on its own, so a repeated code in the input is
                // inserted the first time and found and updated the next time.
                foreach (gim_eps item in listaEPS)
                {
                    gim_eps epsExistente = (from eps in bd.gim_eps
                                            where eps.eps_codigo == item.eps_codigo && eps.cdgimnasio == item.cdgimnasio
                                            select eps).FirstOrDefault();

                    if (epsExistente != null)
                    {
                        //Update
                        epsExistente.eps_nombre = item.eps_nombre;
                        // Updated rows have eps_modificado reset to 0 and bool_modificado_replica
                        // to false, whatever the incoming item carries.
                        epsExistente.eps_modificado = 0;
                        epsExistente.bool_modificado_replica = false;
                        bd.SubmitChanges();
                        listaCodigosEPS.Add(item.eps_codigo);

                    }
                    else
                    {
                        //Insert
                        listaInsertarEPS.Add(item);
                        // New items keep the eps_codigo they arrive with; getIdConsecutivo is not
                        // used here. The one-item list is cleared after saving so the next insert
                        // does not submit this item again.
                        bd.gim_eps.InsertAllOnSubmit(listaInsertarEPS);
                        bd.SubmitChanges();
                        listaInsertarEPS.Clear();
                        listaCodigosEPS.Add(item.eps_codigo);

                    }


                }

                // No MovementsBll record is written for any insert or update done by this method.
                return listaCodigosEPS;

            }

        }

        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (AbstractEntityDataContext bd = instanciaOBJCn())
            {
                // The projection of code and name as text feeds drop-downs; Distinct is applied to
                // the projected objects before loading.
                List<DropDownInfoEntityString> listado = (from eps in bd.gim_eps
                                                          where eps.cdgimnasio == cdgimnasio
                                                          orderby eps.eps_nombre
                                                          select new DropDownInfoEntityString()
                                                          {
                                                              Description = eps.eps_nombre,
                                                              Value = eps.eps_codigo.ToString()

                                                          }).Distinct().ToList();

                return listado;

            }
        }

        /// <summary>
        /// Same listing for self-registration, using eMaestro with the numeric code and the name.
        /// </summary>
        public List<eMaestro> GetDropDownListInfoAutoregistro(int cdgimnasio)
        {
            using (AbstractEntityDataContext bd = instanciaOBJCn())
            {
                List<eMaestro> listado = (from eps in bd.gim_eps
                                          where eps.cdgimnasio == cdgimnasio
                                          orderby eps.eps_nombre
                                          select new eMaestro()
                                          {
                                              nombre = eps.eps_nombre,
                                              codigo = eps.eps_codigo
                                          }
                            ).Distinct().ToList();

                return listado;

            }
        }
    }
}
