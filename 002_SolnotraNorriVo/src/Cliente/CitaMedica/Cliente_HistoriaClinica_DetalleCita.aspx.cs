/*
 * Serves the client-side page that shows the full record of one appointment from the logged-in
 * client's clinical history. Page_Load checks for a "Cliente" session object and sends visitors
 * without one to the login page. On first load it writes the gym code and appointment id into
 * hidden fields. All clinical data then reaches the browser through static [WebMethod] page
 * methods. Each one reads the same session object, checks that the appointment belongs to the
 * session's user (through CitaDelCliente or an identification comparison), then delegates to a
 * static Cargar or Listar loader. That loader runs one BLL query and copies DataTable rows into
 * the small DTO classes nested at the end. A missing session, an appointment owned by someone
 * else, an empty id or (in some methods) any failure all come back to the caller as null.
 */
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using System.Data;
using System.Web.Services;

namespace Solnotra.NorriVo.Cliente.CitaMedica
{
    /// <summary>
    /// The page class owns no state beyond its controls; every web method is static and gets its
    /// context only from HttpContext.Current.Session["Cliente"] and its arguments.
    /// </summary>
    public class Cliente_HistoriaClinica_DetalleCita : System.Web.UI.Page
    {
        /// <summary>
        /// Hidden fields are posted back with the form, so once Page_Load fills them on the first
        /// request their values survive later postbacks without being set again.
        /// </summary>
        protected HiddenField hdMensajeError;
        protected HiddenField hdIdPaciente;
        protected HiddenField hdFoto;
        protected HiddenField hdAltoRiesgo;
        /// <summary>
        /// Holds objSession.cdgimnasio, written only on the first non-postback request with a valid
        /// session.
        /// </summary>
        protected HiddenField hdCdGimnasio;
        /// <summary>
        /// Holds the raw idcita query-string value; it stays empty when the query string has no
        /// idcita, because Page_Load then skips the assignment.
        /// </summary>
        protected HiddenField hdIdCita;
        /// <summary>
        /// Declared server controls are bound by ID to the markup controls of the same ID by the
        /// Web Forms runtime. The name suffixes (DatosCita, Evaluador, Fisio, Medico, Nutri, EF,
        /// Ultimo) group them by section of the appointment detail.
        /// </summary>
        protected TextBox txtSucursal;
        protected TextBox txtIdentificacionPaciente;
        protected TextBox txtNombreCompletoPaciente;
        protected TextBox txtFechaNacimientoPaciente;
        protected TextBox txtEdadPaciente;
        protected TextBox txtGeneroPaciente;
        protected TextBox txtRHPaciente;
        protected TextBox txtEPSPaciente;
        protected TextBox txtTipoAfiliacionPaciente;
        protected TextBox txtSaludPrepagada;
        protected TextBox txtCorreoPaciente;
        protected TextBox txtTelefonoFijoPaciente;
        protected TextBox txtCelularPaciente;
        protected TextBox txtDireccionPaciente;
        protected TextBox txtOcupacionPaciente;
        protected TextBox txtNombreResponable;
        protected TextBox txtParentescoResponsable;
        protected TextBox txtTelefonoResponsable;
        protected TextBox txtNombreProfesionalDatosCita;
        protected TextBox txtTipoProfesionalDatosCita;
        protected TextBox txtFechaCitaActualDatosCita;
        protected TextBox txtHoraCitaActualDatosCita;
        protected TextBox txtNumeroCitaActualDatosCita;
        protected TextBox txtPlanActualDatosCita;
        protected TextBox txtFechaVencimientoActualDatosCita;
        protected TextBox txtNombreAcompaActualDatosCita;
        protected TextBox txtTelefonoAcompaActualDatosCita;
        protected TextBox txtParentescoAcompaActualDatosCita;
        protected TextBox txtTipoConsulta;
        protected TextBox txtNombreProfesionalEvaluador;
        protected TextBox txtTipoProfesionalEvaluador;
        protected TextBox txtFechaCitaActualEvaluador;
        protected TextBox txtHoraCitaActualEvaluador;
        protected TextBox txtNumeroCitaActualEvaluador;
        protected TextBox txtPlanActualEvaluador;
        protected TextBox txtFechaVencimientoActualEvaluador;
        protected TextBox txtNombreAcompaActualEvaluador;
        protected TextBox txtTelefonoAcompaActualEvaluador;
        protected TextBox txtParentescoAcompaActualEvaluador;
        protected TextBox txtTipoConsultaEvaluador;
        protected TextBox txtObjetivosEvaluador;
        protected TextBox txtEnfermedadActualEvaluador;
        protected TextBox txtRemisionEvaluador;
        protected TextBox txtProximoDiaCitaEvaluador;
        protected TextBox txtNombreProfesionalFisio;
        protected TextBox txtTipoProfesionalFisio;
        protected TextBox txtFechaCitaActualFisio;
        protected TextBox txtHoraCitaActualFisio;
        protected TextBox txtNumeroCitaActualFisio;
        protected TextBox txtPlanActualFisio;
        protected TextBox txtFechaVencimientoActualFisio;
        protected TextBox txtNombreAcompaActualFisio;
        protected TextBox txtTelefonoAcompaActualFisio;
        protected TextBox txtParentescoAcompaActualFisio;
        protected TextBox txtTipoConsultaFisio;
        protected TextBox txtObjetivosFisio;
        protected TextBox txtEnfermedadActualFisio;
        protected TextBox txtNumeroSesionFisio;
        protected TextBox txtValoracionFisio;
        protected TextBox txtRecomendacionFisio;
        protected TextBox txtEvolucionFisio;
        protected TextBox txtRemisionEvaluadorFisio;
        protected TextBox txtProximoDiaCitaFisio;
        protected TextBox txtNombreProfesionalMedico;
        protected TextBox txtTipoProfesionalMedico;
        protected TextBox txtFechaCitaActualMedico;
        protected TextBox txtHoraCitaActualMedico;
        protected TextBox txtNumeroCitaActualMedico;
        protected TextBox txtPlanActualMedico;
        protected TextBox txtFechaVencimientoActualMedico;
        protected TextBox txtNombreAcompaActualMedico;
        protected TextBox txtTelefonoAcompaActualMedico;
        protected TextBox txtParentescoAcompaActualMedico;
        protected TextBox txtTipoConsultaMedico;
        protected TextBox txtObjetivosMedico;
        protected TextBox txtEnfermedadActualMedico;
        protected TextBox txtResultadosExamenMedico;
        protected TextBox txtObservacionMedico;
        protected TextBox txtRecomendacionesMedico;
        protected TextBox txtDiasSemanaMedico;
        protected TextBox txtTiempoDiarioMedico;
        protected TextBox txtRangosMedico;
        protected TextBox txtRemisionEvaluadorMedico;
        protected TextBox txtProximoDiaCitaMedico;
        protected TextBox txtNombreProfesionalNutri;
        protected TextBox txtTipoProfesionalNutri;
        protected TextBox txtFechaCitaActualNutri;
        protected TextBox txtHoraCitaActualNutri;
        protected TextBox txtNumeroCitaActualNutri;
        protected TextBox txtPlanActualNutri;
        protected TextBox txtFechaVencimientoActualNutri;
        protected TextBox txtNombreAcompaActualNutri;
        protected TextBox txtTelefonoAcompaActualNutri;
        protected TextBox txtParentescoAcompaActualNutri;
        protected TextBox txtTipoConsultaNutri;
        protected TextBox txtObjetivosNutri;
        protected TextBox txtEnfermedadActualNutri;
        protected TextBox txtNumeroSesionNutri;
        protected TextBox txtFumaFrecuenciaNutri;
        protected TextBox txtLicorFrecuenciaNutri;
        protected TextBox txtHoraLevantaNutri;
        protected TextBox txtHoraAcuestaNutri;
        protected TextBox txtHorasAlimentacionNutri;
        protected TextBox txtHoraEntrenamientoNutri;
        protected TextBox txtTiempoEntrenoNutri;
        protected TextBox txtAlimentosNoConsumoNutri;
        protected TextBox txtAlimentosConsumeNutri;
        protected TextBox txtRemitidoEspecialistaNutri;
        protected TextBox txtProximoDiaCitaNutri;
        protected TextBox txtPesoEF;
        protected TextBox txtEstaturaEF;
        protected TextBox txtSubescapularPliegueEF;
        protected TextBox txtSupraespinalPliegueEF;
        protected TextBox txtTricepsPliegueEF;
        protected TextBox txtSuprailiacoPliegueEF;
        protected TextBox txtSuprailiacoMedioPliegueEF;
        protected TextBox txtAbdomenPliegueEF;
        protected TextBox txtMusloPliegueEF;
        protected TextBox txtPiernaPliegueEF;
        protected TextBox txtTricipitalPliegueEF;
        protected TextBox txtIleocrestalPliegueEF;
        protected TextBox txtBicipitalPliegueEF;
        protected TextBox txtSupraliacoLateralPliegueEF;
        protected TextBox txtPechoPliegueEF;
        protected TextBox txtPiernaPerimetroEF;
        protected TextBox txtMusloMedioPerimetroEF;
        protected TextBox txtMusloSuperiorPerimetroEF;
        protected TextBox txtCaderaPerimetroEF;
        protected TextBox txtAbdomenPerimetroEF;
        protected TextBox txtCinturaPerimetroEF;
        protected TextBox txtToraxPerimetroEF;
        protected TextBox txtBrazoRelajadoPerimetroEF;
        protected TextBox txtBrazoTensoPerimetroEF;
        protected TextBox txtYuhaszEF;
        protected TextBox txtFalulknerEF;
        protected TextBox txtIndiceAdiposidadEF;
        protected TextBox txtDensidadCorporalJacksonPollockEF;
        protected TextBox txtDensidadCorporalDurninWomersleyEF;
        protected TextBox txtPorcentajeGrasaJacksonPollockEF;
        protected TextBox txtPorcentajeGrasaDurninWomersleyEF;
        protected TextBox txtPesoProporcionalEF;
        protected TextBox txtPesoGrasoEF;
        protected TextBox txtPesoMagroEF;
        protected TextBox txtIMCEF;
        protected TextBox txtPorcentajeGrasaEF;
        protected TextBox txtRelacionCinturaCaderaEF;
        protected TextBox txtDistribucionCorporalMagroJacksonPollockEF;
        protected TextBox txtDistribucionCorporalMagroDurninWomersleyEF;
        protected TextBox txtDistribucionCorporalGrasoJacksonPollockEF;
        protected TextBox txtDistribucionCorporalGrasoDurninWomersleyEF;
        protected TextBox txtFrecuenciaCardiacaEF;
        protected TextBox txtPresionArterialDiastolicaEF;
        protected TextBox txtPresionArterialSistolicaEF;
        protected TextBox txtTemperarturaEF;
        protected TextBox txtPresionArterialMediaEF;
        protected TextBox txtClasificacionAHAEF;
        protected TextBox txtDobleProductoEF;
        protected TextBox txtTotalPuntajeRiesgoEspalda;
        protected TextBox txtRecomendacionRiesgoEspalda;
        protected TextBox txtTotalPuntajeRiesgoCaderaCineticaInferior;
        protected TextBox txtRecomendacionRiesgoCaderaCineticaInferior;
        protected TextBox txtTotalPuntajeRiesgoCaderaCineticaSuperior;
        protected TextBox txtRecomendacionRiesgoCaderaCineticaSuperior;
        protected TextBox txtFechaCitaUltimo;
        protected TextBox txtPesoUltimo;
        protected TextBox txtEstaturaUltimo;
        protected TextBox txtImcUltimo;
        protected TextBox txtPorcentajeGrasaUltimo;
        protected TextBox txtAhaUltimo;
        protected TextBox txtPaSistolicaUltimo;
        protected TextBox txtPaDiatolicaUltimo;
        protected TextBox txtClasificacionInicial;

