/*
 * Reads and maintains a gym's additional-charge rows in gim_cobros_adicionales. Most reads go
 * through a LINQ to SQL data context, while the report and main-query methods run stored
 * procedures on a SqlConnection built from that context's connection string. The gym number given
 * to the constructor only chooses which context instanciaOBJCn opens; the rows themselves are
 * filtered by the gym passed to each method, and several methods open a default context directly
 * whatever the constructor received. Insert and Update also write an audit movement through
 * MovementsBll with JSON images of the record, and Insert numbers the new charge with
 * getIdConsecutivo.
 */
using System;
using System.Linq;
using NorriVo.Core.DAL;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using NorriVo.Core.Helpers;


namespace NorriVo.Core.BLL
{
    public class CobrosAdicionalesBll
    {
        /// <summary>
        /// Gym number fixed at construction; zero, which the parameterless constructor sets, makes
        /// instanciaOBJCn open the default data context instead of a gym-specific one.
        /// </summary>
        int _cdgimnasio = 0;
        public CobrosAdicionalesBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public CobrosAdicionalesBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Chooses the data context for the read methods: with _cdgimnasio 0 it calls the
        /// parameterless constructor, otherwise the gym overload, so an instance built with 5 opens
        /// AbstractEntityDataContext(5). Callers wrap the result in using, so every query gets a
        /// fresh context that is disposed when the method returns.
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

        #region Select Lista Cobros Adicionales con Parametros
        /// <summary>
        /// Active charges only, because bitestado must be exactly true, so null and false are both
        /// left out; results are sorted by description. ToList materialises the rows before the
        /// context is disposed, so no deferred query escapes the using block.
        /// </summary>
        public List<gim_cobros_adicionales> GetListaCobrosAdicionales(int cdgimnasio)
        {
            using (AbstractEntityDataContext objcn = this.instanciaOBJCn())
            {
                List<gim_cobros_adicionales> resultado;
                resultado = (from ca in objcn.gim_cobros_adicionales
                            where ca.cdgimnasio == cdgimnasio && ca.cobro_adi_bitestado == true
                            orderby ca.detalle_cobro
                                   select ca).ToList();
                return resultado;
            }
        }

        /// <summary>
        /// Charges whose points-scheme flag is true or null are included; only an explicit false
        /// leaves them out.
        /// </summary>
        /// <summary>
        /// The gym's additional charges agreed with the company of this NIT
        /// (gim_empresasclientes_DetalleCobroAdicional), by description.
        /// </summary>
        public List<gim_cobros_adicionales> GetListaCobrosAdicionalesEmpresasCliente(int cdgimnasio, string nit)
        {
            // A null NIT becomes an empty string and outer spaces are trimmed, so " 900 " and
            // "900" match the same detail rows, while null matches only rows whose FKstrNit is
            // empty.
            string strNit = (nit ?? "").Trim();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                // The join yields a charge once per matching detail row, and Distinct collapses
                // those repeats to one entry per charge; unlike most lists here, inactive charges
                // are not filtered out.
                return (from ca in dc.gim_cobros_adicionales
                        join dca in dc.gim_empresasclientes_DetalleCobroAdicional on ca.nro_cobro equals dca.FKcodigoCobro
                        where ca.cdgimnasio == cdgimnasio && dca.cdgimnasio == cdgimnasio && dca.FKstrNit == strNit
                        orderby ca.detalle_cobro
                        select ca).Distinct().ToList();
            }
        }

        /// <summary>
        /// Uses the same active filter and description order as GetListaCobrosAdicionales, narrowed
        /// by the points-scheme flag as described in the comment above.
        /// </summary>
        public List<gim_cobros_adicionales> GetListaCobrosAdicionalesPuntos(int cdgimnasio)
        {
            using (AbstractEntityDataContext objcn = this.instanciaOBJCn())
            {
                List<gim_cobros_adicionales> resultado;
                resultado = (from ca in objcn.gim_cobros_adicionales
                            where ca.cdgimnasio == cdgimnasio && ca.cobro_adi_bitestado == true && ca.cobro_adi_boolesquemapuntos != false   orderby ca.detalle_cobro
                            select ca).ToList();
                return resultado;
            }
        }
        /// <summary>
        /// Active charges of one branch, matched on cobro_adi_sucursal and sorted by description.
        /// The filter is identical to GetListaCobrosAdicionalesSucursal below, so both return the
        /// same rows for the same arguments.
        /// </summary>
        public List<gim_cobros_adicionales> GetListaCobrosAdicionalesSucursales(int cdgimnasio , int idsucursal)
        {
            using (AbstractEntityDataContext objcn = this.instanciaOBJCn())
            {
                List<gim_cobros_adicionales> resultado;
                resultado = (from ca in objcn.gim_cobros_adicionales
                             where ca.cdgimnasio == cdgimnasio && ca.cobro_adi_bitestado == true && ca.cobro_adi_sucursal == idsucursal
                             orderby ca.detalle_cobro
                             select ca).ToList();
                return resultado;
            }
        }
        public List<gim_cobros_adicionales> GetListaCobrosAdicionalesSucursal(int cdgimnasio, int sucursal)
        {
            using (AbstractEntityDataContext objcn = this.instanciaOBJCn())
            {
                List<gim_cobros_adicionales> resultado;
                resultado = (from ca in objcn.gim_cobros_adicionales
                             where ca.cdgimnasio == cdgimnasio && ca.cobro_adi_bitestado == true && ca.cobro_adi_sucursal == sucursal
                             orderby ca.detalle_cobro
                             select ca).ToList();
                return resultado;
            }
        }

