/*
 * Reads, lists, inserts, updates and bulk-saves gim_como_supo rows for one gym, selected by the
 * cdgimnasio argument. The read methods filter by gym, sort by description and shape the rows for
 * a DropDownList, a DataTable or several DTO lists. Every method opens and disposes its own data
 * context through instanciaOBJCn, which depends only on the gym code given to the constructor.
 * Insert and Update also write a MovementsTables audit record with JSON snapshots, but only when
 * the session employee has a non-empty identification.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;

namespace NorriVo.Core.BLL
{
    public class ComoSupoBll
    {
        /// <summary>
        /// Chooses which data context constructor instanciaOBJCn uses, with zero meaning the
        /// parameterless one; it is separate from the cdgimnasio arguments that the query methods
        /// filter by.
        /// </summary>
        private int _cdgimnasio = 0;
        public ComoSupoBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public ComoSupoBll()
        {
            _cdgimnasio = 0;
        }
        
        /// <summary>
        /// Devuelve un ddl con los ComoSupo de un gimnasio
        /// </summary>
        public DropDownList llenarDDL(DropDownList ddl, int cdgimnasio)
        {
            // The value is com_numero and the shown text is com_descripcion, so a selected value
            // is the number rendered as text.
            ddl.DataSource = listadoComoSupoByGym(cdgimnasio);
            ddl.DataValueField = "com_numero";
            ddl.DataTextField = "com_descripcion";
            ddl.DataBind();
            // The placeholder is inserted after DataBind so binding does not clear it, and it
            // stays at index 0; callers detect "no selection" by the value SELECCIONE rather than
            // a number.
            ddl.Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
            return ddl;
        }

        /// <summary>
        /// Picks the gym-specific context when a nonzero gym code was given at construction,
        /// otherwise the default one; each caller owns and disposes the returned context.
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

        public List<gim_como_supo> listadoComoSupoByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext objcn = instanciaOBJCn())
            {
                // ToList runs the query while the context is still open; returning the bare query
                // would fail once the using block disposes it.
                return objcn.gim_como_supo.Where(cs => cs.cdgimnasio == cdgimnasio).OrderBy(cs => cs.com_descripcion).ToList();
            }
        }

        public gim_como_supo GetComoSupo(int Codigo, int cdgimnasio)
        {
            using (AbstractEntityDataContext objcn = instanciaOBJCn())
            {
                // Returns null when the number does not exist for that gym.
                return objcn.gim_como_supo.FirstOrDefault(p => p.com_numero == Codigo && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Maestro de como nos conoció de un gimnasio
        /// </summary>
        public List<eMaestro> comosupoRest(int cdgimnasio)
        {
            using (AbstractEntityDataContext objcn = instanciaOBJCn())
            {
                // Rows are projected to name/code pairs before Distinct, so any deduplication
                // applies to the eMaestro objects, not to the table rows.
                return objcn.gim_como_supo.Where(comosupo => comosupo.cdgimnasio == cdgimnasio).OrderBy(comosupo => comosupo.com_descripcion).
                    Select(comosupo => new eMaestro() { nombre = comosupo.com_descripcion, codigo = comosupo.com_numero })
                    .Distinct().ToList();
            }
        }

        public List<eGenericEntity> getReference(int cdgimnasio)
        {
            using (AbstractEntityDataContext objcn = instanciaOBJCn())
            {
                // Same filter and order as the other readers, shaped as id/value pairs.
                List<eGenericEntity> Dependencys = objcn.gim_como_supo.Where(comosupo => comosupo.cdgimnasio == cdgimnasio).OrderBy(comosupo => comosupo.com_descripcion).
                    Select(comosupo => new eGenericEntity() { value = comosupo.com_descripcion, id = comosupo.com_numero }).ToList();

                return Dependencys;
            }
        }

        /// <summary>
        /// Computes the next com_numero for a gym as the current maximum plus one, reading through
        /// a separate context; for existing numbers 1, 2 and 5 it returns 6, and for a gym with no
        /// rows it returns 1.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio)
        {
            List<gim_como_supo> lista = new List<gim_como_supo>();
            lista = listadoComoSupoByGym(cdgimnasio);
            int idConsecutivo = 1;
            if (lista != null && lista.Count > 0)
                idConsecutivo = lista.Max(p => p.com_numero) + 1;

            return idConsecutivo;
        }

        /// <summary>
        /// Datatable con los ComoSupo de un gimnasio
        /// </summary>
        public DataTable getAllComoSupoByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext objcn = instanciaOBJCn())
            {
                // This query is deferred and only runs at the ToList call on the next line.
                var lista = objcn.gim_como_supo.Where(cs => cs.cdgimnasio == cdgimnasio).OrderBy(cs => cs.com_descripcion);

                var consulta = lista.Select(cs => new { cs.com_numero, cs.com_descripcion }).ToList();

                var dataTable = new DataTable();

                //Limpiamos la tabla
                dataTable.Clear();
                // Columns added by name alone are string columns, so com_numero is stored as text
                // in the table.
                dataTable.Columns.Add("com_numero");
                dataTable.Columns.Add("com_descripcion");

                //Se recorren los registros añadiendo filas a la tabla
                foreach (var registro in consulta)
                {
                    DataRow row = dataTable.NewRow();
                    row["com_numero"] = registro.com_numero;
                    row["com_descripcion"] = registro.com_descripcion;
                    dataTable.Rows.Add(row);
                }

                return dataTable;
            }
        }

        /// <summary>
        /// registrar
        /// </summary>
        /// <param name="comosupo"></param>
        public void Insert(gim_como_supo comosupo)
        {
            using (AbstractEntityDataContext objcn = instanciaOBJCn())
            {
                // The number is assigned from the current maximum just before submitting, so any
                // value the caller put in com_numero is overwritten.
                comosupo.com_numero = getIdConsecutivo(comosupo.cdgimnasio);
                objcn.gim_como_supo.InsertOnSubmit(comosupo);
                objcn.SubmitChanges();
                MovementsBll Movimientos = new MovementsBll(comosupo.cdgimnasio);
                // An empty identification does not stop the insert; it only suppresses the audit
                // record below.
                string Usuario = Movimientos.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_como_supo> json = new ConvertEntityToJSON<gim_como_supo>();
                DAL.MovementsTables registerMovements = new DAL.MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = Usuario,
                    TableName = "gim_como_supo",
                    TableNameShow = "Cómo supo",
                    TypeMovemnt = "I",
                    cdgimnasio = comosupo.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = json.GetJSONFromEntity(comosupo)
                };
                // By this point the row is already saved, so a missing user only skips the
                // movement log.
                if (!string.IsNullOrEmpty(Usuario))
                {
                    Movimientos.Insert(registerMovements);
                }
            }
        }

        /// <summary>
        /// Update Metodo Actualizar gim_como_supo
        /// </summary>
        /// <param name="comosupo"></param>
        public void Update(gim_como_supo comosupo)
        {
            using (AbstractEntityDataContext objcn = instanciaOBJCn())
            {
                gim_como_supo objCurrent = new gim_como_supo();

                // The row is matched on both number and gym, and loading it through this context
                // lets SubmitChanges track the edits.
                objCurrent = objcn.gim_como_supo.FirstOrDefault(p => p.com_numero == comosupo.com_numero && p.cdgimnasio == comosupo.cdgimnasio);
                if (objCurrent == null)
                    throw new Exception("No se encontró el motivo de como nos conoció para editar.");
                MovementsBll Movimientos = new MovementsBll(comosupo.cdgimnasio);
                string Usuario = Movimientos.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_como_supo> json = new ConvertEntityToJSON<gim_como_supo>();
                // RegisterBefore is serialized now, before any field is copied, so it holds the
                // stored state.
                DAL.MovementsTables registerMovements = new DAL.MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = Usuario,
                    TableName = "gim_como_supo",
                    TableNameShow = "Cómo supo",
                    TypeMovemnt = "U",
                    cdgimnasio = comosupo.cdgimnasio,
                    RegisterBefore = json.GetJSONFromEntity(objCurrent)
                };

                // Only these three fields are copied; the number and gym code stay as loaded.
                objCurrent.bool_modificado_replica = comosupo.bool_modificado_replica;
                objCurrent.com_descripcion = comosupo.com_descripcion;
                objCurrent.com_modificado = comosupo.com_modificado;

                objcn.SubmitChanges();

                // The after snapshot is taken once the change is saved, from the same tracked
                // object.
                registerMovements.RegisterAfter = json.GetJSONFromEntity(objCurrent);
                if (!string.IsNullOrEmpty(Usuario))
                {
                    Movimientos.Insert(registerMovements);
                }
            }
        }

        /// <summary>
        /// guardar como supo que se reciben del reloj
        /// </summary>
        /// <param name="listaComoSupo"></param>
        /// <returns></returns>
        public List<int> mGuardarComoSupo(List<gim_como_supo> listaComoSupo)
        {
            // Saves rows received from the clock. A row whose number and gym already exist gets
            // the incoming description with com_modificado set to 0 and the replica flag cleared.
            // Otherwise the row is inserted with its own com_numero, not a consecutive one. Each
            // item is submitted on its own, and the returned list holds the numbers saved in input
            // order.
            using (AbstractEntityDataContext objcn = instanciaOBJCn())
            {
                List<int> codigos = new List<int>();
                try
                {
                    List<gim_como_supo> listaComoSupoAux = new List<gim_como_supo>();
                    foreach (var item in listaComoSupo)
                    {
                        var current = objcn.gim_como_supo.Where(comosupo => comosupo.com_numero == item.com_numero && comosupo.cdgimnasio == item.cdgimnasio).FirstOrDefault();
                        if (current != null)
                        {
                            current.com_descripcion = (item.com_descripcion);
                            current.com_modificado = 0;
                            current.bool_modificado_replica = false;
                            objcn.SubmitChanges();
                            codigos.Add(item.com_numero);
                        }
                        else
                        {
                            // A one-item list is inserted and cleared each pass, so every new row
                            // is submitted separately.
                            listaComoSupoAux.Add(item);
                            objcn.gim_como_supo.InsertAllOnSubmit(listaComoSupoAux);
                            objcn.SubmitChanges();
                            listaComoSupoAux.Clear();
                            codigos.Add(item.com_numero);
                        }
                    }
                    return codigos;
                }
                catch (Exception)
                {
                    // On any failure the loop stops and the numbers saved so far are returned; the
                    // caller compares them with its input to see which items were not saved.
                    return codigos;
                }
            }
        }

        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = this.instanciaOBJCn())
            {
                // Value is com_numero converted to a string; Distinct is applied after the
                // projection.
                return objCn.gim_como_supo.Where(comosupo => comosupo.cdgimnasio == cdgimnasio).OrderBy(comosupo => comosupo.com_descripcion).
                    Select(comosupo => new DropDownInfoEntityString() { Description  = comosupo.com_descripcion, Value = comosupo.com_numero.ToString()})
                    .Distinct().ToList();
            }
        }
    }
}
