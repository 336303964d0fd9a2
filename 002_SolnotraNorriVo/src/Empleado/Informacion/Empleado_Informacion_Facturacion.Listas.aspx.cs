/*
 * Builds the lookup lists a billing page works with and checks an employee's login. The lists are
 * clients with their group and discount, branches, plans and additional charges with their tax
 * split, payment methods, and active employees. Every helper creates its own business-layer
 * objects and returns plain list items whose values are mostly strings. The plan and product lists
 * both need `dian()` to return a billing resolution first. That resolution supplies the
 * tax-included flag and the fallback tax rate. Login checking asks an external SOAP service, then
 * loads the matching employee locally.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.wsMelleTia;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Net.Http;
using System.Data.SqlClient;
using System.Net.Http.Headers;
using System.Data;
using System.Web.Services;
using Newtonsoft.Json;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Facturacion : System.Web.UI.Page
    {
        /// <summary>
        /// Runs the `spConsultaClienteGrupo` stored procedure, filtered by client identification
        /// and gym. Each returned row becomes a `ClienteGen` holding the name, group, subgroup,
        /// subgroup discount and a SI/NO family-group flag.
        /// </summary>
        private static List<ClienteGen> listaClientesGen(int cdgimnasio, string cc)
        {
            try
            {
                AbstractEntityDataContext datacontext = new AbstractEntityDataContext();

                List<ClienteGen> listaClientes = new List<ClienteGen>();
                ClientesBll cliBLL = new ClientesBll();
                EmpleadosBll emlbll = new EmpleadosBll();

                DataTable dtTodos = new DataTable("XD");

                string connectionString = datacontext.Connection.ConnectionString;
                SqlConnection conn = new SqlConnection(connectionString);

                SqlCommand cmd = new SqlCommand("[spConsultaClienteGrupo]", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 0;

                cmd.Parameters.AddWithValue("@CC", cc);
                cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                SqlDataAdapter oDA = new SqlDataAdapter(cmd);
                // `SqlDataAdapter.Fill` opens a closed connection itself and closes it again
                // afterwards, so the connection is never opened explicitly here.
                oDA.Fill(dtTodos);
                conn.Close();

                // Returns null rather than an empty list when the procedure finds nothing, so
                // callers must check for null before iterating.
                if (dtTodos.Rows.Count == 0)
                {
                    return null;
                }
                else
                {

                    foreach (DataRow ClienteConsulta in dtTodos.Rows)
                    {
                        ClienteGen cl = new ClienteGen();
                        cl.identificacion = ClienteConsulta["identificacion"].ToString();
                        cl.nombre = ClienteConsulta["nombre_cliente"].ToString();
                        // `grupof` is compared as text, and "True" is how a boolean column renders
                        // through `ToString`. False, or a DBNull that renders as an empty string,
                        // therefore gives "NO".
                        string grupo =  ClienteConsulta["grupof"].ToString();
                        cl.grupo = ClienteConsulta["grupo"].ToString();
                        cl.subgrupo = ClienteConsulta["subgrupo"].ToString();
                        // Normalises a comma decimal separator to a dot, so a discount read as
                        // "12,5" is returned as "12.5".
                        cl.descuento = ClienteConsulta["subgrupodescuento"].ToString().Replace(",",".");

                        if (grupo=="True")
                        {
                            cl.grupofamiliar = "SI";
                        }

                        else
                        {
                            cl.grupofamiliar = "NO";
                        }
                        listaClientes.Add(cl);
                    }
                    return listaClientes;
                }

                
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists the gym's branches as id and name pairs. The caller's current branch number is
        /// copied onto each entry.
        /// </summary>
        private static List<Sucursal> listaSucursales(int cdgimnasio, int sucursal)
        {
            try
            {
                List<Sucursal> listaSuc = new List<Sucursal>();
                SucursalesBll sucirBLL = new SucursalesBll();
                List<gim_sucursales> lstSucu = new List<gim_sucursales>();

                lstSucu = sucirBLL.listaSucursalesByGym(cdgimnasio);

                foreach (var tur in lstSucu)
                {
                    Sucursal su = new Sucursal();
                    su.id = Convert.ToInt32(tur.suc_intpkIdentificacion.ToString());
                    su.nombre = tur.suc_strNombre.ToString();
                    // The same `actual` value goes on every branch, which lets the client compare
                    // each id against it.
                    su.actual = sucursal.ToString();
                    listaSuc.Add(su);
                }

                return listaSuc;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Lists the gym's plans with their price and tax. Each plan's own tax rate is used when it
        /// is positive; otherwise the resolution's default rate applies. Whether the listed price
        /// already contains tax comes from the resolution, not from the plan.
        /// </summary>
        private static List<Planes> listaPlanes(int cdgimnasio)
        {
            try
            {
                List<Planes> listaPla = new List<Planes>();
                PlanesBll planBLL = new PlanesBll();
                List<gim_planes> lstTur = new List<gim_planes>();

                lstTur = planBLL.ListaDePlanesByGym(cdgimnasio);

                gim_dian resoluciondian = new gim_dian();
                resoluciondian = dian();

                // The resolution check runs before the loop, so a missing resolution fails the
                // call even when the gym has no plans.
                if (resoluciondian == null)
                {
                    throw new Exception("No se encontró resolución de facturación configurada");
                }

                var inclido = resoluciondian.dia_iva_incluido;

                foreach (var pl in lstTur)
                {
                    double valoriva = 0;
                    double pordiva = 0;
                    double total = 0;
                    Planes pl2 = new Planes();
                    pl2.id = Convert.ToInt32(pl.pla_codigo.ToString());
                    pl2.nombre = pl.pla_descripc.ToString();

                    // `pla_por_iva` is nullable, and a null compared with `> 0` is false. A null
                    // or zero rate therefore falls through to the resolution's default rate.
                    if (pl.pla_por_iva > 0)
                    {
                        pordiva = pl.pla_por_iva.Value;

                        // With tax included, total is the tax contained in the listed price and valor
                        // is the price minus it. For a price of 119000 at 19, total is 19000 and
                        // valor is 100000.
                        if (inclido == true)
                        {
                            pl2.inclido = "SI";
                            total = Convert.ToDouble(pl.pla_valor) - Convert.ToDouble(pl.pla_valor) / (1 + Convert.ToDouble(pordiva) / 100);
                            valoriva = Convert.ToDouble(pl.pla_valor) - total;
                        }

                        else
                        {
                            // Without tax included, the listed price is the base and the tax is
                            // added on top. For 100000 at 19, `total` is 19000 and `valor` stays
                            // 100000.
                            pl2.inclido = "NO";
                            total = Convert.ToDouble(pl.pla_valor) * pordiva / 100;
                            valoriva = Convert.ToDouble(Convert.ToDouble(pl.pla_valor));
                        }
                    }

                    else
                    {
                        // This branch repeats the included and not-included calculations above,
                        // using the resolution's rate instead of the plan's.
                        pordiva = resoluciondian.dia_iva_por;

                        if (inclido == true)
                        {
                            pl2.inclido = "SI";
                            total = Convert.ToDouble(pl.pla_valor) - Convert.ToDouble(pl.pla_valor) / (1 + Convert.ToDouble(pordiva) / 100);
                            valoriva = Convert.ToDouble(pl.pla_valor) - total;
                        }

                        else
                        {
                            pl2.inclido = "NO";
                            total = Convert.ToDouble(pl.pla_valor) * pordiva / 100;
                            valoriva = Convert.ToDouble(Convert.ToDouble(pl.pla_valor));

                        }
                    }

                    // Only `valor` is rounded to whole units. `ivatotal` keeps the full double, so
                    // an included-tax split can carry many decimals.
                    pl2.valor = (Math.Round(valoriva, 0)).ToString();
                    pl2.iva = pordiva.ToString();
                    pl2.ivatotal = total.ToString();

                    listaPla.Add(pl2);
                }

                return listaPla;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Lists the branch's additional charges with the same tax rules as `listaPlanes`. It also
        /// adds initial and final stock counts.
        /// </summary>
        private static List<Productos> listaProductos(int cdgimnasio, int sucursal)
        {
            try
            {
                List<Productos> listaPro = new List<Productos>();
                CobrosAdicionalesBll productosBLL = new CobrosAdicionalesBll(); 
                List<gim_cobros_adicionales> lstTur = new List<gim_cobros_adicionales>();

                lstTur = productosBLL.GetListaCobrosAdicionalesSucursal(cdgimnasio, sucursal);

                gim_dian resoluciondian = new gim_dian();
                resoluciondian = dian();

                if (resoluciondian==null)
                {
                    throw new Exception("No se encontró resolución de facturación configurada");
                }
               
                var inclido = resoluciondian.dia_iva_incluido;

                foreach (var pl in lstTur)
                {
                    double valoriva = 0;
                    double pordiva = 0;
                    double total = 0;
                    Productos pl2 = new Productos();
                    pl2.id = Convert.ToInt32(pl.nro_cobro.ToString());
                    pl2.nombre = pl.detalle_cobro.ToString();

                    // A null or zero `por_iva` uses the resolution's default rate, exactly as for
                    // plans.
                    if (pl.por_iva>0)
                    {
                        pordiva = pl.por_iva.Value;


                        if (inclido == true)
                        {
                            pl2.inclido = "SI";
                            total = Convert.ToDouble(pl.valor_cobro) - Convert.ToDouble(pl.valor_cobro) / (1 + Convert.ToDouble(pordiva) / 100);
                            valoriva = Convert.ToDouble(pl.valor_cobro) - total;
                        }

                        else
                        {
                            pl2.inclido = "NO";
                            total = Convert.ToDouble(pl.valor_cobro) * pordiva / 100;
                            valoriva = Convert.ToDouble(Convert.ToDouble(pl.valor_cobro));
                        }
                    }

                    else
                    {
                        pordiva = resoluciondian.dia_iva_por;

                        if (inclido == true)
                        {
                            pl2.inclido = "SI";
                            total = Convert.ToDouble(pl.valor_cobro) - Convert.ToDouble(pl.valor_cobro) / (1 + Convert.ToDouble(pordiva) / 100);
                            valoriva = Convert.ToDouble(pl.valor_cobro) - total;
                        }

                        else
                        {
                            pl2.inclido = "NO";
                            total = Convert.ToDouble(pl.valor_cobro) * pordiva / 100;
                            valoriva = Convert.ToDouble(Convert.ToDouble(pl.valor_cobro));

                        }
                    }


                    

                    int cantini = 0;
                    int cantventa = 0;
                    int cantfin = 0;

                    // Missing quantities are read as zero.
                    cantini = pl.cant_inicial == null ? 0 : Convert.ToInt32(pl.cant_inicial);
                    cantventa = pl.cant_vend == null ? 0 : Convert.ToInt32(pl.cant_vend);
                    cantfin = pl.cant_final == null ? 0 : Convert.ToInt32(pl.cant_final);

                    // Stock counts are only reported when an initial quantity exists. Otherwise
                    // both counts are "0", even if `cant_final` holds a value.
                    if (cantini>0)
                    {
                        pl2.cantini = cantini.ToString();
                        pl2.cantfin = cantfin.ToString();
                    }

                    else
                    {
                        pl2.cantini = "0";
                        pl2.cantfin = "0";
                    }
                
                    // `valor` is rounded to whole units while `ivatotal` is left unrounded,
                    // matching the plan list.
                    pl2.valor = (Math.Round(valoriva,0)).ToString();
                    pl2.iva = pordiva.ToString();
                    pl2.ivatotal = total.ToString();

                    listaPro.Add(pl2);
                }

                return listaPro;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        
        
        /// <summary>
        /// Lists the gym's payment methods. It marks each one SI or NO in `actual` according to
        /// whether it requires a payment voucher.
        /// </summary>
        private static List<FormadePago> FormasdePago(int cdgimnasio, int sucursal)
        {
            try
            {
                List<FormadePago> listaForPago = new List<FormadePago>();
                FormasPagoBll pagosBLL = new FormasPagoBll();
                List<gim_formas_pago> lstForPa = new List<gim_formas_pago>();

                lstForPa = pagosBLL.listadoFormasPago(cdgimnasio);

                foreach (var forpa in lstForPa)
                {
                    FormadePago pl2 = new FormadePago();
                    pl2.id = Convert.ToInt32(forpa.pag_codigo.ToString());
                    pl2.nombre = forpa.pag_descrip.ToString();

                    // The voucher flag goes through `Convert.ToBoolean`, so it must hold a value
                    // that converts to a boolean.
                    bool comrpa = Convert.ToBoolean(forpa.pag_solic_comprobante);

                    if (comrpa == true)
                    {
                        pl2.actual = "SI";
                    }

                    else
                    {
                        pl2.actual = "NO";
                    }
                    listaForPago.Add(pl2);
                }

                return listaForPago;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Checks the credentials against the external login service, using the gym's `IdMelleTia`
        /// as the company id. On success it returns the local employee record. Every failure
        /// surfaces as an exception carrying a user-facing message.
        /// </summary>
        protected gim_empleados ValidarUsuario(string identificacion, string password, int cdgimnasio)
        {
            string strMsg = null;

            try
            {
                wsMelleTiaSoapClient wcfMelletia = new wsMelleTiaSoapClient();

                gim_gimnasio gym = new gim_gimnasio();
                GimnasioBll gymbll = new GimnasioBll();

                gym = gymbll.GetGymById(cdgimnasio);

                DataTable dt = wcfMelletia.ValidarLogueoUsuarioPorEmpresa(identificacion, password, Convert.ToInt32(gym.IdMelleTia));

                // An empty result and a false validation flag give the same message, so callers
                // cannot tell an unknown user from a wrong password.
                if (dt.Rows.Count == 0)
                {
                    strMsg = "Usuario inexistente o contraseña incorrecta";
                }
                else
                {
                    Boolean ValidacionUsuario = Convert.ToBoolean(dt.Rows[0][0]);

                    if (!ValidacionUsuario)
                    {
                        strMsg = "Usuario inexistente o contraseña incorrecta";
                    }
                    else
                    {
                        // The second column carries a code split on '/'. When it has a second
                        // segment, that segment replaces the identification used for the lookup,
                        // so "X/12345" looks up "12345". A code without '/' leaves the typed
                        // identification unchanged.
                        string[] CodigoUsuario = dt.Rows[0][1].ToString().Split('/');

                        if (CodigoUsuario.Length > 1)
                        {
                            identificacion = CodigoUsuario[1];
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception inside the try becomes this message, including one thrown while
                // loading the gym.
                strMsg = "Ocurrió un problema tratando de conectarse con el servicio";
            }

            // The message is thrown after the catch block. This keeps the credential messages from
            // being overwritten by the connection message.
            if (!string.IsNullOrEmpty(strMsg))
            {
                throw new Exception(strMsg);
            }

            EmpleadosBll empleadobll = new EmpleadosBll();

            // The lookup uses the possibly rewritten identification together with the same gym.
            return empleadobll.GetEmpleadoByIdentificacion(identificacion, cdgimnasio);
        }
        /// <summary>
        /// Lists the gym's active employees as `ClienteGen` items carrying identification and name.
        /// </summary>
        private static List<ClienteGen> listaComerciales(int cdgimnasio, string cc)
        {
            try
            {
                List<ClienteGen> listaClientes = new List<ClienteGen>();
                ClientesBll cliBLL = new ClientesBll();
                EmpleadosBll emlbll = new EmpleadosBll();

                DataTable existecliente = new DataTable();

                existecliente = emlbll.GetListadoEmpleadosActivos(cdgimnasio);

                foreach (DataRow ClienteConsulta in existecliente.Rows)
                {
                    ClienteGen cl = new ClienteGen();
                    cl.identificacion = ClienteConsulta["identifica"].ToString();
                    cl.nombre = ClienteConsulta["nombres"].ToString();
                    // `cc` filters nothing here. It is copied into `grupofamiliar` on every entry.
                    cl.grupofamiliar = cc;
                    listaClientes.Add(cl);
                }

                return listaClientes;
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        
    }
}
