/*
 * Maintains one gym's goal catalogue (tblObjetivos, matched on intEmpresa) and reads the goals
 * recorded against patient consultations. Each method opens its own data context through
 * instanciaOBJCn and disposes it before returning, so every query is materialized with ToList,
 * FirstOrDefault or a DataTable while the context is still open. Reads return several shapes for
 * different callers: entities, id/value pairs, DataTables named "Objetivos" and a bound
 * DropDownList. insertar and actualizar save first and then log a movement holding JSON snapshots
 * built by GetObjetivesEntityToMovement. Elimnar refuses to delete a goal that a consultation
 * already uses.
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
    public class ObjetivosBll
    {
        /// <summary>
        /// Gym code handed to the data context; 0 selects the parameterless context. Queries still
        /// filter by their own cdgimnasio argument, not by this field.
        /// </summary>
        private int _cdgimnasio = 0;

        public ObjetivosBll()
        { this._cdgimnasio = 0; }

        public ObjetivosBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Returns every goal of the gym, active or not, sorted by description; llenarDDL binds
        /// this list.
        /// </summary>
        public List<tblObjetivos> listadoObjetivosByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext entity = instanciaOBJCn())
            {
                List<tblObjetivos> lisObjet = entity.tblObjetivos.Where(obj => obj.intEmpresa == cdgimnasio).OrderBy(obj => obj.strDescripcion).ToList();
                return lisObjet;
            }
        }

        /// <summary>
        /// Same rows and order as listadoObjetivosByGym, reduced to eGenericEntity id/description
        /// pairs but typed as List&lt;object&gt;.
        /// </summary>
        public List<object> getDynamic(int cdgimnasio)
        {
            using (AbstractEntityDataContext entity = instanciaOBJCn())
            {
                List<object> listado = entity.tblObjetivos.Where(obj => obj.intEmpresa == cdgimnasio).OrderBy(obj => obj.strDescripcion).Select(obj => new eGenericEntity { id = obj.intPkObjetivo, value = obj.strDescripcion }).ToList<object>();
                return listado;
            }
        }

        /// <summary>
        /// Only active goals whose description contains filter as a substring; for example "fuer"
        /// matches "Fuerza máxima".
        /// </summary>
        public List<eGenericEntity> getListObjetivesByName(string filter, int cdgimnasio)
        {
            using (AbstractEntityDataContext entity = instanciaOBJCn())
            {
                List<eGenericEntity> listado = entity.tblObjetivos.Where(obj => obj.intEmpresa == cdgimnasio && obj.strDescripcion.Contains(filter) && obj.bitActivo == true).OrderBy(obj => obj.strDescripcion).Select(obj => new eGenericEntity { id = obj.intPkObjetivo, value = obj.strDescripcion }).ToList<eGenericEntity>();
                return listado;
            }
        }
        /// <summary>
        /// The placeholder is inserted after DataBind because binding rebuilds the item list. Its
        /// value is "SELECCIONE", not a number, so converting SelectedValue to int fails while the
        /// placeholder is selected.
        /// </summary>
        public DropDownList llenarDDL(DropDownList ddl, int cdgimnasio)
        {
            ddl.DataSource = listadoObjetivosByGym(cdgimnasio);
            ddl.DataValueField = "intPkObjetivo";
            ddl.DataTextField = "strDescripcion";
            ddl.DataBind();
            ddl.Items.Insert(0, new ListItem("OBJETIVOS", "SELECCIONE"));
            return ddl;
        }

        /// <summary>
        /// All goals of the gym in no set order. The conversion runs inside the using block, so the
        /// query executes before the context is disposed.
        /// </summary>
        public DataTable consultarObjetivos(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                var query = context.tblObjetivos.Where(OB => OB.intEmpresa == cdgimnasio);

                DataTable dt = new DataTable();
                FuncionesGenerales exm = new FuncionesGenerales();
                dt = exm.LINQToDataTable(query);
                dt.TableName = "Objetivos";

                return dt;
            }
        }

        /// <summary>
        /// The goal idMaestro only if it belongs to the gym, otherwise null.
        /// </summary>
        public tblObjetivos consultarObjetivos(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                var result = context.tblObjetivos.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkObjetivo == idMaestro);
                return result;
            }
        }

        /// <summary>
        /// Runs one query per id. Ids not found in the gym are skipped, so the result can be
        /// shorter than the input and its positions need not match. For example [4, 99, 4] with 99
        /// missing gives [desc of 4, desc of 4].
        /// </summary>
        public List<string> GetListObjetivosDescri(List<int> maestroarray, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                List<string> descrip = new List<string>();
                List<string> list = new List<string>();
                foreach (var item in maestroarray)
                {
                    descrip = context.tblObjetivos.Where(obje => obje.intPkObjetivo == item && obje.intEmpresa == cdgimnasio).Select(obje => obje.strDescripcion).ToList();
                    if (descrip != null && descrip.Count > 0)
                    {
                        list.Add(descrip[0]);
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// Active goals of the gym in database order, with no sorting.
        /// </summary>
        public List<tblObjetivos> ObtenerObjetivosActivos(int cdgimnasio)
        {
            using (AbstractEntityDataContext entity = instanciaOBJCn())
            {
                List<tblObjetivos> lisObjet = entity.tblObjetivos.Where(o => o.bitActivo == true && o.intEmpresa == cdgimnasio).ToList();
                return lisObjet;
            }
        }

        /// <summary>
        /// Active goals sorted by description and projected to eMaestro (nombre, codigo).
        /// </summary>
        public List<eMaestro> objetivosRest(int cdgimnasio)
        {
            using (AbstractEntityDataContext entity = instanciaOBJCn())
            {
                List<eMaestro> listado = entity.tblObjetivos.Where(obj => obj.intEmpresa == cdgimnasio && obj.bitActivo == true).OrderBy(obj => obj.strDescripcion).Select(obj => new eMaestro { nombre = obj.strDescripcion, codigo = obj.intPkObjetivo }).Distinct().ToList();
                return listado;
            }
        }

        /// <summary>
        /// Same filter and order as objetivosRest, with the key turned into a string Value for
        /// drop-down bindings.
        /// </summary>
        public List<DropDownInfoEntityString> objetivosRest2(int cdgimnasio)
        {
            using (AbstractEntityDataContext entity = instanciaOBJCn())
            {
                List<DropDownInfoEntityString> listado = entity.tblObjetivos.Where(obj => obj.intEmpresa == cdgimnasio && obj.bitActivo == true).OrderBy(obj => obj.strDescripcion).Select(obj => new DropDownInfoEntityString { Description = obj.strDescripcion, Value = obj.intPkObjetivo.ToString() }).Distinct().ToList();
                return listado;
            }
        }

        /// <summary>
        /// The goal is saved before the snapshot is taken, so the movement shows the stored row.
        /// last_value stays empty because an insert has no earlier state, and the movement is
        /// tagged "I" under the goal's own intEmpresa.
        /// </summary>
        public bool insertar(tblObjetivos objetivo)
        {
            using (AbstractEntityDataContext entity = instanciaOBJCn())
            {
                entity.tblObjetivos.InsertOnSubmit(objetivo);
                entity.SubmitChanges();
                MovementsBll manager_movements = new MovementsBll(objetivo.intEmpresa);
                ConvertEntityToJSON<eObjetives> convert_entity_to_JSON = new ConvertEntityToJSON<eObjetives>();
                string last_value = string.Empty;
                eObjetives objetivesMoves = GetObjetivesEntityToMovement(objetivo);
                string updated_value = convert_entity_to_JSON.GetJSONFromEntity(objetivesMoves);
                manager_movements.InsertMovement("tblObjetivos", "Objetivos", "I", objetivo.intEmpresa, last_value, updated_value);
                return true;
            }
        }

        /// <summary>
        /// Loads the stored goal and takes the "before" snapshot before any field changes. A null
        /// incoming description keeps the current one, while bitActivo, strUsuarioModificacion and
        /// datFechaModificacion are always overwritten. The "U" movement is written only after
        /// SubmitChanges succeeds.
        /// </summary>
        public bool actualizar(tblObjetivos objetivos, int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                tblObjetivos objetivo = new tblObjetivos();
                objetivo = context.tblObjetivos.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkObjetivo == idMaestro);
                if (objetivo == null) throw new Exception("No se encontró un objetivo");
                MovementsBll manager_movements = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<eObjetives> convert_entity_to_JSON = new ConvertEntityToJSON<eObjetives>();
                eObjetives objetvesMoves = GetObjetivesEntityToMovement(objetivo);
                string last_value = convert_entity_to_JSON.GetJSONFromEntity(objetvesMoves);
                objetivo.strDescripcion = objetivos.strDescripcion == null ? objetivo.strDescripcion : objetivos.strDescripcion;
                objetivo.bitActivo = objetivos.bitActivo;
                objetivo.strUsuarioModificacion = objetivos.strUsuarioModificacion;
                objetivo.datFechaModificacion = objetivos.datFechaModificacion;
                context.SubmitChanges();

                objetvesMoves = GetObjetivesEntityToMovement(objetivo);
                string updated_value = convert_entity_to_JSON.GetJSONFromEntity(objetvesMoves);
                manager_movements.InsertMovement("tblObjetivos", "Objetivos", "U", cdgimnasio, last_value, updated_value);
                return true;
            }
        }

        /// <summary>
        /// Copies the eight persisted fields into the eObjetives shape that is serialized to JSON
        /// for the movement log.
        /// </summary>
        public eObjetives GetObjetivesEntityToMovement(tblObjetivos objetives)
        {
            eObjetives objetivesMov = new eObjetives
            {
                intPkObjetivo = objetives.intPkObjetivo,
                strDescripcion = objetives.strDescripcion,
                intEmpresa = objetives.intEmpresa,
                bitActivo = objetives.bitActivo,
                strUsuarioCreacion = objetives.strUsuarioCreacion,
                datFechaCreacion = objetives.datFechaCreacion,
                strUsuarioModificacion = objetives.strUsuarioModificacion,
                datFechaModificacion = objetives.datFechaModificacion
            };

            return objetivesMov;
        }

        /// <summary>
        /// Throws when the goal is not in this gym, or when getRegisterObjetive finds it assigned
        /// to a consultation (looked up by idMaestro alone). Unlike insert and update, a delete
        /// writes no movement.
        /// </summary>
        public bool Elimnar(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext entity = instanciaOBJCn())
            {
                tblObjetivos objetivo = new tblObjetivos();
                objetivo = entity.tblObjetivos.FirstOrDefault(x => x.intEmpresa == cdgimnasio && x.intPkObjetivo == idMaestro);
                ConsultationObjetiveBll consultationObjetive = new ConsultationObjetiveBll();
                ConsultationObjetive resultRegister = consultationObjetive.getRegisterObjetive(idMaestro);
                if (objetivo == null) throw new Exception("No se encontró un objetivo");
                if (resultRegister != null) throw new Exception("Este dato maestro de " + objetivo.strDescripcion + " no puede ser eliminado debido a que ya fue asignado a una consulta de historia clínica");
                entity.tblObjetivos.DeleteOnSubmit(objetivo);
                entity.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Returns true when a goal with this description already exists in the gym, inactive ones
        /// included.
        /// </summary>
        public bool validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // Case-insensitive equality: for example "Fuerza Máxima" already present makes
                // "fuerza máxima" count as a duplicate, not "fuerza".
                List<tblObjetivos> list = context.tblObjetivos.Where(AUX => AUX.intEmpresa == cdgimnasio && AUX.strDescripcion.ToLower() == descripcion.ToLower()).ToList();

                return list.Count() == 0 ? false : true;
            }
        }

        /// <summary>
        /// Every call builds a new context, so no tracked entity is shared between methods.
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
        /// The goals recorded in consultation cita of patient identificacion in the gym: the goal
        /// (intPkObjetivo, strDescripcion) and the note taken with it (strNota).
        /// </summary>
        public DataTable ObtenerObjetivosxCita(int cdgimnasio, string identificacion, int cita)
        {
            using (AbstractEntityDataContext objCN = instanciaOBJCn())
            {
                // A movement counts only when its consultation is cita and belongs to the patient
                // identificacion, so a mismatched identification yields an empty table. Each
                // movement becomes one row, so a goal recorded twice appears twice.
                var objetivos = (from m in objCN.tblMovimientoObjetivos
                                 join o in objCN.tblObjetivos on m.intFkObjetivo equals o.intPkObjetivo
                                 join c in objCN.tblConsulta on m.intFkConsulta equals c.intPkConsulta
                                 where m.intFkConsulta == cita && m.intEmpresa == cdgimnasio
                                 && c.strIdentificacionPaciente == identificacion
                                 orderby o.strDescripcion
                                 select new
                                 {
                                     intPkObjetivo = o.intPkObjetivo,
                                     strDescripcion = o.strDescripcion,
                                     strNota = m.strNota
                                 }).ToList();

                FuncionesGenerales fg = new FuncionesGenerales();
                DataTable dt = fg.LINQToDataTable(objetivos);
                dt.TableName = "Objetivos";
                return dt;
            }
        }

        /// <summary>
        /// The goals saved for the patient at the gym in the patient's latest consultation (by
        /// date) that recorded any, for the clinic history's final report: the goal (intPkObjetivo,
        /// strDescripcion) and the note taken with it (strNota). An empty table when there are none.
        /// </summary>
        public DataTable ObtenerObjetivosxUsuarioxFecha(int cdgimnasio, string identificacion)
        {
            using (AbstractEntityDataContext objCN = instanciaOBJCn())
            {
                // Finds the newest consultation of the patient that has at least one goal
                // movement. Ties on datFechaCita go to the higher intPkConsulta; for example,
                // consultations 10 and 12 on the same date give 12. The int? cast makes
                // FirstOrDefault return null when there is none.
                var ultimaConsulta = (from m in objCN.tblMovimientoObjetivos
                                      join c in objCN.tblConsulta on m.intFkConsulta equals c.intPkConsulta
                                      where m.intEmpresa == cdgimnasio && c.intEmpresa == cdgimnasio
                                      && c.strIdentificacionPaciente == identificacion
                                      orderby c.datFechaCita descending, c.intPkConsulta descending
                                      select (int?)c.intPkConsulta).FirstOrDefault();

                // When ultimaConsulta is null no movement matches, which gives the empty table.
                var objetivos = (from m in objCN.tblMovimientoObjetivos
                                 join o in objCN.tblObjetivos on m.intFkObjetivo equals o.intPkObjetivo
                                 where m.intFkConsulta == ultimaConsulta && m.intEmpresa == cdgimnasio
                                 orderby o.strDescripcion
                                 select new
                                 {
                                     intPkObjetivo = o.intPkObjetivo,
                                     strDescripcion = o.strDescripcion,
                                     strNota = m.strNota
                                 }).ToList();

                FuncionesGenerales fg = new FuncionesGenerales();
                DataTable dt = fg.LINQToDataTable(objetivos);
                dt.TableName = "Objetivos";
                return dt;
            }
        }
    }
}
