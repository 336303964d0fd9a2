/*
 * Feeds one-row DataTables shaped like the desktop's tables to the synchronisation web methods for
 * gym 1, then reads the database to check what was stored. Fila builds each table with every
 * column at its empty value, so a test sets only the columns it cares about. Guardado reads one
 * stored string back by code. Most tests send the same key twice with a changed value, which
 * proves that the first send inserts and the second updates the same row. The invoice test borrows
 * the client helper of the web service tests so that the invoice names an existing client.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.WebServices;
using Xunit;

namespace NorriVo.Tests.Integraciones
{
    /// <summary>What the gym's desktop system sends to the web (WSComunicaNetVigente): plans, the catalogue rows, neighbourhoods, cities, client companies, invoices.</summary>
    public class SincronizacionCatalogosTests
    {
        /// <summary>
        /// One generator is shared by all tests of the class. Codes are random rather than unique,
        /// so a clash with a row left by an earlier run is unlikely but possible.
        /// </summary>
        static readonly Random azar = new Random();

        /// <summary>A one-row table of the desktop with these columns by type, each at its empty value (0, false, "", no date).</summary>
        internal static DataTable Fila(string tabla, params (Type tipo, string columnas)[] grupos)
        {
            var t = new DataTable(tabla);
            foreach (var g in grupos)
                foreach (var c in g.columnas.Split(' ')) t.Columns.Add(c, g.tipo);
            // Dates get DBNull, strings get "", and every other type gets 0 converted to it. For
            // example, 0 becomes 0.0 for double, false for bool and (short)0 for short.
            t.Rows.Add(t.Columns.Cast<DataColumn>().Select(c => c.DataType == typeof(DateTime) ? DBNull.Value : c.DataType == typeof(string) ? "" : Convert.ChangeType(0, c.DataType)).ToArray());
            return t;
        }

        /// <summary>
        /// The gym filter is appended to the caller's query, so sql must already end inside a WHERE
        /// clause. ExecuteQuery binds {0} to codigo as a parameter. Single throws unless exactly
        /// one row matches, so the key must be unique within gym 1.
        /// </summary>
        static string Guardado(string sql, int codigo)
        {
            using (var dc = new AbstractEntityDataContext(1))
                return dc.ExecuteQuery<string>(sql + " AND cdgimnasio = 1", codigo).Single();
        }

        [Fact]
        public void CatalogueRowsFromTheDesktopAreAddedThenUpdated()
        {
            int codigo = azar.Next(1000, 9999);
            var ws = new WSComunicaNetVigente();
            // Each entry pairs a catalogue table with its code column, its name column and the web
            // method that saves it. Every method returns the codes it saved.
            var catalogos = new (string tabla, string codigo, string nombre, Func<DataTable, IEnumerable<int>> guardar)[] {
                ("gim_hobbies", "hob_codigo", "hob_nombre", t => ws.InsertarModificarRetornarHobbies(t, 1)),
                ("gim_estratos", "estr_codigo", "estr_descripcion", t => ws.InsertarModificarRetornarEstratos(t, 1)),
                ("gim_eps", "eps_codigo", "eps_nombre", t => ws.InsertarModificarRetornarEPS(t, 1)),
                ("gim_como_supo", "com_numero", "com_descripcion", t => ws.InsertarModificarRetornarComoSupo(t, 1)),
                ("gim_profesiones", "pro_codigo", "pro_descripc", t => ws.InsertarModificarRetornarProfesiones(t, 1)),
                ("gim_entMedicinaPrepa", "entmedprep_codigo", "entmedprep_descripcion", t => ws.InsertarModificarRetornarMEDPrepa(t, 1)),
                ("gim_mediostransporte", "medtrans_codigo", "medtrans_descripcion", t => ws.InsertarModificarRetornarMediodeTransp(t, 1)),
                ("gim_departamentos", "dep_codigo", "dep_nombre", t => ws.InsertarModificarRetornarDepartamentos(t, 1)),
                ("gim_sexos", "sex_codigo", "sex_nombre", t => ws.InsertarModificarRetornarSexos(t, 1)),
                ("gim_tipo_identificacion", "tipoiden_codigo", "tipoiden_descripc", t => ws.InsertarModificarRetornarTipoIDs(t, 1)) };
            foreach (var c in catalogos)
                foreach (var nombre in new[] { "NUEVO " + codigo, "CAMBIADO " + codigo })
                {
                    var fila = Fila(c.tabla, (typeof(int), c.codigo), (typeof(string), c.nombre));
                    fila.Rows[0][c.codigo] = codigo; fila.Rows[0][c.nombre] = nombre;
                    Assert.Equal(new[] { codigo }, c.guardar(fila));
                    // Table and column names are joined into the SQL text; only the code goes in
                    // as a parameter.
                    Assert.Equal(nombre, Guardado("SELECT " + c.nombre + " FROM dbo." + c.tabla + " WHERE " + c.codigo + " = {0}", codigo));
                }
        }

        [Fact]
        public void GroupWithADiscountFromTheDesktopIsSaved()
        {
            int codigo = azar.Next(1000, 9999);
            var grupo = Fila("gim_grupos", (typeof(double), "gim_codigo_grupo"), (typeof(string), "gim_descripcion_grupo"), (typeof(int), "gim_descuento_grupo"));
            grupo.Rows[0]["gim_codigo_grupo"] = codigo; grupo.Rows[0]["gim_descripcion_grupo"] = "GRUPO " + codigo; grupo.Rows[0]["gim_descuento_grupo"] = 10;
            // The group code travels as a double, so the expected return is the code cast to
            // double.
            Assert.Equal(new[] { (double)codigo }, new WSComunicaNetVigente().InsertarModificarRetornarGrupos(grupo, 1));
            // Reading the discount back as 10 shows that the number column was stored, not only
            // the description.
            using (var dc = new AbstractEntityDataContext(1))
                Assert.Equal(10, dc.ExecuteQuery<int>("SELECT gim_descuento_grupo FROM dbo.gim_grupos WHERE cdgimnasio = 1 AND gim_codigo_grupo = {0}", (double)codigo).Single());
        }

        [Fact]
        public void ClientCompanyFromTheDesktopIsSavedThenUpdatedByItsNit()
        {
            // The company is keyed by its NIT, a nine-digit string here.
            string nit = "9" + azar.Next(10000000, 99999999);
            var empresa = Fila("gim_empresasclientes", (typeof(string), "emprcli_strNit emprcli_strNombre emprcli_strContacto emprcli_strTelefono emprcli_strDireccion emprcli_strEmail"),
                (typeof(bool), "emprcli_boolFactUltDiaMes emprcli_boolFactCxC emprcli_bitconvenio emprcli_bitcorporativo"),
                (typeof(int), "emprcli_intNumDiaFact emprcli_intCodCobroAdic emprcli_intplan emprcli_intnumempleados emprcli_intgrupo emprcli_intsubgrupo"));
            var ws = new WSComunicaNetVigente();
            foreach (var nombre in new[] { "EMPRESA NUEVA", "EMPRESA CAMBIADA" })
            {
                empresa.Rows[0]["emprcli_strNit"] = nit; empresa.Rows[0]["emprcli_strNombre"] = nombre;
                // The same table is sent twice with only the name changed. Each send returns the
                // NITs it saved.
                Assert.Equal(new[] { nit }, ws.InsertarModificarRetornarEmpresasClientes(empresa, 1));
            }
            // Reading by NIT after both sends finds the second name, so the second send updated
            // the row rather than adding one.
            Assert.Equal("EMPRESA CAMBIADA", new EmpresasClientesBll(1).getEmpresaByNit(nit, 1).emprcli_strNombre);
        }

        [Fact]
        public void NeighbourhoodAndCityFromTheDesktopTakeTheWebsCodeAndAreUpdatedByIt()
        {
            var ws = new WSComunicaNetVigente();
            // bar_codigo starts at 0 from Fila. On the first send the web assigns the code and
            // returns it.
            var barrio = Fila("gim_barrios", (typeof(int), "bar_codigo"), (typeof(string), "bar_descripcion"));
            barrio.Rows[0]["bar_descripcion"] = "BARRIO NUEVO";
            // The answer row carries the new code as text in PK and an Error column that is empty
            // on success.
            var respuesta = ws.InsertarModificarBarriosNETtoWEB(barrio, 1).Rows[0];
            Assert.Equal("", respuesta["Error"]);
            // PK is text, so it is parsed back to int before being written into the code column
            // for the update send.
            barrio.Rows[0]["bar_codigo"] = int.Parse((string)respuesta["PK"]); barrio.Rows[0]["bar_descripcion"] = "BARRIO CAMBIADO";
            // The update's answer row holds exactly the code as text followed by an empty error,
            // in that order.
            Assert.Equal(new object[] { barrio.Rows[0]["bar_codigo"].ToString(), "" }, ws.InsertarModificarBarriosNETtoWEB(barrio, 1).Rows[0].ItemArray);
            Assert.Equal("BARRIO CAMBIADO", Guardado("SELECT bar_descripcion FROM dbo.gim_barrios WHERE bar_codigo = {0}", (int)barrio.Rows[0]["bar_codigo"]));

            // ciu_codigo starts at 0 so that the web assigns it. The department is 5 and is used
            // again in the read below.
            var ciudad = Fila("gim_ciudades", (typeof(int), "ciu_codigo ciu_codigo_departam"), (typeof(string), "ciu_nombre"));
            ciudad.Rows[0]["ciu_codigo_departam"] = 5; ciudad.Rows[0]["ciu_nombre"] = "CIUDAD NUEVA";
            respuesta = ws.InsertarModificarCiudadesNETtoWEB(ciudad, 1).Rows[0];
            Assert.Equal("", respuesta["Error"]);
            ciudad.Rows[0]["ciu_codigo"] = int.Parse((string)respuesta["PK"]); ciudad.Rows[0]["ciu_nombre"] = "CIUDAD CAMBIADA";
            Assert.Equal("", ws.InsertarModificarCiudadesNETtoWEB(ciudad, 1).Rows[0]["Error"]);
            Assert.Equal("CIUDAD CAMBIADA", Guardado("SELECT ciu_nombre FROM dbo.gim_ciudades WHERE ciu_codigo_departam = 5 AND ciu_codigo = {0}", (int)ciudad.Rows[0]["ciu_codigo"]));
        }

        [Fact]
        public void PlanWithClassTicketsFromTheDesktopIsAddedThenUpdatedAndSoldAtABranch()
        {
            int codigo = azar.Next(10000, 99999);
            // Lists every plan column by type. All of them start empty from Fila, and only the few
            // set in the loop carry values.
            var plan = Fila("gim_planes",
                (typeof(int), "pla_codigo pla_cantidad pla_vigencia pla_desde_hora pla_hasta_hora pla_sucursal pla_min_desde pla_min_hasta pla_cantidad_personas pla_por_iva pla_can_tiq_spi " +
                    "pla_dias_max_congelar pla_intEdadInicial pla_intEdadFinal pla_intfkClasificacion pla_planprerrequisito pla_nummax_congela pla_tipoplan pla_CortxIngs pla_DescuentoTiqVideo " +
                    "pla_DescuentoTiqSauna pla_puntos_referido pla_intpuntos pla_planinscripcion pla_diasinscripcion pla_codmultamora"),
                (typeof(bool), "pla_domingo pla_lunes pla_martes pla_miercoles pla_jueves pla_viernes pla_sabado pla_festivo pla_adicionales pla_solo_cobro pla_reconocer_fecha pla_desactivado " +
                    "pla_cortesia pla_modificado pla_afiliacion pla_mensual pla_bitActivaValidarEdad pla_bitVenderEnOtrasSucursales pla_reconocer_f_fin_venta bool_modificado_replica " +
                    "pla_boolesquemapuntos pla_compartido pla_bitventaonline"),
                (typeof(double), "pla_valor pla_valor_conge pla_PrecioPlanesxEdad_Op1 pla_PrecioPlanesxEdad_Op2 pla_PrecioPlanesxEdad_Op3 pla_PrecioPlanesxEdad_Op4"),
                (typeof(string), "pla_descripc pla_tipo pla_cod_cuenta pla_tarifa pla_cuenta_contab pla_tipoMensualidad"),
                (typeof(DateTime), "pla_fecha_vcto pla_fecha_fin_venta"));
            var ws = new WSComunicaNetVigente();
            // The first send inserts the plan at 90000 with 8 tickets, and the second changes it
            // to 95000 with 10. The check after the loop expects the second pair.
            foreach (var (valor, tiquetes) in new[] { (90000d, 8), (95000d, 10) })
            {
                var r = plan.Rows[0];
                // The row object is reused, so the second pass overwrites only these fields.
                r["pla_codigo"] = codigo; r["pla_descripc"] = "CLASES " + codigo; r["pla_tipo"] = "T"; r["pla_valor"] = valor; r["pla_can_tiq_spi"] = tiquetes;
                Assert.Equal(new[] { codigo }, ws.InsertarModificarRetornarPlanes(plan, 1));
            }
            var sede = Fila("gim_planes_sucursal", (typeof(int), "plansuc_intpkPlan plansuc_intpkSucursal plansuc_modificado"), (typeof(double), "plansuc_floValor"),
                (typeof(bool), "plansuc_bitActiva plansuc_bitPuedeIngresar bool_modificado_replica plansuc_ventanuevosclientes plansuc_ventaonline"));
            // The first row links the new plan to branch 1 and marks it active.
            sede.Rows[0]["plansuc_intpkPlan"] = codigo; sede.Rows[0]["plansuc_intpkSucursal"] = 1; sede.Rows[0]["plansuc_bitActiva"] = true;
            sede.Rows.Add(1, 1, 1, 100000d, true, true, false, true, true); // the save replaces the gym's whole set: plan 1 stays at branch 1 (seed 022)
            // This method returns true on success rather than the saved codes.
            Assert.True(ws.InsertarModificarRetornarPlanesSucursal(sede, 1));
            using (var dc = new AbstractEntityDataContext(1))
            {
                // Single throws if the two sends had created two plans with this code.
                var guardado = dc.gim_planes.Single(p => p.cdgimnasio == 1 && p.pla_codigo == codigo);
                Assert.Equal((95000d, 10), ((double)guardado.pla_valor, (int)guardado.pla_can_tiq_spi));
            }
        }

        [Fact]
        public void AdditionalChargeTheWebRefusesLeavesTheNextChargesOfTheBatchSaved()
        {
            int codigo = azar.Next(100000, 999999);
            var cobros = Fila("gim_cobros_adicionales", (typeof(int), "nro_cobro cobro_adi_sucursal por_iva cant_inicial cant_vend cant_final dias_locker"),
                (typeof(string), "detalle_cobro codigo_barras pla_cod_cuenta"), (typeof(double), "base valor_cobro"), (typeof(bool), "sin_valor sin_cantidad locker cobro_adi_boolesquemapuntos cobro_adi_bitestado"));
            cobros.Rows[0]["nro_cobro"] = codigo; cobros.Rows[0]["cobro_adi_sucursal"] = 1; cobros.Rows[0]["detalle_cobro"] = "TOALLA " + codigo;
            cobros.Rows[0]["codigo_barras"] = new string('7', 60); // longer than the web's column
            // The second row, code + 1, is valid. Its values follow Fila's column order: seven
            // ints, three strings, two doubles and five flags, with only cobro_adi_bitestado true.
            cobros.Rows.Add(codigo + 1, 1, 0, 0, 0, 0, 0, "AGUA " + codigo, "7701", "", 3000d, 3000d, false, false, false, false, true);
            var respuesta = new WSComunicaNetVigente().InsertarModificarRetornarCobrosAdicionales(cobros, 1);
            // The answer has one row per sent row, in the same order. bActualizo is false for the
            // refused first row and true for the second, so one failure does not stop the rest of
            // the batch.
            Assert.Equal(new object[] { false, true }, respuesta.Rows.Cast<DataRow>().Select(f => f["bActualizo"]));
            Assert.Equal("AGUA " + codigo, Guardado("SELECT detalle_cobro FROM dbo.gim_cobros_adicionales WHERE cobro_adi_sucursal = 1 AND nro_cobro = {0}", codigo + 1));
        }

        [Fact]
        public void InvoiceFromTheDesktopIsAddedThenUpdatedByItsNumberBranchAndResolution()
        {
            // The invoice must name an existing client, so one is created first without a plan.
            string cliente = ServiciosWebTests.Cliente();
            int numero = azar.Next(100000, 999999);
            var factura = Fila("gim_planes_usuario",
                (typeof(int), "plusu_Cantidad plusu_codigo_plan plusu_com_numero plusu_descuento plusu_dias_congelados plusu_intcantidadtotaltiquetes plusu_motivo_descuento " +
                    "plusu_nueva_factura plusu_numero_fact plusu_puntosdisponibles plusu_sede plusu_sucursal plusu_tiq_disponible plusu_fkdia_codigo plusu_intfkSucursalPlan"),
                (typeof(bool), "plusu_avisado plusu_bitAbonado plusu_bitBolsaDinero plusu_bitCambioPlan plusu_bitEsConvenio plusu_bitregistroonline plusu_est_anulada plusu_est_copia plusu_est_impreso"),
                (typeof(double), "plusu_comercial plusu_identifi_beca plusu_identifi_cliente plusu_identifi_desc plusu_numero_fact_titular plusu_usuario plusu_usuario_anula plusu_valor plusu_valor_iva"),
                (typeof(string), "plusu_descripc_anulada plusu_empresasclientes plusu_forma_pago plusu_strAutorizacion"),
                (typeof(DateTime), "plusu_fecha_anulada plusu_fecha_compra plusu_fecha_inicio plusu_fecha_vcto"),
                (typeof(short), "plusu_intturno"));
            var r = factura.Rows[0];
            r["plusu_numero_fact"] = numero; r["plusu_sucursal"] = 1; r["plusu_fkdia_codigo"] = 1; r["plusu_sede"] = 1; r["plusu_codigo_plan"] = 1; r["plusu_Cantidad"] = 1; r["plusu_intfkSucursalPlan"] = 1;
            // The client id travels as a double. User 1000000001 is the same code that the sign-in
            // test gets back.
            r["plusu_identifi_cliente"] = double.Parse(cliente); r["plusu_usuario"] = 1000000001d; r["plusu_forma_pago"] = "1";
            // Both dates take today in one statement, since an assignment expression yields the
            // value it assigns.
            r["plusu_fecha_compra"] = r["plusu_fecha_inicio"] = DateTime.Today;
            var ws = new WSComunicaNetVigente();
            foreach (var (valor, dias) in new[] { (100000d, 30), (120000d, 60) })
            {
                r["plusu_valor"] = valor; r["plusu_fecha_vcto"] = DateTime.Today.AddDays(dias);
                // Both sends get the same answer row: the invoice number as text, "1", an empty
                // string and "1". Insert and update cannot be told apart from the answer, so the
                // stored row decides.
                Assert.Equal(new object[] { numero.ToString(), "1", "", "1" }, ws.InsertarModificarPlanesUsuarioNETtoWEB(factura, 1).Rows[0].ItemArray);
            }
            using (var dc = new AbstractEntityDataContext(1))
            {
                var guardada = dc.gim_planes_usuario.Single(p => p.cdgimnasio == 1 && p.plusu_numero_fact == numero && p.plusu_sucursal == 1 && p.plusu_fkdia_codigo == 1);
                // The client id comes back as the string the helper returned, even though it was
                // sent as a double.
                Assert.Equal((120000d, DateTime.Today.AddDays(60), cliente, 1), ((double)guardada.plusu_valor, (DateTime)guardada.plusu_fecha_vcto, guardada.plusu_identifi_cliente, guardada.plusu_intfkSucursalPlan));
            }
        }
    }
}