        /// <summary>
        /// Runs on every request, including postbacks. The session gate applies to all of them, but
        /// the hidden fields are filled only on the first GET.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Cliente"];
            Solnotra.NorriVo.AppCode.Funciones fn = new Solnotra.NorriVo.AppCode.Funciones();
            try
            {
                // No "Cliente" session means the visitor is not logged in as a client, so the
                // request is redirected instead of rendering any patient data.
                if (Session["Cliente"] == null)
                {
                    string mID = "";
                    // Only the "id" query parameter is forwarded to the login page. For example, a
                    // request carrying ?id=7 is redirected to IniciaSession.aspx?id=7; an idcita
                    // parameter is not carried over.
                    if (Request.QueryString["id"] != null)
                        mID = "?id=" + Request.QueryString["id"].ToString();
                    // ResolveUrl turns the app-relative "~/" path into one that works from this
                    // page's folder. The true argument ends the response right after the redirect.
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + mID), true);
                }
                else
                {
                    // Skipping this block on postback keeps whatever the hidden fields already
                    // hold, so they are never overwritten with values from a later request.
                    if (!this.IsPostBack)
                    {
                        // The session is read again here after the null check above, so this cast
                        // only runs when a session object exists.
                        objSession = (ObjSession)Session["Cliente"];

                        hdCdGimnasio.Value = objSession.cdgimnasio.ToString();

                        // A missing idcita leaves hdIdCita empty rather than failing; the page
                        // still renders.
                        if (Request.QueryString["idcita"] != null)
                        {
                            hdIdCita.Value = Request.QueryString["idcita"].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the block above is shown in the browser as a startup script
                // that calls the client function abrirError with the exception message.
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "javascript:abrirError('Error','" + ex.Message + "');", true);
            }
        }

