using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.Entidades;
using Xunit;

namespace NorriVo.Tests.Administracion
{
    /// <summary>Runs staff pages' web methods with the staff session in an application domain of the site (Aparte): System.Web,
    /// once loaded, takes over the configuration that the other tests read their connections from. Each call answers
    /// text, or the message of what it threw.</summary>
    public class PaginasPersonal : MarshalByRefObject
    {
        public static T En<T>(Func<PaginasPersonal, T> llamada)
        {
            return llamada(Aparte.Crear<PaginasPersonal>());
        }

        private static string Correr(string pagina, Func<string> llamada)
        {
            try
            {
                SesionEmpleado.EntrarConLaConfiguracion(SesionEmpleado.Crear(), pagina);
                return llamada();
            }
            catch (Exception ex) { return ex.GetBaseException().Message; }
        }

        /// <summary>Saves a terminal of branch 1 and lists the gym's terminals whose name holds it: "name|branchName|state".</summary>
        public string TerminalGuardadaYListada(string nombre, string ip)
        {
            return Correr("/Empleado/Administracion/Terminals.aspx?id=1", () =>
            {
                Solnotra.NorriVo.Empleado.Administracion.Terminals.SaveTerminal(new eTerminal { name = nombre, ipAddress = ip, branchId = 1, terminalType = 1, dialTypeId = 1, state = true, port = "4370" });
                return string.Join(";", Solnotra.NorriVo.Empleado.Administracion.Terminals.GetTerminals(1, nombre, "", 0).Select(t => t.name + "|" + t.branchName + "|" + t.state))
                    + "#" + Solnotra.NorriVo.Empleado.Administracion.Terminals.GetTerminalsList().Count(t => t.name == nombre);
            });
        }

        /// <summary>Saves an active employee (no photo) on the employees page and lists the gym's employees and the active
        /// ones: "save message|name|position of the employee in the full list|in the active list".</summary>
        public string EmpleadoGuardadoYListado(string cedula)
        {
            return Correr("/Empleado/Modulo/Empleados.aspx?id=1", () =>
            {
                string guardado = Solnotra.NorriVo.Empleado.Modulo.Empleados.guardarEmpleados(cedula, true, "Lina", "Mora", "Paz", "1990-01-15", 0, "lina@norrivo.local", "O+", 2,
                    "Calle 2", 6010000001, 3000000001, DateTime.Today.ToString("yyyy-MM-dd"), 0, 0, "900000001", 1, 0, true, "", 0, "", false, false, false, cedula, 1, "", false, "");
                var todos = Solnotra.NorriVo.Empleado.Modulo.Empleados.cargarEmpleados();
                var activos = Solnotra.NorriVo.Empleado.Modulo.Empleados.filterEmployee("-1", "true");
                var inactivos = Solnotra.NorriVo.Empleado.Modulo.Empleados.filterEmployee("-1", "false") ?? new System.Collections.Generic.List<Solnotra.NorriVo.Empleado.Modulo.Empleados.EmpleadosEntidad>();
                return guardado + "|" + todos.Single(e => e.identificacion == cedula).nombre + "|" + activos.Single(e => e.identificacion == cedula).estado + "|" + inactivos.Count(e => e.identificacion == cedula);
            });
        }

        /// <summary>Saves a campaign of plan 1 with a 10% discount, lists it by its code and opens it for editing:
        /// "name|plans|state#code|percent|start date|start hour|plan codes|plan name".</summary>
        public string CampanaGuardadaListadaYAbierta(string codigo)
        {
            return Correr("/Empleado/Modulo/CampaniaCodigoPromocionales.aspx?id=1", () =>
            {
                Solnotra.NorriVo.Empleado.Modulo.CampaniaCodigoPromocionales.GuardarCodigoCampana("Campaña " + codigo, codigo, "Términos", true, "10", false, "",
                    "2026-12-01", "2026-12-31", "08:00", "20:00", "5", "1", true, false, true);
                var c = Solnotra.NorriVo.Empleado.Modulo.CampaniaCodigoPromocionales.CargarReporteCodigosCampanas(codigo, "", "").Single();
                var e = Solnotra.NorriVo.Empleado.Modulo.CampaniaCodigoPromocionales.CargarCodigosPromocionalesFiltro(c.ID_CAMPANA);
                return c.NOMBRE_CAMPANA + "|" + c.NOMBRE_PLAN + "|" + c.ESTADO + "#" + e.CODIGO_PROMOCIONAL + "|" + e.PORCENTAJE_DESCUENTO + "|" + e.FECHA_INICIO + "|" + e.HORA_INICIO
                    + "|" + e.PLANES + "|" + e.PLANES_ID_NOMBRE.Single().DescPlan;
            });
        }

