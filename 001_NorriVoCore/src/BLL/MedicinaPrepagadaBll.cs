/*
 * Reads and writes the prepaid-health rows of table gim_entMedicinaPrepa for one gym code, and
 * shapes them for web drop-downs, REST and Android lists or a DataTable. Each query opens its own
 * short-lived data context through instanciaOBJCn. Which context is opened depends on the gym code
 * given to the constructor, while the cdgimnasio argument of each method only filters rows. Insert
 * and Update commit the row first and then build a movement entry with JSON snapshots through
 * MovementsBll; the entry is stored only when a session login is found. mGuardarMedPrepa upserts
 * rows received from a gym one at a time and reports which codes were stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Entidades;


namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Keeps only the gym code chosen at construction; no other state survives between calls.
    /// </summary>
    public class MedicinaPrepagadaBll
    {

        #region variables
        /// <summary>
        /// Zero makes instanciaOBJCn use the parameterless data context; any other value is passed
        /// to the context constructor.
        /// </summary>
        int _cdgimnasio = 0;
        #endregion

        #region constructores
        public MedicinaPrepagadaBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public MedicinaPrepagadaBll()
        {
            _cdgimnasio = 0;
        }

        public System.Web.UI.WebControls.DropDownList llenarDDL(System.Web.UI.WebControls.DropDownList ddl, int cdgimnasio)
        {
            // The rows come from listadoMedicinaPrepagadaByGym, so the list is ordered by
            // description, with the code as value and the description as text.
            ddl.DataSource = listadoMedicinaPrepagadaByGym(cdgimnasio);
            ddl.DataValueField = "entmedprep_codigo";
            ddl.DataTextField = "entmedprep_descripcion";
            ddl.DataBind();
            // The placeholder is inserted after DataBind because binding replaces the list's
            // items; inserting it earlier would lose it. The same control instance is returned.
            ddl.Items.Insert(0, new System.Web.UI.WebControls.ListItem("SELECCIONE", "SELECCIONE"));
            return ddl;
        }
        #endregion

        #region Funcionalidades

        /// <summary>
        /// Both keys are needed because codes are numbered per gym (see getIdConsecutivo), so one
        /// code can exist in several gyms. Returns null when nothing matches.
        /// </summary>
        public gim_entMedicinaPrepa getMedicinaPrepa(int Codigo, int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var consulta = (from p in dc.gim_entMedicinaPrepa
                                where p.entmedprep_codigo == Codigo
                                   && p.cdgimnasio == cdgimnasio
                                select p).FirstOrDefault();

                return consulta;
            }
        }

        public List<gim_entMedicinaPrepa> listadoMedicinaPrepagadaByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var consulta = (from medicina in dc.gim_entMedicinaPrepa
                                where medicina.cdgimnasio == cdgimnasio
                                orderby medicina.entmedprep_descripcion
                                select medicina);
                // ToList runs the query while the context is still open; returning the bare query
                // would enumerate it only after the using block has disposed the context.
                return consulta.ToList();
            }
        }

        /// <summary>
        /// Same rows and order as listadoMedicinaPrepagadaByGym, reduced to id/value pairs inside
        /// the query itself.
        /// </summary>
        public List<eGenericEntity> getPrepaidHealth(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var consulta = (from ph in dc.gim_entMedicinaPrepa
                                where ph.cdgimnasio == cdgimnasio
                                orderby ph.entmedprep_descripcion
                                select new eGenericEntity
                                {
                                    id = ph.entmedprep_codigo,
                                    value = ph.entmedprep_descripcion
                                });

                return consulta.ToList();
            }
        }

        /// <summary>
        /// Same filter and order, with code and description turned into strings for the
        /// eListaMedicinaPrepagada shape.
        /// </summary>
        public List<eListaMedicinaPrepagada> listadoMedicinaPrepagadaByGymRest(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var consulta = (from medicina in dc.gim_entMedicinaPrepa
                                where medicina.cdgimnasio == cdgimnasio
                                orderby medicina.entmedprep_descripcion
                                select new eListaMedicinaPrepagada
                                {
                                    codigo = medicina.entmedprep_codigo.ToString(),
                                    nombre = medicina.entmedprep_descripcion.ToString()
                                });
                return consulta.ToList();
            }
        }

        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                // Distinct is applied to the projected description/value pairs, where Value is the
                // code as text.
                var consulta = (from maquinas in dc.gim_entMedicinaPrepa
                                where maquinas.cdgimnasio == cdgimnasio
                                orderby maquinas.entmedprep_descripcion
                                select new DropDownInfoEntityString
                                {
                                    Description = maquinas.entmedprep_descripcion,
                                    Value = maquinas.entmedprep_codigo.ToString()
                                }).Distinct();
                return consulta.ToList();
            }
        }

        /// <summary>
        /// Next code for a gym is the highest existing code plus one, or 1 when the gym has none;
        /// codes 1, 2 and 5 give 6. The whole gym list is loaded through
        /// listadoMedicinaPrepagadaByGym, in a context separate from the caller's.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio)
        {
            var lista = new List<gim_entMedicinaPrepa>();
            lista = listadoMedicinaPrepagadaByGym(cdgimnasio);
            int result = 1;
            if (lista != null && lista.Count > 0)
                result = lista.Max(p => p.entmedprep_codigo) + 1;
            return result;
        }

        #region Android Functions

        /// <summary>
        /// Key/value list for Android clients: the code as string key and the description as value,
        /// ordered by description.
        /// </summary>
        public List<EKeyValue> GetMPByGym(int idGym)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var query = (from mp in dc.gim_entMedicinaPrepa
                             where mp.cdgimnasio == idGym
                             orderby mp.entmedprep_descripcion
                             select new EKeyValue
                             {
                                 key = mp.entmedprep_codigo.ToString(),
                                 value = mp.entmedprep_descripcion
                             });
                return query.ToList();
            }
        }

        /// <summary>
        /// Gets all prepaid health entities of the gym as a DataTable
        /// </summary>
        /// <param name="cdgimnasio">current gym</param>
        /// <returns></returns>
        public DataTable getAllPrepaidHealthByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                // The rows are materialized with ToList while the context is open, then handed to
                // FuncionesGenerales.LINQToDataTable, whose table is returned.
                var query = (from ph in dc.gim_entMedicinaPrepa
                             where ph.cdgimnasio == cdgimnasio
                             orderby ph.entmedprep_descripcion
                             select ph).ToList();
                FuncionesGenerales fn = new FuncionesGenerales();
                DataTable dtMPrepaga = new DataTable();
                dtMPrepaga = fn.LINQToDataTable(query);
                return dtMPrepaga;
            }
        }

        #endregion

        /// <summary>
        /// The incoming code is replaced by the next gym-local code before the insert. The row is
        /// committed before the movement is built, so RegisterAfter holds the saved values
        /// including the new code, and RegisterBefore is empty.
        /// </summary>
        public void Insert(gim_entMedicinaPrepa medicinaPrepa)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                medicinaPrepa.entmedprep_codigo = getIdConsecutivo(medicinaPrepa.cdgimnasio);
                dc.gim_entMedicinaPrepa.InsertOnSubmit(medicinaPrepa);
                dc.SubmitChanges();
                /** Movements**/
                var movementsBll = new NorriVo.Core.BLL.MovementsBll(medicinaPrepa.cdgimnasio);
                // The session employee supplies the login for the movement. A null login becomes
                // empty, and then no movement row is written, although the insert has already been
                // committed.
                var infoUser = movementsBll.GetSessionEmployee();
                string loginModify = infoUser.IdentificacionUsuario ?? string.Empty;
                var entityConvert = new ConvertEntityToJSON<gim_entMedicinaPrepa>();
                var movement = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_entMedicinaPrepa",
                    TableNameShow = "Medicina prepagada",
                    TypeMovemnt = "I",
                    cdgimnasio = medicinaPrepa.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = entityConvert.GetJSONFromEntity(medicinaPrepa)
                };
                if (!String.IsNullOrEmpty(loginModify))
                {
                    movementsBll.Insert(movement);
                }
                /** End Movements**/
            }
        }

        /// <summary>
        /// Loads the stored row by code and gym and throws when it is missing. Only
        /// bool_modificado_replica, entmedprep_descripcion and entmedprep_modificado are copied
        /// from the argument; all other stored columns keep their values.
        /// </summary>
        public void Update(gim_entMedicinaPrepa medicinaprepa)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var medicinaPrepa = new gim_entMedicinaPrepa();
                medicinaPrepa = (from p in dc.gim_entMedicinaPrepa
                                 where p.entmedprep_codigo == medicinaprepa.entmedprep_codigo
                                    && p.cdgimnasio == medicinaprepa.cdgimnasio
                                 select p).FirstOrDefault();
                if (medicinaPrepa == null) throw new Exception("No se encontró la entidad de medicina prepagada a modificar.");
                /**Movements**/
                var movementsBll = new NorriVo.Core.BLL.MovementsBll(medicinaPrepa.cdgimnasio);
                var infoUser = movementsBll.GetSessionEmployee();
                string loginModify = infoUser.IdentificacionUsuario ?? string.Empty;
                var entityConvert = new ConvertEntityToJSON<gim_entMedicinaPrepa>();
                // RegisterBefore is serialized before any field changes, so it captures the stored
                // state; RegisterAfter is filled after SubmitChanges. The movement is written only
                // when the login is not empty.
                var movement = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_entMedicinaPrepa",
                    TableNameShow = "Medicina prepagada",
                    TypeMovemnt = "U",
                    cdgimnasio = medicinaPrepa.cdgimnasio,
                    RegisterBefore = entityConvert.GetJSONFromEntity(medicinaPrepa)
                };
                /**End Movements**/
                medicinaPrepa.bool_modificado_replica = medicinaprepa.bool_modificado_replica;
                medicinaPrepa.entmedprep_descripcion = medicinaprepa.entmedprep_descripcion;
                medicinaPrepa.entmedprep_modificado = medicinaprepa.entmedprep_modificado;
                dc.SubmitChanges();
                movement.RegisterAfter = entityConvert.GetJSONFromEntity(medicinaPrepa);
                if (!String.IsNullOrEmpty(loginModify))
                {
                    movementsBll.Insert(movement);
                }
            }
        }

        #endregion

        #region REPLICACION SINCRONIZACION


        #region Medicina Prepa
        /// <summary>
        /// Metodo que realiza la gestión de guardar las Medicinas Prepagandas provenientes del Gimnasio seleccionado
        /// </summary>
        /// <param name="listaMedPrepa">Lista con las Medicinas Prepagadas recibidas</param>
        /// <returns>Retorna una lista con los códigos de las medicinas prepagadas guardadas satisfactoriamente</returns>
        public List<int> mGuardarMedPrepa(List<gim_entMedicinaPrepa> listaMedPrepa)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                // Collects the codes of every row that was stored, whether it was updated or
                // inserted.
                var medicinasInsertadas = new List<int>();
                try
                {
                    var listaGuardar = new List<gim_entMedicinaPrepa>();

                    // Each received row is handled and submitted on its own. A row matching code
                    // and gym gets the new description, and both change flags are reset
                    // (entmedprep_modificado 0, bool_modificado_replica false). A row with no
                    // match is inserted with the code it arrived with.
                    foreach (gim_entMedicinaPrepa item in listaMedPrepa)
                    {
                        var Encontrada = dc.gim_entMedicinaPrepa.Where(medPrepa => medPrepa.entmedprep_codigo == item.entmedprep_codigo && medPrepa.cdgimnasio == item.cdgimnasio).FirstOrDefault();
                        if (Encontrada != null) //Se modifica
                        {
                            Encontrada.entmedprep_descripcion = item.entmedprep_descripcion;
                            Encontrada.entmedprep_modificado = 0;
                            Encontrada.bool_modificado_replica = false;
                            dc.SubmitChanges();
                            // Updated codes are reported as well, so the caller sees every row
                            // that was accepted, not only new ones.
                            medicinasInsertadas.Add(item.entmedprep_codigo);
                        }
                        else
                        {
                            listaGuardar.Add(item);
                            // listaGuardar holds exactly one item per pass. Clearing it after the
                            // submit keeps that item from being queued again for the next new row.
                            dc.gim_entMedicinaPrepa.InsertAllOnSubmit(listaGuardar);
                            dc.SubmitChanges();
                            listaGuardar.Clear();
                            medicinasInsertadas.Add(item.entmedprep_codigo);
                        }
                    }
                    return medicinasInsertadas;
                }
                catch (Exception)
                {
                    // On any exception the codes submitted so far are returned and the remaining
                    // rows are left out. Earlier rows stay stored because each one was committed
                    // separately.
                    return medicinasInsertadas;
                }
            }
        }

        #endregion

        #endregion

        #region Metodos genericos

        /// <summary>
        /// With gym code 0, which is what the parameterless constructor sets, the parameterless
        /// data context is used; otherwise the context constructor that takes the gym code is used.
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

        #endregion

    }

}