        #region Cargar Paciente (Paciente + Cita)
        /// <summary>
        /// Builds one flat Paciente from the first row of ConsultarInfoPaciente, which combines
        /// patient data, appointment data and physical-exam data in one row. Dates are preformatted
        /// to dd/MM/yyyy strings and the referral id is translated into a specialty name. The
        /// method does no session or ownership check itself; CargarDatosPaciente handles that after
        /// the call. If the query returns no rows, the result is a Paciente whose properties are
        /// all null.
        /// </summary>
        public static Paciente CargarPaciente(int idcita, int cdgimnasio)
        {
            Paciente paciente = new Paciente();
            ConsultaBll citaBll = new ConsultaBll(cdgimnasio);
            DataTable dtCita = new DataTable();
            EspecialidadesBll oespecialidades = new EspecialidadesBll(cdgimnasio);
            DataTable dtespecialidad = new DataTable();

            // The specialty catalog is loaded up front on every call. It is read only at the end,
            // to turn the Remitido id into its description.
            dtespecialidad = oespecialidades.consultarEspecialidades(cdgimnasio);
            dtCita = citaBll.ConsultarInfoPaciente(idcita, cdgimnasio);
            // Only row 0 is read; any further rows the query returns are ignored.
            if (dtCita.Rows.Count>0)
            {
                paciente.Sucursal = dtCita.Rows[0]["Sucursal"].ToString();
                paciente.Identificacion = dtCita.Rows[0]["Identificacion"].ToString();
                paciente.Nombre = dtCita.Rows[0]["Nombres"].ToString();
                paciente.Apellidos = dtCita.Rows[0]["Apellidos"].ToString();
                DateTime fecNac;
                fecNac = new DateTime();
                   // The birth date goes through ToString and Convert.ToDateTime, which parses
                   // with the current culture. A DBNull value becomes an empty string here and
                   // makes Convert.ToDateTime throw, and the exception leaves CargarPaciente.
                   fecNac = Convert.ToDateTime(dtCita.Rows[0]["FechaNacimeinto"].ToString()); ;
                paciente.FechaNacimiento = fecNac.ToString("dd/MM/yyyy");
                // Subtracting the birth ticks from today gives a DateTime that counts the elapsed
                // time from year 1, so Year minus 1 is the number of whole years lived. Example: a
                // birth date 33 years and 360 days before today yields a date inside year 34, so
                // Edad is "33". A birth date later than today would make AddTicks go below
                // DateTime.MinValue and throw.
                paciente.Edad = (((DateTime.Today.AddTicks(-fecNac.Ticks)).Year) - 1).ToString();
                paciente.Genero = dtCita.Rows[0]["Sexo"].ToString();
                paciente.RH = dtCita.Rows[0]["RH"].ToString();
                paciente.EPS = dtCita.Rows[0]["EPS"].ToString();
                paciente.TipoAfiliacion = dtCita.Rows[0]["TipoAfiliacion"].ToString();
                paciente.SaludPrepagada = dtCita.Rows[0]["MedicinaPrepagada"].ToString();
                paciente.Correo = dtCita.Rows[0]["Correo"].ToString();
                paciente.Telefono = dtCita.Rows[0]["Telefono"].ToString();
                paciente.Celular = dtCita.Rows[0]["Celular"].ToString();
                paciente.Direccion = dtCita.Rows[0]["Direccion"].ToString();
                paciente.Profesion = dtCita.Rows[0]["Profesion"].ToString();
                paciente.NombreResponsable = dtCita.Rows[0]["Responsable"].ToString();
                paciente.ParentescoResponsable = dtCita.Rows[0]["ParentescoResponble"].ToString();
                paciente.TelefonoResponsable = dtCita.Rows[0]["TelefonoResponsable"].ToString();
                paciente.NombreProfesional = dtCita.Rows[0]["NombreProfesional"].ToString();
                paciente.Especialidad = dtCita.Rows[0]["Especialidad"].ToString();
                paciente.TipoEspecialidad = dtCita.Rows[0]["TipoEspecialidad"].ToString();
                // FechaCita is normalised to dd/MM/yyyy. The hora and numero fields below are
                // passed through exactly as the query returns them.
                paciente.FechaCita = Convert.ToDateTime(dtCita.Rows[0]["FechaCita"].ToString()).ToString("dd/MM/yyyy");
                paciente.FotoPaciente = dtCita.Rows[0]["FotoPaciente"].ToString();
                paciente.HoraCita = dtCita.Rows[0]["HoraCita"].ToString();
                paciente.NCita = dtCita.Rows[0]["NumeroCita"].ToString();
                // The Plan column holds two values joined by '|': the plan name first and an
                // expiry date second. A value of the form name|date splits into the name, copied
                // as is, and the date string, which is parsed and re-rendered. A value with no '|'
                // leaves datosplan with one element, so datosplan[1] throws
                // IndexOutOfRangeException.
                string[] datosplan = dtCita.Rows[0]["Plan"].ToString().Split('|');
                paciente.Plan = datosplan[0].ToString();
                // Unlike the other dates, FechaVcto is rendered with the parameterless ToString,
                // so it uses the current culture's default date-and-time format rather than
                // dd/MM/yyyy.
                paciente.FechaVcto = Convert.ToDateTime(datosplan[1].ToString()).ToString();
                paciente.NombreAcompanante = dtCita.Rows[0]["NombreAcompanante"].ToString();
                paciente.TelefonoAcompanante = dtCita.Rows[0]["TelefonoAcompanante"].ToString();
                paciente.PrentescoAcompanante = dtCita.Rows[0]["ParentescoAcompanante"].ToString();
                paciente.TipoConsulta = dtCita.Rows[0]["TipoConsulta"].ToString();
                paciente.EnfermedadActual = dtCita.Rows[0]["EnfermedadActual"].ToString();
                // A DataRow indexer returns DBNull, not null, for a missing value, and
                // DBNull.ToString() is an empty string. The second test is therefore what sends a
                // patient with no physical exam down the empty-string branch.
                if (dtCita.Rows[0]["FechaExmaneFisico"] == null || dtCita.Rows[0]["FechaExmaneFisico"].ToString()=="")
                {
                    paciente.FechaExmaneFisico = "";
                }
                else
                {
                    paciente.FechaExmaneFisico = Convert.ToDateTime(dtCita.Rows[0]["FechaExmaneFisico"].ToString()).ToString("dd/MM/yyyy");
                }
                paciente.PesoExamenFisico = dtCita.Rows[0]["PesoExamenFisico"].ToString();
                paciente.EstaturaExamenFisico = dtCita.Rows[0]["EstaturaExamenFisico"].ToString();
                paciente.IMCExamenFisico = dtCita.Rows[0]["IMCExamenFisico"].ToString();
                paciente.PGrasa = dtCita.Rows[0]["PGrasa"].ToString();
                paciente.AHAExamenFisico = dtCita.Rows[0]["AHAExamenFisico"].ToString();
                paciente.PASistolicaExamenFisico = dtCita.Rows[0]["PASistolicaExamenFisico"].ToString();
                paciente.PADiastolicaExamenFisico = dtCita.Rows[0]["PADiastolicaExamenFisico"].ToString();
                paciente.YuhaszExamenFisico = dtCita.Rows[0]["YuhaszExamenFisico"].ToString();
                paciente.IndiceAdiposidadExamenFisico = dtCita.Rows[0]["IndiceAdiposidadExamenFisico"].ToString();
                paciente.DCJacksonYPollockExamenFisico = dtCita.Rows[0]["DCJacksonYPollockExamenFisico"].ToString();
                paciente.DCDurningYWomersleyExamenFisico = dtCita.Rows[0]["DCDurningYWomersleyExamenFisico"].ToString();
                paciente.PesoProporcionalExamenFisico = dtCita.Rows[0]["PesoProporcionalExamenFisico"].ToString();
                paciente.PesoGrasoExamenFisico = dtCita.Rows[0]["PesoGrasoExamenFisico"].ToString();
                // PesoMagro is derived here, not read: PesoProporcional minus PesoGraso.
                try
                {
                    // Dots are swapped for commas before parsing with the current culture, so the
                    // result depends on that culture's separators. With a comma-decimal culture,
                    // "70.5" and "15.2" become 70.5 and 15.2, and the result is 55.3, rendered
                    // back as "55,3".
                    paciente.PesoMagroExamenFisico = (Convert.ToDouble(dtCita.Rows[0]["PesoProporcionalExamenFisico"].ToString().Replace(".", ",")) - Convert.ToDouble(dtCita.Rows[0]["PesoGrasoExamenFisico"].ToString().Replace(".", ","))).ToString();
                }
                catch
                {
                    // Any parse failure, such as an empty value when no exam exists, leaves
                    // PesoMagro empty instead of failing the whole load.
                    paciente.PesoMagroExamenFisico = "";
                }
                paciente.CinturaCaderaExamenFisico = dtCita.Rows[0]["CinturaCaderaExamenFisico"].ToString();
                paciente.PGJacksonYPollockExamenFisico = dtCita.Rows[0]["PGJacksonYPollockExamenFisico"].ToString();
                paciente.PGDurningYWomersleyExamenFisico = dtCita.Rows[0]["PGDurningYWomersleyExamenFisico"].ToString();
                paciente.PesoMagroJPExamenFisico = dtCita.Rows[0]["PesoMagroJPExamenFisico"].ToString();
                paciente.PesoMagroDWExamenFisico = dtCita.Rows[0]["PesoMagroDWExamenFisico"].ToString();
                paciente.PesoGrasoJPExamenFisico = dtCita.Rows[0]["PesoGrasoJPExamenFisico"].ToString();
                paciente.PesoGrasoDWExamenFisico = dtCita.Rows[0]["PesoGrasoDWExamenFisico"].ToString();
                paciente.PresionArterialMediaExamenFisico = dtCita.Rows[0]["PresionArterialMediaExamenFisico"].ToString();
                paciente.ClasificacionAHAExamenFisico = dtCita.Rows[0]["ClasificacionAHAExamenFisico"].ToString();
                paciente.DobleProducto = dtCita.Rows[0]["DobleProducto"].ToString();
                paciente.RecomendacionREExamenFisico = dtCita.Rows[0]["RecomendacionREExamenFisico"].ToString();
                paciente.RecomendacionCIExamenFisico = dtCita.Rows[0]["RecomendacionCIExamenFisico"].ToString();
                paciente.RecomendacionCSExamenFisico = dtCita.Rows[0]["RecomendacionCSExamenFisico"].ToString();
                paciente.RecomendacionConsulta = dtCita.Rows[0]["RecomendacionConsulta"].ToString();
                paciente.DiasSemana = dtCita.Rows[0]["DiasSemana"].ToString();
                paciente.TiempoDiario = dtCita.Rows[0]["TiempoDiario"].ToString();
                paciente.Rangos = dtCita.Rows[0]["Rangos"].ToString();
                paciente.DiasProxima = dtCita.Rows[0]["DiasProxima"].ToString();
                paciente.NSesionFisio = dtCita.Rows[0]["NSesionFisio"].ToString();
                paciente.ValoracionFisio = dtCita.Rows[0]["ValoracionFisio"].ToString();
                paciente.EvolucionFisio = dtCita.Rows[0]["EvolucionFisio"].ToString();
                paciente.SesionPositiva = dtCita.Rows[0]["SesionPositiva"].ToString();
                paciente.ResultadosExamenes = dtCita.Rows[0]["ResultadosExamenes"].ToString();
                paciente.Observaciones = dtCita.Rows[0]["Observaciones"].ToString();
                // Apto is normalised to "True" or "False": DBNull maps to "False", and any other
                // value goes through Convert.ToBoolean.
                paciente.Apto = Convert.IsDBNull(dtCita.Rows[0]["Apto"]) ? "False" : Convert.ToBoolean(dtCita.Rows[0]["Apto"]).ToString();
                paciente.Fuma = dtCita.Rows[0]["Fuma"].ToString();
                paciente.FrecuenciaFuma = dtCita.Rows[0]["FrecuenciaFuma"].ToString();
                paciente.Licor = dtCita.Rows[0]["Licor"].ToString();
                paciente.FrecuenciaLicor = dtCita.Rows[0]["FrecuenciaLicor"].ToString();
                paciente.HoraLevantada = dtCita.Rows[0]["HoraLevantada"].ToString();
                paciente.HoraAcuesta = dtCita.Rows[0]["HoraAcuesta"].ToString();
                paciente.HoraEntrena = dtCita.Rows[0]["HoraEntrena"].ToString();
                paciente.TiempoEntrenamiento = dtCita.Rows[0]["TiempoEntrenamiento"].ToString();
                paciente.AlimentosNoConsume = dtCita.Rows[0]["AlimentosNoConsume"].ToString();
                paciente.AlimentosConsume = dtCita.Rows[0]["AlimentosConsume"].ToString();
                // "-1" is the stored marker for no referral and is shown as "Ninguno". Any other
                // value is looked up in the specialty catalog by intPkEspecialidad.
                if (dtCita.Rows[0]["Remitido"].ToString() == "-1")
                {
                    paciente.Remitido = "Ninguno";
                }
                else
                {
                    // Every catalog row is scanned without breaking out of the loop, so if ids
                    // repeat, the last match wins. If nothing matches, Remitido stays null.
                    foreach (DataRow dr in dtespecialidad.Rows)
                    {
                        if (dr["intPkEspecialidad"].ToString() == dtCita.Rows[0]["Remitido"].ToString())
                        {
                            paciente.Remitido = dr["strDescripcion"].ToString();
                        }
                    }
                }
            }
            return paciente;
        }
        #endregion
        #region Cargar Objetivos
        /// <summary>
        /// Returns the objectives recorded for one appointment, filtered by gym, patient
        /// identification and appointment id, in the order the BLL returns them. Each row becomes
        /// an Elemento: description in txtElemento, objective key in intPk, note in txtNota. An
        /// empty table gives an empty list, never null.
        /// </summary>
        public static List<Elemento> CargarObjetivos(int cdgimnasio, string identificacion, int cita)
        {
            ObjetivosBll objetivosBll = new ObjetivosBll(cdgimnasio);
            DataTable dtobjetivos = new DataTable();
            List<Elemento> lista = new List<Elemento>();
            // The identification parameter is part of the query filter, so the caller decides
            // whose objectives are returned.
            dtobjetivos = objetivosBll.ObtenerObjetivosxCita(cdgimnasio, identificacion, cita);
            foreach (DataRow dr in dtobjetivos.Rows)
            {
                Elemento objetivo = new Elemento();
                objetivo.txtElemento = dr["strDescripcion"].ToString();
                objetivo.intPk = dr["intPkObjetivo"].ToString();
                objetivo.txtNota = dr["strNota"].ToString();
                lista.Add(objetivo); 
            }
            return lista;
        }
        #endregion

        #region Cargar Antecedentes Personales
        /// <summary>
        /// Maps the personal-history rows of one appointment to Elemento (description,
        /// intPkAntecedentePersonal key, note), keeping query order. Like the other loaders here it
        /// does no session or ownership check, and an empty result gives an empty list.
        /// </summary>
        public static List<Elemento> CargarAntecedentesPersonales(int cdgimnasio, int idcita)
        {
            AntecedentePersonalBll ant = new AntecedentePersonalBll(cdgimnasio);
            DataTable ds = new DataTable();
            List<Elemento> lista = new List<Elemento>();
            // This BLL method takes the appointment id first and the gym second, the reverse of
            // the sibling history queries below.
            ds = ant.consultarAntecedentesPersonalesDetalleCita(idcita, cdgimnasio);
            foreach (DataRow dr in ds.Rows)
            {
                Elemento antecedente = new Elemento();
                antecedente.txtElemento = dr["strDescripcion"].ToString();
                antecedente.intPk = dr["intPkAntecedentePersonal"].ToString();
                antecedente.txtNota = dr["strNota"].ToString();
                lista.Add(antecedente);
            }
            return lista;
        }
        #endregion

