/*
 * Code-behind for an employee administration page that lists and saves a gym's lookup tables.
 * Client script reaches it through static WebMethods, each of which reads the "Empleado" session
 * object for the gym code and user before calling a business-layer class. One generic path maps a
 * table name string to a listing that becomes key/value rows, and another maps the same name to a
 * save helper where an empty id means insert. Other WebMethods handle single tables directly,
 * often as batches where id 0 means insert, and return the list read again afterwards. Most save
 * helpers turn any failure into false, while most read and batch methods let exceptions reach the
 * client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NorriVo.Core.BLL;
using System.Data;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
namespace Solnotra.NorriVo.Empleado.Administracion
{
    /// <summary>
    /// Static WebMethods cannot call instance members, so several of them create a new Maestros
    /// just to reach the private list and save helpers below. Those helpers use no fields of the
    /// instance. Their only link to page state is InsertOrUpdateAccountTypes, which reads the
    /// session through another new instance.
    /// </summary>
    public class Maestros : System.Web.UI.Page
    {
        public string ListPais = "";
        /// <summary>
        /// Page_Load rebuilds this on every request, postbacks included, so it differs from one
        /// response to the next.
        /// </summary>
        public string Vrs = "";
        int _sucursal;
        /// <summary>
        /// Vrs is built from two draws. Next's upper bound is exclusive, so the first draw is a
        /// digit from 1 to 8 and the second a number from 10000 to 99998. Draws of 3 and 45678 give
        /// "3.45678". The session read below runs on the first load only.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Random random = new Random();
            int randomNumber = random.Next(1, 9);
            Vrs = randomNumber.ToString();
            random = new Random();
            randomNumber = random.Next(10000, 99999);
            Vrs = Vrs + "." + randomNumber.ToString();

            if(!IsPostBack)
            {
                ObjSession oSession = new ObjSession();
                // A direct cast of a missing entry yields null instead of throwing, so a request
                // with no logged-in employee passes this line.
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            }
        }
        /// <summary>
        /// Maps a table name to a business-layer listing for the gym and turns each row into an
        /// EKeyValue. The key holds the display text and the value holds the code as a string. Only
        /// Ciudades and MotivosSeguimientoCRM read _paramId, as a department code and a state code.
        /// fillMasterTables passes String.Empty for it and fillMasterCombo passes the client's
        /// value. An _id with no matching case returns an empty list, not null.
        /// </summary>
        private List<EKeyValue> LLenarTablaMaestros(String _id, String _paramId, int cdgimnasio)
        {
            try
            {
                List<EKeyValue> lstMaestroDatos = new List<EKeyValue>();

                // Labels match exactly and case-sensitively, so "barrios" or "Barrios " reaches no
                // case and yields an empty list.
                switch (_id)
                {
                    case "Barrios":
                        // Each case creates its own business object and asks it for the gym's
                        // rows. Rows keep the order the call returns, since nothing is sorted
                        // here.
                        BarriosBll oBarrios = new BarriosBll(cdgimnasio);
                        foreach (gim_barrios item in oBarrios.listadoBarriosByGym(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.bar_descripcion, value = item.bar_codigo.ToString() });
                        }
                        
                        break;
                    case "ComoSupo":
                        ComoSupoBll oComoSupo = new ComoSupoBll(cdgimnasio);
                        foreach (gim_como_supo item in oComoSupo.listadoComoSupoByGym(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.com_descripcion, value = item.com_numero.ToString() });
                        }
                        break;
                    case "Departamentos":
                        DepartamentosBll oDepartamentos = new DepartamentosBll(cdgimnasio);
                        foreach (gim_departamentos item in oDepartamentos.listaDepartamentos(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.dep_nombre, value = item.dep_codigo.ToString() });
                        }
                        break;
                    case "Paises":
                        // PaisesBll is created without the gym, but the gym still reaches
                        // obtenerTodos as an argument. aux carries the country's string code,
                        // which the client needs to edit it through the Paises save path.
                        PaisesBll oPaises = new PaisesBll();
                        foreach (tblPaises item in oPaises.obtenerTodos(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.pai_nombre, value = item.pai_codigo.ToString(), aux = item.codigo_string });
                        }
                        break;
                    case "Ciudades":
                        CiudadesBll oCiudades = new CiudadesBll(cdgimnasio);
                        // _paramId must be a numeric department code. Convert.ToInt32 throws
                        // FormatException on String.Empty and the catch rethrows it, so this case
                        // returns cities only when called through fillMasterCombo with an id.
                        foreach (gim_ciudades item in oCiudades.listaCiudadesByDepartmentGym(cdgimnasio, Convert.ToInt32(_paramId)))
                        {
                            // Cities expose two extra fields: aux holds the postal code and aux2
                            // the string code. InsertUpdateCiudades writes these same two values
                            // back.
                            lstMaestroDatos.Add(new EKeyValue { key = item.ciu_nombre, value = item.ciu_codigo.ToString(),aux =item.strPostalCode,aux2=item.codigo_string});
                        }break;

                    case "Eps":
                        EPSBll oEps = new EPSBll();
                        foreach (gim_eps item in oEps.listadoEPSByGym(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.eps_nombre, value = item.eps_codigo.ToString()});
                        }
                        break;
                    case "Estratos":
                        EstratosBll oEstratos = new EstratosBll(cdgimnasio);
                        foreach (gim_estratos item in oEstratos.listadoEstratosByGym(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.estr_descripcion, value = item.estr_codigo.ToString() });
                        }
                        break;
                    case "FormasDePago":
                        FormasPagoBll oFormasPago = new FormasPagoBll(cdgimnasio);
                        foreach (gim_formas_pago item in oFormasPago.listadoFormasPago(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.pag_descrip, value = item.pag_codigo.ToString() });
                        }
                        break;
                    case "Generos":
                        SexosBll oSexos = new SexosBll();
                        foreach (gim_sexos item in oSexos.listaSexos(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.sex_nombre, value = item.sex_codigo.ToString() });
                        }
                        break;
                    case "Hobbies":
                        HobbiesBll oHobbies = new HobbiesBll(cdgimnasio);
                        foreach (gim_hobbies item in oHobbies.ListaHobiesByGym(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.hob_nombre, value = item.hob_codigo.ToString() });
                        }
                        break;
                    case "MedicinaPrepagada":
                        MedicinaPrepagadaBll oMedicinaPrepagada = new MedicinaPrepagadaBll(cdgimnasio);
                        foreach (gim_entMedicinaPrepa item in oMedicinaPrepagada.listadoMedicinaPrepagadaByGym(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.entmedprep_descripcion, value = item.entmedprep_codigo.ToString() });
                        }
                        break;
                    case "MediosDeTransporte":
                        MedioTransporteBll oMedioTransporte = new MedioTransporteBll(cdgimnasio);
                        foreach (gim_mediostransporte item in oMedioTransporte.listadoMedioTransporteByGym(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.medtrans_descripcion, value = item.medtrans_codigo.ToString() });
                        }
                        break;
                    case "MotivosDeCancelacion":
                        MotivosCancelacionBll oMotivosCancela = new MotivosCancelacionBll();
                        foreach (gim_motivoscancel item in oMotivosCancela.listadoMotivos(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.motcancel_descripcion, value = item.motcancel_codigo.ToString() });
                        }
                        break;
                    case "Profesiones":
                        ProfesionesBll oProfesiones = new ProfesionesBll();
                        foreach (gim_profesiones item in oProfesiones.listadoProfesionesByGym(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.pro_descripc, value = item.pro_codigo.ToString() });
                        }
                        break;
                    case "TiposDeIdentificacion":
                        TipoIdentificacionBll oTipoIdentifica = new TipoIdentificacionBll();
                        foreach (gim_tipo_identificacion item in oTipoIdentifica.ListaTipoIdentificacionByGym(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.tipoiden_descripc, value = item.tipoiden_codigo.ToString() });
                        }
                        break;
                    case "Grupos":
                        GruposBll oGrupos = new GruposBll();
                        foreach (gim_grupos item in oGrupos.ListaGruposByGym(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.gim_descripcion_grupo, value = item.gim_codigo_grupo.ToString() });
                        }
                        break;
                    case "Programas":
                        ProgramasBll oProgramas = new ProgramasBll();
                        foreach (gim_programa_comf item in oProgramas.ListaProgramasByGym(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.pro_descripcion, value = item.pro_codigo.ToString() });
                        }
                        break;
                    case "TiposGasto":
                        TiposDeGastoBll oTiposGasto = new TiposDeGastoBll();
                        foreach (gim_tipo_gasto item in oTiposGasto.listadoTipoGastoByGym(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.tg_descripcion, value = item.tg_codigo.ToString() });
                        }
                        break;
                    case "Proveedores":
                        ProveedoresBll oProveedores = new ProveedoresBll();
                        foreach (gim_proveedores item in oProveedores.listadoProveedorByGym(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.pro_descripcion, value = item.pro_codigo.ToString() });
                        }
                        break;
                    case "Benefits":
                        BeneficiosBll oBeneficios = new BeneficiosBll();
                        List<Beneficios> lstBeneficios = new List<Beneficios>();
                        // Benefit rows expose only description and id. The flags of a single
                        // benefit are fetched through GetSpecificBenefit, and saves go through
                        // SaveBenefit instead of the generic switch.
                        lstBeneficios = oBeneficios.GetBenefitsList(cdgimnasio);
                        foreach (Beneficios item in lstBeneficios)
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.Descripcion, value = item.Id.ToString() });
                        }
                        break;
                    case "Cargos":
                        CargosBll oCargos = new CargosBll();
                        // Positions come from a call named listadoProfesionesByGym on CargosBll.
                        // The rows it returns are gim_cargos, read through car_descripcio and
                        // car_codigo.
                        foreach (gim_cargos item in oCargos.listadoProfesionesByGym(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.car_descripcio, value = item.car_codigo.ToString() });
                        }
                        break;
                    case "Motivos":
                        MotivosBLL oMotivos = new MotivosBLL();
                        foreach (gim_motivos item in oMotivos.listadoMotivos(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.mot_Descripcion, value = item.mot_Numero.ToString() });
                        }
                        break;
                    case "NivelesIngresos":
                        NivelIngresosBll oNivelIngresos = new NivelIngresosBll();
                        foreach (gim_nivel_ingresos item in oNivelIngresos.GetAllGym(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.niving_rango, value = item.niving_codigo.ToString() });
                        }
                        break;
                    case "ClasificacionPlan":
                        ClasificacionBll oClasificacion = new ClasificacionBll();
                        foreach (gim_clasificacion_plan item in oClasificacion.listadoClasificacionPlan(cdgimnasio))
                        {
                            // The plan classification uses the str/int-prefixed fields of
                            // gim_clasificacion_plan, not the table-prefixed names most masters
                            // use.
                            lstMaestroDatos.Add(new EKeyValue { key = item.strClasificacionPlan, value = item.intpkClasificacionPlan.ToString() });
                        }
                        break;
                    case "Festivos":
                        FestivosBLL oFestivos = new FestivosBLL();
                        foreach (gim_festivos item in oFestivos.GetListFestivos(cdgimnasio))
                        {
                            // The key is the holiday date, not a description. In the custom format
                            // dd/MM/yyyy the slash is replaced by the current culture's date
                            // separator. A row with a null dia_festivo makes .Value throw
                            // InvalidOperationException, and the catch rethrows it, so the whole
                            // listing fails. InsertUpdateFestivos parses edited text with
                            // Convert.ToDateTime, so dates shown here must be readable by the
                            // server culture.
                            lstMaestroDatos.Add(new EKeyValue { key = item.dia_festivo.Value.ToString("dd/MM/yyyy"), value = item.nro_festivo.ToString() });
                        }
                        break;
                    case "Servicios":
                        ServiciosBLL otbl = new ServiciosBLL();
                        foreach (gim_servicio_comf item in otbl.GetListServicios(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.srv_descripcion, value = item.srv_codigo.ToString() });
                        }
                        break;
                    case "TipoEquivalencia":
                        EquivalenciasBLL oEquivalencia = new EquivalenciasBLL();
                        // getTiposEquivalencia is called with no gym argument, unlike every other
                        // listing in this switch.
                        foreach (gim_TiposDeUsoEquivalencias item in oEquivalencia.getTiposEquivalencia())
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.tipEqui_strDescripcion, value = item.tipEqui_intPKCodigo.ToString() });
                        }
                        break;
                    case "accountTypes":
                        AccountTypesBll oAccount = new AccountTypesBll();
                        DataTable dtbl = new DataTable();
                        // Account types arrive as a DataTable from the "GetAll" mode. A null table
                        // or one with no rows leaves the list empty. The column names
                        // account_type_description and id must match the table, or the DataRow
                        // indexer throws ArgumentException, which is rethrown below.
                        dtbl = oAccount.GetAccountTypes(cdgimnasio, "GetAll");
                        if (dtbl != null && dtbl.Rows.Count > 0)
                        {
                            foreach (DataRow item in dtbl.Rows)
                            {
                                lstMaestroDatos.Add(new EKeyValue { key = item["account_type_description"].ToString(), value = item["id"].ToString() });
                            }
                        }
                        break;
                    case "ClasificacionCobrosAdicionales":
                        ClassificationCABll oag = new ClassificationCABll(cdgimnasio);
                        foreach (ClassificationAditionalPayment item in oag.listclassifications(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.NomClassification, value = item.IdClassification.ToString() });
                        }
                        break;
                    case "MotivosSeguimientoCRM":
                        MotivosSeguimientoCRMBLL omSeguimiento = new MotivosSeguimientoCRMBLL(cdgimnasio);
                        // String.Empty returns no reasons instead of all of them. A null _paramId
                        // passes this test and Convert.ToInt32(null) gives 0, so state 0 is
                        // queried. A non-numeric value throws FormatException.
                        if (_paramId != "")
                        {
                            foreach (gim_ModCom_Motivos_Seguimiento_CRM item in omSeguimiento.lista_MotivosSeguimientoCRMXEstado(cdgimnasio, Convert.ToInt32(_paramId)))
                            {
                                lstMaestroDatos.Add(new EKeyValue { key = item.descripcion, value = item.id.ToString() });
                            }
                        }
                        break;
                    case "CategoriaCampaniasCRM":
                        CategoriaCampaniasCRMBLL oCategoria = new CategoriaCampaniasCRMBLL(cdgimnasio);
                        foreach (gim_ModCom_Categoria_Campanias_CRM item in oCategoria.lista_CategoriaCampaniasCRM(cdgimnasio))
                        {
                            lstMaestroDatos.Add(new EKeyValue { key = item.descripcion, value = item.id.ToString() });
                        }
                        break;
                }
                
                return lstMaestroDatos;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Counterpart to LLenarTablaMaestros for masters that carry an active flag. Each row
        /// becomes an eMasterWithStatus whose state is copied from bit_state, so inactive entries
        /// are listed too. An unknown _id returns an empty list. The public one-argument WebMethod
        /// of the same name reaches this overload because of its extra gym argument.
        /// </summary>
        private List<eMasterWithStatus> fillMasterTablesWithStatus(string _id, int cdgimnasio)
        {
            try
            {
                List<eMasterWithStatus> lstMaestroStatus = new List<eMasterWithStatus>();
                switch (_id)
                {
                    case "NutritionRecomendations":
                        NutritionRecomendationsBLL oNutRec = new NutritionRecomendationsBLL();
                        // This is the only listing in the switch called with a second argument,
                        // passed as false. The other five take only the gym.
                        foreach(gim_nutritionRecomendations item in oNutRec.getAllNutritionRecomendations(cdgimnasio, false))
                        {
                            lstMaestroStatus.Add(new eMasterWithStatus
                            {
                                key = item.Descripcion,
                                value = item.PK_Numero.ToString(),
                                state = item.bit_state
                            });
                        }
                        break;
                    case "FoodTypes":
                        FoodTypesBLL oFoodType = new FoodTypesBLL();
                        foreach (gim_foodTypes item in oFoodType.getAllFoodTypes(cdgimnasio))
                        {
                            lstMaestroStatus.Add(new eMasterWithStatus
                            {
                                key = item.Descripcion,
                                value = item.PK_Numero.ToString(),
                                state = item.bit_state
                            });
                        }
                        break;
                    case "PortionTypes":
                        PortionTypesBLL oPortTypes = new PortionTypesBLL();
                        foreach (gim_portionTypes item in oPortTypes.getAllPortionTypes(cdgimnasio))
                        {
                            lstMaestroStatus.Add(new eMasterWithStatus
                            {
                                key = item.Descripcion,
                                value = item.PK_Numero.ToString(),
                                state = item.bit_state
                            });
                        }
                        break;
                    case "NutritionPatientTypes":
                        NutritionPatientTypesBLL oPT = new NutritionPatientTypesBLL();
                        foreach (gim_nutritionPatientTypes item in oPT.getAllNutritionPatientTypes(cdgimnasio))
                        {
                            lstMaestroStatus.Add(new eMasterWithStatus
                            {
                                key = item.Descripcion,
                                value = item.PK_Numero.ToString(),
                                state = item.bit_state
                            });
                        }
                        break;
                    case "FoodMeasurements":
                        FoodMeasurementsBLL oFM = new FoodMeasurementsBLL();
                        foreach(gim_foodMeasurements item in oFM.getAllFoodMeasurements(cdgimnasio))
                        {
                            lstMaestroStatus.Add(new eMasterWithStatus
                            {
                                key = item.Descripcion,
                                value = item.PK_Numero.ToString(),
                                state = item.bit_state
                            });
                        }
                        break;
                    case "FeedingSessions":
                        FeedingSessionsBLL oFeeding = new FeedingSessionsBLL();
                        foreach(gim_feedingSessions item in oFeeding.getAllFeedingSessions(cdgimnasio))
                        {
                            lstMaestroStatus.Add(new eMasterWithStatus
                            {
                                key = item.Descripcion,
                                value = item.PK_Numero.ToString(),
                                state = item.bit_state
                            });
                        }
                        break;
                }

                return lstMaestroStatus;
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// _paramId is the parent expense type code. Empty or non-numeric text throws
        /// FormatException, and with no catch here it propagates. Each row is copied into a new
        /// entity with only description, code, type string and supplier flag. Every other field,
        /// including the parent code subtg_tg_codigo, reaches the client at its default value.
        /// </summary>
        private List<gim_sub_tipo_gasto> LlenarTablaMasterSubGTipoGasto(String _paramId, int cdgimnasio)
        {
            List<gim_sub_tipo_gasto> lstSubTipoGasto = new List<gim_sub_tipo_gasto>();
            SubGTiposDeGastoBll oSubGTipoGasto = new SubGTiposDeGastoBll();
            foreach (gim_sub_tipo_gasto item in oSubGTipoGasto.listadoSubGTipoGastoByGroup(cdgimnasio, Convert.ToInt32(_paramId)))
            {
                lstSubTipoGasto.Add(new gim_sub_tipo_gasto
                {
                    subtg_descripcion = item.subtg_descripcion,
                    subtg_codigo = item.subtg_codigo,
                    subtg_tipo_gasto = item.subtg_tipo_gasto,
                    subtg_exg_proveedor = item.subtg_exg_proveedor
                });
            }

            return lstSubTipoGasto;
        }
        /// <summary>
        /// Returns new tblPaises objects holding only code, name and pai_equivalencia. Unlike the
        /// Paises case of LLenarTablaMaestros, which exposes codigo_string as aux, this one leaves
        /// the string code at its default. ConsultarPaises returns the rows uncopied.
        /// </summary>
        private List<tblPaises> LlenarTablaMasterPaises(int cdgimnasio)
        {
            List<tblPaises> lstPaises = new List<tblPaises>();
            PaisesBll oPaises = new PaisesBll();
            foreach (tblPaises item in oPaises.obtenerTodos(cdgimnasio))
            {
                lstPaises.Add(new tblPaises
                {
                    pai_codigo = item.pai_codigo,
                    pai_nombre = item.pai_nombre,
                    pai_equivalencia = item.pai_equivalencia
                });
            }

            return lstPaises;
        }

        /// <summary>
        /// Copies code, description and the minimum and maximum ages into fresh entities. Any other
        /// field of gim_rango_edad_comf is left at its default in the result.
        /// </summary>
        private List<gim_rango_edad_comf> LlenarTablaMasterRangosEdad(int cdgimnasio)
        {
            List<gim_rango_edad_comf> lstRangoEdad = new List<gim_rango_edad_comf>();
            RangosEdadesBLL oRangoEdad = new RangosEdadesBLL();
            foreach (gim_rango_edad_comf item in oRangoEdad.GetListRangosEdad(cdgimnasio))
            {
                lstRangoEdad.Add(new gim_rango_edad_comf
                {
                    re_codigo = item.re_codigo,
                    re_descripcion = item.re_descripcion,
                    re_edad_maxima = item.re_edad_maxima,
                    re_edad_minima = item.re_edad_minima
                 });
            }

            return lstRangoEdad;
        }

        /// <summary>
        /// Passes all four filters straight to the business layer and returns its list unchanged,
        /// with no copying or mapping.
        /// </summary>
        private List<eEquivalencias> LLenarTablaEquivalencias(String nombreTabla,int cdgimnasio, int codTipoEquivalencia, int codDptoPais)
        {
            EquivalenciasBLL obj = new EquivalenciasBLL();
            return obj.getListEquivalencias(nombreTabla, cdgimnasio, codTipoEquivalencia, codDptoPais);         
        }
        /// <summary>
        /// Routes a save to the helper for the same table names LLenarTablaMaestros lists.
        /// Benefits, TipoEquivalencia and MotivosSeguimientoCRM have listing cases but no case
        /// here, so they reach default and return false without writing anything. Benefits and CRM
        /// follow-up reasons are saved by SaveBenefit and GuardarMovimientosdeSeguimientosCRM.
        /// _idCombo and _postalCode matter only to Ciudades, and _codeString only to Ciudades and
        /// Paises.
        /// </summary>
        private bool InsertOrUpdateMasterSwitch(int cdgimnasio, String _id, string _paramIdEdit, string _newDescrp, string _idCombo,string _postalCode,string _codeString)
        {
            switch (_id)
            {
                case "Barrios":
                    return InsertUpdateBarrios(cdgimnasio, _paramIdEdit, _newDescrp);
                case "ComoSupo":
                    return InsertUpdateComoSupo(cdgimnasio, _paramIdEdit, _newDescrp);
                case "Departamentos":
                    return InsertUpdateDepartamentos(cdgimnasio, _paramIdEdit, _newDescrp);
                case "Ciudades":
                    // For cities, _idCombo carries the selected department code, which the helper
                    // stores as ciu_codigo_departam.
                    return InsertUpdateCiudades(cdgimnasio, _paramIdEdit, _newDescrp, _idCombo,_postalCode,_codeString);
                case "Paises":
                    return InsertUpdatePaises(cdgimnasio, _paramIdEdit, _newDescrp,_codeString);
                case "Eps":
                    return InsertUpdateEPS(cdgimnasio, _paramIdEdit, _newDescrp);
                case "Estratos":
                    return InsertUpdateEstratos(cdgimnasio, _paramIdEdit, _newDescrp);
                case "FormasDePago":
                    return InsertUpdateFormasPago(cdgimnasio, _paramIdEdit, _newDescrp);
                case "Generos":
                    return InsertUpdateSexos(cdgimnasio, _paramIdEdit, _newDescrp);
                case "Hobbies":
                    return InsertUpdateHobbies(cdgimnasio, _paramIdEdit, _newDescrp);
                case "MedicinaPrepagada":
                    return InsertUpdateMedicinaPrepa(cdgimnasio, _paramIdEdit, _newDescrp);
                case "MediosDeTransporte":
                    return InsertUpdateMedioTransporte(cdgimnasio, _paramIdEdit, _newDescrp);
                case "MotivosDeCancelacion":
                    return InsertUpdateMotivosCancel(cdgimnasio, _paramIdEdit, _newDescrp);
                case "Profesiones":
                    return InsertUpdateProfesiones(cdgimnasio, _paramIdEdit, _newDescrp);
                case "TiposDeIdentificacion":
                    return InsertUpdateTipoIdentifi(cdgimnasio, _paramIdEdit, _newDescrp);
                case "Grupos":
                    return InsertUpdateGrupos(cdgimnasio, _paramIdEdit, _newDescrp);
                case "Programas":
                    return InsertUpdateProgramas(cdgimnasio, _paramIdEdit, _newDescrp);
                case "TiposGasto":
                    return InsertUpdateTiposGasto(cdgimnasio, _paramIdEdit, _newDescrp);
                case "Proveedores":
                    return InsertUpdateProveedores(cdgimnasio, _paramIdEdit, _newDescrp);
                case "Cargos":
                    return InsertUpdateCargos(cdgimnasio, _paramIdEdit, _newDescrp);
                case "Motivos":
                    return InsertUpdateMotivos(cdgimnasio, _paramIdEdit, _newDescrp);
                case "NivelesIngresos":
                    return InsertUpdateNivelesIngreso(cdgimnasio, _paramIdEdit, _newDescrp);
                case "ClasificacionPlan":
                    return InsertUpdateClasificacionPlanes(cdgimnasio, _paramIdEdit, _newDescrp);
                case "Festivos":
                    return InsertUpdateFestivos(cdgimnasio, _paramIdEdit, _newDescrp);
                case "Servicios":
                    return InsertUpdateServicios(cdgimnasio, _paramIdEdit, _newDescrp);
                case "accountTypes":
                    // Account types are the one case whose helper rethrows instead of returning
                    // false, so a failure here reaches the client as an exception.
                    return InsertOrUpdateAccountTypes(cdgimnasio, _paramIdEdit, _newDescrp);
                case "ClasificacionCobrosAdicionales":
                    return InsertUpdateClassificationCA(cdgimnasio, _paramIdEdit, _newDescrp);
                case "CategoriaCampaniasCRM":
                    return InsertUpdateCategoriaCampaniaCRM(cdgimnasio, _paramIdEdit, _newDescrp);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Save router for the six masters listed by fillMasterTablesWithStatus. Each helper writes
        /// state into bit_state, so deactivating an entry is an edit with state false, not a
        /// delete. Unknown names return false.
        /// </summary>
        private bool InsertOrUpdateMasterSwitchWithStatus(int cdgimnasio, String _id, string _paramIdEdit, string _newDescrp, bool state)
        {
            switch (_id)
            {
                case "NutritionRecomendations":
                    return InsertUpdateNutritionRecomendations(cdgimnasio, _paramIdEdit, _newDescrp, state);
                case "FoodTypes":
                    return InsertUpdateFoodTypes(cdgimnasio, _paramIdEdit, _newDescrp, state);
                case "PortionTypes":
                    return InsertUpdatePortionTypes(cdgimnasio, _paramIdEdit, _newDescrp, state);
                case "NutritionPatientTypes":
                    return InsertUpdateNutritionPatientTypes(cdgimnasio, _paramIdEdit, _newDescrp, state);
                case "FoodMeasurements":
                    return InsertUpdateFoodMeasurements(cdgimnasio, _paramIdEdit, _newDescrp, state);
                case "FeedingSessions":
                    return InsertUpdateFeedingSessions(cdgimnasio, _paramIdEdit, _newDescrp, state);
                default:
                    return false;
            }
        }
        /// <summary>
        /// Save pattern repeated by most helpers below. An empty _paramIdEdit means insert on a
        /// fresh entity. Otherwise the row is loaded by code and gym, and a null result throws. On
        /// edit the loaded object is changed in place, so any field not assigned here keeps its
        /// stored value. Every exception, from a bad id to a failing insert, is caught and returned
        /// as false.
        /// </summary>
        private bool InsertUpdateBarrios(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                BarriosBll objNew = new BarriosBll(cdgimnasio);
                gim_barrios obj = new gim_barrios();
                // Only String.Empty counts as new. A null id does not equal it, so it takes the
                // load branch, where Convert.ToInt32(null) gives 0 and the lookup runs for code 0.
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.GetBarrio(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el barrio a editar. No se puede continuar.");
                    }
                }

                obj.bar_descripcion = _newDescrp;
                // Besides the text, each save marks the row modified, sets the replication flag
                // and rewrites bits_replica with the fixed string below. This applies to insert
                // and edit alike.
                obj.bar_modificado = 1;
                obj.bool_modificado_replica = true;
                obj.cdgimnasio = cdgimnasio;
                obj.bits_replica = "111111111111111111111111111111";

                // The id test is repeated instead of kept in a flag. It must agree with the first
                // test so that only a loaded object ever reaches Update.
                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// _idDepto becomes ciu_codigo_departam. An empty value throws FormatException and the save
        /// returns false, so a department must be chosen. Postal code and string code are written
        /// exactly as sent, so an edit with blank fields sets them to blanks on the object passed
        /// to Update.
        /// </summary>
        private bool InsertUpdateCiudades(int cdgimnasio, string _paramIdEdit, string _newDescrp, string _idDepto,string _postalCode,string _codeString)
        {
            try
            {
                CiudadesBll objNew = new CiudadesBll(cdgimnasio);
                gim_ciudades obj = new gim_ciudades();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.GetCiudad(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró la ciudad a editar. No se puede continuar");
                    }
                }
                obj.bool_modificado_replica = true;
                obj.cdgimnasio = cdgimnasio;
                obj.ciu_codigo_departam = Convert.ToInt32(_idDepto);
                obj.ciu_modificado = 1;
                obj.ciu_nombre = _newDescrp;
                obj.bits_replica = "111111111111111111111111111111";
                obj.strPostalCode = _postalCode;
                obj.codigo_string = _codeString;

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// ComoSupoBll is created without a gym here, while the listing case creates it with one.
        /// The gym still reaches GetComoSupo as an argument and is set on the entity.
        /// </summary>
        private bool InsertUpdateComoSupo(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                ComoSupoBll objNew = new ComoSupoBll();
                gim_como_supo obj = new gim_como_supo();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.GetComoSupo(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el como supo a editar. No se puede continuar.");
                    }
                }

                obj.bool_modificado_replica = true;
                obj.cdgimnasio = cdgimnasio;
                obj.com_descripcion = _newDescrp;
                obj.com_modificado = 1;
                obj.bits_replica = "111111111111111111111111111111";

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Only the name is assigned. The country link dep_pais is not set, so a department
        /// inserted through this path keeps the entity's default country. GuardarDepartamento sets
        /// it from idpais.
        /// </summary>
        private bool InsertUpdateDepartamentos(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                DepartamentosBll objNew = new DepartamentosBll();
                gim_departamentos obj = new gim_departamentos();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getDepartamento(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el departamento a editar. No se puede continuar.");
                    }
                }

                obj.bool_modificado_replica = true;
                obj.cdgimnasio = cdgimnasio;
                obj.dep_modificado = 1;
                obj.dep_nombre = _newDescrp;
                obj.bits_replica = "111111111111111111111111111111";

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Same pattern as InsertUpdateBarrios, with a second modified flag set to true next to the
        /// replication flag. The lookup is getEps by code and gym.
        /// </summary>
        private bool InsertUpdateEPS(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                EPSBll objNew = new EPSBll();
                gim_eps obj = new gim_eps();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getEps(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró la EPS a editar. No se puede continuar con el ptroceso.");
                    }
                }

                obj.bool_Modificado_Medisoft = true;
                obj.bool_modificado_replica = true;
                obj.cdgimnasio = cdgimnasio;
                obj.eps_modificado = 1;
                obj.eps_nombre = _newDescrp;
                obj.bits_replica = "111111111111111111111111111111";

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Strata follow the shared pattern. The description goes to estr_descripcion and
        /// estr_modificado is set to 1 on both insert and edit.
        /// </summary>
        private bool InsertUpdateEstratos(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                EstratosBll objNew = new EstratosBll(cdgimnasio);
                gim_estratos obj = new gim_estratos();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getEstrato(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el estrato a editar. No se puede continuar.");
                    }
                }

                obj.bool_modificado_replica = true;
                obj.cdgimnasio = cdgimnasio;
                obj.estr_descripcion = _newDescrp;
                obj.estr_modificado = 1;
                obj.bits_replica = "111111111111111111111111111111";

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// FormasPagoBll is created without a gym. On edit the loaded entity keeps its stored
        /// credit, voucher and payment-type values, because only the description and flags are
        /// assigned outside the insert-only block.
        /// </summary>
        private bool InsertUpdateFormasPago(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                FormasPagoBll objNew = new FormasPagoBll();
                gim_formas_pago obj = new gim_formas_pago();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getFormaPago(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró la forma de pago a editar. No se puede continuar.");
                    }
                }

                obj.bool_modificado_replica = true;
                obj.cdgimnasio = cdgimnasio;
                obj.pag_descrip = _newDescrp;
                // Credit generation, voucher request and payment type get these defaults on
                // insert only, because this page offers no field for them.
                obj.pag_modificado = 1;
                if (_paramIdEdit == String.Empty)
                {
                    obj.pag_generacredito = false;
                    obj.pag_solic_comprobante = false;
                    obj.pag_tipo = 0;
                }
                obj.bits_replica = "111111111111111111111111111111";

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// sex_modificado is a bool set to true, while most masters here use an integer 1 for their
        /// modified field.
        /// </summary>
        private bool InsertUpdateSexos(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                SexosBll objNew = new SexosBll();
                gim_sexos obj = new gim_sexos();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getSexo(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el género  a editar. No se puede continuar");
                    }
                }

                obj.bool_modificado_replica = true;
                obj.cdgimnasio = cdgimnasio;
                obj.sex_modificado = true;
                obj.sex_nombre = _newDescrp;
                obj.bits_replica = "111111111111111111111111111111";


                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Hobbies use HobbiesBll built with the gym and getHobbie by code and gym. hob_nombre
        /// takes the new text.
        /// </summary>
        private bool InsertUpdateHobbies(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                HobbiesBll objNew = new HobbiesBll(cdgimnasio);
                gim_hobbies obj = new gim_hobbies();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getHobbie(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el hobbie a editar. No se puede continuar.");
                    }
                }

                obj.bool_modificado_replica = true;
                obj.cdgimnasio = cdgimnasio;
                obj.hob_modificado = 1;
                obj.hob_nombre = _newDescrp;
                obj.bits_replica = "111111111111111111111111111111";


                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Prepaid medicine entities follow the shared pattern. The description goes to
        /// entmedprep_descripcion and entmedprep_modificado is set to 1.
        /// </summary>
        private bool InsertUpdateMedicinaPrepa(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                MedicinaPrepagadaBll objNew = new MedicinaPrepagadaBll(cdgimnasio);
                gim_entMedicinaPrepa obj = new gim_entMedicinaPrepa();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getMedicinaPrepa(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró la entidad de medicina prepagada a editar. No se puede continuar");
                    }
                }

                obj.bool_modificado_replica = true;
                obj.cdgimnasio = cdgimnasio;
                obj.entmedprep_descripcion = _newDescrp;
                obj.entmedprep_modificado = 1;
                obj.bits_replica = "111111111111111111111111111111";

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Transport means follow the shared pattern, with the lookup named getMedioTransaporte on
        /// MedioTransporteBll.
        /// </summary>
        private bool InsertUpdateMedioTransporte(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                MedioTransporteBll objNew = new MedioTransporteBll(cdgimnasio);
                gim_mediostransporte obj = new gim_mediostransporte();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getMedioTransaporte(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el medio de transporte a editar. No se puede continuar.");
                    }
                }

                obj.bool_modificado_replica = true;
                obj.cdgimnasio = cdgimnasio;
                obj.medtrans_descripcion = _newDescrp;
                obj.medtrans_modificado = 1;
                obj.bits_replica = "111111111111111111111111111111";

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Sets the replication and modified flags but, unlike most helpers, does not write
        /// bits_replica. A new row keeps the entity default and an edit keeps the stored value.
        /// </summary>
        private bool InsertUpdateMotivosCancel(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                MotivosCancelacionBll objNew = new MotivosCancelacionBll();
                gim_motivoscancel obj = new gim_motivoscancel();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getMotivoCancel(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el motivo de cancelación a editar. No se puede continuar.");
                    }
                }

                obj.bool_modificado_replica = true;
                obj.cdgimnasio = cdgimnasio;
                obj.motcancel_descripcion = _newDescrp;
                obj.motcancel_modificado = 1;

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Professions follow the shared pattern. The text goes to pro_descripc, which the listing
        /// shows as the key.
        /// </summary>
        private bool InsertUpdateProfesiones(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                ProfesionesBll objNew = new ProfesionesBll();
                gim_profesiones obj = new gim_profesiones();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getProfesion(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró la profesión a editar. No se puede continuar.");
                    }
                }

                obj.bool_modificado_replica = true;
                obj.cdgimnasio = cdgimnasio;
                obj.pro_descripc = _newDescrp;
                obj.pro_modificado = 1;
                obj.bits_replica = "111111111111111111111111111111";

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Like InsertUpdateEPS, this sets the second modified flag as well as the replication flag
        /// before saving.
        /// </summary>
        private bool InsertUpdateTipoIdentifi(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                TipoIdentificacionBll objNew = new TipoIdentificacionBll();
                gim_tipo_identificacion obj = new gim_tipo_identificacion();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.GetTipoId(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el tipo de identificación a editar. No se puede continuar");
                    }
                }

                obj.bool_Modificado_Medisoft = true;
                obj.bool_modificado_replica = true;
                obj.cdgimnasio = cdgimnasio;
                obj.tipoiden_descripc = _newDescrp;
                obj.tipoiden_modificado = 1;
                obj.bits_replica = "111111111111111111111111111111";

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// The group description goes to gim_descripcion_grupo, and gim_modificado is the integer
        /// modified marker for groups.
        /// </summary>
        private bool InsertUpdateGrupos(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                GruposBll objNew = new GruposBll();
                gim_grupos obj = new gim_grupos();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.GetGrupo(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el grupo a editar. No se puede continuar");
                    }
                }

                obj.bool_modificado_replica = true;
                obj.gim_modificado = 1;
                obj.cdgimnasio = cdgimnasio;
                obj.gim_descripcion_grupo = _newDescrp;
                // The group discount starts at 0 on insert; edits keep the stored value.
                if (_paramIdEdit == String.Empty)
                {
                    obj.gim_descuento_grupo = 0;
                }
                obj.bits_replica = "111111111111111111111111111111";

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Both insert and edit set pro_servicio to 0 and pro_modificado to false. Renaming a
        /// program therefore also writes those two values on the entity passed to Update. No
        /// replication flag is set, only bits_replica.
        /// </summary>
        private bool InsertUpdateProgramas(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                ProgramasBll objNew = new ProgramasBll();
                gim_programa_comf obj = new gim_programa_comf();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.GetPrograma(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el programa a editar. No se puede continuar");
                    }
                }

                obj.pro_descripcion = _newDescrp;
                obj.pro_servicio = 0;
                obj.pro_modificado = false;
                obj.cdgimnasio = cdgimnasio;
                obj.bits_replica = "111111111111111111111111111111";

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Only description and gym are assigned. No modified or replication field is touched, so
        /// an edit leaves them as loaded and an insert leaves them at the entity defaults.
        /// </summary>
        private bool InsertUpdateTiposGasto(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                TiposDeGastoBll objNew = new TiposDeGastoBll();
                gim_tipo_gasto obj = new gim_tipo_gasto();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.GetTipoGasto(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el tipo de gasto a editar. No se puede continuar");
                    }
                }

                obj.tg_descripcion = _newDescrp;
                obj.cdgimnasio = cdgimnasio;

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Works on gim_proveedores through ProveedoresBll, assigning only description and gym.
        /// administrarProveedores saves suppliers as tbl_Maestro_Proveedor through a different
        /// business class.
        /// </summary>
        private bool InsertUpdateProveedores(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                ProveedoresBll objNew = new ProveedoresBll();
                gim_proveedores obj = new gim_proveedores();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.GetProveedor(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el proveedor a editar. No se puede continuar");
                    }
                }

                obj.pro_descripcion = _newDescrp;
                obj.cdgimnasio = cdgimnasio;

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Positions follow the shared pattern. The text goes to car_descripcio and car_modificado
        /// is set to 1.
        /// </summary>
        private bool InsertUpdateCargos(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                CargosBll objNew = new CargosBll();
                gim_cargos obj = new gim_cargos();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.GetCargo(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el cargo a editar. No se puede continuar");
                    }
                }

                obj.car_descripcio = _newDescrp;
                obj.cdgimnasio = cdgimnasio;
                obj.bool_modificado_replica = true;
                obj.car_modificado = 1;
                obj.bits_replica = "111111111111111111111111111111";

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Saves gim_motivos through the shared pattern. GuardarMestrosxTipo("Motivos") also writes
        /// this master, but through MotivosBLL.InsertUpdate with a DropDownInfoEntityString3 and
        /// not this entity.
        /// </summary>
        private bool InsertUpdateMotivos(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                MotivosBLL objNew = new MotivosBLL();
                gim_motivos obj = new gim_motivos();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getMotivos(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el Motivo a editar. No se puede continuar");
                    }
                }

                obj.mot_Descripcion = _newDescrp;
                obj.cdgimnasio = cdgimnasio;
                obj.bool_modificado_replica = true;
                obj.bits_replica = "111111111111111111111111111111";
                obj.mot_modificado = 1;

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// State-aware variant of the shared pattern. It uses the generic field names Descripcion
        /// and modificado and copies the client's flag into bit_state. The five helpers after it
        /// repeat this shape with their own entity, business class and lookup.
        /// </summary>
        private bool InsertUpdateNutritionRecomendations(int cdgimnasio, string _paramIdEdit, string _newDescrp, bool state)
        {
            try
            {
                NutritionRecomendationsBLL objNew = new NutritionRecomendationsBLL();
                gim_nutritionRecomendations obj = new gim_nutritionRecomendations();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getNutritionRecomendations(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró la recomendación de nutrición a editar. No se puede continuar");
                    }
                }

                obj.Descripcion = _newDescrp;
                obj.cdgimnasio = cdgimnasio;
                obj.bool_modificado_replica = true;
                obj.bits_replica = "111111111111111111111111111111";
                obj.modificado = 1;
                obj.bit_state = state;

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Food types: same steps as InsertUpdateNutritionRecomendations, with getFoodTypes for the
        /// lookup.
        /// </summary>
        private bool InsertUpdateFoodTypes(int cdgimnasio, string _paramIdEdit, string _newDescrp, bool state)
        {
            try
            {
                FoodTypesBLL objNew = new FoodTypesBLL();
                gim_foodTypes obj = new gim_foodTypes();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getFoodTypes(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el tipo de alimento a editar. No se puede continuar");
                    }
                }

                obj.Descripcion = _newDescrp;
                obj.cdgimnasio = cdgimnasio;
                obj.bool_modificado_replica = true;
                obj.bits_replica = "111111111111111111111111111111";
                obj.modificado = 1;
                obj.bit_state = state;

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Portion types: same steps, with getPortionTypes for the lookup and a matching not-found
        /// message.
        /// </summary>
        private bool InsertUpdatePortionTypes(int cdgimnasio, string _paramIdEdit, string _newDescrp, bool state)
        {
            try
            {
                PortionTypesBLL objNew = new PortionTypesBLL();
                gim_portionTypes obj = new gim_portionTypes();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getPortionTypes(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el tipo de porción a editar. No se puede continuar");
                    }
                }

                obj.Descripcion = _newDescrp;
                obj.cdgimnasio = cdgimnasio;
                obj.bool_modificado_replica = true;
                obj.bits_replica = "111111111111111111111111111111";
                obj.modificado = 1;
                obj.bit_state = state;

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Nutrition patient types: same steps, looked up through getNutritionPatientTypes.
        /// </summary>
        private bool InsertUpdateNutritionPatientTypes(int cdgimnasio, string _paramIdEdit, string _newDescrp, bool state)
        {
            try
            {
                NutritionPatientTypesBLL objNew = new NutritionPatientTypesBLL();
                gim_nutritionPatientTypes obj = new gim_nutritionPatientTypes();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getNutritionPatientTypes(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el tipo de paciente de nutrición a editar. No se puede continuar");
                    }
                }

                obj.Descripcion = _newDescrp;
                obj.cdgimnasio = cdgimnasio;
                obj.bool_modificado_replica = true;
                obj.bits_replica = "111111111111111111111111111111";
                obj.modificado = 1;
                obj.bit_state = state;

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Food measurement units: same steps, looked up through getFoodMeasurements.
        /// </summary>
        private bool InsertUpdateFoodMeasurements(int cdgimnasio, string _paramIdEdit, string _newDescrp, bool state)
        {
            try
            {
                FoodMeasurementsBLL objNew = new FoodMeasurementsBLL();
                gim_foodMeasurements obj = new gim_foodMeasurements();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getFoodMeasurements(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró la unidad de medida de porción a editar. No se puede continuar");
                    }
                }

                obj.Descripcion = _newDescrp;
                obj.cdgimnasio = cdgimnasio;
                obj.bool_modificado_replica = true;
                obj.bits_replica = "111111111111111111111111111111";
                obj.modificado = 1;
                obj.bit_state = state;

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Feeding sessions: same steps, looked up through getFeedingSessions.
        /// </summary>
        private bool InsertUpdateFeedingSessions(int cdgimnasio, string _paramIdEdit, string _newDescrp, bool state)
        {
            try
            {
                FeedingSessionsBLL objNew = new FeedingSessionsBLL();
                gim_feedingSessions obj = new gim_feedingSessions();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getFeedingSessions(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró la sesión de alimentación a editar. No se puede continuar");
                    }
                }

                obj.Descripcion = _newDescrp;
                obj.cdgimnasio = cdgimnasio;
                obj.bool_modificado_replica = true;
                obj.bits_replica = "111111111111111111111111111111";
                obj.modificado = 1;
                obj.bit_state = state;

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// The text goes into niving_rango, the field the listing shows as the key, so an income
        /// range is stored as free text and not as numeric bounds. The lookup is GetByGym with code
        /// and gym.
        /// </summary>
        private bool InsertUpdateNivelesIngreso(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                NivelIngresosBll objNew = new NivelIngresosBll();
                gim_nivel_ingresos obj = new gim_nivel_ingresos();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.GetByGym(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el nivel a editar. No se puede continuar");
                    }
                }

                obj.niving_rango = _newDescrp;
                obj.bool_modificado_replica = true;
                obj.cdgimnasio = cdgimnasio;
                obj.niving_modificado = 1;
                obj.bits_replica = "111111111111111111111111111111";

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Plan classifications use intModificado and strClasificacionPlan instead of
        /// table-prefixed names.
        /// </summary>
        private bool InsertUpdateClasificacionPlanes(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                ClasificacionBll objNew = new ClasificacionBll();
                gim_clasificacion_plan obj = new gim_clasificacion_plan();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getClasificacion(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró la clasificación a editar. No se puede continuar");
                    }
                }

                obj.bool_modificado_replica = true;
                obj.cdgimnasio = cdgimnasio;
                obj.intModificado = 1;
                obj.strClasificacionPlan = _newDescrp;
                obj.bits_replica = "111111111111111111111111111111";

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// _newDescrp carries a date, not text. Convert.ToDateTime parses it with the server's
        /// current culture, and text it cannot read throws FormatException, which ends as false.
        /// bits_replica is not written here.
        /// </summary>
        private bool InsertUpdateFestivos(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                FestivosBLL objNew = new FestivosBLL();
                gim_festivos obj = new gim_festivos();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getFestivo(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el festivo a editar. No se puede continuar");
                    }
                }

                obj.bool_modificado_replica = true;
                obj.cdgimnasio = cdgimnasio;
                obj.dia_modificado = 1;
                obj.dia_festivo = Convert.ToDateTime(_newDescrp);
                obj.bool_modificado_replica = true;

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Services use their own srv_-prefixed flags: replication and modified are both bools set
        /// to true.
        /// </summary>
        private bool InsertUpdateServicios(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                ServiciosBLL objNew = new ServiciosBLL();
                gim_servicio_comf obj = new gim_servicio_comf();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getServicio(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el servicio a editar. No se puede continuar");
                    }
                }

                obj.srv_modificado_replica = true;
                obj.cdgimnasio = cdgimnasio;
                obj.srv_modificado = true;
                obj.srv_descripcion = _newDescrp;
                obj.bits_replica = "111111111111111111111111111111";

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the business layer's own Insert or Update result instead of a fixed true, and
        /// rethrows exceptions. A missing row therefore reaches the client as the "No se encontró
        /// el servicio a editar" message, not as false. An edit only checks that the row exists and
        /// then sends a fresh object with id, text, gym and modifying user. An insert records the
        /// creating user.
        /// </summary>
        private bool InsertOrUpdateAccountTypes(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                AccountTypesBll objNew = new AccountTypesBll();
                eAccountType obj = new eAccountType();
                DataTable dataServ = new DataTable();
                ObjSession oSession = new ObjSession();
                Maestros oPage = new Maestros();
                // The session is read through yet another new Maestros instance, the same way the
                // static callers read it.
                oSession = (ObjSession)oPage.Session["Empleado"];
               if (_paramIdEdit != String.Empty)
                {
                    dataServ = objNew.GetSpecificAccountType(cdgimnasio, Convert.ToInt32(_paramIdEdit));
                    if (dataServ == null || dataServ.Rows.Count <= 0)
                    {
                        throw new Exception("No se encontró el servicio a editar. No se puede continuar");
                    }
                }
                
                obj.description = _newDescrp;
                obj.gymId = cdgimnasio;
               
                if (_paramIdEdit != String.Empty)
                {
                    obj.modifiedUser = oSession.IdentificacionUsuario;
                    obj.id = Convert.ToInt32(_paramIdEdit);
                    return objNew.Update(obj);
                }
                else
                {
                    obj.creationUser = oSession.IdentificacionUsuario;
                    return objNew.Insert(obj);
                }     
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// _idGrupo is the parent expense type code written to subtg_tg_codigo. _tipoGasto is
        /// stored as sent and _exgProv sets the supplier flag. No replication fields are written.
        /// An empty or non-numeric _idGrupo or id throws FormatException, which ends as false.
        /// </summary>
        private bool InsertUpdateSubGTiposGasto(int cdgimnasio, string _paramIdEdit, string _newDescrp, string _idGrupo,
            string _tipoGasto, bool _exgProv)
        {
            try
            {
                SubGTiposDeGastoBll objNew = new SubGTiposDeGastoBll();
                gim_sub_tipo_gasto obj = new gim_sub_tipo_gasto();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.GetSubGTipoGasto(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró la ciudad a editar. No se puede continuar");
                    }
                }
                obj.cdgimnasio = cdgimnasio;
                obj.subtg_tg_codigo = Convert.ToInt32(_idGrupo);
                obj.subtg_descripcion = _newDescrp;
                obj.subtg_tipo_gasto = _tipoGasto;
                obj.subtg_exg_proveedor = _exgProv;
               

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// codigo_string takes _codeString exactly as sent, and pai_modificado is a bool.
        /// InsertOrUpdateMasterSwitch calls this for "Paises", and InsertOrUpdateMasterPaises
        /// passes its _equivalencia argument in the same slot.
        /// </summary>
        private bool InsertUpdatePaises(int cdgimnasio, string _paramIdEdit, string _newDescrp,string _codeString)
        {
            try
            {
                PaisesBll objNew = new PaisesBll();
                tblPaises obj = new tblPaises();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getPaises(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el país a editar. No se puede continuar");
                    }
                }
                obj.cdgimnasio = cdgimnasio;
                obj.bool_modificado_replica = true;
                obj.bits_replica = "111111111111111111111111111111";
                obj.pai_modificado = true;
                obj.pai_nombre = _newDescrp;
                obj.codigo_string = _codeString;

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Minimum and maximum ages are stored exactly as sent, and the description is free text.
        /// The modified and replication flags use the re_ prefix.
        /// </summary>
        private bool InsertUpdateRangosEdades(int cdgimnasio, string _paramIdEdit, string _newDescrp, int _edadMin, int _edadMax)
        {
            try
            {
                RangosEdadesBLL objNew = new RangosEdadesBLL();
                gim_rango_edad_comf obj = new gim_rango_edad_comf();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.getRangos(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró el país a editar. No se puede continuar");
                    }
                }
                obj.cdgimnasio = cdgimnasio;
                obj.re_modificado_replica = true;
                obj.bits_replica = "111111111111111111111111111111";
                obj.re_modificado = true;
                obj.re_edad_minima = _edadMin;
                obj.re_edad_maxima = _edadMax;
                obj.re_descripcion = _newDescrp;

                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// A new entry is one with intId 0. Lookup by id is not scoped by gym, so a record of
        /// another gym is rejected.
        /// </summary>
        private bool InsertUpdateEquivalencias(eEquivalencias objEquivalencias, int cdgimnasio)
        {
            try
            {
                EquivalenciasBLL objNew = new EquivalenciasBLL();
                gim_Equivalencias obj = new gim_Equivalencias();
                if (objEquivalencias.intId != 0)
                {
                    obj = objNew.getEquivalencias(objEquivalencias.intId);
                    if (obj == null || obj.cdgimnasio != cdgimnasio)
                    {
                        throw new Exception("No se encontró equivalencia a editar. No se puede continuar");
                    }
                }
                // Every mapping field comes from the client object. This method decides only the
                // gym, the modified flag and bits_replica.
                obj.equi_strNombreTabla = objEquivalencias.equi_strNombreTabla;
                obj.equi_intIdTabla = objEquivalencias.equi_intIdTabla;
                obj.equi_intTipoEquivalencia = objEquivalencias.equi_intTipoEquivalencia;
                obj.equi_strEquivalencia = objEquivalencias.equi_strEquivalencia;
                obj.equi_intCodDptoPais = objEquivalencias.equi_intCodDptoPais;
                // intId 0 gives false for a new mapping, and any other id, such as 17, gives true
                // for an edit.
                obj.equi_modificado = (objEquivalencias.intId == 0) ? false : true;
                obj.cdgimnasio = cdgimnasio;
                obj.bits_replica = "111111111111111111111111111111";

                if (objEquivalencias.intId != 0)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Only the classification name and gym are assigned. No modified or replication fields
        /// exist on this path.
        /// </summary>
        private bool InsertUpdateClassificationCA(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                ClassificationCABll objNew = new ClassificationCABll(cdgimnasio);
                ClassificationAditionalPayment obj = new ClassificationAditionalPayment();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.GetClassification(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró la clasificación a editar. No se puede continuar");
                    }
                }

                obj.NomClassification = _newDescrp;
                obj.cdgimnasio = cdgimnasio;
              
                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Static and keyed by an int: 0 inserts and any other value loads that reason for the gym.
        /// _idEstado is stored as intEstado, the same state code that
        /// lista_MotivosSeguimientoCRMXEstado filters by. Exceptions become false, as in the other
        /// helpers.
        /// </summary>
        private static bool InsertUpdateMotivosSeguimientoCRM(int cdgimnasio, int _paramIdEdit, string _newDescrp, int _idEstado)
        {
            try
            {
                MotivosSeguimientoCRMBLL objNew = new MotivosSeguimientoCRMBLL(cdgimnasio);
                gim_ModCom_Motivos_Seguimiento_CRM obj = new gim_ModCom_Motivos_Seguimiento_CRM();
                if (_paramIdEdit != 0)
                {
                    obj = objNew.Get_MotivosSeguimientoCRM(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró la clasificación a editar. No se puede continuar");
                    }
                }

                obj.descripcion = _newDescrp;
                obj.intEstado = _idEstado;
                obj.cdgimnasio = cdgimnasio;

                if (_paramIdEdit != 0)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Only description and gym are assigned before the insert or update. A failed lookup or
        /// save returns false.
        /// </summary>
        private bool InsertUpdateCategoriaCampaniaCRM(int cdgimnasio, string _paramIdEdit, string _newDescrp)
        {
            try
            {
                CategoriaCampaniasCRMBLL objNew = new CategoriaCampaniasCRMBLL(cdgimnasio);
                gim_ModCom_Categoria_Campanias_CRM obj = new gim_ModCom_Categoria_Campanias_CRM();
                if (_paramIdEdit != String.Empty)
                {
                    obj = objNew.Get_CategoriaCampaniasCRM(Convert.ToInt32(_paramIdEdit), cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("No se encontró la clasificación a editar. No se puede continuar");
                    }
                }

                obj.descripcion = _newDescrp;
                obj.cdgimnasio = cdgimnasio;
                if (_paramIdEdit != String.Empty)
                {
                    objNew.Update(obj);
                }
                else
                {
                    objNew.Insert(obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// "new" and "save" both insert and return the result of Insert; "edit" returns the
        /// result of Update. Any other eventName throws. The gym and
        /// user always come from the session, not from the client.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool SaveBenefit(int benefitId, string description, bool applyBranch, bool applyPlan,
            bool active, string eventName)
        {
            try
            {
                ObjSession oSession = new ObjSession();
                BeneficiosBll oBenefits = new BeneficiosBll();
                Beneficios obj = new Beneficios();

                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("Debe Iniciar Sesión.");
                }

                // Trimming means a description of only spaces is rejected the same way as an empty
                // one.
                if (string.IsNullOrEmpty(description.ToString().Trim()))
                {
                    throw new Exception("Debe digitar la descripción del beneficio.");
                }

                // Insert stamps the creating user and the server's local time. benefitId is not
                // used on this branch, so "save" always creates a new benefit.
                if (eventName == "new" || eventName == "save")
                {
                    obj.Descripcion = description;
                    obj.aplicaPlan = applyPlan;
                    obj.aplicaSede = applyBranch;
                    obj.cdgimnasio = oSession.cdgimnasio;
                    obj.estado = active;
                    obj.ben_strCreatedUser = oSession.IdentificacionUsuario;
                    obj.ben_dtmCreatedDate = DateTime.Now;

                    if (oBenefits.Insert(obj))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (eventName == "edit")
                {
                    // Edit sends a fresh object carrying benefitId, so the creation user and date
                    // on the object passed to Update stay at their defaults.
                    obj.Id = benefitId;
                    obj.Descripcion = description;
                    obj.aplicaPlan = applyPlan;
                    obj.aplicaSede = applyBranch;
                    obj.cdgimnasio = oSession.cdgimnasio;
                    obj.estado = active;
                    obj.ben_dtmModifiedDate = DateTime.Now;
                    obj.ben_strModifiedUser = oSession.IdentificacionUsuario;
                    if (oBenefits.Update(obj))
                        return true;
                    else return false;
                }
                else
                    throw new Exception("La acción que desea realizar no está permitida.");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Looks up one benefit under the session's gym and returns whatever
        /// GetSpecificBenefitToMaster gives. With no session it throws before any lookup.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static eBenefitsSpecial GetSpecificBenefit(int benefitId)
        {
            try
            {
                ObjSession oSession = new ObjSession();
                eBenefitsSpecial result = new eBenefitsSpecial();
                BeneficiosBll oBenefits = new BeneficiosBll();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (oSession == null)
                {
                    throw new Exception("Debe Iniciar Sesión.");
                }

                result = oBenefits.GetSpecificBenefitToMaster(oSession.cdgimnasio, benefitId);
                return result;
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Saves one row of tblRangoEdades or tblResultadoEvaluacion: intId 0 calls guardar and any
        /// other id calls actualizar. The list returned by that call goes back to the client. Any
        /// other strMaestro saves nothing and returns an empty list. bitEstado is an int and is
        /// passed through unchanged.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eGenericaMaestros> AdministracionRegistrosEvaluacionAptitudFisica(int intId, string strDescripcion, int bitEstado, string strMaestro)
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("Debe Iniciar Sesión.");
                }
                int cdgimnasio = oSession.cdgimnasio;

                List<eGenericaMaestros> lstdatos = new List<eGenericaMaestros>();

                if (strMaestro == "tblRangoEdades")
                {
                    tblRangoEdadesBLL ot = new tblRangoEdadesBLL();
                    
                    if (intId == 0)
                    {
                        lstdatos = ot.guardar(strDescripcion, bitEstado, cdgimnasio);
                    }
                    else
                    {
                        lstdatos = ot.actualizar(intId, strDescripcion, bitEstado, cdgimnasio);
                    }
                }
                else if (strMaestro == "tblResultadoEvaluacion")
                {
                    tblResultadoEvaluacionBLL ot = new tblResultadoEvaluacionBLL();

                    if (intId == 0)
                    {
                        lstdatos = ot.guardar(strDescripcion, bitEstado, cdgimnasio);
                    }
                    else
                    {
                        lstdatos = ot.actualizar(intId, strDescripcion, bitEstado, cdgimnasio);
                    }
                }
                return lstdatos;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Read-only. Returns the gym's units of measure, or the "Debe Iniciar Sesión." exception
        /// when no employee is logged in.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<tbl_Maestro_Unidad_Medida> obtenerDatosUnidadMedida()
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("Debe Iniciar Sesión.");
                }
                int cdgimnasio = oSession.cdgimnasio;

                tblUnidadMedidaBLL obj = new tblUnidadMedidaBLL();
                return obj.obtenerTodos(cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Batch save. Each item is stamped with the session's gym, replacing any value the client
        /// sent. It is inserted when intPkIdUnidadMedida is 0 and updated otherwise. The first
        /// failing item stops the loop and its exception reaches the client, and this method does
        /// nothing to undo items saved before it. On success the list is read again, so the client
        /// gets the stored state, including new rows.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<tbl_Maestro_Unidad_Medida> administrarDatosUnidadMedida(List<tbl_Maestro_Unidad_Medida> dataReq)
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("Debe Iniciar Sesión.");
                }
                int cdgimnasio = oSession.cdgimnasio;

                tblUnidadMedidaBLL obj = new tblUnidadMedidaBLL();
                foreach (tbl_Maestro_Unidad_Medida item in dataReq)
                {
                    item.cdgimnasio = cdgimnasio;
                    if (item.intPkIdUnidadMedida == 0)
                    {
                        obj.guardar(cdgimnasio, item);
                    }
                    else
                    {
                        obj.actualizar(cdgimnasio, item);
                    }
                }

                return obj.obtenerTodos(cdgimnasio); //se retorna el listado actualizado
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Read-only list of currency denominations for the session's gym.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<tbl_Maestro_Denominacion_Moneda> obtenerDatosDenominacionMoneda()
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("Debe Iniciar Sesión.");
                }
                int cdgimnasio = oSession.cdgimnasio;

                tblDenominacionMonedaBLL obj = new tblDenominacionMonedaBLL();
                return obj.obtenerTodos(cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same batch rule as administrarDatosUnidadMedida, keyed on intPkIdDenominacionMoneda,
        /// with each item stamped with the session's gym.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<tbl_Maestro_Denominacion_Moneda> administrarDenominacionMoneda(List<tbl_Maestro_Denominacion_Moneda> dataReq)
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("Debe Iniciar Sesión.");
                }
                int cdgimnasio = oSession.cdgimnasio;

                tblDenominacionMonedaBLL obj = new tblDenominacionMonedaBLL();
                foreach (tbl_Maestro_Denominacion_Moneda item in dataReq)
                {
                    item.cdgimnasio = cdgimnasio;
                    if (item.intPkIdDenominacionMoneda == 0)
                    {
                        obj.guardar(cdgimnasio, item);
                    }
                    else
                    {
                        obj.actualizar(cdgimnasio, item);
                    }
                }

                return obj.obtenerTodos(cdgimnasio); //se retorna el listado actualizado
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Read-only list of currencies for the session's gym.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<gim_divisas> obtenerDatosMoneda()
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("Debe Iniciar Sesión.");
                }
                int cdgimnasio = oSession.cdgimnasio;

                tblDivisasBLL obj = new tblDivisasBLL();
                return obj.obtenerTodos(cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }   

        /// <summary>
        /// Creates a new Maestros to reach the private helper and reads the session through its
        /// Session property. With no employee session, oSession is null and the cdgimnasio read
        /// throws, so the client gets an exception instead of a message. _paramId is passed as
        /// String.Empty, so cases that need a parent code must use fillMasterCombo.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<EKeyValue> fillMasterTables(String _id)
        {
            Maestros page = new Maestros();
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)page.Session["Empleado"];
            return page.LLenarTablaMaestros(_id, String.Empty, oSession.cdgimnasio);
        }

        /// <summary>
        /// Shares its name with the private helper. The call below binds to the private
        /// two-argument overload because of the gym argument.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eMasterWithStatus> fillMasterTablesWithStatus(String _id)
        {
            Maestros page = new Maestros();
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)page.Session["Empleado"];
            return page.fillMasterTablesWithStatus(_id, oSession.cdgimnasio);
        }

        /// <summary>
        /// Same listing as fillMasterTables, but forwards _paramId. Ciudades and
        /// MotivosSeguimientoCRM need it as the parent department or state code.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<EKeyValue> fillMasterCombo(String _id, String _paramId)
        {
            Maestros page = new Maestros();
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)page.Session["Empleado"];
            return page.LLenarTablaMaestros(_id, _paramId, oSession.cdgimnasio);
        }

        /// <summary>
        /// Returns the reduced country copies from LlenarTablaMasterPaises: code, name and
        /// equivalence.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<tblPaises> fillMasterComboPaises(String _id)
        {
            Maestros page = new Maestros();
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)page.Session["Empleado"];
            return page.LlenarTablaMasterPaises(oSession.cdgimnasio);
        }

        /// <summary>
        /// Returns the gym's age ranges with code, description and age bounds copied.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<gim_rango_edad_comf> fillMasterComboRangosEdad(String _id)
        {
            Maestros page = new Maestros();
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)page.Session["Empleado"];
            return page.LlenarTablaMasterRangosEdad(oSession.cdgimnasio);
        }

        /// <summary>
        /// _paramId is the parent expense type code. See LlenarTablaMasterSubGTipoGasto for which
        /// fields reach the client.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<gim_sub_tipo_gasto> fillMasterComboSubGTipoGasto(String _id, String _paramId)
        {
            Maestros page = new Maestros();
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)page.Session["Empleado"];
            return page.LlenarTablaMasterSubGTipoGasto(_paramId, oSession.cdgimnasio);
        }

        /// <summary>
        /// The gym comes from the session, and the table name, equivalence type and department or
        /// country code come from the client.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eEquivalencias> fillMasterTableEquivalencias(String nombreTabla, int codTipoEquivalencia,int codDptoPais)
        {
            Maestros page = new Maestros();
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)page.Session["Empleado"];
            return page.LLenarTablaEquivalencias(nombreTabla, oSession.cdgimnasio, codTipoEquivalencia,codDptoPais);
        }

        /// <summary>
        /// Returns false both for an unknown _id and for any failure the helper catches, so the
        /// client cannot tell them apart. Only accountTypes errors arrive as exceptions.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool InsertOrUpdateMaster(String _id, string _paramIdEdit, string _newDescrp, string _idCombo,
            String _postalCode, String _codeString)
        {
            Maestros page = new Maestros();
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)page.Session["Empleado"];
            return page.InsertOrUpdateMasterSwitch(oSession.cdgimnasio, _id, _paramIdEdit, _newDescrp, _idCombo,
                _postalCode,_codeString);
        }

        /// <summary>
        /// Forwards to the status-aware router. state ends up in bit_state of the saved row.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool InsertOrUpdateMasterWithStatus(string _id, string _paramIdEdit, string _newDescrp, bool state)
        {
            Maestros page = new Maestros();
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)page.Session["Empleado"];
            return page.InsertOrUpdateMasterSwitchWithStatus(oSession.cdgimnasio, _id, _paramIdEdit, _newDescrp, state);
        }
        /// <summary>
        /// Only the sub-type arguments are forwarded. The gym comes from the session and _idCombo
        /// is the parent expense type code.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool InsertOrUpdateMasterSubGTipoGasto(String _id, string _paramIdEdit, 
            string _newDescrp, string _idCombo, string _tipoGasto, bool _exgProv)
        {
            Maestros page = new Maestros();
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)page.Session["Empleado"];
            return page.InsertUpdateSubGTiposGasto(oSession.cdgimnasio, _paramIdEdit, _newDescrp, _idCombo,
                _tipoGasto, _exgProv);
        }
        /// <summary>
        /// Country save used outside the generic router. It shares InsertUpdatePaises with the
        /// "Paises" case.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool InsertOrUpdateMasterPaises(String _id, string _paramIdEdit, string _newDescrp, string _equivalencia)
        {
            Maestros page = new Maestros();
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)page.Session["Empleado"];
            // The sent equivalence value is passed on as the country's string code.
            return page.InsertUpdatePaises(oSession.cdgimnasio, _paramIdEdit, _newDescrp, _equivalencia);
        }

        /// <summary>
        /// Age bounds arrive as ints from the client and are stored as sent by
        /// InsertUpdateRangosEdades.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool InsertOrUpdateMasterRangosEdad(String _id, string _paramIdEdit, string _newDescrp, int _edadMin, int _edadMax)
        {
            Maestros page = new Maestros();
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)page.Session["Empleado"];
            return page.InsertUpdateRangosEdades(oSession.cdgimnasio, _paramIdEdit, _newDescrp, _edadMin, _edadMax);
        }

        /// <summary>
        /// The client's mapping object is saved under the session's gym. InsertUpdateEquivalencias
        /// rejects an edit whose loaded row belongs to another gym.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool InsertOrUpdateMasterEquivalencias(eEquivalencias objEquivalencias)
        {
            Maestros page = new Maestros();
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)page.Session["Empleado"];
            return page.InsertUpdateEquivalencias(objEquivalencias, oSession.cdgimnasio);
        }

        /// <summary>
        /// Returns true exactly when the session holds something under "Empleado". A value there
        /// that is not an ObjSession makes the cast throw instead of returning false.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool ValidateSession()
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            
            if(oSession == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the full country rows from the business layer, not the three-field copies made
        /// by LlenarTablaMasterPaises.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<tblPaises> ConsultarPaises()
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            PaisesBll bl = new PaisesBll();
            List<tblPaises> lstRegistros = new List<tblPaises>();
            lstRegistros = bl.obtenerTodos(oSession.cdgimnasio);
            return lstRegistros;
        }

        /// <summary>
        /// Departments of one country for the session's gym, filtered by the idPaisDepto code sent
        /// by the client.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<gim_departamentos> ConsultaDepartamentosPais(int idPaisDepto)
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            DepartamentosBll bl = new DepartamentosBll();
            List<gim_departamentos> lstRegistros = new List<gim_departamentos>();
            lstRegistros = bl.getDepartamentoPaisList(idPaisDepto, oSession.cdgimnasio);
            return lstRegistros;
        }

        /// <summary>
        /// iddept above 0 means edit, and 0 or a negative value means insert. The entity is built
        /// fresh, not loaded, so on edit the object passed to Update carries only the fields set
        /// here, and dep_equivalencia becomes an empty string on every save. The method returns
        /// true whenever the business call does not throw.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool GuardarDepartamento(int idpais, int iddept, string dept,string stringCodeDp)
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            bool existe = false;
            if (iddept > 0)
            {
                existe = true;
            }

            DepartamentosBll bl = new DepartamentosBll();
            gim_departamentos objN = new gim_departamentos();
            objN.bits_replica = "111111111111111111111111111111";
            objN.bool_modificado_replica = true;
            objN.cdgimnasio = oSession.cdgimnasio;
            objN.dep_equivalencia = "";
            objN.dep_modificado = 1;
            objN.dep_nombre = dept;
            objN.dep_pais = idpais;
            objN.codigo_string = stringCodeDp;

            if (existe)
            {
                objN.dep_codigo = iddept;
                bl.Update(objN);
            }
            else
            {
                bl.Insert(objN);
            }
            return true;
        }

        /// <summary>
        /// Public wrapper that checks the session, with a "SessionFailed" message unlike the
        /// Spanish one used elsewhere. It then calls the private overload, chosen by its int
        /// argument.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eLocalIPOnlineSale> getLocalIP()
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (oSession == null)
            {
                throw new Exception("SessionFailed");
            }
            return getLocalIP(oSession.cdgimnasio);
        }

        /// <summary>
        /// Plain query by gym, with no session access, so it can be called with any gym code.
        /// </summary>
        private static List<eLocalIPOnlineSale> getLocalIP(int cdgimnasio)
        {
            LocalIPOnlineSaleBll objN = new LocalIPOnlineSaleBll();
            List<eLocalIPOnlineSale> lstRegistros = new List<eLocalIPOnlineSale>();
            lstRegistros = objN.getByGym(cdgimnasio);
            return lstRegistros;
        }

        /// <summary>
        /// Checks the session and passes the gym and user to the private overload, which does the
        /// insert.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool saveLocalIP(string ip, string name)
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (oSession == null)
            {
                throw new Exception("SessionFailed");
            }
            return saveLocalIP(ip, name, oSession.cdgimnasio, oSession.IdentificacionUsuario);
        }

        /// <summary>
        /// Records the creating user and the server's local time, and starts del at false. It
        /// returns true once insert returns without throwing. ip and name are stored as sent.
        /// </summary>
        private static bool saveLocalIP(string ip, string name, int cdgimnasio, string user)
        {
            eLocalIPOnlineSale objN = new eLocalIPOnlineSale();
            objN.localIP = ip;
            objN.name = name;
            objN.cdgimnasio = cdgimnasio;
            objN.creationDate = DateTime.Now;
            objN.userCreation = user;
            objN.del = false;
            LocalIPOnlineSaleBll objl = new LocalIPOnlineSaleBll();
            objl.insert(objN);
            return true;
        }
        /// <summary>
        /// Checks the session and forwards the row id with the gym and user to the private
        /// overload.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool editLocalIP(string ip, string name, int id)
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (oSession == null)
            {
                throw new Exception("SessionFailed");
            }
            return editLocalIP(ip, name, id, oSession.cdgimnasio, oSession.IdentificacionUsuario);
        }

        /// <summary>
        /// Sends a fresh object with the id, so the creation user and date on it stay at their
        /// defaults. del is set to false again on every edit.
        /// </summary>
        private static bool editLocalIP(string ip, string name, int id, int cdgimnasio, string user)
        {
            eLocalIPOnlineSale objN = new eLocalIPOnlineSale();
            objN.id = id;
            objN.localIP = ip;
            objN.name = name;
            objN.cdgimnasio = cdgimnasio;
            objN.modifyDate = DateTime.Now;
            objN.userModify = user;
            objN.del = false;
            LocalIPOnlineSaleBll objl = new LocalIPOnlineSaleBll();
            objl.update(objN);
            return true;
        }

        /// <summary>
        /// Checks the session and forwards only the row id and the user. The gym is not passed on.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool deleteLocalIP(int id)
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (oSession == null)
            {
                throw new Exception("SessionFailed");
            }
            return deleteLocalIP(id, oSession.IdentificacionUsuario);
        }

        /// <summary>
        /// Sends only the id with the modifying user and time. Unlike save and edit, no gym or del
        /// value is set on the object passed to delete.
        /// </summary>
        private static bool deleteLocalIP(int id, string user)
        {
            eLocalIPOnlineSale objN = new eLocalIPOnlineSale();
            objN.modifyDate = DateTime.Now;
            objN.userModify = user;
            objN.id = id;
            LocalIPOnlineSaleBll objl = new LocalIPOnlineSaleBll();
            objl.delete(objN);
            return true;
        }

        /// <summary>
        /// id 0 inserts a follow-up reason and any other id edits it. The helper turns failures
        /// into false instead of throwing.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool GuardarMovimientosdeSeguimientosCRM(int id,string descripcion,int idEstado)
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (oSession == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }
            return InsertUpdateMotivosSeguimientoCRM(oSession.cdgimnasio, id, descripcion, idEstado);
        }

        /// <summary>
        /// id here is a state code, not a reason id. It is the filter passed to
        /// lista_MotivosSeguimientoCRMXEstado, as in the MotivosSeguimientoCRM listing case.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<gim_ModCom_Motivos_Seguimiento_CRM> ConsultaMovimientosdeSeguimientosCRM(int id)
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (oSession == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }
            MotivosSeguimientoCRMBLL obtbl = new MotivosSeguimientoCRMBLL(oSession.cdgimnasio);
            List<gim_ModCom_Motivos_Seguimiento_CRM> lstRegistros = new List<gim_ModCom_Motivos_Seguimiento_CRM>();
            lstRegistros = obtbl.lista_MotivosSeguimientoCRMXEstado(oSession.cdgimnasio, id);
            return lstRegistros;
        }

        /// <summary>
        /// Returns the commercial states defined for the session's gym, straight from
        /// ModComEstadosBll.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<gim_ModCom_estados> ConsultarEstadosComerciales()
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (oSession == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }
            ModComEstadosBll obtbl = new ModComEstadosBll();
            List<gim_ModCom_estados> lstRegistros = new List<gim_ModCom_estados>();
            lstRegistros = obtbl.GetModComEstadosByGym(oSession.cdgimnasio);
            return lstRegistros;
        }

        /// <summary>
        /// Each case fetches DropDownInfoEntityString3 items and returns them sorted ascending by
        /// Description with the default string comparer, which is culture-sensitive. id defaults to
        /// 0 and only Localidades reads it, as the city code. An unknown tipo returns null, not an
        /// empty list.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString3> ConsultarMaestroxTipo(string tipo, int id = 0)
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (oSession == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }
            int cdgimnasio = oSession.cdgimnasio;    
            List<DropDownInfoEntityString3> lstMaestroDatos= new List<DropDownInfoEntityString3>();
            List<DropDownInfoEntityString3> lstMaestroDatosOrdered = new List<DropDownInfoEntityString3>();

            switch (tipo)
            {
                case "Localidades":
                    LocalidadesBll objL = new LocalidadesBll(cdgimnasio);
                    lstMaestroDatos = objL.GetDropDownListInfo3idCiudad(cdgimnasio, id);
                    lstMaestroDatosOrdered = lstMaestroDatos.OrderBy(o => o.Description).ToList();
                    return lstMaestroDatosOrdered;

                case "CondicionesdePago":
                    CondicionesdePagoBll objCond = new CondicionesdePagoBll(cdgimnasio);
                    lstMaestroDatos = objCond.GetDropDownListInfo3(cdgimnasio);
                    lstMaestroDatosOrdered = lstMaestroDatos.OrderBy(o => o.Description).ToList();
                    return lstMaestroDatosOrdered;

                case "Monedas":
                    MonedasBll objMon = new MonedasBll(cdgimnasio);
                    lstMaestroDatos = objMon.GetDropDownListInfo3(cdgimnasio);
                    lstMaestroDatosOrdered = lstMaestroDatos.OrderBy(o => o.Description).ToList();
                    return lstMaestroDatosOrdered;

                case "Impuestos":
                    ImpuestosBll objImp = new ImpuestosBll(cdgimnasio);
                    lstMaestroDatos = objImp.GetDropDownListInfo3(cdgimnasio);
                    lstMaestroDatosOrdered = lstMaestroDatos.OrderBy(o => o.Description).ToList();
                    return lstMaestroDatosOrdered;

                case "Bancos":
                    BankBll objBnk = new BankBll();
                    lstMaestroDatos = objBnk.GetDropDownListInfo3(cdgimnasio);
                    lstMaestroDatosOrdered = lstMaestroDatos.OrderBy(o => o.Description).ToList();
                    return lstMaestroDatosOrdered;

                // The gym reaches TaxSystemBLL only through its constructor, since
                // GetDropDownListInfo3 is called here with no arguments.
                case "RegimenTributarios":
                    TaxSystemBLL objReg = new TaxSystemBLL(cdgimnasio);
                    lstMaestroDatos = objReg.GetDropDownListInfo3();
                    lstMaestroDatosOrdered = lstMaestroDatos.OrderBy(o => o.Description).ToList();
                    return lstMaestroDatosOrdered;

                case "CuentasLibroMayor":
                    CuentasLibroMayorBll objCuent = new CuentasLibroMayorBll(cdgimnasio);
                    lstMaestroDatos = objCuent.GetDropDownListInfo3(cdgimnasio);
                    lstMaestroDatosOrdered = lstMaestroDatos.OrderBy(o => o.Description).ToList();
                    return lstMaestroDatosOrdered;

                case "UsodeComprobantes":
                    UsodeComprobantesBll objUso = new UsodeComprobantesBll(cdgimnasio);
                    lstMaestroDatos = objUso.GetDropDownListInfo3(cdgimnasio);
                    lstMaestroDatosOrdered = lstMaestroDatos.OrderBy(o => o.Description).ToList();
                    return lstMaestroDatosOrdered;

                case "Motivos":
                    MotivosBLL objMot = new MotivosBLL();
                    lstMaestroDatos = objMot.GetDropDownListInfo3(cdgimnasio);
                    lstMaestroDatosOrdered = lstMaestroDatos.OrderBy(o => o.Description).ToList();
                    return lstMaestroDatosOrdered;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Uses the same names as ConsultarMaestroxTipo, and each case returns its business class's
        /// InsertUpdate result. A null eDatos or an unknown tipo returns false without saving. Only
        /// Localidades receives id. The other calls get just eDatos and the gym.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool GuardarMestrosxTipo(string tipo,DropDownInfoEntityString3 eDatos, int id = 0)
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (oSession == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }
            int cdgimnasio = oSession.cdgimnasio;
            bool x = false;

            if (eDatos != null)
            {
                switch (tipo)
                {
                    case "Localidades":
                        LocalidadesBll obt = new LocalidadesBll(cdgimnasio);
                        return obt.InsertUpdate(eDatos, cdgimnasio, id);

                    case "CondicionesdePago":
                        CondicionesdePagoBll objCon = new CondicionesdePagoBll(cdgimnasio);
                        return objCon.InsertUpdate(eDatos, cdgimnasio);

                    case "Monedas":
                        MonedasBll objMon = new MonedasBll(cdgimnasio);
                        return objMon.InsertUpdate(eDatos, cdgimnasio);

                    case "Impuestos":
                        ImpuestosBll objImp = new ImpuestosBll(cdgimnasio);
                        return objImp.InsertUpdate(eDatos, cdgimnasio);

                    case "Bancos":
                        BankBll objBnk = new BankBll();
                        return objBnk.InsertUpdate(eDatos, cdgimnasio);

                    case "RegimenTributarios":
                        TaxSystemBLL objReg = new TaxSystemBLL(cdgimnasio);
                        return objReg.InsertUpdate(eDatos, cdgimnasio);

                    case "CuentasLibroMayor":
                        CuentasLibroMayorBll objCuent = new CuentasLibroMayorBll(cdgimnasio);
                        return objCuent.InsertUpdate(eDatos, cdgimnasio);

                    case "UsodeComprobantes":
                        UsodeComprobantesBll objUso = new UsodeComprobantesBll(cdgimnasio);
                        return objUso.InsertUpdate(eDatos, cdgimnasio);

                    case "Motivos":
                        MotivosBLL objMot = new MotivosBLL();
                        return objMot.InsertUpdate(eDatos, cdgimnasio);

                    default:
                        return false;
                }
            }
            else
            {
                return x;
            }
           
        }

        /// <summary>
        /// Returns the gym's neighbourhoods as full entities, or null instead of an empty list when
        /// there are none.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<gim_barrios> ConsultarMaestroBarrios()
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession) HttpContext.Current.Session["Empleado"];
            if (oSession == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }
            int cdgimnasio = oSession.cdgimnasio;

            List<gim_barrios> lstMaestroDatos = new List<gim_barrios>();

            BarriosBll objB= new BarriosBll(cdgimnasio);
            lstMaestroDatos = objB.listadoBarriosByGym(cdgimnasio);
            if (lstMaestroDatos.Count > 0)
            {
                return lstMaestroDatos;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Read-only lookup keyed by strMaestro names that differ from those in
        /// LLenarTablaMaestros. An unmatched name returns an empty list. tiposPersonas and
        /// regimenesTributarios read the "TypePerson" and "TaxSystem" equivalence tables with the
        /// same fixed third argument.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eGenericaMaestros> obtenerDatosMaestro(string strMaestro)
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("Debe Iniciar Sesión.");
                }
                int cdgimnasio = oSession.cdgimnasio;

                List<eGenericaMaestros> lstdatos = new List<eGenericaMaestros>();

                if (strMaestro == "tblRangoEdades")
                {
                    tblRangoEdadesBLL ot = new tblRangoEdadesBLL();
                    lstdatos = ot.obtenerTodos(cdgimnasio);
                }
                else if (strMaestro == "tblResultadoEvaluacion")
                {
                    tblResultadoEvaluacionBLL oT = new tblResultadoEvaluacionBLL();
                    lstdatos = oT.obtenerTodos(cdgimnasio);
                }
                else if (strMaestro == "procedencias")
                {
                    tbl_Maestro_ProcedenciaBLL oT = new tbl_Maestro_ProcedenciaBLL();
                    lstdatos = oT.obtenerTodosSelect(oSession.cdgimnasio);
                }
                else if (strMaestro == "tiposIdentificacion")
                {
                    TipoIdentificacionBll oT = new TipoIdentificacionBll();
                    lstdatos = oT.obtenerTodosSelect(oSession.cdgimnasio);
                }
                else if (strMaestro == "regimenesFiscales")
                {
                    tbl_Maestro_Regimen_FiscalBLL oT = new tbl_Maestro_Regimen_FiscalBLL();
                    lstdatos = oT.obtenerTodosSelect(oSession.cdgimnasio);
                }
                else if (strMaestro == "responsabilidadesTributarias")
                {
                    ImpuestosBll oT = new ImpuestosBll();
                    lstdatos = oT.obtenerTodosSelect(oSession.cdgimnasio);
                }
                else if (strMaestro == "tiposPersonas")
                {
                    EquivalenciasBLL oT = new EquivalenciasBLL();
                    lstdatos = oT.obtenerTodosSelect("TypePerson", oSession.cdgimnasio,5);
                }
                else if (strMaestro == "regimenesTributarios")
                {
                    EquivalenciasBLL oT = new EquivalenciasBLL();
                    lstdatos = oT.obtenerTodosSelect("TaxSystem", oSession.cdgimnasio, 5);
                }
                else if(strMaestro == "paises")
                {
                    PaisesBll oT = new PaisesBll();
                    lstdatos = oT.obtenerTodosSelect(oSession.cdgimnasio);
                }
                else if(strMaestro == "ciudades")
                {
                    CiudadesBll oT = new CiudadesBll();
                    lstdatos = oT.obtenerTodosSelect(oSession.cdgimnasio);
                }
                return lstdatos;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// BarriosBll.InsertUpdate receives id, code, description and postal code as strings and
        /// decides between insert and update. This path carries a postal code and a separate code,
        /// which InsertUpdateBarrios does not.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool GuardarMestrosBarrios(string id, string codigo, string descripcion,string codigopostal)
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (oSession == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }
            int cdgimnasio = oSession.cdgimnasio;

            BarriosBll obt = new BarriosBll(cdgimnasio);
            return obt.InsertUpdate(id, codigo, descripcion,codigopostal, cdgimnasio);
        }

        /// <summary>
        /// Read-only list of suppliers as tbl_Maestro_Proveedor rows for the session's gym.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<tbl_Maestro_Proveedor> obtenerDatosProveedores()
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("Debe Iniciar Sesión.");
                }

                tbl_Maestro_ProveedorBLL obj = new tbl_Maestro_ProveedorBLL();
                return obj.obtenerTodos(oSession.cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same batch rule as the other administrar methods, keyed on intPkIdProveedor. Unlike the
        /// units and denominations batches, items are not stamped with the gym; the session gym
        /// goes to guardar and actualizar as a separate argument.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<tbl_Maestro_Proveedor> administrarProveedores(List<tbl_Maestro_Proveedor> dataReq)
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("Debe Iniciar Sesión.");
                }
                int cdgimnasio = oSession.cdgimnasio;
                tbl_Maestro_ProveedorBLL obj = new tbl_Maestro_ProveedorBLL();
                foreach (tbl_Maestro_Proveedor item in dataReq)
                {
                    if (item.intPkIdProveedor == 0)
                    {
                        obj.guardar(cdgimnasio, item);
                    }
                    else
                    {
                        obj.actualizar(cdgimnasio, item);
                    }
                }

                return obj.obtenerTodos(cdgimnasio); //se retorna el listado actualizado
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds one response from several lists read for the session's gym. The first failing
        /// read throws and no partial result is returned.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static eDatosMaestroProductosYServicios obtenerDatosProductosYServicios()
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("Debe Iniciar Sesión.");
                }

                eDatosMaestroProductosYServicios result = new eDatosMaestroProductosYServicios();

                tbl_Maestro_Productos_ServiciosBLL obj = new tbl_Maestro_Productos_ServiciosBLL();
                result.lstProductosServicios = obj.obtenerTodos(oSession.cdgimnasio);

                tbl_Maestro_Tipo_Identificaciones_ProductosBLL objB = new tbl_Maestro_Tipo_Identificaciones_ProductosBLL();
                result.lstTipoIdentificacionProducto = objB.obtenerTodos(oSession.cdgimnasio);

                tblUnidadMedidaBLL objC = new tblUnidadMedidaBLL();
                result.lstUnidadesMedida = objC.obtenerTodos(oSession.cdgimnasio);

                ImpuestosBll objD = new ImpuestosBll();
                result.lstResponsabilidadTributaria = objD.listadoImpuestosByGym(oSession.cdgimnasio);
                // The same List instance is assigned to both properties, not a copy, so both
                // serialize the same tax entries and a change through one shows through the other.
                result.lstTipoRetencion = result.lstResponsabilidadTributaria;

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Batch save keyed on intPkIdProductoServicio, where 0 inserts. The session gym is passed
        /// separately and the stored list is read again at the end.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<tbl_Maestro_Productos_Servicios> administrarProductosYServicios(List<tbl_Maestro_Productos_Servicios> dataReq)
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("Debe Iniciar Sesión.");
                }
                int cdgimnasio = oSession.cdgimnasio;

                tbl_Maestro_Productos_ServiciosBLL obj = new tbl_Maestro_Productos_ServiciosBLL();
                foreach (tbl_Maestro_Productos_Servicios item in dataReq)
                {
                    if (item.intPkIdProductoServicio == 0)
                    {
                        obj.guardar(cdgimnasio, item);
                    }
                    else
                    {
                        obj.actualizar(cdgimnasio, item);
                    }
                }

                return obj.obtenerTodos(cdgimnasio); //se retorna el listado actualizado
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Read-only list of payment methods for the session's gym.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<tbl_Maestro_Metodos_Pago> obtenerDatosMetodosPago()
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("Debe Iniciar Sesión.");
                }

                tbl_Maestro_Metodos_PagoBLL obj = new tbl_Maestro_Metodos_PagoBLL();
                return obj.obtenerTodos(oSession.cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Batch save keyed on intPkIdMetodoPago, where 0 inserts. The first failing item's
        /// exception reaches the client, and the full list is returned again after success.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<tbl_Maestro_Metodos_Pago> administrarMetodosPago(List<tbl_Maestro_Metodos_Pago> dataReq)
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("Debe Iniciar Sesión.");
                }
                int cdgimnasio = oSession.cdgimnasio;

                tbl_Maestro_Metodos_PagoBLL obj = new tbl_Maestro_Metodos_PagoBLL();
                foreach (tbl_Maestro_Metodos_Pago item in dataReq)
                {
                    if (item.intPkIdMetodoPago == 0)
                    {
                        obj.guardar(cdgimnasio, item);
                    }
                    else
                    {
                        obj.actualizar(cdgimnasio, item);
                    }
                }

                return obj.obtenerTodos(cdgimnasio); //se retorna el listado actualizado
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