        /// <summary>
        /// Returns the same rows in the same order as GetListaCobrosAdicionales, written in method
        /// syntax.
        /// </summary>
        public List<gim_cobros_adicionales> GetAdditionalCashingList(int gymId)
        {
            using (AbstractEntityDataContext objcn = this.instanciaOBJCn())
            {
                List<gim_cobros_adicionales> result = objcn.gim_cobros_adicionales
                    .Where(ca => ca.cdgimnasio == gymId && ca.cobro_adi_bitestado == true)
                    .OrderBy(ca => ca.detalle_cobro).ToList();
                return result;
            }
        }

        /// <summary>
        /// Charges flagged for personal training. There is no active-state filter and no ordering,
        /// so inactive charges are included and the row order is whatever the database returns.
        /// </summary>
        public List<gim_cobros_adicionales> GetListaCobrosAdicionalesEntrenamientoPersonalizado(int cdgimnasio) {
            using (AbstractEntityDataContext objcn = this.instanciaOBJCn()) {
                List<gim_cobros_adicionales> resultado;
                resultado = (from ca in objcn.gim_cobros_adicionales
                             where ca.cdgimnasio == cdgimnasio && ca.cobro_adi_bitentrenamiento == true
                             select ca).ToList();
                return resultado;
            }
        }

        /// <summary>
        /// Returns null both when the number does not exist for the gym and when the charge exists
        /// but is inactive; GetCobroAdicionalByIdCobro2 drops the active condition.
        /// </summary>
        public gim_cobros_adicionales GetCobroAdicionalByIdCobro(int IdCobro, int cdgimnasio,int sucursal) {
            using (AbstractEntityDataContext objcn = this.instanciaOBJCn()) {
                return objcn.gim_cobros_adicionales.FirstOrDefault(p => p.nro_cobro == IdCobro && p.cdgimnasio == cdgimnasio && p.cobro_adi_bitestado == true);          
            }        
        }

