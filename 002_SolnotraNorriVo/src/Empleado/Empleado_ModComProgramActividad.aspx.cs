/*
 * Serves an ASP.NET page that keeps four boolean filter flags in the user's session and builds
 * many key/value lists of EKeyValue, each keyed by a record's code or identifier as text. Most
 * list builders take a gym code, ask a BLL object for that gym's records, and copy one code and
 * one description per record, keeping the order the BLL returns. Some lists are generated from
 * number ranges instead. Page_Load only checks the session. listResponsables and EsGerente read
 * the "Empleado" session entry, so they need that entry set before they run.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Web;

namespace Solnotra.NorriVo.Empleado
{
    public partial class Empleado_ModComProgramActividad : System.Web.UI.Page
    {

        /// <summary>
        /// Static, yet the value lives in HttpContext.Current.Session, so it is kept per user
        /// session rather than per page instance and needs a current request with session state.
        /// The three flags below use the same pattern with their own session keys.
        /// </summary>
        public static bool filtroPlanVigente
        {
            get
            {
                // A missing key falls back to false before the text round trip. Unset gives null,
                // then false, then "False", then false. A stored true gives "True", then true.
                return bool.Parse((HttpContext.Current.Session["filtroPlanVigente"] ?? false).ToString());
            }
            set
            {
                HttpContext.Current.Session["filtroPlanVigente"] = value;
            }
        }

        /// <summary>
        /// Same session-backed pattern as filtroPlanVigente, under the key "filtroUltimaActividad";
        /// unset reads as false.
        /// </summary>
        public static bool filtroUltimaActividad
        {
            get
            {
                return bool.Parse((HttpContext.Current.Session["filtroUltimaActividad"] ?? false).ToString());
            }
            set
            {
                HttpContext.Current.Session["filtroUltimaActividad"] = value;
            }
        }

        /// <summary>
        /// Same session-backed pattern, under the key "filtroHijos"; unset reads as false.
        /// </summary>
        public static bool filtroHijos
        {
            get
            {
                return bool.Parse((HttpContext.Current.Session["filtroHijos"] ?? false).ToString());
            }
            set
            {
                HttpContext.Current.Session["filtroHijos"] = value;
            }
        }

        /// <summary>
        /// Same session-backed pattern, under the key "filtroIngreso"; unset reads as false.
        /// </summary>
        public static bool filtroIngreso
        {
            get
            {
                return bool.Parse((HttpContext.Current.Session["filtroIngreso"] ?? false).ToString());
            }
            set
            {
                HttpContext.Current.Session["filtroIngreso"] = value;
            }
        }


        /// <summary>
        /// Returns early when RegistrarSesion reports no session. When the "Empleado" session entry
        /// is absent, the page sends the browser to the address in the UrlMelleTiaComercial app
        /// setting.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // When no session is registered, the method returns here and the "Empleado" check
                // below never runs.
                if (RegistrarSesion.ValidarSiHaySesion() == false)
                { return; }

                ObjSession obj = new ObjSession();
                // Casting a null session entry yields null without throwing, so the null check
                // that follows decides whether to redirect.
                obj = (ObjSession)Session["Empleado"];
                if (Session["Empleado"] == null)
                {
                    // If the app setting is missing, ToString throws here and control moves to the
                    // catch below.
                    string url = System.Configuration.ConfigurationManager.AppSettings["UrlMelleTiaComercial"].ToString();
                    Response.Redirect(url);
                }
            }
            catch (Exception ex)
            {
                // JavaScriptStringEncode escapes quotes and backslashes in the message, so it
                // cannot break the single-quoted argument passed to the client-side abrirError
                // function.
                ClientScript.RegisterStartupScript(this.GetType(), "Error", "abrirError('Error','" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
            }
        }

        /// <summary>
        /// Keys are branch identifiers turned into text and values are branch names. A gym with no
        /// branches gives an empty list.
        /// </summary>
        List<EKeyValue> listSucursales(int cdgimnasio)
        {
            List<EKeyValue> list = new List<EKeyValue>();
            SucursalesBll sucursalesBll = new SucursalesBll(cdgimnasio);
            List<gim_sucursales> listaSucursales = sucursalesBll.listaSucursalesByGym(cdgimnasio);
            foreach (gim_sucursales s in listaSucursales)
            {
                list.Add(new EKeyValue() { key = s.suc_intpkIdentificacion.ToString(), value = s.suc_strNombre });
            }
            return list;
        }

        List<EKeyValue> listSexos(int cdgimnasio)
        {
            List<EKeyValue> list = new List<EKeyValue>();
            SexosBll sexosBll = new SexosBll(cdgimnasio);
            List<gim_sexos> listaSexos = sexosBll.listaSexos(cdgimnasio);
            foreach (gim_sexos s in listaSexos)
            {
                list.Add(new EKeyValue() { key = s.sex_codigo.ToString(), value = s.sex_nombre });
            }
            return list;
        }

        List<EKeyValue> listHobbies(int cdgimnasio)
        {
            List<EKeyValue> list = new List<EKeyValue>();
            HobbiesBll hobieBll = new HobbiesBll(cdgimnasio);
            List<gim_hobbies> listahobbies = hobieBll.ListaHobiesByGym(cdgimnasio);
            foreach (gim_hobbies h in listahobbies)
            {
                list.Add(new EKeyValue() { key = h.hob_codigo.ToString(), value = h.hob_nombre });
            }
            return list;
        }

        List<EKeyValue> listProfesion(int cdgimnasio)
        {
            List<EKeyValue> list = new List<EKeyValue>();
            ProfesionesBll profesoesBll = new ProfesionesBll(cdgimnasio);
            List<gim_profesiones> listaProfesiones = profesoesBll.listadoProfesionesByGym(cdgimnasio);
            foreach (gim_profesiones p in listaProfesiones)
            {
                list.Add(new EKeyValue() { key = p.pro_codigo.ToString(), value = p.pro_descripc });
            }
            return list;
        }

        /// <summary>
        /// Unlike the other catalogs, the key here is the company's NIT string, not a numeric code.
        /// </summary>
        List<EKeyValue> listEmpresas(int cdgimnasio)
        {
            List<EKeyValue> list = new List<EKeyValue>();
            EmpresasClientesBll empresasBll = new EmpresasClientesBll(cdgimnasio);
            List<gim_empresasclientes> listaEmpresas = empresasBll.getEmpresasByGym(cdgimnasio);
            foreach (gim_empresasclientes e in listaEmpresas)
            {
                list.Add(new EKeyValue() { key = e.emprcli_strNit.ToString(), value = e.emprcli_strNombre });
            }
            return list;
        }

        List<EKeyValue> listBarrios(int cdgimnasio)
        {
            List<EKeyValue> list = new List<EKeyValue>();
            BarriosBll barriosBll = new BarriosBll(cdgimnasio);
            List<gim_barrios> listaBarrios = barriosBll.listadoBarriosByGym(cdgimnasio);
            foreach (gim_barrios b in listaBarrios)
            {
                list.Add(new EKeyValue() { key = b.bar_codigo.ToString(), value = b.bar_descripcion });
            }
            return list;
        }


        /// <summary>
        /// Keys are objective ids and values are their descriptions.
        /// </summary>
        List<EKeyValue> listObjetivos(int cdgimnasio)
        {
            List<EKeyValue> list = new List<EKeyValue>();
            ObjetivosBll objetivo = new ObjetivosBll(cdgimnasio);
            List<tblObjetivos> listaObjetivos = objetivo.listadoObjetivosByGym(cdgimnasio);
            foreach (tblObjetivos b in listaObjetivos)
            {
                list.Add(new EKeyValue() { key = b.intPkObjetivo.ToString(), value = b.strDescripcion });
            }

            return list;
        }

        /// <summary>
        /// Keys are client identification numbers from the vw_ListaClientesModCom view, and values
        /// are the names the view holds.
        /// </summary>
        List<EKeyValue> listReferidos(int cdgimnasio)
        {
            List<EKeyValue> list = new List<EKeyValue>();
            ClientesBll cliente = new ClientesBll(cdgimnasio);
            List<vw_ListaClientesModCom> listaClientes = cliente.GetClientesByGymvW(cdgimnasio);
            foreach (vw_ListaClientesModCom c in listaClientes)
            {
                list.Add(new EKeyValue() { key = c.cli_identifi.ToString(), value = c.strNombres });
            }

            return list;
        }

        /// <summary>
        /// Ignores cdgimnasio and returns 21 entries, 0 through 20 inclusive, where key and value
        /// are the same number as text.
        /// </summary>
        List<EKeyValue> listNHijosDesde(int cdgimnasio)
        {
            try
            {
                List<EKeyValue> list = new List<EKeyValue>();
                for (int i = 0; i <= 20; i++)
                {
                    list.Add(new EKeyValue() { key = i.ToString(), value = i.ToString() });
                }
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the same 0 to 20 range as listNHijosDesde, so both ends of a range offer
        /// identical choices.
        /// </summary>
        List<EKeyValue> listNHijosHasta(int cdgimnasio)
        {
            try
            {
                List<EKeyValue> list = new List<EKeyValue>();
                for (int i = 0; i <= 20; i++)
                {
                    list.Add(new EKeyValue() { key = i.ToString(), value = i.ToString() });
                }
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Always 31 entries, 1 through 31, whatever the month; cdgimnasio is not used.
        /// </summary>
        List<EKeyValue> listDia(int cdgimnasio)
        {
            List<EKeyValue> list = new List<EKeyValue>();
            for (int i = 1; i <= 31; i++)
            {
                list.Add(new EKeyValue() { key = i.ToString(), value = i.ToString() });
            }
            return list;
        }


        /// <summary>
        /// Builds years from the current year minus 100 up to the current year, ascending. For a
        /// current year Y that is 101 entries, Y-100 through Y.
        /// </summary>
        List<EKeyValue> listAnio(int cdgimnasio)
        {
            List<EKeyValue> list = new List<EKeyValue>();
            for (int i = DateTime.Now.Year - 100; i <= DateTime.Now.Year; i++)
            {
                list.Add(new EKeyValue() { key = i.ToString(), value = i.ToString() });
            }
            return list;
        }

        /// <summary>
        /// Keys are EPS codes and values are EPS names for the gym.
        /// </summary>
        List<EKeyValue> listEps(int cdgimnasio)
        {
            List<EKeyValue> list = new List<EKeyValue>();
            EPSBll epsBll = new EPSBll(cdgimnasio);
            List<gim_eps> listaEps = epsBll.listadoEPSByGym(cdgimnasio);
            foreach (gim_eps e in listaEps)
            {
                list.Add(new EKeyValue() { key = e.eps_codigo.ToString(), value = e.eps_nombre });
            }

            return list;
        }


        /// <summary>
        /// Keys are group codes and values are group descriptions.
        /// </summary>
        List<EKeyValue> listGrupo(int cdgimnasio)
        {
            List<EKeyValue> list = new List<EKeyValue>();
            GruposBll gruposBll = new GruposBll(cdgimnasio);
            List<gim_grupos> listaGrupos = gruposBll.ListaGruposByGym(cdgimnasio);
            foreach (gim_grupos g in listaGrupos)
            {
                list.Add(new EKeyValue() { key = g.gim_codigo_grupo.ToString(), value = g.gim_descripcion_grupo });
            }

            return list;
        }

        /// <summary>
        /// Keys are subgroup codes and values are subgroup names; subgroups are listed for the
        /// whole gym, not per group.
        /// </summary>
        List<EKeyValue> listSubGrupo(int cdgimnasio)
        {
            List<EKeyValue> list = new List<EKeyValue>();
            SubgruposBll subgruposBll = new SubgruposBll(cdgimnasio);
            List<gim_subgrupos> listaSubGrupos = subgruposBll.ListaSubGruposByGym(cdgimnasio);
            foreach (gim_subgrupos sg in listaSubGrupos)
            {
                list.Add(new EKeyValue() { key = sg.subg_intcodigo.ToString(), value = sg.subg_charnombre });
            }

            return list;
        }

        /// <summary>
        /// Keys are campaign ids (intID) and values are campaign descriptions.
        /// </summary>
        List<EKeyValue> listCampanias(int cdgimnasio)
        {
            List<EKeyValue> list = new List<EKeyValue>();
            ModCom_campanaBll campBll = new ModCom_campanaBll(cdgimnasio);
            List<gim_ModCom_campana> listaCampanias = campBll.GetByListaCampanas(cdgimnasio);
            foreach (gim_ModCom_campana gsg in listaCampanias)
            {
                list.Add(new EKeyValue() { key = gsg.intID.ToString(), value = gsg.campana_descripcion });
            }

            return list;
        }

        List<EKeyValue> listTipoActividad(int cdgimnasio)
        {
            List<EKeyValue> list = new List<EKeyValue>();
            // This BLL is built without a gym code; the gym goes only to GetTipoActividadesByGym.
            ModComTiposActividadBll campBll = new ModComTiposActividadBll();
            List<gim_ModCom_tipoActividades> listaTiposAct = campBll.GetTipoActividadesByGym(cdgimnasio);
            foreach (gim_ModCom_tipoActividades gsg in listaTiposAct)
            {
                // Leaves out any activity type whose trimmed description equals "Whatsapp"
                // exactly. The comparison is ordinal and case-sensitive, so "WhatsApp" would stay
                // in the list.
                if (gsg.ModCom_tiac_descripcion.ToString().Trim() != "Whatsapp")
                {
                    list.Add(new EKeyValue() { key = gsg.ModCom_tiac_codigo.ToString(), value = gsg.ModCom_tiac_descripcion });
                }

            }

            return list;
        }

        /// <summary>
        /// The result depends on the caller's role. A manager gets every teacher, ordered by name;
        /// anyone else gets a single entry for themselves, looked up by the session user's
        /// identification.
        /// </summary>
        List<EKeyValue> listResponsables(int cdgimnasio)
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)Session["Empleado"];
            List<EKeyValue> list = new List<EKeyValue>();
            EmpleadosBll empleados = new EmpleadosBll(cdgimnasio);
            // EsGerente reads the session and queries the employees again on its own, apart from
            // the obj loaded above.
            if (EsGerente() == true)
            {
                List<vw_ListaProfesores> profesores = empleados.GetProfesoresOrdenNombre(cdgimnasio);
                foreach (vw_ListaProfesores p in profesores)
                {
                    list.Add(new EKeyValue() { key = p.cdempleado.ToString(), value = p.nombre });
                }
            }
            else
            {
                gim_empleados emp = empleados.GetEmpleadoPorCedulaYGimnasio(cdgimnasio, obj.IdentificacionUsuario);
                // The display name joins first name and both surnames with single spaces. A first
                // name "A", first surname "B" and empty second surname give "A B ", with a
                // trailing space.
                list.Add(new EKeyValue() { key = emp.cdempleado.ToString(), value = emp.emp_nombre + " " + emp.emp_primer_apellido + " " + emp.emp_segundo_apellido });
            }

            return list;
        }

        List<EKeyValue> listPrioridad(int cdgimnasio)
        {
            List<EKeyValue> list = new List<EKeyValue>();
            // Like the activity types, this BLL takes no gym code in its constructor; the filter
            // is applied in GetPrioridadesByGym.
            ModComPrioridadesBll prioBll = new ModComPrioridadesBll();
            List<gim_ModCom_prioridades> listaprio = prioBll.GetPrioridadesByGym(cdgimnasio);
            foreach (gim_ModCom_prioridades gsg in listaprio)
            {
                list.Add(new EKeyValue() { key = gsg.ModCom_prio_codigo.ToString(), value = gsg.ModCom_prio_descripcion });
            }

            return list;
        }

        /// <summary>
        /// Returns every message template of the gym, keyed by template code.
        /// </summary>
        List<EKeyValue> listPlantillas(int cdgimnasio)
        {
            List<EKeyValue> list = new List<EKeyValue>();
            ModComPlantillasMsgBll msgBll = new ModComPlantillasMsgBll(cdgimnasio);
            List<gim_ModCom_plantillasMsg> listMensajes = msgBll.GetPlantillasMsgByGym(cdgimnasio);
            foreach (gim_ModCom_plantillasMsg gsg in listMensajes)
            {
                list.Add(new EKeyValue() { key = gsg.ModCom_plant_codigo.ToString(), value = gsg.ModCom_plant_descripcion });
            }

            return list;
        }

        /// <summary>
        /// Same mapping as listPlantillas, but only the templates that GetPlantillasMsgByIdAndGym
        /// returns for the given idAct within the gym.
        /// </summary>
        List<EKeyValue> listPlantillasById(int idAct, int cdgimnasio)
        {
            List<EKeyValue> list = new List<EKeyValue>();
            ModComPlantillasMsgBll msgBll = new ModComPlantillasMsgBll(cdgimnasio);
            List<gim_ModCom_plantillasMsg> listMensajes = msgBll.GetPlantillasMsgByIdAndGym(idAct, cdgimnasio);
            foreach (gim_ModCom_plantillasMsg gsg in listMensajes)
            {
                list.Add(new EKeyValue() { key = gsg.ModCom_plant_codigo.ToString(), value = gsg.ModCom_plant_descripcion });
            }

            return list;
        }

        /// <summary>
        /// Keys are the com_numero values and values are the descriptions of how the client heard
        /// of the gym.
        /// </summary>
        List<EKeyValue> listComoSupo(int cdgimnasio)
        {
            List<EKeyValue> list = new List<EKeyValue>();
            ComoSupoBll comoSupoBll = new ComoSupoBll(cdgimnasio);
            List<gim_como_supo> listComoSupo = comoSupoBll.listadoComoSupoByGym(cdgimnasio);
            foreach (gim_como_supo cs in listComoSupo)
            {
                list.Add(new EKeyValue() { key = cs.com_numero.ToString(), value = cs.com_descripcion });
            }

            return list;
        }

        /// <summary>
        /// Looks up the session user by gym and identification and reads the manager flag from the
        /// first match only. No match gives false. A null "Empleado" session entry makes the read
        /// of obj.cdgimnasio throw.
        /// </summary>
        private bool EsGerente()
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)Session["Empleado"];
            Boolean retorno = false;
            EmpleadosBll empleadosBLL = new EmpleadosBll(obj.cdgimnasio);
            List<gim_empleados> listaGerente = empleadosBLL.GetEmpleadoPorCedulaGimnasio(obj.cdgimnasio, obj.IdentificacionUsuario);
            if (listaGerente.Count > 0)
            {
                // bitEsGerente is nullable; a null flag is treated as not a manager, the same as
                // no match.
                if (listaGerente[0].bitEsGerente != null)
                {
                    retorno = listaGerente[0].bitEsGerente.Value;
                }
            }
            return retorno;
        }
    }
}