        #region Cargar Antecedentes Familiares
        /// <summary>
        /// Same mapping as the personal history, for family history, keyed by
        /// intPkAntecedenteFamiliar. The BLL object is built without a gym argument; the gym is
        /// passed to the query call instead.
        /// </summary>
        public static List<Elemento> CargarAntecedentesFamiliares(int cdgimnasio, int idcita)
        {
            AntecedenteFamiliarBll antfamilia = new AntecedenteFamiliarBll();
            DataTable ds = new DataTable();
            List<Elemento> lista = new List<Elemento>();
            ds = antfamilia.consultarAntecedentesFamiliaresDetalleCita(cdgimnasio, idcita);
            foreach (DataRow dr in ds.Rows)
            {
                Elemento antecedente = new Elemento();
                antecedente.txtElemento = dr["strDescripcion"].ToString();
                antecedente.intPk = dr["intPkAntecedenteFamiliar"].ToString();
                antecedente.txtNota = dr["strNota"].ToString();
                lista.Add(antecedente);
            }
            return lista;
        }
        #endregion

        #region Cargar Antecedentes Deportivos
        /// <summary>
        /// Maps sports-history rows of one appointment to Elemento using intPkAntecedenteDeportivo
        /// as the key. An appointment with no rows yields an empty list.
        /// </summary>
        public static List<Elemento> CargarAntecedentesDeportivos(int cdgimnasio, int idcita)
        {
            AntecedenteDeportivoBll antdeportivo = new AntecedenteDeportivoBll(cdgimnasio);
            DataTable ds = new DataTable();
            List<Elemento> lista = new List<Elemento>();
            ds = antdeportivo.consultarAntecedentesDeportivosDetalleCita(cdgimnasio, idcita);
            foreach (DataRow dr in ds.Rows)
            {
                Elemento antecedente = new Elemento();
                antecedente.txtElemento = dr["strDescripcion"].ToString();
                antecedente.intPk = dr["intPkAntecedenteDeportivo"].ToString();
                antecedente.txtNota = dr["strNota"].ToString();
                lista.Add(antecedente);
            }
            return lista;
        }
        #endregion

        #region Cargar Antecedentes Ocupacionales
        /// <summary>
        /// Maps occupational-history rows of one appointment to Elemento using
        /// intPkAntecedenteOcupacional as the key, in query order.
        /// </summary>
        public static List<Elemento> CargarAntecedentesOcupacionales(int cdgimnasio, int idcita)
        {
            AntecedenteOcupacionalBll antocupa = new AntecedenteOcupacionalBll(cdgimnasio);
            DataTable ds = new DataTable();
            ds = antocupa.consultarAntecedentesOcupacionalesDetalleCita(cdgimnasio, idcita);
            List<Elemento> lista = new List<Elemento>();
            foreach (DataRow dr in ds.Rows)
            {
                Elemento antecedente = new Elemento();
                antecedente.txtElemento = dr["strDescripcion"].ToString();
                antecedente.intPk = dr["intPkAntecedenteOcupacional"].ToString();
                antecedente.txtNota = dr["strNota"].ToString();
                lista.Add(antecedente);
            }
            return lista;
        }
        #endregion

        #region Cargar Pliegue
        /// <summary>
        /// Returns the skinfold measurements of one appointment as description/value pairs. Both
        /// strings are upper-cased, so descriptions and any letters in the values reach the client
        /// in capitals.
        /// </summary>
        public static List<ParteExamen> CargarPliegue(int cdgimnasio, int idcita)
        {
            PlieguesBll plieguesBll = new PlieguesBll();
            DataTable dt = new DataTable();
            dt = plieguesBll.consultarPlieguesCita(cdgimnasio, idcita);
            List<ParteExamen> lista = new List<ParteExamen>();
            foreach (DataRow dr in dt.Rows)
            {
                ParteExamen pe = new ParteExamen();
                pe.Descripcion = dr["Descripcion"].ToString().ToUpper();
                pe.Valor = dr["Valor"].ToString().ToUpper();
                lista.Add(pe);
            }
            return lista;
        }
        #endregion

        #region Cargar Perimetro
        /// <summary>
        /// Same shape as CargarPliegue, reading perimeter measurements from PerimetrosBll. Both
        /// strings are upper-cased before they are returned.
        /// </summary>
        public static List<ParteExamen> CargarPerimetro(int cdgimnasio, int idcita)
        {
            PerimetrosBll plieguesBll = new PerimetrosBll();
            DataTable dt = new DataTable();
            dt = plieguesBll.consultarPerimetroCita(cdgimnasio, idcita);
            List<ParteExamen> lista = new List<ParteExamen>();
            foreach (DataRow dr in dt.Rows)
            {
                ParteExamen pe = new ParteExamen();
                pe.Descripcion = dr["Descripcion"].ToString().ToUpper();
                pe.Valor = dr["Valor"].ToString().ToUpper();
                lista.Add(pe);
            }
            return lista;
        }
        #endregion

        #region Cargar Signos Vitales
        /// <summary>
        /// Returns the vital signs of one appointment as upper-cased description/value pairs, in
        /// the order SignosVitalesBll returns them.
        /// </summary>
        public static List<ParteExamen> CargarSignosVitales(int cdgimnasio, int idcita)
        {
            SignosVitalesBll signos = new SignosVitalesBll();
            DataTable dt = new DataTable();
            dt = signos.consultarSignosVitalesCita(cdgimnasio, idcita);
            List<ParteExamen> lista = new List<ParteExamen>();
            foreach (DataRow dr in dt.Rows)
            {
                ParteExamen pe = new ParteExamen();
                pe.Descripcion = dr["Descripcion"].ToString().ToUpper();
                pe.Valor = dr["Valor"].ToString().ToUpper();
                lista.Add(pe);
            }
            return lista;
        }
        #endregion

        #region Cargar Ultimo Examen Fisico
        /// <summary>
        /// Takes the patient's most recent physical exam by identification rather than by
        /// appointment, so the result can belong to a different appointment than the one on screen.
        /// When the BLL finds no exam (null), an UltimoExamen with all-null properties is returned
        /// rather than null.
        /// </summary>
        public static UltimoExamen CargarUltimoExamenFisico(int cdgimnasio, string identificacion)
        {
            ExamenFisicoBll examenFisicoBll = new ExamenFisicoBll();
            global::NorriVo.Core.DAL.tblExamenFisico tblExamenFisico = new global::NorriVo.Core.DAL.tblExamenFisico();
            tblExamenFisico = examenFisicoBll.consultarUltimoExamenFisico(cdgimnasio, identificacion);

            UltimoExamen ue = new UltimoExamen();
            if (tblExamenFisico == null) return ue;
            ue.AHAExamenFisico = tblExamenFisico.strAHA;
            ue.EstaturaExamenFisico = tblExamenFisico.strTalla;
            // Only this value is reformatted; the other exam values are copied as the stored
            // strings.
            ue.FechaExmaneFisico = tblExamenFisico.datFechaCreacion.ToString("dd/MM/yyyy");
            ue.IMCExamenFisico = tblExamenFisico.strIMC.ToString();
            ue.PADiastolicaExamenFisico = tblExamenFisico.strPresionArterialDiastolica;
            ue.PASistolicaExamenFisico = tblExamenFisico.strPresionArterialSistolica;
            ue.PesoExamenFisico = tblExamenFisico.strPeso;
            ue.PGrasa = tblExamenFisico.strPorcentajeGrasa;
            return ue;
        }
        #endregion

        #region Cargar Riesgos Espalda (Consulta)
        /// <summary>
        /// Returns the back-risk answers of one appointment. Each Elemento carries the risk text in
        /// txtElemento and its value in txtNota, and intPk is left null.
        /// </summary>
        public static List<Elemento> CargarRiesgosEspalda(int cdgimnasio, int idcita)
        {
            RiesgoEspaldaBll re = new RiesgoEspaldaBll();
            DataTable dt = new DataTable();
            List<Elemento> lista = new List<Elemento>();
            dt = re.consultarRiesgosEspaldaConsulta(cdgimnasio, idcita);
            foreach (DataRow dr in dt.Rows)
            {
                Elemento e = new Elemento();
                e.txtElemento = dr["Riesgo"].ToString();
                e.txtNota = dr["Valor"].ToString();
                lista.Add(e);
            }
            return lista;
        }
        #endregion

        #region Cargar Riesgos Cadera Inferior
        /// <summary>
        /// Same mapping as the back-risk loader, for the lower kinetic-chain hip risks. Riesgo goes
        /// into txtElemento and Valor into txtNota.
        /// </summary>
        public static List<Elemento> CargarRiesgosCaderaInferior(int cdgimnasio, int idcita)
        {
            RiesgoCaderaInferiorBll rbll = new RiesgoCaderaInferiorBll();
            DataTable dt = new DataTable();
            List<Elemento> lista = new List<Elemento>();
            dt = rbll.consultarRiesgosCaderaInferiorConsulta(cdgimnasio, idcita);
            foreach (DataRow dr in dt.Rows)
            {
                Elemento e = new Elemento();
                e.txtElemento = dr["Riesgo"].ToString();
                e.txtNota = dr["Valor"].ToString();
                lista.Add(e);
            }
            return lista;
        }
        #endregion

        #region Cargar Riesgos Cadera Superior
        /// <summary>
        /// Same mapping as the back-risk loader, for the upper kinetic-chain hip risks of the
        /// appointment.
        /// </summary>
        public static List<Elemento> CargarRiesgosCaderaSuperior(int cdgimnasio, int idcita)
        {
            RiesgoCaderaSuperiorBll rbll = new RiesgoCaderaSuperiorBll();
            DataTable dt = new DataTable();
            List<Elemento> lista = new List<Elemento>();
            dt = rbll.consultarRiesgosCaderaSuperiorConsulta(cdgimnasio, idcita);
            foreach (DataRow dr in dt.Rows)
            {
                Elemento e = new Elemento();
                e.txtElemento = dr["Riesgo"].ToString();
                e.txtNota = dr["Valor"].ToString();
                lista.Add(e);
            }
            return lista;
        }
        #endregion

