using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Linq;
using System.Web;

using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public partial class PlanesBll
    {
        /// <summary>
        /// Returns one entry per row of spConsultarValorPlanRest for the gym and branch.
        /// ventaNuevos and ventaOnline are passed on as bit filters. renueve is only applied here,
        /// to the sign-up fee, and is never sent to the procedure.
        /// </summary>
        public List<eListaValoresPlan> listaPlanesValorRest1(int cdgimnasio, int sucursal, bool ventaNuevos, bool ventaOnline, bool renueve)
        {
            // The data context is opened only to read its connection string. The query runs on a
            // separate SqlConnection.
            using (AbstractEntityDataContext abs = instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                using (SqlConnection connection = new SqlConnection(abs.Connection.ConnectionString.ToString()))
                {
                    connection.Open();

                    using (SqlCommand command = connection.CreateCommand())
                    {
                        command.CommandText = "spConsultarValorPlanRest";
                        command.CommandType = CommandType.StoredProcedure;
                        command.Parameters.AddWithValue("@sucursal", sucursal).SqlDbType = SqlDbType.Int;
                        command.Parameters.AddWithValue("@cdGimnasio", cdgimnasio).SqlDbType = SqlDbType.Int;
                        command.Parameters.AddWithValue("@bitVentaOnline", ventaOnline).SqlDbType = SqlDbType.Bit;
                        command.Parameters.AddWithValue("@bitVentaNuevos", ventaNuevos).SqlDbType = SqlDbType.Bit;
                        SqlDataReader reader = command.ExecuteReader();

                        // Load reads the whole result set into memory, so the connection can close
                        // before the rows are mapped.
                        dt.Load(reader);
                        connection.Close();
                        List<eListaValoresPlan> mlisValoresPlan = new List<eListaValoresPlan>();
                        foreach (DataRow dr in dt.Rows)
                        {
                            eListaValoresPlan mValoresPlan = new eListaValoresPlan();
                            mValoresPlan.diasplan = Convert.ToInt32(dr["pla_cantidad"]);
                            mValoresPlan.iva = Convert.ToDouble(dr["iva"]);
                            mValoresPlan.valorplan = Convert.ToDouble(dr["valorplan"]);
                            // A renewal always gets a sign-up fee of 0, whatever the row holds.
                            // Otherwise the stored value is used.
                            mValoresPlan.valorinscripcion = renueve ? 0 : Convert.ToDouble(dr["valorinscripcion"]);  //el valor de inscripcion es 0 en rnovaciones 
                            mValoresPlan.nombre = dr["nombre"].ToString();
                            mValoresPlan.codigo = Convert.ToInt32(dr["codigo"]);
                            // Beneficios is a comma-separated list. "a,b" gives two items, an
                            // empty value gives one empty string, and a DBNull also gives one
                            // empty string because ToString returns "".
                            string[] pBeneficios = dr["Beneficios"].ToString().Split(',');
                            List<string> mListaBeneficios = new List<string>();
                            foreach (string mBeneficios in pBeneficios)
                            {
                                mListaBeneficios.Add(mBeneficios.ToString());
                            }
                            mValoresPlan.beneficios = mListaBeneficios;

                            mlisValoresPlan.Add(mValoresPlan);
                        }
                        return mlisValoresPlan;
                    }
                }
            }
        }

        //Siempre devuelve solo un registro. Se uso una lista por los estandares ya establecidos 
        public List<eListaValoresPlan> ListaPlanesEmpresaValorSubgrupoRest(int cdgimnasio, int sucursal, int plan, string empresa)
        {
            using (AbstractEntityDataContext abs = instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                using (SqlConnection connection = new SqlConnection(abs.Connection.ConnectionString.ToString()))
                {
                    connection.Open();

                    using (SqlCommand command = connection.CreateCommand())
                    {
                        command.CommandText = "spConsultarValorEmpresaRest";
                        command.CommandType = CommandType.StoredProcedure;
                        command.Parameters.AddWithValue("@sucursal", sucursal).SqlDbType = SqlDbType.Int;
                        command.Parameters.AddWithValue("@cdGimnasio", cdgimnasio).SqlDbType = SqlDbType.Int;
                        command.Parameters.AddWithValue("@plan", plan).SqlDbType = SqlDbType.Int;
                        command.Parameters.AddWithValue("@nit", empresa).SqlDbType = SqlDbType.VarChar;
                        // @nit is typed VarChar, so a null empresa sends no value for the
                        // parameter.
                        SqlDataReader reader = command.ExecuteReader();
                        dt.Load(reader);
                        List<eListaValoresPlan> mlisValoresPlan = new List<eListaValoresPlan>();
                        eListaValoresPlan mValoresPlan = new eListaValoresPlan();
                        // Only the first row is read and any further rows are ignored. An empty
                        // result throws IndexOutOfRangeException on Rows[0].
                        mValoresPlan.diasplan = Convert.ToInt32(dt.Rows[0]["pla_cantidad"]);
                        mValoresPlan.iva = Convert.ToDouble(dt.Rows[0]["iva"]);
                        mValoresPlan.valorplan = Convert.ToDouble(dt.Rows[0]["valorplan"]);
                        // There is no renewal exemption here, so the stored sign-up fee is always
                        // returned.
                        mValoresPlan.valorinscripcion = Convert.ToDouble(dt.Rows[0]["valorinscripcion"]);
                        mlisValoresPlan.Add(mValoresPlan);
                        connection.Close();
                        return mlisValoresPlan;
                    }
                }
            }
        }

        public DataTable consultaPlanesByGymGen(int cdGimnasio)
        {
            using (AbstractEntityDataContext ent = instanciaOBJCn())
            {
                // The filter is composed as an IQueryable, so it runs in SQL and only this gym's
                // plans come back.
                IQueryable<gim_planes> Validar = from P in ent.gim_planes
                                                 where P.cdgimnasio == cdGimnasio
                                                 select P;

                // AsEnumerable moves the projection into memory. The anonymous type fixes the
                // column names and order of the resulting table.
                var dddT = (from P in Validar.AsEnumerable()
                            select new
                            {
                                pla_codigo = P.pla_codigo,
                                pla_descripc = P.pla_descripc,
                                pla_tipo = P.pla_tipo,
                                pla_cantidad = P.pla_cantidad,
                                pla_solo_cobro = P.pla_solo_cobro,
                                pla_desactivado = P.pla_desactivado,
                                pla_intfkClasificacion = P.pla_intfkClasificacion,
                                pla_fecha_vcto = P.pla_fecha_vcto,
                                pla_bitVenderEnOtrasSucursales = P.pla_bitVenderEnOtrasSucursales,
                                pla_tarifa = P.pla_tarifa,
                                pla_puntos_referido = P.pla_puntos_referido,
                                pla_nummax_congela = P.pla_nummax_congela,
                                pla_cod_cuenta = P.pla_cod_cuenta,
                                pla_compartido = P.pla_compartido,
                                pla_codmultamora = P.pla_codmultamora,
                                pla_cuenta_contab = P.pla_cuenta_contab,
                                pla_codigo_producto_interfaz_contable = P.pla_codigo_producto_interfaz_contable,
                                pla_tipoplan = P.pla_tipoplan,
                                pla_bitActivaValidarEdad = P.pla_bitActivaValidarEdad,
                                pla_planprerrequisito = P.pla_planprerrequisito
                            });

                DataTable A = new DataTable();
                FuncionesGenerales func = new FuncionesGenerales();
                A = func.LINQToDataTable(dddT);
                // Callers may depend on the table being named dtPlanes, for example when it is
                // added to a DataSet.
                A.TableName = "dtPlanes";
                return A;
            }
        }
    }
}
