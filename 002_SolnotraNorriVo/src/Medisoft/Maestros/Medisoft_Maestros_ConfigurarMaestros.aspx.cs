/*
 * Backs a page that lists, adds, renames, enables, disables and deletes entries in eighteen
 * catalog tables, each picked by a table-name string. Page web methods read the employee from
 * session, take the company code from it and call a static helper. Each helper switches on the
 * table name and hands the work to that table's business-logic class. consultarMaestro writes the
 * static display label that listMaestros then copies into every item, so the label is only right
 * when read right after that call. Write methods reply with a "status,message" string.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Medisoft.Maestros
{
    /// <summary>
    /// Data work sits in static members because ASP.NET page methods marked [WebMethod] must be
    /// public static. Static members have no page instance, so they cannot use the controls or the
    /// instance session field below.
    /// </summary>
    public class Medisoft_Maestros_ConfigurarMaestros : System.Web.UI.Page
    {
        #region Controles
        /// <summary>
        /// Carries error text in the same "Error,message" form the web methods return. Page_Load
        /// clears it at the start of each request, so a message shows only for the request that set
        /// it.
        /// </summary>
        protected HiddenField hdMensajeError;
        protected HiddenField hdIdMaestro;
        protected HiddenField hdMaestro;
        protected TextBox txtDescripcionMaestroAnterior;
        protected TextBox txtDescripcionMaestro;
        #endregion

        #region Atributos
        /// <summary>
        /// Starts as an empty session object, but Page_Load replaces it with whatever is stored
        /// under "Empleado", which can be null. The static web methods cannot reach this instance
        /// field, so each one reads the session on its own.
        /// </summary>
        private ObjSession session_Emp = new global::NorriVo.Core.Session.ObjSession();
        /// <summary>
        /// Display label of the last table queried by consultarMaestro. Because it is static, one
        /// value is held for the whole application rather than one per request or per user. An
        /// unknown table name leaves it at its earlier value. listMaestros stamps it onto each item
        /// it builds.
        /// </summary>
        public static string descripMaestroSeleccionado = string.Empty;
        /// <summary>
        /// Shape of one catalog entry as sent to the browser by cargarMaestros. listMaestros fills
        /// its fields from a DataRow, some by column position and some by column name.
        /// </summary>
        [Serializable]
        public class Maestros
        {
            public int idMaestro { get; set; }
            /// <summary>
            /// Zero when the row's second column fails the numeric test in listMaestros. In that
            /// case the description is taken from that column instead.
            /// </summary>
            public int idFkMaestro { get; set; }
            public string descripcion { get; set; }
            /// <summary>
            /// Copied from descripMaestroSeleccionado, so every item in one list carries the same
            /// label.
            /// </summary>
            public string desTablaMaestro { get; set; }
            public int idEmpresa { get; set; }
            /// <summary>
            /// Parsed from the row's "bitActivo" text with Convert.ToBoolean, which accepts "True"
            /// or "False" in any letter case.
            /// </summary>
            public Boolean bitActivo { get; set; }
        }
        #endregion

        #region Page_Load
        /// <summary>
        /// Guards only the first, non-postback request: with no employee in session, the browser is
        /// sent to the employee default page. A postback with a missing session is not checked
        /// here. The web methods do their own session checks and return null in that case.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Cleared first so that a message from an earlier request does not carry over into
                // this one.
                hdMensajeError.Value = "";
                session_Emp = (ObjSession)Session["Empleado"];
                // The session check is skipped on postbacks, so a session that expires after the
                // page loads is caught only by the web methods.
                if (!IsPostBack)
                {
                    if (session_Emp == null)
                    {
                        // Passing false for endResponse lets the request end normally instead of
                        // aborting the thread. The return then stops any further work in this
                        // handler.
                        Response.Redirect(this.ResolveUrl("~/Empleado/Default.aspx"), false);
                        return;
                    }                   
                }
            }
            catch (Exception ex)
            {
                // Same "Error,"-prefixed form as the web method replies, with the exception
                // message after the comma.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Maps a table name to its business-logic class and returns that class's rows for the
        /// company code, setting the display label first as a side effect. Every case both sets
        /// descripMaestroSeleccionado and returns, so for a known name the label and the data
        /// always belong to the same table. A name outside the eighteen cases falls through to a
        /// null return with no label change. Names are matched exactly and case-sensitively.
        /// </summary>
        public static DataTable consultarMaestro(string tabla,int cdgimnasio)
        {
            try
            {
                // This empty table is never handed back: each case replaces it with the query
                // result, and the unknown-name path returns null instead.
                DataTable dt = new DataTable();

                // The same eighteen table names appear in every switch in this page. A new catalog
                // table needs a case in all five switches, plus a label here.
                switch (tabla)
                {
                    case "tblAntecedentesDeportivos":
                        // The label is written before the query runs, so it has already changed
                        // even if the query then throws.
                        descripMaestroSeleccionado = "Antecedentes deportivos";
                        AntecedenteDeportivoBll antecedentesDeportivosLL = new AntecedenteDeportivoBll();
                        // Calls the one-argument (company) overload, which returns a DataTable.
                        // actualizarMaestro calls a two-argument overload of the same method for a
                        // single entry.
                        return dt = antecedentesDeportivosLL.consultarAntecedentesDeportivos(cdgimnasio);
                    case "tblAntecedentesFamiliares":
                        descripMaestroSeleccionado = "Antecedentes familiares";
                        AntecedenteFamiliarBll antecedentesFamiliaresLL = new AntecedenteFamiliarBll();
                        return dt = antecedentesFamiliaresLL.consultarAntecedentesFamiliares(cdgimnasio);
                    case "tblAntecedentesOcupacionales":
                        descripMaestroSeleccionado = "Antecedentes ocupacionales";
                        AntecedenteOcupacionalBll antecedentesocupacionesLL = new AntecedenteOcupacionalBll();
                        return dt = antecedentesocupacionesLL.consultarAntecedentesOcupacionales(cdgimnasio);
                    case "tblAntecedentesPersonales":
                        descripMaestroSeleccionado = "Antecedentes personales";
                        AntecedentePersonalBll antecedentesPersonalesLL = new AntecedentePersonalBll();
                        return dt = antecedentesPersonalesLL.consultarAntecedentesPersonales(cdgimnasio);
                    case "tblDiagnosticos":
                        descripMaestroSeleccionado = "Diagnosticos";
                        DiagnosticosBll diagnosticosLL = new DiagnosticosBll();
                        return dt = diagnosticosLL.consultarDiagnosticos(cdgimnasio);
                    case "tblEvaluacionPorSistemas":
                        descripMaestroSeleccionado = "Evaluación por sistemas";
                        EvaluacionPorSistemasBll evaluacionesPorSistemasLL = new EvaluacionPorSistemasBll();
                        return dt = evaluacionesPorSistemasLL.consultarEvaluacionesPorSistemas(cdgimnasio);
                    case "tblObjetivos":
                        descripMaestroSeleccionado = "Objetivos";
                        ObjetivosBll grupoMuscularesLL = new ObjetivosBll();
                        return dt = grupoMuscularesLL.consultarObjetivos(cdgimnasio);
                    case "tblPerimetros":
                        descripMaestroSeleccionado = "Perimetros";
                        PerimetrosBll perimetrosLL = new PerimetrosBll();
                        return dt = perimetrosLL.consultarPerimetros(cdgimnasio);
                    case "tblPliegues":
                        descripMaestroSeleccionado = "Pliegues";
                        PlieguesBll plieguesLL = new PlieguesBll();
                        return dt = plieguesLL.consultarPliegues(cdgimnasio);
                    case "tblRiesgoCaderaInferior":
                        descripMaestroSeleccionado = "Riesgo de cadera inferior";
                        RiesgoCaderaInferiorBll riesgoCaderaInferiorLL = new RiesgoCaderaInferiorBll();
                        return dt = riesgoCaderaInferiorLL.consultarRiesgoCaderaInferior(cdgimnasio);
                    case "tblRiesgoCaderaSuperior":
                        descripMaestroSeleccionado = "Riesgo de cadera superior";
                        RiesgoCaderaSuperiorBll riesgoCaderaSuperiorLL = new RiesgoCaderaSuperiorBll();
                        return dt = riesgoCaderaSuperiorLL.consultarRiesgoCaderaSuperior(cdgimnasio);
                    case "tblRiesgoEspalda":
                        descripMaestroSeleccionado = "Riesgo de espalda";
                        RiesgoEspaldaBll riesgoEspaldaLL = new RiesgoEspaldaBll();
                        return dt = riesgoEspaldaLL.consultarRiesgoEspalda(cdgimnasio);
                    case "tblTipoConsultas":
                        descripMaestroSeleccionado = "Tipo de consultas";
                        TipoConsultaBll tipoConsultasLL = new TipoConsultaBll();
                        return dt = tipoConsultasLL.consultarTiposConsulta(cdgimnasio);
                    case "tblArticulaciones":
                        descripMaestroSeleccionado = "Articulaciones";
                        ArticulacionesBll articulacionLL = new ArticulacionesBll();
                        return dt = articulacionLL.consultarArticulaciones(cdgimnasio);
                    case "tblSegmentosCorporales":
                        descripMaestroSeleccionado = "Segmentos Corporales";
                        SegmentosCorporalesBll segmentoLL = new SegmentosCorporalesBll();
                        return dt = segmentoLL.consultarSegmentosCorporales(cdgimnasio);
                    case "tblHoraAlimentacion":
                        descripMaestroSeleccionado = "Horarios de Alimentacion";
                        HoraAlimentacionBll horaAlimentacionLL = new HoraAlimentacionBll();
                        // For this table and the next two, the list query carries a "Maestro"
                        // suffix. actualizarMaestro uses a differently named single-entry query on
                        // the same class.
                        return dt = horaAlimentacionLL.consultarHoraAlimentacionMaestro(cdgimnasio);
                    case "tblMedicamento":
                        descripMaestroSeleccionado = "Medicamentos";
                        MedicamentoBll medicamentoLL = new MedicamentoBll();
                        return dt = medicamentoLL.consultarMedicamentoMaestro(cdgimnasio);
                    case "tblComplementoNutricional":
                        descripMaestroSeleccionado = "Complemento Nutricional";
                        ComplementoNutricionalBll complementoLL = new ComplementoNutricionalBll();
                        return dt = complementoLL.consultarComplementoNutricionalMaestro(cdgimnasio);
                }

                // Reached only when tabla matched none of the cases. descripMaestroSeleccionado
                // keeps whatever value it had before.
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Turns the rows from consultarMaestro into Maestros items for cargarMaestros. The id and
        /// description are read by position, and intEmpresa and bitActivo by name. Every catalog
        /// query must therefore return the id first and include those two named columns. A query
        /// with no rows yields null rather than an empty list, and the web method passes that null
        /// to the browser unchanged.
        /// </summary>
        public static List<Maestros> listMaestros(string tabla,int cdgimnasio)
        {
            try
            {
                // Funciones supplies the IsNumeric test that decides how columns 1 and 2 are read
                // for each row.
                Funciones fn = new Funciones();
                List<Maestros> lst_retorno = new List<Maestros>();
                DataTable dt = new DataTable();

                // This call also sets descripMaestroSeleccionado, which the loop reads, so it must
                // stay before the loop.
                dt = consultarMaestro(tabla, cdgimnasio);
                // An empty result returns null here, not an empty list. Callers must treat null as
                // "no entries".
                if (dt.Rows.Count == 0)
                    return null;

                foreach (DataRow r in dt.Rows)
                {
                    Maestros maestros = new Maestros();
                    // Column 0 is the entry's id. Its text goes through Convert.ToInt32, so empty
                    // or non-integer text throws FormatException and the whole call fails.
                    maestros.idMaestro = Convert.ToInt32(r[0].ToString());
                    // Column 1 is taken as a parent key when it passes fn.IsNumeric, and the
                    // description then comes from column 2. Example, if IsNumeric accepts "3" and
                    // rejects "Rodilla": the row (7, "3", "Codo") gives idFkMaestro 3 and
                    // descripcion "Codo", and the row (5, "Rodilla", …) gives idFkMaestro 0 and
                    // descripcion "Rodilla".
                    maestros.idFkMaestro = fn.IsNumeric(r[1].ToString()) ? Convert.ToInt32(r[1].ToString()) : 0;
                    // Applies the same test with the opposite outcome to the line above, so
                    // exactly one of the two readings applies to each row.
                    maestros.descripcion = !fn.IsNumeric(r[1].ToString()) ? r[1].ToString() : r[2].ToString();
                    maestros.desTablaMaestro = descripMaestroSeleccionado;
                    // intEmpresa and bitActivo are read by column name, so their position in the
                    // result set does not matter. An empty value there would still fail the
                    // conversion.
                    maestros.idEmpresa = Convert.ToInt32(r["intEmpresa"].ToString());
                    maestros.bitActivo = Convert.ToBoolean(r["bitActivo"].ToString());
                    lst_retorno.Add(maestros);
                }
                return lst_retorno;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts one new, active entry for the given company, recording the creating user and the
        /// current time. In each case the record object is filled first. Then validarRegistroUnico
        /// is asked about the company and description. A true answer throws an exception whose
        /// message includes the value, and insertar is not reached. Unknown table names return
        /// false without touching any data.
        /// </summary>
        public static bool guardarMaestro(string valor, string tabla, int cdgimnasio, string usuario)
        {
            try
            {
                // Each case pairs a business-logic class with the record class of the same table
                // name. All cases set the same five fields in the same order.
                switch (tabla)
                {
                    case "tblAntecedentesDeportivos":
                        AntecedenteDeportivoBll antecedentesDeportivosBLL = new AntecedenteDeportivoBll();
                        tblAntecedentesDeportivos antecedentesDeportivosDAL = new tblAntecedentesDeportivos();
                        antecedentesDeportivosDAL.strDescripcion = valor;
                        antecedentesDeportivosDAL.intEmpresa = cdgimnasio;
                        // New entries start active. habilitarMaestro is the only path in this page
                        // that changes the flag afterwards.
                        antecedentesDeportivosDAL.bitActivo = true;
                        antecedentesDeportivosDAL.strUsuarioCreacion = usuario;
                        // DateTime.Now is local server time, not UTC.
                        antecedentesDeportivosDAL.datFechaCreacion = DateTime.Now;
                        // When validarRegistroUnico returns true, the throw skips insertar
                        // entirely. guardarMaestros then replies "Error," plus this text. Example:
                        // saving "Rodilla" to tblArticulaciones when the check reports it exists
                        // gives "Error,la Articulación Rodilla ya existe".
                        if (antecedentesDeportivosBLL.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El antecedente deportivo " + valor + " ya existe");
                        // Returns insertar's own boolean result. A false result becomes the
                        // generic "could not insert" reply in guardarMaestros.
                        return antecedentesDeportivosBLL.insertar(antecedentesDeportivosDAL);
                    case "tblAntecedentesFamiliares":
                        AntecedenteFamiliarBll antecedenteFamiliarBll = new AntecedenteFamiliarBll();
                        tblAntecedentesFamiliares antecedenteFamiliarDal = new tblAntecedentesFamiliares();
                        antecedenteFamiliarDal.strDescripcion = valor;
                        antecedenteFamiliarDal.intEmpresa = cdgimnasio;
                        antecedenteFamiliarDal.bitActivo = true;
                        antecedenteFamiliarDal.strUsuarioCreacion = usuario;
                        antecedenteFamiliarDal.datFechaCreacion = DateTime.Now;
                        if (antecedenteFamiliarBll.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El antecedente familiar " + valor + " ya existe");
                        return antecedenteFamiliarBll.insertar(antecedenteFamiliarDal);
                    case "tblAntecedentesOcupacionales":
                        AntecedenteOcupacionalBll antecendenteOcupacionalBLL = new AntecedenteOcupacionalBll();
                        tblAntecedentesOcupacionales antecedenteOcupacinalDAL = new tblAntecedentesOcupacionales();
                        antecedenteOcupacinalDAL.strDescripcion = valor;
                        antecedenteOcupacinalDAL.intEmpresa = cdgimnasio;
                        antecedenteOcupacinalDAL.bitActivo = true;
                        antecedenteOcupacinalDAL.strUsuarioCreacion = usuario;
                        antecedenteOcupacinalDAL.datFechaCreacion = DateTime.Now;
                        if (antecendenteOcupacionalBLL.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El antecedente ocupacional " + valor + " ya existe");
                        return antecendenteOcupacionalBLL.insertar(antecedenteOcupacinalDAL);
                    case "tblAntecedentesPersonales":
                        AntecedentePersonalBll antecedentePersonalBLL = new AntecedentePersonalBll();
                        tblAntecedentesPersonales antecedentePersonalDAL = new tblAntecedentesPersonales();
                        antecedentePersonalDAL.strDescripcion = valor;
                        antecedentePersonalDAL.intEmpresa = cdgimnasio;
                        antecedentePersonalDAL.bitActivo = true;
                        antecedentePersonalDAL.strUsuarioCreacion = usuario;
                        antecedentePersonalDAL.datFechaCreacion = DateTime.Now;
                        if (antecedentePersonalBLL.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El antecedente personal " + valor + " ya existe");
                        return antecedentePersonalBLL.insertar(antecedentePersonalDAL);
                    case "tblDiagnosticos":
                        DiagnosticosBll diagnosticoBLL = new DiagnosticosBll();
                        tblDiagnosticos diagnosticoDAL = new tblDiagnosticos();
                        diagnosticoDAL.strDescripcion = valor;
                        diagnosticoDAL.intEmpresa = cdgimnasio;
                        diagnosticoDAL.bitActivo = true;
                        diagnosticoDAL.strUsuarioCreacion = usuario;
                        diagnosticoDAL.datFechaCreacion = DateTime.Now;
                        if (diagnosticoBLL.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El diagnostico " + valor + " ya existe");
                        return diagnosticoBLL.insertar(diagnosticoDAL);
                    case "tblEvaluacionPorSistemas":
                        EvaluacionPorSistemasBll evaluacionSistemaBLL = new EvaluacionPorSistemasBll();
                        tblEvaluacionPorSistemas evaluacionSistemaDAL = new tblEvaluacionPorSistemas();
                        evaluacionSistemaDAL.strDescripcion = valor;
                        evaluacionSistemaDAL.intEmpresa = cdgimnasio;
                        evaluacionSistemaDAL.bitActivo = true;
                        evaluacionSistemaDAL.strUsuarioCreacion = usuario;
                        evaluacionSistemaDAL.datFechaCreacion = DateTime.Now;
                        if (evaluacionSistemaBLL.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("La evaluación por sistema " + valor + " ya existe");
                        return evaluacionSistemaBLL.insertar(evaluacionSistemaDAL);
                    case "tblObjetivos":
                        ObjetivosBll ObjetivoBLL = new ObjetivosBll();
                        tblObjetivos ObjetivoDAL = new tblObjetivos();
                        ObjetivoDAL.strDescripcion = valor;
                        ObjetivoDAL.intEmpresa = cdgimnasio;
                        ObjetivoDAL.bitActivo = true;
                        ObjetivoDAL.strUsuarioCreacion = usuario;
                        ObjetivoDAL.datFechaCreacion = DateTime.Now;
                        if (ObjetivoBLL.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El grupo muscular " + valor + " ya existe");
                        return ObjetivoBLL.insertar(ObjetivoDAL);
                    case "tblPerimetros":
                        PerimetrosBll perimetroBLL = new PerimetrosBll();
                        tblPerimetros perimetroDAL = new tblPerimetros();
                        perimetroDAL.strDescripcion = valor;
                        perimetroDAL.intEmpresa = cdgimnasio;
                        perimetroDAL.bitActivo = true;
                        perimetroDAL.strUsuarioCreacion = usuario;
                        perimetroDAL.datFechaCreacion = DateTime.Now;
                        if (perimetroBLL.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El perimetro " + valor + " ya existe");
                        return perimetroBLL.insertar(perimetroDAL);
                    case "tblPliegues":
                        PlieguesBll plieguesBLL = new PlieguesBll();
                        tblPliegues plieguesDAL = new tblPliegues();
                        plieguesDAL.strDescripcion = valor;
                        plieguesDAL.intEmpresa = cdgimnasio;
                        plieguesDAL.bitActivo = true;
                        plieguesDAL.strUsuarioCreacion = usuario;
                        plieguesDAL.datFechaCreacion = DateTime.Now;
                        if (plieguesBLL.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El pliegue " + valor + " ya existe");
                        return plieguesBLL.insertar(plieguesDAL);
                    case "tblRiesgoCaderaInferior":
                        RiesgoCaderaInferiorBll riesgoCaderaInferiorBLL = new RiesgoCaderaInferiorBll();
                        tblRiesgoCaderaInferior riesgoCaderaInferiorDAL = new tblRiesgoCaderaInferior();
                        riesgoCaderaInferiorDAL.strDescripcion = valor;
                        riesgoCaderaInferiorDAL.intEmpresa = cdgimnasio;
                        riesgoCaderaInferiorDAL.bitActivo = true;
                        riesgoCaderaInferiorDAL.strUsuarioCreacion = usuario;
                        riesgoCaderaInferiorDAL.datFechaCreacion = DateTime.Now;
                        if (riesgoCaderaInferiorBLL.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El riesgo de cadera inferior " + valor + " ya existe");
                        return riesgoCaderaInferiorBLL.insertar(riesgoCaderaInferiorDAL);
                    case "tblRiesgoCaderaSuperior":
                        RiesgoCaderaSuperiorBll riesgoCaderaSuperiorBLL = new RiesgoCaderaSuperiorBll();
                        tblRiesgoCaderaSuperior riesgoCaderaSuperiorDAL = new tblRiesgoCaderaSuperior();
                        riesgoCaderaSuperiorDAL.strDescripcion = valor;
                        riesgoCaderaSuperiorDAL.intEmpresa = cdgimnasio;
                        riesgoCaderaSuperiorDAL.bitActivo = true;
                        riesgoCaderaSuperiorDAL.strUsuarioCreacion = usuario;
                        riesgoCaderaSuperiorDAL.datFechaCreacion = DateTime.Now;
                        if (riesgoCaderaSuperiorBLL.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El riesgo de cadera superior " + valor + " ya existe");
                        return riesgoCaderaSuperiorBLL.insertar(riesgoCaderaSuperiorDAL);
                    case "tblRiesgoEspalda":
                        RiesgoEspaldaBll riesgoEspaldaBLL = new RiesgoEspaldaBll();
                        tblRiesgoEspalda riesgoEspaldaDAL = new tblRiesgoEspalda();
                        riesgoEspaldaDAL.strDescripcion = valor;
                        riesgoEspaldaDAL.intEmpresa = cdgimnasio;
                        riesgoEspaldaDAL.bitActivo = true;
                        riesgoEspaldaDAL.strUsuarioCreacion = usuario;
                        riesgoEspaldaDAL.datFechaCreacion = DateTime.Now;
                        if (riesgoEspaldaBLL.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El riesgo de espalda " + valor + " ya existe");
                        return riesgoEspaldaBLL.insertar(riesgoEspaldaDAL);
                    case "tblTipoConsultas":
                        TipoConsultaBll TipoConsultaBLL = new TipoConsultaBll();
                        tblTipoConsultas TipoConsultaDAL = new tblTipoConsultas();
                        TipoConsultaDAL.strDescripcion = valor;
                        TipoConsultaDAL.intEmpresa = cdgimnasio;
                        TipoConsultaDAL.bitActivo = true;
                        TipoConsultaDAL.strUsuarioCreacion = usuario;
                        TipoConsultaDAL.datFechaCreacion = DateTime.Now;
                        if (TipoConsultaBLL.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El tipo de consulta " + valor + " ya existe");
                        return TipoConsultaBLL.insertar(TipoConsultaDAL);
                    case "tblArticulaciones":
                        ArticulacionesBll ArticulacionBLL = new ArticulacionesBll();
                        tblArticulaciones ArticulacionDAL = new tblArticulaciones();
                        ArticulacionDAL.strDescripcion = valor;
                        ArticulacionDAL.intEmpresa = cdgimnasio;
                        ArticulacionDAL.bitActivo = true;
                        ArticulacionDAL.strUsuarioCreacion = usuario;
                        ArticulacionDAL.datFechaCreacion = DateTime.Now;
                        if (ArticulacionBLL.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("la Articulación " + valor + " ya existe");
                        return ArticulacionBLL.insertar(ArticulacionDAL);
                    case "tblSegmentosCorporales":
                        SegmentosCorporalesBll SegmentoCorporalBLL = new SegmentosCorporalesBll();
                        tblSegmentosCorporales SegmentoCorporalDAL = new tblSegmentosCorporales();
                        SegmentoCorporalDAL.strDescripcion = valor;
                        SegmentoCorporalDAL.intEmpresa = cdgimnasio;
                        SegmentoCorporalDAL.bitActivo = true;
                        SegmentoCorporalDAL.strUsuarioCreacion = usuario;
                        SegmentoCorporalDAL.datFechaCreacion = DateTime.Now;
                        if (SegmentoCorporalBLL.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El Segmento " + valor + " ya existe");
                        return SegmentoCorporalBLL.insertar(SegmentoCorporalDAL);
                    case "tblHoraAlimentacion":
                        HoraAlimentacionBll horaAlimentacionLL = new HoraAlimentacionBll();
                        tblHoraAlimentacion HoraAlimentacionDAL = new tblHoraAlimentacion();
                        HoraAlimentacionDAL.strDescripcion = valor;
                        HoraAlimentacionDAL.intEmpresa = cdgimnasio;
                        HoraAlimentacionDAL.bitActivo = true;
                        HoraAlimentacionDAL.strUsuarioCreacion = usuario;
                        HoraAlimentacionDAL.datFechaCreacion = DateTime.Now;
                        if (horaAlimentacionLL.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El Horario de Alimentación " + valor + " ya existe");
                        return horaAlimentacionLL.insertar(HoraAlimentacionDAL);
                    case "tblMedicamento":
                        MedicamentoBll medicamentoLL = new MedicamentoBll();
                        tblMedicamento medicamentoDAL = new tblMedicamento();
                        medicamentoDAL.strDescripcion = valor;
                        medicamentoDAL.intEmpresa = cdgimnasio;
                        medicamentoDAL.bitActivo = true;
                        medicamentoDAL.strUsuarioCreacion = usuario;
                        medicamentoDAL.datFechaCreacion = DateTime.Now;
                        if (medicamentoLL.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El Medicamento " + valor + " ya existe");
                        return medicamentoLL.insertar(medicamentoDAL);
                    case "tblComplementoNutricional":
                        ComplementoNutricionalBll complementonutricioLL = new ComplementoNutricionalBll();
                        tblComplementoNutricional complementoNutricionalDAL = new tblComplementoNutricional();
                        complementoNutricionalDAL.strDescripcion = valor;
                        complementoNutricionalDAL.intEmpresa = cdgimnasio;
                        complementoNutricionalDAL.bitActivo = true;
                        complementoNutricionalDAL.strUsuarioCreacion = usuario;
                        complementoNutricionalDAL.datFechaCreacion = DateTime.Now;
                        if (complementonutricioLL.validarRegistroUnico(cdgimnasio, valor))
                            throw new Exception("El Complemento Nutricional " + valor + " ya existe");
                        return complementonutricioLL.insertar(complementoNutricionalDAL);
                    // Returning false rather than throwing makes guardarMaestros report "Error,No
                    // se pudo insertar el registro" for an unknown table name.
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Changes the description of one entry, found by company and id, and records the modifying
        /// user and time. Before saving, it fetches the stored entry and copies its active flag
        /// into the new object, so the update carries the current flag instead of leaving it unset.
        /// The company code goes to actualizar as an argument and is not set on the object. No
        /// uniqueness check runs here, unlike guardarMaestro. Its five parameters separate it from
        /// the web method of the same name.
        /// </summary>
        public static bool actualizarMaestro(int idMaestro, string tabla, string texto, string usuario, int cdgimnasio)
        {
            try
            {
                switch (tabla)
                {
                    case "tblAntecedentesDeportivos":
                        AntecedenteDeportivoBll antecedentesDeportivosBLL = new AntecedenteDeportivoBll();
                        tblAntecedentesDeportivos antecedentesDeportivosDAL = new tblAntecedentesDeportivos();
                        antecedentesDeportivosDAL.strDescripcion = texto;
                        antecedentesDeportivosDAL.strUsuarioModificacion = usuario;
                        antecedentesDeportivosDAL.datFechaModificacion = DateTime.Now;
                        // The two-argument (company, id) overload returns an object that exposes
                        // bitActivo, not a DataTable. The lookup runs before actualizar, so the
                        // stored flag is read first and then written back with the new text.
                        antecedentesDeportivosDAL.bitActivo = antecedentesDeportivosBLL.consultarAntecedentesDeportivos(cdgimnasio, idMaestro).bitActivo;
                        // The result of actualizar is returned as is. The web method turns false
                        // into "Error,No se pudo actualizar el registro".
                        return antecedentesDeportivosBLL.actualizar(antecedentesDeportivosDAL, cdgimnasio, idMaestro);
                    case "tblAntecedentesFamiliares":
                        AntecedenteFamiliarBll antecedenteFamiliarBll = new AntecedenteFamiliarBll();
                        tblAntecedentesFamiliares antecedenteFamiliarDal = new tblAntecedentesFamiliares();
                        antecedenteFamiliarDal.strDescripcion = texto;
                        antecedenteFamiliarDal.strUsuarioModificacion = usuario;
                        antecedenteFamiliarDal.datFechaModificacion = DateTime.Now;
                        antecedenteFamiliarDal.bitActivo = antecedenteFamiliarBll.consultarAntecedentesFamiliares(cdgimnasio, idMaestro).bitActivo;
                        return antecedenteFamiliarBll.actualizar(antecedenteFamiliarDal, cdgimnasio, idMaestro);
                    case "tblAntecedentesOcupacionales":
                        AntecedenteOcupacionalBll antecendenteOcupacionalBLL = new AntecedenteOcupacionalBll();
                        tblAntecedentesOcupacionales antecedenteOcupacinalDAL = new tblAntecedentesOcupacionales();
                        antecedenteOcupacinalDAL.strDescripcion = texto;
                        antecedenteOcupacinalDAL.strUsuarioModificacion = usuario;
                        antecedenteOcupacinalDAL.datFechaModificacion = DateTime.Now;
                        antecedenteOcupacinalDAL.bitActivo = antecendenteOcupacionalBLL.consultarAntecedentesOcupacionales(cdgimnasio, idMaestro).bitActivo;
                        return antecendenteOcupacionalBLL.actualizar(antecedenteOcupacinalDAL, cdgimnasio, idMaestro);
                    case "tblAntecedentesPersonales":
                        AntecedentePersonalBll antecedentePersonalBLL = new AntecedentePersonalBll();
                        tblAntecedentesPersonales antecedentePersonalDAL = new tblAntecedentesPersonales();
                        antecedentePersonalDAL.strDescripcion = texto;
                        antecedentePersonalDAL.strUsuarioModificacion = usuario;
                        antecedentePersonalDAL.datFechaModificacion = DateTime.Now;
                        antecedentePersonalDAL.bitActivo = antecedentePersonalBLL.consultarAntecedentesPersonales(cdgimnasio, idMaestro).bitActivo;
                        return antecedentePersonalBLL.actualizar(antecedentePersonalDAL, cdgimnasio, idMaestro);
                    case "tblDiagnosticos":
                        DiagnosticosBll diagnosticoBLL = new DiagnosticosBll();
                        tblDiagnosticos diagnosticoDAL = new tblDiagnosticos();
                        diagnosticoDAL.strDescripcion = texto;
                        diagnosticoDAL.strUsuarioModificacion = usuario;
                        diagnosticoDAL.datFechaModificacion = DateTime.Now;
                        diagnosticoDAL.bitActivo = diagnosticoBLL.consultarDiagnosticos(cdgimnasio, idMaestro).bitActivo;
                        return diagnosticoBLL.actualizar(diagnosticoDAL, cdgimnasio, idMaestro);
                    case "tblEvaluacionPorSistemas":
                        EvaluacionPorSistemasBll evaluacionSistemaBLL = new EvaluacionPorSistemasBll();
                        tblEvaluacionPorSistemas evaluacionSistemaDAL = new tblEvaluacionPorSistemas();
                        evaluacionSistemaDAL.strDescripcion = texto;
                        evaluacionSistemaDAL.strUsuarioModificacion = usuario;
                        evaluacionSistemaDAL.datFechaModificacion = DateTime.Now;
                        evaluacionSistemaDAL.bitActivo = evaluacionSistemaBLL.consultarEvaluacionesPorSistemas(cdgimnasio, idMaestro).bitActivo;
                        return evaluacionSistemaBLL.actualizar(evaluacionSistemaDAL, cdgimnasio, idMaestro);
                    case "tblObjetivos":
                        ObjetivosBll grupoMuscularBLL = new ObjetivosBll();
                        tblObjetivos grupoMuscularDAL = new tblObjetivos();
                        grupoMuscularDAL.strDescripcion = texto;
                        grupoMuscularDAL.strUsuarioModificacion = usuario;
                        grupoMuscularDAL.datFechaModificacion = DateTime.Now;
                        grupoMuscularDAL.bitActivo = grupoMuscularBLL.consultarObjetivos(cdgimnasio, idMaestro).bitActivo;
                        return grupoMuscularBLL.actualizar(grupoMuscularDAL, cdgimnasio, idMaestro);
                    case "tblPerimetros":
                        PerimetrosBll perimetroBLL = new PerimetrosBll();
                        tblPerimetros perimetroDAL = new tblPerimetros();
                        perimetroDAL.strDescripcion = texto;
                        perimetroDAL.strUsuarioModificacion = usuario;
                        perimetroDAL.datFechaModificacion = DateTime.Now;
                        perimetroDAL.bitActivo = perimetroBLL.consultarPerimetros(cdgimnasio, idMaestro).bitActivo;
                        return perimetroBLL.actualizar(perimetroDAL, cdgimnasio, idMaestro);
                    case "tblPliegues":
                        PlieguesBll plieguesBLL = new PlieguesBll();
                        tblPliegues plieguesDAL = new tblPliegues();
                        plieguesDAL.strDescripcion = texto;
                        plieguesDAL.strUsuarioModificacion = usuario;
                        plieguesDAL.datFechaModificacion = DateTime.Now;
                        plieguesDAL.bitActivo = plieguesBLL.consultarPliegues(cdgimnasio, idMaestro).bitActivo;
                        return plieguesBLL.actualizar(plieguesDAL, cdgimnasio, idMaestro);
                    case "tblRiesgoCaderaInferior":
                        RiesgoCaderaInferiorBll riesgoCaderaInferiorBLL = new RiesgoCaderaInferiorBll();
                        tblRiesgoCaderaInferior riesgoCaderaInferiorDAL = new tblRiesgoCaderaInferior();
                        riesgoCaderaInferiorDAL.strDescripcion = texto;
                        riesgoCaderaInferiorDAL.strUsuarioModificacion = usuario;
                        riesgoCaderaInferiorDAL.datFechaModificacion = DateTime.Now;
                        riesgoCaderaInferiorDAL.bitActivo = riesgoCaderaInferiorBLL.consultarRiesgoCaderaInferior(cdgimnasio, idMaestro).bitActivo;
                        return riesgoCaderaInferiorBLL.actualizar(riesgoCaderaInferiorDAL, cdgimnasio, idMaestro);
                    case "tblRiesgoCaderaSuperior":
                        RiesgoCaderaSuperiorBll riesgoCaderaSuperiorBLL = new RiesgoCaderaSuperiorBll();
                        tblRiesgoCaderaSuperior riesgoCaderaSuperiorDAL = new tblRiesgoCaderaSuperior();
                        riesgoCaderaSuperiorDAL.strDescripcion = texto;
                        riesgoCaderaSuperiorDAL.strUsuarioModificacion = usuario;
                        riesgoCaderaSuperiorDAL.datFechaModificacion = DateTime.Now;
                        riesgoCaderaSuperiorDAL.bitActivo = riesgoCaderaSuperiorBLL.consultarRiesgoCaderaSuperior(cdgimnasio, idMaestro).bitActivo;
                        return riesgoCaderaSuperiorBLL.actualizar(riesgoCaderaSuperiorDAL, cdgimnasio, idMaestro);
                    case "tblRiesgoEspalda":
                        RiesgoEspaldaBll riesgoEspaldaBLL = new RiesgoEspaldaBll();
                        tblRiesgoEspalda riesgoEspaldaDAL = new tblRiesgoEspalda();
                        riesgoEspaldaDAL.strDescripcion = texto;
                        riesgoEspaldaDAL.strUsuarioModificacion = usuario;
                        riesgoEspaldaDAL.datFechaModificacion = DateTime.Now;
                        riesgoEspaldaDAL.bitActivo = riesgoEspaldaBLL.consultarRiesgoEspalda(cdgimnasio, idMaestro).bitActivo;
                        return riesgoEspaldaBLL.actualizar(riesgoEspaldaDAL, cdgimnasio, idMaestro);
                    case "tblTipoConsultas":
                        TipoConsultaBll TipoConsultaBLL = new TipoConsultaBll();
                        tblTipoConsultas TipoConsultaDAL = new tblTipoConsultas();
                        TipoConsultaDAL.strDescripcion = texto;
                        TipoConsultaDAL.strUsuarioModificacion = usuario;
                        TipoConsultaDAL.datFechaModificacion = DateTime.Now;
                        TipoConsultaDAL.bitActivo = TipoConsultaBLL.consultarTiposConsulta(cdgimnasio, idMaestro).bitActivo;
                        return TipoConsultaBLL.actualizar(TipoConsultaDAL, cdgimnasio, idMaestro);
                    case "tblArticulaciones":
                        ArticulacionesBll ArticulacionBLL = new ArticulacionesBll();
                        tblArticulaciones ArticulacionDAL = new tblArticulaciones();
                        ArticulacionDAL.strDescripcion = texto;
                        ArticulacionDAL.strUsuarioModificacion = usuario;
                        ArticulacionDAL.datFechaModificacion = DateTime.Now;
                        ArticulacionDAL.bitActivo = ArticulacionBLL.consultarArticulaciones(cdgimnasio, idMaestro).bitActivo;
                        return ArticulacionBLL.actualizar(ArticulacionDAL, cdgimnasio, idMaestro);
                    case "tblSegmentosCorporales":
                        SegmentosCorporalesBll SegmentoCorporalBLL = new SegmentosCorporalesBll();
                        tblSegmentosCorporales SegmentoCorporalDAL = new tblSegmentosCorporales();
                        SegmentoCorporalDAL.strDescripcion = texto;
                        SegmentoCorporalDAL.strUsuarioModificacion = usuario;
                        SegmentoCorporalDAL.datFechaModificacion = DateTime.Now;
                        SegmentoCorporalDAL.bitActivo = SegmentoCorporalBLL.consultarSegmentosCorporales(cdgimnasio, idMaestro).bitActivo;
                        return SegmentoCorporalBLL.actualizar(SegmentoCorporalDAL, cdgimnasio, idMaestro);
                    case "tblHoraAlimentacion":
                        HoraAlimentacionBll horaAlimentacionLL = new HoraAlimentacionBll();
                        tblHoraAlimentacion HoraAlimentacionDAL = new tblHoraAlimentacion();
                        HoraAlimentacionDAL.strDescripcion = texto;
                        HoraAlimentacionDAL.strUsuarioModificacion = usuario;
                        HoraAlimentacionDAL.datFechaModificacion = DateTime.Now;
                        // For this table and the next two, the single-entry lookup has a different
                        // name from the list query that consultarMaestro uses for the same class.
                        HoraAlimentacionDAL.bitActivo = horaAlimentacionLL.consultarHoraAlimentacion(cdgimnasio, idMaestro).bitActivo;
                        return horaAlimentacionLL.actualizar(HoraAlimentacionDAL, cdgimnasio, idMaestro);
                    case "tblMedicamento":
                        MedicamentoBll medicamentoLL = new MedicamentoBll();
                        tblMedicamento medicamentoDAL = new tblMedicamento();
                        medicamentoDAL.strDescripcion = texto;
                        medicamentoDAL.strUsuarioModificacion = usuario;
                        medicamentoDAL.datFechaModificacion = DateTime.Now;
                        medicamentoDAL.bitActivo = medicamentoLL.consultarMedicamento(cdgimnasio, idMaestro).bitActivo;
                        return medicamentoLL.actualizar(medicamentoDAL, cdgimnasio, idMaestro);
                    case "tblComplementoNutricional":
                        ComplementoNutricionalBll complementoNutricionalLL = new ComplementoNutricionalBll();
                        tblComplementoNutricional complementoNutricionalDAL = new tblComplementoNutricional();
                        complementoNutricionalDAL.strDescripcion = texto;
                        complementoNutricionalDAL.strUsuarioModificacion = usuario;
                        complementoNutricionalDAL.datFechaModificacion = DateTime.Now;
                        complementoNutricionalDAL.bitActivo = complementoNutricionalLL.consultarComplementoNutricional(cdgimnasio, idMaestro).bitActivo;
                        return complementoNutricionalLL.actualizar(complementoNutricionalDAL, cdgimnasio, idMaestro);
                    // Unknown table names update nothing and return false, which the web method
                    // reports with its generic error text.
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets the active flag of one entry to activo through the same actualizar call that
        /// actualizarMaestro uses, recording who changed it and when. The object carries only the
        /// company, the flag and the audit fields; no description is set. Enabling and disabling
        /// share this method and differ only in the activo argument, which the two web methods fix
        /// to true or false.
        /// </summary>
        public static bool habilitarMaestro(int idMaestro, bool activo, string tabla, int cdgimnasio, string usuario)
        {
            try
            {
                switch (tabla)
                {
                    case "tblAntecedentesDeportivos":
                        AntecedenteDeportivoBll antecedentesDeportivosBLL = new AntecedenteDeportivoBll();
                        tblAntecedentesDeportivos antecedentesDeportivosDAL = new tblAntecedentesDeportivos();
                        // Unlike actualizarMaestro, this sets intEmpresa on the object and also
                        // passes the company to actualizar.
                        antecedentesDeportivosDAL.intEmpresa = cdgimnasio;
                        // The flag comes straight from the caller, with no lookup of its current
                        // value. Setting it to the value it already has still writes a new
                        // modification user and time.
                        antecedentesDeportivosDAL.bitActivo = activo;
                        antecedentesDeportivosDAL.strUsuarioModificacion = usuario;
                        antecedentesDeportivosDAL.datFechaModificacion = DateTime.Now;
                        return antecedentesDeportivosBLL.actualizar(antecedentesDeportivosDAL, cdgimnasio, idMaestro);
                    case "tblAntecedentesFamiliares":
                        AntecedenteFamiliarBll antecedenteFamiliarBll = new AntecedenteFamiliarBll();
                        tblAntecedentesFamiliares antecedenteFamiliarDal = new tblAntecedentesFamiliares();
                        antecedenteFamiliarDal.intEmpresa = cdgimnasio;
                        antecedenteFamiliarDal.bitActivo = activo;
                        antecedenteFamiliarDal.strUsuarioModificacion = usuario;
                        antecedenteFamiliarDal.datFechaModificacion = DateTime.Now;
                        return antecedenteFamiliarBll.actualizar(antecedenteFamiliarDal, cdgimnasio, idMaestro);
                    case "tblAntecedentesOcupacionales":
                        AntecedenteOcupacionalBll antecendenteOcupacionalBLL = new AntecedenteOcupacionalBll();
                        tblAntecedentesOcupacionales antecedenteOcupacinalDAL = new tblAntecedentesOcupacionales();
                        antecedenteOcupacinalDAL.intEmpresa = cdgimnasio;
                        antecedenteOcupacinalDAL.bitActivo = activo;
                        antecedenteOcupacinalDAL.strUsuarioModificacion = usuario;
                        antecedenteOcupacinalDAL.datFechaModificacion = DateTime.Now;
                        return antecendenteOcupacionalBLL.actualizar(antecedenteOcupacinalDAL, cdgimnasio, idMaestro);
                    case "tblAntecedentesPersonales":
                        AntecedentePersonalBll antecedentePersonalBLL = new AntecedentePersonalBll();
                        tblAntecedentesPersonales antecedentePersonalDAL = new tblAntecedentesPersonales();
                        antecedentePersonalDAL.intEmpresa = cdgimnasio;
                        antecedentePersonalDAL.bitActivo = activo;
                        antecedentePersonalDAL.strUsuarioModificacion = usuario;
                        antecedentePersonalDAL.datFechaModificacion = DateTime.Now;
                        return antecedentePersonalBLL.actualizar(antecedentePersonalDAL, cdgimnasio, idMaestro);
                    case "tblDiagnosticos":
                        DiagnosticosBll diagnosticoBLL = new DiagnosticosBll();
                        tblDiagnosticos diagnosticoDAL = new tblDiagnosticos();
                        diagnosticoDAL.intEmpresa = cdgimnasio;
                        diagnosticoDAL.bitActivo = activo;
                        diagnosticoDAL.strUsuarioModificacion = usuario;
                        diagnosticoDAL.datFechaModificacion = DateTime.Now;
                        return diagnosticoBLL.actualizar(diagnosticoDAL, cdgimnasio, idMaestro);
                    case "tblEvaluacionPorSistemas":
                        EvaluacionPorSistemasBll evaluacionSistemaBLL = new EvaluacionPorSistemasBll();
                        tblEvaluacionPorSistemas evaluacionSistemaDAL = new tblEvaluacionPorSistemas();
                        evaluacionSistemaDAL.intEmpresa = cdgimnasio;
                        evaluacionSistemaDAL.bitActivo = activo;
                        evaluacionSistemaDAL.strUsuarioModificacion = usuario;
                        evaluacionSistemaDAL.datFechaModificacion = DateTime.Now;
                        return evaluacionSistemaBLL.actualizar(evaluacionSistemaDAL, cdgimnasio, idMaestro);
                    case "tblObjetivos":
                        ObjetivosBll grupoMuscularBLL = new ObjetivosBll();
                        tblObjetivos grupoMuscularDAL = new tblObjetivos();
                        grupoMuscularDAL.intEmpresa = cdgimnasio;
                        grupoMuscularDAL.bitActivo = activo;
                        grupoMuscularDAL.strUsuarioModificacion = usuario;
                        grupoMuscularDAL.datFechaModificacion = DateTime.Now;
                        return grupoMuscularBLL.actualizar(grupoMuscularDAL, cdgimnasio, idMaestro);
                    case "tblPerimetros":
                        PerimetrosBll perimetroBLL = new PerimetrosBll();
                        tblPerimetros perimetroDAL = new tblPerimetros();
                        perimetroDAL.intEmpresa = cdgimnasio;
                        perimetroDAL.bitActivo = activo;
                        perimetroDAL.strUsuarioModificacion = usuario;
                        perimetroDAL.datFechaModificacion = DateTime.Now;
                        return perimetroBLL.actualizar(perimetroDAL, cdgimnasio, idMaestro);
                    case "tblPliegues":
                        PlieguesBll plieguesBLL = new PlieguesBll();
                        tblPliegues plieguesDAL = new tblPliegues();
                        plieguesDAL.intEmpresa = cdgimnasio;
                        plieguesDAL.bitActivo = activo;
                        plieguesDAL.strUsuarioModificacion = usuario;
                        plieguesDAL.datFechaModificacion = DateTime.Now;
                        return plieguesBLL.actualizar(plieguesDAL, cdgimnasio, idMaestro);
                    case "tblRiesgoCaderaInferior":
                        RiesgoCaderaInferiorBll riesgoCaderaInferiorBLL = new RiesgoCaderaInferiorBll();
                        tblRiesgoCaderaInferior riesgoCaderaInferiorDAL = new tblRiesgoCaderaInferior();
                        riesgoCaderaInferiorDAL.intEmpresa = cdgimnasio;
                        riesgoCaderaInferiorDAL.bitActivo = activo;
                        riesgoCaderaInferiorDAL.strUsuarioModificacion = usuario;
                        riesgoCaderaInferiorDAL.datFechaModificacion = DateTime.Now;
                        return riesgoCaderaInferiorBLL.actualizar(riesgoCaderaInferiorDAL, cdgimnasio, idMaestro);
                    case "tblRiesgoCaderaSuperior":
                        RiesgoCaderaSuperiorBll riesgoCaderaSuperiorBLL = new RiesgoCaderaSuperiorBll();
                        tblRiesgoCaderaSuperior riesgoCaderaSuperiorDAL = new tblRiesgoCaderaSuperior();
                        riesgoCaderaSuperiorDAL.intEmpresa = cdgimnasio;
                        riesgoCaderaSuperiorDAL.bitActivo = activo;
                        riesgoCaderaSuperiorDAL.strUsuarioModificacion = usuario;
                        riesgoCaderaSuperiorDAL.datFechaModificacion = DateTime.Now;
                        return riesgoCaderaSuperiorBLL.actualizar(riesgoCaderaSuperiorDAL, cdgimnasio, idMaestro);
                    case "tblRiesgoEspalda":
                        RiesgoEspaldaBll riesgoEspaldaBLL = new RiesgoEspaldaBll();
                        tblRiesgoEspalda riesgoEspaldaDAL = new tblRiesgoEspalda();
                        riesgoEspaldaDAL.intEmpresa = cdgimnasio;
                        riesgoEspaldaDAL.bitActivo = activo;
                        riesgoEspaldaDAL.strUsuarioModificacion = usuario;
                        riesgoEspaldaDAL.datFechaModificacion = DateTime.Now;
                        return riesgoEspaldaBLL.actualizar(riesgoEspaldaDAL, cdgimnasio, idMaestro);
                    case "tblTipoConsultas":
                        TipoConsultaBll TipoConsultaBLL = new TipoConsultaBll();
                        tblTipoConsultas TipoConsultaDAL = new tblTipoConsultas();
                        TipoConsultaDAL.intEmpresa = cdgimnasio;
                        TipoConsultaDAL.bitActivo = activo;
                        TipoConsultaDAL.strUsuarioModificacion = usuario;
                        TipoConsultaDAL.datFechaModificacion = DateTime.Now;
                        return TipoConsultaBLL.actualizar(TipoConsultaDAL, cdgimnasio, idMaestro);
                    case "tblArticulaciones":
                        ArticulacionesBll ArticulacionBLL = new ArticulacionesBll();
                        tblArticulaciones ArticulacionDAL = new tblArticulaciones();
                        ArticulacionDAL.intEmpresa = cdgimnasio;
                        ArticulacionDAL.bitActivo = activo;
                        ArticulacionDAL.strUsuarioModificacion = usuario;
                        ArticulacionDAL.datFechaModificacion = DateTime.Now;
                        return ArticulacionBLL.actualizar(ArticulacionDAL, cdgimnasio, idMaestro);
                    case "tblSegmentosCorporales":
                        SegmentosCorporalesBll SegmentoCorporalBLL = new SegmentosCorporalesBll();
                        tblSegmentosCorporales SegmentoCorporalDAL = new tblSegmentosCorporales();
                        SegmentoCorporalDAL.intEmpresa = cdgimnasio;
                        SegmentoCorporalDAL.bitActivo = activo;
                        SegmentoCorporalDAL.strUsuarioModificacion = usuario;
                        SegmentoCorporalDAL.datFechaModificacion = DateTime.Now;
                        return SegmentoCorporalBLL.actualizar(SegmentoCorporalDAL, cdgimnasio, idMaestro);
                    case "tblHoraAlimentacion":
                        HoraAlimentacionBll horaAlimentacionLL = new HoraAlimentacionBll();
                        tblHoraAlimentacion HoraAlimentacionDAL = new tblHoraAlimentacion();
                        HoraAlimentacionDAL.intEmpresa = cdgimnasio;
                        HoraAlimentacionDAL.bitActivo = activo;
                        HoraAlimentacionDAL.strUsuarioModificacion = usuario;
                        HoraAlimentacionDAL.datFechaModificacion = DateTime.Now;
                        return horaAlimentacionLL.actualizar(HoraAlimentacionDAL, cdgimnasio, idMaestro);
                    case "tblMedicamento":
                        MedicamentoBll medicamentoLL = new MedicamentoBll();
                        tblMedicamento medicamentoDAL = new tblMedicamento();
                        medicamentoDAL.intEmpresa = cdgimnasio;
                        medicamentoDAL.bitActivo = activo;
                        medicamentoDAL.strUsuarioModificacion = usuario;
                        medicamentoDAL.datFechaModificacion = DateTime.Now;
                        return medicamentoLL.actualizar(medicamentoDAL, cdgimnasio, idMaestro);
                    case "tblComplementoNutricional":
                        ComplementoNutricionalBll complementonitricionalLL = new ComplementoNutricionalBll();
                        tblComplementoNutricional complementoNutricionalDAL = new tblComplementoNutricional();
                        complementoNutricionalDAL.intEmpresa = cdgimnasio;
                        complementoNutricionalDAL.bitActivo = activo;
                        complementoNutricionalDAL.strUsuarioModificacion = usuario;
                        complementoNutricionalDAL.datFechaModificacion = DateTime.Now;
                        return complementonitricionalLL.actualizar(complementoNutricionalDAL, cdgimnasio, idMaestro);
                    // Unknown table names change nothing and return false. The web methods reply
                    // "Error,El maestro no se pudo habilitar" or the matching "inhabilitar" text.
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes one entry by company and id through the table's Elimnar method and returns that
        /// method's result. Unknown names return false. Exceptions from Elimnar pass up to
        /// EliminarMaestro, which replaces the message of some of them.
        /// </summary>
        public static bool eliminarMaestro(int idMaestro, string tabla, int cdgimnasio)
        {
            try
            {
                switch (tabla)
                {
                    case "tblAntecedentesDeportivos":
                        AntecedenteDeportivoBll antecedentesDeportivosBLL = new AntecedenteDeportivoBll();
                        // Elimnar takes the company code first and the id second, the reverse of
                        // this method's own parameter order.
                        return antecedentesDeportivosBLL.Elimnar(cdgimnasio, idMaestro);
                    case "tblAntecedentesFamiliares":
                        AntecedenteFamiliarBll antecedenteFamiliarBll = new AntecedenteFamiliarBll();
                        return antecedenteFamiliarBll.Elimnar(cdgimnasio, idMaestro);
                    case "tblAntecedentesOcupacionales":
                        AntecedenteOcupacionalBll antendenteOcupacionalBLL = new AntecedenteOcupacionalBll();
                        return antendenteOcupacionalBLL.Elimnar(cdgimnasio, idMaestro);
                    case "tblAntecedentesPersonales":
                        AntecedentePersonalBll antecedentePersonalBLL = new AntecedentePersonalBll();
                        return antecedentePersonalBLL.Elimnar(cdgimnasio, idMaestro);
                    case "tblDiagnosticos":
                        DiagnosticosBll diagnosticoBLL = new DiagnosticosBll();
                        return diagnosticoBLL.Elimnar(cdgimnasio, idMaestro);
                    case "tblEvaluacionPorSistemas":
                        EvaluacionPorSistemasBll evaluacionSistemaBLL = new EvaluacionPorSistemasBll();
                        return evaluacionSistemaBLL.Elimnar(cdgimnasio, idMaestro);
                    case "tblObjetivos":
                        ObjetivosBll grupoMuscularBLL = new ObjetivosBll();
                        return grupoMuscularBLL.Elimnar(cdgimnasio, idMaestro);
                    case "tblPerimetros":
                        PerimetrosBll perimetroBLL = new PerimetrosBll();
                        return perimetroBLL.Elimnar(cdgimnasio, idMaestro);
                    case "tblPliegues":
                        PlieguesBll plieguesBLL = new PlieguesBll();
                        return plieguesBLL.Elimnar(cdgimnasio, idMaestro);
                    case "tblRiesgoCaderaInferior":
                        RiesgoCaderaInferiorBll riesgoCaderaInferiorBLL = new RiesgoCaderaInferiorBll();
                        return riesgoCaderaInferiorBLL.Elimnar(cdgimnasio, idMaestro);
                    case "tblRiesgoCaderaSuperior":
                        RiesgoCaderaSuperiorBll riesgoCaderaSuperiorBLL = new RiesgoCaderaSuperiorBll();
                        return riesgoCaderaSuperiorBLL.Elimnar(cdgimnasio, idMaestro);
                    case "tblRiesgoEspalda":
                        RiesgoEspaldaBll riesgoEspaldaBLL = new RiesgoEspaldaBll();
                        return riesgoEspaldaBLL.Elimnar(cdgimnasio, idMaestro);
                    case "tblTipoConsultas":
                        TipoConsultaBll TipoConsultaBLL = new TipoConsultaBll();
                        return TipoConsultaBLL.Elimnar(cdgimnasio, idMaestro);
                    case "tblArticulaciones":
                        ArticulacionesBll ArticulacionBLL = new ArticulacionesBll();
                        return ArticulacionBLL.Elimnar(cdgimnasio, idMaestro);
                    case "tblSegmentosCorporales":
                        SegmentosCorporalesBll SegmentoCorporalBLL = new SegmentosCorporalesBll();
                        return SegmentoCorporalBLL.Elimnar(cdgimnasio, idMaestro);
                    case "tblHoraAlimentacion":
                        HoraAlimentacionBll horaAlimentacionLL = new HoraAlimentacionBll();
                        return horaAlimentacionLL.Elimnar(cdgimnasio, idMaestro);
                    case "tblMedicamento":
                        MedicamentoBll medicamentoLL = new MedicamentoBll();
                        return medicamentoLL.Elimnar(cdgimnasio, idMaestro);
                    case "tblComplementoNutricional":
                        ComplementoNutricionalBll complementoNutricionalLL = new ComplementoNutricionalBll();
                        return complementoNutricionalLL.Elimnar(cdgimnasio, idMaestro);
                    default:
                        // No case matched, so nothing is deleted and the web method replies with
                        // its "could not delete" error.
                        return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region WebMethod
        /// <summary>
        /// Returns the entries of the table named by dato for the signed-in employee's company.
        /// Every failure path ends in a null reply: no session, no rows, or an exception (an
        /// unknown name included, since listMaestros then reads Rows on the null table). The
        /// browser therefore sees the same null for an error as for an empty table.
        /// </summary>
        [WebMethod]
        public static List<Maestros> cargarMaestros(string dato)
        {
            try
            {
                // The new ObjSession is replaced at once by the stored value. A static method
                // reaches the session through HttpContext.Current because it has no page instance.
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session_Emp == null)
                    return null;
                // The request supplies only the table name. The company code comes from the
                // session.
                return listMaestros(dato, session_Emp.cdgimnasio);
            }
            catch (Exception)
            {
                // The exception is dropped here, so none of its detail reaches the browser.
                return null;
            }
        }

        /// <summary>
        /// Adds an entry with the text valor to table tabla, using the session's company code and
        /// NombreUsuario as creator. Replies are "Exitoso,…" on success and "Error,…" otherwise.
        /// When guardarMaestro throws, as for a duplicate, the exception message follows the comma.
        /// A missing session gives a null reply instead of either form.
        /// </summary>
        [WebMethod]
        public static string guardarMaestros(string valor, string tabla)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                // With no session this returns null rather than an "Error," string, so the client
                // must handle null separately.
                if (session_Emp == null)
                    return null;
                // False here means either an unknown table name or insertar returning false; both
                // share one message.
                if (guardarMaestro(valor, tabla, session_Emp.cdgimnasio, session_Emp.NombreUsuario))
                    return "Exitoso,El maestro se registró correctamente";
                else
                    return "Error,No se pudo insertar el registro";
            }
            catch (Exception ex)
            {
                // The text after the comma is the exception message as is, so duplicate messages
                // from guardarMaestro reach the user in Spanish with the submitted value embedded.
                return "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Renames an entry: idMaestro arrives as text and maestro holds the table name.
        /// Convert.ToInt32 throws FormatException on non-numeric text, which comes back as "Error,"
        /// plus that message. A null id string converts to 0 instead. Its three string parameters
        /// separate it from the five-parameter bool overload it calls.
        /// </summary>
        [WebMethod]
        public static string actualizarMaestro(string idMaestro, string maestro, string texto)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session_Emp == null)
                    return null;
                // Argument order for the helper is id, table, new text, user, company, which
                // differs from this method's own parameter order. The user recorded is
                // NombreUsuario.
                if (actualizarMaestro(Convert.ToInt32(idMaestro), maestro, texto, session_Emp.NombreUsuario, session_Emp.cdgimnasio))
                    return "Exitoso,El maestro se actualizó correctamente";
                else
                    return "Error,No se pudo actualizar el registro";
            }
            catch (Exception ex)
            {
                // Lookup or update failures, including a bad id, all come back in this single
                // "Error," form.
                return "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Enables one entry described by a JSON array in dato. Only the first element is used, and
        /// it must have idMaestro and tabla properties. Example: dato
        /// [{"idMaestro":"12","tabla":"tblPliegues"}] makes entry 12 of tblPliegues active. An
        /// empty array, a missing property or malformed JSON throws, and the reply is "Error," plus
        /// the exception message.
        /// </summary>
        [WebMethod]
        public static string habilitarMaestro(string dato)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                // A missing session gives null, not an "Error," string.
                if (session_Emp == null)
                    return null;                
                
                // DeserializeObject without a target type returns a Json.NET token, read here
                // through dynamic, so property names are checked only at run time.
                dynamic arrayMaestro = Newtonsoft.Json.JsonConvert.DeserializeObject(dato);
                
                // .Value unwraps each JSON value: a JSON number arrives as a long and a JSON
                // string as text, and Convert.ToInt32 accepts both. With dynamic arguments the
                // overload is chosen at run time, and only the five-argument bool helper fits.
                // This path records session_Emp.Usuario as the modifier, while saving and renaming
                // record NombreUsuario.
                if (habilitarMaestro(Convert.ToInt32(arrayMaestro[0].idMaestro.Value), true, arrayMaestro[0].tabla.Value, session_Emp.cdgimnasio, session_Emp.Usuario))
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
        /// Same flow and JSON shape as habilitarMaestro, but passes false, so the entry is marked
        /// inactive and stays stored. The replies use the same two forms.
        /// </summary>
        [WebMethod]
        public static string inHabilitarMaestro(string dato)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session_Emp == null)
                    return null;

                dynamic arrayMaestro = Newtonsoft.Json.JsonConvert.DeserializeObject(dato);

                // Only element 0 of the array is used; any further elements in dato are ignored.
                if (habilitarMaestro(Convert.ToInt32(arrayMaestro[0].idMaestro.Value), false, arrayMaestro[0].tabla.Value, session_Emp.cdgimnasio, session_Emp.Usuario))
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
        /// Deletes the entry named by the first element of the JSON array in dato. Unlike the other
        /// web methods, it lets exceptions escape instead of returning an "Error," string, so the
        /// client sees a failed call. A false result from eliminarMaestro still comes back as a
        /// normal "Error," reply.
        /// </summary>
        [WebMethod]
        public static string EliminarMaestro(string dato)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                // As in the other web methods, a missing session returns null before any JSON is
                // read.
                if (session_Emp == null)
                    return null;

                // Reads the same JSON shape as habilitarMaestro: element 0 with idMaestro and
                // tabla.
                dynamic arrayMaestro = Newtonsoft.Json.JsonConvert.DeserializeObject(dato);

                // The company code comes from the session. The JSON supplies only the id and the
                // table name.
                if (eliminarMaestro(Convert.ToInt32(arrayMaestro[0].idMaestro.Value), arrayMaestro[0].tabla.Value, session_Emp.cdgimnasio))
                    return "Exitoso,El maestro se eliminó correctamente";
                else
                    return "Error,El maestro no se pudo eliminar";

            }
            catch (Exception ex)
            {
                // Contains is an ordinal, case-sensitive test on the message text. Only messages
                // holding the upper-case words REFERENCE or DELETE are replaced with the Spanish
                // message about associated records. Every other exception is thrown again.
                if (ex.Message.Contains("REFERENCE") || ex.Message.Contains("DELETE"))
                {
                    throw new Exception("No se puede eliminar este maestro ya que cuenta varias respuestas asociadas.");
                }
                else
                {
                    throw ex;
                }
            }
        }
        #endregion
    }

}