        #region Cargar Evaluacion Sistema
        /// <summary>
        /// Returns the systems-review answers of one appointment as question/answer pairs, with the
        /// strings kept exactly as returned.
        /// </summary>
        public static List<EvaluacionSistema> CargarEvaluacionSistema(int cdgimnasio, int idcita)
        {
            MovimientoEvaluacionSistemasBll mes = new MovimientoEvaluacionSistemasBll();
            DataTable dt = new DataTable();
            List<EvaluacionSistema> lista = new List<EvaluacionSistema>();
            dt = mes.ConsultarEvaluacionSistemaConsulta(cdgimnasio, idcita);
            foreach (DataRow dr in dt.Rows)
            {
                EvaluacionSistema e = new EvaluacionSistema();
                e.Descripcion = dr["Descripcion"].ToString();
                e.Respuesta = dr["Respuesta"].ToString();
                lista.Add(e);
            }
            return lista;
        }
        #endregion

        #region Cargar Ejercicio Contraindicados (Consulta)
        /// <summary>
        /// Maps the contraindicated exercises of one appointment to Elemento: Descripcion into
        /// txtElemento and Nota into txtNota.
        /// </summary>
        public static List<Elemento> CargarEjerciciosContraindicados(int cdgimnasio, int idcita)
        {
            EjerciciosContraindicadosBll ec = new EjerciciosContraindicadosBll(cdgimnasio);
            DataTable dt = new DataTable();
            List<Elemento> lista = new List<Elemento>();
            dt = ec.ConsultarEjerciciosConsulta(cdgimnasio, idcita);
            foreach (DataRow dr in dt.Rows)
            {
                Elemento e = new Elemento();
                e.txtElemento = dr["Descripcion"].ToString();
                e.txtNota = dr["Nota"].ToString();
                lista.Add(e);
            }
            return lista;
        }
        #endregion

        #region Cargar Ejercicio Recomendados (Consulta)
        /// <summary>
        /// Same mapping as the contraindicated list, read from EjerciciosRecomendadosBll for the
        /// recommended exercises.
        /// </summary>
        public static List<Elemento> CargarEjerciciosRecomendados(int cdgimnasio, int idcita)
        {
            EjerciciosRecomendadosBll er = new EjerciciosRecomendadosBll(cdgimnasio);
            DataTable dt = new DataTable();
            List<Elemento> lista = new List<Elemento>();
            dt = er.ConsultarEjerciciosConsulta(cdgimnasio, idcita);
            foreach (DataRow dr in dt.Rows)
            {
                Elemento e = new Elemento();
                e.txtElemento = dr["Descripcion"].ToString();
                e.txtNota = dr["Nota"].ToString();
                lista.Add(e);
            }
            return lista;
        }
        #endregion

        #region Cargar Diagnosticos Fisio (Consulta)
        /// <summary>
        /// Maps the diagnoses recorded for the appointment to description/note pairs, in query
        /// order.
        /// </summary>
        public static List<Elemento> CargarDiagnosticosFisio(int cdgimnasio, int idcita)
        {
            MovimientoDiagnosticoBll d = new MovimientoDiagnosticoBll();
            DataTable dt = new DataTable();
            List<Elemento> lista = new List<Elemento>();
            dt = d.consultarDiagnosticos(cdgimnasio, idcita);
            foreach (DataRow dr in dt.Rows)
            {
                Elemento e = new Elemento();
                e.txtElemento = dr["Descripcion"].ToString();
                e.txtNota = dr["Nota"].ToString();
                lista.Add(e);
            }
            return lista;
        }
        #endregion

        #region Cargar Somatotipo
        /// <summary>
        /// Lists the full somatotype catalog (key and description). It takes no gym or appointment,
        /// so every caller gets the same list.
        /// </summary>
        public static List<Elemento> ListarSomatotipos()
        {
            SomatotipoBll somabll = new SomatotipoBll();
            DataTable dt = new DataTable();
            List<Elemento> lista = new List<Elemento>();
            dt = somabll.consultarSomatotipos();
            foreach (DataRow dr in dt.Rows)
            {
                Elemento e = new Elemento();
                e.intPk = dr["intPKSomatotipo"].ToString();
                e.txtElemento = dr["strDescripcion"].ToString();
                lista.Add(e);
            }
            return lista;
        }

        #endregion

        #region Cargar Retracciones
        /// <summary>
        /// Lists the full retraction catalog as key/description pairs, without gym filtering.
        /// </summary>
        public static List<Elemento> ListarRetracciones()
        {
            RetraccionesBll retbll = new RetraccionesBll();
            DataTable dt = new DataTable();
            List<Elemento> lista = new List<Elemento>();
            dt = retbll.consultarRetracciones();
            foreach (DataRow dr in dt.Rows)
            {
                Elemento e = new Elemento();
                e.intPk = dr["intPKRetraccion"].ToString();
                e.txtElemento = dr["strDescripcion"].ToString();
                lista.Add(e);
            }
            return lista;
        }

        #endregion

        #region Cargar Vistas
        /// <summary>
        /// Lists the full view catalog as key/description pairs, without gym filtering.
        /// </summary>
        public static List<Elemento> ListarVistas()
        {
            VistasBll vistasBll = new VistasBll();
            DataTable dt = new DataTable();
            List<Elemento> lista = new List<Elemento>();
            dt = vistasBll.consultarVistas();
            foreach (DataRow dr in dt.Rows)
            {
                Elemento e = new Elemento();
                e.intPk = dr["intPKVista"].ToString();
                e.txtElemento = dr["strDescripcion"].ToString();
                lista.Add(e);
            }
            return lista;
        }

        #endregion

        #region Cargar Grupos Musculares
        /// <summary>
        /// Lists the muscle-group catalog for one gym; the gym code is passed both to the BLL
        /// constructor and to the query.
        /// </summary>
        public static List<Elemento> ListarGruposMusculares(int cdgimnasio)
        {
            GruposMuscularesBll o = new GruposMuscularesBll(cdgimnasio);
            DataTable dt = new DataTable();
            List<Elemento> lista = new List<Elemento>();
            dt = o.consultarGruposMusculares(cdgimnasio);
            foreach (DataRow dr in dt.Rows)
            {
                Elemento e = new Elemento();
                e.intPk = dr["intPKGrupoMuscular"].ToString();
                e.txtElemento = dr["strDescripcion"].ToString();
                lista.Add(e);
            }
            return lista;
        }

        #endregion

        #region Cargar Articulaciones
        /// <summary>
        /// Lists the joint catalog for one gym as key/description pairs.
        /// </summary>
        public static List<Elemento> ListarArticulaciones(int cdgimnasio)
        {
            ArticulacionesBll a = new ArticulacionesBll();
            DataTable dt = new DataTable();
            List<Elemento> lista = new List<Elemento>();
            dt = a.consultarArticulaciones(cdgimnasio);
            foreach (DataRow dr in dt.Rows)
            {
                Elemento e = new Elemento();
                e.intPk = dr["intPKArticulacion"].ToString();
                e.txtElemento = dr["strDescripcion"].ToString();
                lista.Add(e);
            }
            return lista;
        }

        #endregion

        #region Cargar Segmentos Corporales
        /// <summary>
        /// Lists the body-segment catalog for one gym as key/description pairs.
        /// </summary>
        public static List<Elemento> ListarSegmentos(int cdgimnasio)
        {
            SegmentosCorporalesBll s = new SegmentosCorporalesBll();
            DataTable dt = new DataTable();
            List<Elemento> lista = new List<Elemento>();
            dt = s.consultarSegmentosCorporales(cdgimnasio);
            foreach (DataRow dr in dt.Rows)
            {
                Elemento e = new Elemento();
                e.intPk = dr["intPKSegmentoCorporal"].ToString();
                e.txtElemento = dr["strDescripcion"].ToString();
                lista.Add(e);
            }
            return lista;
        }

        #endregion


         
         #region Cargar Flexibilidad
        /// <summary>
        /// Returns the muscle-group/retraction pairs recorded for the appointment as integer ids
        /// only. Each id is converted through ToString and Convert.ToInt32, so a DBNull id becomes
        /// an empty string and throws FormatException.
        /// </summary>
        public static List<Flexibilidad> CargarFlexibilidad(int idcita)
        {
            List<Flexibilidad> lista = new List<Flexibilidad>();
            DataTable dt = new DataTable();
            ConsultaXGrupoMuscularXRetraccionBll cgmr=new ConsultaXGrupoMuscularXRetraccionBll();
            dt=cgmr.consultarRegistros(idcita);
            foreach(DataRow dr in dt.Rows)
            {
                Flexibilidad f=new Flexibilidad();
                f.idGrupo = Convert.ToInt32(dr["idgrupo"].ToString());
                f.idretraccion = Convert.ToInt32(dr["idretraccion"].ToString());
                lista.Add(f);
            }
            return lista;
        }
      #endregion
        #region Cargar Somatotipo
        /// <summary>
        /// Reads the exam of one appointment and returns only its somatotype key in intPk. If the
        /// query returns several rows, the last one wins. With no rows, the returned Elemento has
        /// all-null fields.
        /// </summary>
        public static Elemento CargarSomatotipo(int idcita)
        {
            Elemento o=new Elemento();
            DataTable dt = new DataTable();
            ExamenFisicoBll examenFisicoBll=new ExamenFisicoBll();
            // The same query is also run by CargarAdams, so asking for both somatotype and Adams
            // data queries the exam twice.
            dt=examenFisicoBll.consultarExamenConsulta(idcita);
            foreach(DataRow dr in dt.Rows)
            {
                o.intPk=dr["intFKSomatotipo"].ToString();
            }
            return o;
        }
        #endregion

        #region Cargar Articulacion
        /// <summary>
        /// Returns the joint findings of the appointment: the integer joint id plus limitation and
        /// observation text. A DBNull id would fail the integer conversion.
        /// </summary>
        public static List<Articulacion> CargarArticulacion(int idcita)
        {
            List<Articulacion> lista = new List<Articulacion>();
            DataTable dt = new DataTable();
            ConsultaXArticulacionBll cgmr = new ConsultaXArticulacionBll();
            dt = cgmr.consultarRegistros(idcita);
            foreach (DataRow dr in dt.Rows)
            {
                Articulacion f = new Articulacion();
                f.idarticulacion = Convert.ToInt32(dr["idarticulacion"].ToString());
                f.limitacion = dr["limitacion"].ToString();
                f.observacion = dr["observacion"].ToString();
                lista.Add(f);
            }
            return lista;
        }
        #endregion

