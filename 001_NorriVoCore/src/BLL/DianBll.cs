/*
 * Keeps billing-resolution records in the gim_dian table, and each record is keyed by its code
 * dia_codigo together with the gym id cdgimnasio. Each method that touches the database opens its
 * own data context through instanciaOBJCn and disposes it before it returns. New codes come from
 * getIdConsecutivo, which adds one to the highest existing code. saveDian and editDian validate
 * the input, set the replication fields and log before/after JSON snapshots through MovementsBll.
 * listaDianModificado, listaDianModificarEstado and mGuardarDian read and clear the dia_modificado
 * and bool_modificado_replica flags that the edit paths set.
 */
#region Librerias
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
#endregion

namespace NorriVo.Core.BLL
{
    public class DianBll
    {

        #region Variables

        /// <summary>
        /// Gym id given at construction. It only decides which connection instanciaOBJCn opens;
        /// every query filters by the cdgimnasio passed to the method, not by this field. A value
        /// of 0 selects the parameterless data context.
        /// </summary>
        private int _cdgimnasio = 0;

        #endregion

        #region Constructor
        public DianBll()
        {
            _cdgimnasio = 0;
        }

        public DianBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        #endregion

        #region Instanciacion Objetos Conexion
        /// <summary>
        /// Builds a fresh data context for one call. When the instance was built without a gym id
        /// (0), it uses the default constructor; otherwise it passes the gym id so the context
        /// connects for that gym. Callers wrap the result in using, so no context outlives a
        /// method.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            return new AbstractEntityDataContext(_cdgimnasio);
        }
        #endregion


        #region Metodos CRUD