        /// <summary>The general settings page's data after the gym offers Google with an application id: "name:offered:app id" of each network.</summary>
        public string RedesSocialesDeLaConfiguracion(string appId)
        {
            return Correr("/Empleado/Configuracion/Empleado_Configuracion_Configuraciones.aspx?id=1", () =>
            {
                var bll = new NorriVo.Core.BLL.Social_NetworksBll(1);
                bll.DeleteSocialNetworksByGym(1);
                bll.Insert(new eSocialNetwork { gymId = 1, id = 2, applicationId = appId, creation_user = "1000000001" });
                return string.Join(",", Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_Configuraciones.ConsultaPrincipal().socialNetworks
                    .Select(r => r.social_network_name + ":" + r.isCheck + ":" + r.applicationId)) + "#" + bll.GetActiveSocialNetworks(1).Single().social_network_name;
            });
        }

        /// <summary>Saves the gym's settings twice on the settings page, the data authorization message changed each time
        /// (the first save inserts the row, the second updates it): "first|second|message stored".</summary>
        public string ConfiguracionGuardadaDosVeces(string mensaje)
        {
            return Correr("/Empleado/Configuracion/Empleado_Configuracion_Configuraciones.aspx?id=1", () =>
            {
                Func<string, bool> guardar = m =>
                {
                    var conf = new eConfiguration { socialNetworks = new List<eSocialNetwork>(), bank = new List<eBank>(), accountTypesList = new List<EKeyValue>(),
                        tabletConfigurations = new List<eTabletConfiguration>(),
                        // the gym's accounting interface parameters as the form shows them (the save replaces them with the list sent)
                        TabletConfigurationMaestroInterfacesContables = new NorriVo.Core.DAL.AbstractEntityDataContext(1).gim_MaestroInterfacesContables.Where(i => i.cdgimnasio == 1).ToList()
                            .Select(i => new eTabletConfigMaestroInterfacesContables { interContableId = i.CodigoInterfacesContable, formId = i.Parametro, tabletId = i.ValorParametro }).ToList(),
                        contractTypesQuiosco = new List<int>(), appConfigurations = new eAppConfigurations() };
                    foreach (var campo in typeof(eConfiguration).GetProperties().Where(c => c.PropertyType == typeof(string) && c.CanWrite))
                        campo.SetValue(conf, ""); // the form sends each text field, empty or not
                    conf.strMsgDataAuthorization = m;
                    return Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_Configuraciones.guardarConfiguracion(conf);
                };
                return guardar(mensaje + " 1") + "|" + guardar(mensaje + " 2") + "|" + new NorriVo.Core.BLL.ConfiguracionBll(1).GetConfiguration(1).strMsgDataAuthorization;
            });
        }

