/*
 * Reads and writes gym contract data: contract texts per gym, contract types and their kiosk
 * configuration, questions with the client's yes/no answers, and the records of contracts signed
 * by clients. Methods that query this class's tables open a fresh data context through
 * instanciaOBJCn, chosen by the gym code given to the constructor, and materialize results with
 * ToList or FirstOrDefault before the context is disposed. Report methods borrow that context only
 * for its connection string and run stored procedures through ADO.NET into DataTables. Contract
 * inserts and updates also record an audit movement with JSON snapshots. The mail methods fill a
 * template, optionally render the contract as a PDF, and send it through SendMail.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Holds no state except the gym code that picks the data context, so one instance can serve
    /// any number of calls. Most methods still take the gym code as an argument and filter by it
    /// explicitly.
    /// </summary>
    public class ContratoBll
    {
        /// <summary>
        /// Gym code used only to build the data context; 0 is the value set by the parameterless
        /// constructor and selects AbstractEntityDataContext's parameterless constructor.
        /// </summary>
        private int _cdgimnasio = 0;

        /// <summary>
        /// Binds every context this instance creates to the given gym; passing 0 gives the same
        /// behaviour as the parameterless constructor.
        /// </summary>
        public ContratoBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public ContratoBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Returns a new context on each call, and every caller disposes it with using, so no
        /// change tracking or open connection is shared between methods. The gym-specific
        /// constructor is used only when a nonzero gym code was stored.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
                return new AbstractEntityDataContext();
            else
                return new AbstractEntityDataContext(_cdgimnasio);
        }

        /// <summary>
        /// Returns the first contract of type 1 for the gym, or null when there is none. The inner
        /// join with gim_tipo_contrato drops any contract whose type code has no row in that table,
        /// so such a contract is not returned even when its type is 1.
        /// </summary>
        public gim_contrato GetContratoByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                var objContrato = (from g in objCn.gim_contrato
                                   join t in objCn.gim_tipo_contrato on g.int_fkTipoContrato equals t.gim_codigo_contrato
                                   where g.cdgimnasio == cdgimnasio && g.int_fkTipoContrato == 1
                                   select g).FirstOrDefault();

                return objContrato;
            }
        }

        /// <summary>
        /// Same lookup as GetContratoByGym but for type 3; the join again requires a matching row
        /// in gim_tipo_contrato.
        /// </summary>
        public gim_contrato GetContratoByGymConsentimiento(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                var objContrato = (from g in objCn.gim_contrato
                                   join t in objCn.gim_tipo_contrato on g.int_fkTipoContrato equals t.gim_codigo_contrato
                                   where g.cdgimnasio == cdgimnasio && g.int_fkTipoContrato == 3
                                   select g).FirstOrDefault();

                return objContrato;
            }
        }

        /// <summary>
        /// Saves each incoming contract as an update or an insert, keyed by contract code within
        /// the item's own gym, and returns the code of every item it handled.
        /// </summary>
        public List<int> mGuardarContratos(List<gim_contrato> listaContratos)
        {
            List<int> lcResultado = new List<int>();

            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                List<gim_contrato> preguntas = new List<gim_contrato>();

                foreach (var item in listaContratos)
                {
                    // The gym filter comes from each item, not from the constructor's gym code, so
                    // one list may touch contracts of several gyms as long as the context can
                    // reach them.
                    gim_contrato Obcontrato = objCn.gim_contrato.Where(contratos => contratos.cont_codigo == item.cont_codigo && contratos.cdgimnasio == item.cdgimnasio).FirstOrDefault();
                    if (Obcontrato != null)
                    {
                        // Only text, responsible signature, activation and display flag are copied
                        // on update; the type, replica field and modified flag keep their stored
                        // values here, unlike in ActualizarContrato.
                        Obcontrato.cont_texto = item.cont_texto;
                        Obcontrato.cont_firma_responsable = item.cont_firma_responsable;
                        Obcontrato.cont_activar = item.cont_activar;
                        Obcontrato.cont_mostrar_contrato = item.cont_mostrar_contrato;
                        // Each item is submitted on its own, so items handled before one that
                        // fails remain saved, and the exception stops the loop before the rest are
                        // processed.
                        objCn.SubmitChanges();
                        lcResultado.Add(item.cont_codigo);
                    }
                    else
                    {
                        // A new row keeps the cont_codigo the caller already set; no code is
                        // generated here, unlike InsertarContrato. Because the previous submit
                        // already reached the database, a second item with the same code and gym
                        // in the same list finds this row and takes the update branch.
                        preguntas.Add(item);
                        objCn.gim_contrato.InsertAllOnSubmit(preguntas);
                        objCn.SubmitChanges();
                        // Clearing keeps the list at a single element, so the next
                        // InsertAllOnSubmit queues only the next new item and never one that was
                        // already submitted.
                        preguntas.Clear();
                        lcResultado.Add(item.cont_codigo);
                    }
                }

                // Holds one code per input item in input order, whether it was updated or
                // inserted. For example, items with codes 4 (existing) and 9 (new) give [4, 9]; an
                // empty input gives an empty list.
                return lcResultado;
            }
        }

        /// <summary>
        /// Metodo que retorna los contratos que estan activos, sera consumido por el rest count
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public List<eMaestro> contratosRest(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Lists type 1 contracts of the gym as name/code pairs, with the contract text as
                // the name. Unlike GetContratoByGym there is no join with gim_tipo_contrato here,
                // so the type row does not have to exist.
                var objContrato = (from contrato in objCn.gim_contrato
                                   where contrato.cdgimnasio == cdgimnasio && contrato.int_fkTipoContrato == 1
                                   orderby contrato.cont_texto
                                   select new eMaestro
                                   {
                                       nombre = contrato.cont_texto,
                                       codigo = contrato.cont_codigo
                                   }).Distinct().ToList();

                return objContrato;
            }
        }

        public List<gim_contrato> GetAllsContratoByGymList(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Returns every contract of the gym whose type exists in gim_tipo_contrato, across
                // all types; an empty list when there is none.
                var objContrato = (from g in objCn.gim_contrato
                                   join t in objCn.gim_tipo_contrato on g.int_fkTipoContrato equals t.gim_codigo_contrato
                                   where g.cdgimnasio == cdgimnasio
                                   select g).ToList();

                return objContrato;
            }
        }

        public List<gim_contrato> ContratoCodigo(int cdgimnasio, int codigo)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Returns every row with this gym and contract code as a list, which is empty
                // rather than null when nothing matches.
                return objCn.gim_contrato.Where(g => g.cdgimnasio == cdgimnasio && g.cont_codigo == codigo).ToList();
            }
        }

        public gim_contrato ContratoGym(int cdgimnasio, int codigo)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Single-row form of ContratoCodigo: the first match by gym and contract code, or
                // null.
                return objCn.gim_contrato.Where(p => p.cdgimnasio == cdgimnasio && p.cont_codigo == codigo).FirstOrDefault();
            }
        }

        public gim_contrato ContratoGymToSend(int cdgimnasio, int codigo)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Despite the parameter name, codigo is compared with the contract type, not with
                // cont_codigo, so this returns the first contract of that type for the gym, or
                // null.
                return objCn.gim_contrato.Where(p => p.cdgimnasio == cdgimnasio && p.int_fkTipoContrato == codigo).FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns all rows of gim_tipo_contrato; the query applies no gym filter.
        /// </summary>
        public List<gim_tipo_contrato> getTipoContratos(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                return objCn.gim_tipo_contrato.ToList();
            }
        }

        public List<eContratos> getTipoContratos2(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // One row per kiosk configuration row of the gym joined to its contract type, so a
                // type configured twice for the gym appears twice. Types without a configuration
                // row for the gym are left out.
                var objContrato = (from g in objCn.gim_tipo_contrato
                                   join quiosco in objCn.Configuration_Contracts_Quiosco
                                   on g.gim_codigo_contrato equals quiosco.contractTypeId
                                   where quiosco.gymId == cdgimnasio
                                   select new eContratos
                                   {
                                       gim_codigo_contrato = g.gim_codigo_contrato,
                                       gim_descripcion = g.gim_descripcion,
                                       configurationContractsState = quiosco.configurationContractsState
                                   }).ToList();

                return objContrato;
            }
        }

        public List<eContratos> getTipoContratosEstadoActivo(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Same join as getTipoContratos2 but only for configuration rows whose state is
                // true; inactive and null states are both excluded.
                var objContrato = (from g in objCn.gim_tipo_contrato
                                   join quiosco in objCn.Configuration_Contracts_Quiosco
                                   on g.gim_codigo_contrato equals quiosco.contractTypeId
                                   where quiosco.gymId == cdgimnasio && quiosco.configurationContractsState == true
                                   select new eContratos
                                   {
                                       gim_codigo_contrato = g.gim_codigo_contrato,
                                       gim_descripcion = g.gim_descripcion,
                                       configurationContractsState = quiosco.configurationContractsState
                                   }).ToList();

                return objContrato;
            }
        }

        public List<eContratos> getTipoContratosActivo(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Groups the gym's active kiosk configuration rows by type, so each type appears
                // once. For example, active rows for types 2, 2 and 5 give two entries, 2 and 5.
                // No join is made, so the description is set to an empty string and the state is
                // left at its default.
                var objContrato2 = (from quiosco in objCn.Configuration_Contracts_Quiosco
                                    where quiosco.gymId == cdgimnasio && quiosco.configurationContractsState == true
                                    group quiosco by quiosco.contractTypeId into g
                                    select new eContratos
                                    {
                                        gim_codigo_contrato = g.Key,
                                        gim_descripcion = ""
                                    }).ToList();


                return objContrato2;
            }
        }

        public gim_tipo_contrato getTipoContratosCod(int cdgimnasio, int cod)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Looks the type up by its code alone, with no gym filter; returns null when the
                // code does not exist.
                return objCn.gim_tipo_contrato.Where(p => p.gim_codigo_contrato == cod).FirstOrDefault();
            }
        }

        public gim_tipo_contrato getUltimoTipoContrato(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Returns the type with the highest code in the whole table, or null when the
                // table is empty.
                return objCn.gim_tipo_contrato.OrderByDescending(p => p.gim_codigo_contrato).FirstOrDefault();
            }
        }

        public List<gim_preguntas> getPreguntas(int cdgimnasio, int cdcontrato)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Lists the questions of one contract within the gym, matched on the question's
                // contract foreign key.
                return objCn.gim_preguntas.Where(g => g.cdgimnasio == cdgimnasio && g.int_fkcodigo_contrato == cdcontrato).ToList();
            }
        }

        public DataTable getPreguntasDetalle(int cdgimnasio, int cdcontrato)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Joins each answer to its question by question code and requires both rows to
                // belong to the gym, then keeps answers for the given signed contract record.
                var objSPreguntas = (from g in objCn.gim_detalle_preguntas
                                     join p in objCn.gim_preguntas
                                          on g.detpreg_Fkpregunta equals p.preg_codigo
                                          where g.cdgimnasio == cdgimnasio && g.cdgimnasio == p.cdgimnasio &&
                                          g.detpreg_Fkdetallecontrato == cdcontrato && g.detpreg_Fkpregunta == p.preg_codigo
                                     select new
                                     {
                                         // Answers become text: a true answer gives "SI", while
                                         // false or null both give "NO".
                                         Contrato = g.detpreg_Fkdetallecontrato,
                                         Pregunta = p.preg_descripcion,
                                         Respuesta = (g.detpreg_sino == true ? "SI" : "NO")
                                     }).ToList();

                FuncionesGenerales msql = new FuncionesGenerales();
                DataTable dtResult = new DataTable("Tabla");
                // The anonymous rows are turned into a DataTable by
                // FuncionesGenerales.LINQToDataTable; the returned table is the one that helper
                // builds.
                dtResult = msql.LINQToDataTable(objSPreguntas);

                return dtResult;
            }
        }

        public gim_detalle_contrato ContratoDetalleGym(int cdgimnasio, int codigo)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Finds a signed contract record by gym and the record's contract number, or null.
                return objCn.gim_detalle_contrato.Where(p => p.cdgimnasio == cdgimnasio && p.dtcont_numcontrato == codigo).FirstOrDefault();
            }
        }

        public List<gim_detalle_contrato> ListaDeContratosFirmadosPorCliente(int cdgimnasio, string cc)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                return objCn.gim_detalle_contrato.Where(p => p.cdgimnasio == cdgimnasio && p.dtcont_doc_cliente == Convert.ToDouble(cc)).ToList();
            }
        }

        /// <summary>
        /// Runs spReporteContratos for one report action and returns the rows as a DataTable.
        /// GetContractTosToPrint calls it with action "GetContractsToPrint";
        /// TablaDeInformesContrato2 runs the same procedure with an extra parameter.
        /// </summary>
        private DataTable TablaDeInformesContrato(string action, int gymId, string clientId, DateTime desde, DateTime hasta, int branchId, int contractType, string contractList)
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {
                // The LINQ context supplies only the connection string; the query itself runs on a
                // separate SqlConnection disposed with the command.
                string connectionString = dataContext.Connection.ConnectionString;

                using (var cn = new SqlConnection(connectionString))
                using (var cmd = new SqlCommand("spReporteContratos", cn))
                {

                    DataTable tablaSQL = new DataTable();

                    cmd.CommandType = CommandType.StoredProcedure;
                    // In ADO.NET a CommandTimeout of 0 means the command waits with no time limit,
                    // so a slow report does not time out.
                    cmd.CommandTimeout = 0;

                    // Empty, null or "0" client values are all sent as an empty string, so the
                    // procedure receives a single form for the case where no client is given.
                    if (string.IsNullOrEmpty(clientId) || clientId == "0")
                    {
                        clientId = string.Empty;
                    }

                    if (string.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }

                    cmd.Parameters.AddWithValue("@action", action);
                    cmd.Parameters.AddWithValue("@gymId", gymId);
                    cmd.Parameters.AddWithValue("@clientId", clientId);
                    // Both bounds are sent as text with year, month and day digits and no
                    // separators, formatted with the invariant pattern rather than the culture's
                    // date format.
                    cmd.Parameters.AddWithValue("@dtmFechaInicial", desde.ToString("yyyyMMdd"));
                    cmd.Parameters.AddWithValue("@dtmFechaFinal", hasta.ToString("yyyyMMdd"));
                    cmd.Parameters.AddWithValue("@branchId", branchId);
                    cmd.Parameters.AddWithValue("@contractType", contractType);
                    cmd.Parameters.AddWithValue("@contractList", contractList);

                    // SqlDataAdapter.Fill opens the closed connection for the command and closes
                    // it again when done, which is why the connection is never opened explicitly
                    // here.
                    using (var sda = new SqlDataAdapter(cmd))
                    {
                        sda.Fill(tablaSQL);

                        return tablaSQL;
                    }
                }
            }
        }

        /// <summary>
        /// Retorna un contrato 
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="tipo"></param>
        /// <returns></returns>
        public gim_contrato ContratoTipo(int cdgimnasio, int tipo)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Returns the first contract of the given type for the gym, or null; the query is
                // the same as ContratoGymToSend.
                return objCn.gim_contrato.Where(p => p.cdgimnasio == cdgimnasio && p.int_fkTipoContrato == tipo).FirstOrDefault();
            }
        }

        public List<gim_contrato> ContratoTipoGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Returns every contract of the gym, of any type and with no join on
                // gim_tipo_contrato.
                return objCn.gim_contrato.Where(p => p.cdgimnasio == cdgimnasio).ToList();
            }
        }

        /// <summary>
        /// Runs spReporteContratoIndividual for a client identification, branch, contract type and
        /// contract code, with no time limit, and returns the filled table.
        /// </summary>
        public DataTable TablaDeInformesContratoIndividual(int cdgimnasio, string identificacion, int sucursales, int tipocontrato, int codContrato)
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {
                string connectionString = dataContext.Connection.ConnectionString;
                using (var cn = new SqlConnection(connectionString))
                using (var cmd = new SqlCommand("spReporteContratoIndividual", cn))
                {
                    DataTable td = new DataTable("XD");

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;

                    cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                    cmd.Parameters.AddWithValue("@strUsuarioInicial", identificacion);
                    cmd.Parameters.AddWithValue("@intSucursal", sucursales);
                    cmd.Parameters.AddWithValue("@intTipoContrato", tipocontrato);
                    cmd.Parameters.AddWithValue("@codContrato", codContrato);

                    using (var sda = new SqlDataAdapter(cmd))
                    {
                        sda.Fill(td);
                        // The table is renamed after filling, so callers see the name "Resultado"
                        // and not the one given at construction.
                        td.TableName = "Resultado";
                        return td;
                    }
                }

            }

        }

        /// <summary>
        /// Retorna los datos para hacer la validacion sera consumido por el restcount y quiosco
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="cdcontrato"></param>
        /// <returns></returns>
        public DataTable getPreguntasDetalleIndividual(int cdgimnasio, int cdcontrato)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {

                // Same answer listing as getPreguntasDetalle, built with the gym match on both
                // rows and the signed contract record filter; output columns and the "SI"/"NO"
                // mapping are identical.
                var objSPreguntas = (from g in objCn.gim_detalle_preguntas
                                     join p in objCn.gim_preguntas
                                          on g.detpreg_Fkpregunta equals p.preg_codigo
                                     where g.cdgimnasio == cdgimnasio && g.cdgimnasio == p.cdgimnasio &&
                                     g.detpreg_Fkdetallecontrato == cdcontrato
                                     select new
                                     {
                                         Contrato = g.detpreg_Fkdetallecontrato,
                                         Pregunta = p.preg_descripcion,
                                         Respuesta = (g.detpreg_sino == true ? "SI" : "NO")
                                     }).ToList();

                FuncionesGenerales msql = new FuncionesGenerales();
                DataTable dtResult = new DataTable("Tabla");
                dtResult = msql.LINQToDataTable(objSPreguntas);

                return dtResult;
            }
        }

        /// <summary>
        /// Inserts a new contract for the gym with the next free code and returns that code, then
        /// records an insert movement.
        /// </summary>
        public int InsertarContrato(gim_contrato gimContrato)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Code 1 is used when the gym has no contracts yet.
                int intCodigo = 1;
                objCn.CommandTimeout = 0;

                // The next code is the gym's highest cont_codigo plus one; for example, existing
                // codes 3 and 7 give 8. Codes are numbered per gym, so two gyms can both have code
                // 1.
                var objContrato = objCn.gim_contrato.OrderByDescending(e => e.cont_codigo).Where(p => p.cdgimnasio == gimContrato.cdgimnasio).FirstOrDefault();
                if (objContrato != null)
                {
                    int intCodigoActual = objContrato.cont_codigo;
                    intCodigo = objContrato.cont_codigo + 1;
                }

                #region Inserta un registro en la entidad 


                // These values override whatever the caller set: the computed code, the replica
                // field, the modified flag and an active contract.
                gimContrato.cont_codigo = intCodigo;
                gimContrato.bits_replica = "111111111111111111111111111111";
                gimContrato.cont_modificado = 1;
                gimContrato.cont_activar = true;

                // The contract is saved before the movement is written, so a failure while
                // recording the movement leaves the contract already inserted.
                objCn.gim_contrato.InsertOnSubmit(gimContrato);
                objCn.SubmitChanges();

                #region movimientos
                MovementsBll movementsBll = new MovementsBll(gimContrato.cdgimnasio);
                // The movement is attributed to the employee of the current session, read by
                // MovementsBll; a null identification becomes an empty string.
                string loginModify = movementsBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_contrato> covertir = new ConvertEntityToJSON<gim_contrato>();
                MovementsTables obMovements = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_contrato",
                    TableNameShow = "Contratos",
                    TypeMovemnt = "I",
                    cdgimnasio = gimContrato.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = covertir.GetJSONFromEntity(gimContrato)
                };
                // Without a session login no movement is written, but the insert above has already
                // happened and the code is still returned.
                if (!string.IsNullOrEmpty(loginModify))
                    movementsBll.Insert(obMovements);
                #endregion

                #endregion

                return intCodigo;
            }
        }

        /// <summary>
        /// Overwrites a stored contract with the caller's values and records an update movement
        /// with the row before and after; throws when the gym and code do not match any row.
        /// </summary>
        public bool ActualizarContrato(gim_contrato gimContrato)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {

                gim_contrato gimContratoBD = new gim_contrato();
                // The lookup key is gym plus contract code; the stored row is modified in place so
                // the context tracks the change.
                gimContratoBD = objCn.gim_contrato.Where(p => p.cdgimnasio == gimContrato.cdgimnasio && p.cont_codigo == gimContrato.cont_codigo).FirstOrDefault();

                if (gimContratoBD == null)
                {
                    throw new Exception("No se encontró el código de contrato");
                }

                #region movimientos
                MovementsBll movementsBll = new MovementsBll(gimContrato.cdgimnasio);
                string loginModify = movementsBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_contrato> covertir = new ConvertEntityToJSON<gim_contrato>();
                // The before snapshot is serialized now, while the row still holds its stored
                // values; moving this after the assignments below would record the new values on
                // both sides.
                MovementsTables obMovements = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_contrato",
                    TableNameShow = "Contratos",
                    TypeMovemnt = "U",
                    cdgimnasio = gimContrato.cdgimnasio,
                    RegisterBefore = covertir.GetJSONFromEntity(gimContratoBD),
                };
                #endregion

                objCn.CommandTimeout = 0;

                gimContratoBD.bits_replica = "111111111111111111111111111111";
                gimContratoBD.cdgimnasio = gimContrato.cdgimnasio;
                gimContratoBD.cont_modificado = 1;
                // The contract is always reactivated on update, whatever activation value the
                // caller passed.
                gimContratoBD.cont_activar = true;
                gimContratoBD.cont_firma_responsable = gimContrato.cont_firma_responsable;
                gimContratoBD.cont_mostrar_contrato = gimContrato.cont_mostrar_contrato;
                gimContratoBD.cont_texto = gimContrato.cont_texto;
                // Unlike mGuardarContratos, the type is also copied, so an update can move a
                // contract to another type.
                gimContratoBD.int_fkTipoContrato = gimContrato.int_fkTipoContrato;

                objCn.SubmitChanges();

                #region movimientos
                // The after snapshot is taken once the changes are submitted, so it holds the
                // values now stored.
                obMovements.RegisterAfter = covertir.GetJSONFromEntity(gimContratoBD);
                // As with inserts, the movement is skipped when no session login exists; the
                // update itself is already saved and true is still returned.
                if (!string.IsNullOrEmpty(loginModify))
                    movementsBll.Insert(obMovements);
                #endregion


                return true;
            }
        }

        /// <summary>
        /// Inserts a question with the gym's next question code and returns true; the caller's code
        /// is replaced.
        /// </summary>
        public bool InsertarPreguntas(gim_preguntas preguntas)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {

                int intCodigo = 1;
                objCn.CommandTimeout = 0;

                // Numbering is per gym across all its contracts, not per contract: the highest
                // preg_codigo of the gym plus one, or 1 when the gym has no questions.
                var objPregunta = objCn.gim_preguntas.OrderByDescending(e => e.preg_codigo).Where(p => p.cdgimnasio == preguntas.cdgimnasio).FirstOrDefault();
                if (objPregunta != null)
                {
                    int intCodigoActual = objPregunta.preg_codigo;
                    intCodigo = objPregunta.preg_codigo + 1;
                }

                preguntas.preg_codigo = intCodigo;

                objCn.gim_preguntas.InsertOnSubmit(preguntas);
                objCn.SubmitChanges();

                return true;
            }
        }

        /// <summary>
        /// Updates a question when its code exists in the gym and otherwise inserts it as a new
        /// one, returning true in both cases.
        /// </summary>
        public bool UpdatePreguntas(gim_preguntas preguntas)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                gim_preguntas preguntasBD = new gim_preguntas();

                // A code of 0 or below skips the lookup and goes straight to the insert branch.
                if (preguntas.preg_codigo > 0)
                {
                    preguntasBD = objCn.gim_preguntas.Where(g => g.cdgimnasio == preguntas.cdgimnasio && g.preg_codigo == preguntas.preg_codigo).FirstOrDefault();
                }
                else
                {
                    preguntasBD = null;
                }

                if (preguntasBD == null)
                {
                    // Here the new code is the gym's highest question code plus one, or 1 when it
                    // has none. For example, codes 1, 2 and 5 give 6.
                    var objLista = objCn.gim_preguntas.Where(g => g.cdgimnasio == preguntas.cdgimnasio).ToList();
                    int intTotal = objLista.Count > 0 ? objLista.Max(g => g.preg_codigo) + 1 : 1;

                    objCn.CommandTimeout = 0;

                    // On this branch the caller's code is replaced, so a positive code that
                    // matched no row is also inserted under a newly computed code.
                    preguntas.preg_codigo = intTotal;

                    objCn.gim_preguntas.InsertOnSubmit(preguntas);
                    objCn.SubmitChanges();

                    return true;
                }
                else
                {
                    objCn.CommandTimeout = 0;

                    // Only the description is taken from the caller; the row's gym, contract and
                    // code stay as stored, and the replica field and modified flag are set.
                    preguntasBD.bits_replica = "111111111111111111111111111111";
                    preguntasBD.cdgimnasio = preguntasBD.cdgimnasio;
                    preguntasBD.int_fkcodigo_contrato = preguntasBD.int_fkcodigo_contrato;
                    preguntasBD.preg_codigo = preguntasBD.preg_codigo;
                    preguntasBD.preg_descripcion = preguntas.preg_descripcion;
                    preguntasBD.pre_modificado = 1;

                    objCn.SubmitChanges();

                    return true;
                }
            }
        }

        public void DeletePrueba(int gymId, int cdcontrato)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                List<gim_preguntas> objPreguntasBD = new List<gim_preguntas>();
                // Deletes every question of the given contract in the gym; when there are none,
                // nothing happens.
                objPreguntasBD = objCn.gim_preguntas.Where(bp => bp.cdgimnasio == gymId && bp.int_fkcodigo_contrato == cdcontrato).ToList();

                if (objPreguntasBD != null)
                {
                    if (objPreguntasBD.Count > 0)
                    {
                        foreach (var item in objPreguntasBD)
                        {
                            objCn.gim_preguntas.DeleteOnSubmit(item);
                            // Each deletion is submitted separately, so a failure partway leaves
                            // the questions already deleted removed.
                            objCn.SubmitChanges();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for the contracts report: validates the gym and date range, then runs
        /// spReporteContratos with action "GetContracts" and no contract list.
        /// </summary>
        public DataTable GetContracts(int gymId, string clientId, DateTime desde, DateTime hasta, int branchId, int contractType, string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            DataTable data = new DataTable();

            // ValidateDataToReport either throws or returns true, so in practice the data always
            // comes from the procedure call.
            if (ValidateDataToReport(gymId, desde, hasta))
            {
                // The commercial employee filter is passed through to the procedure; the contract
                // list is empty because this action filters by dates and other criteria.
                data = TablaDeInformesContrato2("GetContracts", gymId, clientId, desde, hasta, branchId, contractType, "",ddlcomercialEmpleado, IdentificacionUsuario);
            }

            return data;
        }

        private bool ValidateDataToReport(int gymId, DateTime desde, DateTime hasta)
        {
            if (string.IsNullOrEmpty(gymId.ToString()))
            {
                throw new Exception("Debe iniciar sesión.");
            }

            if (string.IsNullOrEmpty(desde.ToString()) || string.IsNullOrEmpty(hasta.ToString()))
            {
                throw new Exception("Recuerda seleccionar la fecha de inicio y la fecha final.");
            }

            // Equal start and end dates are accepted, so a one-day range is valid; only a start
            // after the end is rejected.
            if (desde > hasta)
            {
                throw new Exception("La fecha de inicio debe ser menor o igual que la fecha final.");
            }
            return true;
        }

        /// <summary>
        /// Runs the print action of spReporteContratos for the given contract codes; an empty list
        /// returns a new DataTable with no rows or columns and calls no procedure.
        /// </summary>
        public DataTable GetContractTosToPrint(int gymId, List<int> contractsToPrint)
        {
            string contractList = string.Empty;
            DataTable dataContract = new DataTable();

            if (string.IsNullOrEmpty(gymId.ToString()))
            {
                throw new Exception("DeadSession");
            }

            if (contractsToPrint.Count > 0)
            {
                // Joins the codes with a comma and a space; for example, [12, 40, 7] gives "12,
                // 40, 7", and a single code gives just that code.
                foreach (int item in contractsToPrint)
                {
                    if (string.IsNullOrEmpty(contractList))
                    {
                        contractList = item.ToString() ?? string.Empty;
                    }
                    else
                    {
                        contractList = contractList + ", " + item.ToString();
                    }
                }
                // Dates, branch and type are filled with today's date and zeros because this
                // action selects rows by the contract list; the empty client id is sent as an
                // empty string.
                dataContract = TablaDeInformesContrato("GetContractsToPrint", gymId, "", DateTime.Today, DateTime.Today, 0, 0, contractList);
            }

            return dataContract;

        }

        public gim_detalle_contrato ConsultaContratoCliente(int cdgimnasio, string identificacion, int codcontrato)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Finds a signed record by gym, client document and contract; the identification
                // is trimmed and converted to a number before the comparison.
                return objCn.gim_detalle_contrato.Where(p => p.cdgimnasio == cdgimnasio && p.dtcont_doc_cliente == Convert.ToDouble(identificacion.Trim()) && p.dtcont_FKcontrato == codcontrato).FirstOrDefault();
            }
        }

        public gim_detalle_contrato ConsultaContratoCliente(int cdgimnasio, string identificacion, int sucursal, int factura, int codcontrato)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // This overload matches by invoice number, branch and contract within the gym; the
                // identification argument is not part of the filter.
                return objCn.gim_detalle_contrato.Where(p => p.cdgimnasio == cdgimnasio && p.dtcont_numero_plan == factura && p.dtcont_sucursal_plan == sucursal && p.dtcont_FKcontrato == codcontrato).FirstOrDefault();
            }
        }

        public gim_detalle_contrato ConsultaContratoClienteQuisco(int cdgimnasio, string identificacion, int sucursal, int factura, int codcontrato)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Kiosk lookup by gym, invoice number, client document and contract, without the
                // branch that the previous overload uses.
                return objCn.gim_detalle_contrato.Where(p => p.cdgimnasio == cdgimnasio && p.dtcont_numero_plan == factura && p.dtcont_doc_cliente == Convert.ToDouble(identificacion) && p.dtcont_FKcontrato == codcontrato).FirstOrDefault();
            }
        }

        public gim_detalle_contrato ConsultaContratoClienteQuiscoConsentimiento(int cdgimnasio, string identificacion, int codcontrato)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Kiosk consent lookup by gym, client document and contract only, with no invoice
                // or branch.
                return objCn.gim_detalle_contrato.Where(p => p.cdgimnasio == cdgimnasio && p.dtcont_doc_cliente == Convert.ToDouble(identificacion) && p.dtcont_FKcontrato == codcontrato).FirstOrDefault();
            }
        }

        /// <summary>
        /// Builds the contract for one invoice as a PDF and mails it with a second attachment
        /// supplied by the caller. Throws on bad input or when the gym, branch, client or invoice
        /// cannot be found.
        /// </summary>
        public bool sendPDFContract(int gymId, string clientId, int invoiceId, int branchId, string clientMail, string subject, string HTMLbody, byte[] attachment2, string nameAttachment2)
        {
            GimnasioBll GimnasioBll = new GimnasioBll();
            SucursalesBll SucursalesBll = new SucursalesBll();
            ClientesBll ClientesBll = new ClientesBll();
            PlanesUsuarioBll PlanesUsuarioBll = new PlanesUsuarioBll();
            eDataToDownloadContract objDataForContract = new eDataToDownloadContract();
            string titleCardType = "";
            string bodyAndContract = "";
            string nameForAttachment = "";
            byte[] attachment;

            // Rejects a zero invoice, branch or gym and an empty client id before any lookup is
            // made.
            if (invoiceId == 0 || invoiceId.ToString() == string.Empty || branchId == 0 || branchId.ToString() == string.Empty || string.IsNullOrEmpty(clientId) || gymId == 0 || gymId.ToString() == string.Empty)
            {
                throw new Exception("Alguno de los datos enviados no es correcto, por lo tanto no se puede enviar el correo.");

            }

            // Checks run in order gym, branch, client, so the exception message names the first
            // one that fails.
            if (GimnasioBll.ValidateGym(gymId))
            {
                if (SucursalesBll.ValidateBranch(gymId, branchId))
                {
                    if (ClientesBll.ValidateClient(clientId, gymId))
                    {
                        // The contract data comes from the invoice; a null result means the
                        // invoice was not found for this gym, branch and client.
                        objDataForContract = PlanesUsuarioBll.GetDataContract(gymId, branchId, invoiceId, clientId);
                        if (objDataForContract == null)
                        {
                            throw new Exception("La factura no existe.");
                        }
                        #region prepares the clause and body to send

                        bool isCardType = false;

                        // The payment label depends on whether the data reports a card type: card
                        // payments get a card type label, others a payment methods label.
                        isCardType = objDataForContract.isCardType;
                        bodyAndContract = objDataForContract.contract;

                        if (isCardType)
                        {
                            titleCardType = "Tipo de Tarjeta:";
                        }
                        else
                        {
                            titleCardType = "Forma(s) de Pago:";
                        }
                        #endregion

                        #region To convert a HTML to PDF
                        // The PDF source is a header of client and plan fields followed by the
                        // contract text. Both money values use the "C0" format, which is the
                        // current culture's currency format with no decimal places.
                        string contratoCompleto = "<p style='text-align: center;'><strong>CONTRATO</strong></p>" +
                                                "<p><strong>Cliente: </strong>" + objDataForContract.clientName + "</p>" +
                                                "<p><strong>C&eacute;dula: </strong>" + objDataForContract.clientId + "</p>" +
                                                "<p><strong>Direcci&oacute;n: </strong>" + objDataForContract.clientAddress + "</p>" +
                                                "<p><strong>Tel&eacute;fono: </strong>" + objDataForContract.clientTelephone + "</p>" +
                                                "<p><strong>Celular: </strong>" + objDataForContract.clientCelular + "</p>" +
                                                "<p><strong>Email: </strong>" + objDataForContract.clientMail + "</p>" +
                                                "<p><strong>Tipo de Plan: </strong>" + objDataForContract.planType + "</p>" +
                                                "<p><strong>Fecha de Compra: </strong>" + objDataForContract.buyDate + "</p>" +
                                                "<p><strong>Fecha de Inicio: </strong>" + objDataForContract.startDate + "</p>" +
                                                "<p><strong>Valor de Inscripci&oacute;n: </strong> " + objDataForContract.inscriptionValue.ToString("C0") + "</p>" +
                                                "<p><strong>Valor del Plan: </strong> " + objDataForContract.planValue.ToString("C0") + "</p>" +
                                                "<p><strong>Sucursal: </strong>" + objDataForContract.branchName + "</p>" +
                                                "<p><strong>" + titleCardType + " </strong>" + objDataForContract.cardType + "</p>" +
                                                "</br></br><p>&nbsp;" + bodyAndContract + "</p>";


                        var contractToAttachment = new ConvertHTMLToPDF();
                        attachment = contractToAttachment.ConverToPDF(contratoCompleto);
                        // The file name uses year, month and day without zero padding; for a month
                        // of 3 and a day of 5 it ends in "-3-5.pdf".
                        nameForAttachment = "Contrato_Por_Plan_" + DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + ".pdf";
                        var _email = new SendMail();
                        // Sends two attachments: the generated contract PDF and the caller's own
                        // file, through the gym's mail settings.
                        return _email.SendMailFromGym(gymId, clientMail, subject, HTMLbody, attachment, nameForAttachment, attachment2, nameAttachment2);

                        #endregion

                    }
                    else
                    {
                        throw new Exception("El cliente no existe.");
                    }
                }
                else
                {
                    throw new Exception("La sucursal no se encontró");
                }
            }
            else
            {
                throw new Exception("El gimnasio no se encontró.");
            }
        }

        /// <summary>
        /// Same flow as the overload above, but the message carries only the generated contract
        /// PDF.
        /// </summary>
        public bool sendPDFContract(int gymId, string clientId, int invoiceId, int branchId, string clientMail, string subject, string HTMLbody)
        {
            GimnasioBll GimnasioBll = new GimnasioBll();
            SucursalesBll SucursalesBll = new SucursalesBll();
            ClientesBll ClientesBll = new ClientesBll();
            PlanesUsuarioBll PlanesUsuarioBll = new PlanesUsuarioBll();
            eDataToDownloadContract objDataForContract = new eDataToDownloadContract();
            string titleCardType = "";
            string bodyAndContract = "";
            string nameForAttachment = "";
            byte[] attachment;

            if (invoiceId == 0 || invoiceId.ToString() == string.Empty || branchId == 0 || branchId.ToString() == string.Empty || string.IsNullOrEmpty(clientId) || gymId == 0 || gymId.ToString() == string.Empty)
            {
                throw new Exception("Alguno de los datos enviados no es correcto, por lo tanto no se puede enviar el correo.");

            }

            if (GimnasioBll.ValidateGym(gymId))
            {
                if (SucursalesBll.ValidateBranch(gymId, branchId))
                {
                    if (ClientesBll.ValidateClient(clientId, gymId))
                    {
                        objDataForContract = PlanesUsuarioBll.GetDataContract(gymId, branchId, invoiceId, clientId);
                        if (objDataForContract == null)
                        {
                            throw new Exception("La factura no existe.");
                        }
                        #region prepares the clause and body to send

                        bool isCardType = false;

                        isCardType = objDataForContract.isCardType;
                        bodyAndContract = objDataForContract.contract;

                        if (isCardType)
                        {
                            titleCardType = "Tipo de Tarjeta:";
                        }
                        else
                        {
                            titleCardType = "Forma(s) de Pago:";
                        }
                        #endregion

                        #region To convert a HTML to PDF
                        string contratoCompleto = "<p style='text-align: center;'><strong>CONTRATO</strong></p>" +
                                                "<p><strong>Cliente: </strong>" + objDataForContract.clientName + "</p>" +
                                                "<p><strong>C&eacute;dula: </strong>" + objDataForContract.clientId + "</p>" +
                                                "<p><strong>Direcci&oacute;n: </strong>" + objDataForContract.clientAddress + "</p>" +
                                                "<p><strong>Tel&eacute;fono: </strong>" + objDataForContract.clientTelephone + "</p>" +
                                                "<p><strong>Celular: </strong>" + objDataForContract.clientCelular + "</p>" +
                                                "<p><strong>Email: </strong>" + objDataForContract.clientMail + "</p>" +
                                                "<p><strong>Tipo de Plan: </strong>" + objDataForContract.planType + "</p>" +
                                                "<p><strong>Fecha de Compra: </strong>" + objDataForContract.buyDate + "</p>" +
                                                "<p><strong>Fecha de Inicio: </strong>" + objDataForContract.startDate + "</p>" +
                                                "<p><strong>Valor de Inscripci&oacute;n: </strong> " + objDataForContract.inscriptionValue.ToString("C0") + "</p>" +
                                                "<p><strong>Valor del Plan: </strong> " + objDataForContract.planValue.ToString("C0") + "</p>" +
                                                "<p><strong>Sucursal: </strong>" + objDataForContract.branchName + "</p>" +
                                                "<p><strong>" + titleCardType + " </strong>" + objDataForContract.cardType + "</p>" +
                                                "</br></br><p>&nbsp;" + bodyAndContract + "</p>";


                        var contractToAttachment = new ConvertHTMLToPDF();
                        attachment = contractToAttachment.ConverToPDF(contratoCompleto);
                        nameForAttachment = "Contrato_Por_Plan_" + DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + ".pdf";
                        var _email = new SendMail();
                        // SendMailFromGym receives the single generated PDF and its name here.
                        return _email.SendMailFromGym(gymId, clientMail, subject, HTMLbody, attachment, nameForAttachment);

                        #endregion

                    }
                    else
                    {
                        throw new Exception("El cliente no existe.");
                    }
                }
                else
                {
                    throw new Exception("La sucursal no se encontró");
                }
            }
            else
            {
                throw new Exception("El gimnasio no se encontró.");
            }
        }

        /// <summary>
        /// Fills a payment-success mail body from the gym's template or, when the template is
        /// blank, from a built-in one. Any exception during the filling makes it return an empty
        /// string.
        /// </summary>
        public string buildBodyWebPaySuccess(string body, string clientName, string clientMail,
                                           string branchName, string planName, string startDate,
                                           string contract, string planType, string inscriptionValue, string userName,
                                           string clientId, int gymId)
        {
            try
            {
                // For the plan name "COBROS ADICIONALES", start date and plan type both read "No
                // aplica"; otherwise they are trimmed. This runs before the null checks below, so
                // a null plan name, start date or plan type ends in the catch and an empty result.
                startDate = planName.Trim() == "COBROS ADICIONALES" ? "No aplica" : startDate.Trim();
                planType = planName.Trim() == "COBROS ADICIONALES" ? "No aplica" : planType.Trim();

                // A template of only whitespace counts as empty and takes the built-in template
                // branch.
                if (body.Trim() != string.Empty)
                {
                    // The null defaults apply only in this branch; the built-in template branch
                    // calls Trim on contract and plan type without them.
                    contract = contract ?? "";
                    startDate = startDate ?? "";
                    planType = planType ?? "";
                    inscriptionValue = inscriptionValue ?? "";
                    // Each placeholder is replaced in three spellings: as written, all lowercase
                    // and all uppercase. For example "##NombreCliente##", "##nombrecliente##" and
                    // "##NOMBRECLIENTE##" are filled, but a mixed form like "##Nombrecliente##" is
                    // left as is.
                    body = body
                        .Replace("##NombreCliente##", clientName.Trim())
                        .Replace("##NombreCliente##".ToLower(), clientName.Trim())
                        .Replace("##NombreCliente##".ToUpper(), clientName.Trim());

                    body = body
                        .Replace("##CorreoCliente##", clientMail.Trim())
                        .Replace("##CorreoCliente##".ToLower(), clientMail.Trim())
                        .Replace("##CorreoCliente##".ToUpper(), clientMail.Trim());

                    body = body
                        .Replace("##NombreSucursal##", branchName.Trim())
                        .Replace("##NombreSucursal##".ToLower(), branchName.Trim())
                        .Replace("##NombreSucursal##".ToUpper(), branchName.Trim());

                    body = body
                        .Replace("##NombrePlan##", planName.Trim())
                        .Replace("##NombrePlan##".ToLower(), planName.Trim())
                        .Replace("##NombrePlan##".ToUpper(), planName.Trim());

                    body = body
                        .Replace("##FechaInicio##", startDate.Trim())
                        .Replace("##FechaInicio##".ToLower(), startDate.Trim())
                        .Replace("##FechaInicio##".ToUpper(), startDate.Trim());

                    body = body
                        .Replace("##Contrato##", contract.Trim())
                        .Replace("##Contrato##".ToLower(), contract.Trim())
                        .Replace("##Contrato##".ToUpper(), contract.Trim());

                    body = body
                        .Replace("##TipoPlan##", planType.Trim())
                        .Replace("##TipoPlan##".ToLower(), planType.Trim())
                        .Replace("##TipoPlan##".ToUpper(), planType.Trim());

                    body = body
                        .Replace("##ValorInscripcion##", inscriptionValue.Trim())
                        .Replace("##ValorInscripcion##".ToLower(), inscriptionValue.Trim())
                        .Replace("##ValorInscripcion##".ToUpper(), inscriptionValue.Trim());

                    // The plan history decides whether login details are shown: more than one
                    // entry blanks the user and password placeholders, while one entry or none
                    // fills them with the user name and the client id.
                    PlanesUsuarioBll bllPlanesUsuario = new PlanesUsuarioBll(gymId);
                    List<object> listaHistorialPlanes = new List<object>();
                    listaHistorialPlanes = bllPlanesUsuario.GetHistorialPlanes(clientId, gymId);
                    if (listaHistorialPlanes.Count > 1)
                    {
                        body = body
                          .Replace("##NombreUsuario##", "")
                          .Replace("##NombreUsuario##".ToLower(), "")
                          .Replace("##NombreUsuario##".ToUpper(), "");

                        body = body
                            .Replace("##Clave##", "")
                            .Replace("##Clave##".ToLower(), "")
                            .Replace("##Clave##".ToUpper(), "");
                    }
                    else
                    {
                        body = body
                           .Replace("##NombreUsuario##", userName.Trim())
                           .Replace("##NombreUsuario##".ToLower(), userName.Trim())
                           .Replace("##NombreUsuario##".ToUpper(), userName.Trim());

                        body = body
                            .Replace("##Clave##", clientId.Trim())
                            .Replace("##Clave##".ToLower(), clientId.Trim())
                            .Replace("##Clave##".ToUpper(), clientId.Trim());
                    }


                    // The PDF marker is always removed from the body; sendMailContract checks the
                    // raw template for it instead.
                    body = body
                        .Replace("##ContratoPDF##", "")
                        .Replace("##ContratoPDF##".ToLower(), "")
                        .Replace("##ContratoPDF##".ToUpper(), "");
                    return body;
                }
                else
                {
                    // Built-in template used when the gym has none; it contains only client, plan,
                    // plan type, start date and branch placeholders.
                    body = @"<P>Hola ##NombreCliente## tu pago fue exitoso.</P>
                        <P> Plan adquirido: ##NombrePlan## 
                        <p> Tipo de plan: ##TipoPlan## 
                        <P> Fecha de inicio: ##FechaInicio## 
                        <P> Sucursal: ##NombreSucursal## 
                        <P ></P > ";

                    body = body
                       .Replace("##NombreCliente##", clientName.Trim())
                       .Replace("##NombreCliente##".ToLower(), clientName.Trim())
                       .Replace("##NombreCliente##".ToUpper(), clientName.Trim());

                    body = body
                        .Replace("##NombreSucursal##", branchName.Trim())
                        .Replace("##NombreSucursal##".ToLower(), branchName.Trim())
                        .Replace("##NombreSucursal##".ToUpper(), branchName.Trim());

                    body = body
                        .Replace("##NombrePlan##", planName.Trim())
                        .Replace("##NombrePlan##".ToLower(), planName.Trim())
                        .Replace("##NombrePlan##".ToUpper(), planName.Trim());

                    body = body
                        .Replace("##FechaInicio##", startDate.Trim())
                        .Replace("##FechaInicio##".ToLower(), startDate.Trim())
                        .Replace("##FechaInicio##".ToUpper(), startDate.Trim());

                    body = body
                       .Replace("##Contrato##", contract.Trim())
                       .Replace("##Contrato##".ToLower(), contract.Trim())
                       .Replace("##Contrato##".ToUpper(), contract.Trim());

                    body = body
                       .Replace("##TipoPlan##", planType.Trim())
                       .Replace("##TipoPlan##".ToLower(), planType.Trim())
                       .Replace("##TipoPlan##".ToUpper(), planType.Trim());

                    // The contract and plan type are trimmed here with no null default, so a null
                    // contract in this branch also ends in the catch and an empty result.
                    return body;
                }
            }
            catch (Exception)
            {
                // Every failure above, including null arguments, comes back as an empty body
                // rather than an exception.
                return "";
            }
        }

        /// <summary>
        /// Sends the payment-success mail with a caller attachment, choosing between the PDF
        /// contract flow and a plain message according to the gym's template.
        /// </summary>
        public bool sendMailContract(string clientName, string clientMail,
            string branchName, string planName, string startDate,
            string contract, string planType, string inscriptionValue,
            string userName, string clientId, int gymId, int branchId, int invoiceId,
            string subject, byte[] attachment, string nameAttachment
            )
        {
            FormatoCorreoBll formatoCorreoBLL = new FormatoCorreoBll(gymId);
            // The template is looked up by the fixed format name "Pago Exitoso Web" for the gym.
            string bodyOfformato = formatoCorreoBLL.GetCuerpoFormato("Pago Exitoso Web", gymId);

            string body = buildBodyWebPaySuccess(
                  bodyOfformato,//valor de la propiedad
                  clientName, //cliente name
                  clientMail, //cliente mail
                  branchName, //cliente sucursal
                  planName,//detalle plan
                  startDate,//fecha de inicio
                  contract, //contrato
                  planType,//tipo de plan
                  inscriptionValue, //valor de inscripción
                  userName,//usuario
                  clientId,//clave
                  gymId
                   );

            // The raw template is tested, not the built body, because buildBodyWebPaySuccess has
            // already removed the "##ContratoPDF##" marker from the body.
            if (bodyOfformato.Contains("##ContratoPDF##"))
            {
                //send pdf
                return sendPDFContract(gymId, clientId, invoiceId, branchId, clientMail, subject, body, attachment, nameAttachment);
            }
            else
            {
                //send only body                    
                var _email = new SendMail();
                // Without the marker, the filled body is sent with only the caller's attachment
                // and no generated contract.
                return _email.SendMailFromGym(gymId, clientMail, subject, body, attachment, nameAttachment);
            }
        }

        /// <summary>
        /// Same as the overload above, but without a caller attachment.
        /// </summary>
        public bool sendMailContract(string clientName, string clientMail,
             string branchName, string planName, string startDate,
             string contract, string planType, string inscriptionValue,
             string userName, string clientId, int gymId, int branchId, int invoiceId,
             string subject
             )
        {
            FormatoCorreoBll formatoCorreoBLL = new FormatoCorreoBll(gymId);
            string bodyOfformato = formatoCorreoBLL.GetCuerpoFormato("Pago Exitoso Web", gymId);

            string body = buildBodyWebPaySuccess(
                  bodyOfformato,//valor de la propiedad
                  clientName, //cliente name
                  clientMail, //cliente mail
                  branchName, //cliente sucursal
                  planName,//detalle plan
                  startDate,//fecha de inicio
                  contract, //contrato
                  planType,//tipo de plan
                  inscriptionValue, //valor de inscripción
                  userName,//usuario
                  clientId,//clave
                  gymId
                   );

            // The marker is again looked for in the raw template, which still contains it.
            if (bodyOfformato.Contains("##ContratoPDF##"))
            {
                //send pdf
                return sendPDFContract(gymId, clientId, invoiceId, branchId, clientMail, subject, body);
            }
            else
            {
                //send only body                    
                var _email = new SendMail();
                // A null attachment and an empty name are passed to send the body with no file.
                return _email.SendMailFromGym(gymId, clientMail, subject, body, null, "");
            }
        }

        /// <summary>
        /// Same procedure call as TablaDeInformesContrato, with one more parameter for the
        /// commercial employee filter.
        /// </summary>
        private DataTable TablaDeInformesContrato2(string action, int gymId, string clientId, DateTime desde, DateTime hasta, int branchId, int contractType, string contractList,string ddlcomercialEmpleado, string IdentificacionUsuario)
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {
                string connectionString = dataContext.Connection.ConnectionString;

                using (var cn = new SqlConnection(connectionString))
                using (var cmd = new SqlCommand("spReporteContratos", cn))
                {

                    DataTable tablaSQL = new DataTable();

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;

                    if (string.IsNullOrEmpty(clientId) || clientId == "0")
                    {
                        clientId = string.Empty;
                    }

                    if (string.IsNullOrEmpty(branchId.ToString()))
                    {
                        branchId = 0;
                    }

                    cmd.Parameters.AddWithValue("@action", action);
                    cmd.Parameters.AddWithValue("@gymId", gymId);
                    cmd.Parameters.AddWithValue("@clientId", clientId);
                    cmd.Parameters.AddWithValue("@dtmFechaInicial", desde.ToString("yyyyMMdd"));
                    cmd.Parameters.AddWithValue("@dtmFechaFinal", hasta.ToString("yyyyMMdd"));
                    cmd.Parameters.AddWithValue("@branchId", branchId);
                    cmd.Parameters.AddWithValue("@contractType", contractType);
                    cmd.Parameters.AddWithValue("@contractList", contractList);
                    // This is the only parameter the two report helpers do not share; the
                    // procedure receives it only through this method.
                    cmd.Parameters.AddWithValue("@ddlcomercialEmpleado", ddlcomercialEmpleado);

                    using (var sda = new SqlDataAdapter(cmd))
                    {
                        sda.Fill(tablaSQL);

                        return tablaSQL;
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene los tipos de contrato por gimnasio
        /// </summary>
        /// <param name="idGym"></param>
        /// <returns></returns>
        public List<EKeyValue> GetTiposContratoByGym(int idGym)
        {
            using (AbstractEntityDataContext dataContex = instanciaOBJCn())
            {
                // Lists every contract type ordered by code as key/value pairs, with the numeric
                // code converted to text, for example code 3 as key "3".
                return dataContex.gim_tipo_contrato.OrderBy(TC => TC.gim_codigo_contrato).Select(TC => new EKeyValue { key = TC.gim_codigo_contrato.ToString(), value = TC.gim_descripcion }).ToList();
            }
        }

        /// <summary>
        /// Retorna el último contrato firmado por el cliente
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="cc"></param>
        /// <returns>El último contrato firmado, o null si no hay ninguno</returns>
        public gim_detalle_contrato UltimoContratoFirmadosPorCliente(int cdgimnasio, string cc)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // Orders the client's signed records by signature date, newest first, and takes
                // the first; among rows with equal dates the query does not fix which one is
                // returned.
                return objCn.gim_detalle_contrato.Where(p => p.cdgimnasio == cdgimnasio && p.dtcont_doc_cliente == Convert.ToDouble(cc)).OrderByDescending(p => p.dtcont_fecha_firma).FirstOrDefault();
            }
        }
    }
}
