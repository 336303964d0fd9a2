/*
 * Serves a page for maintaining per-company lookup catalogs and exposes static web methods to
 * list, add, rename, enable or disable, and delete their rows. Each web method reads the
 * ObjSession stored under Session["Empleado"] for the company code and user, then calls a static
 * worker. The save, rename, enable and disable web methods turn the worker's bool result or
 * exception into an "Exitoso,..." or "Error,..." string. Each worker switches on a catalog name to
 * pick a BLL class. The tbl* catalogs use strDescripcion, intEmpresa and bitActivo, while the
 * gim_* nutrition catalogs use Descripcion, cdgimnasio and bit_state through a separate API.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Services;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.Medisoft.Maestros
{

    public partial class ConfigurarMaestros1 : System.Web.UI.Page
    {
        #region variables globales
        /// <summary>
        /// This is thread-static, so each thread holds its own value and concurrent requests do not share it.
        /// consultarMaestro writes it and listMaestros reads it right after.
        /// </summary>
        [ThreadStatic]
        public static string descripMaestroSeleccionado = string.Empty;
        /// <summary>
        /// Holds the logged-in employee for this page instance only, and Page_Load fills it from
        /// session. The static web methods cannot reach this instance field, so each one declares
        /// its own local of the same name and reads the session itself.
        /// </summary>
        ObjSession session_Emp = new ObjSession();
        #endregion

        #region eventos

        /// <summary>
        /// Runs on every request to the page. The session check sits inside the !IsPostBack branch,
        /// so only the first load redirects when no employee is stored. A postback with no employee
        /// leaves session_Emp null and carries on. Any exception, including a failed cast of the
        /// session object, is reported through hdMensajeError rather than thrown.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Cleared first so that an error written on an earlier request, which the hidden
                // field would otherwise carry back in the posted form, is not shown again.
                hdMensajeError.Value = "";
                // Casting a missing session entry gives null without throwing. An entry of another
                // type throws InvalidCastException, which the catch below turns into an error
                // message.
                session_Emp = ((ObjSession)Session["Empleado"]);
                // IsPostBack is false on the first GET of the page, which is the only time the
                // employee check runs.
                if (!IsPostBack)
                {

                    //verificación de usuario
                    if (session_Emp == null)
                    {
                        // Passing false keeps Response.Redirect from ending the response with a
                        // thread abort, so the explicit return is what stops further page code for
                        // this request.
                        Response.Redirect(this.ResolveUrl("~/Empleado/Default.aspx"), false);
                        return;
                    }


                }
            }
            catch (Exception ex)
            {
                // Uses the same "Error,<message>" shape that the web methods return to the client.
                hdMensajeError.Value = "Error," + ex.Message;
            }


        }

        #endregion




        #region metodos
        /// <summary>
        /// Maps a catalog name to its BLL listing query, filtered by company code, and returns the
        /// resulting DataTable. It also sets the thread-static display name that listMaestros
        /// copies into each row. An unrecognised name returns null and leaves the display name as
        /// it was on this thread. The assignments to dt only pass the query result through to the
        /// return.
        /// </summary>
        public static DataTable consultarMaestro(string tabla, int cdgimnasio)
        {
            try
            {
                DataTable dt = new DataTable();
                // Matching is exact and case-sensitive. The same tbl* names are matched by
                // guardarMaestro, actualizarMaestro, habilitarMaestro and eliminarMaestro, so a
                // new catalog needs a case in each of these switches to be fully usable.
                switch (tabla)
                {
                    case "tblAntecedentesDeportivos":
                        // The display name is set before the query runs, so if the query throws,
                        // this thread already holds the new name.
                        descripMaestroSeleccionado = "Antecedentes deportivos";
                        AntecedenteDeportivoBll bllAd = new AntecedenteDeportivoBll();
                        return dt = bllAd.consultarAntecedentesDeportivos(cdgimnasio);
                    case "tblAntecedentesFamiliares":
                        descripMaestroSeleccionado = "Antecedentes familiares";
                        AntecedenteFamiliarBll bllaf = new AntecedenteFamiliarBll();
                        return dt = bllaf.consultarAntecedentesFamiliares(cdgimnasio);
                    case "tblAntecedentesOcupacionales":
                        descripMaestroSeleccionado = "Antecedentes ocupacionales";
                        AntecedenteOcupacionalBll bllAo = new AntecedenteOcupacionalBll();
                        return dt = bllAo.consultarAntecedentesOcupacionales(cdgimnasio);
                    case "tblAntecedentesPersonales":
                        descripMaestroSeleccionado = "Antecedentes personales";
                        AntecedentePersonalBll bllap = new AntecedentePersonalBll();
                        return dt = bllap.consultarAntecedentesPersonales(cdgimnasio);
                    case "tblDiagnosticos":
                        descripMaestroSeleccionado = "Diagnosticos";
                        DiagnosticosBll bllD = new DiagnosticosBll();
                        return dt = bllD.consultarDiagnosticos(cdgimnasio);
                    case "tblEvaluacionPorSistemas":
                        descripMaestroSeleccionado = "Evaluación por sistemas";
                        EvaluacionPorSistemasBll bllEs = new EvaluacionPorSistemasBll();
                        return dt = bllEs.consultarEvaluacionesPorSistemas(cdgimnasio);
                    case "tblObjetivos":
                        descripMaestroSeleccionado = "Objetivos";
                        ObjetivosBll bllOb = new ObjetivosBll();
                        return dt = bllOb.consultarObjetivos(cdgimnasio);
                    case "tblPerimetros":
                        descripMaestroSeleccionado = "Perimetros";
                        PerimetrosBll bllPr = new PerimetrosBll();
                        return dt = bllPr.consultarPerimetros(cdgimnasio);
                    case "tblPliegues":
                        descripMaestroSeleccionado = "Pliegues";
                        PlieguesBll bllPg = new PlieguesBll();
                        return dt = bllPg.consultarPliegues(cdgimnasio);
                    case "tblRiesgoCaderaInferior":
                        descripMaestroSeleccionado = "Riesgo de cadera inferior";
                        RiesgoCaderaInferiorBll bllRci = new RiesgoCaderaInferiorBll();
                        return dt = bllRci.consultarRiesgoCaderaInferior(cdgimnasio);
                    case "tblRiesgoCaderaSuperior":
                        descripMaestroSeleccionado = "Riesgo de cadera superior";
                        RiesgoCaderaSuperiorBll bllRcs = new RiesgoCaderaSuperiorBll();
                        return dt = bllRcs.consultarRiesgoCaderaSuperior(cdgimnasio);
                    case "tblRiesgoEspalda":
                        descripMaestroSeleccionado = "Riesgo de espalda";
                        RiesgoEspaldaBll bllRe = new RiesgoEspaldaBll();
                        return dt = bllRe.consultarRiesgoEspalda(cdgimnasio);
                    case "tblTipoConsultas":
                        descripMaestroSeleccionado = "Tipo de consultas";
                        TipoConsultaBll bllTco = new TipoConsultaBll();
                        return dt = bllTco.consultarTiposConsulta(cdgimnasio);
                    case "tblArticulaciones":
                        descripMaestroSeleccionado = "Articulaciones";
                        ArticulacionesBll bllAr = new ArticulacionesBll();
                        return dt = bllAr.consultarArticulaciones(cdgimnasio);
                    case "tblSegmentosCorporales":
                        descripMaestroSeleccionado = "Segmentos Corporales";
                        SegmentosCorporalesBll bllSc = new SegmentosCorporalesBll();
                        return dt = bllSc.consultarSegmentosCorporales(cdgimnasio);
                    case "tblHoraAlimentacion":
                        descripMaestroSeleccionado = "Horarios de Alimentacion";
                        HoraAlimentacionBll bllHa = new HoraAlimentacionBll();
                        // This case and the next two call the ...Maestro form of the listing
                        // query. actualizarMaestro reads single rows for these same catalogs
                        // through consultarHoraAlimentacion, consultarMedicamento and
                        // consultarComplementoNutricional instead.
                        return dt = bllHa.consultarHoraAlimentacionMaestro(cdgimnasio);
                    case "tblMedicamento":
                        descripMaestroSeleccionado = "Medicamentos";
                        MedicamentoBll bllMc = new MedicamentoBll();
                        return dt = bllMc.consultarMedicamentoMaestro(cdgimnasio);
                    case "tblComplementoNutricional":
                        descripMaestroSeleccionado = "Complemento Nutricional";
                        ComplementoNutricionalBll bllCx = new ComplementoNutricionalBll();
                        return dt = bllCx.consultarComplementoNutricionalMaestro(cdgimnasio);
                    // From here the cases use the nutrition BLL classes. Which column names
                    // listMaestros reads depends on whether the returned DataTable has a TableName
                    // starting with "Nutrition". That name comes with the table the BLL returns.
                    case "tblNutritionPatientTypes":
                        descripMaestroSeleccionado = "Tipos de pacientes de nutrición";
                        NutritionPatientTypesBLL bllNpt = new NutritionPatientTypesBLL();
                        return dt = bllNpt.consultarNutritionPatientTypes(cdgimnasio);
                    case "tblFoodTypes":
                        descripMaestroSeleccionado = "Tipos alimentos";
                        FoodTypesBLL bllFt = new FoodTypesBLL();
                        return dt = bllFt.consultarFoodTypes(cdgimnasio);
                    case "tblFeedingSessions":
                        descripMaestroSeleccionado = "Sesiones de alimentación";
                        FeedingSessionsBLL bllfs = new FeedingSessionsBLL();
                        return dt = bllfs.consultarFeedingSessions(cdgimnasio);
                    case "tblNutritionRecomendations":
                        descripMaestroSeleccionado = "Recomendaciones de nutrición";
                        NutritionRecomendationsBLL bllNR = new NutritionRecomendationsBLL();
                        return dt = bllNR.consultarNutritionRecomendations(cdgimnasio);
                    case "tblPortionTypes":
                        descripMaestroSeleccionado = "Tipos de porciones";
                        PortionTypesBLL bllPT = new PortionTypesBLL();
                        return dt = bllPT.consultarPortionTypes(cdgimnasio);
                    case "tblFoodMeasurements":
                        descripMaestroSeleccionado = "Unidades de medida de porciones";
                        FoodMeasurementsBLL bllFM = new FoodMeasurementsBLL();
                        return dt = bllFM.consultarFoodMeasurements(cdgimnasio);
                    // An unknown name yields null. listMaestros then throws on dtMaestro.Rows, and
                    // cargarMaestros reports that as a null result.
                    default:
                        return null;
                }
               
            }
            catch (Exception )
            {
                // The bare throw rethrows with the original stack trace, so no handling or
                // wrapping happens at this level.
                throw ;
            }
        }


        /// <summary>
        /// Turns the catalog's DataTable into Maestros objects for the client, and returns null
        /// rather than an empty list when the table has no rows. The id, optional parent key and
        /// description are read by column position. The company and active flag are read by column
        /// name, and those names differ between the two catalog families.
        /// </summary>
        public static List<Maestros> listMaestros(string tabla, int cdgimnasio)
        {
            try
            {
                // Funciones supplies only the IsNumeric test applied to column 1 below.
                Funciones fun = new Funciones();
                List<Maestros> listMaestro = new List<Maestros>();
                DataTable dtMaestro = new DataTable();
                dtMaestro = consultarMaestro(tabla, cdgimnasio);
                // A zero-row table ends here with null. Through cargarMaestros the client then
                // gets null both for an empty catalog and for a failed call.
                if (dtMaestro.Rows.Count == 0)
                    return null;
                // Nutrition tables carry the company and flag in cdgimnasio and bit_state, the
                // others in intEmpresa and bitActivo. Indexing a row by a column name it lacks
                // throws ArgumentException, so the TableName prefix must match the column layout.
                if (dtMaestro.TableName.StartsWith("Nutrition")) {
                    foreach (DataRow row in dtMaestro.Rows) {
                        Maestros maestro = new Maestros();
                        // Column 0 is taken as the integer id. Converting via its text means a
                        // null cell becomes an empty string, and Convert.ToInt32 then throws
                        // FormatException.
                        maestro.idMaestro = Convert.ToInt32(row[0].ToString());
                        // When Funciones.IsNumeric accepts column 1, as with row (5, "12",
                        // "Rodilla"), idFkMaestro becomes 12 and the next line takes descripcion
                        // "Rodilla" from column 2. Otherwise, as with row (5, "Rodilla", ...),
                        // idFkMaestro is 0 and column 1 is the description. Both lines run the
                        // same test, so the two fields always follow the same branch.
                        maestro.idFkMaestro = fun.IsNumeric(row[1].ToString()) ? Convert.ToInt32(row[1].ToString()) : 0;
                        maestro.descripcion = !fun.IsNumeric(row[1].ToString()) ? row[1].ToString() : row[2].ToString();
                        // Relies on consultarMaestro having just set descripMaestroSeleccionado on
                        // this same thread, so every row from one call gets the same catalog name.
                        maestro.desTablaMaestro = descripMaestroSeleccionado;
                        maestro.idEmpresa = Convert.ToInt32(row["cdgimnasio"].ToString());
                        // Convert.ToBoolean on a string accepts "True" or "False" in any letter
                        // case, which is what a boolean cell's ToString produces. A cell whose
                        // text is "1" or "0" throws FormatException instead.
                        maestro.bitActivo = Convert.ToBoolean(row["bit_state"].ToString());
                        listMaestro.Add(maestro);
                    }
                }
                else
                {
                    // Same mapping as the nutrition loop, and only the company and flag column
                    // names differ. A change to one loop usually belongs in the other as well.
                    foreach (DataRow row in dtMaestro.Rows)
                    {
                        Maestros maestro = new Maestros();
                        maestro.idMaestro = Convert.ToInt32(row[0].ToString());
                        maestro.idFkMaestro = fun.IsNumeric(row[1].ToString()) ? Convert.ToInt32(row[1].ToString()) : 0;
                        maestro.descripcion = !fun.IsNumeric(row[1].ToString()) ? row[1].ToString() : row[2].ToString();
                        maestro.desTablaMaestro = descripMaestroSeleccionado;
                        maestro.idEmpresa = Convert.ToInt32(row["intEmpresa"].ToString());
                        maestro.bitActivo = Convert.ToBoolean(row["bitActivo"].ToString());
                        listMaestro.Add(maestro);
                    }
                }

                return listMaestro;
            }
            catch (Exception )
            {
                throw ;
            }
        }

        /// <summary>
        /// Returns one gim_* catalog as key/value/state entries for the current company. The
        /// company comes from the session object with no null check. With no employee in session,
        /// reading cdgimnasio throws and the exception reaches the caller.
        /// </summary>
        [WebMethod]
        public static List<global::NorriVo.Core.Entidades.eMasterWithStatus> fillMasterTablesWithStatus(string id, bool active)
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = ((ObjSession)System.Web.HttpContext.Current.Session["Empleado"]);
            // With an int as the second argument, this call resolves to the private
            // three-parameter overload, not back to this method.
            return fillMasterTablesWithStatus(id, session_Emp.cdgimnasio, active);
        }

        /// <summary>
        /// Builds entries whose key is the description, value is the primary key as text, and state
        /// is bit_state. Names here have no tbl prefix, e.g. "FoodTypes". An unknown name matches
        /// no case and returns an empty list, not null. active defaults to false when omitted.
        /// </summary>
        private static List<global::NorriVo.Core.Entidades.eMasterWithStatus> fillMasterTablesWithStatus(string id, int cdgimnasio, bool active = false)
        {
            try
            {
                List<global::NorriVo.Core.Entidades.eMasterWithStatus> tablist = new List<global::NorriVo.Core.Entidades.eMasterWithStatus>();
                // Switching on these prefix-less names means this method covers only the six gim_*
                // catalogs in the cases below.
                switch (id)
                {
                    case "NutritionRecomendations":
                        NutritionRecomendationsBLL bllNR = new NutritionRecomendationsBLL();
                        // Only this case hands the active argument to its BLL; the other five
                        // cases ignore it. What the flag selects is decided inside
                        // getAllNutritionRecomendations.
                        foreach (global::NorriVo.Core.DAL.gim_nutritionRecomendations row in bllNR.getAllNutritionRecomendations(cdgimnasio, active)) {
                            tablist.Add(new global::NorriVo.Core.Entidades.eMasterWithStatus()
                            {
                                // PK_Numero is sent as a string in value, so the client receives
                                // e.g. "7" rather than the number 7.
                                key = row.Descripcion,
                                value = row.PK_Numero.ToString(),
                                state = row.bit_state
                            });
                        }
                        break;
                    case "FoodTypes":
                        FoodTypesBLL bllft = new FoodTypesBLL();
                        foreach (global::NorriVo.Core.DAL.gim_foodTypes row in bllft.getAllFoodTypes(cdgimnasio)) {
                            tablist.Add(new global::NorriVo.Core.Entidades.eMasterWithStatus()
                            {
                                key = row.Descripcion,
                                value = row.PK_Numero.ToString(),
                                state = row.bit_state
                            });
                        }
                        break;
                    case "PortionTypes":
                        PortionTypesBLL bllpt = new PortionTypesBLL();
                        foreach (global::NorriVo.Core.DAL.gim_portionTypes row in bllpt.getAllPortionTypes(cdgimnasio))
                        {
                            tablist.Add(new global::NorriVo.Core.Entidades.eMasterWithStatus()
                            {
                                key = row.Descripcion,
                                value = row.PK_Numero.ToString(),
                                state = row.bit_state
                            });
                        }
                        break;
                    case "NutritionPatientTypes":
                        NutritionPatientTypesBLL bllnpt = new NutritionPatientTypesBLL();
                        foreach (global::NorriVo.Core.DAL.gim_nutritionPatientTypes row in bllnpt.getAllNutritionPatientTypes(cdgimnasio))
                        {
                            tablist.Add(new global::NorriVo.Core.Entidades.eMasterWithStatus()
                            {
                                key = row.Descripcion,
                                value = row.PK_Numero.ToString(),
                                state = row.bit_state
                            });
                        }
                        break;
                    case "FoodMeasurements":
                        FoodMeasurementsBLL bllFM = new FoodMeasurementsBLL();
                        foreach (global::NorriVo.Core.DAL.gim_foodMeasurements row in bllFM.getAllFoodMeasurements(cdgimnasio))
                        {
                            tablist.Add(new global::NorriVo.Core.Entidades.eMasterWithStatus()
                            {
                                key = row.Descripcion,
                                value = row.PK_Numero.ToString(),
                                state = row.bit_state
                            });
                        }
                        break;
                    case "FeedingSessions":
                        FeedingSessionsBLL bllAll = new FeedingSessionsBLL();
                        foreach (global::NorriVo.Core.DAL.gim_feedingSessions row in bllAll.getAllFeedingSessions(cdgimnasio))
                        {
                            tablist.Add(new global::NorriVo.Core.Entidades.eMasterWithStatus()
                            {
                                key = row.Descripcion,
                                value = row.PK_Numero.ToString(),
                                state = row.bit_state
                            });
                        }
                        break;
                }
                return tablist;
            }
            catch (Exception ex)
            {
                // throw ex rethrows the same exception object, but its stack trace restarts at
                // this line, unlike the bare throw used in the other workers.
                throw ex;
            }
        }

        /// <summary>
        /// Lists one catalog for the client. It returns null when no employee is in session, when
        /// the name is unknown, when the catalog has no rows, or when any exception occurs, because
        /// the catch swallows the error.
        /// </summary>
        [WebMethod]
        public static List<Maestros> cargarMaestros(string dato)
        {
            try
            {

                ObjSession session_Emp = new ObjSession();
                session_Emp = ((ObjSession)System.Web.HttpContext.Current.Session["Empleado"]);
                if (session_Emp == null)
                return null;
                // dato is the tbl* catalog name, e.g. "tblPliegues", passed straight through
                // together with the session's company code.
                return listMaestros(dato, session_Emp.cdgimnasio);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Inserts one new active row into the named catalog. tbl* rows get the description,
        /// company, creating user and creation time, after a validarRegistroUnico check. gim_* rows
        /// get only description, company, state and bits_replica, with no duplicate check in this
        /// method. An unknown name returns false.
        /// </summary>
        public static bool guardarMaestro(string valor, string tabla, int cdgimnasio, string usuario)
        {
            try
            {
                switch (tabla)
                {
                    case "tblAntecedentesDeportivos":
                        AntecedenteDeportivoBll bllAd = new AntecedenteDeportivoBll();
                        tblAntecedentesDeportivos antecedente = new tblAntecedentesDeportivos();
                        antecedente.strDescripcion = valor;
                        antecedente.intEmpresa = cdgimnasio;
                        antecedente.bitActivo = true;
                        antecedente.strUsuarioCreacion = usuario;
                        // DateTime.Now is the server's local clock time, not UTC.
                        antecedente.datFechaCreacion = DateTime.Now;
                        // A true result means the description already exists for this company, so
                        // the insert is skipped. The thrown text, e.g. "El pliegue Abdominal ya
                        // existe", reaches the user through guardarMaestros as "Error,<text>".
                        if (bllAd.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El antecedente deportivo " + valor + " ya existe");
                        return bllAd.insertar(antecedente);
                    case "tblAntecedentesFamiliares":
                        AntecedenteFamiliarBll bllaf = new AntecedenteFamiliarBll();
                        tblAntecedentesFamiliares antecedenteF = new tblAntecedentesFamiliares();
                        antecedenteF.strDescripcion = valor;
                        antecedenteF.intEmpresa = cdgimnasio;
                        antecedenteF.bitActivo = true;
                        antecedenteF.strUsuarioCreacion = usuario;
                        antecedenteF.datFechaCreacion = DateTime.Now;
                        if (bllaf.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El antecedente familiar " + valor + " ya existe");
                        return bllaf.insertar(antecedenteF);
                    case "tblAntecedentesOcupacionales":
                        AntecedenteOcupacionalBll bllAo = new AntecedenteOcupacionalBll();
                        tblAntecedentesOcupacionales antecedenteO = new tblAntecedentesOcupacionales();
                        antecedenteO.strDescripcion = valor;
                        antecedenteO.intEmpresa = cdgimnasio;
                        antecedenteO.bitActivo = true;
                        antecedenteO.strUsuarioCreacion = usuario;
                        antecedenteO.datFechaCreacion = DateTime.Now;
                        if (bllAo.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El antecedente ocupacional " + valor + " ya existe");
                        return bllAo.insertar(antecedenteO);
                    case "tblAntecedentesPersonales":
                        AntecedentePersonalBll bllap = new AntecedentePersonalBll();
                        tblAntecedentesPersonales antecedenteP = new tblAntecedentesPersonales();
                        antecedenteP.strDescripcion = valor;
                        antecedenteP.intEmpresa = cdgimnasio;
                        antecedenteP.bitActivo = true;
                        antecedenteP.strUsuarioCreacion = usuario;
                        antecedenteP.datFechaCreacion = DateTime.Now;
                        if (bllap.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El antecedente personal " + valor + " ya existe");
                        return bllap.insertar(antecedenteP);
                    case "tblDiagnosticos":
                        DiagnosticosBll bllD = new DiagnosticosBll();
                        tblDiagnosticos diagnosticos = new tblDiagnosticos();
                        diagnosticos.strDescripcion = valor;
                        diagnosticos.intEmpresa = cdgimnasio;
                        diagnosticos.bitActivo = true;
                        diagnosticos.strUsuarioCreacion = usuario;
                        diagnosticos.datFechaCreacion = DateTime.Now;
                        if (bllD.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El diagnostico " + valor + " ya existe");
                        return bllD.insertar(diagnosticos);
                    case "tblEvaluacionPorSistemas":
                        EvaluacionPorSistemasBll bllEs = new EvaluacionPorSistemasBll();
                        tblEvaluacionPorSistemas evaluacionPs = new tblEvaluacionPorSistemas();
                        evaluacionPs.strDescripcion = valor;
                        evaluacionPs.intEmpresa = cdgimnasio;
                        evaluacionPs.bitActivo = true;
                        evaluacionPs.strUsuarioCreacion = usuario;
                        evaluacionPs.datFechaCreacion = DateTime.Now;
                        if (bllEs.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("La evaluación por sistema " + valor + " ya existe");
                        return bllEs.insertar(evaluacionPs);
                    case "tblObjetivos":
                        ObjetivosBll bllOb = new ObjetivosBll();
                        tblObjetivos objetivos = new tblObjetivos();
                        objetivos.strDescripcion = valor;
                        objetivos.intEmpresa = cdgimnasio;
                        objetivos.bitActivo = true;
                        objetivos.strUsuarioCreacion = usuario;
                        objetivos.datFechaCreacion = DateTime.Now;
                        if (bllOb.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El grupo muscular " + valor + " ya existe");
                        return bllOb.insertar(objetivos);
                    case "tblPerimetros":
                        PerimetrosBll bllPr = new PerimetrosBll();
                        tblPerimetros perimetros = new tblPerimetros();
                        perimetros.strDescripcion = valor;
                        perimetros.intEmpresa = cdgimnasio;
                        perimetros.bitActivo = true;
                        perimetros.strUsuarioCreacion = usuario;
                        perimetros.datFechaCreacion = DateTime.Now;
                        if (bllPr.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El perimetro " + valor + " ya existe");
                        return bllPr.insertar(perimetros);
                    case "tblPliegues":
                        PlieguesBll bllPg = new PlieguesBll();
                        tblPliegues pliegues = new tblPliegues();
                        pliegues.strDescripcion = valor;
                        pliegues.intEmpresa = cdgimnasio;
                        pliegues.bitActivo = true;
                        pliegues.strUsuarioCreacion = usuario;
                        pliegues.datFechaCreacion = DateTime.Now;
                        if (bllPg.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El pliegue " + valor + " ya existe");
                        return bllPg.insertar(pliegues);
                    case "tblRiesgoCaderaInferior":
                        RiesgoCaderaInferiorBll bllRci = new RiesgoCaderaInferiorBll();
                        tblRiesgoCaderaInferior riesgoci = new tblRiesgoCaderaInferior();
                        riesgoci.strDescripcion = valor;
                        riesgoci.intEmpresa = cdgimnasio;
                        riesgoci.bitActivo = true;
                        riesgoci.strUsuarioCreacion = usuario;
                        riesgoci.datFechaCreacion = DateTime.Now;
                        if (bllRci.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El riesgo de cadera inferior " + valor + " ya existe");
                        return bllRci.insertar(riesgoci);
                    case "tblRiesgoCaderaSuperior":
                        RiesgoCaderaSuperiorBll bllRcs = new RiesgoCaderaSuperiorBll();
                        tblRiesgoCaderaSuperior riesgocs = new tblRiesgoCaderaSuperior();
                        riesgocs.strDescripcion = valor;
                        riesgocs.intEmpresa = cdgimnasio;
                        riesgocs.bitActivo = true;
                        riesgocs.strUsuarioCreacion = usuario;
                        riesgocs.datFechaCreacion = DateTime.Now;
                        if (bllRcs.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El riesgo de cadera superior " + valor + " ya existe");
                        return bllRcs.insertar(riesgocs);
                    case "tblRiesgoEspalda":
                        RiesgoEspaldaBll bllRe = new RiesgoEspaldaBll();
                        tblRiesgoEspalda riesgoe = new tblRiesgoEspalda();
                        riesgoe.strDescripcion = valor;
                        riesgoe.intEmpresa = cdgimnasio;
                        riesgoe.bitActivo = true;
                        riesgoe.strUsuarioCreacion = usuario;
                        riesgoe.datFechaCreacion = DateTime.Now;
                        if (bllRe.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El riesgo de espalda " + valor + " ya existe");
                        return bllRe.insertar(riesgoe);
                    case "tblTipoConsultas":
                        TipoConsultaBll bllTc = new TipoConsultaBll();
                        tblTipoConsultas tipo = new tblTipoConsultas();
                        tipo.strDescripcion = valor;
                        tipo.intEmpresa = cdgimnasio;
                        tipo.bitActivo = true;
                        tipo.strUsuarioCreacion = usuario;
                        tipo.datFechaCreacion = DateTime.Now;
                        if (bllTc.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El tipo de consulta " + valor + " ya existe");
                        return bllTc.insertar(tipo);
                    case "tblArticulaciones":
                        ArticulacionesBll bllAr = new ArticulacionesBll();
                        tblArticulaciones artr = new tblArticulaciones();
                        artr.strDescripcion = valor;
                        artr.intEmpresa = cdgimnasio;
                        artr.bitActivo = true;
                        artr.strUsuarioCreacion = usuario;
                        artr.datFechaCreacion = DateTime.Now;
                        if (bllAr.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("la Articulación " + valor + " ya existe");
                        return bllAr.insertar(artr);

                    case "tblSegmentosCorporales":
                        SegmentosCorporalesBll bllSc = new SegmentosCorporalesBll();
                        tblSegmentosCorporales scorp = new tblSegmentosCorporales();
                        scorp.strDescripcion = valor;
                        scorp.intEmpresa = cdgimnasio;
                        scorp.bitActivo = true;
                        scorp.strUsuarioCreacion = usuario;
                        scorp.datFechaCreacion = DateTime.Now;
                        if (bllSc.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El Segmento " + valor + " ya existe");
                        return bllSc.insertar(scorp);
                    case "tblHoraAlimentacion":
                        HoraAlimentacionBll bllHa = new HoraAlimentacionBll();
                        tblHoraAlimentacion hal = new tblHoraAlimentacion();
                        hal.strDescripcion = valor;
                        hal.intEmpresa = cdgimnasio;
                        hal.bitActivo = true;
                        hal.strUsuarioCreacion = usuario;
                        hal.datFechaCreacion = DateTime.Now;
                        if (bllHa.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El Horario de Alimentación " + valor + " ya existe");
                        return bllHa.insertar(hal);

                    case "tblMedicamento":
                        MedicamentoBll bllMc = new MedicamentoBll();
                        tblMedicamento med = new tblMedicamento();
                        med.strDescripcion = valor;
                        med.intEmpresa = cdgimnasio;
                        med.bitActivo = true;
                        med.strUsuarioCreacion = usuario;
                        med.datFechaCreacion = DateTime.Now;
                        if (bllMc.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El Medicamento " + valor + " ya existe");
                        return bllMc.insertar(med);

                    case "tblComplementoNutricional":
                        ComplementoNutricionalBll bllCn = new ComplementoNutricionalBll();
                        tblComplementoNutricional cn = new tblComplementoNutricional();
                        cn.strDescripcion = valor;
                        cn.intEmpresa = cdgimnasio;
                        cn.bitActivo = true;
                        cn.strUsuarioCreacion = usuario;
                        cn.datFechaCreacion = DateTime.Now;
                        if (bllCn.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El Complemento Nutricional " + valor + " ya existe");
                        return bllCn.insertar(cn);
                    // From here the catalogs use gim_* entities and InsertItem. No
                    // validarRegistroUnico call is made for them, so any duplicate rule for these
                    // tables has to come from InsertItem or the database.
                    case "tblNutritionRecomendations":
                        NutritionRecomendationsBLL bllNR = new NutritionRecomendationsBLL();
                        gim_nutritionRecomendations bllNRObj = new gim_nutritionRecomendations();
                        bllNRObj.Descripcion = valor;
                        bllNRObj.cdgimnasio = cdgimnasio;
                        bllNRObj.bit_state = true;
                        // Every gim_* insert in this method sets bits_replica to the same fixed
                        // literal, so these copies should stay identical if one is changed.
                        bllNRObj.bits_replica = "111111111111111111111111111111";
                        return bllNR.InsertItem(bllNRObj);
                    case "tblFeedingSessions":
                        FeedingSessionsBLL bllFS = new FeedingSessionsBLL();
                        gim_feedingSessions bllFSObj = new gim_feedingSessions();
                        bllFSObj.Descripcion = valor;
                        bllFSObj.cdgimnasio = cdgimnasio;
                        bllFSObj.bit_state = true;
                        bllFSObj.bits_replica = "111111111111111111111111111111";
                        return bllFS.InsertItem(bllFSObj);
                    case "tblNutritionPatientTypes":
                        NutritionPatientTypesBLL bllNPT = new NutritionPatientTypesBLL();
                        gim_nutritionPatientTypes bllNPTObj = new gim_nutritionPatientTypes();
                        bllNPTObj.Descripcion = valor;
                        bllNPTObj.cdgimnasio = cdgimnasio;
                        bllNPTObj.bit_state = true;
                        bllNPTObj.bits_replica = "111111111111111111111111111111";
                        return bllNPT.InsertItem(bllNPTObj);
                    case "tblFoodTypes":
                        FoodTypesBLL bllff = new FoodTypesBLL();
                        gim_foodTypes bllffObj = new gim_foodTypes();
                        bllffObj.Descripcion = valor;
                        bllffObj.cdgimnasio = cdgimnasio;
                        bllffObj.bit_state = true;
                        bllffObj.bits_replica = "111111111111111111111111111111";
                        return bllff.InsertItem(bllffObj);
                    case "tblFoodMeasurements":
                        FoodMeasurementsBLL bllFM = new FoodMeasurementsBLL();
                        gim_foodMeasurements bllFMObj = new gim_foodMeasurements();
                        bllFMObj.Descripcion = valor;
                        bllFMObj.cdgimnasio = cdgimnasio;
                        bllFMObj.bit_state = true;
                        bllFMObj.bits_replica = "111111111111111111111111111111";
                        return bllFM.InsertItem(bllFMObj);
                    case "tblPortionTypes":
                        PortionTypesBLL bllPortionType = new PortionTypesBLL();
                        gim_portionTypes bllPortionTypeObj = new gim_portionTypes();
                        bllPortionTypeObj.Descripcion = valor;
                        bllPortionTypeObj.cdgimnasio = cdgimnasio;
                        bllPortionTypeObj.bit_state = true;
                        bllPortionTypeObj.bits_replica = "111111111111111111111111111111";
                        return bllPortionType.InsertItem(bllPortionTypeObj);
                    default:
                        // An unknown name inserts nothing, and guardarMaestros reports this false
                        // result as a failed insert.
                        return false;
                }

            }
            catch (Exception )
            {
                throw ;
            }
        }
        /// <summary>
        /// Saves a new row for the current company and records session_Emp.NombreUsuario as the
        /// creator. The enable and disable web methods record session_Emp.Usuario instead. It
        /// returns null with no session, and turns any exception, including the duplicate message,
        /// into "Error,&lt;message&gt;".
        /// </summary>
        [WebMethod]
        public static string guardarMaestros(string valor, string tabla)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = ((ObjSession)System.Web.HttpContext.Current.Session["Empleado"]);
                if (session_Emp == null)
                    return null;
                // guardarMaestro returns false only for an unknown catalog name or when the BLL
                // insert itself returns false. Duplicates and other failures arrive as exceptions
                // and go to the catch.
                if (guardarMaestro(valor, tabla, session_Emp.cdgimnasio, session_Emp.NombreUsuario))
                    return "Exitoso,El maestro se registró correctamente";
                else return "Error,No se pudo insertar el registro";
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Renames one row and keeps its current active flag. tbl* rows are read first with
        /// consultar...(cdgimnasio, idMaestro) and their bitActivo is copied into the new entity.
        /// gim_* rows are read with get...(idMaestro, cdgimnasio), with the argument order
        /// reversed, and their bit_state is copied. If a read returns null, accessing the flag
        /// throws and the web method returns "Error,&lt;message&gt;".
        /// </summary>
        public static bool actualizarMaestro(int idMaestro, string tabla, string texto, string usuario, int cdgimnasio)
        {
            try
            {
                switch (tabla)
                {
                    case "tblAntecedentesDeportivos":
                        AntecedenteDeportivoBll bllad = new AntecedenteDeportivoBll();
                        tblAntecedentesDeportivos antenecedente = new tblAntecedentesDeportivos();
                        antenecedente.strDescripcion = texto;
                        antenecedente.strUsuarioModificacion = usuario;
                        antenecedente.datFechaModificacion = DateTime.Now;
                        // The fresh entity otherwise carries only description, modifier and time.
                        // Without this read, actualizar would receive the entity's default flag
                        // instead of the stored one. Company and id go to actualizar as separate
                        // arguments, not on the entity.
                        antenecedente.bitActivo = bllad.consultarAntecedentesDeportivos(cdgimnasio, idMaestro).bitActivo;
                        return bllad.actualizar(antenecedente, cdgimnasio, idMaestro);

                    case "tblAntecedentesFamiliares":
                        AntecedenteFamiliarBll bllaf = new AntecedenteFamiliarBll();
                        tblAntecedentesFamiliares antecendetef = new tblAntecedentesFamiliares();
                        antecendetef.strDescripcion = texto;
                        antecendetef.strUsuarioModificacion = usuario;
                        antecendetef.datFechaModificacion = DateTime.Now;
                        antecendetef.bitActivo = bllaf.consultarAntecedentesFamiliares(cdgimnasio, idMaestro).bitActivo;
                        return bllaf.actualizar(antecendetef, cdgimnasio, idMaestro);
                    case "tblAntecedentesOcupacionales":
                        AntecedenteOcupacionalBll bllAo = new AntecedenteOcupacionalBll();
                        tblAntecedentesOcupacionales antecendetefo = new tblAntecedentesOcupacionales();
                        antecendetefo.strDescripcion = texto;
                        antecendetefo.strUsuarioModificacion = usuario;
                        antecendetefo.datFechaModificacion = DateTime.Now;
                        antecendetefo.bitActivo = bllAo.consultarAntecedentesOcupacionales(cdgimnasio, idMaestro).bitActivo;
                        return bllAo.actualizar(antecendetefo, cdgimnasio, idMaestro);
                    case "tblAntecedentesPersonales":
                        AntecedentePersonalBll bllap = new AntecedentePersonalBll();
                        tblAntecedentesPersonales antecedenteP = new tblAntecedentesPersonales();
                        antecedenteP.strDescripcion = texto;
                        antecedenteP.strUsuarioModificacion = usuario;
                        antecedenteP.datFechaModificacion = DateTime.Now;
                        antecedenteP.bitActivo = bllap.consultarAntecedentesPersonales(cdgimnasio, idMaestro).bitActivo;
                        return bllap.actualizar(antecedenteP, cdgimnasio, idMaestro);
                    case "tblDiagnosticos":
                        DiagnosticosBll bllD = new DiagnosticosBll();
                        tblDiagnosticos diagnostico = new tblDiagnosticos();
                        diagnostico.strDescripcion = texto;
                        diagnostico.strUsuarioModificacion = usuario;
                        diagnostico.datFechaModificacion = DateTime.Now;
                        diagnostico.bitActivo = bllD.consultarDiagnosticos(cdgimnasio, idMaestro).bitActivo;
                        return bllD.actualizar(diagnostico, cdgimnasio, idMaestro);
                    case "tblEvaluacionPorSistemas":
                        EvaluacionPorSistemasBll bllEs = new EvaluacionPorSistemasBll();
                        tblEvaluacionPorSistemas ps = new tblEvaluacionPorSistemas();
                        ps.strDescripcion = texto;
                        ps.strUsuarioModificacion = usuario;
                        ps.datFechaModificacion = DateTime.Now;
                        ps.bitActivo = bllEs.consultarEvaluacionesPorSistemas(cdgimnasio, idMaestro).bitActivo;
                        return bllEs.actualizar(ps, cdgimnasio, idMaestro);
                    case "tblObjetivos":
                        ObjetivosBll bllOb = new ObjetivosBll();
                        tblObjetivos objetivo = new tblObjetivos();
                        objetivo.strDescripcion = texto;
                        objetivo.strUsuarioModificacion = usuario;
                        objetivo.datFechaModificacion = DateTime.Now;
                        objetivo.bitActivo = bllOb.consultarObjetivos(cdgimnasio, idMaestro).bitActivo;
                        return bllOb.actualizar(objetivo, cdgimnasio, idMaestro);
                    case "tblPerimetros":
                        PerimetrosBll bllPr = new PerimetrosBll();
                        tblPerimetros perimetro = new tblPerimetros();
                        perimetro.strDescripcion = texto;
                        perimetro.strUsuarioModificacion = usuario;
                        perimetro.datFechaModificacion = DateTime.Now;
                        perimetro.bitActivo = bllPr.consultarPerimetros(cdgimnasio, idMaestro).bitActivo;
                        return bllPr.actualizar(perimetro, cdgimnasio, idMaestro);
                    case "tblPliegues":
                        PlieguesBll bllPg = new PlieguesBll();
                        tblPliegues pliegue = new tblPliegues();
                        pliegue.strDescripcion = texto;
                        pliegue.strUsuarioModificacion = usuario;
                        pliegue.datFechaModificacion = DateTime.Now;
                        pliegue.bitActivo = bllPg.consultarPliegues(cdgimnasio, idMaestro).bitActivo;
                        return bllPg.actualizar(pliegue, cdgimnasio, idMaestro);
                    case "tblRiesgoCaderaInferior":
                        RiesgoCaderaInferiorBll bllRci = new RiesgoCaderaInferiorBll();
                        tblRiesgoCaderaInferior riesgoci = new tblRiesgoCaderaInferior();
                        riesgoci.strDescripcion = texto;
                        riesgoci.strUsuarioModificacion = usuario;
                        riesgoci.datFechaModificacion = DateTime.Now;
                        riesgoci.bitActivo = bllRci.consultarRiesgoCaderaInferior(cdgimnasio, idMaestro).bitActivo;
                        return bllRci.actualizar(riesgoci, cdgimnasio, idMaestro);
                    case "tblRiesgoCaderaSuperior":
                        RiesgoCaderaSuperiorBll bllRcs = new RiesgoCaderaSuperiorBll();
                        tblRiesgoCaderaSuperior riesgocs = new tblRiesgoCaderaSuperior();
                        riesgocs.strDescripcion = texto;
                        riesgocs.strUsuarioModificacion = usuario;
                        riesgocs.datFechaModificacion = DateTime.Now;
                        riesgocs.bitActivo = bllRcs.consultarRiesgoCaderaSuperior(cdgimnasio, idMaestro).bitActivo;
                        return bllRcs.actualizar(riesgocs, cdgimnasio, idMaestro);
                    case "tblRiesgoEspalda":
                        RiesgoEspaldaBll bllRe = new RiesgoEspaldaBll();
                        tblRiesgoEspalda riesgoe = new tblRiesgoEspalda();
                        riesgoe.strDescripcion = texto;
                        riesgoe.strUsuarioModificacion = usuario;
                        riesgoe.datFechaModificacion = DateTime.Now;
                        riesgoe.bitActivo = bllRe.consultarRiesgoEspalda(cdgimnasio, idMaestro).bitActivo;
                        return bllRe.actualizar(riesgoe, cdgimnasio, idMaestro);
                    case "tblTipoConsultas":
                        TipoConsultaBll bllTc = new TipoConsultaBll();
                        tblTipoConsultas tipo = new tblTipoConsultas();
                        tipo.strDescripcion = texto;
                        tipo.strUsuarioModificacion = usuario;
                        tipo.datFechaModificacion = DateTime.Now;
                        tipo.bitActivo = bllTc.consultarTiposConsulta(cdgimnasio, idMaestro).bitActivo;
                        return bllTc.actualizar(tipo, cdgimnasio, idMaestro);
                    case "tblArticulaciones":
                        ArticulacionesBll bllAr = new ArticulacionesBll();
                        tblArticulaciones art = new tblArticulaciones();
                        art.strDescripcion = texto;
                        art.strUsuarioModificacion = usuario;
                        art.datFechaModificacion = DateTime.Now;
                        art.bitActivo = bllAr.consultarArticulaciones(cdgimnasio, idMaestro).bitActivo;
                        return bllAr.actualizar(art, cdgimnasio, idMaestro);
                    case "tblSegmentosCorporales":
                        SegmentosCorporalesBll bllSc = new SegmentosCorporalesBll();
                        tblSegmentosCorporales scp = new tblSegmentosCorporales();
                        scp.strDescripcion = texto;
                        scp.strUsuarioModificacion = usuario;
                        scp.datFechaModificacion = DateTime.Now;
                        scp.bitActivo = bllSc.consultarSegmentosCorporales(cdgimnasio, idMaestro).bitActivo;
                        return bllSc.actualizar(scp, cdgimnasio, idMaestro);
                    case "tblHoraAlimentacion":
                        HoraAlimentacionBll bllHa = new HoraAlimentacionBll();
                        tblHoraAlimentacion ha = new tblHoraAlimentacion();
                        ha.strDescripcion = texto;
                        ha.strUsuarioModificacion = usuario;
                        ha.datFechaModificacion = DateTime.Now;
                        ha.bitActivo = bllHa.consultarHoraAlimentacion(cdgimnasio, idMaestro).bitActivo;
                        return bllHa.actualizar(ha, cdgimnasio, idMaestro);
                    case "tblMedicamento":
                        MedicamentoBll bllMc= new MedicamentoBll();
                        tblMedicamento med = new tblMedicamento();
                        med.strDescripcion = texto;
                        med.strUsuarioModificacion = usuario;
                        med.datFechaModificacion = DateTime.Now;
                        med.bitActivo = bllMc.consultarMedicamento(cdgimnasio, idMaestro).bitActivo;
                        return bllMc.actualizar(med, cdgimnasio, idMaestro);
                    case "tblComplementoNutricional":
                        ComplementoNutricionalBll bllCn= new ComplementoNutricionalBll();
                        tblComplementoNutricional cn = new tblComplementoNutricional();
                        cn.strDescripcion = texto;
                        cn.strUsuarioModificacion = usuario;
                        cn.datFechaModificacion = DateTime.Now;
                        cn.bitActivo = bllCn.consultarComplementoNutricional(cdgimnasio, idMaestro).bitActivo;
                        return bllCn.actualizar(cn, cdgimnasio, idMaestro);
                    // gim_* entities carry their own key and company, because UpdateItem takes
                    // only the object. That is why PK_Numero and cdgimnasio are both set on it
                    // here.
                    case "tblFoodTypes":
                        FoodTypesBLL bllft = new FoodTypesBLL();
                        gim_foodTypes bllftobj = new gim_foodTypes();
                        bllftobj.Descripcion = texto;
                        bllftobj.cdgimnasio = cdgimnasio;
                        bllftobj.PK_Numero = idMaestro;
                        // getFoodTypes takes the id first and the company second, the reverse of
                        // the tbl* consultar calls above.
                        bllftobj.bit_state = bllft.getFoodTypes(idMaestro, cdgimnasio).bit_state;
                        return bllft.UpdateItem(bllftobj);
                    case "tblNutritionRecomendations":
                        NutritionRecomendationsBLL bllNR = new NutritionRecomendationsBLL();
                        gim_nutritionRecomendations nRObj = new gim_nutritionRecomendations();
                        nRObj.Descripcion = texto;
                        nRObj.cdgimnasio = cdgimnasio;
                        nRObj.PK_Numero = idMaestro;
                        nRObj.bit_state = bllNR.getNutritionRecomendations(idMaestro, cdgimnasio).bit_state;
                        return bllNR.UpdateItem(nRObj);
                    case "tblFeedingSessions":
                        FeedingSessionsBLL bllFR = new FeedingSessionsBLL();
                        gim_feedingSessions fsOmj = new gim_feedingSessions();
                        fsOmj.Descripcion = texto;
                        fsOmj.cdgimnasio = cdgimnasio;
                        fsOmj.PK_Numero = idMaestro;
                        fsOmj.bit_state = bllFR.getFeedingSessions(idMaestro, cdgimnasio).bit_state;
                        return bllFR.UpdateItem(fsOmj);
                    case "tblNutritionPatientTypes":
                        NutritionPatientTypesBLL bllNPT = new NutritionPatientTypesBLL();
                        gim_nutritionPatientTypes nptObj = new gim_nutritionPatientTypes();
                        nptObj.Descripcion = texto;
                        nptObj.cdgimnasio = cdgimnasio;
                        nptObj.PK_Numero = idMaestro;
                        nptObj.bit_state = bllNPT.getNutritionPatientTypes(idMaestro, cdgimnasio).bit_state;
                        return bllNPT.UpdateItem(nptObj);
                    case "tblFoodMeasurements":
                        FoodMeasurementsBLL bllFM = new FoodMeasurementsBLL();
                        gim_foodMeasurements fmObj = new gim_foodMeasurements();
                        fmObj.Descripcion = texto;
                        fmObj.cdgimnasio = cdgimnasio;
                        fmObj.PK_Numero = idMaestro;
                        fmObj.bit_state = bllFM.getFoodMeasurements(idMaestro, cdgimnasio).bit_state;
                        return bllFM.UpdateItem(fmObj);
                    case "tblPortionTypes":
                        PortionTypesBLL bllPT = new PortionTypesBLL();
                        gim_portionTypes ptOBj = new gim_portionTypes();
                        ptOBj.Descripcion = texto;
                        ptOBj.cdgimnasio = cdgimnasio;
                        ptOBj.PK_Numero = idMaestro;
                        ptOBj.bit_state = bllPT.getPortionTypes(idMaestro, cdgimnasio).bit_state;
                        return bllPT.UpdateItem(ptOBj);
                    // An unknown name updates nothing and returns false, which the web method
                    // reports as a failed update.
                    default:
                        return false;
                }
            }
            catch (Exception )
            {
                throw ;
            }
        }
        /// <summary>
        /// Web entry for renames. maestro is the catalog name and idMaestro arrives as text.
        /// Convert.ToInt32 throws FormatException for text such as "abc", and the catch returns
        /// that as "Error,&lt;message&gt;". The modifier is recorded as the session's
        /// NombreUsuario.
        /// </summary>
        [WebMethod]
        public static string actualizarMaestro(string idMaestro, string maestro, string texto)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = ((ObjSession)System.Web.HttpContext.Current.Session["Empleado"]);
                if (session_Emp == null)
                    return null;
                // With an int first argument and five values, this call resolves to the bool
                // worker overload above, not to this method.
                if (actualizarMaestro(Convert.ToInt32(idMaestro), maestro, texto, session_Emp.NombreUsuario, session_Emp.cdgimnasio))
                    return "Exitoso,El maestro se actualizó correctamente";
                else return "Error,No se pudo actualizar el registro";
            }
            catch (Exception ex)
            {

                return "Error," + ex.Message;
            }
        }




        /// <summary>
        /// Sets the active flag of one row. tbl* rows get an entity holding only company, flag,
        /// modifier and time, passed to the same actualizar used for renames, so no description is
        /// set on it. gim_* rows are loaded whole, have bit_state changed and are written back with
        /// UpdateItem, so the stored description travels with them. An unknown name returns false.
        /// </summary>
        public static bool habilitarMaestro(int idMaestro, bool activo, string tabla, int cdgimnasio, string usuario)
        {
            try
            {
                switch (tabla)
                {
                    case "tblAntecedentesDeportivos":
                        AntecedenteDeportivoBll bllAd = new AntecedenteDeportivoBll();
                        tblAntecedentesDeportivos antecedente = new tblAntecedentesDeportivos();
                        antecedente.intEmpresa = cdgimnasio;
                        antecedente.bitActivo = activo;
                        antecedente.strUsuarioModificacion = usuario;
                        antecedente.datFechaModificacion = DateTime.Now;
                        return bllAd.actualizar(antecedente, cdgimnasio, idMaestro);
                    case "tblAntecedentesFamiliares":
                        AntecedenteFamiliarBll bllaf = new AntecedenteFamiliarBll();
                        tblAntecedentesFamiliares antenecedentef = new tblAntecedentesFamiliares();
                        antenecedentef.intEmpresa = cdgimnasio;
                        antenecedentef.bitActivo = activo;
                        antenecedentef.strUsuarioModificacion = usuario;
                        antenecedentef.datFechaModificacion = DateTime.Now;
                        return bllaf.actualizar(antenecedentef, cdgimnasio, idMaestro);
                    case "tblAntecedentesOcupacionales":
                        AntecedenteOcupacionalBll bllAo = new AntecedenteOcupacionalBll();
                        tblAntecedentesOcupacionales antecedenteo = new tblAntecedentesOcupacionales();
                        antecedenteo.intEmpresa = cdgimnasio;
                        antecedenteo.bitActivo = activo;
                        antecedenteo.strUsuarioModificacion = usuario;
                        antecedenteo.datFechaModificacion = DateTime.Now;
                        return bllAo.actualizar(antecedenteo, cdgimnasio, idMaestro);
                    case "tblAntecedentesPersonales":
                        AntecedentePersonalBll bllap = new AntecedentePersonalBll();
                        tblAntecedentesPersonales antecedenteP = new tblAntecedentesPersonales();
                        antecedenteP.intEmpresa = cdgimnasio;
                        antecedenteP.bitActivo = activo;
                        antecedenteP.strUsuarioModificacion = usuario;
                        antecedenteP.datFechaModificacion = DateTime.Now;
                        return bllap.actualizar(antecedenteP, cdgimnasio, idMaestro);
                    case "tblDiagnosticos":
                        DiagnosticosBll bllD = new DiagnosticosBll();
                        tblDiagnosticos diag = new tblDiagnosticos();
                        diag.intEmpresa = cdgimnasio;
                        diag.bitActivo = activo;
                        diag.strUsuarioModificacion = usuario;
                        diag.datFechaModificacion = DateTime.Now;
                        return bllD.actualizar(diag, cdgimnasio, idMaestro);
                    case "tblEvaluacionPorSistemas":
                        EvaluacionPorSistemasBll bllEs = new EvaluacionPorSistemasBll();
                        tblEvaluacionPorSistemas ps = new tblEvaluacionPorSistemas();
                        ps.intEmpresa = cdgimnasio;
                        ps.bitActivo = activo;
                        ps.strUsuarioModificacion = usuario;
                        ps.datFechaModificacion = DateTime.Now;
                        return bllEs.actualizar(ps, cdgimnasio, idMaestro);
                    case "tblObjetivos":
                        ObjetivosBll bllOb = new ObjetivosBll();
                        tblObjetivos objetivo = new tblObjetivos();
                        objetivo.intEmpresa = cdgimnasio;
                        objetivo.bitActivo = activo;
                        objetivo.strUsuarioModificacion = usuario;
                        objetivo.datFechaModificacion = DateTime.Now;
                        return bllOb.actualizar(objetivo, cdgimnasio, idMaestro);
                    case "tblPerimetros":
                        PerimetrosBll bllPr = new PerimetrosBll();
                        tblPerimetros perimetro = new tblPerimetros();
                        perimetro.intEmpresa = cdgimnasio;
                        perimetro.bitActivo = activo;
                        perimetro.strUsuarioModificacion = usuario;
                        perimetro.datFechaModificacion = DateTime.Now;
                        return bllPr.actualizar(perimetro, cdgimnasio, idMaestro);
                    case "tblPliegues":
                        PlieguesBll bllPg = new PlieguesBll();
                        tblPliegues pliegue = new tblPliegues();
                        pliegue.intEmpresa = cdgimnasio;
                        pliegue.bitActivo = activo;
                        pliegue.strUsuarioModificacion = usuario;
                        pliegue.datFechaModificacion = DateTime.Now;
                        return bllPg.actualizar(pliegue, cdgimnasio, idMaestro);
                    case "tblRiesgoCaderaInferior":
                        RiesgoCaderaInferiorBll bllRci = new RiesgoCaderaInferiorBll();
                        tblRiesgoCaderaInferior riesgoci = new tblRiesgoCaderaInferior();
                        riesgoci.intEmpresa = cdgimnasio;
                        riesgoci.bitActivo = activo;
                        riesgoci.strUsuarioModificacion = usuario;
                        riesgoci.datFechaModificacion = DateTime.Now;
                        return bllRci.actualizar(riesgoci, cdgimnasio, idMaestro);
                    case "tblRiesgoCaderaSuperior":
                        RiesgoCaderaSuperiorBll bllRcs = new RiesgoCaderaSuperiorBll();
                        tblRiesgoCaderaSuperior riesgocs = new tblRiesgoCaderaSuperior();
                        riesgocs.intEmpresa = cdgimnasio;
                        riesgocs.bitActivo = activo;
                        riesgocs.strUsuarioModificacion = usuario;
                        riesgocs.datFechaModificacion = DateTime.Now;
                        return bllRcs.actualizar(riesgocs, cdgimnasio, idMaestro);
                    case "tblRiesgoEspalda":
                        RiesgoEspaldaBll bllRe = new RiesgoEspaldaBll();
                        tblRiesgoEspalda riesgoe = new tblRiesgoEspalda();
                        riesgoe.intEmpresa = cdgimnasio;
                        riesgoe.bitActivo = activo;
                        riesgoe.strUsuarioModificacion = usuario;
                        riesgoe.datFechaModificacion = DateTime.Now;
                        return bllRe.actualizar(riesgoe, cdgimnasio, idMaestro);
                    case "tblTipoConsultas":
                        TipoConsultaBll bllTc = new TipoConsultaBll();
                        tblTipoConsultas tipo = new tblTipoConsultas();
                        tipo.intEmpresa = cdgimnasio;
                        tipo.bitActivo = activo;
                        tipo.strUsuarioModificacion = usuario;
                        tipo.datFechaModificacion = DateTime.Now;
                        return bllTc.actualizar(tipo, cdgimnasio, idMaestro);
                    case "tblArticulaciones":
                        ArticulacionesBll bllAr = new ArticulacionesBll();
                        tblArticulaciones art = new tblArticulaciones();
                        art.intEmpresa = cdgimnasio;
                        art.bitActivo = activo;
                        art.strUsuarioModificacion = usuario;
                        art.datFechaModificacion = DateTime.Now;
                        return bllAr.actualizar(art, cdgimnasio, idMaestro);
                    case "tblSegmentosCorporales":
                        SegmentosCorporalesBll bllSc = new SegmentosCorporalesBll();
                        tblSegmentosCorporales scopor = new tblSegmentosCorporales();
                        scopor.intEmpresa = cdgimnasio;
                        scopor.bitActivo = activo;
                        scopor.strUsuarioModificacion = usuario;
                        scopor.datFechaModificacion = DateTime.Now;
                        return bllSc.actualizar(scopor, cdgimnasio, idMaestro);
                    case "tblHoraAlimentacion":
                        HoraAlimentacionBll bllHa = new HoraAlimentacionBll();
                        tblHoraAlimentacion hal = new tblHoraAlimentacion();
                        hal.intEmpresa = cdgimnasio;
                        hal.bitActivo = activo;
                        hal.strUsuarioModificacion = usuario;
                        hal.datFechaModificacion = DateTime.Now;
                        return bllHa.actualizar(hal, cdgimnasio, idMaestro);

                    case "tblMedicamento":
                        MedicamentoBll bllMc = new MedicamentoBll();
                        tblMedicamento med = new tblMedicamento();
                        med.intEmpresa = cdgimnasio;
                        med.bitActivo = activo;
                        med.strUsuarioModificacion = usuario;
                        med.datFechaModificacion = DateTime.Now;
                        return bllMc.actualizar(med, cdgimnasio, idMaestro);

                    case "tblComplementoNutricional":
                        ComplementoNutricionalBll bllCn = new ComplementoNutricionalBll();
                        tblComplementoNutricional cn = new tblComplementoNutricional();
                        cn.intEmpresa = cdgimnasio;
                        cn.bitActivo = activo;
                        cn.strUsuarioModificacion = usuario;
                        cn.datFechaModificacion = DateTime.Now;
                        return bllCn.actualizar(cn, cdgimnasio, idMaestro);
                    case "tblFoodTypes":
                        FoodTypesBLL bllft = new FoodTypesBLL();
                        // Loading first means UpdateItem receives the existing Descripcion, key
                        // and company along with the new state. If the get returns null for a
                        // missing row, setting bit_state throws.
                        gim_foodTypes bllFTObj = bllft.getFoodTypes(idMaestro, cdgimnasio);
                        bllFTObj.bit_state = activo;
                        return bllft.UpdateItem(bllFTObj);
                    case "tblNutritionRecomendations":
                        NutritionRecomendationsBLL bllNR = new NutritionRecomendationsBLL();
                        gim_nutritionRecomendations NRObj = bllNR.getNutritionRecomendations(idMaestro, cdgimnasio);
                        NRObj.bit_state = activo;
                        return bllNR.UpdateItem(NRObj);
                    case "tblFeedingSessions":
                        FeedingSessionsBLL bllFR = new FeedingSessionsBLL();
                        gim_feedingSessions bllFRObj = bllFR.getFeedingSessions(idMaestro, cdgimnasio);
                        bllFRObj.bit_state = activo;
                        return bllFR.UpdateItem(bllFRObj);
                    case "tblNutritionPatientTypes":
                        NutritionPatientTypesBLL bllNPT = new NutritionPatientTypesBLL();
                        gim_nutritionPatientTypes bllNPTObj = bllNPT.getNutritionPatientTypes(idMaestro, cdgimnasio);
                        bllNPTObj.bit_state = activo;
                        return bllNPT.UpdateItem(bllNPTObj);
                    case "tblFoodMeasurements":
                        FoodMeasurementsBLL bllFM = new FoodMeasurementsBLL();
                        gim_foodMeasurements bllFMObj = bllFM.getFoodMeasurements(idMaestro, cdgimnasio);
                        bllFMObj.bit_state = activo;
                        return bllFM.UpdateItem(bllFMObj);
                    case "tblPortionTypes":
                        PortionTypesBLL bllPT = new PortionTypesBLL();
                        gim_portionTypes bllPTObj = bllPT.getPortionTypes(idMaestro, cdgimnasio);
                        bllPTObj.bit_state = activo;
                        return bllPT.UpdateItem(bllPTObj);
                    default:
                        return false;
                }
            }
            catch (Exception )
            {
                throw;
            }
        }

        /// <summary>
        /// Enables one row. dato is a JSON array, and only its first element is read for idMaestro
        /// and tabla. For example, [{"idMaestro":"7","tabla":"tblPliegues"}] enables id 7 in
        /// tblPliegues, and any later elements are ignored.
        /// </summary>
        [WebMethod]
        public static string habilitarMaestro(string dato)
        {
            try
            {

                ObjSession session_Emp = new ObjSession();
                session_Emp = ((ObjSession)System.Web.HttpContext.Current.Session["Empleado"]);
                if (session_Emp == null)
                    return null;
                // DeserializeObject without a target type yields a JToken, read here through
                // dynamic, so .Value is the raw value and Convert.ToInt32 accepts both 7 and "7".
                // An empty array, a missing property or a non-numeric id throws, and the catch
                // returns "Error,<message>".
                dynamic datos = JsonConvert.DeserializeObject(dato);
                // Passes true as the flag and session_Emp.Usuario as the modifier. tabla.Value is
                // bound at run time, so it must be a JSON string to match the worker's string
                // parameter.
                if (habilitarMaestro(Convert.ToInt32(datos[0].idMaestro.Value), true, datos[0].tabla.Value, session_Emp.cdgimnasio, session_Emp.Usuario))
                    return "Exitoso,El maestro se habilito correctamente";
                else return "Error,El maestro no se pudo habilitar";
            }
            catch (Exception ex)
            {

                return "Error," + ex.Message;
            }
        }
        /// <summary>
        /// Same as habilitarMaestro except that the flag is false. It parses dato the same way and
        /// reads only the first element.
        /// </summary>
        [WebMethod]
        public static string inHabilitarMaestro(string dato)
        {
            try
            {

                ObjSession session_Emp = new ObjSession();
                session_Emp = ((ObjSession)System.Web.HttpContext.Current.Session["Empleado"]);
                if (session_Emp == null)
                    return null;
                dynamic datos = JsonConvert.DeserializeObject(dato);
                if (habilitarMaestro(Convert.ToInt32(datos[0].idMaestro.Value), false, datos[0].tabla.Value, session_Emp.cdgimnasio, session_Emp.Usuario))
                    return "Exitoso,El maestro se inhabilito correctamente";
                else return "Error,El maestro no se pudo inhabilitar";
            }
            catch (Exception ex)
            {

                return "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Deletes one row through Elimnar(cdgimnasio, id) for tbl* catalogs or DeleteItem(id,
        /// cdgimnasio) for gim_* catalogs, so the argument order differs between the two families.
        /// An unknown name returns false.
        /// </summary>
        public static bool eliminarMaestro(int idMaestro, string tabla, int cdgimnasio)
        {
            try
            {
                // Unlike habilitarMaestro, which only writes a flag, these cases call the BLL
                // delete methods.
                switch (tabla)
                {
                    case "tblAntecedentesDeportivos":
                        AntecedenteDeportivoBll bllad = new AntecedenteDeportivoBll();
                        return bllad.Elimnar(cdgimnasio, idMaestro);
                    case "tblAntecedentesFamiliares":
                        AntecedenteFamiliarBll bllaf = new AntecedenteFamiliarBll();
                        return bllaf.Elimnar(cdgimnasio, idMaestro);
                    case "tblAntecedentesOcupacionales":
                        AntecedenteOcupacionalBll bllao = new AntecedenteOcupacionalBll();
                        return bllao.Elimnar(cdgimnasio, idMaestro);
                    case "tblAntecedentesPersonales":
                        AntecedentePersonalBll bllap = new AntecedentePersonalBll();
                        return bllap.Elimnar(cdgimnasio, idMaestro);
                    case "tblDiagnosticos":
                        DiagnosticosBll bllD = new DiagnosticosBll();
                        return bllD.Elimnar(cdgimnasio, idMaestro);
                    case "tblEvaluacionPorSistemas":
                        EvaluacionPorSistemasBll bllEs = new EvaluacionPorSistemasBll();
                        return bllEs.Elimnar(cdgimnasio, idMaestro);
                    case "tblObjetivos":
                        ObjetivosBll bllOb = new ObjetivosBll();
                        return bllOb.Elimnar(cdgimnasio, idMaestro);
                    case "tblPerimetros":
                        PerimetrosBll bllPr = new PerimetrosBll();
                        return bllPr.Elimnar(cdgimnasio, idMaestro);
                    case "tblPliegues":
                        PlieguesBll bllPg = new PlieguesBll();
                        return bllPg.Elimnar(cdgimnasio, idMaestro);
                    case "tblRiesgoCaderaInferior":
                        RiesgoCaderaInferiorBll bllRci = new RiesgoCaderaInferiorBll();
                        return bllRci.Elimnar(cdgimnasio, idMaestro);
                    case "tblRiesgoCaderaSuperior":
                        RiesgoCaderaSuperiorBll bllRcs = new RiesgoCaderaSuperiorBll();
                        return bllRcs.Elimnar(cdgimnasio, idMaestro);
                    case "tblRiesgoEspalda":
                        RiesgoEspaldaBll bllRe = new RiesgoEspaldaBll();
                        return bllRe.Elimnar(cdgimnasio, idMaestro);
                    case "tblTipoConsultas":
                        TipoConsultaBll bllTc = new TipoConsultaBll();
                        return bllTc.Elimnar(cdgimnasio, idMaestro);
                    case "tblArticulaciones":
                        ArticulacionesBll bllAr = new ArticulacionesBll();
                        return bllAr.Elimnar(cdgimnasio, idMaestro);
                    case "tblSegmentosCorporales":
                        SegmentosCorporalesBll bllSc = new SegmentosCorporalesBll();
                        return bllSc.Elimnar(cdgimnasio, idMaestro);
                    case "tblHoraAlimentacion":
                        HoraAlimentacionBll bllHa = new HoraAlimentacionBll();
                        return bllHa.Elimnar(cdgimnasio, idMaestro);
                    case "tblMedicamento":
                        MedicamentoBll bllMc = new MedicamentoBll();
                        return bllMc.Elimnar(cdgimnasio, idMaestro);

                    case "tblComplementoNutricional":
                        ComplementoNutricionalBll bllCn = new ComplementoNutricionalBll();
                        return bllCn.Elimnar(cdgimnasio, idMaestro);
                    case "tblFoodTypes":
                        FoodTypesBLL bllft = new FoodTypesBLL();
                        return bllft.DeleteItem(idMaestro, cdgimnasio);
                    case "tblNutritionRecomendations":
                        NutritionRecomendationsBLL bllNR = new NutritionRecomendationsBLL();
                        return bllNR.DeleteItem(idMaestro, cdgimnasio);
                    case "tblFeedingSessions":
                        FeedingSessionsBLL bllFR = new FeedingSessionsBLL();
                        return bllFR.DeleteItem(idMaestro, cdgimnasio);
                    case "tblNutritionPatientTypes":
                        NutritionPatientTypesBLL bllNPT = new NutritionPatientTypesBLL();
                        return bllNPT.DeleteItem(idMaestro, cdgimnasio);
                    case "tblFoodMeasurements":
                        FoodMeasurementsBLL bllFM = new FoodMeasurementsBLL();
                        return bllFM.DeleteItem(idMaestro, cdgimnasio);
                    case "tblPortionTypes":
                        PortionTypesBLL bllPT = new PortionTypesBLL();
                        return bllPT.DeleteItem(idMaestro, cdgimnasio);
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                // A message containing "REFERENCE", as a database foreign-key conflict message
                // can, is replaced by a Spanish message saying the row has linked data. The test
                // is case-sensitive, and the original exception is not kept as an inner exception.
                if (ex.Message.Contains("REFERENCE"))
                {
                    // The caller sees only this text as the message, with nothing from the
                    // database error.
                    throw new Exception("No se puede eliminar  ya que tiene datos asociadas.");
                }

                // Any other error keeps its message and goes up to the web method.
                throw ex;
            }
        }
        /// <summary>
        /// Deletes one row using the first element of the JSON array in dato, parsed as in
        /// habilitarMaestro. Unlike the save and enable web methods, errors are not returned as an
        /// "Error," string. They are rethrown, so the client call fails with the exception.
        /// </summary>
        [WebMethod]
        public static string EliminarMaestro(string dato)
        {
            try
            {

                ObjSession session_Emp = new ObjSession();
                session_Emp = ((ObjSession)System.Web.HttpContext.Current.Session["Empleado"]);
                if (session_Emp == null)
                    return null;
                dynamic datos = JsonConvert.DeserializeObject(dato);
                // A JSON number or a numeric string is accepted for idMaestro. Any other value
                // throws and, like every error here, is rethrown to the caller.
                if (eliminarMaestro(Convert.ToInt32(datos[0].idMaestro.Value), datos[0].tabla.Value, session_Emp.cdgimnasio))
                    return "Exitoso,El maestro se eliminó correctamente";
                else return "Error,El maestro no se pudo eliminar";
            }
            catch (Exception ex)
            {
                // eliminarMaestro has already replaced REFERENCE messages with its own text, so
                // this check only acts on exceptions whose message still contains REFERENCE after
                // that call.
                if (ex.Message.Contains("REFERENCE"))
                {
                    throw new Exception("No se puede eliminar  ya que tiene datos asociadas.");
                }

                throw ex;
            }
        }


        #endregion
        #region clases
        /// <summary>
        /// Row shape returned to the client by cargarMaestros. The web method serializer writes
        /// each property as a JSON field of the same name.
        /// </summary>
        [System.Serializable]
        public class Maestros
        {
            /// <summary>
            /// Integer from column 0 of the source row.
            /// </summary>
            public int idMaestro { get; set; }
            /// <summary>
            /// Zero when column 1 of the source row fails the IsNumeric test.
            /// </summary>
            public int idFkMaestro { get; set; }
            /// <summary>
            /// Column 1 when it fails the IsNumeric test, otherwise column 2.
            /// </summary>
            public string descripcion { get; set; }
            /// <summary>
            /// The catalog's display name from consultarMaestro, the same for every row of one
            /// call.
            /// </summary>
            public string desTablaMaestro { get; set; }
            /// <summary>
            /// Read from intEmpresa or cdgimnasio, depending on the catalog family.
            /// </summary>
            public int idEmpresa { get; set; }
            /// <summary>
            /// Read from bitActivo or bit_state. The enable and disable web methods change this
            /// value.
            /// </summary>
            public bool bitActivo { get; set; }

        }
        #endregion

    }
}