        /// <summary>Saves a new fitness evaluation on the settings page with one range kept and one added then removed before
        /// saving, then saves it again as listed with another range added then removed: "ranges listed after the first
        /// save|after the second" (or the message of what a save threw).</summary>
        public string EvaluacionGuardadaConRangoQuitado(string nombre)
        {
            return Correr("/Empleado/Configuracion/Empleado_Configuracion_Configuraciones.aspx?id=1", () =>
            {
                Func<eTblConfiguracionEvaluacionAF_Det> quitado = () => new eTblConfiguracionEvaluacionAF_Det { nombreRango = "18-30", repeticiones = "20", nombreResultado = "Bueno", bitBorrar = true };
                Func<eTblConfiguracion_EvaluacionAF> listada = () => Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_Configuraciones.getDatosEvaluacionAF().Single(e => e.nombre == nombre);
                Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_Configuraciones.guardarEvaluacionAF(new List<eTblConfiguracion_EvaluacionAF> { new eTblConfiguracion_EvaluacionAF {
                    nombre = nombre, bitEstado = true, lstDetalles = new List<eTblConfiguracionEvaluacionAF_Det> {
                        new eTblConfiguracionEvaluacionAF_Det { nombreRango = "18-30", repeticiones = "30", nombreResultado = "Excelente" }, quitado() } } });
                var evaluacion = listada();
                int primera = evaluacion.lstDetalles.Count;
                evaluacion.lstDetalles.Add(quitado());
                Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_Configuraciones.guardarEvaluacionAF(new List<eTblConfiguracion_EvaluacionAF> { evaluacion });
                return primera + "|" + listada().lstDetalles.Count;
            });
        }

        /// <summary>Lists the graphs settings, saves two charts with their colour and order, and lists them again:
        /// "charts listed|save answer|colour and order of the first chart as listed after the save".</summary>
        public string GraficasListadasYGuardadas(string color)
        {
            return Correr("/Empleado/Configuracion/ConfiguracionGraficas.aspx?id=1", () =>
            {
                var graficas = Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_ConfiguracionGraficas.cargarGraficas();
                string tabla = Newtonsoft.Json.JsonConvert.SerializeObject(graficas.Take(2).Select((g, i) => new { id = g.idGrafica, descripcion = g.Descripcion, colorIdeal = color,
                    colorActual = "", colorAnterior1 = "", colorAnterior2 = "", orden = i + 1 }));
                string guardado = Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_ConfiguracionGraficas.guardarGraficas(tabla);
                var primera = Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_ConfiguracionGraficas.cargarGraficas().First(g => g.idGrafica == graficas[0].idGrafica);
                return graficas.Count + "|" + guardado + "|" + primera.ColorIdeal + ":" + primera.Orden;
            });
        }

        /// <summary>Saves a text-message template as the templates page does and lists the gym's templates of that type on the
        /// notifications page: "how many of them hold it".</summary>
        public string PlantillaGuardadaYListada(string descripcion)
        {
            return Correr("/Empleado/Notificaciones/Notificacion.aspx?id=1", () =>
            {
                new NorriVo.Core.BLL.ModComPlantillasMsgBll(1).Insert(new NorriVo.Core.DAL.gim_ModCom_plantillasMsg { ModCom_plant_descripcion = descripcion, ModCom_plant_tipo = 4,
                    ModCom_plant_archivo = "Hola", estado = true, ModCom_plant_modificado = 1, cdgimnasio = 1 });
                return Solnotra.NorriVo.Empleado.Notificaciones.Empleado_Notificaciones_Notificacion.CargarTemplates(4).Count(t => t.ModCom_plant_descripcion == descripcion).ToString();
            });
        }

        /// <summary>Branch 1 on the Users page (Empleado/Seguridad/Users) with whether the user may enter it: "1:enters".</summary>
        public string SucursalesDelUsuario(string usuario)
        {
            return Correr("/Empleado/Seguridad/Users.aspx?id=1", () =>
                string.Join(",", Solnotra.NorriVo.Empleado.Seguridad.Empleado_Seguridad_Users.GetSucursalesUser(usuario).Where(s => s.Value == "1").Select(s => s.Value + ":" + s.Value1)));
        }

        /// <summary>Saves two special dates of a year as the special dates page does and lists them: "type:date" of each.</summary>
        public string FechasEspecialesGuardadas(short ano)
        {
            return Correr("/Empleado/Administracion/FechasEspecialesDiasProfesion.aspx?id=1", () =>
            {
                foreach (short tipo in new short[] { 1, 2 })
                    new NorriVo.Core.BLL.FechaEspecialesBll().insertarFechaEspecial(new NorriVo.Core.DAL.tblFechasEspeciales { cdGimnasio = 1, intAno = ano, intidTipoFecha = tipo, dtmFechaEspecial = new DateTime(ano, 5, 9 + tipo) });
                return string.Join(",", new NorriVo.Core.BLL.FechaEspecialesBll().consultarFechasEspeciales(1, ano).Rows.Cast<System.Data.DataRow>()
                    .Select(r => r["intidTipoFecha"] + ":" + Convert.ToDateTime(r["dtmFechaEspecial"]).ToString("MM-dd")));
            });
        }