        /// <summary>
        /// Runs spAdditionalCashingToReport and maps each result row to a partly filled
        /// gim_cobros_adicionales. An empty result gives an empty list, not null.
        /// </summary>
        public List<gim_cobros_adicionales> GetAdditionalCashingPersonalizedTraining(int gymId, int branchId, DateTime fromDate, DateTime toDate, string nit)
        {
            using (AbstractEntityDataContext objcn = this.instanciaOBJCn())
            {
                List<gim_cobros_adicionales> _lstCobrosAdicionales = new List<gim_cobros_adicionales>();
                // The procedure runs on its own SqlConnection opened from the context's connection
                // string, so it reaches the same database the context selected.
                string cnn = objcn.Connection.ConnectionString;
                string _sp = "spAdditionalCashingToReport";
                using (SqlConnection _connection = new SqlConnection(cnn))
                {
                    _connection.Open();
                    DataTable _dt = new DataTable();
                    var tsMin = new TimeSpan(00, 00, 00);
                    var tsMax = new TimeSpan(23, 59, 59);
                    // The range is widened to whole days. A fromDate at 14:30 becomes 00:00:00 of
                    // that day, and a toDate at 08:00 becomes 23:59:59 of its day, so both end
                    // days are included up to their last full second.
                    fromDate = fromDate.Date + tsMin;
                    toDate = toDate.Date + tsMax;

                    using (SqlCommand cmd = new SqlCommand(_sp, _connection))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@gymId", SqlDbType.Int).Value = gymId;
                        cmd.Parameters.Add("@branchId", SqlDbType.Int).Value = branchId;
                        cmd.Parameters.Add("@fromDate", SqlDbType.DateTime).Value = fromDate;
                        cmd.Parameters.Add("@toDate", SqlDbType.DateTime).Value = toDate;
                        cmd.Parameters.Add("@nit", SqlDbType.VarChar).Value = nit;

                        SqlDataReader _dt2 = cmd.ExecuteReader();
                        // DataTable.Load reads the whole reader before the connection is disposed
                        // on the next line, so the loop below works only on rows already held in
                        // memory.
                        _dt.Load(_dt2);
                        _connection.Dispose();

                        if (_dt != null)
                        {
                            if (_dt.Rows.Count > 0)
                            {
                                foreach (DataRow row in _dt.Rows)
                                {
                                    gim_cobros_adicionales item = new gim_cobros_adicionales();

                                    // Only the number, description and branch are copied; every
                                    // other property keeps its default. nro_cobro must hold a
                                    // number, because Convert.ToInt32 throws FormatException on
                                    // text such as an empty value.
                                    item.nro_cobro = Convert.ToInt32(row["nro_cobro"].ToString());
                                    item.detalle_cobro = row["detalle_cobro"].ToString();
                                    // A DataRow gives DBNull.Value for a NULL column, and its
                                    // ToString is an empty string, so a NULL branch takes the ""
                                    // test and becomes 0; any other value must parse as an
                                    // integer.
                                    item.cobro_adi_sucursal = row["cobro_adi_sucursal"] == null ? 0 : row["cobro_adi_sucursal"].ToString() == "" ? 0 : Convert.ToInt32(row["cobro_adi_sucursal"].ToString());
                                    _lstCobrosAdicionales.Add(item);
                                }
                            }
                        }
                        return _lstCobrosAdicionales;
                    }
                }
            }
        }

        #endregion

        #region Consecutivos de cobros adicionales
        /// <summary>
        /// Next charge number for a gym: the highest nro_cobro over all its rows, active or not and
        /// in every branch, plus one. For example, existing numbers 3, 7 and 12 give 13, and a gym
        /// with no rows starts at 1.
        /// </summary>
        public Int32 getIdConsecutivo(Int32 cdgimnasio)
        {
            List<gim_cobros_adicionales> listaConsultaCobrosAdicionales = new List<gim_cobros_adicionales>();
            listaConsultaCobrosAdicionales = this.listaCobrosAdicionales(cdgimnasio);
            Int32 _consecutivo = 1;
            if ((listaConsultaCobrosAdicionales != null) && (listaConsultaCobrosAdicionales.Count > 0))
            {
                _consecutivo = listaConsultaCobrosAdicionales.Max(p => p.nro_cobro) + 1;
            }
            return _consecutivo;
        }
        /// <summary>
        /// Every charge row of the gym, including inactive ones and all branches, ordered by
        /// nro_cobro; getIdConsecutivo takes its maximum from this list.
        /// </summary>
        public List<gim_cobros_adicionales> listaCobrosAdicionales(Int32 cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = this.instanciaOBJCn())
            {
                List<gim_cobros_adicionales> listaCobrosAdicionales;
                listaCobrosAdicionales = ((from cobro in objCn.gim_cobros_adicionales
                                           where cobro.cdgimnasio == cdgimnasio
                                           orderby cobro.nro_cobro
                                           select cobro).ToList());
                return listaCobrosAdicionales;
            }
        }
        #endregion

        #region Select Cobros Adicionales x Cdgimnasio & nro_cobro
        /// <summary>
        /// Seleccion de cobro adicional por campo cdgimnasio y nro_cobro
        /// </summary>
        public gim_cobros_adicionales GetCobroAdicionalByIdCobro2(int IdCobro, int cdgimnasio, int sucursal)
        {
            // Unlike GetCobroAdicionalByIdCobro, this also returns inactive charges; it gives null
            // only when no row of the gym has this number.
            using (AbstractEntityDataContext objcn = this.instanciaOBJCn())
            {
                return objcn.gim_cobros_adicionales.FirstOrDefault(p => p.nro_cobro == IdCobro && p.cdgimnasio == cdgimnasio);
            }
        }
        #endregion

        #region Consulta principal de cobros adicionales
        /// <summary>
        /// Consulta retorna DataTable con todos los campos de la tabla gim_cobros_adicionales
        /// </summary>
        public DataTable ConsultaPrincipalCobrosAdicionales(Int32 cdgimnasio, Int32 intSucursal)
        {
            try
            {
                DataTable objDataTable = new DataTable("XD");
                // A default context is opened only to read its connection string, whatever gym the
                // constructor received; the context itself is never queried.
                AbstractEntityDataContext objAbs = new AbstractEntityDataContext();
                string sqlCnn = objAbs.Connection.ConnectionString;
                SqlConnection objSQLConnection = new SqlConnection(sqlCnn);
                SqlCommand objSQLCommand = new SqlCommand("[spCobrosAdicionales]", objSQLConnection);
                objSQLCommand.CommandType = CommandType.StoredProcedure;
                // A CommandTimeout of 0 lets the procedure run with no time limit.
                objSQLCommand.CommandTimeout = 0;
                objSQLCommand.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                objSQLCommand.Parameters.AddWithValue("@intSucursal", intSucursal);
                // @strTipoAccion selects which action spCobrosAdicionales performs, and this
                // method always requests SeleccionarTodo.
                objSQLCommand.Parameters.AddWithValue("@strTipoAccion", "SeleccionarTodo");
                SqlDataAdapter objSQLDataAdapter = new SqlDataAdapter(objSQLCommand);
                // Fill opens the closed connection itself and closes it again after reading, so
                // the table is complete before the explicit Close below.
                objSQLDataAdapter.Fill(objDataTable);
                objSQLConnection.Close();
                return objDataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Obtener informe de movimientos de cobros adicionales
        /// <summary>
        /// Metodo que obtiene el informe de movimientos de cobros adicionales
        /// </summary>
        /// <param name="cobroAdicional">cobro adicional de todos</param>
        /// <param name="tipoMovimiento">tipo de movimiento de todos</param>
        /// <param name="fechaInicial">fecha inicial del informe</param>
        /// <param name="fechaFinal">fecha final del informe</param>
        /// <returns>lista de informe de movimientos</returns>
        public List<NorriVo.Core.Entidades.eInformeDeMovimientosDeCobrosAdicionales> GetinformeMovimientosCobrosAdicionales(string cobroAdicional, string tipoMovimiento, DateTime fechaInicial, DateTime fechaFinal)
        {
            try
            {
                // The start bound is compared as text formatted by the current culture, including
                // the non-breaking space inside the time marker. When it equals this exact string
                // it is replaced by the fixed lower bound parsed below; under cultures that format
                // dates differently the test never matches and the value passes through unchanged.
                if (fechaInicial.ToString() == "19/01/2001 12:00:00 a.\u00A0m.")
                {
                    fechaInicial = DateTime.Parse("2000-01-01");
                }
                // The end bound gets the same text test and, on a match, takes the fixed upper
                // bound parsed below.
                if (fechaFinal.ToString() == "19/01/2001 12:00:00 a.\u00A0m.")
                {
                    fechaFinal = DateTime.Parse("2050-12-12");
                }
                List<NorriVo.Core.Entidades.eInformeDeMovimientosDeCobrosAdicionales> lista = new List<NorriVo.Core.Entidades.eInformeDeMovimientosDeCobrosAdicionales>();
                // As in ConsultaPrincipalCobrosAdicionales, the context serves only to supply the
                // connection string of the default database.
                AbstractEntityDataContext _context = new AbstractEntityDataContext();
                string sqlCnn = _context.Connection.ConnectionString;
                SqlConnection objSQLConnection = new SqlConnection(sqlCnn);
                // The procedure's result columns are read by name below, so a column missing from
                // its output makes the DataRow indexer throw ArgumentException.
                SqlCommand objSQLCommand = new SqlCommand("sp_informeMovimientosCobrosAdicionales", objSQLConnection);
                objSQLCommand.CommandType = CommandType.StoredProcedure;
                objSQLCommand.CommandTimeout = 0;
                // cobroAdicional must be numeric text. Convert.ToInt32 turns null into 0 and
                // throws FormatException on other text, before any database call is made.
                objSQLCommand.Parameters.AddWithValue("@cobroAdicional", Convert.ToInt32(cobroAdicional));
                objSQLCommand.Parameters.AddWithValue("@tipoMovimiento", tipoMovimiento);
                objSQLCommand.Parameters.AddWithValue("@fechaInicial", fechaInicial);
                objSQLCommand.Parameters.AddWithValue("@fechaFinal", fechaFinal);
                DataTable respuesta = new DataTable("XD");
                SqlDataAdapter objSQLDataAdapter = new SqlDataAdapter(objSQLCommand);
                objSQLDataAdapter.Fill(respuesta);
                objSQLConnection.Close();
                if (respuesta != null)
                {
                    if (respuesta.Rows.Count > 0)
                    {
                        foreach (DataRow fila in respuesta.Rows)
                        {
                            NorriVo.Core.Entidades.eInformeDeMovimientosDeCobrosAdicionales informe = new NorriVo.Core.Entidades.eInformeDeMovimientosDeCobrosAdicionales();
                            // All nine columns are copied through ToString, so a NULL column
                            // becomes an empty string, and numbers and dates take the current
                            // culture's text format.
                            informe.Nro = fila["nro"].ToString();
                            informe.Detalle = fila["detalle"].ToString();
                            informe.Sucursal = fila["suc"].ToString();
                            informe.Tipo = fila["tipo"].ToString();
                            informe.Descripcion = fila["descrip"].ToString();
                            informe.Cantidad = fila["canti"].ToString();
                            informe.CantidadFinal = fila["CantFinal"].ToString();
                            informe.Fecha = fila["fecha"].ToString();
                            informe.Usuario = fila["usuario"].ToString();
                            lista.Add(informe);
                        }
                    }
                }
                // An empty result returns null rather than an empty list, so callers must test for
                // null before iterating.
                if (lista != null && lista.Count > 0)
                {
                    return lista;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }  
        #endregion

        #region DropListDown
        /// <summary>
        /// Lista de cobros adicionales para el despleagable de productos
        /// </summary>
        public List<NorriVo.Core.Entidades.DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio,int idSucursal)
        {
            // All charges of one branch, active or inactive, returned as description and value
            // pairs ordered by number, with the number turned into text for Value.
            using (AbstractEntityDataContext objcn = this.instanciaOBJCn())
            {
                List<NorriVo.Core.Entidades.DropDownInfoEntityString> result = objcn.gim_cobros_adicionales
                    .Where(cobro => cobro.cdgimnasio == cdgimnasio && cobro.cobro_adi_sucursal == idSucursal)
                    .OrderBy(cobro => cobro.nro_cobro)
                    .Select(cobro => new NorriVo.Core.Entidades.DropDownInfoEntityString() { Description = cobro.detalle_cobro, Value = cobro.nro_cobro.ToString() }).Distinct().ToList();

                return result;
            }
        }

        public List<NorriVo.Core.Entidades.DropDownInfoEntityStringWithState> GetDropDownListInfoWithState(int cdgimnasio)
        {
            using (AbstractEntityDataContext objcn = this.instanciaOBJCn())
            {
                // The filter keeps only rows whose bitestado is true, so the cast of the nullable
                // flag cannot fail, and activo is true for every item returned.
                List<NorriVo.Core.Entidades.DropDownInfoEntityStringWithState> result = objcn.gim_cobros_adicionales
                    .Where(ac => ac.cdgimnasio == cdgimnasio && ac.cobro_adi_bitestado == true)
                    .OrderBy(ac => ac.detalle_cobro)
                    .Select(ac => new NorriVo.Core.Entidades.DropDownInfoEntityStringWithState() { Description = ac.detalle_cobro, Value = ac.nro_cobro.ToString(), activo = (bool)ac.cobro_adi_bitestado }).Distinct().ToList();

                return result;
            }
        }

        public List<NorriVo.Core.Entidades.DropDownInfoEntityString3> GetCobroAdicionalParaCuotadeAdministracion(int gymId)
        {
            using (AbstractEntityDataContext objcn = this.instanciaOBJCn())
            {
                // Active charges of the gym with their price. Value1 holds valor_cobro converted
                // to an integer and then to text, so the text carries no fractional part.
                List<NorriVo.Core.Entidades.DropDownInfoEntityString3> result = objcn.gim_cobros_adicionales
                    .Where(ca => ca.cdgimnasio == gymId && ca.cobro_adi_bitestado == true)
                    .Where(ca => ca.cdgimnasio == gymId && ca.cobro_adi_bitestado == true)
                    .OrderBy(ca => ca.detalle_cobro)
                    .Select(ca => new NorriVo.Core.Entidades.DropDownInfoEntityString3()
                    {
                        Value = ca.nro_cobro.ToString(),
                        Description = ca.detalle_cobro,
                        Value1 = (Convert.ToInt32(ca.valor_cobro)).ToString()
                    }).ToList();

                return result;
            }
        }
        #endregion

        #region Seleccion CobroAdicional Locker
        public gim_cobros_adicionales GetCobroAdicionarLocker(int cdgimnasio)
        {
            using (AbstractEntityDataContext objcn = this.instanciaOBJCn())
            {
                // Returns the first active locker-flagged charge of the gym, or null. No ordering
                // is applied, so when several rows match, this query does not fix which one comes
                // back.
                return objcn.gim_cobros_adicionales.FirstOrDefault(p => p.cdgimnasio == cdgimnasio && p.cobro_adi_bitestado == true && p.locker == true);
            }
        }
        #endregion

        #region Seleccion CobroAdicional By Id_DAtut
        public gim_cobros_adicionales GetCobroAdicionalById_DebitoAtuCuenta(int IdCobro, int cdgimnasio)
        {
            using (AbstractEntityDataContext objcn = this.instanciaOBJCn())
            {
                // Same filter as GetCobroAdicionalByIdCobro: null when the number is missing or
                // the charge is inactive.
                return objcn.gim_cobros_adicionales.FirstOrDefault(p => p.nro_cobro == IdCobro && p.cdgimnasio == cdgimnasio && p.cobro_adi_bitestado == true);
            }
        }
        #endregion

        #region Insert Cobros adicionales
        /// <summary>
        /// Overwrites whatever nro_cobro the caller set with the number from getIdConsecutivo, then
        /// inserts through a default context rather than instanciaOBJCn. The audit movement is
        /// written only when the session employee has a non-empty identification; otherwise the
        /// charge is still saved and true is returned.
        /// </summary>
        public bool Insert(gim_cobros_adicionales cobro)
        {
            using (AbstractEntityDataContext objcn = new AbstractEntityDataContext())
            {
                cobro.nro_cobro = this.getIdConsecutivo(cobro.cdgimnasio);
                objcn.CommandTimeout = 0;
                objcn.gim_cobros_adicionales.InsertOnSubmit(cobro);
                objcn.SubmitChanges();

                MovementsBll oMove = new MovementsBll(cobro.cdgimnasio);
                string login = oMove.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                Helpers.ConvertEntityToJSON<gim_cobros_adicionales> convertToObjectMaovement = new ConvertEntityToJSON<gim_cobros_adicionales>();
                var movement = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = login,
                    TableName = "gim_cobros_adicionales",
                    TableNameShow = "Cobros adicionales",
                    TypeMovemnt = "I",
                    cdgimnasio = cobro.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = convertToObjectMaovement.GetJSONFromEntity(cobro)
                };
                if (!string.IsNullOrEmpty(login))
                {
                    oMove.Insert(movement);
                }
                return true;
            }
        }
        #endregion

        #region Actualizar Cobros adicionales
        /// <summary>
        /// Loads the stored charge by number and gym in a gym-specific context and throws when it
        /// is missing, naming the description in the message. The before-image is serialised before
        /// any property is copied, and the after-image only after SubmitChanges, so the audit row
        /// holds both states.
        /// </summary>
        public bool Update(gim_cobros_adicionales cobro)
        {
            using (AbstractEntityDataContext objcn = new AbstractEntityDataContext(cobro.cdgimnasio))
            {
                gim_cobros_adicionales cobroAdicional = new gim_cobros_adicionales();
                cobroAdicional = objcn.gim_cobros_adicionales.FirstOrDefault(p => p.nro_cobro == cobro.nro_cobro && p.cdgimnasio == cobro.cdgimnasio);
                if (cobroAdicional == null)
                {
                    throw new Exception("No se puede actualizar el cobro adicional " + cobro.detalle_cobro + " porque no existe.");
                }
                MovementsBll oMove = new MovementsBll(cobroAdicional.cdgimnasio);
                string login = oMove.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                Helpers.ConvertEntityToJSON<gim_cobros_adicionales> convertToObjectMaovement = new ConvertEntityToJSON<gim_cobros_adicionales>();
                var movement = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = login,
                    TableName = "gim_cobros_adicionales",
                    TableNameShow = "Cobros adicionales",
                    TypeMovemnt = "U",
                    cdgimnasio = cobroAdicional.cdgimnasio,
                    RegisterBefore = convertToObjectMaovement.GetJSONFromEntity(cobroAdicional)
                };

                cobroAdicional.nro_cobro = cobro.nro_cobro;
                cobroAdicional.detalle_cobro = cobro.detalle_cobro;
                cobroAdicional.por_iva = cobro.por_iva;
                // Stock counters are not taken from the argument. The stored cant_inicial,
                // cant_vend and cant_final are kept, and only a null becomes 0, so stock changes
                // go through ActualizarCobroadicionalVendidos or mGuardarCobrosAdicionales.
                cobroAdicional.cant_inicial = (cobroAdicional.cant_inicial == null) ? 0 : cobroAdicional.cant_inicial;
                cobroAdicional.cant_vend = (cobroAdicional.cant_vend == null) ? 0 : cobroAdicional.cant_vend;
                cobroAdicional.cant_final = (cobroAdicional.cant_final == null) ? 0 : cobroAdicional.cant_final;
                // A nullable flag from the argument is stored as true only when it is exactly
                // true; null and false both store false. The same rule applies below to locker,
                // the points-scheme flag, bitestado and the training flag.
                cobroAdicional.sin_valor = (cobro.sin_valor.ToString() != null && cobro.sin_valor == true) ? true : false;
                cobroAdicional.sin_cantidad = (cobro.sin_cantidad.ToString() != null && cobro.sin_cantidad == true) ? true : false;
                cobroAdicional.codigo_barras = cobro.codigo_barras;
                cobroAdicional.@base = cobro.@base;
                cobroAdicional.valor_cobro = cobro.valor_cobro;                
                cobroAdicional.locker = ((cobro.locker.ToString() != "") && (cobro.locker.ToString() != null && cobro.locker == true)) ? true : false;                
                cobroAdicional.dias_locker = cobro.dias_locker;
                cobroAdicional.cobro_adi_modificado = cobro.cobro_adi_modificado;
                cobroAdicional.pla_cod_cuenta = cobro.pla_cod_cuenta;
                cobroAdicional.cobro_adi_sucursal = cobro.cobro_adi_sucursal;
                cobroAdicional.cobro_adi_boolesquemapuntos = cobro.cobro_adi_boolesquemapuntos.ToString() == "" ? false : cobro.cobro_adi_boolesquemapuntos == null ? false : cobro.cobro_adi_boolesquemapuntos;
                cobroAdicional.cobro_adi_valorneto = cobro.cobro_adi_valorneto;
                cobroAdicional.cobro_adi_codbar = cobro.cobro_adi_codbar;
                cobroAdicional.cobro_adi_bitestado = cobro.cobro_adi_bitestado.ToString() == "" ? false : cobro.cobro_adi_bitestado == null ? false : cobro.cobro_adi_bitestado;
                cobroAdicional.codigo_producto_interfaz_contable = cobro.codigo_producto_interfaz_contable;
                cobroAdicional.cuenta_contable = cobro.cuenta_contable;
                cobroAdicional.cobro_adi_bitentrenamiento = cobro.cobro_adi_bitentrenamiento.ToString() == "" ? false : cobro.cobro_adi_bitentrenamiento == null ? false : cobro.cobro_adi_bitentrenamiento;
                cobroAdicional.bits_replica = cobro.bits_replica;
                cobroAdicional.clasificacion_cobro = cobro.clasificacion_cobro;
                cobroAdicional.bitReactivation = cobro.bitReactivation;
                cobroAdicional.bitApportionmentRate = cobro.bitApportionmentRate;
                cobroAdicional.CashingsHealthCare = cobro.CashingsHealthCare;
                cobroAdicional.Centro_de_costos_1 = cobro.Centro_de_costos_1;
                cobroAdicional.Centro_de_costos_2 = cobro.Centro_de_costos_2;
                cobroAdicional.Centro_de_costos_3 = cobro.Centro_de_costos_3;
                cobroAdicional.Clave_de_Productos_y_Servicios = cobro.Clave_de_Productos_y_Servicios;
                cobroAdicional.UnidadMedicion = cobro.UnidadMedicion;
                objcn.SubmitChanges();

                // RegisterAfter is filled only once SubmitChanges has succeeded; if it throws, the
                // exception leaves the method and no audit movement is written.
                movement.RegisterAfter = convertToObjectMaovement.GetJSONFromEntity(cobroAdicional);
                if (!string.IsNullOrEmpty(login))
                {
                    oMove.Insert(movement);
                }

                return true;
            }
        }
        #endregion

        #region Actualizar cantidad de ventas realizadas
        /// <summary>
        /// Adjusts sold and remaining stock of one charge: tipo true adds cantidad to cant_vend,
        /// false subtracts it. Remaining stock is recomputed as cant_inicial minus cant_vend and
        /// floored at 0. Initial 50 and sold 10 with cantidad 5 give sold 15 and final 35; a false
        /// call with 3 then gives sold 12 and final 38; sold 48 plus 5 gives final 0, not -3.
        /// Returns false without saving when no row matches.
        /// </summary>
        public bool ActualizarCobroadicionalVendidos(int idcobros, int cdgimnasio, int idsucursal, int cantidad, bool tipo)
        {
            using (AbstractEntityDataContext objcn = new AbstractEntityDataContext(cdgimnasio))
            {
                gim_cobros_adicionales cobroactualizar = new gim_cobros_adicionales();
                cobroactualizar = objcn.gim_cobros_adicionales.FirstOrDefault(p => p.nro_cobro == idcobros && p.cdgimnasio == cdgimnasio);
                int vendidas = 0;
                int existencias = 0;
                if (cobroactualizar != null)
                {
                    if (tipo == true)
                    {
                        // Null counters are read as 0. Only the final count is floored, so
                        // cant_vend itself can become negative when a subtraction exceeds it.
                        vendidas = (Convert.ToInt32(cobroactualizar.cant_vend == null ? 0 : cobroactualizar.cant_vend)) + cantidad;
                        existencias = (Convert.ToInt32(cobroactualizar.cant_inicial == null ? 0 : cobroactualizar.cant_inicial)) - vendidas;
                    }
                    else
                    {
                        vendidas = (Convert.ToInt32(cobroactualizar.cant_vend == null ? 0 : cobroactualizar.cant_vend)) - cantidad;
                        existencias = (Convert.ToInt32(cobroactualizar.cant_inicial == null ? 0 : cobroactualizar.cant_inicial)) - vendidas;
                    }

                    cobroactualizar.cant_inicial = cobroactualizar.cant_inicial;
                    cobroactualizar.cant_vend = vendidas;
                    cobroactualizar.cant_final = (existencias < 0) ? 0 : existencias;
                    // Every successful call also overwrites bits_replica with this fixed string of
                    // ones.
                    cobroactualizar.bits_replica = "111111111111111111111111111111";
                    objcn.SubmitChanges();
                    return true;
                }
                return false;
            }
        }       
        #endregion

        /// <summary>
        /// Upserts a batch of charges keyed on number, gym and branch in one default context. It
        /// reports each item as a row of (true, number, branch, empty text) or (false, 0, 0, error
        /// message). Changes are submitted per item, so items saved before a failure stay saved.
        /// </summary>
        public DataTable mGuardarCobrosAdicionales(List<gim_cobros_adicionales> listaCobrosAdicionales)
        {
            using (AbstractEntityDataContext objcn = new AbstractEntityDataContext())
            {
                DataTable _dtRespuesta = new DataTable("RespCobrosAdicionales");
                _dtRespuesta.Columns.Add("bActualizo", typeof(bool));
                _dtRespuesta.Columns.Add("nro_cobro", typeof(int));
                _dtRespuesta.Columns.Add("cobro_adi_sucursal", typeof(int));
                _dtRespuesta.Columns.Add("ErrorGenerado", typeof(string));

                try
                {
                    List<gim_cobros_adicionales> _listaCobrosAdicionalesInsertar = new List<gim_cobros_adicionales>();

                    foreach (gim_cobros_adicionales item in listaCobrosAdicionales)
                    {
                        try
                        {
                            // The branch is part of the key here, so the same number in another
                            // branch counts as a new row and is inserted.
                            gim_cobros_adicionales _serv = (from cobrosAdicionales in objcn.gim_cobros_adicionales
                                                            where cobrosAdicionales.nro_cobro == item.nro_cobro &&
                                                             cobrosAdicionales.cdgimnasio == item.cdgimnasio && cobrosAdicionales.cobro_adi_sucursal == item.cobro_adi_sucursal
                                                            select cobrosAdicionales).FirstOrDefault();
                            if (_serv != null)
                            {
                                // Unlike Update, this copy takes stock counters and flags from the
                                // item as they are, nulls included, and writes no audit movement.
                                _serv.detalle_cobro = item.detalle_cobro;
                                _serv.por_iva = item.por_iva;
                                _serv.cant_inicial = item.cant_inicial;
                                _serv.cant_vend = item.cant_vend;
                                _serv.cant_final = item.cant_final;
                                _serv.sin_valor = item.sin_valor;
                                _serv.sin_cantidad = item.sin_cantidad;
                                _serv.codigo_barras = item.codigo_barras;
                                _serv.@base = item.@base;
                                _serv.valor_cobro = item.valor_cobro;
                                _serv.locker = item.locker;
                                _serv.dias_locker = item.dias_locker;
                                _serv.cobro_adi_modificado = item.cobro_adi_modificado;
                                _serv.pla_cod_cuenta = item.pla_cod_cuenta;
                                _serv.cobro_adi_sucursal = item.cobro_adi_sucursal;
                                _serv.bool_modificado_replica = item.bool_modificado_replica;
                                _serv.cobro_adi_boolesquemapuntos = item.cobro_adi_boolesquemapuntos;
                                _serv.cobro_adi_bitestado = item.cobro_adi_bitestado;                                
                                objcn.SubmitChanges();
                                _dtRespuesta.Rows.Add(true, item.nro_cobro, item.cobro_adi_sucursal, "");
                            }
                            else
                            {
                                // New items are inserted with the number they already carry, and
                                // no consecutive is generated. The pending list never holds more
                                // than this one item, because it is cleared after every attempt.
                                _listaCobrosAdicionalesInsertar.Add(item);
                                objcn.gim_cobros_adicionales.InsertAllOnSubmit(_listaCobrosAdicionalesInsertar);
                                try
                                {
                                    objcn.SubmitChanges();
                                }
                                catch
                                {
                                    // On a failed insert the item is passed to DeleteOnSubmit and
                                    // the list is cleared before the exception is rethrown, so the
                                    // per-item catch below records it.
                                    objcn.gim_cobros_adicionales.DeleteOnSubmit(item);
                                    _listaCobrosAdicionalesInsertar.Clear();
                                    throw;
                                }
                                _listaCobrosAdicionalesInsertar.Clear();
                                _dtRespuesta.Rows.Add(true, item.nro_cobro, item.cobro_adi_sucursal, "");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Every item adds exactly one row, in list order. A failed item's keys
                            // are written as 0, so only its row position and message identify it.
                            _dtRespuesta.Rows.Add(false, 0, 0, ex.Message);
                        }
                    }
                    return _dtRespuesta;
                }
                catch (Exception ex)
                {
                    // Reached only by errors outside the per-item blocks. A null list, for
                    // example, makes foreach throw at once and yields a table holding this single
                    // failure row.
                    _dtRespuesta.Rows.Add(false, 0, 0, ex.Message);
                    return _dtRespuesta;
                }
            }
        }

        public gim_cobros_adicionales GetAddCashingById(int gymId, int addCashingAdmin)
        {
            using (AbstractEntityDataContext objcn = new AbstractEntityDataContext())
            {
                // Returns the active charge with this number for the gym, read through a default
                // context whatever the constructor's gym; null when absent or inactive.
                gim_cobros_adicionales result = objcn.gim_cobros_adicionales
                                .FirstOrDefault(ac => ac.cdgimnasio == gymId &&
                                                      ac.nro_cobro == addCashingAdmin &&
                                                      ac.cobro_adi_bitestado == true);
                return result;
            }
        }

        #region Complementos campos Tb_ConfigDetailsAdditionalCashingToAdmins
        public List<NorriVo.Core.Entidades.EKeyValue> GetAdditionalCashingAdmin(int gymId)
        {
            using (AbstractEntityDataContext objcn = new AbstractEntityDataContext())
            {
                List<NorriVo.Core.Entidades.EKeyValue> result = new List<NorriVo.Core.Entidades.EKeyValue>();

                // Active charges of the gym that have a row in
                // ConfigDetailAdditionalCashingToAdmin with the same number, gym and branch,
                // returned as number-text and description pairs. No Distinct is applied, so a
                // charge yields one pair per matching configuration row.
                result = (from ac in objcn.gim_cobros_adicionales
                          join cac in objcn.ConfigDetailAdditionalCashingToAdmin on ac.nro_cobro equals cac.nro_cobro
                          where ac.cobro_adi_sucursal == cac.cobro_adi_sucursal && 
                                ac.cdgimnasio == cac.cdgimnasio &&
                                ac.cdgimnasio == gymId && ac.cobro_adi_bitestado == true
                          select new NorriVo.Core.Entidades.EKeyValue
                          {
                              key = ac.nro_cobro.ToString(),
                              value = ac.detalle_cobro.ToString()
                          }).ToList();
                return result;
            }
        }
        #endregion


    }
}
