/*
 * Reads and rewrites the plans and additional charges linked to a client company, identified by
 * its Nit and a gym code, and prices one of those plans at a branch. Every public method opens its
 * own data context through instanciaOBJCn and disposes it before returning, so the only state kept
 * between calls is the gym code given to the constructor. GetPlanEnterprise and GetPlansEnterprise
 * both price through eGetPlanEnterprise. The save methods first delete the existing rows and then
 * insert the new list one row per submit. The Nit change runs a stored procedure over a plain
 * SqlConnection built from the context's connection string.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace NorriVo.Core.BLL {

    public class PlanesEmpresasClientesBll {

        /// <summary>
        /// Gym code used to pick the data context constructor; 0 selects the parameterless context.
        /// </summary>
        int _cdgimnasio = 0;

        public PlanesEmpresasClientesBll(int cdgimnasio) {
            this._cdgimnasio = cdgimnasio;
        }

        public PlanesEmpresasClientesBll() {
            this._cdgimnasio = 0;
        }

        /// <summary>
        /// Returns code and description of each plan linked to the Nit, as a DataTable named
        /// "dtPlanes". Both the link row and the plan are filtered by gym, so a plan code that also
        /// exists in another gym does not join in.
        /// </summary>
        public DataTable getPlanesEmpresaNombrexGym(string Nit, int cdgimnasio) {
            using (var dc = instanciaOBJCn()) {

                var result = from planesEmpresas in dc.gim_empresasclientes_DetallePlanes
                             join planes in dc.gim_planes on planesEmpresas.emprcliDP_FKpla_codigo equals planes.pla_codigo
                             where ((planesEmpresas.emprcliDP_FKstrNit == Nit) && (planesEmpresas.cdgimnasio == cdgimnasio)) && (planes.cdgimnasio == cdgimnasio)
                             select new { planes.pla_codigo, planes.pla_descripc };

                // The anonymous rows are passed as dynamic so LINQToDataTable can take them. The
                // query runs when that call enumerates it, which happens inside the using block
                // while the context is still open.
                IEnumerable<dynamic> query = result.AsEnumerable();
                DataTable dtplanes = new DataTable();
                FuncionesGenerales gs = new FuncionesGenerales();
                dtplanes = gs.LINQToDataTable(query);
                dtplanes.TableName = "dtPlanes";

                return dtplanes;
            }
        }

        /// <summary>
        /// Same shape as getPlanesEmpresaNombrexGym, but for the additional charges linked to the
        /// Nit, returned as "dtCobroAdicional".
        /// </summary>
        public DataTable getCobroAdicionalEmpresaNombrexGym(string Nit, int cdgimnasio) {
            using (var dc = instanciaOBJCn()) {

                var result = from planesEmpresas in dc.gim_empresasclientes_DetalleCobroAdicional
                             join planes in dc.gim_cobros_adicionales on planesEmpresas.FKcodigoCobro equals planes.nro_cobro
                             where ((planesEmpresas.FKstrNit == Nit) && (planesEmpresas.cdgimnasio == cdgimnasio)) && (planes.cdgimnasio == cdgimnasio)
                             select new { planes.nro_cobro, planes.detalle_cobro };

                IEnumerable<dynamic> query = result.AsEnumerable();
                DataTable dtCobroAdicional = new DataTable();
                FuncionesGenerales gs = new FuncionesGenerales();
                dtCobroAdicional = gs.LINQToDataTable(query);
                dtCobroAdicional.TableName = "dtCobroAdicional";

                return dtCobroAdicional;
            }
        }

        #region Planes inscripcion
        /// <summary>
        /// Prices one plan for a company at a branch through a chain of lookups: active plan,
        /// company link, branch, positive branch price, then the branch's tax configuration. If any
        /// lookup finds nothing, a new, unfilled eListaValoresPlan is returned.
        /// </summary>
        public eListaValoresPlan eGetPlanEnterprise(string Nit, int cdgimnasio, int id_sucursal, bool renueve, int idPlan) {
            using (var dc = instanciaOBJCn()) {
                gim_planes gimPlan = new gim_planes();
                // A plan whose pla_desactivado is null still counts as active, because only true
                // is excluded.
                gimPlan = dc.gim_planes.Where(p => p.pla_codigo == idPlan && p.cdgimnasio == cdgimnasio && p.pla_desactivado != true).FirstOrDefault();


                if (gimPlan != null) {
                    gim_empresasclientes_DetallePlanes gimEmpPlanes = new gim_empresasclientes_DetallePlanes();
                    gimEmpPlanes = dc.gim_empresasclientes_DetallePlanes.Where(p => p.emprcliDP_FKpla_codigo == gimPlan.pla_codigo && p.cdgimnasio == cdgimnasio && p.emprcliDP_FKstrNit == Nit.Trim()).FirstOrDefault();

                    if (gimEmpPlanes != null) {

                        gim_sucursales gimSuc = new gim_sucursales();
                        gimSuc = dc.gim_sucursales.Where(p => p.cdgimnasio == cdgimnasio && p.suc_intpkIdentificacion == id_sucursal).FirstOrDefault();

                        if (gimSuc != null) {

                            gim_planes_sucursal gimPlanesSuc = new gim_planes_sucursal();
                            // A branch price of 0 or less counts as the plan not being sold at
                            // that branch.
                            gimPlanesSuc = dc.gim_planes_sucursal.Where(p => p.plansuc_intpkPlan == gimPlan.pla_codigo && p.cdgimnasio == cdgimnasio && p.plansuc_intpkSucursal == gimSuc.suc_intpkIdentificacion && p.plansuc_floValor > 0).FirstOrDefault();

                            if (gimPlanesSuc != null) {

                                gim_dian gimDian = new gim_dian();
                                // The tax configuration is the one referenced by the branch's
                                // suc_intfkCodigoDianWeb, not one chosen by plan.
                                gimDian = dc.gim_dian.Where(p => p.dia_codigo == gimSuc.suc_intfkCodigoDianWeb && p.cdgimnasio == cdgimnasio).FirstOrDefault();

                                if (gimDian != null) {

                                    // The inscription charge is the additional charge whose number
                                    // equals pla_planinscripcion; it may be missing, which only
                                    // zeroes the inscription value.
                                    gim_cobros_adicionales gim_cob_ad = dc.gim_cobros_adicionales.Where(p => p.nro_cobro == gimPlan.pla_planinscripcion && p.cdgimnasio == cdgimnasio).FirstOrDefault();

                                    eListaValoresPlan eValorPlan = new eListaValoresPlan();
                                    eValorPlan.diasplan = gimPlan.pla_cantidad;
                                    // The plan's own VAT percent wins when it is above 0;
                                    // otherwise the configuration's rate is used, converted to
                                    // int.
                                    eValorPlan.iva = gimPlan.pla_por_iva > 0 ? gimPlan.pla_por_iva : Convert.ToInt32(gimDian.dia_iva_por);

                                    if (!gimDian.dia_iva_incluido) {
                                        // When prices exclude VAT, the branch price is grossed up.
                                        // For example, a price of 100000 with pla_por_iva 0 and
                                        // dia_iva_por 19 gives Iva = 1.19, so valorplan is 119000.
                                        double Iva = 1 + ((Convert.ToDouble(gimPlan.pla_por_iva) == 0) ? Convert.ToDouble(gimDian.dia_iva_por) : Convert.ToDouble(gimPlan.pla_por_iva)) / 100;
                                        eValorPlan.valorplan = gimPlanesSuc.plansuc_floValor * Iva;
                                    } else {
                                        eValorPlan.valorplan = gimPlanesSuc.plansuc_floValor;
                                    }

                                    if (gim_cob_ad != null) {
                                        // A renewal waives inscription. Otherwise a
                                        // pla_planinscripcion of 0 or less also gives 0. Any other
                                        // charge is taken as is when VAT is included, or grossed
                                        // up by its own por_iva, falling back to the configuration
                                        // rate when that is 0. For example, 50000 at 19 percent
                                        // gives 59500.
                                        if (renueve)
                                            eValorPlan.valorinscripcion = 0;
                                        else
                                            eValorPlan.valorinscripcion = !(gimPlan.pla_planinscripcion > 0) ? (double?)0 : (gimDian.dia_iva_incluido ? gim_cob_ad.valor_cobro :
                                                                                                                                                      gim_cob_ad.valor_cobro * (1 + (Convert.ToDouble(gim_cob_ad.por_iva) == 0 ? Convert.ToDouble(gimDian.dia_iva_por) : Convert.ToDouble(gim_cob_ad.por_iva)) / 100));
                                    } else {
                                        eValorPlan.valorinscripcion = 0;
                                    }

                                    eValorPlan.nombre = gimPlan.pla_descripc;
                                    eValorPlan.codigo = gimPlan.pla_codigo;

                                    // Benefit descriptions come from joining the plan's benefit
                                    // links to the benefits, with both sides restricted to the
                                    // gym.
                                    eValorPlan.beneficios = dc.BeneficioPlan
                                        .Join(dc.Beneficios, bp => bp.IdBeneficio, b => b.Id, (bp, b) => new { bp, b })
                                        .Where(h => h.bp.cdgimnasio == cdgimnasio && h.b.cdgimnasio == cdgimnasio && h.bp.IdPlan == gimPlan.pla_codigo)
                                        .Select(h => h.b.Descripcion).ToList();

                                    return eValorPlan;

                                }
                            }
                        }
                    }
                    return new eListaValoresPlan();
                }
                return new eListaValoresPlan();
            }
        }
        #endregion

        /// <summary>
        /// Same as eGetPlanEnterprise.
        /// </summary>
        public eListaValoresPlan GetPlanEnterprise(string Nit, int cdgimnasio, int id_sucursal, bool renueve, int idPlan) {
            // Thin alias that returns exactly what eGetPlanEnterprise returns.
            return eGetPlanEnterprise(Nit, cdgimnasio, id_sucursal, renueve, idPlan);
        }

        /// <summary>
        /// Every plan agreed with the company, priced at the branch as eGetPlanEnterprise does;
        /// plans that cannot be sold there are left out.
        /// </summary>
        public List<eListaValoresPlan> GetPlansEnterprise(string Nit, int cdgimnasio, int id_sucursal, bool renueve) {
            // A null Nit becomes an empty string. The trimmed value is used both for the lookup
            // here and for each pricing call.
            string nit = (Nit ?? "").Trim();
            List<int> planes;
            using (var dc = instanciaOBJCn()) {
                // Distinct keeps a plan linked twice from being priced twice. This context is
                // closed before pricing, since each eGetPlanEnterprise call opens its own.
                planes = dc.gim_empresasclientes_DetallePlanes.Where(p => p.emprcliDP_FKstrNit == nit && p.cdgimnasio == cdgimnasio)
                                                             .Select(p => p.emprcliDP_FKpla_codigo).Distinct().ToList();
            }
            // Results with codigo 0, such as the unfilled object returned when a lookup fails, are
            // dropped.
            return planes.Select(idPlan => eGetPlanEnterprise(nit, cdgimnasio, id_sucursal, renueve, idPlan))
                         .Where(plan => plan != null && plan.codigo != 0).ToList();
        }

        /// <summary>
        /// The active plans agreed with the company that the branch offers (active at the branch),
        /// by name.
        /// </summary>
        public List<gim_planes> GetPlanEmpresaCliByIdPlan(string Nit, int cdgimnasio, int id_sucursal) {
            string nit = (Nit ?? "").Trim();
            using (var dc = instanciaOBJCn()) {
                // A plan appears only if it is linked to the Nit, active in the gym, and has an
                // active price row for the given branch, all filtered by the same gym code.
                return (from dp in dc.gim_empresasclientes_DetallePlanes
                        join pl in dc.gim_planes on dp.emprcliDP_FKpla_codigo equals pl.pla_codigo
                        join ps in dc.gim_planes_sucursal on pl.pla_codigo equals ps.plansuc_intpkPlan
                        where dp.emprcliDP_FKstrNit == nit && dp.cdgimnasio == cdgimnasio
                              && pl.cdgimnasio == cdgimnasio && pl.pla_desactivado == false
                              && ps.cdgimnasio == cdgimnasio && ps.plansuc_intpkSucursal == id_sucursal && ps.plansuc_bitActiva == true
                        orderby pl.pla_descripc
                        select pl).Distinct().ToList();
            }
        }

        #region Guardar
        /// <summary>
        /// Replaces the company plan links for the whole gym, not for a single Nit. Every existing
        /// link row of the gym is deleted, then each given item is inserted with
        /// emprcliDP_modificado set to 0. Any exception returns false. The delete and the submits
        /// that already ran are separate commands, so returning false does not undo them.
        /// </summary>
        public bool GuardarPlanesEmpresasCliente(List<gim_empresasclientes_DetallePlanes> listaPlanEmpresaCliente, Int32 cdgimnasio) {
            try {
                using (var dc = instanciaOBJCn()) {
                    String Query = "delete from gim_empresasclientes_DetallePlanes where cdgimnasio =" + cdgimnasio;
                    dc.ExecuteCommand(Query);
                    List<gim_empresasclientes_DetallePlanes> ListaPlanes = new List<gim_empresasclientes_DetallePlanes>();
                    foreach (var item in listaPlanEmpresaCliente) {
                        item.emprcliDP_modificado = 0;
                        ListaPlanes.Add(item);
                        // The list holds one item at a time and is cleared after SubmitChanges, so
                        // each item is inserted exactly once, in its own submit.
                        dc.gim_empresasclientes_DetallePlanes.InsertAllOnSubmit(ListaPlanes);
                        dc.SubmitChanges();
                        ListaPlanes.Clear();
                    }
                    return true;
                }
            } catch (Exception e) {
                return false;
            }
        }

        /// <summary>
        /// Same as GuardarPlanesEmpresasCliente, but it deletes only the rows of the given Nit. The
        /// {0} and {1} placeholders are sent by ExecuteCommand as parameters, and a null Nit is
        /// sent as an empty string.
        /// </summary>
        public bool GuardarPlanesEmpresasClienteNit(List<gim_empresasclientes_DetallePlanes> listaPlanEmpresaCliente, Int32 cdgimnasio, String nit) {
            try {
                using (var dc = instanciaOBJCn()) {
                    String Query = "delete from gim_empresasclientes_DetallePlanes where emprcliDP_FKstrNit = {0} and cdgimnasio = {1}";
                    dc.ExecuteCommand(Query, nit ?? String.Empty, cdgimnasio);
                    List<gim_empresasclientes_DetallePlanes> ListaPlanes = new List<gim_empresasclientes_DetallePlanes>();
                    foreach (var item in listaPlanEmpresaCliente) {
                        // A fresh one-item list each pass keeps earlier items from being queued
                        // again.
                        ListaPlanes = new List<gim_empresasclientes_DetallePlanes>();
                        item.emprcliDP_modificado = 0;
                        ListaPlanes.Add(item);
                        dc.gim_empresasclientes_DetallePlanes.InsertAllOnSubmit(ListaPlanes);
                        dc.SubmitChanges();
                    }
                    return true;
                }
            } catch (Exception e) {
                return false;
            }
        }

        /// <summary>
        /// Replaces the additional charges linked to the Nit in the gym: delete, then insert each
        /// item in its own submit. Any exception returns false, as in the plan version.
        /// </summary>
        public bool GuardarCobroAdicionalesEmpresasClienteNit(List<gim_empresasclientes_DetalleCobroAdicional> Lista, Int32 cdgimnasio, String nit) {
            try {
                using (var dc = instanciaOBJCn()) {
                    String Query = "delete from gim_empresasclientes_DetalleCobroAdicional where FKstrNit = {0} and cdgimnasio = {1}";
                    dc.ExecuteCommand(Query, nit ?? String.Empty, cdgimnasio);
                    List<gim_empresasclientes_DetalleCobroAdicional> ListaPlanes = new List<gim_empresasclientes_DetalleCobroAdicional>();
                    foreach (var item in Lista) {
                        ListaPlanes = new List<gim_empresasclientes_DetalleCobroAdicional>();
                        ListaPlanes.Add(item);
                        dc.gim_empresasclientes_DetalleCobroAdicional.InsertAllOnSubmit(ListaPlanes);
                        dc.SubmitChanges();
                    }
                    return true;
                }
            } catch (Exception e) {
                return false;
            }
        }

        #endregion

        #region CambioNitEmpresa
        public DataTable spCambiodeNitEmpresaClientes(int cdgimnasio, string NitNuevo, string NitAnterior, string tipo) {
            using (var dc = instanciaOBJCn()) {
                // The data context serves only as the source of the connection string; the
                // procedure runs over a separate SqlConnection.
                string connection = dc.Connection.ConnectionString;
                using (SqlConnection sqlConnection1 = new SqlConnection(connection)) {
                    using (SqlCommand cmd5 = new SqlCommand("[spCambiodeNitEmpresaClientes]", sqlConnection1)) {
                        cmd5.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 lets the procedure run without a time limit.
                        cmd5.CommandTimeout = 0;
                        cmd5.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd5.Parameters.AddWithValue("@NitNuevo", NitNuevo);
                        cmd5.Parameters.AddWithValue("@NitAnterior", NitAnterior);

                        // The @tipo parameter is sent only when tipo is exactly "Update"
                        // (case-sensitive); for any other value it is left out of the call.
                        if (tipo == "Update") {
                            cmd5.Parameters.AddWithValue("@tipo", "Update");
                        }

                        DataTable DS = new DataTable("XD");
                        // Fill opens the connection itself and fills the table named "XD" with the
                        // procedure's first result set.
                        new SqlDataAdapter(cmd5).Fill(DS);
                        sqlConnection1.Close();
                        sqlConnection1.Dispose();

                        return DS;
                    }
                }
            }
        }
        #endregion

        #region Instancia DB
        /// <summary>
        /// Builds a new context per call: the gym-specific constructor when a non-zero code was
        /// given, and the parameterless one otherwise. Callers own the context and dispose it with
        /// using.
        /// </summary>
        AbstractEntityDataContext instanciaOBJCn() {
            if (_cdgimnasio == 0) {
                return new AbstractEntityDataContext();
            } else {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }
        #endregion
    }
}