        /// <summary>Saves a special date of a year left empty, as the special dates page does with an empty box, and lists the
        /// year's dates: "type:date" of each.</summary>
        public string FechaEspecialVaciaGuardada(short ano)
        {
            return Correr("/Empleado/Administracion/FechasEspecialesDiasProfesion.aspx?id=1", () =>
            {
                new NorriVo.Core.BLL.FechaEspecialesBll().insertarFechaEspecial(new NorriVo.Core.DAL.tblFechasEspeciales { cdGimnasio = 1, intAno = ano, intidTipoFecha = 3 });
                return string.Join(",", new NorriVo.Core.BLL.FechaEspecialesBll().consultarFechasEspeciales(1, ano).Rows.Cast<System.Data.DataRow>()
                    .Select(r => r["intidTipoFecha"] + ":" + r["dtmFechaEspecial"]));
            });
        }

        /// <summary>Gives gym 1 an accounting interface parameter and reads the settings as the settings page opens with them
        /// (ConsultaPrincipal): "the parameter's value as the form gets it|whether the app settings come".</summary>
        public string ConfiguracionAlAbrir(string parametro)
        {
            return Correr("/Empleado/Configuracion/Empleado_Configuracion_Configuraciones.aspx?id=1", () =>
            {
                new NorriVo.Core.BLL.InterfacesContablesBll(1).insertMaestroInterfacesContables(new NorriVo.Core.DAL.gim_MaestroInterfacesContables { cdgimnasio = 1, CodigoInterfacesContable = "01", Parametro = parametro, ValorParametro = "V" });
                var conf = Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_Configuraciones.ConsultaPrincipal().configuration;
                return string.Join(",", conf.TabletConfigurationMaestroInterfacesContables.Where(i => i.formId == parametro).Select(i => i.tabletId)) + "|" + (conf.appConfigurations != null);
            });
        }

        /// <summary>Saves a zone of branch 1 and lists the gym's zones, active zones and the zones of branch 1 with that name.</summary>
        public string ZonaGuardadaYListada(string nombre, bool activa)
        {
            return Correr("/Empleado/Configuracion/Zonas.aspx?id=1", () =>
            {
                Solnotra.NorriVo.Empleado.Configuracion.Zonas.SaveZonas(new eZonas { name = nombre, zonalId = "Z", branchId = 1, descripcion = "Piscina", state = activa });
                return string.Join(",", new[] { Solnotra.NorriVo.Empleado.Configuracion.Zonas.GetZonas(), Solnotra.NorriVo.Empleado.Configuracion.Zonas.GetZonasActivas(),
                    Solnotra.NorriVo.Empleado.Configuracion.Zonas.GetZonasPlanesNuevo(1) }.Select(l => l.Count(z => z.name == nombre && z.NombreSucursal != null)));
            });
        }
    }

    /// <summary>Terminals (Empleado/Administracion/Terminals) and zones (Empleado/Configuracion/Zonas) of the gym,
    /// through the pages' web methods.</summary>
    public class TerminalesZonasTests
    {
        [Fact]
        public void ATerminalSavedOnThePageIsListedWithItsBranch()
        {
            string nombre = "Torniquete " + Guid.NewGuid().ToString("N").Substring(0, 8);
            string ip = "10.1." + new Random().Next(1, 250) + "." + new Random().Next(1, 250);
            Assert.Equal(nombre + "|Principal|True#1", PaginasPersonal.En(p => p.TerminalGuardadaYListada(nombre, ip)));
        }

