/*
 * Reads and writes a gym's credit-note data through stored procedures. It uses a data context only
 * to get the connection string, then talks to SQL Server with ADO.NET directly. The gym code given
 * to the constructor decides which database every method reaches, while the gym code passed into
 * each method is sent to the procedures as data. Two methods return query results from
 * spConfigCodigo_Nota_Creditos as DataTables. SaveCreditNote inserts a credit note through
 * spCreditNote and sends its detail list as a table-valued parameter built by ConvertToDataTable.
 */
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
namespace NorriVo.Core.BLL
{
    public class CodigosNotaCreditosBLL
    {
        #region "Variables Locales"
        /// <summary>
        /// Zero makes instanciaOBJCn use the default context, and any other value is passed to the
        /// per-gym context, so this fixes the target database for the object's lifetime.
        /// </summary>
        private int _cdgimnasio = 0;

        FuncionesGenerales fun = new FuncionesGenerales();

        #endregion "Variables Locales"


        #region "BLL Constructors"

        /// <summary>
        /// Constructor par instancia en Gimansio
        /// </summary>
        public CodigosNotaCreditosBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }


        public CodigosNotaCreditosBLL()
        {
            _cdgimnasio = 0;
        }
        #endregion "BLL Constructors"

        /// <summary>
        /// Each call returns a new context that the caller must dispose; every public method wraps
        /// it in using and reads only its connection string.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn() //instancia la conexión
        {
            if (_cdgimnasio == 0)//Instanciamos BD de Allenor
            {
                return new AbstractEntityDataContext();
            }
            else//Instanciamos BD de gimnasio
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }


