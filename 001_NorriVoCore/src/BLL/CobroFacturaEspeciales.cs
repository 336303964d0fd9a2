/*
 * Reads and writes the detail lines of special user plans for a gym. A private data context,
 * either the default one or one built from the gym code given at construction, serves LINQ queries
 * and inserts. The bulk sync methods take that context's connection string, open a separate
 * SqlConnection and call stored procedures, passing whole DataTables as table-valued parameters.
 * Every method except the report one creates and disposes its own context, so the only state
 * shared between calls is the gym code fixed at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using System.Data;
using System.Data.SqlClient;

namespace NorriVo.Core.BLL
{
    public class CobroFacturaEspeciales
    {
        /// <summary>
        /// Helper used to turn the anonymous query results in consultaFacturaDet into DataTables.
        /// </summary>
        private FuncionesGenerales fu = new FuncionesGenerales();
        /// <summary>
        /// Zero selects the default data context, and any other value selects a gym-specific one.
        /// The cdgimnasio arguments that methods take only filter rows and never choose the
        /// connection.
        /// </summary>
        private int _cdgimnasio = 0;
        public CobroFacturaEspeciales(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        public CobroFacturaEspeciales()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Returns a new context on each call, and the caller must dispose it, which every caller
        /// here does with a using block.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return (new AbstractEntityDataContext());
            }
            else
            {
                return (new AbstractEntityDataContext(_cdgimnasio));
            }
        }

        /// <summary>
        /// Hands the work to InformeBll with the same gym code and returns only the first table of
        /// the resulting data set. This fails if the data set holds no tables.
        /// </summary>
        public DataTable getValorCantidadBySucursalFechaCobroAdicional(int cdgimnasio, int idSucursal, DateTime fechaDesde, DateTime fechaHasta, int cobroadi, string nitempresa)
        {
            NorriVo.Core.BLL.InformeBll obj = new InformeBll(cdgimnasio);
            DataSet ds = new DataSet();
            ds = obj.GetDatosInformeEntrenamientoPersonalizado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, cobroadi, nitempresa);
            return ds.Tables[0];
        }

        /// <summary>
        /// Finds the plan header by its id, then returns the detail lines whose
        /// Numero_Cortesia_Abonado equals the header's invoice number. It returns null when the
        /// header does not exist and an empty list when the header has no lines.
        /// </summary>
        public List<gim_planes_usuario_especiales_Detalle> getDetalleAbonado(int cdgimnasio, int idabonado)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                gim_planes_usuario_especiales objFac = new gim_planes_usuario_especiales();
                objFac = objCn.gim_planes_usuario_especiales.Where(p => p.cdgimnasio == cdgimnasio && p.cdplusuesp == idabonado).FirstOrDefault();
                if (objFac != null)
                    return objCn.gim_planes_usuario_especiales_Detalle.Where(p => p.cdgimnasio == cdgimnasio && p.Numero_Cortesia_Abonado == objFac.plusu_numero_fact).ToList();
                else
                    return null;
            }
        }

        /// <summary>
        /// The tipo argument selects the result: "1" gives additional-charge lines, "2" gives plan
        /// lines, and any other value gives the header's own plan. If the header is not found, the
        /// result is an empty DataTable with no columns and no table name.
        /// </summary>
        public DataTable consultaFacturaDet(int cdgimnasio, int idabonado,string tipo)
        {
            FuncionesGenerales fun = new FuncionesGenerales();
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                gim_planes_usuario_especiales objFac = new gim_planes_usuario_especiales();
                objFac = objCn.gim_planes_usuario_especiales.Where(p => p.cdgimnasio == cdgimnasio && p.cdplusuesp == idabonado).FirstOrDefault();
                DataTable dtFac = new DataTable();
                if (objFac != null)
                {
                    if (tipo == "1")
                    {
                        // Detail lines belong to the header when both the invoice number and the
                        // DIAN code match, so a line with the same number under a different DIAN
                        // code is left out. Lines that are not PLAN are joined to additional
                        // charges by product code.
                        var q = from cobro in objCn.gim_planes_usuario_especiales_Detalle
                                join adic in objCn.gim_cobros_adicionales on cobro.Codigo_producto equals adic.nro_cobro
                                where cobro.cdgimnasio == cdgimnasio && adic.cdgimnasio == cdgimnasio
                                && cobro.Numero_Cortesia_Abonado == objFac.plusu_numero_fact
                                && cobro.intCodigo_DIAN == objFac.plusu_fkdia_codigo && cobro.Tipo_producto != "PLAN"
                                select new
                                {
                                    id = adic.nro_cobro,
                                    detalle = adic.detalle_cobro,
                                    poriva = adic.por_iva,
                                    tipo = "Cobro adicional",
                                    valoriva = cobro.Iva_Venta,
                                    valoruni = cobro.ValorUnitario,
                                    valortotal = cobro.Total,
                                    cantidad = cobro.cantidad_venta,
                                    porcentajeIva = cobro.porcentajeIva != null ? cobro.porcentajeIva : 0,
                                };
                        dtFac = fu.LINQToDataTable(q);
                        // All three branches use the same table name, so callers can bind the
                        // result without knowing which tipo produced it.
                        dtFac.TableName = "dtPlanesUsuario";
                    }
                    else if (tipo == "2")
                    {
                        // Same match as branch "1", but only for PLAN lines, which are joined to
                        // the plan catalogue instead.
                        var q = from cobro in objCn.gim_planes_usuario_especiales_Detalle
                                join adic in objCn.gim_planes on cobro.Codigo_producto equals adic.pla_codigo
                                where cobro.cdgimnasio == cdgimnasio && adic.cdgimnasio == cdgimnasio
                                && cobro.Numero_Cortesia_Abonado == objFac.plusu_numero_fact
                                && cobro.intCodigo_DIAN == objFac.plusu_fkdia_codigo && cobro.Tipo_producto == "PLAN"
                                select new
                                {
                                    id = adic.pla_codigo,
                                    detalle = adic.pla_descripc,
                                    poriva = adic.pla_por_iva,
                                    tipo = "Plan",
                                    valoriva = cobro.Iva_Venta,
                                    valoruni = cobro.ValorUnitario,
                                    valortotal = cobro.Total,
                                    cantidad = cobro.cantidad_venta,
                                    porcentajeIva = cobro.porcentajeIva != null ? cobro.porcentajeIva : 0,
                                };
                        dtFac = fu.LINQToDataTable(q);
                        dtFac.TableName = "dtPlanesUsuario";
                    }
                    else
                    {
                        // This branch reads the header row itself rather than its detail lines,
                        // and skips the header when its plan code is 999.
                        var q = from cobro in objCn.gim_planes_usuario_especiales
                                join adic in objCn.gim_planes on cobro.plusu_codigo_plan equals adic.pla_codigo
                                where cobro.cdgimnasio == cdgimnasio && adic.cdgimnasio == cdgimnasio && cobro.cdplusuesp == idabonado
                                 && cobro.plusu_codigo_plan != 999
                                select new
                                {
                                    id = adic.pla_codigo,
                                    detalle = adic.pla_descripc,
                                    poriva = adic.pla_por_iva,
                                    tipo = "Plan",
                                    valoriva = cobro.plusu_valor_iva,
                                    valoruni = cobro.plusu_valor,
                                    valortotal = cobro.plusu_valor_iva + cobro.plusu_valor,
                                    cantidad = cobro.plusu_cantidad,
                                    porcentajeIva = 0
                                };
                        dtFac = fu.LINQToDataTable(q);
                        dtFac.TableName = "dtPlanesUsuario";
                    }
                }
                return dtFac;
            }
        }

        /// <summary>
        /// Submits a single detail line right away. Errors from SubmitChanges are thrown to the
        /// caller, so the method never returns false.
        /// </summary>
        public bool InsertCobroFacturaEspeciales(gim_planes_usuario_especiales_Detalle cobroFactura)
        {
            using (AbstractEntityDataContext objDC = instanciaOBJCn())
            {
                objDC.gim_planes_usuario_especiales_Detalle.InsertOnSubmit(cobroFactura);
                objDC.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// También realiza el update.
        /// </summary>
        public DataTable GuardarCobroFactura(DataTable dtCobroFactura, int idGimnasio)
        {
            // The context is used here only for its connection string. The procedure runs on a
            // separate connection.
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                DataTable dtCobroFacturaAInserta = new DataTable();
                using (SqlConnection cn = new SqlConnection(Convert.ToString(objCn.Connection.ConnectionString)))
                {
                    cn.Open();
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cmd.CommandText = "dbo.spActualizarInsertarCobroFactura";
                        cmd.CommandType = CommandType.StoredProcedure;

                        // The whole table goes to the procedure in one call as the table type
                        // dbo.dtCobroFactura. Table-valued parameters match columns by position,
                        // so the columns of dtCobroFactura must follow the type's order and types.
                        SqlParameter par = cmd.Parameters.AddWithValue("@prmCobroFactura", dtCobroFactura);
                        par.SqlDbType = SqlDbType.Structured;
                        par.TypeName = "dbo.dtCobroFactura";

                        par = cmd.Parameters.AddWithValue("@idGimnasio", idGimnasio);
                        par.SqlDbType = SqlDbType.Int;

                        SqlDataReader reader = cmd.ExecuteReader();
                        // Load reads every row the procedure returns into the table that this
                        // method hands back.
                        dtCobroFacturaAInserta.Load(reader);
                        cn.Close();
                        dtCobroFacturaAInserta.TableName = "gim_cobro_factura";
                    }
                }
                return dtCobroFacturaAInserta;
            }

        }

        /// <summary>
        /// Calls the procedure with no parameters. The rows come from whichever database the gym
        /// code given at construction selects.
        /// </summary>
        public DataTable getCobroFacturaFromSYLATO(int idGimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                DataTable dtCobroFactura = new DataTable();
                using (SqlConnection cn = new SqlConnection(Convert.ToString(objCn.Connection.ConnectionString)))
                {
                    cn.Open();
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cmd.CommandText = "dbo.spObtenerCobroFacturaSYLATO";
                        cmd.CommandType = CommandType.StoredProcedure;
                        SqlDataReader reader = cmd.ExecuteReader();
                        dtCobroFactura.Load(reader);
                        cn.Close();
                        // Uses the same table name as GuardarCobroFactura, so both results can be
                        // handled the same way.
                        dtCobroFactura.TableName = "gim_cobro_factura";
                    }
                }
                return dtCobroFactura;
            }
        }

        /// <summary>
        /// Sends the modified rows to the procedure in one call. The method returns true once the
        /// call completes, and any SQL error is thrown to the caller.
        /// </summary>
        public bool actualizarCobroFacturaModificadosRALTERO(DataTable dtModificadosEnNet, int idGimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                using (SqlConnection cn = new SqlConnection(Convert.ToString(objCn.Connection.ConnectionString)))
                {
                    cn.Open();
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cmd.CommandText = "dbo.spActualizarModificadoCobroFacturaSYLATO";
                        cmd.CommandType = CommandType.StoredProcedure;

                        SqlParameter par = cmd.Parameters.AddWithValue("@DTModificados", dtModificadosEnNet);
                        // No TypeName is set here. For a stored-procedure call, SqlClient takes
                        // the table type from the procedure's own parameter declaration.
                        par.SqlDbType = SqlDbType.Structured;

                        par = cmd.Parameters.AddWithValue("@idGimnasio", idGimnasio);
                        par.SqlDbType = SqlDbType.Int;

                        cmd.ExecuteNonQuery();

                        cn.Close();

                        return true;
                    }
                }
            }
        }

    }
}
