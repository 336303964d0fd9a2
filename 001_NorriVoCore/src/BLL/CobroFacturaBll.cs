/*
 * Business-layer access to invoice charge records (gim_cobro_factura) and related report data.
 * Every method opens its own data context through instanciaOBJCn, which picks the context from the
 * gym code given to the constructor. The per-method cdgimnasio arguments filter rows but do not
 * choose the context. Plain reads and inserts go through LINQ to SQL. Bulk saving, fetching and
 * updating call stored procedures over a separate SqlConnection that reuses the context's
 * connection string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Data;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Linq.Expressions;


namespace NorriVo.Core.BLL
{
    public class CobroFacturaBll
    {
        /// <summary>
        /// Zero means no gym was given, and instanciaOBJCn then uses the parameterless context
        /// constructor.
        /// </summary>
        int _cdgimnasio = 0;

        public CobroFacturaBll(int cdgimnasio)
        {
            _cdgimnasio=cdgimnasio;
        }

        public CobroFacturaBll()
        {
            _cdgimnasio = 0;
        }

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

        public DataTable getValorCantidadBySucursalFechaCobroAdicional(int cdgimnasio,int idSucursal, DateTime fechaDesde,
            DateTime fechaHasta, int cobroadi, string nitempresa)
        {
            // InformeBll is built with the cdgimnasio argument, not this instance's _cdgimnasio.
            // Only the first table of the returned DataSet is used, and indexing Tables[0] throws
            // if the DataSet has none.
            InformeBll informe = new InformeBll(cdgimnasio);
            DataSet ds = new DataSet();
            ds = informe.GetDatosInformeEntrenamientoPersonalizado(cdgimnasio,idSucursal, fechaDesde, fechaHasta, cobroadi, nitempresa);
            return ds.Tables[0];
        }
       
        public double getConsecutivoDetalleCobro(int cdgimnasio)
        {
            List<gim_cobro_factura> lstCobros = new List<gim_cobro_factura>();
            lstCobros = this.ListaDeCobrosFactByGym(cdgimnasio);
            double numeroDetalle = 1;
            
            // The next consecutive is the highest existing Concecutivo_cobro plus one, e.g.
            // existing 1, 2 and 5 give 6. A gym with no charges starts at 1, and gaps below the
            // maximum are never reused.
            if(lstCobros!=null && lstCobros.Count>0)
               numeroDetalle = lstCobros.Max(p => p.Concecutivo_cobro) + 1;

           
            return numeroDetalle;
        }

        public List<gim_cobro_factura> ListaDeCobrosFactByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext Data = instanciaOBJCn())
            {
                // Rows are sorted ascending by consecutive, and ToList materializes them before
                // the context is disposed.
                List<gim_cobro_factura> cobro = Data.gim_cobro_factura.Where(cobro => cobro.cdgimnasio == cdgimnasio).OrderBy(cobro => cobro.Concecutivo_cobro).ToList();

                return cobro;
            }
        }

        public List<gim_cobro_factura> GetCobrosPorFactura(int Factura, int Dian, int Sucursal, int cdgimnasio)
        {
            using (AbstractEntityDataContext Data = instanciaOBJCn())
            {
                // All four keys must match: invoice number, cob_fkdia_codigo, branch and gym. An
                // empty list means that invoice has no charges.
                List<gim_cobro_factura> cobro = Data.gim_cobro_factura.Where(cobro => cobro.numero_fact_cobro == Factura && cobro.cob_fkdia_codigo == Dian && cobro.cobro_sucursal == Sucursal
                    && cobro.cdgimnasio == cdgimnasio).ToList();

                return cobro;
            }
        }

        public bool InsertCobroFactura(gim_cobro_factura cobroFactura)
        {
            using (AbstractEntityDataContext Data = instanciaOBJCn())
            {
                Data.gim_cobro_factura.InsertOnSubmit(cobroFactura);
                Data.SubmitChanges();
                return true;
            }
        }

        //spActualizarInsertarCobroFactura
        public DataTable GuardarCobroFactura(DataTable dtCobroFactura, int idGimnasio)
        {
            using (AbstractEntityDataContext Data = instanciaOBJCn())
            {

                DataTable dtRetorno = new DataTable();
                // The table-valued parameter is sent through plain ADO.NET here; the context only
                // supplies its connection string.
                using (SqlConnection objConexionBD = new SqlConnection(Data.Connection.ConnectionString.ToString()))
                {
                    objConexionBD.Open();
                    using (SqlCommand objSQLCommand = objConexionBD.CreateCommand())
                    {
                        objSQLCommand.CommandText = "dbo.spActualizarInsertarCobroFactura";
                        objSQLCommand.CommandType = CommandType.StoredProcedure;

                        // The DataTable is sent as a table-valued parameter of server type
                        // dbo.dtCobroFactura. Its columns must match that type's columns in order
                        // and compatible types, or the call fails on the server.
                        var parametro = objSQLCommand.Parameters.AddWithValue("@prmCobroFactura", dtCobroFactura);
                        parametro.SqlDbType = SqlDbType.Structured;
                        parametro.TypeName = "dbo.dtCobroFactura";

                        parametro = objSQLCommand.Parameters.AddWithValue("@idGimnasio", idGimnasio);
                        parametro.SqlDbType = SqlDbType.Int;

                        SqlDataReader objDataReader = objSQLCommand.ExecuteReader();
                        // Load reads the procedure's first result set into dtRetorno, so the
                        // returned columns are whatever the procedure selects.
                        dtRetorno.Load(objDataReader);
                        objConexionBD.Close();

                        // The returned table is named gim_cobro_factura, the same name
                        // getCobroFacturaFromSYLATO gives its result.
                        dtRetorno.TableName = "gim_cobro_factura";

                    }
                }
                return dtRetorno;
            }
        }

        public DataTable getCobroFacturaFromSYLATO(int idGimnasio)
        {
            using (AbstractEntityDataContext Data = instanciaOBJCn())
            {

                DataTable dt = new DataTable();
                using (SqlConnection objConexionBD = new SqlConnection(Data.Connection.ConnectionString.ToString()))
                {
                    objConexionBD.Open();
                    using (SqlCommand objSQLCommand = objConexionBD.CreateCommand())
                    {
                        objSQLCommand.CommandText = "dbo.spObtenerCobroFacturaSYLATO";
                        objSQLCommand.CommandType = CommandType.StoredProcedure;

                        // The procedure runs with no parameters, and its whole result set is
                        // loaded into dt.
                        SqlDataReader objDataReader = objSQLCommand.ExecuteReader();
                        dt.Load(objDataReader);
                        objConexionBD.Close();

                        dt.TableName = "gim_cobro_factura";

                    }
                }
                return dt;
            }
        }

        public bool actualizarCobroFacturaModificadosRALTERO(DataTable dtModificadosEnNet, int idGimnasio)
        {
            using (AbstractEntityDataContext Data = instanciaOBJCn())
            {
                using (SqlConnection objConexionBD = new SqlConnection(Data.Connection.ConnectionString.ToString()))
                {
                    objConexionBD.Open();
                    using (SqlCommand objSQLCommand = objConexionBD.CreateCommand())
                    {
                        objSQLCommand.CommandText = "dbo.spActualizarModificadoCobroFacturaSYLATO";
                        objSQLCommand.CommandType = CommandType.StoredProcedure;

                        var parametro = objSQLCommand.Parameters.AddWithValue("@DTModificados", dtModificadosEnNet);
                        parametro.SqlDbType = SqlDbType.Structured;

                        parametro = objSQLCommand.Parameters.AddWithValue("@idGimnasio", idGimnasio);
                        parametro.SqlDbType = SqlDbType.Int;

                        // Results are not read here. True is returned only when ExecuteNonQuery
                        // does not throw, so a failure reaches the caller as an exception.
                        objSQLCommand.ExecuteNonQuery();
                        objConexionBD.Close();
                        return true;
                    }
                }
            }

        }

        public bool InsertCobroFacturaDetalle(gim_planes_usuario_Detalle cobroFactura)
        {
            using (AbstractEntityDataContext Data = instanciaOBJCn())
            {
                // The row goes into gim_planes_usuario_Detalle. True is returned after
                // SubmitChanges; otherwise an exception propagates.
                Data.gim_planes_usuario_Detalle.InsertOnSubmit(cobroFactura);
                Data.SubmitChanges();
                return true;
            }
        }
    }
}