        #region Cargar Postura
         /// <summary>
         /// Returns the posture findings of the appointment as segment id, view id and observation,
         /// one entry per row.
         /// </summary>
         public static List<Postura> CargarPostura(int idcita)
        {
            List<Postura> lista = new List<Postura>();
            DataTable dt = new DataTable();
            ConsultaXSegmentoXVistaBll cgmr=new ConsultaXSegmentoXVistaBll();
            dt=cgmr.consultarRegistros(idcita);
            foreach(DataRow dr in dt.Rows)
            {
                Postura f=new Postura();
                f.idsegmento = Convert.ToInt32(dr["idsegmento"].ToString());
                f.idvista = Convert.ToInt32(dr["idvista"].ToString());
                f.observacion = dr["observacion"].ToString();
                lista.Add(f);
            }
            return lista;
        }
        #endregion

        #region Cargar Adams
        /// <summary>
        /// Returns the Adams test of the appointment: the bitAdams value as text in txtElemento and
        /// its observation in txtNota. When several rows exist, the last one wins.
        /// </summary>
        public static Elemento CargarAdams(int idcita)
        {
            Elemento o=new Elemento();
            DataTable dt = new DataTable();
            ExamenFisicoBll examenFisicoBll=new ExamenFisicoBll();
            dt=examenFisicoBll.consultarExamenConsulta(idcita);
            foreach(DataRow dr in dt.Rows)
            {
                o.txtElemento=dr["bitAdams"].ToString();
                o.txtNota = dr["strObservacionAdams"].ToString();
            }
            return o;
        }
        #endregion

        /// <summary>
        /// Ownership gate used by most web methods. It runs the full patient-info query for the
        /// appointment and checks that row 0's Identificacion equals the session user's
        /// IdentificacionUsuario by exact, case-sensitive string comparison. An appointment that
        /// returns no rows counts as not owned. Each gated call therefore queries the database
        /// twice: once here and once in the loader.
        /// </summary>
        private static bool CitaDelCliente(int idcita, ObjSession objSession)
        {
            DataTable dtCita = new ConsultaBll(objSession.cdgimnasio).ConsultarInfoPaciente(idcita, objSession.cdgimnasio);
            return dtCita.Rows.Count > 0 && dtCita.Rows[0]["Identificacion"].ToString() == objSession.IdentificacionUsuario;
        }

        #region Cargar Datos Paciente
        /// <summary>
        /// Page method that returns the patient/appointment header. Instead of calling
        /// CitaDelCliente it loads the Paciente once and compares its Identificacion afterwards,
        /// which avoids the second query. A missing session gives null. An empty idcita gives an
        /// empty Paciente rather than null. A non-numeric idcita makes int.Parse throw out of the
        /// method.
        /// </summary>
        [WebMethod]
        public static Paciente CargarDatosPaciente(string idcita)
        {
            Paciente p = new Paciente();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            // Skipping the load for "" means p keeps its freshly constructed, all-null state, and
            // that object is what the client receives.
            if (idcita != "")
            {
                int mID = int.Parse(idcita);
                p = CargarPaciente(mID, objSession.cdgimnasio);
                // Identificacion is null only when the query found no row. Such an empty Paciente
                // is returned rather than rejected, while a row belonging to another person
                // returns null.
                if (p.Identificacion != null && p.Identificacion != objSession.IdentificacionUsuario) return null;
            }
            return p;
        }
        #endregion

