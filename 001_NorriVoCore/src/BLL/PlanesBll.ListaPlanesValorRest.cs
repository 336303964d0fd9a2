/*
 * Builds plan price lists for a gym and its branches. listaPlanesValorRest1 runs the stored
 * procedure spConsultarValorPlanRest on a plain SqlConnection opened from the data context's
 * connection string and maps its rows to eListaValoresPlan; the promotional-code and flag-setting
 * methods all pass through it. PlanesSucursal uses LINQ over the data context instead. It joins
 * plans with their branch settings, then looks up each plan's sign-up charge and benefits and
 * computes tax-inclusive prices in memory. The remaining methods return plans agreed with a
 * company NIT, one company price row from spConsultarValorEmpresaRest, or the gym's whole plan
 * table as a DataTable.
 */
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
        /// The procedure filters by branch, gym and the two sale flags; renueve is never sent to it
        /// and only zeroes the sign-up fee of each mapped plan. When the procedure returns no rows
        /// the result is an empty list.
        /// </summary>
        public List<eListaValoresPlan> listaPlanesValorRest1(int cdgimnasio, int sucursal, bool ventaNuevos, bool ventaOnline, bool renueve)
        {
            using (AbstractEntityDataContext abs = instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                // The command runs on its own connection built from the context's connection
                // string, outside the LINQ context; the using blocks dispose the command and the
                // connection even if ExecuteReader throws.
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

                        // Load copies every row into the DataTable, so the connection can be
                        // closed before the mapping loop runs.
                        dt.Load(reader);
                        connection.Close();
                        List<eListaValoresPlan> mlisValoresPlan = new List<eListaValoresPlan>();
                        foreach (DataRow dr in dt.Rows)
                        {
                            eListaValoresPlan mValoresPlan = new eListaValoresPlan();
                            // A NULL in pla_cantidad, iva, valorplan, valorinscripcion or codigo
                            // makes Convert throw, because DBNull cannot be converted to a number.
                            mValoresPlan.diasplan = Convert.ToInt32(dr["pla_cantidad"]);
                            mValoresPlan.iva = Convert.ToDouble(dr["iva"]);
                            mValoresPlan.valorplan = Convert.ToDouble(dr["valorplan"]);
                            mValoresPlan.valorinscripcion = renueve ? 0 : Convert.ToDouble(dr["valorinscripcion"]);  //el valor de inscripcion es 0 en rnovaciones 
                            mValoresPlan.nombre = dr["nombre"].ToString();
                            mValoresPlan.codigo = Convert.ToInt32(dr["codigo"]);
                            // Benefits arrive as one comma-separated string, so "Pool,Sauna"
                            // becomes two entries. Spaces after commas are kept, and an empty or
                            // NULL column yields a list holding one empty string.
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

        /// <summary>
        /// The plans of spConsultarValorPlanRest for the branch (see listaPlanesValorRest1), each
        /// carrying whether the gym lets a promotional code be used (activaPromocional).
        /// </summary>
        public List<eListaValoresPlan> listaPlanesValorRest2(int cdgimnasio, int sucursal, bool ventaNuevos, bool ventaOnline, bool renueve, bool activaPromocional)
        {
            // The flag is set on the objects after they are mapped, so every plan in the result
            // carries the same activaPromocional value.
            List<eListaValoresPlan> planes = listaPlanesValorRest1(cdgimnasio, sucursal, ventaNuevos, ventaOnline, renueve);
            foreach (eListaValoresPlan plan in planes)
            {
                plan.bitCodigoPromocional = activaPromocional;
            }
            return planes;
        }

        /// <summary>
        /// The plans sold online at the branch to which a promotional code (of an activity or a
        /// campaign) can apply: those of listaPlanesValorRest1 for new clients, or for renewing
        /// ones when renueve is true (no sign-up fee then).
        /// </summary>
        public List<eListaValoresPlan> GetPlansActivitiesCodePromo(int cdgimnasio, int sucursal, bool renueve)
        {
            // ventaNuevos is the opposite of renueve and ventaOnline is always true. With renueve
            // true the procedure is asked for renewal plans sold online, and valorinscripcion
            // comes back as 0.
            return listaPlanesValorRest1(cdgimnasio, sucursal, !renueve, true, renueve);
        }

        /// <summary>
        /// The plan idPlan among GetPlansActivitiesCodePromo, or null when the branch does not sell
        /// it online.
        /// </summary>
        public eListaValoresPlan eGetPlansActivitiesCodePromo(int cdgimnasio, int sucursal, bool renueve, int idPlan)
        {
            // The whole procedure runs on each call and the first plan whose codigo equals idPlan
            // is returned, so duplicate codes resolve to the first row the procedure returns.
            return GetPlansActivitiesCodePromo(cdgimnasio, sucursal, renueve).FirstOrDefault(p => p.codigo == idPlan);
        }

        /// <summary>
        /// Same as eGetPlansActivitiesCodePromo, for a campaign's promotional code.
        /// </summary>
        public eListaValoresPlan eGetPlansCampanasCodePromo(int cdgimnasio, int sucursal, bool renueve, int idPlan)
        {
            return eGetPlansActivitiesCodePromo(cdgimnasio, sucursal, renueve, idPlan);
        }

        /// <summary>
        /// The gym's active plans (code 999 excluded) agreed with the company of this NIT, by name.
        /// </summary>
        public List<gim_planes> ListaDePlanesByGymWithOutAdditionalPaymentAndNit(int cdgimnasio, string nit)
        {
            // A null nit is treated as empty and surrounding spaces are removed before comparing,
            // so " 900 " matches a stored "900".
            string strNit = (nit ?? "").Trim();
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // The join yields one row per matching company detail row, so a plan listed
                // several times for the same NIT would repeat; Distinct collapses those repeats.
                return (from planes in db.gim_planes
                        join dp in db.gim_empresasclientes_DetallePlanes on planes.pla_codigo equals dp.emprcliDP_FKpla_codigo
                        where planes.cdgimnasio == cdgimnasio && planes.pla_desactivado == false && planes.pla_codigo != 999
                              && dp.cdgimnasio == cdgimnasio && dp.emprcliDP_FKstrNit == strNit
                        orderby planes.pla_descripc
                        select planes).Distinct().ToList();
            }
        }

        /// <summary>
        /// The gym's active plans offered at the branch (active there with a price above zero),
        /// by name, with price with and without tax, sign-up fee and benefits. onlyOnline keeps
        /// only those sold online.
        /// </summary>
        private List<ePlan> PlanesSucursal(int cdgimnasio, int sucursal, bool onlyOnline)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Only plans active at both gym and branch level with a branch price above zero
                // survive; a plan with no gim_planes_sucursal row for this branch is left out.
                var query = from pl in db.gim_planes
                            join ps in db.gim_planes_sucursal on pl.pla_codigo equals ps.plansuc_intpkPlan
                            where pl.cdgimnasio == cdgimnasio && pl.pla_desactivado == false
                                  && ps.cdgimnasio == cdgimnasio && ps.plansuc_intpkSucursal == sucursal
                                  && ps.plansuc_bitActiva == true && ps.plansuc_floValor > 0
                            select new { pl, ps };
                // The online filter is added to the query before ordering, so it still runs in the
                // database.
                if (onlyOnline)
                    query = query.Where(x => x.ps.plansuc_ventaonline == true);
                var lista = query.OrderBy(x => x.pl.pla_descripc).ToList();

                List<ePlan> planes = new List<ePlan>();
                foreach (var x in lista)
                {
                    // The tax percentage becomes a fraction: 19 gives 0.19, and with a branch
                    // price of 100000 the tax-inclusive value below is 119000. A missing
                    // percentage or price counts as 0.
                    double iva = Convert.ToDouble(x.pl.pla_por_iva ?? 0) / 100;
                    double valor = x.ps.plansuc_floValor ?? 0;
                    // The sign-up charge is looked up only when the plan points to one above zero.
                    // This issues one extra query per plan, and a code with no matching charge for
                    // this gym gives null.
                    gim_cobros_adicionales inscripcion = (x.pl.pla_planinscripcion ?? 0) > 0
                        ? db.gim_cobros_adicionales.FirstOrDefault(c => c.nro_cobro == x.pl.pla_planinscripcion && c.cdgimnasio == cdgimnasio)
                        : null;
                    // Without a charge both the fee and its tax are 0, so ValorInscripcion is zero
                    // with and without tax.
                    double valorInscripcion = inscripcion == null ? 0 : Convert.ToDouble(inscripcion.valor_cobro ?? 0);
                    double ivaInscripcion = inscripcion == null ? 0 : Convert.ToDouble(inscripcion.por_iva ?? 0) / 100;
                    // The benefits query below filters on this plan code; only benefits whose
                    // state is true and whose link and benefit rows both belong to this gym are
                    // included, with one more query per plan.
                    int codigo = x.pl.pla_codigo;
                    planes.Add(new ePlan
                    {
                        intCodigo = codigo,
                        strNombre = x.pl.pla_descripc,
                        intCantidad = x.pl.pla_cantidad ?? 0,
                        strTipoPlan = x.pl.pla_tipo,
                        ValorPlan = new eValores { dblValorSI = valor, dblValorCI = valor * (1 + iva) },
                        ValorInscripcion = new eValores { dblValorSI = valorInscripcion, dblValorCI = valorInscripcion * (1 + ivaInscripcion) },
                        beneficios = db.BeneficioPlan.Join(db.Beneficios, bp => bp.IdBeneficio, b => b.Id, (bp, b) => new { bp, b })
                                       .Where(h => h.bp.cdgimnasio == cdgimnasio && h.b.cdgimnasio == cdgimnasio && h.bp.IdPlan == codigo && h.b.estado == true)
                                       .Select(h => new eBeneficios { intId = h.b.Id, strDescrip = h.b.Descripcion }).ToList()
                    });
                }
                return planes;
            }
        }

        /// <summary>
        /// Every active plan the branch offers (see PlanesSucursal).
        /// </summary>
        public List<ePlan> GetPlansByBranch(int cdgimnasio, int sucursal)
        {
            // Passes false, so plans not sold online are included.
            return PlanesSucursal(cdgimnasio, sucursal, false);
        }

        /// <summary>
        /// The plans the branch sells online (see PlanesSucursal).
        /// </summary>
        public List<ePlan> GetPlansByBranch2(int cdgimnasio, int sucursal)
        {
            // Passes true, so only plans flagged for online sale at the branch are returned.
            return PlanesSucursal(cdgimnasio, sucursal, true);
        }

        //Siempre devuelve solo un registro. Se uso una lista por los estandares ya establecidos 
        public List<eListaValoresPlan> ListaPlanesEmpresaValorSubgrupoRest(int cdgimnasio, int sucursal, int plan, string empresa)
        {
            // Only the first row of spConsultarValorEmpresaRest is mapped; further rows are
            // ignored. If the procedure returns no rows, Rows[0] throws IndexOutOfRangeException
            // instead of returning an empty list.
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
                        // The company is identified by its NIT string, sent as VarChar.
                        command.Parameters.AddWithValue("@nit", empresa).SqlDbType = SqlDbType.VarChar;
                        SqlDataReader reader = command.ExecuteReader();
                        dt.Load(reader);
                        List<eListaValoresPlan> mlisValoresPlan = new List<eListaValoresPlan>();
                        eListaValoresPlan mValoresPlan = new eListaValoresPlan();
                        // Only days, tax, plan price and sign-up fee are filled here; nombre,
                        // codigo and beneficios stay at their defaults, and the fee is not zeroed
                        // for renewals.
                        mValoresPlan.diasplan = Convert.ToInt32(dt.Rows[0]["pla_cantidad"]);
                        mValoresPlan.iva = Convert.ToDouble(dt.Rows[0]["iva"]);
                        mValoresPlan.valorplan = Convert.ToDouble(dt.Rows[0]["valorplan"]);
                        mValoresPlan.valorinscripcion = Convert.ToDouble(dt.Rows[0]["valorinscripcion"]);
                        mlisValoresPlan.Add(mValoresPlan);
                        connection.Close();
                        return mlisValoresPlan;
                    }
                }
            }
        }

        /// <summary>
        /// Returns every plan of the gym, deactivated ones included, as a DataTable named dtPlanes.
        /// </summary>
        public DataTable consultaPlanesByGymGen(int cdGimnasio)
        {
            using (AbstractEntityDataContext ent = instanciaOBJCn())
            {
                IQueryable<gim_planes> Validar = from P in ent.gim_planes
                                                 where P.cdgimnasio == cdGimnasio
                                                 select P;

                // AsEnumerable loads all of the gym's plan rows into memory and projects the
                // selected columns there, not in SQL.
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
                // The anonymous projection is turned into table columns by
                // FuncionesGenerales.LINQToDataTable; the empty table created above is replaced by
                // its result.
                A = func.LINQToDataTable(dddT);
                A.TableName = "dtPlanes";
                return A;
            }
        }
    }
}
