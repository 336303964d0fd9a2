/*
 * Reads and writes per-gym configuration through LINQ to SQL. Each method opens its own
 * short-lived AbstractEntityDataContext, finds rows by cdgimnasio, changes the tracked entities
 * and calls SubmitChanges before the context is disposed. The app-configuration methods turn
 * base64 data-URL images into byte arrays, and the update records before and after JSON snapshots
 * as a movement. insertAndUpdateEAF syncs aptitude-evaluation headers with their detail rows one
 * row at a time, and the two-factor methods gate storing a login code on a configuration flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.Helpers;
using NorriVo.Core.Entidades;
using System.Data.Linq;
using System.Data.Sql;
using System.Data.SqlClient;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public partial class ConfiguracionBll
    {
        #region METODOS

        #region MODULO 360 ADN
        /// <summary>
        /// Copies only the two periodic medical-survey fields onto the gym's existing configuration
        /// row and returns true. If the gym has no row it returns false and writes nothing. It
        /// never creates a row.
        /// </summary>
        public bool savePeriodicityPoll(DAL.tblConfiguracion conf)
        {
            try
            {
                using (AbstractEntityDataContext db = this.instanciaOBJCn())
                {
                    var data = new DAL.tblConfiguracion();
                    // FirstOrDefault takes the first match, so if several rows share the gym code
                    // only that one is changed. The entity created on the line above is discarded.
                    data = db.tblConfiguracion.Where(configuracion => configuracion.cdgimnasio == conf.cdgimnasio).FirstOrDefault();
                    if (data == null) return false;
                    else
                    {
                        // Every other column of the row keeps its stored value. The context tracks
                        // the change to the loaded entity, so no attach step is needed.
                        data.bitSolicitudEncuestaMedicaPorPeriodos = conf.bitSolicitudEncuestaMedicaPorPeriodos;
                        data.intPeriodosEncuestaMedicaPorPeriodos = conf.intPeriodosEncuestaMedicaPorPeriodos;
                        // SubmitChanges must run inside the using block, because once the context
                        // is disposed the tracked change can no longer be saved.
                        db.SubmitChanges();
                        return true;
                    }                    
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows the original exception with its stack trace intact. The
                // same pattern recurs in the methods below.
                throw;
            }
        }
        #endregion

        #region API METHODS

        /// <summary>
        /// Returns the configuration row for a positive gym code, or null if that gym has none. For
        /// zero or a negative code it returns a new, unsaved, default-valued entity, so callers can
        /// get null or a blank object depending on the input.
        /// </summary>
        public DAL.tblConfiguracion GetConfigurationApi(int cdGimnasio)
        {
            try
            {
                using (AbstractEntityDataContext db = this.instanciaOBJCn())
                {
                    var config = new DAL.tblConfiguracion();
                    if (cdGimnasio > 0)
                    {
                        // The row is returned after the context is disposed. That works because
                        // FirstOrDefault has already loaded it from the database.
                        config = db.tblConfiguracion.Where(configuracion => configuracion.cdgimnasio == cdGimnasio).FirstOrDefault();
                        return config;
                    }
                    else
                        return config;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Builds a new AppConfiguration for cdgimnasio from conf, decoding both optional images to
        /// bytes, passes it to InsertApp and returns true. It returns true unless something throws.
        /// </summary>
        public bool insertAppConfiguration(eAppConfigurations conf, int cdgimnasio)
        {
            try
            {
                using (AbstractEntityDataContext db = this.instanciaOBJCn())
                {
                    var data = new DAL.AppConfiguration();
                    byte[] img = null;
                    // A null or empty image string skips decoding, and the column is stored as
                    // null.
                    if (conf.imgToReplaceObjectives != null && conf.imgToReplaceObjectives != string.Empty)
                    {
                        // Strips only the jpeg, png and jpg data-URL prefixes. For example,
                        // "data:image/png;base64,AAAA" becomes "AAAA", which decodes to 3 bytes.
                        // Any other prefix is left in place, so Convert.FromBase64String throws a
                        // FormatException. Note that conf's own property is overwritten with the
                        // stripped text.
                        conf.imgToReplaceObjectives = conf.imgToReplaceObjectives
                                .Replace("data:image/jpeg;base64,", "")
                                .Replace("data:image/png;base64,", "")
                                .Replace("data:image/jpg;base64,", "");
                        // Convert.FromBase64String also throws on whitespace-broken or wrongly
                        // padded input, and the catch below rethrows that exception to the caller.
                        img = Convert.FromBase64String(conf.imgToReplaceObjectives).ToArray();
                    }
                    byte[] img2 = null;
                    if (conf.imgAliancesCard != null && conf.imgAliancesCard != string.Empty)
                    {
                        conf.imgAliancesCard = conf.imgAliancesCard
                                .Replace("data:image/jpeg;base64,", "")
                                .Replace("data:image/png;base64,", "")
                                .Replace("data:image/jpg;base64,", "");
                        img2 = Convert.FromBase64String(conf.imgAliancesCard).ToArray();
                    }
                    // The same field-by-field mapping appears in updateAppConfiguration. A new
                    // column must be added to both methods or it will only be set by one of them.
                    data.hideObjectives = conf.hideObjectives;
                    data.imgToReplaceObjectives = img;
                    data.imgAliancesCard = img2;
                    data.showModuleTrainer = conf.showModuleTrainer;
                    data.textModuleTrainer = conf.textModuleTrainer;
                    data.showModuleHealth = conf.showModuleHealth;
                    data.textModuleHealth = conf.textModuleHealth;
                    data.showModuleClasses = conf.showModuleClasses;
                    data.textModuleClasses = conf.textModuleClasses;
                    data.showModuleAliances = conf.showModuleAliances;
                    data.textModuleAliances = conf.textModuleAliances;
                    data.showModuleAcademy = conf.showModuleAcademy;
                    data.textModuleAcademy = conf.textModuleAcademy;
                    data.bitRedirectAutoregisterWithoutAcademiaVirtual = conf.bitRedirectAutoregisterWithoutAcademiaVirtual;
                    // The gym code comes from the parameter, not from conf.
                    data.cdgimnasio = cdgimnasio;
                    this.InsertApp(data);
                    return true;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the gym's AppConfiguration, overwrites its fields from conf and saves. It also
        /// records an audit movement holding JSON snapshots of the row before and after the change.
        /// </summary>
        public bool updateAppConfiguration(eAppConfigurations conf, int cdgimnasio, string user)
        {
            try
            {
                using (AbstractEntityDataContext db = this.instanciaOBJCn())
                {
                    var data = new AppConfiguration();
                    data = db.AppConfiguration.Where(configuracion => configuracion.cdgimnasio == cdgimnasio).FirstOrDefault();
                    // The movement is written through a MovementsBll bound to the loaded row's gym
                    // code.
                    MovementsBll movBll = new MovementsBll(data.cdgimnasio);
                    ConvertEntityToJSON<AppConfiguration> jsonConvert = new ConvertEntityToJSON<AppConfiguration>();
                    // RegisterBefore is serialized here, before any field is assigned. data is the
                    // same tracked object that is changed below, so taking the snapshot later
                    // would make the before and after values identical. Date uses server local
                    // time.
                    var movement = new MovementsTables()
                    {
                        Date = DateTime.Now,
                        LoginModify = user,
                        TableName = "AppConfiguration",
                        TableNameShow = "Configuración general",
                        TypeMovemnt = "U",
                        cdgimnasio = data.cdgimnasio,
                        RegisterBefore = jsonConvert.GetJSONFromEntity(data)
                    };
                    if (data != null)
                    {
                        // As on insert, a null or empty image string produces null. Sending no
                        // image on update therefore clears any image already stored.
                        byte[] img = null;
                        if (conf.imgToReplaceObjectives != null && conf.imgToReplaceObjectives != string.Empty)
                        {
                            conf.imgToReplaceObjectives = conf.imgToReplaceObjectives
                                    .Replace("data:image/jpeg;base64,", "")
                                    .Replace("data:image/png;base64,", "")
                                    .Replace("data:image/jpg;base64,", "");
                            img = Convert.FromBase64String(conf.imgToReplaceObjectives).ToArray();
                        }
                        byte[] img2 = null;
                        if (conf.imgAliancesCard != null && conf.imgAliancesCard != string.Empty)
                        {
                            conf.imgAliancesCard = conf.imgAliancesCard
                                    .Replace("data:image/jpeg;base64,", "")
                                    .Replace("data:image/png;base64,", "")
                                    .Replace("data:image/jpg;base64,", "");
                            img2 = Convert.FromBase64String(conf.imgAliancesCard).ToArray();
                        }
                        data.hideObjectives = conf.hideObjectives;
                        data.imgToReplaceObjectives = img;
                        data.imgAliancesCard = img2;
                        data.showModuleTrainer = conf.showModuleTrainer;
                        data.textModuleTrainer = conf.textModuleTrainer;
                        data.showModuleHealth = conf.showModuleHealth;
                        data.textModuleHealth = conf.textModuleHealth;
                        data.showModuleClasses = conf.showModuleClasses;
                        data.textModuleClasses = conf.textModuleClasses;
                        data.showModuleAliances = conf.showModuleAliances;
                        data.textModuleAliances = conf.textModuleAliances;
                        data.showModuleAcademy = conf.showModuleAcademy;
                        data.textModuleAcademy = conf.textModuleAcademy;
                        data.bitRedirectAutoregisterWithoutAcademiaVirtual = conf.bitRedirectAutoregisterWithoutAcademiaVirtual;
                        // The after snapshot is taken only once the save has succeeded. If
                        // SubmitChanges throws, no movement is written.
                        db.SubmitChanges();
                        movement.RegisterAfter = jsonConvert.GetJSONFromEntity(data);
                        // With a null or empty user the configuration is still saved and true is
                        // still returned, but no audit movement is inserted.
                        if (!string.IsNullOrEmpty(user))
                            movBll.Insert(movement);
                    }
                    else
                        throw new Exception("No se encontró configuración para el gimnasio");
                    return true;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Método para obtener la lista de periodos de prorrateo activos por gimnasio
        /// </summary>
        /// <param name="gymId"></param>
        /// <returns></returns>
        public List<tblConfiguracion_Periodos_Prorrateo_Enc> GetPeriodos(int gymId)
        {
            try
            {
                using (AbstractEntityDataContext db = this.instanciaOBJCn())
                {
                    var lstPeriodos = new List<tblConfiguracion_Periodos_Prorrateo_Enc>();
                    // For a gym code of zero or less it returns an empty list without querying.
                    // Otherwise it returns only periods whose bitEstadoProrrateo is true.
                    if (gymId > 0)
                    {
                        // ToList runs the query while the context is still open. A deferred query
                        // enumerated after the using block would hit a disposed DataContext.
                        lstPeriodos = db.tblConfiguracion_Periodos_Prorrateo_Enc
                          .Where(tblConfiguracion_Periodos_Prorrateo => tblConfiguracion_Periodos_Prorrateo.cdgimnasio == gymId && 
                          tblConfiguracion_Periodos_Prorrateo.bitEstadoProrrateo == true).ToList();
                        return lstPeriodos;
                    }
                    else
                        return lstPeriodos;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Metodo para validar si los afiliados se guardan sin ceros a la izquierda
        /// </summary>
        /// <returns>
        /// true si la configuracion lo indica
        /// </returns>
        public Boolean ValidarCerosIzquierda(int cdgimnasio)
        {
            // Reads the gym's configuration through a separate ConfiguracionBll created for
            // cdgimnasio, not through this instance.
            ConfiguracionBll configBLL = new ConfiguracionBll(cdgimnasio);
            tblConfiguracion configEnt = new tblConfiguracion();
            configEnt = configBLL.ParametrosConfigObj(cdgimnasio);
            if (configEnt != null)
            {
                // A missing row and a null flag both give false. Otherwise the flag's text form is
                // parsed, so only a value whose text is "True" (in any letter case) gives true.
                if (configEnt.chkSaveAdiliadoSinCerosIzquierda == null)
                    return false;
                else
                    return Convert.ToBoolean(configEnt.chkSaveAdiliadoSinCerosIzquierda.ToString());
            }
            else
                return false;
        }
        /// <summary>
        /// Método para listar los rangos de edades 
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public List<tblRangoEdades> listaRangoEdadActivo( int cdgimnasio)
        {
            try
            {
                
                // Returns the gym's active age ranges (bitEstado true) as a list that is fully
                // loaded before the context closes. A gym code of zero or less gives an empty
                // list.
                using (AbstractEntityDataContext db = this.instanciaOBJCn())
                {
                    var lstTipoanexo = new List<tblRangoEdades>();
                    if (cdgimnasio > 0)
                    {
                        lstTipoanexo = db.tblRangoEdades.Where(rangoEdad => rangoEdad.cdgimnasio == cdgimnasio && rangoEdad.bitEstado == true).ToList();
                        return lstTipoanexo;
                    }
                    else
                        return lstTipoanexo;
                }
                
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// Método para listar los resultados de evaluación 
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public List<tblResultadoEvaluacion> listaResultadoEvaluacion(int cdgimnasio)
        {
            try
            {
                using (AbstractEntityDataContext db = this.instanciaOBJCn())
                {
                    var lstTipoanexo = new List<tblResultadoEvaluacion>();
                    // Same rule as the age ranges: a non-positive gym code gives an empty list
                    // with no query, and a positive one gives only results whose bitEstado is
                    // true.
                    if (cdgimnasio > 0)
                    {
                        lstTipoanexo = db.tblResultadoEvaluacion.Where(evaluacion => evaluacion.cdgimnasio == cdgimnasio && evaluacion.bitEstado == true).ToList();
                        return lstTipoanexo;
                    }
                    else
                        return lstTipoanexo;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Método para listar el encabezado evaluacion de actividad fisica
        /// </summary>
        /// <param name="idEmpresa"></param>
        /// <returns></returns>
        public List<DAL.tblConfiguracionAptitud_Enc> obtenerEncabezadoEvaluacion(int idEmpresa)
        {
            try
            {
                // Unlike the list methods above, this has no positive-id guard and no bitEstado
                // filter. Inactive headers are returned as well.
                List<DAL.tblConfiguracionAptitud_Enc> listEnc = new List<tblConfiguracionAptitud_Enc>();
                using (AbstractEntityDataContext db = this.instanciaOBJCn())
                {
                    // Returns the header rows of idEmpresa.
                    listEnc = db.tblConfiguracionAptitud_Enc.Where(x => x.cdgimnasio == idEmpresa).ToList();
                }
                // The list is loaded inside the using block, so returning it after the context is
                // disposed is fine.
                return listEnc;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public List<DAL.tblConfiguracionAptitud_Det> obtenerDetalleEvaluacion(int idEmpresa)
        {
            try
            {
                // Returns every detail row of the gym across all headers. Callers group them by
                // idAptitud if they need them per header.
                List<DAL.tblConfiguracionAptitud_Det> listDet = new List<tblConfiguracionAptitud_Det>();
                using (AbstractEntityDataContext db = this.instanciaOBJCn())
                {
                    // Returns the detail rows of idEmpresa.
                    listDet = db.tblConfiguracionAptitud_Det.Where(x => x.cdgimnasio == idEmpresa).ToList();
                }
                // As with the headers, the list is fully loaded before the context is disposed.
                return listDet;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Syncs the client's list of aptitude headers, each carrying its details, into the tables.
        /// A header with id 0 is inserted; any other id updates the header of that id. Each detail
        /// is then updated, inserted or deleted according to its id and bitBorrar. Every row is
        /// saved with its own context and SubmitChanges, so a failure partway leaves the earlier
        /// rows committed.
        /// </summary>
        public void insertAndUpdateEAF(List<eTblConfiguracion_EvaluacionAF> data, int idEmpresa)
        {
            try
            {
                List<DAL.tblConfiguracionAptitud_Enc> listEnc = new List<tblConfiguracionAptitud_Enc>();
                if (data != null)
                {
                    // A null list does nothing. Headers are handled in list order.
                    foreach (eTblConfiguracion_EvaluacionAF cabecera in data)
                    {
                        // Headers whose name is exactly "Nuevo" are skipped entirely, details
                        // included.
                        if (cabecera.nombre != "Nuevo")
                        {
                            //actualizar datos
                            if (cabecera.id != 0)
                            {
                                // Existing header: it is updated in its own context first, then
                                // each detail is handled in a fresh context.
                                DAL.tblConfiguracionAptitud_Enc dataEncabezado = new DAL.tblConfiguracionAptitud_Enc();
                                using (AbstractEntityDataContext db = this.instanciaOBJCn())
                                {
                                    // The header is looked up by id alone. idEmpresa is not part
                                    // of the filter.
                                    dataEncabezado = db.tblConfiguracionAptitud_Enc.Where(x => x.id == cabecera.id).FirstOrDefault();
                                    dataEncabezado.nombre = cabecera.nombre;
                                    dataEncabezado.bitEstado = cabecera.bitEstado;
                                    // idModuloMedico is reset to 0 on every save, whatever the
                                    // stored value was.
                                    dataEncabezado.idModuloMedico = 0;
                                    db.SubmitChanges();
                                }
                                //recorremos todo el list de detalles para insertar,actualizar y/o borrar
                                foreach (eTblConfiguracionEvaluacionAF_Det detalle in cabecera.lstDetalles)
                                {
                                    //si el id del detalle es diferente de cero entonces necesito actualizar su data
                                    if (detalle.id != 0 && detalle.bitBorrar == false)
                                    {
                                        // Update branch: the detail must belong to this header,
                                        // because it is matched on both its id and idAptitud. Its
                                        // idAptitud and cdgimnasio are left unchanged.
                                        using (AbstractEntityDataContext db = this.instanciaOBJCn())
                                        {
                                        
                                            DAL.tblConfiguracionAptitud_Det dataDetalle = new DAL.tblConfiguracionAptitud_Det();
                                            dataDetalle = db.tblConfiguracionAptitud_Det.Where(x => x.id == detalle.id && x.idAptitud == cabecera.id).FirstOrDefault();
                                            dataDetalle.idRangoEdad = detalle.idRangoEdad;
                                            dataDetalle.nombreRango = detalle.nombreRango;
                                            dataDetalle.repeticiones = detalle.repeticiones;
                                            dataDetalle.idResultado = detalle.idResultado;
                                            dataDetalle.nombreResultado = detalle.nombreResultado;
                                            db.SubmitChanges();
                                        }
                                    }
                                    else if (detalle.id == 0 && detalle.bitBorrar == false)
                                    {
                                        //si el id es cero, entonces necesito hacer un insert
                                        using (AbstractEntityDataContext db = this.instanciaOBJCn())
                                        {
                                            DAL.tblConfiguracionAptitud_Det dataDetalle = new DAL.tblConfiguracionAptitud_Det();
                                            // New details go in with id 0 and idAptitud set to the
                                            // header's id. The detail's gym code is idEmpresa.
                                            dataDetalle.id = 0;
                                            dataDetalle.idAptitud = cabecera.id;
                                            dataDetalle.cdgimnasio = idEmpresa;
                                            dataDetalle.idRangoEdad = detalle.idRangoEdad;
                                            dataDetalle.nombreRango = detalle.nombreRango;
                                            dataDetalle.repeticiones = detalle.repeticiones;
                                            dataDetalle.idResultado = detalle.idResultado;
                                            dataDetalle.nombreResultado = detalle.nombreResultado;
                                            db.tblConfiguracionAptitud_Det.InsertOnSubmit(dataDetalle);
                                            db.SubmitChanges();
                                        }
                                    }
                                    else if (detalle.bitBorrar == true)
                                    {
                                        //elimnamos el detalle
                                        using (AbstractEntityDataContext db = this.instanciaOBJCn())
                                        {
                                            DAL.tblConfiguracionAptitud_Det dataDetalle = new DAL.tblConfiguracionAptitud_Det();
                                            // A flagged detail with id 0 is never in the table, so
                                            // this returns null and nothing is deleted.
                                            dataDetalle = db.tblConfiguracionAptitud_Det.Where(x => x.id == detalle.id && x.idAptitud == cabecera.id).FirstOrDefault();
                                            if (dataDetalle != null)
                                            {
                                                db.tblConfiguracionAptitud_Det.DeleteOnSubmit(dataDetalle);
                                                db.SubmitChanges();
                                            }
                                        }
                                    }
                                }
                                // Resets the local variable. No further use of it follows in this
                                // iteration.
                                dataEncabezado = new DAL.tblConfiguracionAptitud_Enc();
                            }
                            //se debe insertar data
                            else if (cabecera.id == 0)
                            {
                                // New header: it is inserted and submitted before its details, so
                                // that the id read back from dataNewEncabezado after SubmitChanges
                                // is used as idAptitud for those details.
                                DAL.tblConfiguracionAptitud_Enc dataNewEncabezado = new DAL.tblConfiguracionAptitud_Enc();
                                using (AbstractEntityDataContext db = this.instanciaOBJCn())
                                {
                                    dataNewEncabezado.nombre = cabecera.nombre;
                                    dataNewEncabezado.bitEstado = cabecera.bitEstado;
                                    dataNewEncabezado.idModuloMedico = 0;
                                    // New headers take idEmpresa as their gym code and, like
                                    // updated ones, idModuloMedico 0.
                                    dataNewEncabezado.cdgimnasio = idEmpresa;
                                    db.tblConfiguracionAptitud_Enc.InsertOnSubmit(dataNewEncabezado);
                                    db.SubmitChanges();
                                }

                                foreach (eTblConfiguracionEvaluacionAF_Det detalle in cabecera.lstDetalles)
                                {
                                    //si el id del detalle es diferente de cero entonces necesito actualizar su data
                                    if (detalle.id != 0 && detalle.bitBorrar == false)
                                    {
                                        using (AbstractEntityDataContext db = this.instanciaOBJCn())
                                        {
                                            DAL.tblConfiguracionAptitud_Det dataDetalle = new DAL.tblConfiguracionAptitud_Det();
                                            // The lookup requires the detail to already point at
                                            // the header inserted just above.
                                            dataDetalle = db.tblConfiguracionAptitud_Det.Where(x => x.id == detalle.id && x.idAptitud == dataNewEncabezado.id).FirstOrDefault();
                                            dataDetalle.idRangoEdad = detalle.idRangoEdad;
                                            dataDetalle.nombreRango = detalle.nombreRango;
                                            dataDetalle.repeticiones = detalle.repeticiones;
                                            dataDetalle.idResultado = detalle.idResultado;
                                            dataDetalle.nombreResultado = detalle.nombreResultado;
                                            db.SubmitChanges();
                                        }
                                    }
                                    else if (detalle.id == 0 && detalle.bitBorrar == false)
                                    {
                                        //si el id es cero, entonces necesito hacer un insert
                                        using (AbstractEntityDataContext db = this.instanciaOBJCn())
                                        {
                                            DAL.tblConfiguracionAptitud_Det dataDetalle = new DAL.tblConfiguracionAptitud_Det();
                                            dataDetalle.id = 0;
                                            // Links the detail to the header inserted in this
                                            // iteration, using its id as read after that header's
                                            // SubmitChanges.
                                            dataDetalle.idAptitud = dataNewEncabezado.id;
                                            dataDetalle.cdgimnasio = idEmpresa;
                                            dataDetalle.idRangoEdad = detalle.idRangoEdad;
                                            dataDetalle.nombreRango = detalle.nombreRango;
                                            dataDetalle.repeticiones = detalle.repeticiones;
                                            dataDetalle.idResultado = detalle.idResultado;
                                            dataDetalle.nombreResultado = detalle.nombreResultado;
                                            db.tblConfiguracionAptitud_Det.InsertOnSubmit(dataDetalle);
                                            db.SubmitChanges();
                                        }

                                    }
                                    else if (detalle.bitBorrar == true)
                                    {
                                        //elimnamos el detalle

                                        using (AbstractEntityDataContext db = this.instanciaOBJCn())
                                        {
                                            DAL.tblConfiguracionAptitud_Det dataDetalle = new DAL.tblConfiguracionAptitud_Det();
                                            // Deleting matches both detail id and new header id. A
                                            // flagged detail with id 0 finds no row, and nothing
                                            // is deleted.
                                            dataDetalle = db.tblConfiguracionAptitud_Det.Where(x => x.id == detalle.id && x.idAptitud == dataNewEncabezado.id).FirstOrDefault();
                                            if (dataDetalle != null)
                                            {
                                                db.tblConfiguracionAptitud_Det.DeleteOnSubmit(dataDetalle);
                                                db.SubmitChanges();
                                            }
                                        }
                                    }
                                }
                                // Resets the local variable at the end of the iteration. Nothing
                                // reads it afterward.
                                dataNewEncabezado = new DAL.tblConfiguracionAptitud_Enc();
                            }
                        }
                    }

                }
            }
            catch (Exception e)
            {
                // Callers receive a plain Exception carrying only the message text; the original
                // exception type and its stack trace do not reach them.
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Static, so no instance gym code is involved. It returns every row of the signing-access
        /// table that the context built for cdgimnasio exposes, with no cdgimnasio filter of its
        /// own.
        /// </summary>
        public static List<DAL.tblConfiguracion_FirmaContratosAcceso> datosAcceso(int cdgimnasio)
        {
            using(AbstractEntityDataContext banco=new AbstractEntityDataContext(cdgimnasio))
            {
                return banco.tblConfiguracion_FirmaContratosAcceso.ToList();
            }
        }

        /// <summary>
        /// Upserts each access row keyed on contract type: it inserts if that type has no row, and
        /// otherwise updates bitEstado. Every row saved is stamped with idEmpresa. A null list does
        /// nothing.
        /// </summary>
        public void insertarActualizarDatosAcceso(List<DAL.tblConfiguracion_FirmaContratosAcceso> datos, int idEmpresa)
        {
            if(datos!=null)
            {
                foreach (DAL.tblConfiguracion_FirmaContratosAcceso item in datos)
                {
                    DAL.tblConfiguracion_FirmaContratosAcceso it = new DAL.tblConfiguracion_FirmaContratosAcceso();
                    // This context is built with no gym code, unlike datosAcceso, which passes
                    // one.
                    using (AbstractEntityDataContext dbm = new AbstractEntityDataContext())
                    {
                        // Matching is by intFkIdTipoContrato only. If the incoming list holds two
                        // items with the same type, the first is inserted and the second then
                        // updates that same row.
                        it = dbm.tblConfiguracion_FirmaContratosAcceso.Where(x => x.intFkIdTipoContrato == item.intFkIdTipoContrato).FirstOrDefault();
                        if (it == null)
                        {
                            item.cdgimnasio = idEmpresa;
                            // The caller's own object is inserted, so after this call it is
                            // attached to a context that has already been disposed.
                            dbm.tblConfiguracion_FirmaContratosAcceso.InsertOnSubmit(item);
                            dbm.SubmitChanges();
                        }
                        else
                        {
                            // Only bitEstado and the gym code are copied onto the existing row.
                            // All other incoming fields are ignored.
                            it.bitEstado = item.bitEstado;
                            it.cdgimnasio = idEmpresa;
                            dbm.SubmitChanges();
                        }   
                    }
                }
            }
        }


        /// <summary>
        /// Reports whether two-factor authentication is on for this instance's _cdgimnasio. A
        /// missing configuration row or a null flag both count as off.
        /// </summary>
        public bool dobleFactorAutenticacionActivo()
        {
            tblConfiguracion config = new tblConfiguracion();
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(_cdgimnasio))
            {
                // The context is created for _cdgimnasio and the query also filters on it. The
                // first matching row decides the result.
                config = db.tblConfiguracion.Where(x=>x.cdgimnasio==_cdgimnasio).FirstOrDefault();
                if(config!=null)
                {
                    if(config.bitDobleFactorAutenticacion != null)
                    {
                        // Reached only when the flag is non-null, so the converted value is the
                        // stored one.
                        return Convert.ToBoolean(config.bitDobleFactorAutenticacion);
                    }
                    else
                    {
                        return false;
                    }
                      
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Stores a two-factor code on the user whose document matches, valid for five minutes from
        /// now (server local time). Nothing is stored when two-factor is off for _cdgimnasio, when
        /// it has no configuration row or when no user has that document; the caller is not told which case
        /// happened.
        /// </summary>
        public void prepararCodigo(string codigo, string documento)
        {
            gim_usuarios usuario=new gim_usuarios();
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(_cdgimnasio))
            {
                // The flag check opens a second context of its own, separate from db. The user
                // lookup below runs only when that check returns true.
                if(dobleFactorAutenticacionActivo())
                {
                    // Matching is on document only, taking the first user found in this gym's
                    // context. If several users share a document, only one receives the code.
                    usuario = db.gim_usuarios.Where(x => x.usu_documento == documento).FirstOrDefault();
                    if(usuario!=null)
                    {
                        DateTime tiempolimite = DateTime.Now.AddMinutes(5);
                        usuario.codigoDobleFactor = codigo;
                        usuario.fechaCodigoDobleFactorValidoHasta = tiempolimite;
                        // Overwrites any earlier code and expiry on that user, so only the latest
                        // code is stored.
                        db.SubmitChanges();
                    }
                }
            }
        }


        #endregion
    }
}