        /// <summary>
        /// Every field of datos goes to the procedure, and datos.Tipo picks the operation it
        /// performs. The adapter opens the closed connection for Fill and closes it again, and the
        /// result is named tblNotes so callers can look it up by name.
        /// </summary>
        public System.Data.DataTable spConfigCodigo_Nota_Creditos(eCodigoNotaCreditos datos)
        {
            using (AbstractEntityDataContext _objCn = instanciaOBJCn())
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                string conn = _objCn.Connection.ConnectionString;
                SqlConnection con = new SqlConnection(conn);

                SqlCommand com = new SqlCommand("spConfigCodigo_Nota_Creditos", con);
                com.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of zero lets the command wait without limit.
                com.CommandTimeout = 0;
                //Pasar Parámetros de Store
                com.Parameters.AddWithValue("@Tipo", datos.Tipo);
                com.Parameters.AddWithValue("@Codigo", datos.Codigo);
                com.Parameters.AddWithValue("@cdgimnasio", datos.cdgimnasio);
                com.Parameters.AddWithValue("@NombreNumeracion", datos.NombreNumeracion);
                com.Parameters.AddWithValue("@NumeroInicialNC", datos.NumeroInicialNC);
                com.Parameters.AddWithValue("@NumeroFinalNC", datos.NumeroFinalNC);
                com.Parameters.AddWithValue("@NumeroActualNC", datos.NumeroActualNC);
                com.Parameters.AddWithValue("@bitEstado", datos.bitEstado);
                SqlDataAdapter da = new SqlDataAdapter(com);

                da.Fill(dt);

                con.Close();

                dt.TableName = "tblNotes";

                return dt;
            }
        }

        /// <summary>
        /// The operation is fixed to ConsultarConsecutivoNotaCredito and filtered by gym, branch
        /// and code, with intsuc sent as text exactly as given. Returning from inside the using
        /// blocks still disposes the adapter, command and connection.
        /// </summary>
        public DataTable TablaConsecutivoNotasCreditos(int cdgimnasio, string codigo, string intsuc)
        {
            using (AbstractEntityDataContext _objCn = instanciaOBJCn())
            {
                string connectionString = _objCn.Connection.ConnectionString;

                using (SqlConnection cn = new SqlConnection(connectionString))
                {
                    System.Data.DataTable dataTableReport = new DataTable("XD");

                    using (SqlCommand cmd = new SqlCommand("[spConfigCodigo_Nota_Creditos]", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@Tipo", "ConsultarConsecutivoNotaCredito");
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@idsucursal", intsuc);
                        cmd.Parameters.AddWithValue("@Codigo", codigo);
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            da.Fill(dataTableReport);
                            return dataTableReport;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when ExecuteNonQuery reports at least one affected row; a procedure
        /// that reports no row counts gives -1, which also yields false. SQL errors come back as
        /// exceptions.
        /// </summary>
        public bool SaveCreditNote(DataCreditNote CreditNote)
        {
            int regafectados = 0;

            using (AbstractEntityDataContext _objCn = instanciaOBJCn())
            {
                string connectionString = _objCn.Connection.ConnectionString;
                using (SqlConnection cn = new SqlConnection(connectionString))
                {
                    cn.Open();

                    using (SqlCommand sqlInvoiceCommand = new SqlCommand("spCreditNote", cn))
                    {

                        sqlInvoiceCommand.CommandTimeout = 0;
                        sqlInvoiceCommand.CommandType = CommandType.StoredProcedure;

                        sqlInvoiceCommand.Parameters.AddWithValue("@action", "Insert");
                        sqlInvoiceCommand.Parameters.AddWithValue("@ClientID", CreditNote.ClientID);
                        sqlInvoiceCommand.Parameters.AddWithValue("@GYMID", CreditNote.GYMID);
                        sqlInvoiceCommand.Parameters.AddWithValue("@InvoiceID", CreditNote.InvoiceID);
                        sqlInvoiceCommand.Parameters.AddWithValue("@BranchID", CreditNote.BranchID);
                        sqlInvoiceCommand.Parameters.AddWithValue("@DianID", CreditNote.DianID);
                        sqlInvoiceCommand.Parameters.AddWithValue("@ConceptCreditNoteID", CreditNote.ConceptCreditNoteID);
                        sqlInvoiceCommand.Parameters.AddWithValue("@CreditNoteValue", CreditNote.CreditNoteValue);
                        sqlInvoiceCommand.Parameters.AddWithValue("@CreditNoteValueIVA", CreditNote.CreditNoteValueIVA);
                        sqlInvoiceCommand.Parameters.AddWithValue("@CreditNoteTotalValue", CreditNote.CreditNoteTotalValue);
                        sqlInvoiceCommand.Parameters.AddWithValue("@Comment", CreditNote.strComment);
                        sqlInvoiceCommand.Parameters.AddWithValue("@CreationUser", CreditNote.CreationUser);
                        sqlInvoiceCommand.Parameters.AddWithValue("@EstablishmentInvoiceNumber", CreditNote.EstablishmentInvoiceNumber);
                        sqlInvoiceCommand.Parameters.AddWithValue("@InvoiceNumber", CreditNote.InvoiceNumber);
                        // The element type of DataCreditNotesDetailSave must have a GYMID
                        // property, because the loop below writes that column and stamps every
                        // detail row with the header's GYMID. An empty list gives a table with
                        // columns but no rows, so the loop is skipped.
                        DataTable Dt = ConvertToDataTable(CreditNote.DataCreditNotesDetailSave);
                        if (Dt.Rows.Count > 0)
                        {
                            for (int r = 0; r < Dt.Rows.Count; r++)
                            {
                                Dt.Rows[r]["GYMID"] = CreditNote.GYMID;
                            }
                        }
                        // Passing a DataTable makes AddWithValue send a structured (table-valued)
                        // parameter, whose columns are matched by position, so the detail type's
                        // property order must follow the database table type.
                        sqlInvoiceCommand.Parameters.AddWithValue("@CreditNoteDetail", Dt);
                        regafectados = sqlInvoiceCommand.ExecuteNonQuery();
                        cn.Close();
                        if (regafectados > 0)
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
        /// <summary>
        /// Builds one column per property of T and one row per item. Nullable types are unwrapped
        /// because DataColumn cannot hold Nullable&lt;T&gt;, and null values become DBNull; for
        /// example, an int? property holding null gives an Int32 column with DBNull in that row. A
        /// null list throws at the foreach.
        /// </summary>
        public DataTable ConvertToDataTable<T>(IList<T> data)
        {
            PropertyDescriptorCollection properties =
               TypeDescriptor.GetProperties(typeof(T));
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


    }
}
