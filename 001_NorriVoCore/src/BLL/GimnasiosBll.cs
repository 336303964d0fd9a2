/*
 * Reads, inserts and updates gim_gimnasio rows through a data context that supports LINQ queries
 * and SubmitChanges, and runs one stored procedure through DataSql. Every context-based method
 * opens its own context through instanciaOBJCn and disposes it when its using block ends, so no
 * context or change tracking carries over between calls. The only state kept between calls is the
 * gym code given at construction, which decides how each context is created. Query methods that
 * return DataTables hand LINQ results to FuncionesGenerales.LINQToDataTable and give the table a
 * fixed name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
 
namespace NorriVo.Core.BLL
{
    public class GimnasiosBll
    {
        /// <summary>
        /// Gym code fixed at construction; 0 (the default and the parameterless constructor's
        /// value) selects the parameterless context constructor, and any other value is passed on
        /// to the context.
        /// </summary>
        private int _cdgimnasio = 0;
        public GimnasiosBll()
        {
            this._cdgimnasio = 0;
        }

        public GimnasiosBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Builds a new context on each call, choosing the constructor from _cdgimnasio; callers
        /// own the returned context and dispose it with using.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (this._cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(this._cdgimnasio);
            }
        }

        /// <summary>
        /// Returns true when at least one row has the given code and false when none does. All
        /// matching rows are loaded into a list before being counted.
        /// </summary>
        public bool validarRegistroUnico(Int32 cdgimnasio) {
            using (AbstractEntityDataContext _dtaAllenor = this.instanciaOBJCn()) {
                List<gim_gimnasio> _Lista_gimnasios = _dtaAllenor.gim_gimnasio.Where(AUX => AUX.cdgimnasio == cdgimnasio).ToList();
                if (_Lista_gimnasios.Count() == 0) {
                    return false;
                } else {
                    return true;
                }
            }
        }

        /// <summary>
        /// Selects every column of every gym row. Because AsEnumerable keeps the query deferred,
        /// the rows are only fetched when LINQToDataTable enumerates them, which is why the
        /// conversion has to happen before the using block disposes the context.
        /// </summary>
        public DataTable consularGimnasios()
        {
            using (AbstractEntityDataContext _dtaAllenor = instanciaOBJCn())
            {
                var Consulta = _dtaAllenor.gim_gimnasio.Select(G => G).AsEnumerable();
                DataTable dt = new DataTable();

                FuncionesGenerales _funcionesGenerales = new FuncionesGenerales();
                // Replaces the empty table created just above; the table named here is the one
                // returned.
                dt = _funcionesGenerales.LINQToDataTable(Consulta);
                dt.TableName = "tblGimnasios";

                return dt;
            }
        }

        /// <summary>
        /// Projects a fixed set of columns for one gym code into a table named "gim_gimnasios",
        /// which is a different name from the one consularGimnasios uses. Four values get defaults
        /// when null: paymentGatewayID becomes 0, bitModuleTrainingHealth becomes false, and the
        /// three URL/page strings become "". Every other column is copied as stored, nulls
        /// included. With no match, the table has no rows. bitRequiredSurvey is not among the
        /// columns.
        /// </summary>
        public DataTable consultarGimnasioDatos(Int32 cdgimnasio)
        {
            using (AbstractEntityDataContext _dtaAllenor = instanciaOBJCn())
            {
                var Consulta = _dtaAllenor.gim_gimnasio.Where(Gim => Gim.cdgimnasio == cdgimnasio)
                                                       .Select(Gim => new { 
                                                                            Gim.gim_nit,
                                                                            Gim.gim_nombre_gimnasio,
                                                                            Gim.gim_razon_social ,
                                                                            Gim.gim_direccion,
                                                                            Gim.gim_telefono,
                                                                            Gim.gim_mail,
                                                                            Gim.gim_web,
                                                                            Gim.estado,
                                                                            Gim.cdgimnasio,
                                                                            Gim.IdMelleTia,
                                                                            Gim.IdRolEmpleado,
                                                                            Gim.megas,
                                                                            Gim.bitLMoCom,
                                                                            Gim.bitReservasinTiq, 
                                                                            Gim.gim_bitcancelarecurrenciainmediata,
                                                                            Gim.gim_diascancelarecurrencia,
                                                                            Gim.url_imagen,
                                                                            Gim.gim_idclientealfanumerico,
                                                                            Gim.gim_ConservaIgualFechaInicio,
                                                                            Gim.gim_MostrarBtnCancelarDebitoAtomatico,
                                                                            Gim.gim_bitPermitirReservaConVencidaSinAsistir,
                                                                            paymentGatewayID = Gim.paymentGatewayID == null ? 0 : Gim.paymentGatewayID,
                                                                            Gim.gim_objetivosRegistro,
                                                                            Gim.gim_bitPermitirComprasEnLineaClientesExistentes,
                                                                            bitModuleTrainingHealth = Gim.bitModuleTrainingHealth == null ? false : Gim.bitModuleTrainingHealth,
                                                                            gim_urlRegistro = Gim.gim_urlRegistro == null ? "" : Gim.gim_urlRegistro.ToString(),
                                                                            gim_PEL_PaginaRespuestaPago = Gim.gim_PEL_PaginaRespuestaPago == null ? "" : Gim.gim_PEL_PaginaRespuestaPago,
                                                                            gim_PaginaRedirectInicio = Gim.gim_PaginaRedirectInicio == null ? "" : Gim.gim_PaginaRedirectInicio
                                                                        }
                                                              );
                // The projection is still an unexecuted query at this point, so it must be turned
                // into a table while the context is open.
                DataTable dt = new DataTable();
                FuncionesGenerales _funcionesGenerales = new FuncionesGenerales();
                dt = _funcionesGenerales.LINQToDataTable(Consulta);
                dt.TableName = "gim_gimnasios";
                return dt;
            }
        }

        /// <summary>
        /// Returns the first row with this code, or null when there is none. The entity is handed
        /// back after its context has been disposed.
        /// </summary>
        public gim_gimnasio consultarGimnasioId(int cdgimnasio)
        {
            using (AbstractEntityDataContext _dtaAllenor = this.instanciaOBJCn())
            {
                var _Objgim_gimnasio = _dtaAllenor.gim_gimnasio.FirstOrDefault(x => x.cdgimnasio == cdgimnasio);
                return _Objgim_gimnasio;
            }
        }

        /// <summary>
        /// Throws when the gym code matches no row. A null bitRequiredSurvey counts as false. For
        /// example, stored null gives false, stored true gives true, and stored false gives false.
        /// </summary>
        public bool GetConfigurationRequiredSurvey(int gymId)
        { 
            // This instance is discarded right away, because the next line replaces it with the
            // lookup result.
            gim_gimnasio objGym = new gim_gimnasio();
            objGym = consultarGimnasioId(gymId);
            if (objGym == null) { 
                throw new Exception("El gimnasio desde el que está ingresando no existe en allenor.");
            }

            return (objGym.bitRequiredSurvey != null ? Convert.ToBoolean(objGym.bitRequiredSurvey) : false);
        }

        public string GetNameGimnasio(int gymId)
        {
            using (AbstractEntityDataContext _dtaAllenor = instanciaOBJCn())
            {
                var gim = new gim_gimnasio();
                // Matches on IdMelleTia, not cdgimnasio, so callers must pass that id; a gym with
                // no match returns null rather than throwing.
                gim = _dtaAllenor.gim_gimnasio.FirstOrDefault(p => p.IdMelleTia == gymId);
                if (gim != null)
                {
                    return gim.gim_nombre_gimnasio;
                }
                else { 
                    return null;
                }
            }
        }

        /// <summary>
        /// Loads every row of the active-screens table and the active-options table into lists.
        /// ToList runs the queries before the context is disposed, and both lists are returned
        /// together in one ePantallasOpciones.
        /// </summary>
        public ePantallasOpciones getPantallasAndOpcionesApp(Int32 gymID)
        {
            using (AbstractEntityDataContext _dtaAllenor = instanciaOBJCn())
            {
                var _listaPantallas  = _dtaAllenor.tbl_Pantallas_APP_Activas.Select(pantalla => pantalla).ToList();
                var _listaopciones = _dtaAllenor.tbl_Opciones_APP_Activas.Select(opcion => opcion).ToList();
                ePantallasOpciones _pantallayOpciones = new ePantallasOpciones();
                _pantallayOpciones.pantallas = _listaPantallas;
                _pantallayOpciones.opciones  = _listaopciones;
                return _pantallayOpciones;
            }
        }

        /// <summary>
        /// Queues the entity for insertion and submits it right away. The method has no catch, so a
        /// failed submit surfaces as an exception and the method never returns false.
        /// </summary>
        public bool insertar(gim_gimnasio gimnasio)
        {
            using (AbstractEntityDataContext _dtaAllenor = this.instanciaOBJCn())
            {
                _dtaAllenor.gim_gimnasio.InsertOnSubmit(gimnasio);
                _dtaAllenor.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Looks up the stored row by the cdgimnasio argument and throws if it is missing. It then
        /// copies the listed fields from the given object onto that tracked row. Columns not
        /// listed, such as bitRequiredSurvey and gim_modificado, keep their stored values. The
        /// cdgimnasio inside the argument object is ignored.
        /// </summary>
        public bool actualizar(gim_gimnasio gimnasio, int cdgimnasio)
        {
            using (AbstractEntityDataContext _dtaAllenor = instanciaOBJCn())
            {
                gim_gimnasio _Objgim_gimnasio = new gim_gimnasio();
                _Objgim_gimnasio = _dtaAllenor.gim_gimnasio.FirstOrDefault(x => x.cdgimnasio == cdgimnasio);
                if (_Objgim_gimnasio == null) throw new Exception("No se encontró un Gimnasio"); ;
                _Objgim_gimnasio.gim_nit = gimnasio.gim_nit;
                _Objgim_gimnasio.gim_nombre_gimnasio = gimnasio.gim_nombre_gimnasio;
                _Objgim_gimnasio.gim_razon_social = gimnasio.gim_razon_social;
                _Objgim_gimnasio.gim_direccion = gimnasio.gim_direccion;
                _Objgim_gimnasio.gim_telefono = gimnasio.gim_telefono;
                _Objgim_gimnasio.gim_mail = gimnasio.gim_mail;
                _Objgim_gimnasio.gim_web = gimnasio.gim_web;
                _Objgim_gimnasio.estado = gimnasio.estado;
                // Assigns the key the same value it was looked up by, so the row keeps its
                // identity whatever the argument object holds.
                _Objgim_gimnasio.cdgimnasio = cdgimnasio;
                _Objgim_gimnasio.IdMelleTia = gimnasio.IdMelleTia;
                _Objgim_gimnasio.IdRolEmpleado = gimnasio.IdRolEmpleado;
                _Objgim_gimnasio.megas = gimnasio.megas;
                _Objgim_gimnasio.bitLMoCom = gimnasio.bitLMoCom;
                _Objgim_gimnasio.bitReservasinTiq = gimnasio.bitReservasinTiq;
                _Objgim_gimnasio.gim_bitcancelarecurrenciainmediata = gimnasio.gim_bitcancelarecurrenciainmediata;
                _Objgim_gimnasio.gim_diascancelarecurrencia = gimnasio.gim_diascancelarecurrencia;
                _Objgim_gimnasio.url_imagen = gimnasio.url_imagen;
                _Objgim_gimnasio.gim_idclientealfanumerico = gimnasio.gim_idclientealfanumerico;
                _Objgim_gimnasio.gim_ConservaIgualFechaInicio = gimnasio.gim_ConservaIgualFechaInicio;
                // This flag and the two other "bit" flags handled the same way below are stored as
                // false when the incoming value is null. Other nullable fields, including
                // paymentGatewayID and bitModuleTrainingHealth, are copied as is, so null
                // overwrites the stored value.
                _Objgim_gimnasio.gim_MostrarBtnCancelarDebitoAtomatico = gimnasio.gim_MostrarBtnCancelarDebitoAtomatico == null ? false : gimnasio.gim_MostrarBtnCancelarDebitoAtomatico;
                _Objgim_gimnasio.gim_bitPermitirReservaConVencidaSinAsistir = gimnasio.gim_bitPermitirReservaConVencidaSinAsistir == null ? false : gimnasio.gim_bitPermitirReservaConVencidaSinAsistir;
                _Objgim_gimnasio.paymentGatewayID = gimnasio.paymentGatewayID;
                _Objgim_gimnasio.gim_objetivosRegistro = gimnasio.gim_objetivosRegistro;
                _Objgim_gimnasio.gim_bitPermitirComprasEnLineaClientesExistentes = gimnasio.gim_bitPermitirComprasEnLineaClientesExistentes == null ? false : gimnasio.gim_bitPermitirComprasEnLineaClientesExistentes;
                _Objgim_gimnasio.bitModuleTrainingHealth = gimnasio.bitModuleTrainingHealth;
                _Objgim_gimnasio.gim_urlRegistro = gimnasio.gim_urlRegistro;
                _Objgim_gimnasio.gim_PEL_PaginaRespuestaPago = gimnasio.gim_PEL_PaginaRespuestaPago;
                _Objgim_gimnasio.gim_PaginaRedirectInicio = gimnasio.gim_PaginaRedirectInicio;
                // A single SubmitChanges writes all the assignments above together; if it throws,
                // the method does not return true.
                _dtaAllenor.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Changes only the survey flag and sets gim_modificado to true, while actualizar leaves
        /// gim_modificado alone. It throws with the same message as GetConfigurationRequiredSurvey
        /// when the gym code matches no row.
        /// </summary>
        public bool UpdateParameterSurvey(int gymId, bool requiredSurvey)
        { 
            using(AbstractEntityDataContext _dtaAllenor = this.instanciaOBJCn()){
                gim_gimnasio _Objgim_gimnasio = new gim_gimnasio();
                _Objgim_gimnasio = _dtaAllenor.gim_gimnasio.FirstOrDefault(x => x.cdgimnasio == gymId);
                if (_Objgim_gimnasio == null)
                {
                    throw new Exception("El gimnasio desde el que está ingresando no existe en allenor.");
                }
                _Objgim_gimnasio.bitRequiredSurvey = requiredSurvey;
                _Objgim_gimnasio.gim_modificado = true;
                _dtaAllenor.SubmitChanges();
                return true;
            }
        }

        public void executeSpTrainingAndHealth(int cdgimnasio) {
            DataSql _dataSql = new DataSql( cdgimnasio );

            List<eGenericEntity> parameters = new List<eGenericEntity>();

            eGenericEntity parameters1 = new eGenericEntity();
            parameters1.valueAux = "int";
            parameters1.key = "@cdgimnasioResource";
            parameters1.value = "99";
            parameters.Add(parameters1);

            eGenericEntity parameters2 = new eGenericEntity();
            parameters2.valueAux = "int";
            parameters2.key = "@cdgimnasioDestiny";
            parameters2.value = cdgimnasio.ToString();
            parameters.Add(parameters2); 

            // Nothing is returned, so callers learn of failure only through an exception thrown by
            // executeNonQuery.
            _dataSql.executeNonQuery( parameters, "CopiarRutinasBackUp");
        }
    }
}
