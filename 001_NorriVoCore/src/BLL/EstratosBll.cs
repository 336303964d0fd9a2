/*
 * Manages the stratum records of the gim_estratos table for one gym. Reads return the rows sorted
 * by description in several shapes: entities, id/value pairs, master items, dropdown info, a
 * DataTable or a bound DropDownList. Writes go through Insert, Update and a batch save. Each
 * method opens its own short-lived data context through instanciaOBJCn, so no tracked entity is
 * shared between calls. Insert and Update also pass a movement record with JSON snapshots to
 * MovementsBll, but only when the session employee has an identification.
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
    public class EstratosBll
    {
        /// <summary>
        /// Gym code used to build the data context; 0 selects the parameterless context
        /// constructor.
        /// </summary>
        private int _cdgimnasio = 0;

        public EstratosBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public EstratosBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Chooses the context constructor from _cdgimnasio: 0 uses the parameterless one, and any
        /// other value is passed through. Every caller disposes the result with a using block.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio.Equals(0))
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }

        }

        public DropDownList llenarDDL(DropDownList ddl, int cdgimnasio)
        {
            ddl.DataSource = listadoEstratosByGym(cdgimnasio);
            ddl.DataValueField = "estr_codigo";
            ddl.DataTextField = "estr_descripcion";
            ddl.DataBind();
            // The placeholder is inserted after binding so that it sits first, above the sorted
            // descriptions. Its value is the same text, so callers must tell it apart before
            // reading a code.
            ddl.Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
            return ddl;
        }

        public gim_estratos getEstrato(int Codigo, int cdgimnasio)
        {
            using (var OBJCn = instanciaOBJCn())
            {
                // Filters on both code and gym because codes are numbered per gym. Returns null
                // when no row matches.
                return OBJCn.gim_estratos.FirstOrDefault(p => p.estr_codigo == Codigo && p.cdgimnasio == cdgimnasio);
            }
        }
        public List<gim_estratos> listadoEstratosByGym(int cdgimnasio)
        {
            using (var OBJCn = instanciaOBJCn())
            {
                return OBJCn.gim_estratos.Where(estratos => estratos.cdgimnasio == cdgimnasio).OrderBy(estratos => estratos.estr_descripcion).ToList();
            }

        }
        public List<eGenericEntity> getStratum(int cdgimnasio)
        {
            using (var OBJCn = instanciaOBJCn())
            {
                // The projection comes before ToList, so only code and description are read into
                // the generic entities.
                var listado = OBJCn.gim_estratos.Where(s=>s.cdgimnasio == cdgimnasio).OrderBy(s => s.estr_descripcion).Select(s => new eGenericEntity { id = s.estr_codigo, value = s.estr_descripcion }).ToList();
                return listado;
            }

        }

        /// <summary>
        /// Metodo que retorna el siguiente consecutivo de la tabla de estratos
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        private int getIdConsecutivo(int cdgimnasio)
        {
            List<gim_estratos> list = new List<gim_estratos>();
            list = listadoEstratosByGym(cdgimnasio);
            int num = 1;
            // The next code is the gym's highest code plus one, or 1 when the gym has no rows. For
            // example, codes 1, 2 and 5 give 6, so gaps are not filled.
            if (list != null && list.Count > 0) num = list.Max(p => p.estr_codigo) + 1;
            return num;
        }

        public List<eMaestro> estratosRest(int cdgimnasio)
        {
            using (var OBJCn = instanciaOBJCn())
            {
                return
                    OBJCn.gim_estratos.Where(estratos => estratos.cdgimnasio == cdgimnasio)
                    .OrderBy(estratos => estratos.estr_descripcion)
                    .Select(estratos => new eMaestro() { nombre = estratos.estr_descripcion, codigo = estratos.estr_codigo })
                    .Distinct().ToList();
            }
        }

        public DataTable getAllEstratoByGym(int cdgimnasio)
        {
            using (var OBJCn = instanciaOBJCn())
            {
                // The list is materialized while the context is still open. It is then turned into
                // a table whose columns are the entity's properties.
                List<gim_estratos> list = OBJCn.gim_estratos.Where(estratos => estratos.cdgimnasio == cdgimnasio).OrderBy(estratos => estratos.estr_descripcion).ToList();
                FuncionesGenerales g = new FuncionesGenerales();
                DataTable tabla = new DataTable();
                tabla = g.LINQToDataTable(list);
                return tabla;
            }

        }

        public void Insert(gim_estratos estrato)
        {
            using (var OBJCn = instanciaOBJCn())
            {
                // The code comes from the gym's current maximum and overwrites any value the
                // caller set. getIdConsecutivo reads through its own context, before this row is
                // submitted.
                estrato.estr_codigo = getIdConsecutivo(estrato.cdgimnasio);
                OBJCn.gim_estratos.InsertOnSubmit(estrato);
                OBJCn.SubmitChanges();

                MovementsBll mov = new MovementsBll(estrato.cdgimnasio);
                // The employee identification becomes the audit login. When it is null or empty,
                // the stratum is still saved but no movement is written.
                string user = mov.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                var JSON = new ConvertEntityToJSON<gim_estratos>();
                // An insert has no prior state, so RegisterBefore is empty and only RegisterAfter
                // holds a snapshot.
                MovementsTables movementsTables = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = user,
                    TableName = "gim_estratos",
                    TableNameShow = "Estratos",
                    TypeMovemnt = "I",
                    cdgimnasio = estrato.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = JSON.GetJSONFromEntity(estrato)
                };
                if (!string.IsNullOrEmpty(user))
                {
                    mov.Insert(movementsTables);
                }
            }

        }

        public void Update(gim_estratos estrato)
        {
            using (var OBJCn = instanciaOBJCn())
            {
                gim_estratos estr = new gim_estratos();
                estr = OBJCn.gim_estratos.FirstOrDefault(p => p.estr_codigo == estrato.estr_codigo && p.cdgimnasio == estrato.cdgimnasio);
                // A missing row stops the update before any audit work or change.
                if (estr == null) throw new Exception("No se encontró el estrato a modificar.");
                MovementsBll mov = new MovementsBll(estrato.cdgimnasio);
                string user = mov.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                var JSON = new ConvertEntityToJSON<gim_estratos>();
                // The before snapshot is serialized here, while estr still holds the stored
                // values. The assignments below change that same instance.
                var movementsTables = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = user,
                    TableName = "gim_estratos",
                    TableNameShow = "Estratos",
                    TypeMovemnt = "U",
                    cdgimnasio = estrato.cdgimnasio,
                    RegisterBefore = JSON.GetJSONFromEntity(estr)
                };
                // Only these three fields are copied from the caller's entity, and its other
                // fields are ignored.
                estr.bool_modificado_replica = estrato.bool_modificado_replica;
                estr.estr_descripcion = estrato.estr_descripcion;
                estr.estr_modificado = estrato.estr_modificado;

                OBJCn.SubmitChanges();
                // The after snapshot is taken from the tracked entity once its changes are
                // submitted.
                movementsTables.RegisterAfter = JSON.GetJSONFromEntity(estr);
                if (!string.IsNullOrEmpty(user))
                {
                    mov.Insert(movementsTables);
                }
            }
        }

        /// <summary>
        /// Saves each item in order, submitting each one by itself. An existing code for the gym
        /// gets its description updated, with the modified and replica flags reset to 0 and false.
        /// An unknown code is inserted with the code it already carries. Returns the codes handled;
        /// if a step throws, it returns the codes handled before it, and those rows stay saved. No
        /// movement records are written here.
        /// </summary>
        public List<int> mGuardarEstratos(List<gim_estratos> listaEstratos)
        {
            using (var OBJCn = instanciaOBJCn())
            {
                List<int> ids = new List<int>();
                try
                {
                    List<gim_estratos> nuevos = new List<gim_estratos>();
                    foreach (gim_estratos item in listaEstratos)
                    {
                        gim_estratos est = OBJCn.gim_estratos.Where(estratos => estratos.estr_codigo == item.estr_codigo && estratos.cdgimnasio == item.cdgimnasio).FirstOrDefault();
                        if (est != null)
                        {
                            //modifica
                            est.estr_descripcion = item.estr_descripcion;
                            est.estr_modificado = 0;
                            est.bool_modificado_replica = false;
                            OBJCn.SubmitChanges();
                            ids.Add(item.estr_codigo);
                        }
                        else
                        {
                            nuevos.Add(item);
                            // nuevos holds one item at a time and is cleared after the submit, so
                            // the next insert does not queue it again.
                            OBJCn.gim_estratos.InsertAllOnSubmit(nuevos);
                            OBJCn.SubmitChanges();
                            nuevos.Clear();
                            ids.Add(item.estr_codigo);
                        }
                    }
                    return ids;
                }
                catch (Exception)
                {
                    return ids;
                }
            }
        }

        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (var OBJCn = instanciaOBJCn())
            {
                // Codes are converted to strings because the dropdown value is a string.
                return OBJCn.gim_estratos.Where(estratos => estratos.cdgimnasio == cdgimnasio)
                    .OrderBy(estratos => estratos.estr_descripcion)
                    .Select(estratos => new DropDownInfoEntityString { Description = estratos.estr_descripcion, Value = estratos.estr_codigo.ToString() })
                    .Distinct().ToList();
            }
        }
    }
}