        /// <summary>
        /// Returns every resolution of the given gym as entities, whatever their online-sale flag.
        /// getIdConsecutivo relies on this full list to compute the next code.
        /// </summary>
        public List<gim_dian> ListaDian(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_dian.Where(dian => dian.cdgimnasio == cdgimnasio).ToList();
            }
        }


        /// <summary>
        /// Same as ListaDian, but keeps only rows whose dia_bitventaonline is exactly true; rows
        /// where the nullable flag is null or false are left out.
        /// </summary>
        public List<gim_dian> ListaDianWeb(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_dian.Where(dian => dian.cdgimnasio == cdgimnasio && dian.dia_bitventaonline == true).ToList();
            }
        }

        /// <summary>
        /// Looks up one resolution by code within a gym and returns null when no row matches both
        /// keys.
        /// </summary>
        public gim_dian GetDianByIdDian(int IdDian, int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                gim_dian dian = dc.gim_dian.FirstOrDefault(p => p.dia_codigo == IdDian && p.cdgimnasio == cdgimnasio);
                if (dian != null)
                {
                    return dian;
                }
                return null;
            }
        }


        /// <summary>
        /// Next free code for a gym: the highest existing dia_codigo plus one, or 1 when the gym
        /// has no rows. For example, stored codes 1, 2 and 5 give 6, so gaps are never reused. It
        /// opens its own context through ListaDian, separate from the caller's context.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio)
        {
            List<gim_dian> lst = new List<gim_dian>();
            lst = ListaDian(cdgimnasio);
            int idNew = 1;
            if (lst != null && lst.Count > 0)
                idNew = lst.Max(p => p.dia_codigo) + 1;
            return idNew;
        }

        /// <summary>
        /// Loads the gym's resolutions and turns them into a DataTable with Tools.LINQToDataTable,
        /// then names the table "gim_dian" so consumers can find it by that name.
        /// </summary>
        public DataTable DTDianAllGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var dt = new DataTable("XD");
                List<gim_dian> listDian = dc.gim_dian.Where(p => p.cdgimnasio == cdgimnasio).ToList();
                if (listDian != null)
                {
                    dt = Tools.LINQToDataTable(listDian);
                    dt.TableName = "gim_dian";
                    return dt;
                }
                return new DataTable();
            }
        }

        /// <summary>
        /// Projects the gym's resolutions into id/value pairs: the code as id and the resolution
        /// text dia_resolucion as value. The projection runs inside the query, so only those two
        /// columns are read.
        /// </summary>
        public List<eGenericEntity> getListDian(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                List<eGenericEntity> listDian = dc.gim_dian.Where(d => d.cdgimnasio == cdgimnasio).Select(d => new eGenericEntity
                {
                    id = d.dia_codigo,
                    value = d.dia_resolucion
                }).ToList();
                return listDian;
            }
        }

        /// <summary>
        /// Same pairs as getListDian, limited to rows whose online-sale flag is true.
        /// </summary>
        public List<eGenericEntity> getListDianWeb(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                List<eGenericEntity> listDian = dc.gim_dian.Where(d => d.cdgimnasio == cdgimnasio && d.dia_bitventaonline == true).Select(d => new eGenericEntity
                {
                    id = d.dia_codigo,
                    value = d.dia_resolucion
                }).ToList();
                return listDian;
            }
        }


        /// <summary>
        /// Inserts an entity as given. A non-zero incoming code is only used for the duplicate
        /// check; after the check the code is always replaced with getIdConsecutivo's value, so the
        /// stored code can differ from the one the caller sent.
        /// </summary>
        public void Insert(gim_dian dian)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                // A code of 0 means no code was supplied and skips the duplicate lookup.
                if (dian.dia_codigo != 0)
                {
                    gim_dian oentity = new gim_dian();
                    oentity = dc.gim_dian.FirstOrDefault(p => p.dia_codigo == dian.dia_codigo && p.cdgimnasio == dian.cdgimnasio);
                    if (oentity != null)
                        throw new Exception("No se puede insertar la dian " + dian.dia_codigo + " porque ya existe.");
                }
                dian.dia_codigo = getIdConsecutivo(dian.cdgimnasio);
                // Marks the new row with the same fixed replication string that Update, editDian
                // and saveDian write.
                dian.bits_replica = "111111111111111111111111111111";
                dc.gim_dian.InsertOnSubmit(dian);
                dc.SubmitChanges();
            }
        }

        /// <summary>
        /// Copies the editable fields from a detached entity onto the stored row of the same code
        /// and gym, then logs an audit movement. It throws when that row does not exist.
        /// </summary>
        public void Update(gim_dian dian)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                gim_dian dianUpdate = new gim_dian();
                dianUpdate = dc.gim_dian.FirstOrDefault(p => p.dia_codigo == dian.dia_codigo && p.cdgimnasio == dian.cdgimnasio);
                if (dianUpdate == null)
                    throw new Exception("No se puede actualizar el registro de dian " + dian.dia_resolucion + " porque este no se encontró");

                MovementsBll mBll = new MovementsBll(dian.cdgimnasio);
                // The session employee's identification becomes the audit login; when it is null
                // it becomes empty, and an empty value later skips the audit insert.
                string user = mBll.GetSessionEmployee().IdentificacionUsuario ?? String.Empty;
                ConvertEntityToJSON<gim_dian> oBaseContext = new ConvertEntityToJSON<gim_dian>();
                // The before-image is serialized here, before any field is copied, so
                // RegisterBefore holds the stored values as they were.
                MovementsTables oMovements = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = user,
                    TableName = "gim_dian",
                    TableNameShow = "Datos de facturación (Dian)",
                    TypeMovemnt = "U",
                    cdgimnasio = dian.cdgimnasio,
                    RegisterBefore = oBaseContext.GetJSONFromEntity(dianUpdate)
                };
                // Every listed field is overwritten, including nulls from the incoming entity.
                // Fields not listed here, such as ResolutionNumber, the dates and InvoiceNumber,
                // keep their stored values.
                dianUpdate.bool_modificado_replica = dian.bool_modificado_replica;
                dianUpdate.dia_bitventaonline = dian.dia_bitventaonline;
                dianUpdate.dia_desde_numero = dian.dia_desde_numero;
                dianUpdate.dia_hasta_numero = dian.dia_hasta_numero;
                dianUpdate.dia_imprimirresolucion = dian.dia_imprimirresolucion;
                dianUpdate.dia_iva = dian.dia_iva;
                dianUpdate.dia_iva_incluido = dian.dia_iva_incluido;
                dianUpdate.dia_iva_por = dian.dia_iva_por;
                dianUpdate.dia_mensaje1 = dian.dia_mensaje1;
                dianUpdate.dia_mensaje2 = dian.dia_mensaje2;
                dianUpdate.dia_mensaje3 = dian.dia_mensaje3;
                dianUpdate.dia_modificado = dian.dia_modificado;
                dianUpdate.dia_numero_actual = dian.dia_numero_actual;
                dianUpdate.dia_numero_inicio = dian.dia_numero_inicio;
                dianUpdate.dia_prefijo = dian.dia_prefijo;
                dianUpdate.dia_regimen = dian.dia_regimen;
                dianUpdate.dia_resolucion = dian.dia_resolucion;
                dianUpdate.bits_replica = "111111111111111111111111111111";
                dianUpdate.User = dian.User;
                dc.SubmitChanges();
                // The after-image is taken after SubmitChanges, so it reflects what was written.
                oMovements.RegisterAfter = oBaseContext.GetJSONFromEntity(dianUpdate);
                // The movement is only stored when a session user was found; without one the
                // update still goes through but leaves no audit entry.
                if(!String.IsNullOrEmpty(user))
                {
                    mBll.Insert(oMovements);
                }
            }
        }

        /// <summary>
        /// Advances a resolution's current invoice number by one, for example 57 to 58, and flags
        /// the row as modified so listaDianModificado picks it up. It always returns true once the
        /// change is submitted. It expects the row to exist.
        /// </summary>
        public bool UpdateConsecutivo(int IdDian, int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                gim_dian dianUpdate = dc.gim_dian.FirstOrDefault(p => p.dia_codigo == IdDian && p.cdgimnasio == cdgimnasio);
                // The change is attributed to the fixed user "Sistema" rather than to a session
                // employee.
                dianUpdate.User = "Sistema";
                dianUpdate.dia_numero_actual = dianUpdate.dia_numero_actual + 1;
                dianUpdate.dia_modificado = 1;
                dc.SubmitChanges();

                return true;
            }
        }


        /// <summary>
        /// Updates an existing resolution from the eDian DTO. Both date strings must be non-blank
        /// before any database work starts. validateDataDian then checks the new current and upper
        /// numbers against the invoices already issued. Only after that is the row loaded, changed,
        /// saved and logged.
        /// </summary>
        public void editDian(eDian dian)
        {
            // Trim is called directly, so both date strings must be non-null; blank or
            // whitespace-only input is rejected with a message.
            if (dian.finalDate.Trim() == "")
            {
                throw new Exception("No se agregó la fecha final");
            }
            if (dian.initialDate.Trim() == "")
            {
                throw new Exception("No se agregó la fecha inicial.");
            }

            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                // Runs before the record lookup, so a numbering conflict is reported even if the
                // code turns out not to exist.
                validateDataDian(dian);
                gim_dian dianUpdate = new gim_dian();
                dianUpdate = dc.gim_dian.FirstOrDefault(p => p.dia_codigo == dian.code && p.cdgimnasio == dian.cdgimnasio);
                if (dianUpdate == null)
                    throw new Exception("No se puede actualizar el registro de dian " + dian.name + " porque este no se encontró");


                MovementsBll mBll = new MovementsBll(dian.cdgimnasio);
                string user = mBll.GetSessionEmployee().IdentificacionUsuario ?? String.Empty;
                ConvertEntityToJSON<gim_dian> oBaseContext = new ConvertEntityToJSON<gim_dian>();
                // Before-image captured prior to any change, for the movement logged at the end.
                string json = oBaseContext.GetJSONFromEntity(dianUpdate);

                DateTime? initialDate = null;
                DateTime? finalDate = null;

                if (dian.initialDate.Trim() != "")
                    initialDate = Convert.ToDateTime(dian.initialDate);
                if (dian.finalDate.Trim() != "")
                    finalDate = Convert.ToDateTime(dian.finalDate);


                // An edit always sets bool_modificado_replica to true and dia_modificado to 1;
                // listaDianModificarEstado and mGuardarDian are what set them back to false and 0.
                dianUpdate.bool_modificado_replica = true;
                dianUpdate.dia_bitventaonline = dian.sellOnline;
                dianUpdate.dia_desde_numero = dian.numberFrom;
                dianUpdate.dia_hasta_numero = dian.numberUp;
                dianUpdate.dia_imprimirresolucion = dian.printResolution;
                dianUpdate.dia_iva = dian.iva;
                dianUpdate.dia_iva_incluido = dian.ivaIncluded;
                dianUpdate.dia_iva_por = dian.ivaPercentage;
                dianUpdate.dia_mensaje1 = dian.messageOne;
                dianUpdate.dia_mensaje2 = dian.messageTwo;
                dianUpdate.dia_mensaje3 = dian.messageThree;
                dianUpdate.dia_modificado = 1;
                dianUpdate.dia_numero_actual = dian.actualNumber;
                dianUpdate.dia_numero_inicio = dian.initialNumber;
                dianUpdate.dia_prefijo = dian.prefix;
                dianUpdate.dia_regimen = dian.regime;
                dianUpdate.dia_resolucion = dian.name;
                dianUpdate.bits_replica = "111111111111111111111111111111";
                dianUpdate.User = dian.user;

                dianUpdate.ResolutionNumber = dian.resolutionNumber;
                // The dates are parsed with Convert.ToDateTime under the current culture, so the
                // string format the client sends must match that culture; getDataDian returns them
                // as day-month-year.
                dianUpdate.InitialDate = Convert.ToDateTime(dian.initialDate);
                dianUpdate.FinalDate = Convert.ToDateTime(dian.finalDate);
                dianUpdate.InvoiceNumber = dian.InvoiceNumber;
                dianUpdate.tipoFacturaImpresion = dian.tipoFacturaImpresion;
                dc.SubmitChanges();
                string jsonNew = oBaseContext.GetJSONFromEntity(dianUpdate);
                // The movement is always recorded here through InsertMovement with both snapshots,
                // whether or not a session user is present; Update and saveDian check for a user
                // first.
                mBll.InsertMovement("gim_dian", "Datos de facturación", "U", dianUpdate.cdgimnasio, json, jsonNew);
            }
        }

        /// <summary>
        /// Creates a new resolution from the eDian DTO. It needs both dates, rejects a DTO whose
        /// code already exists for the gym and validates the name and resolution number. The stored
        /// row then gets a fresh code from getIdConsecutivo instead of dian.code.
        /// </summary>
        public void saveDian(eDian dian)
        {

            if (dian.finalDate.Trim() == "")
            {
                throw new Exception("No se agregó la fecha final");
            }
            if (dian.initialDate.Trim() == "")
            {
                throw new Exception("No se agregó la fecha inicial.");
            }

            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                // Duplicate check on the DTO's code; a DTO carrying code 0 normally passes, since
                // generated codes start at 1.
                gim_dian val = dc.gim_dian.Where(d => d.dia_codigo == dian.code && d.cdgimnasio == dian.cdgimnasio).FirstOrDefault();

                if (val != null)
                    throw new Exception("Ya existe un registro con código " + dian.code);

                // Validation happens after the duplicate lookup, so a duplicate code is reported
                // before missing name or number errors.
                validateData(dian);

                gim_dian newDian = new gim_dian();

                // The new row starts with dia_modificado 0 but bool_modificado_replica true, and
                // gets the same replication string as other writes.
                newDian.dia_codigo = getIdConsecutivo(dian.cdgimnasio);
                newDian.bits_replica = "111111111111111111111111111111";
                newDian.bool_modificado_replica = true;
                newDian.dia_modificado = 0;
                newDian.cdgimnasio = dian.cdgimnasio;

                newDian.dia_bitventaonline = dian.sellOnline;
                newDian.dia_desde_numero = dian.numberFrom;
                newDian.dia_hasta_numero = dian.numberUp;
                newDian.dia_imprimirresolucion = dian.printResolution;
                newDian.dia_iva = dian.iva;
                newDian.dia_iva_incluido = dian.ivaIncluded;
                newDian.dia_iva_por = dian.ivaPercentage;
                newDian.dia_mensaje1 = dian.messageOne;
                newDian.dia_mensaje2 = dian.messageTwo;
                newDian.dia_mensaje3 = dian.messageThree;
                newDian.dia_numero_actual = dian.actualNumber;
                newDian.dia_numero_inicio = dian.initialNumber;
                newDian.dia_prefijo = dian.prefix;
                newDian.dia_regimen = dian.regime;
                newDian.dia_resolucion = dian.name;
                newDian.ResolutionNumber = dian.resolutionNumber;
                newDian.InitialDate = Convert.ToDateTime(dian.initialDate);
                newDian.FinalDate = Convert.ToDateTime(dian.finalDate);
                newDian.InvoiceNumber = dian.InvoiceNumber;
                newDian.tipoFacturaImpresion = dian.tipoFacturaImpresion;

                // The row is submitted before the audit snapshot, so RegisterAfter includes the
                // generated code.
                dc.gim_dian.InsertOnSubmit(newDian);
                dc.SubmitChanges();

                // RegisterBefore is empty for an insert, and TypeMovemnt "I" marks it as one;
                // Update and editDian use "U".
                MovementsBll mBll = new MovementsBll(dian.cdgimnasio);
                string user = mBll.GetSessionEmployee().IdentificacionUsuario ?? String.Empty;
                ConvertEntityToJSON<gim_dian> oBaseContext = new ConvertEntityToJSON<gim_dian>();
                MovementsTables oMovements = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = user,
                    TableName = "gim_dian",
                    TableNameShow = "Datos de facturación",
                    TypeMovemnt = "I",
                    cdgimnasio = dian.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = oBaseContext.GetJSONFromEntity(newDian)
                };

                // As in Update, the audit entry is skipped when no session user identification was
                // found.
                if (!String.IsNullOrEmpty(user))
                {
                    mBll.Insert(oMovements);
                }
            }
        }



        /// <summary>
        /// Checks, in order, that the resolution name is not blank, that the resolution number is
        /// not blank, and that the number passes FuncionesVarias.IsNumeric. The first failure
        /// throws with its message.
        /// </summary>
        private void validateData(eDian dian)
        {
            try
            {
                FuncionesVarias fVarias = new FuncionesVarias();
                if (dian.name.Trim() == "")
                {
                    throw new Exception("No se permite vacio en el campo nombre de la resolución");
                }
                if (dian.resolutionNumber.Trim() == "")
                {
                    throw new Exception("No se permite vacio en el campo número de la resolución");
                }
                if (!fVarias.IsNumeric(dian.resolutionNumber))
                {
                    throw new Exception("Solo se permiten números en el campo número de la resolución");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Throws when a row with the given code already exists for the gym, with the same message
        /// saveDian uses for its inline check.
        /// </summary>
        private void validateUniqueRecord(int dianCode, int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                gim_dian val = dc.gim_dian.Where(d => d.dia_codigo == dianCode && d.cdgimnasio == cdgimnasio).FirstOrDefault();
                if (val != null)
                    throw new Exception("Ya existe un registro con código " + dianCode);
            }
        }

        /// <summary>
        /// Compares the DTO's new current number and new upper limit with invoice numbers already
        /// issued under this resolution. Those numbers come from the stored procedure
        /// spConsultaConsecutivoDian, one row per result. When a conflict is found, it throws an
        /// exception whose message is HTML with the offending branch and invoice number per row.
        /// </summary>
        private void validateDataDian(eDian dian)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                // Uses plain ADO.NET on the context's connection string so the stored procedure's
                // result can be read as a DataTable.
                string connection = dc.Connection.ConnectionString;
                System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(connection);
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("[spConsultaConsecutivoDian]", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                // A CommandTimeout of 0 means ADO.NET waits for the procedure without a time
                // limit.
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@cdgimnasio", dian.cdgimnasio);
                cmd.Parameters.AddWithValue("@plusu_fkdia_codigo", dian.code);
                DataTable dato = new DataTable();
                System.Data.SqlClient.SqlDataAdapter oadap = new System.Data.SqlClient.SqlDataAdapter(cmd);
                // SqlDataAdapter.Fill opens the closed connection itself and closes it again when
                // done.
                oadap.Fill(dato);
                cn.Close();
                // With no rows the procedure reports no issued invoices, and validation passes
                // silently.
                if (dato.Rows.Count > 0)
                {
                    int cdfactura = 0;
                    int actual = 0;
                    int inicio = 0;
                    int desde = 0;
                    int hasta = 0;
                    int nuevoActual = 0;
                    int nuevoHasta = 0;
                    string sucursal = string.Empty;
                    bool exception = false;
                    bool exceptionUp = false;
                    // The stored current and upper numbers are read from the first row only and
                    // used as the reference for every row; each value goes through ToString and
                    // Convert.ToInt32, so a null column would fail to parse.
                    actual = Convert.ToInt32(dato.Rows[0]["actual"].ToString());
                    hasta = Convert.ToInt32(dato.Rows[0]["hasta"].ToString());
                    string messageException = "Debes cambiar el número actual de la resolución. </br> Se encontraron facturas que superan el número registrado. </br> Número actual resolución: <b>" + actual + "</b>";
                    string messageExceptionUp = "Debes cambiar el número de terminación (Rango superior) de la resolución. </br> Se encontraron facturas que superan ese número. </br> Número actual resolución: <b>" + actual + "</b></br>" +
                        "Rago superior actual: <b>" + hasta + "</b>";

                    // Each row gives one branch (SUCURSAL) and its invoice number (factura), which
                    // is compared with the stored and new limits.
                    for (int i = 0; i < dato.Rows.Count; i++)
                    {
                        cdfactura = Convert.ToInt32(dato.Rows[i]["factura"].ToString());
                        inicio = Convert.ToInt32(dato.Rows[i]["inicio"].ToString());
                        desde = Convert.ToInt32(dato.Rows[i]["desde"].ToString());
                        nuevoActual = dian.actualNumber;
                        nuevoHasta = dian.numberUp;
                        sucursal = dato.Rows[i]["SUCURSAL"].ToString();
                        // A row above the stored current number is only checked against the new
                        // current number. Any other row is checked against the new current number
                        // first and the new upper limit second. Example: stored current 140, upper
                        // 200, new current 150, new upper 120, invoice 130: 130 is not above 140
                        // or 150, so it is tested against the new upper limit 120 and marks the
                        // upper-limit error.
                        if (cdfactura > actual)
                        {
                            if (cdfactura > nuevoActual)
                            {
                                messageException += "</br>Sucursal: <b>" + sucursal + "</b> último número de factura actual: <b>" + cdfactura + "</b>";
                                exception = true;
                            }
                        }
                        else if (cdfactura > nuevoActual)
                        {
                            messageException += "</br>Sucursal: <b>" + sucursal + "</b> último número de factura actual: <b>" + cdfactura + "</b>";
                            exception = true;
                        }
                        else if (cdfactura > hasta)
                        {
                            if (cdfactura > nuevoHasta)
                            {
                                messageExceptionUp += "</br>Sucursal: <b>" + sucursal + "</b> último número de factura actual: <b>" + cdfactura + "</b>";
                                exceptionUp = true;
                            }
                        }
                        else {
                            if (cdfactura > nuevoHasta)
                            {
                                messageExceptionUp += "</br>Sucursal: <b>" + sucursal + "</b> último número de factura actual: <b>" + cdfactura + "</b>";
                                exceptionUp = true;
                            }
                        }
                    }

                    // When both kinds of conflict occur, only the upper-limit message is thrown;
                    // the current-number message is shown only when it is the sole problem.
                    if (exceptionUp) {
                        throw new Exception(messageExceptionUp);
                    }
                    else { 
                        if (exception)
                        {
                            throw new Exception(messageException);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Builds the view model for a gym's resolutions. Every row is mapped to an eDian with the
        /// dates formatted as two-digit day, dash, two-digit month, dash, year (day 5 of month 3
        /// gives "05-03-" plus the year). It returns null when no company row matches the gym and
        /// NIT.
        /// </summary>
        public eDataDian getDataDian(int cdgimnasio, string nit)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                // This list is materialized before the company query and then reused inside that
                // query's projection. In the mapping, null print and online flags become false,
                // and modify is true only when dia_modificado equals 1.
                var listDian = dc.gim_dian.Where(d => d.cdgimnasio == cdgimnasio).Select(d => new eDian
                {
                    code = d.dia_codigo,
                    actualNumber = d.dia_numero_actual,
                    cdgimnasio = cdgimnasio,
                    finalDate = d.FinalDate == null ? "" : Convert.ToDateTime(d.FinalDate).Day.ToString().PadLeft(2, '0') + '-' + Convert.ToDateTime(d.FinalDate).Month.ToString().PadLeft(2, '0') + '-' + Convert.ToDateTime(d.FinalDate).Year.ToString(),
                    initialDate = d.FinalDate == null ? "" : Convert.ToDateTime(d.InitialDate).Day.ToString().PadLeft(2, '0') + '-' + Convert.ToDateTime(d.InitialDate).Month.ToString().PadLeft(2, '0') + '-' + Convert.ToDateTime(d.InitialDate).Year.ToString(),
                    initialNumber = d.dia_numero_inicio,
                    iva = d.dia_iva,
                    ivaIncluded = d.dia_iva_incluido,
                    ivaPercentage = d.dia_iva_por,
                    messageOne = d.dia_mensaje1,
                    messageThree = d.dia_mensaje3,
                    messageTwo = d.dia_mensaje2,
                    name = d.dia_resolucion,
                    numberFrom = d.dia_desde_numero,
                    numberUp = d.dia_hasta_numero,
                    prefix = d.dia_prefijo,
                    printResolution = d.dia_imprimirresolucion == null ? Convert.ToBoolean(false) : Convert.ToBoolean(d.dia_imprimirresolucion),
                    regime = d.dia_regimen,
                    resolutionNumber = d.ResolutionNumber == null ? "" : d.ResolutionNumber,
                    sellOnline = d.dia_bitventaonline == null ? Convert.ToBoolean(false) : Convert.ToBoolean(d.dia_bitventaonline),
                    modify = d.dia_modificado == null ? false : d.dia_modificado == 1 ? true : false,
                    user = d.User
                }).ToList();

                // The stored NIT has its hyphens removed, while the argument is compared as
                // passed, so the caller must send the NIT without hyphens.
                // haveTechnologicalSupplier is true whenever the company has any
                // TechnologicalSupplierID.
                var fd = dc.gim_empresas.Where(g => (g.cdgimnasio == cdgimnasio && g.gim_nit.Replace("-", "") == nit)).Select(g => new eDataDian
                {
                    haveTechnologicalSupplier = g.TechnologicalSupplierID == null ? false : true,
                    listDian = listDian
                }).FirstOrDefault();
                return fd;
            }
        }

        /// <summary>
        /// Same result as getDataDian, except that the hyphens are also removed from the incoming
        /// NIT, so "123-4" and "1234" both match a stored "123-4".
        /// </summary>
        public eDataDian getDataDianwithout(int cdgimnasio, string nit)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var listDian = dc.gim_dian.Where(d => d.cdgimnasio == cdgimnasio).Select(d => new eDian
                {
                    code = d.dia_codigo,
                    actualNumber = d.dia_numero_actual,
                    cdgimnasio = cdgimnasio,
                    finalDate = d.FinalDate == null ? "" : Convert.ToDateTime(d.FinalDate).Day.ToString().PadLeft(2, '0') + '-' + Convert.ToDateTime(d.FinalDate).Month.ToString().PadLeft(2, '0') + '-' + Convert.ToDateTime(d.FinalDate).Year.ToString(),
                    initialDate = d.FinalDate == null ? "" : Convert.ToDateTime(d.InitialDate).Day.ToString().PadLeft(2, '0') + '-' + Convert.ToDateTime(d.InitialDate).Month.ToString().PadLeft(2, '0') + '-' + Convert.ToDateTime(d.InitialDate).Year.ToString(),
                    initialNumber = d.dia_numero_inicio,
                    iva = d.dia_iva,
                    ivaIncluded = d.dia_iva_incluido,
                    ivaPercentage = d.dia_iva_por,
                    messageOne = d.dia_mensaje1,
                    messageThree = d.dia_mensaje3,
                    messageTwo = d.dia_mensaje2,
                    name = d.dia_resolucion,
                    numberFrom = d.dia_desde_numero,
                    numberUp = d.dia_hasta_numero,
                    prefix = d.dia_prefijo,
                    printResolution = d.dia_imprimirresolucion == null ? Convert.ToBoolean(false) : Convert.ToBoolean(d.dia_imprimirresolucion),
                    regime = d.dia_regimen,
                    resolutionNumber = d.ResolutionNumber == null ? "" : d.ResolutionNumber,
                    sellOnline = d.dia_bitventaonline == null ? Convert.ToBoolean(false) : Convert.ToBoolean(d.dia_bitventaonline),
                    modify = d.dia_modificado == null ? false : d.dia_modificado == 1 ? true : false,
                    user = d.User
                }).ToList();

                // Both sides have their hyphens stripped before the comparison, which is the only
                // difference from getDataDian's company lookup.
                var fd = dc.gim_empresas.Where(g => (g.cdgimnasio == cdgimnasio && g.gim_nit.Replace("-", "") == nit.Replace("-", ""))).Select(g => new eDataDian
                {
                    haveTechnologicalSupplier = g.TechnologicalSupplierID == null ? false : true,
                    listDian = listDian
                }).FirstOrDefault();
                return fd;
            }
        }



        /// <summary>
        /// Returns one resolution as an eDian, with the same field mapping and date format as
        /// getDataDian. It then copies the company's technological-supplier flag onto it, matching
        /// the NIT with hyphens removed only on the stored side.
        /// </summary>
        public eDian geteDian(int code, int cdgimnasio, string nit)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var listDian = dc.gim_dian.Where(d => d.dia_codigo == code && d.cdgimnasio == cdgimnasio).Select(d => new eDian
                {
                    code = d.dia_codigo,
                    actualNumber = d.dia_numero_actual,
                    cdgimnasio = cdgimnasio,
                    finalDate = d.FinalDate == null ? "" : Convert.ToDateTime(d.FinalDate).Day.ToString().PadLeft(2, '0') + '-' + Convert.ToDateTime(d.FinalDate).Month.ToString().PadLeft(2, '0') + '-' + Convert.ToDateTime(d.FinalDate).Year.ToString(),
                    initialDate = d.FinalDate == null ? "" : Convert.ToDateTime(d.InitialDate).Day.ToString().PadLeft(2, '0') + '-' + Convert.ToDateTime(d.InitialDate).Month.ToString().PadLeft(2, '0') + '-' + Convert.ToDateTime(d.InitialDate).Year.ToString(),
                    initialNumber = d.dia_numero_inicio,
                    iva = d.dia_iva,
                    ivaIncluded = d.dia_iva_incluido,
                    ivaPercentage = d.dia_iva_por,
                    messageOne = d.dia_mensaje1,
                    messageThree = d.dia_mensaje3,
                    messageTwo = d.dia_mensaje2,
                    name = d.dia_resolucion,
                    numberFrom = d.dia_desde_numero,
                    numberUp = d.dia_hasta_numero,
                    prefix = d.dia_prefijo,
                    printResolution = d.dia_imprimirresolucion == null ? Convert.ToBoolean(false) : Convert.ToBoolean(d.dia_imprimirresolucion),
                    regime = d.dia_regimen,
                    resolutionNumber = d.ResolutionNumber == null ? "" : d.ResolutionNumber,
                    sellOnline = d.dia_bitventaonline == null ? Convert.ToBoolean(false) : Convert.ToBoolean(d.dia_bitventaonline),
                    modify = d.dia_modificado == null ? false : d.dia_modificado == 1 ? true : false,
                    user = d.User
                }).FirstOrDefault();

                // Only the supplier flag is needed from the company, so the query projects into a
                // bare eDian that holds just that value.
                var fd = dc.gim_empresas.Where(g => (g.cdgimnasio == cdgimnasio && g.gim_nit.Replace("-", "") == nit)).Select(g => new eDian
                {
                    haveTechnologicalSupplier = g.TechnologicalSupplierID == null ? false : true,
                }).FirstOrDefault();

                listDian.haveTechnologicalSupplier = fd.haveTechnologicalSupplier;
                return listDian;
            }
        }

        /// <summary>
        /// Same as geteDian, but when no company matches the gym and NIT the supplier flag is set
        /// to false.
        /// </summary>
        public eDian geteDianWithout(int code, int cdgimnasio, string nit)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var listDian = dc.gim_dian.Where(d => d.dia_codigo == code && d.cdgimnasio == cdgimnasio).Select(d => new eDian
                {
                    code = d.dia_codigo,
                    actualNumber = d.dia_numero_actual,
                    cdgimnasio = cdgimnasio,
                    finalDate = d.FinalDate == null ? "" : Convert.ToDateTime(d.FinalDate).Day.ToString().PadLeft(2, '0') + '-' + Convert.ToDateTime(d.FinalDate).Month.ToString().PadLeft(2, '0') + '-' + Convert.ToDateTime(d.FinalDate).Year.ToString(),
                    initialDate = d.FinalDate == null ? "" : Convert.ToDateTime(d.InitialDate).Day.ToString().PadLeft(2, '0') + '-' + Convert.ToDateTime(d.InitialDate).Month.ToString().PadLeft(2, '0') + '-' + Convert.ToDateTime(d.InitialDate).Year.ToString(),
                    initialNumber = d.dia_numero_inicio,
                    iva = d.dia_iva,
                    ivaIncluded = d.dia_iva_incluido,
                    ivaPercentage = d.dia_iva_por,
                    messageOne = d.dia_mensaje1,
                    messageThree = d.dia_mensaje3,
                    messageTwo = d.dia_mensaje2,
                    name = d.dia_resolucion,
                    numberFrom = d.dia_desde_numero,
                    numberUp = d.dia_hasta_numero,
                    prefix = d.dia_prefijo,
                    printResolution = d.dia_imprimirresolucion == null ? Convert.ToBoolean(false) : Convert.ToBoolean(d.dia_imprimirresolucion),
                    regime = d.dia_regimen,
                    resolutionNumber = d.ResolutionNumber == null ? "" : d.ResolutionNumber,
                    sellOnline = d.dia_bitventaonline == null ? Convert.ToBoolean(false) : Convert.ToBoolean(d.dia_bitventaonline),
                    modify = d.dia_modificado == null ? false : d.dia_modificado == 1 ? true : false,
                    user = d.User
                }).FirstOrDefault();

                var fd = dc.gim_empresas.Where(g => (g.cdgimnasio == cdgimnasio && g.gim_nit.Replace("-", "") == nit)).Select(g => new eDian
                {
                    haveTechnologicalSupplier = g.TechnologicalSupplierID == null ? false : true,
                }).FirstOrDefault();
                // A missing company row counts as having no technological supplier.
                if (fd != null) listDian.haveTechnologicalSupplier = fd.haveTechnologicalSupplier;
                else listDian.haveTechnologicalSupplier = false;
                return listDian;
            }
        }

        /// <summary>
        /// Returns the gym's rows with dia_modificado equal to 1, which are the rows editDian and
        /// UpdateConsecutivo mark as modified.
        /// </summary>
        public List<gim_dian> listaDianModificado(int idGimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_dian.Where(dian => dian.cdgimnasio == idGimnasio && dian.dia_modificado == 1).ToList();
            }
        }

        /// <summary>
        /// Clears the modified flags, setting dia_modificado to 0 and bool_modificado_replica to
        /// false, for each listed code of the gym. Each row is submitted as soon as it is changed,
        /// so rows processed before a failure stay cleared. It returns true after the whole list is
        /// processed.
        /// </summary>
        public bool listaDianModificarEstado(List<int> listaDIAN, int idGimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                foreach (int item in listaDIAN)
                {
                    gim_dian dian = dc.gim_dian.Where(dian_ob => dian_ob.dia_codigo == item && dian_ob.cdgimnasio == idGimnasio).FirstOrDefault();
                    dian.dia_modificado = 0;
                    dian.bool_modificado_replica = false;
                    dc.SubmitChanges();
                }
                return true;
            }
        }

        /// <summary>
        /// Saves a batch of incoming entities for their own gyms. A row that already exists gets
        /// the listed fields overwritten and its modified flags cleared. A row that does not exist
        /// is inserted exactly as received, with its own code. The returned list holds every input
        /// code in input order, whichever path it took.
        /// </summary>
        public List<int> mGuardarDian(List<gim_dian> listaDian)
        {
            List<int> listaCodigos = new List<int>();
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                List<gim_dian> listaNuevosDian = new List<gim_dian>();
                foreach (gim_dian item in listaDian)
                {
                    // Each item is matched on its own code and gym, so one batch can hold rows for
                    // several gyms.
                    gim_dian editado_dian = dc.gim_dian.Where(dian => dian.dia_codigo == item.dia_codigo && dian.cdgimnasio == item.cdgimnasio).FirstOrDefault();
                    if (editado_dian != null)
                    {
                        // Only these columns are copied; ResolutionNumber, the dates,
                        // InvoiceNumber, tipoFacturaImpresion and User keep their stored values.
                        editado_dian.dia_desde_numero = item.dia_desde_numero;
                        editado_dian.dia_hasta_numero = item.dia_hasta_numero;
                        editado_dian.dia_resolucion = item.dia_resolucion;
                        editado_dian.dia_numero_inicio = item.dia_numero_inicio;
                        editado_dian.dia_numero_actual = item.dia_numero_actual;
                        editado_dian.dia_prefijo = item.dia_prefijo;
                        editado_dian.dia_regimen = item.dia_regimen;
                        editado_dian.dia_iva = item.dia_iva;
                        editado_dian.dia_iva_por = item.dia_iva_por;
                        editado_dian.dia_iva_incluido = item.dia_iva_incluido;
                        editado_dian.dia_mensaje1 = item.dia_mensaje1;
                        editado_dian.dia_mensaje2 = item.dia_mensaje2;
                        editado_dian.dia_mensaje3 = item.dia_mensaje3;
                        editado_dian.dia_imprimirresolucion = item.dia_imprimirresolucion;
                        editado_dian.dia_bitventaonline = item.dia_bitventaonline;
                        // Clearing the flags here means rows received through this path are not
                        // reported again by listaDianModificado.
                        editado_dian.dia_modificado = 0;
                        editado_dian.bool_modificado_replica = false;
                        dc.SubmitChanges();
                        listaCodigos.Add(item.dia_codigo);
                    }
                    else
                    {
                        // The one-item list is inserted and submitted, then emptied, so each new
                        // item is written on its own; a failure partway through leaves earlier
                        // items saved.
                        listaNuevosDian.Add(item);
                        dc.gim_dian.InsertAllOnSubmit(listaNuevosDian);
                        dc.SubmitChanges();
                        listaNuevosDian.Clear();
                        listaCodigos.Add(item.dia_codigo);
                    }
                }
                // The codes are those the caller sent; no code is generated on this path.
                return listaCodigos;
            }
        }

        #endregion
    }
}