        #region Cargar Objetivos Paciente
        /// <summary>
        /// The appointment id arrives as an int, so the page-method binding handles parsing.
        /// Ownership is not checked through CitaDelCliente. Instead, the session user's
        /// identification is passed into the objectives query as a filter, so only that user's
        /// objectives for the appointment can be returned.
        /// </summary>
        [WebMethod]
        public static List<Elemento> CargarObjetivosPaciente(int idcita)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            return CargarObjetivos(objSession.cdgimnasio, objSession.IdentificacionUsuario, idcita);
        }
        #endregion

        #region Cargar Datos Antecedentes Personales
        /// <summary>
        /// Template that the following page methods repeat: a missing session gives null; an empty
        /// id gives null; a non-numeric id makes int.Parse throw; an appointment not owned by the
        /// session user gives null. Otherwise the matching loader runs with the session's gym code.
        /// This one returns the personal history.
        /// </summary>
        [WebMethod]
        public static List<Elemento> CargarDatosAntecedentesPersonales(string idcita)
        {
            DataTable dt = new DataTable();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            if (idcita != "")
            {
                int mID = int.Parse(idcita);
                // The ownership check has to come before the loader, because the loaders filter
                // only by gym and appointment id and would return another patient's rows.
                if (!CitaDelCliente(mID, objSession)) return null;
                return CargarAntecedentesPersonales(objSession.cdgimnasio, mID);
            }
            else
                return null;
        }
        #endregion

        #region Cargar Datos Antecedentes Familiares
        /// <summary>
        /// Follows the same session, empty-id and ownership steps as
        /// CargarDatosAntecedentesPersonales, then returns the family history of the appointment.
        /// </summary>
        [WebMethod]
        public static List<Elemento> CargarDatosAntecedentesFamiliares(string idcita)
        {
            DataTable dt = new DataTable();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            if (idcita != "")
            {
                int mID = int.Parse(idcita);
                if (!CitaDelCliente(mID, objSession)) return null;
                return CargarAntecedentesFamiliares(objSession.cdgimnasio, mID);
            }
            else
                return null;
        }
        #endregion

        #region Cargar Datos Antecedentes Deportivos
        /// <summary>
        /// Same gated pattern, returning the sports history of the appointment for the session's
        /// gym.
        /// </summary>
        [WebMethod]
        public static List<Elemento> CargarDatosAntecedentesDeportivos(string idcita)
        {
            DataTable dt = new DataTable();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            if (idcita != "")
            {
                int mID = int.Parse(idcita);
                if (!CitaDelCliente(mID, objSession)) return null;
                return CargarAntecedentesDeportivos(objSession.cdgimnasio, mID);
            }
            else
                return null;
        }
        #endregion

        #region Cargar Datos Antecedentes Ocupacionales
        /// <summary>
        /// Same gated pattern, returning the occupational history of the appointment.
        /// </summary>
        [WebMethod]
        public static List<Elemento> CargarDatosAntecedentesOcupacionales(string idcita)
        {
            DataTable dt = new DataTable();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            if (idcita != "")
            {
                int mID = int.Parse(idcita);
                if (!CitaDelCliente(mID, objSession)) return null;
                return CargarAntecedentesOcupacionales(objSession.cdgimnasio, mID);
            }
            else
                return null;
        }
        #endregion

        #region Cargar Datos Pliegue
        /// <summary>
        /// Same gated pattern, returning the upper-cased skinfold pairs from CargarPliegue.
        /// </summary>
        [WebMethod]
        public static List<ParteExamen> CargarDatosPliegue(string idcita)
        {
            DataTable dt = new DataTable();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            if (idcita != "")
            {
                int mID = int.Parse(idcita);
                if (!CitaDelCliente(mID, objSession)) return null;
                return CargarPliegue(objSession.cdgimnasio, mID);
            }
            else
                return null;
        }
        #endregion

        #region Cargar Datos Perimetro
        /// <summary>
        /// Same gated pattern, returning the upper-cased perimeter pairs from CargarPerimetro.
        /// </summary>
        [WebMethod]
        public static List<ParteExamen> CargarDatosPerimetro(string idcita)
        {
            DataTable dt = new DataTable();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            if (idcita != "")
            {
                int mID = int.Parse(idcita);
                if (!CitaDelCliente(mID, objSession)) return null;
                return CargarPerimetro(objSession.cdgimnasio, mID);
            }
            else
                return null;
        }
        #endregion

        #region Cargar Datos Signos Vitales
        /// <summary>
        /// Same gated pattern, returning the vital-sign pairs of the appointment.
        /// </summary>
        [WebMethod]
        public static List<ParteExamen> CargarDatosSignosVitales(string idcita)
        {
            DataTable dt = new DataTable();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            if (idcita != "")
            {
                int mID = int.Parse(idcita);
                if (!CitaDelCliente(mID, objSession)) return null;
                return CargarSignosVitales(objSession.cdgimnasio, mID);
            }
            else
                return null;
        }
        #endregion


        #region Cargar Datos Riesgo Espalda
        /// <summary>
        /// Same gated pattern, returning the back-risk answers. An owned appointment with no
        /// answers gives an empty list rather than null.
        /// </summary>
        [WebMethod]
        public static List<Elemento> CargarDatosRiesgoEspalda(string idcita)
        {
            DataTable dt = new DataTable();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            if (idcita != "")
            {
                int mID = int.Parse(idcita);
                if (!CitaDelCliente(mID, objSession)) return null;
                return CargarRiesgosEspalda(objSession.cdgimnasio, mID);
            }
            else
                return null;
        }
        #endregion

        #region Cargar Datos Riesgo Cadera Inferior
        /// <summary>
        /// Same gated pattern, returning the lower kinetic-chain hip risk answers.
        /// </summary>
        [WebMethod]
        public static List<Elemento> CargarDatosRiesgoCaderaInferior(string idcita)
        {
            DataTable dt = new DataTable();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            if (idcita != "")
            {
                int mID = int.Parse(idcita);
                if (!CitaDelCliente(mID, objSession)) return null;
                return CargarRiesgosCaderaInferior(objSession.cdgimnasio, mID);
            }
            else
                return null;
        }
        #endregion

        #region Cargar Datos Riesgo Cadera Superior
        /// <summary>
        /// Same gated pattern, returning the upper kinetic-chain hip risk answers.
        /// </summary>
        [WebMethod]
        public static List<Elemento> CargarDatosRiesgoCaderaSuperior(string idcita)
        {
            DataTable dt = new DataTable();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            if (idcita != "")
            {
                int mID = int.Parse(idcita);
                if (!CitaDelCliente(mID, objSession)) return null;
                return CargarRiesgosCaderaSuperior(objSession.cdgimnasio, mID);
            }
            else
                return null;
        }
        #endregion

        #region Cargar Datos Ultimo Examen Fisico
        /// <summary>
        /// Takes no appointment id. The patient is always the session user, so no ownership check
        /// is needed. It returns that user's latest physical exam, or an all-null UltimoExamen when
        /// there is none. An empty identification in the session gives null.
        /// </summary>
        [WebMethod]
        public static UltimoExamen CargarDatosUltimoExamenFisico()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            string identificacion = objSession.IdentificacionUsuario;
            if (identificacion != "")
            {
                return CargarUltimoExamenFisico(objSession.cdgimnasio, identificacion);
            }
            else
                return null;
        }
        #endregion

        #region Cargar Datos Evaluacion Sistema
        /// <summary>
        /// Same gated pattern, returning the systems-review question/answer pairs of the
        /// appointment.
        /// </summary>
        [WebMethod]
        public static List<EvaluacionSistema> CargarDatosEvaluacionSistema(string idcita)
        {
            DataTable dt = new DataTable();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            if (idcita != "")
            {
                int mID = int.Parse(idcita);
                if (!CitaDelCliente(mID, objSession)) return null;
                return CargarEvaluacionSistema(objSession.cdgimnasio, mID);
            }
            else
                return null;
        }
        #endregion

        #region Cargar Datos Ejercicios Contraindicados
        /// <summary>
        /// Same gated pattern, returning the contraindicated exercises with their notes.
        /// </summary>
        [WebMethod]
        public static List<Elemento> CargarDatosEjerciciosContraindicados(string idcita)
        {
            DataTable dt = new DataTable();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            if (idcita != "")
            {
                int mID = int.Parse(idcita);
                if (!CitaDelCliente(mID, objSession)) return null;
                return CargarEjerciciosContraindicados(objSession.cdgimnasio, mID);
            }
            else
                return null;
        }
        #endregion

        #region Cargar Datos Ejercicios Recomendados
        /// <summary>
        /// Same gated pattern, returning the recommended exercises with their notes.
        /// </summary>
        [WebMethod]
        public static List<Elemento> CargarDatosEjerciciosRecomendados(string idcita)
        {
            DataTable dt = new DataTable();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            if (idcita != "")
            {
                int mID = int.Parse(idcita);
                if (!CitaDelCliente(mID, objSession)) return null;
                return CargarEjerciciosRecomendados(objSession.cdgimnasio, mID);
            }
            else
                return null;
        }
        #endregion

        #region Cargar Datos Diagnosticos
        /// <summary>
        /// Same gated pattern, returning the diagnoses loaded by CargarDiagnosticosFisio.
        /// </summary>
        [WebMethod]
        public static List<Elemento> CargarDatosDiagnosticos(string idcita)
        {
            DataTable dt = new DataTable();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            if (idcita != "")
            {
                int mID = int.Parse(idcita);
                if (!CitaDelCliente(mID, objSession)) return null;
                return CargarDiagnosticosFisio(objSession.cdgimnasio, mID);
            }
            else
                return null;
        }
        #endregion
        #region Cargar Somatotipos
        /// <summary>
        /// Catalog methods need only a logged-in client and hold no appointment data. This one
        /// returns the global somatotype list.
        /// </summary>
        [WebMethod]
        public static List<Elemento> CargarSomatotipos()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            return ListarSomatotipos();
        }
        #endregion
        #region Cargar Retracciones
        /// <summary>
        /// Returns the global retraction catalog to any request with a client session.
        /// </summary>
        [WebMethod]
        public static List<Elemento> CargarRetracciones()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            return ListarRetracciones();
        }
        #endregion

        #region CargarGruposMusculares
        /// <summary>
        /// Returns the muscle-group catalog of the session's gym.
        /// </summary>
        [WebMethod]
        public static List<Elemento> CargarGruposMusculares()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            return ListarGruposMusculares(objSession.cdgimnasio);
        }
        #endregion

        #region Cargar Articulaciones
        /// <summary>
        /// Returns the joint catalog of the session's gym.
        /// </summary>
        [WebMethod]
        public static List<Elemento> CargarArticulaciones()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            return ListarArticulaciones(objSession.cdgimnasio);
        }
        #endregion

        #region Cargar Vistas
        /// <summary>
        /// Returns the global view catalog to any request with a client session.
        /// </summary>
        [WebMethod]
        public static List<Elemento> CargarVistas()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            return ListarVistas();
        }
        #endregion

        #region Cargar Segmentos
        /// <summary>
        /// Returns the body-segment catalog of the session's gym.
        /// </summary>
        [WebMethod]
        public static List<Elemento> CargarSegmentos()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            return ListarSegmentos(objSession.cdgimnasio);
        }
        #endregion

        #region Cargar Datos Flexibilidad
        /// <summary>
        /// These page methods parse the id with Convert.ToInt32 instead of int.Parse and have no
        /// empty-string branch. A null id becomes 0 and must still pass CitaDelCliente. An empty or
        /// non-numeric id throws FormatException out of the method. The id is parsed twice: once
        /// for the check and once for the loader.
        /// </summary>
        [WebMethod]
        public static List<Flexibilidad> CargarDatosFlexibilidad(string idcita)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            if (!CitaDelCliente(Convert.ToInt32(idcita), objSession)) return null;
            return CargarFlexibilidad(Convert.ToInt32(idcita));
        }
        #endregion

        #region Cargar Datos Somatotipo
           /// <summary>
           /// Same Convert.ToInt32 gating as CargarDatosFlexibilidad, returning the somatotype key
           /// recorded in the appointment's exam.
           /// </summary>
           [WebMethod]
        public static Elemento CargarDatosSomatotipo(string idcita)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            if (!CitaDelCliente(Convert.ToInt32(idcita), objSession)) return null;
            return CargarSomatotipo(Convert.ToInt32(idcita));
        }
        #endregion

        #region Cargar Datos Articulacion
        /// <summary>
        /// Same Convert.ToInt32 gating, returning the joint findings of the appointment.
        /// </summary>
        [WebMethod]
        public static List<Articulacion> CargarDatosArticulacion(string idcita)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            if (!CitaDelCliente(Convert.ToInt32(idcita), objSession)) return null;
            return CargarArticulacion(Convert.ToInt32(idcita));
        }
        #endregion

        #region Cargar Datos Postura
        /// <summary>
        /// Same Convert.ToInt32 gating, returning the posture findings of the appointment.
        /// </summary>
        [WebMethod]
        public static List<Postura> CargarDatosPostura(string idcita)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            if (!CitaDelCliente(Convert.ToInt32(idcita), objSession)) return null;
            return CargarPostura(Convert.ToInt32(idcita));
        }
        #endregion


        #region Cargar Datos Prueba Adams
          /// <summary>
          /// Same Convert.ToInt32 gating, returning the Adams test result and observation.
          /// </summary>
          [WebMethod]
        public static Elemento CargarDatosPruebaAdams(string idcita)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSession == null) return null;
            if (!CitaDelCliente(Convert.ToInt32(idcita), objSession)) return null;
            return CargarAdams(Convert.ToInt32(idcita));
        }
