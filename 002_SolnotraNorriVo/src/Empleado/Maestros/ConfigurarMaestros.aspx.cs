/*
 * Runs a page where employees maintain per-gym lookup lists ("maestros") such as antecedents,
 * diagnoses, exercises, muscle groups, objectives, perimeters, folds, risks, consultation types
 * and machines. Static [WebMethod] page methods take a table name from the client and read the
 * signed-in employee from Session["Empleado"] to get the gym code. They then dispatch through
 * string switches to the matching Bll class to list, insert, enable, disable, edit or delete rows.
 * Listing runs consultarMaestro and then listMaestros, which share the table's display name
 * through a session-backed static property, so the query must run before rows are mapped. Most
 * mutating page methods reply with a "Exitoso,<text>" or "Error,<text>" string, and the first page
 * load also fills the muscle-group dropdown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using System.Web.Services;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Empleado.Maestros
{
    public partial class ConfigurarMaestros : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the readable name of the table most recently queried by consultarMaestro. The
        /// property is static, but its value lives in HttpContext.Current.Session, so each user
        /// session has its own value. It only works during a request, where HttpContext.Current is
        /// set.
        /// </summary>
        private static string descripMaestroSeleccionado
        {
            // If consultarMaestro has not yet run in this session the entry is absent, and the
            // getter returns an empty string instead of null, so desTablaMaestro in listMaestros
            // gets "" in that case.
            get { return (HttpContext.Current.Session["descripMaestroSeleccionado"] ?? "").ToString(); }
            // Written only by consultarMaestro, once for each recognised table name; an
            // unrecognised name leaves the previously stored value in place.
            set { HttpContext.Current.Session["descripMaestroSeleccionado"] = value; }
            
        }
        /// <summary>
        /// Runs on every request. It first clears the error field, and only on the first load
        /// checks the session and fills the muscle-group dropdown. Any exception in these steps is
        /// stored in hdMensajeError as "Error,&lt;message&gt;" instead of failing the page.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ObjSession usuario = new ObjSession();
                // Cleared before anything else, so an error left in the hidden field by an earlier
                // request does not survive a request that succeeds.
                hdMensajeError.Value = "";
                // The cast yields null when no employee is stored. usuario is dereferenced only
                // inside the first-load branch, after RegistrarSesion.ValidarSiHaySesion has
                // returned true.
                usuario = (ObjSession)Session["Empleado"];
                // The dropdown is only loaded on the initial request; on postbacks the code leaves
                // the list as it already is.
                if (!IsPostBack)
                {
                    // When the session check fails, the method returns before touching usuario,
                    // and the dropdown is never filled.
                    if (!RegistrarSesion.ValidarSiHaySesion())
                        return;

                    // Both loads receive the employee's gym code, which is passed both to the Bll
                    // constructor and to its query.
                    cargarGruposMusculares(usuario.cdgimnasio);
                    cargarEjercicios(usuario.cdgimnasio);
                }
            }
            catch (Exception ex)
            {
                // The "Error," prefix gives the same status-comma-text shape that the page methods
                // below return to the client.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        /// <summary>
        /// Rebuilds ddlGrupoMuscular from the gym's muscle groups, with a leading "Seleccionar"
        /// entry whose value "-1" marks that nothing is chosen. Each row must have the columns
        /// strDescripcion and intPkGrupoMuscular. A missing column makes DataRow throw
        /// ArgumentException, which Page_Load turns into an "Error," message.
        /// </summary>
        public void cargarGruposMusculares(int cdgimnasio)
        {
            GruposMuscularesBll gruposMus = new GruposMuscularesBll(cdgimnasio);
            DataTable dtGrupos = new DataTable();
            dtGrupos = gruposMus.consultarGruposMusculares(cdgimnasio);
                // With no rows, only the placeholder is inserted, and Items.Clear is not called on
                // this path.
                if (dtGrupos.Rows.Count == 0)
                {
                    ddlGrupoMuscular.Items.Insert(0, new ListItem("Seleccionar", "-1"));
                    ddlGrupoMuscular.DataBind();
                }
                else
                {
                    // Clears existing items so that calling the method again does not duplicate
                    // the groups.
                    ddlGrupoMuscular.Items.Clear();
                    foreach (DataRow dr in dtGrupos.Rows)
                    {
                        // Each row is inserted at index 0, which reverses the table's order. Rows
                        // A(1), B(2), C(3) end up listed as C, B, A.
                        ddlGrupoMuscular.Items.Insert(0, new ListItem(dr["strDescripcion"].ToString(), dr["intPkGrupoMuscular"].ToString()));
                    }

                    // Inserted after the loop, also at index 0, so the placeholder sits above
                    // every group. For the example above the final list is Seleccionar(-1), C(3),
                    // B(2), A(1).
                    ddlGrupoMuscular.Items.Insert(0, new ListItem("Seleccionar", "-1"));
                    ddlGrupoMuscular.DataBind();
            }
        }
        public void cargarEjercicios(int cdgimnasio)
        {
            EjerciciosBll ejercicios = new EjerciciosBll(cdgimnasio);
            DataTable  dtEjercicios = new DataTable();
            dtEjercicios=ejercicios.consultarEjercicios(cdgimnasio);
            foreach (DataRow dr in dtEjercicios.Rows)
            {

            }
        }

        public static int cargarEjercicio(int cdgimnasio, int idMaestro)
        {
            EjerciciosBll ejercicios = new EjerciciosBll(cdgimnasio);
            tblEjercicios eje = new tblEjercicios();
            eje = ejercicios.consultarEjercicios(cdgimnasio, idMaestro);

            return 0;
        }
        /// <summary>
        /// Maps a table name to its Bll query and returns the resulting DataTable, storing the
        /// table's display name in the session as a side effect. The switch compares strings
        /// exactly and is case-sensitive. Some Bll classes are constructed with the gym code and
        /// some without, but every query call receives cdgimnasio.
        /// </summary>
        public static DataTable consultarMaestro(string tabla, int cdgimnasio)
        {
            DataTable dtMaestro = new DataTable();
            // Each case sets descripMaestroSeleccionado before running the query, so the display
            // name is already updated even if the query then throws.
            switch (tabla)
            {
                case "tblAntecedentesDeportivos":
                    descripMaestroSeleccionado = "Antecedentes deportivos";
                    AntecedenteDeportivoBll AntecedenteDeportivo = new AntecedenteDeportivoBll(cdgimnasio);
                    // The assignment inside the return is only an expression; the table stored in
                    // dtMaestro is the same one the method returns.
                    return dtMaestro = AntecedenteDeportivo.consultarAntecedentesDeportivos(cdgimnasio);
                case "tblAntecedentesFamiliares":
                    descripMaestroSeleccionado = "Antecedentes familiares";
                    AntecedenteFamiliarBll tblAntecedentesFamiliares = new AntecedenteFamiliarBll(cdgimnasio);
                    return dtMaestro = tblAntecedentesFamiliares.consultarAntecedentesFamiliares(cdgimnasio);
                case "tblAntecedentesOcupacionales":
                    descripMaestroSeleccionado = "Antecedentes ocupacionales";
                    AntecedenteOcupacionalBll tblAntecedentesOcupacionales = new AntecedenteOcupacionalBll(cdgimnasio);
                    return dtMaestro = tblAntecedentesOcupacionales.consultarAntecedentesOcupacionales(cdgimnasio);
                case "tblAntecedentesPersonales":
                    descripMaestroSeleccionado = "Antecedentes personales";
                    AntecedentePersonalBll tblAntecedentesPersonales = new AntecedentePersonalBll(cdgimnasio);
                    return dtMaestro = tblAntecedentesPersonales.consultarAntecedentesPersonales(cdgimnasio);
                case "tblDiagnosticos":
                    descripMaestroSeleccionado = "Diagnosticos";
                    DiagnosticosBll Diagnosticos = new DiagnosticosBll(cdgimnasio);
                    return dtMaestro = Diagnosticos.consultarDiagnosticos(cdgimnasio);
                case "tblEjercicios":
                    descripMaestroSeleccionado = "Ejercicios";
                    EjerciciosBll ejercicios = new EjerciciosBll(cdgimnasio);
                    return dtMaestro = ejercicios.consultarEjercicios(cdgimnasio);
                case "tblEvaluacionPorSistemas":
                    descripMaestroSeleccionado = "Evaluación por sistemas";
                    EvaluacionPorSistemasBll tblEvaluacionPorSistemas = new EvaluacionPorSistemasBll(cdgimnasio);
                    return dtMaestro = tblEvaluacionPorSistemas.consultarEvaluacionesPorSistemas(cdgimnasio);
                case "tblGruposMusculares":
                    descripMaestroSeleccionado = "Grupos musculares";
                    GruposMuscularesBll tblGruposMusculares = new GruposMuscularesBll(cdgimnasio);
                    return dtMaestro = tblGruposMusculares.consultarGruposMusculares(cdgimnasio);
                case "tblObjetivos":
                    descripMaestroSeleccionado = "Objetivos";
                    ObjetivosBll Objetivos = new ObjetivosBll(cdgimnasio);
                    return dtMaestro = Objetivos.consultarObjetivos(cdgimnasio);
                case "tblPerimetros":
                    descripMaestroSeleccionado = "Perimetros";
                    PerimetrosBll perimetros = new PerimetrosBll();
                    return dtMaestro = perimetros.consultarPerimetros(cdgimnasio);
                case "tblPliegues":
                    descripMaestroSeleccionado = "Pliegues";
                    PlieguesBll Pliegues = new PlieguesBll();
                    return dtMaestro = Pliegues.consultarPliegues(cdgimnasio);
                case "tblRiesgoCaderaInferior":
                    descripMaestroSeleccionado = "Riesgo de cadera inferior";
                    RiesgoCaderaInferiorBll tblRiesgoCaderaInferior = new RiesgoCaderaInferiorBll();
                    return dtMaestro = tblRiesgoCaderaInferior.consultarRiesgoCaderaInferior(cdgimnasio);
                case "tblRiesgoCaderaSuperior":
                    descripMaestroSeleccionado = "Riesgo de cadera superior";
                    RiesgoCaderaSuperiorBll RiesgoCaderaSuperior = new RiesgoCaderaSuperiorBll(cdgimnasio);
                    return dtMaestro = RiesgoCaderaSuperior.consultarRiesgoCaderaSuperior(cdgimnasio);
                case "tblRiesgoEspalda":
                    descripMaestroSeleccionado = "Riesgo de espalda";
                    RiesgoEspaldaBll tblRiesgoEspalda = new RiesgoEspaldaBll(cdgimnasio);
                    return dtMaestro = tblRiesgoEspalda.consultarRiesgoEspalda(cdgimnasio);
                case "tblTipoConsultas":
                    descripMaestroSeleccionado = "Tipo de consultas";
                    TipoConsultaBll TipoConsultas = new TipoConsultaBll();
                    return dtMaestro = TipoConsultas.consultarTiposConsulta(cdgimnasio);
                // tblMaquinas can be listed here and toggled through habilitarMaestro.
                // guardarMaestro, editarMaestro and eliminarMaestro have no case for it and return
                // false.
                case "tblMaquinas":
                    descripMaestroSeleccionado = "Maquinas";
                    MaquinasBll Maquinas = new MaquinasBll();
                    return dtMaestro = Maquinas.consultarMaquinas(cdgimnasio);
            }
            // Reached only for an unrecognised table name. The session display name is left
            // untouched, and listMaestros treats null the same as an empty result.
            return null;
        }
        /// <summary>
        /// Turns the rows returned by consultarMaestro into Maestros objects for the JSON response.
        /// It returns null, not an empty list, when the table name is unknown or the query has no
        /// rows, so callers must test for null.
        /// </summary>
        public static List<Maestros> listMaestros(string tabla, int cdgimnasio)
        {
            Funciones func = new Funciones();
            List<Maestros> maestro = new List<Maestros>();
            DataTable dtMaestros = new DataTable();
            // Must run before the loop, because it stores descripMaestroSeleccionado, which every
            // mapped row copies into desTablaMaestro.
            dtMaestros = consultarMaestro(tabla,cdgimnasio);

            if (dtMaestros == null || dtMaestros.Rows.Count == 0)
                return null;

            foreach (DataRow dr in dtMaestros.Rows)
            {
                Maestros mtr = new Maestros();
                // Column 0 is taken as the primary key. A DBNull there becomes "" through
                // ToString, and Convert.ToInt32 then throws FormatException, as it does for any
                // non-integer text.
                mtr.idMaestro = Convert.ToInt32(dr[0].ToString());
                // Column 1 is read as a foreign key only when func.IsNumeric accepts its text;
                // otherwise it is 0. Example: row (5, 3, "Press banca") gives idFkMaestro 3, while
                // row (7, "Rodilla", …) gives 0.
                mtr.idFkMaestro = func.IsNumeric(dr[1].ToString()) ? Convert.ToInt32(dr[1].ToString()) : 0;
                // The same numeric test picks the description column. For (5, 3, "Press banca")
                // the text comes from column 2, giving "Press banca"; for (7, "Rodilla", …) it
                // comes from column 1, giving "Rodilla".
                mtr.descripcion = !func.IsNumeric(dr[1].ToString()) ? dr[1].ToString() : dr[2].ToString();
                // Every row gets the same display name, which consultarMaestro has just stored in
                // the session.
                mtr.desTablaMaestro = descripMaestroSeleccionado;
                // intEmpresa and bitActivo are read by name, so every listed table must expose
                // both columns or DataRow throws ArgumentException. Convert.ToBoolean accepts the
                // "True"/"False" text that a bool column produces, and throws FormatException on
                // DBNull's empty string.
                mtr.idEmpresa = Convert.ToInt32(dr["intEmpresa"].ToString());
                mtr.bitActivo = Convert.ToBoolean(dr["bitActivo"].ToString());
                maestro.Add(mtr);
            }

            return maestro;
        }
        /// <summary>
        /// Maps any table with an id in column 0 and a description in column 1 or 2 into
        /// MaquinaEjer pairs, using the same numeric test as listMaestros. The foreign key, display
        /// name, company and active flag are not read. dtMaestros must not be null.
        /// </summary>
        public static List<MaquinaEjer> listMaquinaEercicio(DataTable dtMaestros)
        {
            Funciones func = new Funciones();
            List<MaquinaEjer> maestro = new List<MaquinaEjer>();
            // Zero rows return null rather than an empty list, as in listMaestros.
            if (dtMaestros.Rows.Count == 0)
                return null;

            foreach (DataRow dr in dtMaestros.Rows)
            {
                MaquinaEjer mtr = new MaquinaEjer();
                mtr.idMaestro = Convert.ToInt32(dr[0].ToString());
                mtr.descripcion = !func.IsNumeric(dr[1].ToString()) ? dr[1].ToString() : dr[2].ToString();
                maestro.Add(mtr);
            }

            return maestro;
        }

        /// <summary>
        /// Inserts a new active row into the named table for the gym, stamped with the creating
        /// user and the server's local DateTime.Now. Each case first asks its Bll's
        /// validarRegistroUnico whether the description already exists for the gym, so a duplicate
        /// never reaches insertar. grupoMuscular is stored only for exercises. A table name with no
        /// case returns false.
        /// </summary>
        public static bool guardarMaestro(string valor, int grupoMuscular, string tabla, int cdgimnasio, string usuario, string grupoEjercicios)
        {
            switch (tabla)
            {
                case "tblAntecedentesDeportivos":
                    AntecedenteDeportivoBll AntecedenteDeportivo = new AntecedenteDeportivoBll(cdgimnasio);
                    tblAntecedentesDeportivos ades = new tblAntecedentesDeportivos();
                    ades.strDescripcion = valor;
                    ades.intEmpresa = cdgimnasio;
                    ades.bitActivo = true;
                    ades.strUsuarioCreacion = usuario;
                    ades.datFechaCreacion = DateTime.Now;
                    // A true result from validarRegistroUnico means the value is already taken.
                    // The thrown text, for example "El antecedente deportivo Natación ya existe",
                    // reaches the browser as "Error," plus that text through guardarMaestros.
                    if (AntecedenteDeportivo.validarRegistroUnico(cdgimnasio, valor))
                        throw new Exception("El antecedente deportivo " + valor + " ya existe");
                    // insertar's bool result is returned as is; guardarMaestros maps true to the
                    // success text and false to the failure text.
                    return AntecedenteDeportivo.insertar(ades);
                case "tblAntecedentesFamiliares":
                    AntecedenteFamiliarBll tblAntecedentesFamiliares = new AntecedenteFamiliarBll(cdgimnasio);
                    tblAntecedentesFamiliares aff = new tblAntecedentesFamiliares();
                    aff.strDescripcion = valor;
                    aff.intEmpresa = cdgimnasio;
                    aff.bitActivo = true;
                    aff.strUsuarioCreacion = usuario;
                    aff.datFechaCreacion = DateTime.Now;
                    if (tblAntecedentesFamiliares.validarRegistroUnico(cdgimnasio, valor))
                        throw new Exception("El antecedente familiar " + valor + " ya existe");
                    return tblAntecedentesFamiliares.insertar(aff);
                case "tblAntecedentesOcupacionales":
                    AntecedenteOcupacionalBll tblAntecedentesOcupacionales = new AntecedenteOcupacionalBll(cdgimnasio);
                    tblAntecedentesOcupacionales ao = new tblAntecedentesOcupacionales();
                    ao.strDescripcion = valor;
                    ao.intEmpresa = cdgimnasio;
                    ao.bitActivo = true;
                    ao.strUsuarioCreacion = usuario;
                    ao.datFechaCreacion = DateTime.Now;
                    if (tblAntecedentesOcupacionales.validarRegistroUnico(cdgimnasio, valor))
                        throw new Exception("El antecedente ocupacional " + valor + " ya existe");
                    return tblAntecedentesOcupacionales.insertar(ao);
                case "tblAntecedentesPersonales":
                    AntecedentePersonalBll tblAntecedentesPersonales = new AntecedentePersonalBll(cdgimnasio);
                    tblAntecedentesPersonales ap = new tblAntecedentesPersonales();
                    ap.strDescripcion = valor;
                    ap.intEmpresa = cdgimnasio;
                    ap.bitActivo = true;
                    ap.strUsuarioCreacion = usuario;
                    ap.datFechaCreacion = DateTime.Now;
                    if (tblAntecedentesPersonales.validarRegistroUnico(cdgimnasio, valor))
                        throw new Exception("El antecedente personal " + valor + " ya existe");
                    return tblAntecedentesPersonales.insertar(ap);
                case "tblDiagnosticos":
                    DiagnosticosBll diagnosticos = new DiagnosticosBll(cdgimnasio);
                    tblDiagnosticos di = new tblDiagnosticos();
                    di.strDescripcion = valor;
                    di.intEmpresa = cdgimnasio;
                    di.bitActivo = true;
                    di.strUsuarioCreacion = usuario;
                    di.datFechaCreacion = DateTime.Now;
                    if (diagnosticos.validarRegistroUnico(cdgimnasio, valor))
                        throw new Exception("El diagnostico " + valor + " ya existe");
                    return diagnosticos.insertar(di);
                case "tblEjercicios":
                    EjerciciosBll ejercicios = new EjerciciosBll(cdgimnasio);
                    tblEjercicios eje = new tblEjercicios();
                    eje.strDescripcion = valor;
                    // The muscle group is stored exactly as the caller sends it, with no check
                    // here. A -1 coming from the dropdown placeholder is therefore passed through
                    // to insertar unchanged.
                    eje.intFkGrupoMuscular = grupoMuscular;
                    eje.intEmpresa = cdgimnasio;
                    eje.bitActivo = true;
                    eje.strUsuarioCreacion = usuario;
                    eje.datFechaCreacion = DateTime.Now;
                    // The duplicate check runs on the description only; two exercises with the
                    // same name but different muscle groups are refused as duplicates if
                    // validarRegistroUnico reports a match.
                    if (ejercicios.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El ejercicio " + valor + " ya existe");
                    return ejercicios.insertar(eje);
                case "tblEvaluacionPorSistemas":
                    EvaluacionPorSistemasBll eps = new EvaluacionPorSistemasBll(cdgimnasio);
                    tblEvaluacionPorSistemas eas = new tblEvaluacionPorSistemas();
                    eas.strDescripcion = valor;
                    eas.intEmpresa = cdgimnasio;
                    eas.bitActivo = true;
                    eas.strUsuarioCreacion = usuario;
                    eas.datFechaCreacion = DateTime.Now;
                    if (eps.validarRegistroUnico(cdgimnasio, valor))
                        throw new Exception("La evaluación por sistema " + valor + " ya existe");
                    return eps.insertar(eas);
                case "tblGruposMusculares":
                    GruposMuscularesBll tblGruposMusculares = new GruposMuscularesBll(cdgimnasio);
                    tblGruposMusculares gm = new tblGruposMusculares();
                    gm.strDescripcion = valor;
                    gm.intEmpresa = cdgimnasio;
                    gm.bitActivo = true;
                    gm.strUsuarioCreacion = usuario;
                    gm.datFechaCreacion = DateTime.Now;
                    if (tblGruposMusculares.validarRegistroUnico(cdgimnasio, valor))
                        throw new Exception("El grupo muscular " + valor + " ya existe");
                    return tblGruposMusculares.insertar(gm);
                case "tblObjetivos":
                    ObjetivosBll tblObjetivos = new ObjetivosBll(cdgimnasio);
                    tblObjetivos tOb = new tblObjetivos();
                    tOb.strDescripcion = valor;
                    tOb.intEmpresa = cdgimnasio;
                    tOb.bitActivo = true;
                    tOb.strUsuarioCreacion = usuario;
                    tOb.datFechaCreacion = DateTime.Now;
                    if (tblObjetivos.validarRegistroUnico(cdgimnasio, valor))
                        throw new Exception("El objetivo " + valor + " ya existe");
                    return tblObjetivos.insertar(tOb);
                case "tblPerimetros":
                    // PerimetrosBll, PlieguesBll and TipoConsultaBll are built without the gym
                    // code; it is passed instead to validarRegistroUnico and through the entity's
                    // intEmpresa.
                    PerimetrosBll tblPerimetros = new PerimetrosBll();
                    tblPerimetros per = new tblPerimetros();
                    per.strDescripcion = valor;
                    per.intEmpresa = cdgimnasio;
                    per.bitActivo = true;
                    per.strUsuarioCreacion = usuario;
                    per.datFechaCreacion = DateTime.Now;
                    if (tblPerimetros.validarRegistroUnico(cdgimnasio, valor))
                        throw new Exception("El perimetro " + valor + " ya existe");
                    return tblPerimetros.insertar(per);
                case "tblPliegues":
                    PlieguesBll tblPliegues = new PlieguesBll();
                    tblPliegues pli = new tblPliegues();
                    pli.strDescripcion = valor;
                    pli.intEmpresa = cdgimnasio;
                    pli.bitActivo = true;
                    pli.strUsuarioCreacion = usuario;
                    pli.datFechaCreacion = DateTime.Now;
                    if (tblPliegues.validarRegistroUnico(cdgimnasio, valor))
                        throw new Exception("El pliegue " + valor + " ya existe");
                    return tblPliegues.insertar(pli);
                case "tblRiesgoCaderaInferior":
                    RiesgoCaderaInferiorBll tblRiesgoCaderaInferior = new RiesgoCaderaInferiorBll(cdgimnasio);
                    tblRiesgoCaderaInferior rci = new tblRiesgoCaderaInferior();
                    rci.strDescripcion = valor;
                    rci.intEmpresa = cdgimnasio;
                    rci.bitActivo = true;
                    rci.strUsuarioCreacion = usuario;
                    rci.datFechaCreacion = DateTime.Now;
                    if (tblRiesgoCaderaInferior.validarRegistroUnico(cdgimnasio, valor))
                        throw new Exception("El riesgo de cadera inferior " + valor + " ya existe");
                    return tblRiesgoCaderaInferior.insertar(rci);
                case "tblRiesgoCaderaSuperior":
                    RiesgoCaderaSuperiorBll tblRiesgoCaderaSuperior = new RiesgoCaderaSuperiorBll(cdgimnasio);
                    tblRiesgoCaderaSuperior rcs = new tblRiesgoCaderaSuperior();
                    rcs.strDescripcion = valor;
                    rcs.intEmpresa = cdgimnasio;
                    rcs.bitActivo = true;
                    rcs.strUsuarioCreacion = usuario;
                    rcs.datFechaCreacion = DateTime.Now;
                    if (tblRiesgoCaderaSuperior.validarRegistroUnico(cdgimnasio, valor))
                        throw new Exception("El riesgo de cadera superior " + valor + " ya existe");
                    return tblRiesgoCaderaSuperior.insertar(rcs);
                case "tblRiesgoEspalda":
                    RiesgoEspaldaBll tblRiesgoEspalda = new RiesgoEspaldaBll(cdgimnasio);
                    tblRiesgoEspalda re = new tblRiesgoEspalda();
                    re.strDescripcion = valor;
                    re.intEmpresa = cdgimnasio;
                    re.bitActivo = true;
                    re.strUsuarioCreacion = usuario;
                    re.datFechaCreacion = DateTime.Now;
                    if (tblRiesgoEspalda.validarRegistroUnico(cdgimnasio, valor))
                        throw new Exception("El riesgo de espalda " + valor + " ya existe");
                    return tblRiesgoEspalda.insertar(re);
                case "tblTipoConsultas":
                    TipoConsultaBll TipoConsultas = new TipoConsultaBll();
                    tblTipoConsultas tpc = new tblTipoConsultas();
                    tpc.strDescripcion = valor;
                    tpc.intEmpresa = cdgimnasio;
                    tpc.bitActivo = true;
                    tpc.strUsuarioCreacion = usuario;
                    tpc.datFechaCreacion = DateTime.Now;
                    if (TipoConsultas.validarRegistroUnico(cdgimnasio, valor))
                        throw new Exception("El tipo de consulta " + valor + " ya existe");
                    return TipoConsultas.insertar(tpc);
            }
            // Reached for any table name without a case. guardarMaestros then answers "Error,No se
            // pudo insertar el registro".
            return false;
        }

        /// <summary>
        /// Turns a row on or off. Each case builds an entity that carries only the company, the new
        /// bitActivo and the modification stamp, then passes it to the Bll's actualizar together
        /// with the gym code and the row id. Which columns actualizar writes is decided there.
        /// Unmatched names return false.
        /// </summary>
        public static bool habilitarMaestro(int idMaestro, bool activo, string tabla, int cdgimnasio, string usuario)
        {
            switch (tabla)
            {
                case "tblAntecedentesDeportivos":
                    AntecedenteDeportivoBll AntecedenteDeportivo = new AntecedenteDeportivoBll(cdgimnasio);
                    tblAntecedentesDeportivos mdes = new tblAntecedentesDeportivos();
                    mdes.intEmpresa = cdgimnasio;
                    // activo is true when called from the habilitarMaestro page method and false
                    // when called from inHabilitarMaestro; both page methods share this single
                    // implementation.
                    mdes.bitActivo = activo;
                    mdes.strUsuarioModificacion = usuario;
                    mdes.datFechaModificacion = DateTime.Now;
                    // The row id and gym code travel as separate arguments, because the entity
                    // built here has no key set.
                    return AntecedenteDeportivo.actualizar(mdes, cdgimnasio, idMaestro);
                case "tblAntecedentesFamiliares":
                    AntecedenteFamiliarBll tblAntecedentesFamiliares = new AntecedenteFamiliarBll(cdgimnasio);
                    tblAntecedentesFamiliares maff = new tblAntecedentesFamiliares();
                    maff.intEmpresa = cdgimnasio;
                    maff.bitActivo = activo;
                    maff.strUsuarioModificacion = usuario;
                    maff.datFechaModificacion = DateTime.Now;
                    return tblAntecedentesFamiliares.actualizar(maff, cdgimnasio, idMaestro);
                case "tblAntecedentesOcupacionales":
                    AntecedenteOcupacionalBll tblAntecedentesOcupacionales = new AntecedenteOcupacionalBll(cdgimnasio);
                    tblAntecedentesOcupacionales maot = new tblAntecedentesOcupacionales();
                    maot.intEmpresa = cdgimnasio;
                    maot.bitActivo = activo;
                    maot.strUsuarioModificacion = usuario;
                    maot.datFechaModificacion = DateTime.Now;
                    return tblAntecedentesOcupacionales.actualizar(maot, cdgimnasio, idMaestro);
                case "tblAntecedentesPersonales":
                    AntecedentePersonalBll tblAntecedentesPersonales = new AntecedentePersonalBll(cdgimnasio);
                    tblAntecedentesPersonales mapp = new tblAntecedentesPersonales();
                    mapp.intEmpresa = cdgimnasio;
                    mapp.bitActivo = activo;
                    mapp.strUsuarioModificacion = usuario;
                    mapp.datFechaModificacion = DateTime.Now;
                    return tblAntecedentesPersonales.actualizar(mapp, cdgimnasio, idMaestro);
                case "tblDiagnosticos":
                    DiagnosticosBll diagnosticos = new DiagnosticosBll(cdgimnasio);
                    tblDiagnosticos mdia = new tblDiagnosticos();
                    mdia.intEmpresa = cdgimnasio;
                    mdia.bitActivo = activo;
                    mdia.strUsuarioModificacion = usuario;
                    mdia.datFechaModificacion = DateTime.Now;
                    return diagnosticos.actualizar(mdia, cdgimnasio, idMaestro);
                case "tblEjercicios":
                    EjerciciosBll ejercicios = new EjerciciosBll(cdgimnasio);
                    tblEjercicios meje = new tblEjercicios();
                    meje.intEmpresa = cdgimnasio;
                    meje.bitActivo = activo;
                    meje.strUsuarioModificacion = usuario;
                    meje.datFechaModificacion = DateTime.Now;
                    return ejercicios.actualizar(meje, cdgimnasio, idMaestro);
                case "tblEvaluacionPorSistemas":
                    EvaluacionPorSistemasBll eps = new EvaluacionPorSistemasBll(cdgimnasio);
                    tblEvaluacionPorSistemas meas = new tblEvaluacionPorSistemas();
                    meas.intEmpresa = cdgimnasio;
                    meas.bitActivo = activo;
                    meas.strUsuarioModificacion = usuario;
                    meas.datFechaModificacion = DateTime.Now;
                    return eps.actualizar(meas, cdgimnasio, idMaestro);
                case "tblGruposMusculares":
                    GruposMuscularesBll tblGruposMusculares = new GruposMuscularesBll(cdgimnasio);
                    tblGruposMusculares mgmu = new tblGruposMusculares();
                    mgmu.intEmpresa = cdgimnasio;
                    mgmu.bitActivo = activo;
                    mgmu.strUsuarioModificacion = usuario;
                    mgmu.datFechaModificacion = DateTime.Now;
                    return tblGruposMusculares.actualizar(mgmu, cdgimnasio, idMaestro);
                case "tblObjetivos":
                    ObjetivosBll tblObjetivos = new ObjetivosBll(cdgimnasio);
                    tblObjetivos mob = new tblObjetivos();
                    mob.intEmpresa = cdgimnasio;
                    mob.bitActivo = activo;
                    mob.strUsuarioModificacion = usuario;
                    mob.datFechaModificacion = DateTime.Now;
                    return tblObjetivos.actualizar(mob, cdgimnasio, idMaestro);
                case "tblPerimetros":
                    PerimetrosBll tblPerimetros = new PerimetrosBll();
                    tblPerimetros mper = new tblPerimetros();
                    mper.intEmpresa = cdgimnasio;
                    mper.bitActivo = activo;
                    mper.strUsuarioModificacion = usuario;
                    mper.datFechaModificacion = DateTime.Now;
                    return tblPerimetros.actualizar(mper, cdgimnasio, idMaestro);
                case "tblPliegues":
                    PlieguesBll tblPliegues = new PlieguesBll();
                    tblPliegues mpli = new tblPliegues();
                    mpli.intEmpresa = cdgimnasio;
                    mpli.bitActivo = activo;
                    mpli.strUsuarioModificacion = usuario;
                    mpli.datFechaModificacion = DateTime.Now;
                    return tblPliegues.actualizar(mpli, cdgimnasio, idMaestro);
                case "tblRiesgoCaderaInferior":
                    RiesgoCaderaInferiorBll tblRiesgoCaderaInferior = new RiesgoCaderaInferiorBll(cdgimnasio);
                    tblRiesgoCaderaInferior mrci = new tblRiesgoCaderaInferior();
                    mrci.intEmpresa = cdgimnasio;
                    mrci.bitActivo = activo;
                    mrci.strUsuarioModificacion = usuario;
                    mrci.datFechaModificacion = DateTime.Now;
                    return tblRiesgoCaderaInferior.actualizar(mrci, cdgimnasio, idMaestro);
                case "tblRiesgoCaderaSuperior":
                    RiesgoCaderaSuperiorBll tblRiesgoCaderaSuperior = new RiesgoCaderaSuperiorBll(cdgimnasio);
                    tblRiesgoCaderaSuperior mrcs = new tblRiesgoCaderaSuperior();
                    mrcs.intEmpresa = cdgimnasio;
                    mrcs.bitActivo = activo;
                    mrcs.strUsuarioModificacion = usuario;
                    mrcs.datFechaModificacion = DateTime.Now;
                    return tblRiesgoCaderaSuperior.actualizar(mrcs, cdgimnasio, idMaestro);
                case "tblRiesgoEspalda":
                    RiesgoEspaldaBll tblRiesgoEspalda = new RiesgoEspaldaBll(cdgimnasio);
                    tblRiesgoEspalda mre = new tblRiesgoEspalda();
                    mre.intEmpresa = cdgimnasio;
                    mre.bitActivo = activo;
                    mre.strUsuarioModificacion = usuario;
                    mre.datFechaModificacion = DateTime.Now;
                    return tblRiesgoEspalda.actualizar(mre, cdgimnasio, idMaestro);
                case "tblTipoConsultas":
                    TipoConsultaBll TipoConsultas = new TipoConsultaBll();
                    tblTipoConsultas mtpc = new tblTipoConsultas();
                    mtpc.intEmpresa = cdgimnasio;
                    mtpc.bitActivo = activo;
                    mtpc.strUsuarioModificacion = usuario;
                    mtpc.datFechaModificacion = DateTime.Now;
                    return TipoConsultas.actualizar(mtpc, cdgimnasio, idMaestro);
                case "tblMaquinas":
                    MaquinasBll Maquinas = new MaquinasBll();
                    tblMaquinas tblMaquinas = new tblMaquinas();
                    tblMaquinas.intEmpresa = cdgimnasio;
                    tblMaquinas.bitActivo = activo;
                    tblMaquinas.strUsuarioModificacion = usuario;
                    tblMaquinas.datFechaModificacion = DateTime.Now;
                    // tblMaquinas is handled here with the same pattern, using a parameterless
                    // MaquinasBll constructor.
                    return Maquinas.actualizar(tblMaquinas, cdgimnasio, idMaestro);

            }
            // Reached when the table name matches no case; the page methods turn false into their
            // "no se pudo" error text.
            return false;
        }

        /// <summary>
        /// Changes a row's description. Each case sets strDescripcion, the company and the
        /// modification stamp, and for exercises also intFkGrupoMuscular, then calls actualizar
        /// with the gym code and row id. Unlike guardarMaestro, no validarRegistroUnico check is
        /// made before saving.
        /// </summary>
        public static bool editarMaestro(int idMaestro, string tabla, int cdgimnasio, string usuario ,string descripcion, int grupoMuscular, string grupoEjercicios)
        {
            try
            {
                switch (tabla)
                {
                    case "tblAntecedentesDeportivos":
                        AntecedenteDeportivoBll AntecedenteDeportivo = new AntecedenteDeportivoBll(cdgimnasio);
                        tblAntecedentesDeportivos mdes = new tblAntecedentesDeportivos();
                        mdes.strDescripcion = descripcion;
                        mdes.intEmpresa = cdgimnasio;
                        mdes.strUsuarioModificacion = usuario;
                        mdes.datFechaModificacion = DateTime.Now;
                        // actualizar's bool result is returned directly, and editarMaestros maps
                        // it to the success or failure text.
                        return AntecedenteDeportivo.actualizar(mdes, cdgimnasio, idMaestro);
                    case "tblAntecedentesFamiliares":
                        AntecedenteFamiliarBll tblAntecedentesFamiliares = new AntecedenteFamiliarBll(cdgimnasio);
                        tblAntecedentesFamiliares maff = new tblAntecedentesFamiliares();
                        maff.intEmpresa = cdgimnasio;
                        maff.strDescripcion = descripcion;
                        maff.strUsuarioModificacion = usuario;
                        maff.datFechaModificacion = DateTime.Now;
                        return tblAntecedentesFamiliares.actualizar(maff, cdgimnasio, idMaestro); 
                    case "tblAntecedentesOcupacionales":
                        AntecedenteOcupacionalBll tblAntecedentesOcupacionales = new AntecedenteOcupacionalBll(cdgimnasio);
                        tblAntecedentesOcupacionales maot = new tblAntecedentesOcupacionales();
                        maot.intEmpresa = cdgimnasio;
                        maot.strDescripcion = descripcion;
                        maot.strUsuarioModificacion = usuario;
                        maot.datFechaModificacion = DateTime.Now;
                        return tblAntecedentesOcupacionales.actualizar(maot, cdgimnasio, idMaestro);
                    case "tblAntecedentesPersonales":
                        AntecedentePersonalBll tblAntecedentesPersonales = new AntecedentePersonalBll(cdgimnasio);
                        tblAntecedentesPersonales mapp = new tblAntecedentesPersonales();
                        mapp.intEmpresa = cdgimnasio;
                        mapp.strDescripcion = descripcion;
                        mapp.strUsuarioModificacion = usuario;
                        mapp.datFechaModificacion = DateTime.Now;
                        return tblAntecedentesPersonales.actualizar(mapp, cdgimnasio, idMaestro);
                    case "tblDiagnosticos":
                        DiagnosticosBll diagnosticos = new DiagnosticosBll(cdgimnasio);
                        tblDiagnosticos mdia = new tblDiagnosticos();
                        mdia.intEmpresa = cdgimnasio;
                        mdia.strDescripcion = descripcion;
                        mdia.strUsuarioModificacion = usuario;
                        mdia.datFechaModificacion = DateTime.Now;
                        return diagnosticos.actualizar(mdia, cdgimnasio, idMaestro);
                    case "tblEjercicios":
                        EjerciciosBll ejercicios = new EjerciciosBll(cdgimnasio);
                        tblEjercicios meje = new tblEjercicios();
                        meje.intEmpresa = cdgimnasio;
                        meje.strDescripcion = descripcion;
                        // For exercises the muscle group is replaced along with the description,
                        // so the client must send the current group even when only the text
                        // changes.
                        meje.intFkGrupoMuscular = grupoMuscular;
                        meje.strUsuarioModificacion = usuario;
                        meje.datFechaModificacion = DateTime.Now;
                        return ejercicios.actualizar(meje, cdgimnasio, idMaestro);
                    case "tblEvaluacionPorSistemas":
                        EvaluacionPorSistemasBll eps = new EvaluacionPorSistemasBll(cdgimnasio);
                        tblEvaluacionPorSistemas meas = new tblEvaluacionPorSistemas();
                        meas.intEmpresa = cdgimnasio;
                        meas.strDescripcion = descripcion;
                        meas.strUsuarioModificacion = usuario;
                        meas.datFechaModificacion = DateTime.Now;
                        return eps.actualizar(meas, cdgimnasio, idMaestro);
                    case "tblGruposMusculares":
                        GruposMuscularesBll tblGruposMusculares = new GruposMuscularesBll(cdgimnasio);
                        tblGruposMusculares mgmu = new tblGruposMusculares();
                        mgmu.intEmpresa = cdgimnasio;
                        mgmu.strDescripcion = descripcion;
                        mgmu.strUsuarioModificacion = usuario;
                        mgmu.datFechaModificacion = DateTime.Now;
                        return tblGruposMusculares.actualizar(mgmu, cdgimnasio, idMaestro);
                    case "tblObjetivos":
                        ObjetivosBll tblObjetivos = new ObjetivosBll(cdgimnasio);
                        tblObjetivos mob = new tblObjetivos();
                        mob.intEmpresa = cdgimnasio;
                        mob.strDescripcion = descripcion;
                        mob.strUsuarioModificacion = usuario;
                        mob.datFechaModificacion = DateTime.Now;
                        return tblObjetivos.actualizar(mob, cdgimnasio, idMaestro);
                    case "tblPerimetros":
                        PerimetrosBll tblPerimetros = new PerimetrosBll();
                        tblPerimetros mper = new tblPerimetros();
                        mper.intEmpresa = cdgimnasio;
                        mper.strDescripcion = descripcion;
                        mper.strUsuarioModificacion = usuario;
                        mper.datFechaModificacion = DateTime.Now;
                        return tblPerimetros.actualizar(mper, cdgimnasio, idMaestro);
                    case "tblPliegues":
                        PlieguesBll tblPliegues = new PlieguesBll();
                        tblPliegues mpli = new tblPliegues();
                        mpli.intEmpresa = cdgimnasio;
                        mpli.strDescripcion = descripcion;
                        mpli.strUsuarioModificacion = usuario;
                        mpli.datFechaModificacion = DateTime.Now;
                        return tblPliegues.actualizar(mpli, cdgimnasio, idMaestro);
                    case "tblRiesgoCaderaInferior":
                        RiesgoCaderaInferiorBll tblRiesgoCaderaInferior = new RiesgoCaderaInferiorBll(cdgimnasio);
                        tblRiesgoCaderaInferior mrci = new tblRiesgoCaderaInferior();
                        mrci.intEmpresa = cdgimnasio;
                        mrci.strDescripcion = descripcion;
                        mrci.strUsuarioModificacion = usuario;
                        mrci.datFechaModificacion = DateTime.Now;
                        return tblRiesgoCaderaInferior.actualizar(mrci, cdgimnasio, idMaestro);
                    case "tblRiesgoCaderaSuperior":
                        RiesgoCaderaSuperiorBll tblRiesgoCaderaSuperior = new RiesgoCaderaSuperiorBll(cdgimnasio);
                        tblRiesgoCaderaSuperior mrcs = new tblRiesgoCaderaSuperior();
                        mrcs.intEmpresa = cdgimnasio;
                        mrcs.strDescripcion = descripcion;
                        mrcs.strUsuarioModificacion = usuario;
                        mrcs.datFechaModificacion = DateTime.Now;
                        return tblRiesgoCaderaSuperior.actualizar(mrcs, cdgimnasio, idMaestro);
                    case "tblRiesgoEspalda":
                        RiesgoEspaldaBll tblRiesgoEspalda = new RiesgoEspaldaBll(cdgimnasio);
                        tblRiesgoEspalda mre = new tblRiesgoEspalda();
                        mre.intEmpresa = cdgimnasio;
                        mre.strDescripcion = descripcion;
                        mre.strUsuarioModificacion = usuario;
                        mre.datFechaModificacion = DateTime.Now;
                        return tblRiesgoEspalda.actualizar(mre, cdgimnasio, idMaestro);
                    case "tblTipoConsultas":
                        TipoConsultaBll TipoConsultas = new TipoConsultaBll();
                        tblTipoConsultas mtpc = new tblTipoConsultas();
                        mtpc.intEmpresa = cdgimnasio;
                        mtpc.strDescripcion = descripcion;
                        mtpc.strUsuarioModificacion = usuario;
                        mtpc.datFechaModificacion = DateTime.Now;
                        return TipoConsultas.actualizar(mtpc, cdgimnasio, idMaestro);

                }
            }
            catch (Exception ex)
            {

                // An exception whose message contains "REFERENCE" is replaced by a fixed message
                // about associated data, and the original is not kept as the inner exception. Any
                // other exception is rethrown, and editarMaestros returns it as "Error,<message>".
                if (ex.Message.Contains("REFERENCE"))
                {
                    throw new Exception("No se puede eliminar  ya que tiene datos asociadas.");
                }

                throw ex;

            }
            // Reached only when no case matched the table name.
            return false;
        }
        /// <summary>
        /// Deletes a row by id through the named table's Bll.Elimnar for the gym. An exception
        /// whose message contains "REFERENCE" becomes the fixed "No se puede eliminar ya que tiene
        /// datos asociadas." message, and other exceptions propagate unchanged. A name with no case
        /// returns false.
        /// </summary>
        public static bool eliminarMaestro(int idMaestro, string tabla, int cdgimnasio)
        {

            try
            {
                switch (tabla)
                {
                    case "tblAntecedentesDeportivos":
                        AntecedenteDeportivoBll tblAntecedentesDeportivos = new AntecedenteDeportivoBll(cdgimnasio);
                        // Elimnar takes the gym code first and the row id second, unlike
                        // actualizar, which takes the entity, the gym code and then the id.
                        return tblAntecedentesDeportivos.Elimnar(cdgimnasio, idMaestro);
                    case "tblAntecedentesFamiliares":
                        AntecedenteFamiliarBll tblAntecedentesFamiliares = new AntecedenteFamiliarBll(cdgimnasio);
                        return tblAntecedentesFamiliares.Elimnar(cdgimnasio, idMaestro);
                    case "tblAntecedentesOcupacionales":
                        AntecedenteOcupacionalBll tblAntecedentesOcupacionales = new AntecedenteOcupacionalBll(cdgimnasio);
                        return tblAntecedentesOcupacionales.Elimnar(cdgimnasio, idMaestro);
                    case "tblAntecedentesPersonales":
                        AntecedentePersonalBll tblAntecedentesPersonales = new AntecedentePersonalBll(cdgimnasio);
                        return tblAntecedentesPersonales.Elimnar(cdgimnasio, idMaestro);
                    case "tblDiagnosticos":
                        DiagnosticosBll diagnosticos = new DiagnosticosBll(cdgimnasio);
                        return diagnosticos.Elimnar(cdgimnasio, idMaestro);
                    case "tblEjercicios":
                        EjerciciosBll tblEjercicios = new EjerciciosBll(cdgimnasio);
                        return tblEjercicios.Elimnar(cdgimnasio, idMaestro);
                    case "tblEvaluacionPorSistemas":
                        EvaluacionPorSistemasBll tblEvaluacionPorSistemas = new EvaluacionPorSistemasBll(cdgimnasio);
                        return tblEvaluacionPorSistemas.Elimnar(cdgimnasio, idMaestro);
                    case "tblGruposMusculares":
                        GruposMuscularesBll tblGruposMusculares = new GruposMuscularesBll(cdgimnasio);
                        return tblGruposMusculares.Elimnar(cdgimnasio, idMaestro);
                    case "tblObjetivos":
                        ObjetivosBll tblObjetivos = new ObjetivosBll(cdgimnasio);
                        return tblObjetivos.Elimnar(cdgimnasio, idMaestro);
                    case "tblPerimetros":
                        PerimetrosBll tblPerimetros = new PerimetrosBll();
                        return tblPerimetros.Elimnar(cdgimnasio, idMaestro);
                    case "tblPliegues":
                        PlieguesBll tblPliegues = new PlieguesBll();
                        return tblPliegues.Elimnar(cdgimnasio, idMaestro);
                    case "tblRiesgoCaderaInferior":
                        RiesgoCaderaInferiorBll tblRiesgoCaderaInferior = new RiesgoCaderaInferiorBll(cdgimnasio);
                        return tblRiesgoCaderaInferior.Elimnar(cdgimnasio, idMaestro);
                    case "tblRiesgoCaderaSuperior":
                        RiesgoCaderaSuperiorBll tblRiesgoCaderaSuperior = new RiesgoCaderaSuperiorBll(cdgimnasio);
                        return tblRiesgoCaderaSuperior.Elimnar(cdgimnasio, idMaestro);
                    case "tblRiesgoEspalda":
                        RiesgoEspaldaBll tblRiesgoEspalda = new RiesgoEspaldaBll(cdgimnasio);
                        return tblRiesgoEspalda.Elimnar(cdgimnasio, idMaestro);
                    case "tblTipoConsultas":
                        TipoConsultaBll TipoConsultas = new TipoConsultaBll();
                        return TipoConsultas.Elimnar(cdgimnasio, idMaestro);

                }
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("REFERENCE"))
                {
                    throw new Exception("No se puede eliminar  ya que tiene datos asociadas.");
                }
                throw ex;
            }
            return false;
        }

        /// <summary>
        /// Page method the client calls with a table name in dato. It returns the mapped rows, or
        /// null when no employee is in session, the name is unknown or the table is empty. Query
        /// exceptions are not caught here.
        /// </summary>
        [WebMethod]
        public static List<Maestros> cargarMaestros(string dato)
        {
            ObjSession usuario = new ObjSession();
            usuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            // Checked here because static page methods run without the page lifecycle, so
            // Page_Load's session validation never happens for these calls.
            if (usuario == null)
                return null;

            // listMaestros runs consultarMaestro first, which also refreshes the session display
            // name copied into every returned row.
            return listMaestros(dato, usuario.cdgimnasio);
        }

        /// <summary>
        /// Entry point for adding a row. It reads the gym and the employee's NombreUsuario from the
        /// session and delegates to guardarMaestro. Both a false result and any exception become an
        /// "Error,&lt;text&gt;" string, so a duplicate shows its own message to the user.
        /// </summary>
        [WebMethod]
        public static string guardarMaestros(string valor, string tabla, int grupoMuscular, string grupoEjercicios)
        {
            try
            {
                ObjSession usuario = new ObjSession();
                usuario = (ObjSession)HttpContext.Current.Session["Empleado"];
                // Returns null, not an "Error," string, when the session holds no employee.
                if (usuario == null)
                    return null;

                // guardarMaestro takes grupoMuscular before tabla, the reverse of this method's
                // own parameter order.
                if (guardarMaestro(valor, grupoMuscular, tabla, usuario.cdgimnasio, usuario.NombreUsuario, grupoEjercicios))
                    return "Exitoso,El masestro se registró correctamente";
                else
                    return "Error,No se pudo insertar el registro";

            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }
        /// <summary>
        /// Expects dato to be a JSON array whose first element has idMaestro and tabla. For
        /// example, [{"idMaestro":"12","tabla":"tblObjetivos"}] enables row 12 of tblObjetivos, and
        /// any further elements are ignored. usuario.Usuario is recorded as the modifier.
        /// </summary>
        [WebMethod]
        public static string habilitarMaestro(string dato)
        {
            try
            {
                ObjSession usuario = new ObjSession();
                usuario = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (usuario == null)
                    return null;

                // Deserialising without a target type gives a JToken, so member access is resolved
                // at run time. A missing property yields null, its .Value then throws, and the
                // catch turns that into an "Error," string.
                dynamic objPro = JsonConvert.DeserializeObject(dato);
                // Because some arguments are dynamic, the call to the five-parameter
                // habilitarMaestro overload is bound at run time. Convert.ToInt32 accepts the id
                // whether the JSON holds it as a number or as numeric text.
                if (habilitarMaestro(Convert.ToInt32(objPro[0].idMaestro.Value), true, objPro[0].tabla.Value, usuario.cdgimnasio, usuario.Usuario))
                    return "Exitoso,El maestro se habilito correctamente";
                else
                    return "Error,El maestro no se pudo habilitar";
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Same JSON contract and session check as habilitarMaestro, but passes false so the row is
        /// deactivated.
        /// </summary>
        [WebMethod]
        public static string inHabilitarMaestro(string dato)
        {
            try
            {
                ObjSession usuario = new ObjSession();
                usuario = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (usuario == null)
                    return null;

                dynamic objPro = JsonConvert.DeserializeObject(dato);
                if (habilitarMaestro(Convert.ToInt32(objPro[0].idMaestro.Value), false, objPro[0].tabla.Value, usuario.cdgimnasio, usuario.Usuario))
                    return "Exitoso,El maestro se inhabilito correctamente";
                else
                    return "Error,El maestro no se pudo inhabilitar";
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }
        /// <summary>
        /// Deletes the row named by the first element of the JSON array in dato. There is no
        /// try/catch here, so exceptions from eliminarMaestro reach the page-method caller as a
        /// failed call instead of an "Error," string. This includes its fixed message for rows with
        /// associated data.
        /// </summary>
        [WebMethod]
        public static string EliminarMaestro(string dato)
        {
            ObjSession usuario = new ObjSession();
            usuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (usuario == null)
                return null;

            dynamic objPro = JsonConvert.DeserializeObject(dato);
            // Expected shape: [{"idMaestro":"7","tabla":"tblPliegues"}] deletes row 7 of
            // tblPliegues for the employee's gym.
            if (eliminarMaestro(Convert.ToInt32(objPro[0].idMaestro.Value),  objPro[0].tabla.Value, usuario.cdgimnasio))
                return "Exitoso,El maestro se eliminó correctamente";
            else
                return "Error,El maestro no se pudo eliminar";
        }

        /// <summary>
        /// Returns, as text, the integer that cargarEjercicio gives for row id in the employee's
        /// gym, or null when there is no session.
        /// </summary>
        [WebMethod]
        public static string cargarGrupoEditarMaestros(string tabla, int id)
        {
            ObjSession usuario = new ObjSession();
            usuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (usuario == null)
                return null;
            return cargarEjercicio(usuario.cdgimnasio, id).ToString();
        }

        /// <summary>
        /// Saves an edited description for row id, and for exercises also the muscle group,
        /// stamping the employee's NombreUsuario. A false result and any exception, including the
        /// "REFERENCE" translation, come back as "Error,&lt;text&gt;".
        /// </summary>
        [WebMethod]
        public static string editarMaestros(int id, string valor, string tabla, int grupoMuscular, string grupoEjercicios)
        {
            try
            {
                ObjSession usuario = new ObjSession();
                usuario = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (usuario == null)
                    return null;

                // editarMaestro takes the description after the user name, so valor goes in fifth
                // position while tabla moves to second.
                if (editarMaestro(id, tabla, usuario.cdgimnasio, usuario.NombreUsuario, valor, grupoMuscular, grupoEjercicios))
                    return "Exitoso,El masestro se actualizo correctamente";
                else
                    return "Error,No se pudo actualizar el registro";

            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }
        /// <summary>
        /// Row shape sent to the client by cargarMaestros: the key, a foreign key that is 0 when
        /// column 1 is not numeric, the description, the table's display name, the company and the
        /// active flag.
        /// </summary>
        [Serializable]
        public class Maestros
        {
            public int idMaestro { get; set; }
            public int idFkMaestro { get; set; }
            public string descripcion { get; set; }
            public string desTablaMaestro { get; set; }
            public int idEmpresa { get; set; }
            public bool bitActivo { get; set; }
        }
        /// <summary>
        /// Reduced id and description pair produced by listMaquinaEercicio, without foreign key,
        /// company or active flag.
        /// </summary>
        [Serializable]
        public class MaquinaEjer
        {
            public int idMaestro { get; set; }
            public string descripcion { get; set; }
        }
    }
}
