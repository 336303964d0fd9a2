/*
 * Reads and writes credit notes by calling the stored procedure spCreditNote, with an @action
 * string choosing what it does, plus one other procedure and one LINQ query. Most methods build a
 * data context through instanciaOBJCn only to read its connection string. They then open their own
 * SqlConnection, fill a DataTable or DataSet and return it. The gym id given to the constructor
 * only decides which context constructor is used. The GYMID arguments of each method are what the
 * procedures receive. The two save methods turn the detail list into a DataTable with
 * ConvertToDataTable, write the header's GYMID into every row and send it as one table parameter.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.ComponentModel;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class CreditNotesBLL
    {
        /// <summary>
        /// Zero means instanciaOBJCn uses the parameterless context constructor, and any other
        /// value is passed on to the context. Only the constructors set it.
        /// </summary>
        private int _cdgimnasio = 0;
        FuncionesGenerales fun = new FuncionesGenerales();

        /// <summary>
        /// Stores the gym id that every later call to instanciaOBJCn uses when it builds a context.
        /// Passing 0 acts the same as the parameterless constructor.
        /// </summary>
        public CreditNotesBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        /// <summary>
        /// Leaves the gym id at 0, so every context this instance builds comes from the
        /// parameterless constructor.
        /// </summary>
        public CreditNotesBLL()
        {
            _cdgimnasio = 0;
        }
        /// <summary>
        /// Returns a new context on each call, and the caller owns it and disposes it through its
        /// using block. For example, new CreditNotesBLL(5) leads to AbstractEntityDataContext(5),
        /// while new CreditNotesBLL() or new CreditNotesBLL(0) leads to
        /// AbstractEntityDataContext().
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
        /// Fills the credit note grid through action SelectToGrid. Both date strings must be
        /// non-null, because Trim is called on them. A blank date is replaced by a default only
        /// when no other filter is set, meaning InvoiceID 0, Identification "0" and
        /// CreditNoteNumber 0. If any of those filters is set, a blank date is sent as an empty
        /// string.
        /// </summary>
        public DataTable GetCreditNotesModule(int GYMID, int BranchID, string initialdate, string finaldate, int CreditNoteNumber, int InvoiceID,string Identification)
        {
            using (AbstractEntityDataContext cnn = instanciaOBJCn())
            {
                string strInitialdate = string.Empty;
                string strFinaldate = string.Empty;
                // Both dates start at the current time, so the default branches and the range
                // check below always have a value to use.
                DateTime dtInitialdate = DateTime.Now;
                DateTime dtFinaldate = DateTime.Now;

                #region FECHA
                if (initialdate.Trim() != "")
                {
                    // Convert.ToDateTime parses with the current culture and throws a
                    // FormatException on text it cannot read. The date is then sent as yyyy/MM/dd
                    // text, not as a DateTime parameter.
                    dtInitialdate = Convert.ToDateTime(initialdate);
                    strInitialdate = dtInitialdate.ToString("yyyy/MM/dd");
                }
                else if (InvoiceID == 0 && Identification == "0" && CreditNoteNumber ==0)
                {
                    strInitialdate = dtInitialdate.ToString("yyyy/MM/dd");
                }

                if (finaldate.Trim() != "")
                {
                    dtFinaldate = Convert.ToDateTime(finaldate);
                    strFinaldate = dtFinaldate.ToString("yyyy/MM/dd");
                }
                else if (InvoiceID == 0 && Identification == "0" && CreditNoteNumber == 0)
                {
                    // The default upper bound is one day after today, so a run on day D with no
                    // filters sends D as the initial date and D+1 as the final date.
                    strFinaldate = dtFinaldate.AddDays(1).ToString("yyyy/MM/dd");
                }

                // The range is checked only when an initial date was given, and only the date
                // parts are compared. If the final date is blank, dtFinaldate is still today. So
                // an initial date of tomorrow with a blank final date throws, because tomorrow is
                // later than today.
                if (initialdate.Trim() != "")
                {
                    if (dtInitialdate.Date > dtFinaldate.Date)
                        throw new Exception("La fecha desde no puede ser mayor de la fecha hasta");
                }
                #endregion

                DataTable dsGenerico = new DataTable();
                // The context is used only to get the connection string. The query runs on the
                // separate SqlConnection opened below.
                string connectionString = cnn.Connection.ConnectionString;

                using (SqlConnection objSqlConnection = new SqlConnection(connectionString))
                using (SqlCommand objSqlCommand = new SqlCommand("spCreditNote", objSqlConnection))
                {
                    objSqlCommand.CommandType = CommandType.StoredProcedure;
                    // A CommandTimeout of 0 lets the command wait with no time limit.
                    objSqlCommand.CommandTimeout = 0;
                    objSqlCommand.Parameters.AddWithValue("@action", "SelectToGrid");
                    objSqlCommand.Parameters.AddWithValue("@GYMID", GYMID);
                    objSqlCommand.Parameters.AddWithValue("@BranchID", BranchID);
                    objSqlCommand.Parameters.AddWithValue("@initialdate", strInitialdate);
                    objSqlCommand.Parameters.AddWithValue("@finaldate", strFinaldate);
                    objSqlCommand.Parameters.AddWithValue("@InvoiceID", InvoiceID);
                    objSqlCommand.Parameters.AddWithValue("@ClientID", Identification);
                    objSqlCommand.Parameters.AddWithValue("@CreditNoteID", CreditNoteNumber);
                    // When the connection is closed, SqlDataAdapter.Fill opens it itself and
                    // closes it again afterwards. That is why this method never calls Open.
                    new SqlDataAdapter(objSqlCommand).Fill(dsGenerico);
                    objSqlConnection.Close();
                    
                    // The table name comes back to callers with the data, so code that serializes
                    // or looks up the table by name depends on "tblNotes".
                    dsGenerico.TableName = "tblNotes";
                    return dsGenerico;
                    
                }
            }
        }

        /// <summary>
        /// Uses action SelectProducts to load the lines of one invoice, picked by InvoiceID and
        /// DianID within the gym and branch. The table is named tblNotesDetail, the same name the
        /// credit note detail methods use.
        /// </summary>
        public DataTable GetInvoiceDetailWithCnotes(int GYMID, int BranchID, int InvoiceID, int DianID)
        {
            using (AbstractEntityDataContext cnn = instanciaOBJCn())
            {
                DataTable dsGenerico = new DataTable();
                string connectionString = cnn.Connection.ConnectionString;

                using (SqlConnection objSqlConnection = new SqlConnection(connectionString))
                using (SqlCommand objSqlCommand = new SqlCommand("spCreditNote", objSqlConnection))
                {
                    objSqlCommand.CommandType = CommandType.StoredProcedure;
                    objSqlCommand.CommandTimeout = 0;
                    objSqlCommand.Parameters.AddWithValue("@action", "SelectProducts");
                    objSqlCommand.Parameters.AddWithValue("@GYMID", GYMID);
                    objSqlCommand.Parameters.AddWithValue("@BranchID", BranchID);
                    objSqlCommand.Parameters.AddWithValue("@InvoiceID", InvoiceID);
                    objSqlCommand.Parameters.AddWithValue("@DianID", DianID);
                    new SqlDataAdapter(objSqlCommand).Fill(dsGenerico);
                    objSqlConnection.Close();

                    dsGenerico.TableName = "tblNotesDetail";
                    return dsGenerico;

                }
            }
        }

        /// <summary>
        /// The action text "LastCretidNote" must match the procedure's action string character for
        /// character. The result is a table rather than a number, so the caller reads the value
        /// from its rows. The table is also named tblNotesDetail.
        /// </summary>
        public DataTable GetLastNumberOfCreditNote(int GYMID, int BranchID)
        {
            using (AbstractEntityDataContext cnn = instanciaOBJCn())
            {
                DataTable dsGenerico = new DataTable();
                string connectionString = cnn.Connection.ConnectionString;

                using (SqlConnection objSqlConnection = new SqlConnection(connectionString))
                using (SqlCommand objSqlCommand = new SqlCommand("spCreditNote", objSqlConnection))
                {
                    objSqlCommand.CommandType = CommandType.StoredProcedure;
                    objSqlCommand.CommandTimeout = 0;
                    objSqlCommand.Parameters.AddWithValue("@action", "LastCretidNote");
                    objSqlCommand.Parameters.AddWithValue("@GYMID", GYMID);
                    objSqlCommand.Parameters.AddWithValue("@BranchID", BranchID);
                    new SqlDataAdapter(objSqlCommand).Fill(dsGenerico);
                    objSqlConnection.Close();

                    dsGenerico.TableName = "tblNotesDetail";
                    return dsGenerico;

                }
            }
        }

        /// <summary>
        /// Like the other queries, this one builds its context through instanciaOBJCn, so the gym id
        /// this instance holds decides the connection. The context is not disposed.
        /// </summary>
        public DataTable GetInvoicesByIDs(int GYMID, int BranchID, int InvoiceID, int DianID)
        {
            try
            {
                // The connection string comes from a context built the same way as in the other
                // methods. The query runs on its own connection.
                var cnn = instanciaOBJCn();
                DataTable dsGenerico = new DataTable();
                string connectionString = cnn.Connection.ConnectionString;

                using (SqlConnection objSqlConnection = new SqlConnection(connectionString))
                using (SqlCommand objSqlCommand = new SqlCommand("spCreditNote", objSqlConnection))
                {
                    objSqlCommand.CommandType = CommandType.StoredProcedure;
                    objSqlCommand.CommandTimeout = 0;
                    objSqlCommand.Parameters.AddWithValue("@action", "SelectInvoiceByID");
                    objSqlCommand.Parameters.AddWithValue("@GYMID", GYMID);
                    objSqlCommand.Parameters.AddWithValue("@BranchID", BranchID);
                    objSqlCommand.Parameters.AddWithValue("@InvoiceID", InvoiceID);
                    objSqlCommand.Parameters.AddWithValue("@DianID", DianID);
                    new SqlDataAdapter(objSqlCommand).Fill(dsGenerico);
                    objSqlConnection.Close();

                    // The invoice table is named tblFactura, unlike the note tables.
                    dsGenerico.TableName = "tblFactura";
                    return dsGenerico;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Projects each concept to a Description and a string Value of its id, ordered by id.
        /// Distinct works on the projected objects, so what it removes depends on how
        /// DropDownInfoEntityString compares for equality. ToList runs the query before the using
        /// block disposes the context.
        /// </summary>
        public List<DropDownInfoEntityString> GetDropDownListConceptInfo()
        {
            using (AbstractEntityDataContext cnn = instanciaOBJCn())
            {
                return cnn.ConceptCreditNote.OrderBy(P => P.ConceptCreditNoteID).Select(P => new DropDownInfoEntityString() { Description = P.Description, Value = P.ConceptCreditNoteID.ToString() }).Distinct().ToList();
            }
        }

        /// <summary>
        /// Inserts a credit note and its detail lines through action Insert. The connection is
        /// opened first because ExecuteNonQuery, unlike Fill, needs an open connection. The method
        /// returns true only when ExecuteNonQuery reports at least one affected row. A count of 0
        /// or -1 gives false.
        /// </summary>
        public bool SaveCreditNote(DataCreditNote CreditNote)
        {
            int execute = 0;
            using (AbstractEntityDataContext cnn = instanciaOBJCn())
            {
                string connectionString = cnn.Connection.ConnectionString;
                using (SqlConnection objSqlConnection = new SqlConnection(connectionString))
                {
                    objSqlConnection.Open();

                    using (SqlCommand objSqlCommand = new SqlCommand("spCreditNote", objSqlConnection))
                    {
                        objSqlCommand.CommandTimeout = 0;
                        objSqlCommand.CommandType = CommandType.StoredProcedure;
                        objSqlCommand.Parameters.AddWithValue("@action","Insert");
                        objSqlCommand.Parameters.AddWithValue("@ClientID", CreditNote.ClientID);
                        objSqlCommand.Parameters.AddWithValue("@GYMID", CreditNote.GYMID);
                        objSqlCommand.Parameters.AddWithValue("@InvoiceID", CreditNote.InvoiceID);
                        objSqlCommand.Parameters.AddWithValue("@BranchID", CreditNote.BranchID);
                        objSqlCommand.Parameters.AddWithValue("@DianID", CreditNote.DianID);
                        objSqlCommand.Parameters.AddWithValue("@ConceptCreditNoteID", CreditNote.ConceptCreditNoteID);
                        objSqlCommand.Parameters.AddWithValue("@CreditNoteValue", CreditNote.CreditNoteValue);
                        objSqlCommand.Parameters.AddWithValue("@CreditNoteValueIVA", CreditNote.CreditNoteValueIVA);
                        objSqlCommand.Parameters.AddWithValue("@CreditNoteTotalValue", CreditNote.CreditNoteTotalValue);
                        objSqlCommand.Parameters.AddWithValue("@Comment", CreditNote.strComment);
                        objSqlCommand.Parameters.AddWithValue("@CreationUser", CreditNote.CreationUser);
                        objSqlCommand.Parameters.AddWithValue("@EstablishmentInvoiceNumber", CreditNote.EstablishmentInvoiceNumber);
                        objSqlCommand.Parameters.AddWithValue("@InvoiceNumber", CreditNote.InvoiceNumber);
                        // Datos del detalle
                        var result = ConvertToDataTable(CreditNote.DataCreditNotesDetailSave);

                        // Every detail row gets the header's GYMID, whatever the items held
                        // before. This needs the detail type to have a GYMID property. Otherwise
                        // ConvertToDataTable makes no such column, and setting it by name throws
                        // an ArgumentException.
                        if (result.Rows.Count > 0)
                        {
                            for (int i = 0; i < result.Rows.Count; i++)
                            {
                                result.Rows[i]["GYMID"] = CreditNote.GYMID;
                            }
                        }
                        // AddWithValue with a DataTable sends it as a table-valued parameter. The
                        // procedure's table type matches columns by position, so the property
                        // order that ConvertToDataTable produces must agree with that type.
                        objSqlCommand.Parameters.AddWithValue("@CreditNoteDetail", result);
                        
                        // The count returned here is the number of rows the procedure reports as
                        // affected, and it decides the result below.
                        execute = objSqlCommand.ExecuteNonQuery();

                        objSqlConnection.Close();

                        if (execute > 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
        }

        //en esta consulta y funcion agrego el bit de documento electronico
        public DataSet DsSaveCreditNote(DataCreditNote CreditNote)
        {
            // Sends the same Insert call as SaveCreditNote plus @bitDocumentoElectronicoNC.
            // Instead of a success flag, it returns every result set the procedure selects. The
            // connection is opened first, so Fill leaves it open, and it is closed explicitly
            // after the fill.
            using (AbstractEntityDataContext cnn = instanciaOBJCn())
            {
                string connectionString = cnn.Connection.ConnectionString;
                using (SqlConnection objSqlConnection = new SqlConnection(connectionString))
                {
                    objSqlConnection.Open();

                    using (SqlCommand objSqlCommand = new SqlCommand("spCreditNote", objSqlConnection))
                    {
                        objSqlCommand.CommandTimeout = 0;
                        objSqlCommand.CommandType = CommandType.StoredProcedure;
                        objSqlCommand.Parameters.AddWithValue("@action", "Insert");
                        objSqlCommand.Parameters.AddWithValue("@ClientID", CreditNote.ClientID);
                        objSqlCommand.Parameters.AddWithValue("@GYMID", CreditNote.GYMID);
                        objSqlCommand.Parameters.AddWithValue("@InvoiceID", CreditNote.InvoiceID);
                        objSqlCommand.Parameters.AddWithValue("@BranchID", CreditNote.BranchID);
                        objSqlCommand.Parameters.AddWithValue("@DianID", CreditNote.DianID);
                        objSqlCommand.Parameters.AddWithValue("@ConceptCreditNoteID", CreditNote.ConceptCreditNoteID);
                        objSqlCommand.Parameters.AddWithValue("@CreditNoteValue", CreditNote.CreditNoteValue);
                        objSqlCommand.Parameters.AddWithValue("@CreditNoteValueIVA", CreditNote.CreditNoteValueIVA);
                        objSqlCommand.Parameters.AddWithValue("@CreditNoteTotalValue", CreditNote.CreditNoteTotalValue);
                        objSqlCommand.Parameters.AddWithValue("@Comment", CreditNote.strComment);
                        objSqlCommand.Parameters.AddWithValue("@CreationUser", CreditNote.CreationUser);
                        objSqlCommand.Parameters.AddWithValue("@EstablishmentInvoiceNumber", CreditNote.EstablishmentInvoiceNumber);
                        objSqlCommand.Parameters.AddWithValue("@InvoiceNumber", CreditNote.InvoiceNumber);
                        
                        // inserto el parametro bitDocumentoElectronicoNC
                        objSqlCommand.Parameters.AddWithValue("@bitDocumentoElectronicoNC", CreditNote.bitDocumentoElectronicoNC);


                        // Datos del detalle
                        var result = ConvertToDataTable(CreditNote.DataCreditNotesDetailSave);
                        // Fill puts each result set from the procedure into its own table, with
                        // the default names Table, Table1 and so on.
                        DataSet ds = new DataSet();

                        // GYMID is stamped into each detail row here for the same reason as in
                        // SaveCreditNote.
                        if (result.Rows.Count > 0)
                        {
                            for (int i = 0; i < result.Rows.Count; i++)
                            {
                                result.Rows[i]["GYMID"] = CreditNote.GYMID;
                            }
                        }
                        objSqlCommand.Parameters.AddWithValue("@CreditNoteDetail", result);

                        new SqlDataAdapter(objSqlCommand).Fill(ds);
                        objSqlConnection.Close();

                        // ds was created above and is never null at this point. The caller gets
                        // the filled set, which has no tables if the procedure selects nothing.
                        if (ds != null)
                        {
                            return ds;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a DataTable with one column per property that TypeDescriptor reports for T, in
        /// the order it reports them. Nullable types are unwrapped, because a DataColumn cannot
        /// have a Nullable type. For example, an int? Quantity property becomes an Int32 column,
        /// and a null Quantity is stored as DBNull. An empty list gives a table with its columns
        /// and no rows.
        /// </summary>
        public DataTable ConvertToDataTable<T>(IList<T> data)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new DataTable();

            foreach (PropertyDescriptor prop in properties)
                table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);

            foreach (T item in data)
            {
                DataRow row = table.NewRow();
                foreach (PropertyDescriptor prop in properties)
                    row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
                table.Rows.Add(row);
            }

            return table;
        }

        /// <summary>
        /// Loads the header of one credit note through action GetSpecificCreditNote, picked by gym,
        /// invoice and credit note id. No branch is sent. Its table is named tblNotesDetail, like
        /// the detail query below.
        /// </summary>
        public DataTable LoadSpecificCreditNote(int GYMID, int InvoiceID, int CreditNoteID)
        {
            using (AbstractEntityDataContext cnn = instanciaOBJCn())
            {
                DataTable dsGenerico = new DataTable();
                string connectionString = cnn.Connection.ConnectionString;

                using (SqlConnection objSqlConnection = new SqlConnection(connectionString))
                using (SqlCommand objSqlCommand = new SqlCommand("spCreditNote", objSqlConnection))
                {
                    objSqlCommand.CommandType = CommandType.StoredProcedure;
                    objSqlCommand.CommandTimeout = 0;
                    objSqlCommand.Parameters.AddWithValue("@action", "GetSpecificCreditNote");
                    objSqlCommand.Parameters.AddWithValue("@GYMID", GYMID);
                    objSqlCommand.Parameters.AddWithValue("@CreditNoteID", CreditNoteID);
                    objSqlCommand.Parameters.AddWithValue("@InvoiceID", InvoiceID);
                    new SqlDataAdapter(objSqlCommand).Fill(dsGenerico);
                    objSqlConnection.Close();

                    dsGenerico.TableName = "tblNotesDetail";
                    return dsGenerico;
                }
            }
        }

        /// <summary>
        /// Same parameters as LoadSpecificCreditNote, but the action GetSpecificCreditNoteDetail
        /// returns the note's lines.
        /// </summary>
        public DataTable LoadSpecificCreditNoteDetail(int GYMID, int InvoiceID, int CreditNoteID)
        {
            using (AbstractEntityDataContext cnn = instanciaOBJCn())
            {
                DataTable dsGenerico = new DataTable();
                string connectionString = cnn.Connection.ConnectionString;

                using (SqlConnection objSqlConnection = new SqlConnection(connectionString))
                using (SqlCommand objSqlCommand = new SqlCommand("spCreditNote", objSqlConnection))
                {
                    objSqlCommand.CommandType = CommandType.StoredProcedure;
                    objSqlCommand.CommandTimeout = 0;
                    objSqlCommand.Parameters.AddWithValue("@action", "GetSpecificCreditNoteDetail");
                    objSqlCommand.Parameters.AddWithValue("@GYMID", GYMID);
                    objSqlCommand.Parameters.AddWithValue("@CreditNoteID", CreditNoteID);
                    objSqlCommand.Parameters.AddWithValue("@InvoiceID", InvoiceID);
                    new SqlDataAdapter(objSqlCommand).Fill(dsGenerico);
                    objSqlConnection.Close();

                    dsGenerico.TableName = "tblNotesDetail";
                    return dsGenerico;
                }
            }
        }

        /// <summary>
        /// Lists the plans a client bought in one branch of one gym, leaving out those marked as
        /// annulled, and joins each to its plan for the description. The anonymous key members
        /// Prop1 and Prop2 must have the same names and types on both sides, or the join will not
        /// compile. The plan code is unwrapped with .Value to match pla_codigo's type.
        /// </summary>
        public List<DataInvoiceClient> getFacturas(DataCreditNote conf)
        {
            using (AbstractEntityDataContext cnn = instanciaOBJCn())
            {
                var datos = from P in cnn.gim_planes_usuario
                            join B in cnn.gim_planes on new { Prop1 = P.plusu_codigo_plan.Value, Prop2 = P.cdgimnasio } equals new { Prop1 = B.pla_codigo, Prop2 = B.cdgimnasio }
                            where P.plusu_est_anulada != true && P.plusu_sucursal == conf.BranchID && P.cdgimnasio == conf.GYMID && P.plusu_identifi_cliente == conf.ClientID
                            select new DataInvoiceClient
                            {
                                NumeroFact = P.plusu_numero_fact,
                                Descripcion = B.pla_descripc,
                                FechaCompra = P.plusu_fecha_compra.Value,
                                Valor = P.plusu_valor.Value,
                                DianID = P.plusu_fkdia_codigo
                            };
                // ToList runs the query while the context is still open, before the using block
                // disposes it.
                return datos.ToList();
            }
        }

        /// <summary>
        /// Loads the print data of one credit note through action ImpCreditNotes. The whole DataSet
        /// is returned without renaming, so callers find the result sets by the default names
        /// Table, Table1 and so on.
        /// </summary>
        public DataSet LoadingCreditNoteImp(int GYMID, int CreditNoteID)
        {
            using (AbstractEntityDataContext cnn = instanciaOBJCn())
            {
                DataSet dsGenerico = new DataSet();
                string connectionString = cnn.Connection.ConnectionString;

                using (SqlConnection objSqlConnection = new SqlConnection(connectionString))
                using (SqlCommand objSqlCommand = new SqlCommand("spCreditNote", objSqlConnection))
                {
                    objSqlCommand.CommandType = CommandType.StoredProcedure;
                    objSqlCommand.CommandTimeout = 0;
                    objSqlCommand.Parameters.AddWithValue("@action", "ImpCreditNotes");
                    objSqlCommand.Parameters.AddWithValue("@GYMID", GYMID);
                    objSqlCommand.Parameters.AddWithValue("@CreditNoteID", CreditNoteID);
                    new SqlDataAdapter(objSqlCommand).Fill(dsGenerico);
                    objSqlConnection.Close();
                   
                    return dsGenerico;
                }
            }
        }

        public DataSet ConsultaNotasCreditoDescargar(int cdgimnasio, string NotaCreditoDescargar, string sucursal,string identificacionCliente)
        {
            using (AbstractEntityDataContext cnn = instanciaOBJCn())
            {
                DataSet dsGenerico = new DataSet();
                string connectionString = cnn.Connection.ConnectionString;

                using (SqlConnection objSqlConnection = new SqlConnection(connectionString))
                using (SqlCommand objSqlCommand = new SqlCommand("sp_ConsultarNotasCreditoDescargar", objSqlConnection))
                {
                    objSqlCommand.CommandType = CommandType.StoredProcedure;
                    objSqlCommand.CommandTimeout = 0;
                    objSqlCommand.Parameters.AddWithValue("@GYMID", cdgimnasio);
                    objSqlCommand.Parameters.AddWithValue("@notacredito", NotaCreditoDescargar);
                    objSqlCommand.Parameters.AddWithValue("@strBranches", sucursal);
                    objSqlCommand.Parameters.AddWithValue("@ClientID", identificacionCliente);
                    new SqlDataAdapter(objSqlCommand).Fill(dsGenerico);
                    objSqlConnection.Close();

                    // dsGenerico was created above and is never null here, so callers always get a
                    // DataSet, which may have no tables.
                    if (dsGenerico != null)
                    {
                        return dsGenerico;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }
    }
}