#endregion


        /// <summary>
        /// Returns the medications recorded for an owned appointment. The whole body is inside
        /// try/catch, so a bad id, a query error or a mapping error all give null. So do a missing
        /// session, a foreign appointment and an appointment with no medications. The client
        /// therefore cannot tell these cases apart.
        /// </summary>
        [WebMethod]
        public static List<DatosConsumoMedicamentos> cargarComsumoMedicamentosXCita(string idCita)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
                if (objSession == null) return null;
                if (!CitaDelCliente(Convert.ToInt32(idCita), objSession)) return null;
                MovimientoMedicamentoBll mmb = new MovimientoMedicamentoBll(objSession.cdgimnasio);
                DataTable dtlMedicamentos = new DataTable();
                List<DatosConsumoMedicamentos> lstConsumoMedicamentos = new List<DatosConsumoMedicamentos>();
                dtlMedicamentos = mmb.ConsultarMovimientoMedicamento(objSession.cdgimnasio, Convert.ToInt32(idCita));
                // An empty table returns null rather than an empty list, matching the other
                // consumption methods below.
                if (dtlMedicamentos.Rows.Count == 0) return null;
                foreach (DataRow dr in dtlMedicamentos.Rows)
                {
                    DatosConsumoMedicamentos consumoMedicamento=new DatosConsumoMedicamentos();
                    consumoMedicamento.medicamento =dr["medicamento"].ToString();
                    consumoMedicamento.tiempoconsumo = dr["tiempoconsumo"].ToString();
                    consumoMedicamento.dosis = dr["dosis"].ToString();
                    consumoMedicamento.tratamiento = dr["tratamiento"].ToString();
                    lstConsumoMedicamentos.Add(consumoMedicamento);
                }
                return lstConsumoMedicamentos;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Same guarded shape as the medications method, reading nutritional supplements
        /// (complement, duration, dose) through MovimientoComplementosNutriBll. Every failure or
        /// empty result gives null.
        /// </summary>
        [WebMethod]
        public static List<DatosConsumoComplementos> cargarComsumoComplementosXCita(string idCita)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
                if (objSession == null) return null;
                if (!CitaDelCliente(Convert.ToInt32(idCita), objSession)) return null;
                MovimientoComplementosNutriBll mmb = new MovimientoComplementosNutriBll(objSession.cdgimnasio);
                DataTable dtlComplementos = new DataTable();
                List<DatosConsumoComplementos> lstConsumoComplementos = new List<DatosConsumoComplementos>();
                dtlComplementos = mmb.ConsultarMovimientoComplemento(objSession.cdgimnasio, Convert.ToInt32(idCita));
                if (dtlComplementos.Rows.Count == 0) return null;
                foreach (DataRow dr in dtlComplementos.Rows)
                {
                    DatosConsumoComplementos consumoComplemento = new DatosConsumoComplementos();
                    consumoComplemento.complemento = dr["complemento"].ToString();
                    consumoComplemento.tiempoconsumo = dr["tiempoconsumo"].ToString();
                    consumoComplemento.dosis = dr["dosis"].ToString();
                    lstConsumoComplementos.Add(consumoComplemento);
                }
                return lstConsumoComplementos;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Same guarded shape again, returning the meal schedule of the appointment as hour/food
        /// pairs. No rows, no session, a foreign appointment or any exception all give null.
        /// </summary>
        [WebMethod]
        public static List<DatosConsumoAlimento> cargarComsumoAlimentoXCita(string idCita)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
                if (objSession == null) return null;
                if (!CitaDelCliente(Convert.ToInt32(idCita), objSession)) return null;
                MovimientoHoraAlimentacionBll mmb = new MovimientoHoraAlimentacionBll(objSession.cdgimnasio);
                DataTable dtlAlimentos = new DataTable();
                List<DatosConsumoAlimento> lstConsumoAlimentos = new List<DatosConsumoAlimento>();
                dtlAlimentos = mmb.ConsultarMovimientoAlimento(objSession.cdgimnasio, Convert.ToInt32(idCita));
                if (dtlAlimentos.Rows.Count == 0) return null;
                foreach (DataRow dr in dtlAlimentos.Rows)
                {
                    DatosConsumoAlimento consumoAlimento = new DatosConsumoAlimento();
                    consumoAlimento.hora = dr["hora"].ToString();
                    consumoAlimento.alimento = dr["alimento"].ToString();
                    lstConsumoAlimentos.Add(consumoAlimento);
                }
                return lstConsumoAlimentos;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Flat string-only DTO that CargarPaciente fills from one query row and that
        /// CargarDatosPaciente returns to the browser. Dates arrive already formatted, and numbers
        /// arrive as their stored text. Every property stays null when no appointment row was
        /// found.
        /// </summary>
        public class Paciente
        {
            public string Sucursal { get; set; }
            public string Identificacion { get; set; }
            public string Nombre { get; set; }
            public string Apellidos { get; set; }
            public string FechaNacimiento { get; set; }
            public string Edad { get; set; }
            public string Genero { get; set; }
            public string RH { get; set; }
            public string EPS { get; set; }
            public string TipoAfiliacion { get; set; }
            public string SaludPrepagada { get; set; }
            public string Correo { get; set; }
            public string Telefono { get; set; }
            public string Celular { get; set; }
            public string Direccion { get; set; }
            public string Profesion { get; set; }
            public string NombreResponsable { get; set; }
            public string ParentescoResponsable { get; set; }
            public string TelefonoResponsable { get; set; }
            public string NombreProfesional { get; set; }
            public string Especialidad { get; set; }
            public string TipoEspecialidad { get; set; }
            public string FechaCita { get; set; }
            public string HoraCita { get; set; }
            public string NCita { get; set; }
            public string Plan { get; set; }
            public string FechaVcto { get; set; }
            public string NombreAcompanante { get; set; }
            public string TelefonoAcompanante { get; set; }
            public string PrentescoAcompanante { get; set; }
            public string TipoConsulta { get; set; }
            public string EnfermedadActual { get; set; }
            public string FotoPaciente { get; set; }
            public string FechaExmaneFisico { get; set; }
            public string PesoExamenFisico { get; set; }
            public string EstaturaExamenFisico { get; set; }
            public string IMCExamenFisico { get; set; }
            public string PGrasa { get; set; }
            public string AHAExamenFisico { get; set; }
            public string PASistolicaExamenFisico { get; set; }
            public string PADiastolicaExamenFisico { get; set; }
            public string YuhaszExamenFisico { get; set; }
            public string IndiceAdiposidadExamenFisico { get; set; }
            public string DCJacksonYPollockExamenFisico { get; set; }
            public string DCDurningYWomersleyExamenFisico { get; set; }
            public string PesoProporcionalExamenFisico { get; set; }
            public string PesoGrasoExamenFisico { get; set; }
            public string PesoMagroExamenFisico { get; set; }
            public string CinturaCaderaExamenFisico { get; set; }
            public string PGJacksonYPollockExamenFisico { get; set; }
            public string PGDurningYWomersleyExamenFisico { get; set; }
            public string PesoMagroJPExamenFisico { get; set; }
            public string PesoMagroDWExamenFisico { get; set; }
            public string PesoGrasoJPExamenFisico { get; set; }
            public string PesoGrasoDWExamenFisico { get; set; }
            public string PresionArterialMediaExamenFisico { get; set; }
            public string ClasificacionAHAExamenFisico { get; set; }
            public string DobleProducto { get; set; }
            public string RecomendacionREExamenFisico { get; set; }
            public string RecomendacionCIExamenFisico { get; set; }
            public string RecomendacionCSExamenFisico { get; set; }
            public string RecomendacionConsulta { get; set; }
            public string DiasSemana { get; set; }
            public string TiempoDiario { get; set; }
            public string Rangos { get; set; }
            public string DiasProxima { get; set; }
            public string Remitido { get; set; }
            public string NSesionFisio { get; set; }
            public string ValoracionFisio { get; set; }
            public string EvolucionFisio { get; set; }
            public string SesionPositiva { get; set; }
            public string ResultadosExamenes { get; set; }
            public string Observaciones { get; set; }
            /// <summary>
            /// Holds only "True" or "False" once CargarPaciente has filled it.
            /// </summary>
            public string Apto { get; set; }
            public string Fuma { get; set; }
            public string FrecuenciaFuma { get; set; }
            public string Licor { get; set; }
            public string FrecuenciaLicor { get; set; }
            public string HoraLevantada { get; set; }
            public string HoraAcuesta { get; set; }
            public string HoraEntrena { get; set; }
            public string TiempoEntrenamiento { get; set; }
            public string AlimentosNoConsume { get; set; }
            public string AlimentosConsume { get; set; }
            public Paciente()
            {
            }
        }

        /// <summary>
        /// General-purpose triple reused by many loaders. txtElemento carries a description, risk
        /// text or Adams value. txtNota carries a note, risk value or observation. intPk carries a
        /// catalog key, or is null when the loader does not set it.
        /// </summary>
        public class Elemento
        {
            public string txtElemento { get; set; }
            public string txtNota { get; set; }
            public string intPk { get; set; }
            public Elemento()
            {
            }
        }

        public class Riesgo
        {
            public string Descripcion { get; set; }
            public string TotalPuntaje { get; set; }
            public string Recomendacion { get; set; }
            public Riesgo()
            {
            }
        }

        /// <summary>
        /// Description/value pair for exam measurements. Both strings are upper-cased by the
        /// loaders that build it.
        /// </summary>
        public class ParteExamen
        {
            public string Descripcion { get; set; }
            public string Valor { get; set; }
            public ParteExamen()
            {
            }
        }

        /// <summary>
        /// The subset of exam values that CargarUltimoExamenFisico copies from the latest
        /// tblExamenFisico. The date is formatted dd/MM/yyyy, and all properties stay null when no
        /// exam exists.
        /// </summary>
        public class UltimoExamen
        {
            public string FechaExmaneFisico { get; set; }
            public string PesoExamenFisico { get; set; }
            public string EstaturaExamenFisico { get; set; }
            public string IMCExamenFisico { get; set; }
            public string PGrasa { get; set; }
            public string AHAExamenFisico { get; set; }
            public string PASistolicaExamenFisico { get; set; }
            public string PADiastolicaExamenFisico { get; set; }
            public UltimoExamen()
            {
            }
        }

        /// <summary>
        /// Question/answer pair from the systems review, with strings copied unchanged.
        /// </summary>
        public class EvaluacionSistema
        {
            public string Descripcion { get; set; }
            public string Respuesta { get; set; }
            public EvaluacionSistema()
            {
            }
        }

        /// <summary>
        /// Carries only the two integer ids read from a row, with no descriptions attached, so any
        /// labels have to come from elsewhere, such as the catalog lists this page also serves.
        /// </summary>
        public class Flexibilidad
        {
            public int idGrupo { get; set; }
            public int idretraccion {get;set;}
            public Flexibilidad()
            {
            }
        }

        /// <summary>
        /// One joint finding: the joint id plus free-text limitation and observation.
        /// </summary>
        public class Articulacion
        {
            public int idarticulacion {get;set;}
            public string limitacion { get; set; }
            public string observacion { get; set; }
            public Articulacion()
            {
            }
        }

        /// <summary>
        /// One posture finding, keyed by a segment id and a view id, with an observation.
        /// </summary>
        public class Postura
        {
            public int idsegmento { get; set; }
            public int idvista { get; set; }
            public string observacion { get; set; }
            public Postura()
            {
            }
        }

        /// <summary>
        /// One medication line: name, time on it, dose and treatment, all as the stored text.
        /// </summary>
        [Serializable]
        public class DatosConsumoMedicamentos
        {
            public string medicamento { get; set; }
            public string tiempoconsumo { get; set; }
            public string dosis { get; set; }
            public string tratamiento { get; set; }

            public DatosConsumoMedicamentos()
            {

            }
        }

        /// <summary>
        /// One supplement line: name, time on it and dose; unlike the medication DTO it has no
        /// treatment field.
        /// </summary>
        [Serializable]
        public class DatosConsumoComplementos
        {
            public string complemento { get; set; }
            public string tiempoconsumo { get; set; }
            public string dosis { get; set; }

            public DatosConsumoComplementos()
            {

            }
        }

        /// <summary>
        /// One scheduled meal: the hour text and the food recorded for it.
        /// </summary>
        [Serializable]
        public class DatosConsumoAlimento
        {
            public string hora { get; set; }
            public string alimento { get; set; }

            public DatosConsumoAlimento()
            {

            }
        }
    }
}