        [Fact]
        public void AnInactiveZoneIsListedButNotOfferedToActiveListsOrNewPlans()
        {
            string nombre = "Zona " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Equal("1,1,1", PaginasPersonal.En(p => p.ZonaGuardadaYListada(nombre, true)));
            Assert.Equal("1,0,0", PaginasPersonal.En(p => p.ZonaGuardadaYListada(nombre + "x", false)));
        }
    }
}

namespace NorriVo.Tests.Administracion
{
    /// <summary>Promotional-code campaigns (Empleado/Modulo/CampaniaCodigoPromocionales), through the page's web methods.</summary>
    public class CampanasTests
    {
        [Fact]
        public void ACampaignSavedOnThePageIsListedByItsCodeAndOpensForEditing()
        {
            string codigo = "C" + new Random().Next(100000, 999999);
            Assert.Equal("Campaña " + codigo + "|MENSUAL|Activo#" + codigo + "|10|2026-12-01|08:00|1|MENSUAL", PaginasPersonal.En(p => p.CampanaGuardadaListadaYAbierta(codigo)));
        }
    }

    /// <summary>The general settings (Empleado/Configuracion/Empleado_Configuracion_Configuraciones), through the page's web method.</summary>
    public class ConfiguracionTests
    {
        [Fact]
        public void TheSettingsPageShowsEveryNetworkAndWhichTheGymOffers()
        {
            string appId = "app" + new Random().Next(1000, 9999);
            Assert.Equal("Facebook:False:,Google:True:" + appId + "#Google", PaginasPersonal.En(p => p.RedesSocialesDeLaConfiguracion(appId)));
        }

        [Fact]
        public void TheSettingsPageOpensWithTheGymsAccountingInterfacesAndAppSettings()
        {
            string parametro = "PRUEBA_" + new Random().Next(100000, 999999);
            Assert.Equal("V|True", PaginasPersonal.En(p => p.ConfiguracionAlAbrir(parametro)));
        }
    }

    /// <summary>The gym's settings saved again (Empleado/Configuracion/Empleado_Configuracion_Configuraciones), the graphs
    /// settings (Empleado/Configuracion/ConfiguracionGraficas) and the message templates (Empleado/ModComPlantillasMsg,
    /// listed on Empleado/Notificaciones/Notificacion), through the pages' web methods.</summary>
    public class ConfiguracionGuardadaTests
    {
        [Fact]
        public void TheSettingsAreSavedAgainWithTheirChange()
        {
            string mensaje = "Autorizo " + new Random().Next(1000, 9999);
            Assert.Equal("True|True|" + mensaje + " 2", PaginasPersonal.En(p => p.ConfiguracionGuardadaDosVeces(mensaje)));
        }

        [Fact]
        public void TheGraphsSettingsListTheChartsAndSaveTheChosenOnes()
        {
            string color = "#" + new Random().Next(100000, 999999);
            Assert.Equal("7|Exitoso,Configuracion Guardada Exitosamente|" + color + ":1", PaginasPersonal.En(p => p.GraficasListadasYGuardadas(color)));
        }

        [Fact]
        public void AFitnessEvaluationIsSavedWhenARangeAddedOnThePageIsRemovedBeforeSaving()
        {
            string nombre = "Evaluación " + new Random().Next(1000, 9999);
            Assert.Equal("1|1", PaginasPersonal.En(p => p.EvaluacionGuardadaConRangoQuitado(nombre)));
        }

        [Fact]
        public void ATextMessageTemplateIsListedUnderItsTypeOnTheNotificationsPage()
        {
            string descripcion = "Plantilla " + new Random().Next(1000, 9999);
            Assert.Equal("1", PaginasPersonal.En(p => p.PlantillaGuardadaYListada(descripcion)));
        }
    }

    /// <summary>The gym's employees (Empleado/Modulo/Empleados), through the page's web methods.</summary>
    public class EmpleadosTests
    {
        [Fact]
        public void AnEmployeeSavedOnThePageIsListedAmongTheActiveOnes()
        {
            string cedula = "6" + new Random().Next(10000000, 99999999);
            Assert.Equal("El empleado se registró correctamente|Lina Mora Paz|Activo|0", PaginasPersonal.En(p => p.EmpleadoGuardadoYListado(cedula)));
        }
    }
}
