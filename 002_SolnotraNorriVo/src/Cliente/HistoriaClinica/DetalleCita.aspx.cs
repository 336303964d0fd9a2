/*
 * Backs the member-side page that shows the full detail of one clinical-history appointment.
 * Page_Load accepts only visitors with a "Cliente" session object and writes the gym code and
 * appointment id into hidden fields; the page itself loads no clinical data. The data comes from
 * static WebMethods called from the browser. Each one reads the same session object again and, for
 * appointment data, loads the appointment through ConsultaBll.get and returns data only when the
 * appointment's patient identification equals the session's IdentificacionUsuario, otherwise null.
 * The Cargar and Listar helpers read DataTables from the BLL classes row by row into the nested
 * data classes at the end, which are what the WebMethods return.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MSCaptcha;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using System.Net.Mail;
using NorriVo.Core.Session;
using System.Data;


namespace Solnotra.NorriVo.Cliente.HistoriaClinica
{
    public partial class Cliente_HistoriaClinica_DetalleCita : System.Web.UI.Page
    {
        #region Eventos page

        /// <summary>
        /// Runs on every request. A visitor without a "Cliente" session is sent to the login page.
        /// On the first GET, the gym code and the appointment id are copied into hidden fields.
        /// Postbacks change nothing here, because the hidden fields get their values back from the
        /// posted form.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession objSession;
            // A cast of a missing session entry gives null and does not throw. The value is read
            // again on the first-load path before it is used.
            objSession = (ObjSession)(Session["Cliente"]);
            // Nothing later in Page_Load uses objFunc, so removing this line changes only the
            // construction of the object.
            AppCode.Funciones objFunc = new AppCode.Funciones();
            try
            {
                // The session check comes before any use of objSession, so the not-logged-in path
                // never dereferences the null cast above.
                if (Session["Cliente"] == null)
                {
                    string varRed;
                    varRed = "";
                    // Only the "id" key is carried to the login page, for example "?id=15". The
                    // "idcita" key used below is not forwarded.
                    if (Request.QueryString["id"] != null)
                        varRed = "?id=" + Request.QueryString["id"].ToString();
                    // ResolveUrl turns "~" into the application root, so the login link works from
                    // this nested folder. The true argument ends the response here, so nothing
                    // after it runs for this request.
                    Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + varRed), true);
                }
                else
                {
                    if (!IsPostBack)
                    {

                        objSession = (ObjSession)(Session["Cliente"]);
                        // cdgimnasio on the session object is what ties every later query to one
                        // gym. It is rendered into the page here as text.
                        hdCdGimnasio.Value = objSession.cdgimnasio.ToString();

                        // Without an "idcita" key, hdIdCita keeps whatever default the markup
                        // gives it.
                        if (Request.QueryString["idcita"] != null)
                        {
                            hdIdCita.Value = Request.QueryString["idcita"].ToString();
                        }


                    }
                }
            }
            catch (Exception exp)
            {
                // Any exception from the steps above becomes a startup script that calls the
                // client function abrirError with the exception message inside single quotes.
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "javascript:abrirError('Error','" + exp.Message + "');", true);
            }
        }

        #endregion

        #region Metodos de carga de datos (Generales)

        /// <summary>
        /// Builds one flat Paciente from the first row returned by ConsultarInfoPaciente for this
        /// appointment and gym. With zero rows, the Paciente comes back with every property null.
        /// Dates are reformatted, age and lean weight are computed, and the Remitido code is turned
        /// into a specialty name. Any other column is copied as text, so DBNull becomes "". A
        /// missing column or a bad date makes the method throw.
        /// </summary>
        public static Paciente CargarPaciente(int idcita, int cdgimnasio)
        {
            Paciente paciente = new Paciente();
            ConsultaBll bll = new ConsultaBll();
            DataTable dt = new DataTable();

            EspecialidadesBll bllE = new EspecialidadesBll(cdgimnasio);

            DataTable dtE = new DataTable();

            // The gym's specialties are loaded before the patient query because the Remitido
            // lookup at the end needs them. They are fetched even when the patient query returns
            // no rows.
            dtE = bllE.consultarEspecialidades(cdgimnasio);
            //Consulta la informacion completa del paciente 
            dt = bll.ConsultarInfoPaciente(idcita, cdgimnasio);
            // Only row 0 is read; any further rows the query returns are ignored.
            if (dt.Rows.Count > 0)
            {
                paciente.Sucursal = (dt.Rows[0]["Sucursal"]).ToString();
                paciente.Identificacion = (dt.Rows[0]["Identificacion"]).ToString();
                paciente.Nombre = (dt.Rows[0]["Nombres"]).ToString();
                paciente.Apellidos = (dt.Rows[0]["Apellidos"]).ToString();
                // The stored value goes through text and back to DateTime under the current
                // culture, then is printed as day/month/year, for example "15/03/1990".
                paciente.FechaNacimiento = Convert.ToDateTime((dt.Rows[0]["FechaNacimeinto"]).ToString()).ToString("dd/MM/yyyy");
                // Subtracting the birth date's ticks from today gives a DateTime counted from
                // 0001-01-01, whose Year minus one is the number of whole years elapsed. Example:
                // born 1990-03-15 and today 2024-03-20 is 12424 days, which lands on 0035-01-07,
                // so Year is 35 and Edad is "34".
                paciente.Edad = (DateTime.Today.AddTicks(-Convert.ToDateTime((dt.Rows[0]["FechaNacimeinto"]).ToString()).Ticks).Year - 1).ToString();
                paciente.Genero = (dt.Rows[0]["Sexo"]).ToString();
                paciente.RH = (dt.Rows[0]["RH"]).ToString();
                paciente.EPS = (dt.Rows[0]["EPS"]).ToString();
                paciente.TipoAfiliacion = (dt.Rows[0]["TipoAfiliacion"]).ToString();
                paciente.SaludPrepagada = (dt.Rows[0]["MedicinaPrepagada"]).ToString();
                paciente.Correo = (dt.Rows[0]["Correo"]).ToString();
                paciente.Telefono = (dt.Rows[0]["Telefono"]).ToString();
                paciente.Celular = (dt.Rows[0]["Celular"]).ToString();
                paciente.Direccion = (dt.Rows[0]["Direccion"]).ToString();
                paciente.Profesion = (dt.Rows[0]["Profesion"]).ToString();
                paciente.NombreResponsable = (dt.Rows[0]["Responsable"]).ToString();
                paciente.ParentescoResponsable = (dt.Rows[0]["ParentescoResponble"]).ToString();
                paciente.TelefonoResponsable = (dt.Rows[0]["TelefonoResponsable"]).ToString();
                paciente.NombreProfesional = (dt.Rows[0]["NombreProfesional"]).ToString();
                paciente.Especialidad = (dt.Rows[0]["Especialidad"]).ToString();
                paciente.TipoEspecialidad = (dt.Rows[0]["TipoEspecialidad"]).ToString();
                // Same day/month/year formatting as the birth date. HoraCita below is copied as
                // stored, without reformatting.
                paciente.FechaCita = Convert.ToDateTime((dt.Rows[0]["FechaCita"]).ToString()).ToString("dd/MM/yyyy");
                paciente.FotoPaciente = (dt.Rows[0]["FotoPaciente"]).ToString();
                paciente.HoraCita = (dt.Rows[0]["HoraCita"]).ToString();
                paciente.NCita = (dt.Rows[0]["NumeroCita"]).ToString();
                // The Plan column packs two values separated by '|': the plan name, then its
                // expiry date, for example "Mensual|2024-05-31". With no '|' in the text, plan[1]
                // does not exist and the index throws out of this method.
                string[] plan = (dt.Rows[0]["Plan"]).ToString().Split('|');
                paciente.Plan = (plan[0]).ToString();
                // Unlike the other dates, the expiry date is printed with the culture's default
                // date-and-time format, so it includes a time part.
                paciente.FechaVcto = Convert.ToDateTime(plan[1].ToString()).ToString();
                paciente.NombreAcompanante = (dt.Rows[0]["NombreAcompanante"]).ToString();
                paciente.TelefonoAcompanante = (dt.Rows[0]["TelefonoAcompanante"]).ToString();
                paciente.PrentescoAcompanante = (dt.Rows[0]["ParentescoAcompanante"]).ToString();
                paciente.TipoConsulta = (dt.Rows[0]["TipoConsulta"]).ToString();
                paciente.EnfermedadActual = (dt.Rows[0]["EnfermedadActual"]).ToString();

                // A DataRow indexer returns DBNull rather than null for an empty column. DBNull
                // prints as "", so the second test is the one that catches an empty exam date.
                if (dt.Rows[0]["FechaExmaneFisico"] == null || dt.Rows[0]["FechaExmaneFisico"].ToString() == "")
                {
                    paciente.FechaExmaneFisico = "";
                }
                else
                {
                    paciente.FechaExmaneFisico = Convert.ToDateTime((dt.Rows[0]["FechaExmaneFisico"]).ToString()).ToString("dd/MM/yyyy");
                }


                paciente.PesoExamenFisico = (dt.Rows[0]["PesoExamenFisico"]).ToString();
                paciente.EstaturaExamenFisico = (dt.Rows[0]["EstaturaExamenFisico"]).ToString();
                paciente.IMCExamenFisico = (dt.Rows[0]["IMCExamenFisico"]).ToString();
                paciente.PGrasa = (dt.Rows[0]["PGrasa"]).ToString();
                paciente.AHAExamenFisico = (dt.Rows[0]["AHAExamenFisico"]).ToString();
                paciente.PASistolicaExamenFisico = (dt.Rows[0]["PASistolicaExamenFisico"]).ToString();
                paciente.PADiastolicaExamenFisico = (dt.Rows[0]["PADiastolicaExamenFisico"]).ToString();
                paciente.YuhaszExamenFisico = (dt.Rows[0]["YuhaszExamenFisico"]).ToString();
                paciente.IndiceAdiposidadExamenFisico = (dt.Rows[0]["IndiceAdiposidadExamenFisico"]).ToString();
                paciente.DCJacksonYPollockExamenFisico = (dt.Rows[0]["DCJacksonYPollockExamenFisico"]).ToString();
                paciente.DCDurningYWomersleyExamenFisico = (dt.Rows[0]["DCDurningYWomersleyExamenFisico"]).ToString();
                paciente.PesoProporcionalExamenFisico = (dt.Rows[0]["PesoProporcionalExamenFisico"]).ToString();
                paciente.PesoGrasoExamenFisico = (dt.Rows[0]["PesoGrasoExamenFisico"]).ToString();

                //Realizar un calculo del peso magro

                try
                {
                    // Lean weight is proportional weight minus fat weight. Each point is replaced
                    // with a comma first, so "72.5" becomes "72,5" and parses as 72.5 under a
                    // culture whose decimal mark is a comma; 72.5 - 15.3 then gives roughly 57.2.
                    // If either value fails to parse, for example when it is empty, the catch
                    // below leaves the field as "".
                    paciente.PesoMagroExamenFisico = (Convert.ToDouble(dt.Rows[0]["PesoProporcionalExamenFisico"].ToString().Replace(".", ",")) - Convert.ToDouble(dt.Rows[0]["PesoGrasoExamenFisico"].ToString().Replace(".", ","))).ToString();
                }
                catch (Exception)
                {
                    paciente.PesoMagroExamenFisico = "";
                }

                paciente.CinturaCaderaExamenFisico = (dt.Rows[0]["CinturaCaderaExamenFisico"]).ToString();
                paciente.PGJacksonYPollockExamenFisico = (dt.Rows[0]["PGJacksonYPollockExamenFisico"]).ToString();
                paciente.PGDurningYWomersleyExamenFisico = (dt.Rows[0]["PGDurningYWomersleyExamenFisico"]).ToString();
                paciente.PesoMagroJPExamenFisico = (dt.Rows[0]["PesoMagroJPExamenFisico"]).ToString();
                paciente.PesoMagroDWExamenFisico = (dt.Rows[0]["PesoMagroDWExamenFisico"]).ToString();
                paciente.PesoGrasoJPExamenFisico = (dt.Rows[0]["PesoGrasoJPExamenFisico"]).ToString();
                paciente.PesoGrasoDWExamenFisico = (dt.Rows[0]["PesoGrasoDWExamenFisico"]).ToString();
                paciente.PresionArterialMediaExamenFisico = (dt.Rows[0]["PresionArterialMediaExamenFisico"]).ToString();
                paciente.ClasificacionAHAExamenFisico = (dt.Rows[0]["ClasificacionAHAExamenFisico"]).ToString();
                paciente.DobleProducto = (dt.Rows[0]["DobleProducto"]).ToString();
                paciente.RecomendacionREExamenFisico = (dt.Rows[0]["RecomendacionREExamenFisico"]).ToString();
                paciente.RecomendacionCIExamenFisico = (dt.Rows[0]["RecomendacionCIExamenFisico"]).ToString();
                paciente.RecomendacionCSExamenFisico = (dt.Rows[0]["RecomendacionCSExamenFisico"]).ToString();
                paciente.RecomendacionConsulta = (dt.Rows[0]["RecomendacionConsulta"]).ToString();
                paciente.DiasSemana = (dt.Rows[0]["DiasSemana"]).ToString();
                paciente.TiempoDiario = (dt.Rows[0]["TiempoDiario"]).ToString();
                paciente.Rangos = (dt.Rows[0]["Rangos"]).ToString();
                paciente.DiasProxima = (dt.Rows[0]["DiasProxima"]).ToString();
                paciente.NSesionFisio = (dt.Rows[0]["NSesionFisio"]).ToString();
                paciente.ValoracionFisio = (dt.Rows[0]["ValoracionFisio"]).ToString();
                paciente.EvolucionFisio = (dt.Rows[0]["EvolucionFisio"]).ToString();
                paciente.SesionPositiva = (dt.Rows[0]["SesionPositiva"]).ToString();
                paciente.ResultadosExamenes = (dt.Rows[0]["ResultadosExamenes"]).ToString();
                paciente.Observaciones = (dt.Rows[0]["Observaciones"]).ToString();
                // A DBNull fit-for-exercise flag is shown as "False". Any other value goes through
                // Convert.ToBoolean, so the field is always "True" or "False" unless the
                // conversion throws.
                paciente.Apto = Convert.IsDBNull(dt.Rows[0]["Apto"]) ? "False" : Convert.ToBoolean(dt.Rows[0]["Apto"]).ToString();
                paciente.Fuma = (dt.Rows[0]["Fuma"]).ToString();
                paciente.FrecuenciaFuma = (dt.Rows[0]["FrecuenciaFuma"]).ToString();
                paciente.Licor = (dt.Rows[0]["Licor"]).ToString();
                paciente.FrecuenciaLicor = (dt.Rows[0]["FrecuenciaLicor"]).ToString();
                paciente.HoraLevantada = (dt.Rows[0]["HoraLevantada"]).ToString();
                paciente.HoraAcuesta = (dt.Rows[0]["HoraAcuesta"]).ToString();
                paciente.HoraEntrena = (dt.Rows[0]["HoraEntrena"]).ToString();
                paciente.TiempoEntrenamiento = (dt.Rows[0]["TiempoEntrenamiento"]).ToString();
                paciente.AlimentosNoConsume = (dt.Rows[0]["AlimentosNoConsume"]).ToString();
                paciente.AlimentosConsume = (dt.Rows[0]["AlimentosConsume"]).ToString();
                paciente.FuerzaAbdominal = (dt.Rows[0]["FuerzaAbdominal"]).ToString();
                paciente.ObsFuerzaAbdominal = (dt.Rows[0]["ObsFuerzaAbdominal"]).ToString();
                paciente.ValoracionCore = (dt.Rows[0]["ValoracionCore"]).ToString();
                paciente.ObsCore = (dt.Rows[0]["ObsCore"]).ToString();
                paciente.SentadillaBasica = (dt.Rows[0]["SentadillaBasica"]).ToString();
                paciente.ObsSentadillaB = (dt.Rows[0]["ObsSentadillaB"]).ToString();
                paciente.SentadillaProfunda = (dt.Rows[0]["SentadillaProfunda"]).ToString();
                paciente.ObsSentadillaP = (dt.Rows[0]["ObsSentadillaP"]).ToString();
                paciente.NSesionNutri = (dt.Rows[0]["NSesionNutri"]).ToString();

                // "-1" is the stored code for no referral and shows as "Ninguno". Any other code
                // is matched as text against intPkEspecialidad in the specialties loaded above.
                if (dt.Rows[0]["Remitido"].ToString() == "-1")
                {
                    paciente.Remitido = "Ninguno";

                }
                else
                {
                    // Every row is checked and the last match wins. If no specialty matches,
                    // Remitido stays null.
                    foreach (DataRow dr in dtE.Rows)
                    {
                        if (dr["intPkEspecialidad"].ToString() == (dt.Rows[0]["Remitido"]).ToString())
                        {

                            paciente.Remitido = (dr["strDescripcion"]).ToString();
                        }
                    }
                }
            }

            return paciente;
        }

        /// <summary>
        /// Turns the goals stored for one appointment of one member into Elemento items carrying
        /// description, key and note. The identification argument is passed straight to the BLL
        /// query.
        /// </summary>
        public static List<Elemento> CargarObjetivos(int cdgimnasio, string identificacion, int cita)
        {
            var objMaeG = new ObjetivosBll(cdgimnasio);
            DataTable dt = new DataTable();
            List<Elemento> objetivos = new List<Elemento>();

            // Both the member's identification and the appointment id go to the query. An
            // appointment with no goals gives an empty list, not null.
            dt = objMaeG.ObtenerObjetivosxCita(cdgimnasio, identificacion, cita);

            foreach (DataRow dr in dt.Rows)
            {
                Elemento ele = new Elemento();
                ele.txtElemento = dr["strDescripcion"].ToString();
                ele.intPk = dr["intPkObjetivo"].ToString();
                ele.txtNota = dr["strNota"].ToString();
                objetivos.Add(ele);
            }

            return objetivos;
        }

        /// <summary>
        /// Maps the personal-history rows of one appointment into Elemento items. The order of
        /// fields matches the other history loaders below.
        /// </summary>
        public static List<Elemento> CargarAntecedentesPersonales(int cdgimnasio, int idcita)
        {
            var objMaeG = new AntecedentePersonalBll(cdgimnasio);
            DataTable dt = new DataTable();
            List<Elemento> antecedentesP = new List<Elemento>();

            // This BLL call takes the appointment id first and the gym code second, while the
            // family, sports and occupational loaders pass the gym code first. Both arguments are
            // int, so a swapped pair would still compile.
            dt = objMaeG.consultarAntecedentesPersonalesDetalleCita(idcita, cdgimnasio);

            foreach (DataRow dr in dt.Rows)
            {
                Elemento ele = new Elemento();
                ele.txtElemento = dr["strDescripcion"].ToString();
                ele.intPk = dr["intPkAntecedentePersonal"].ToString();
                ele.txtNota = dr["strNota"].ToString();
                antecedentesP.Add(ele);
            }



            return antecedentesP;
        }

        /// <summary>
        /// Same mapping as the personal history, over the family-history rows. The BLL is built
        /// without a gym code here; the gym only appears as an argument of the query.
        /// </summary>
        public static List<Elemento> CargarAntecedentesFamiliares(int cdgimnasio, int idcita)
        {
            var objMaeG = new AntecedenteFamiliarBll();
            DataTable dt = new DataTable();
            List<Elemento> antecedentesF = new List<Elemento>();

            dt = objMaeG.consultarAntecedentesFamiliaresDetalleCita(cdgimnasio, idcita);

            foreach (DataRow dr in dt.Rows)
            {
                Elemento ele = new Elemento();
                ele.txtElemento = dr["strDescripcion"].ToString();
                ele.intPk = dr["intPkAntecedenteFamiliar"].ToString();
                ele.txtNota = dr["strNota"].ToString();
                antecedentesF.Add(ele);
            }
            return antecedentesF;
        }

        /// <summary>
        /// Sports history for one appointment, mapped to description, key and note in the same way
        /// as the other history lists.
        /// </summary>
        public static List<Elemento> CargarAntecedentesDeportivos(int cdgimnasio, int idcita)
        {
            var objMaeG = new AntecedenteDeportivoBll(cdgimnasio);
            DataTable dt = new DataTable();
            List<Elemento> antecedentesD = new List<Elemento>();
            dt = objMaeG.consultarAntecedentesDeportivosDetalleCita(cdgimnasio, idcita);

            foreach (DataRow dr in dt.Rows)
            {
                Elemento ele = new Elemento();
                ele.txtElemento = dr["strDescripcion"].ToString();
                ele.intPk = dr["intPkAntecedenteDeportivo"].ToString();
                ele.txtNota = dr["strNota"].ToString();
                antecedentesD.Add(ele);
            }
            return antecedentesD;
        }

        /// <summary>
        /// Occupational history for one appointment, mapped in the same shape as the other history
        /// lists.
        /// </summary>
        public static List<Elemento> CargarAntecedentesOcupacionales(int cdgimnasio, int idcita)
        {
            var objMaeG = new AntecedenteOcupacionalBll(cdgimnasio);
            DataTable dt = new DataTable();
            dt = objMaeG.consultarAntecedentesOcupacionalesDetalleCita(cdgimnasio, idcita);
            List<Elemento> antecedenteO = new List<Elemento>();

            foreach (DataRow dr in dt.Rows)
            {
                Elemento ele = new Elemento();
                ele.txtElemento = dr["strDescripcion"].ToString();
                ele.intPk = dr["intPkAntecedenteOcupacional"].ToString();
                ele.txtNota = dr["strNota"].ToString();
                antecedenteO.Add(ele);
            }
            return antecedenteO;
        }

        /// <summary>
        /// Skinfold measurements of one appointment become ParteExamen pairs. The description is
        /// upper-cased and the value parsed as a float.
        /// </summary>
        public static List<ParteExamen> CargarPliegue(int cdgimnasio, int idcita)
        {
            var objMaeG = new PlieguesBll();
            DataTable dt = new DataTable();
            dt = objMaeG.consultarPlieguesCita1(cdgimnasio, idcita);
            List<ParteExamen> plieguesP = new List<ParteExamen>();

            foreach (DataRow dr in dt.Rows)
            {
                ParteExamen pa = new ParteExamen();
                pa.Descripcion = dr["Descripcion"].ToString().ToUpper();
                // float.Parse uses the current culture and throws on empty or non-numeric text.
                // Such an exception is not caught here or in CargarDatosPliegue, so it fails the
                // whole call.
                pa.Valor = float.Parse(dr["Valor"].ToString());
                plieguesP.Add(pa);
            }

            return plieguesP;
        }

        /// <summary>
        /// Body perimeters for one appointment, with the same upper-casing and float parsing as the
        /// skinfolds. A non-numeric Valor throws.
        /// </summary>
        public static List<ParteExamen> CargarPerimetro(int cdgimnasio, int idcita)
        {
            var objMaeG = new PerimetrosBll();
            DataTable dt = new DataTable();
            dt = objMaeG.consultarPerimetroCita1(cdgimnasio, idcita);
            List<ParteExamen> perimetrosP = new List<ParteExamen>();

            foreach (DataRow dr in dt.Rows)
            {
                ParteExamen pe = new ParteExamen();
                pe.Descripcion = dr["Descripcion"].ToString().ToUpper();
                pe.Valor = float.Parse(dr["Valor"].ToString());
                perimetrosP.Add(pe);
            }
            return perimetrosP;
        }

        /// <summary>
        /// Vital signs for one appointment, with the same shape and the same float parsing rule as
        /// the skinfolds and perimeters.
        /// </summary>
        public static List<ParteExamen> CargarSignosVitales(int cdgimnasio, int idcita)
        {
            var objMaeG = new SignosVitalesBll();
            DataTable dt = new DataTable();
            dt = objMaeG.consultarSignosVitalesCita(cdgimnasio, idcita);
            List<ParteExamen> signos = new List<ParteExamen>();

            foreach (DataRow dr in dt.Rows)
            {
                ParteExamen se = new ParteExamen();
                se.Descripcion = dr["Descripcion"].ToString().ToUpper();
                se.Valor = float.Parse(dr["Valor"].ToString());
                signos.Add(se);
            }
            return signos;
        }

        /// <summary>
        /// Reads the member's most recent physical exam by identification, not by appointment. If no
        /// exam is found, an empty result is returned.
        /// </summary>
        public static UltimoExamen CargarUltimoExamenFisico(int cdgimnasio, string identificacion)
        {
            var objMaeG = new ExamenFisicoBll();
            tblExamenFisico examen = new tblExamenFisico();

            examen = objMaeG.consultarUltimoExamenFisico(cdgimnasio, identificacion);
            UltimoExamen ultimo = new UltimoExamen();
            // The empty result is a fresh UltimoExamen whose properties are all null, so callers
            // cannot tell "no exam" from "exam with empty fields" by the object alone.
            if (examen == null)
                return ultimo;

            ultimo.AHAExamenFisico = examen.strAHA;
            ultimo.EstaturaExamenFisico = examen.strTalla;
            // Only the creation date is reformatted. The other measurements are copied as the
            // stored strings.
            ultimo.FechaExmaneFisico = examen.datFechaCreacion.ToString("dd/MM/yyyy");
            ultimo.IMCExamenFisico = examen.strIMC.ToString();
            ultimo.PADiastolicaExamenFisico = examen.strPresionArterialDiastolica;
            ultimo.PASistolicaExamenFisico = examen.strPresionArterialSistolica;
            ultimo.PesoExamenFisico = examen.strPeso;
            ultimo.PGrasa = examen.strPorcentajeGrasa;

            return ultimo;
        }

        /// <summary>
        /// Back-risk results for one appointment. The risk name goes into txtElemento and its value
        /// into txtNota; intPk is never set, so it serializes as null.
        /// </summary>
        public static List<Elemento> CargarRiesgosEspalda(int cdgimnasio, int idcita)
        {
            var objMaeG = new RiesgoEspaldaBll();
            DataTable dt = new DataTable();
            dt = objMaeG.consultarRiesgosEspaldaConsulta(cdgimnasio, idcita);
            List<Elemento> riesgos = new List<Elemento>();

            foreach (DataRow dr in dt.Rows)
            {

                Elemento re = new Elemento();

                re.txtElemento = dr["Riesgo"].ToString();
                re.txtNota = dr["Valor"].ToString();
                riesgos.Add(re);
            }


            return riesgos;

        }

        /// <summary>
        /// Lower-hip risks for one appointment, mapped exactly like the back risks: name to
        /// txtElemento, value to txtNota, no key.
        /// </summary>
        public static List<Elemento> CargarRiesgosCaderaInferior(int cdgimnasio, int idcita)
        {
            var objMaeG = new RiesgoCaderaInferiorBll();
            DataTable dt = new DataTable();
            dt = objMaeG.consultarRiesgosCaderaInferiorConsulta(cdgimnasio, idcita);
            List<Elemento> riesgos = new List<Elemento>();

            foreach (DataRow dr in dt.Rows)
            {

                Elemento re = new Elemento();

                re.txtElemento = dr["Riesgo"].ToString();
                re.txtNota = dr["Valor"].ToString();
                riesgos.Add(re);
            }


            return riesgos;

        }

        /// <summary>
        /// Upper-hip risks for one appointment, using the same name/value mapping as the other two
        /// risk lists.
        /// </summary>
        public static List<Elemento> CargarRiesgosCaderaSuperior(int cdgimnasio, int idcita)
        {
            var objMaeG = new RiesgoCaderaSuperiorBll();
            DataTable dt = new DataTable();
            dt = objMaeG.consultarRiesgosCaderaSuperiorConsulta(cdgimnasio, idcita);
            List<Elemento> riesgos = new List<Elemento>();

            foreach (DataRow dr in dt.Rows)
            {

                Elemento re = new Elemento();

                re.txtElemento = dr["Riesgo"].ToString();
                re.txtNota = dr["Valor"].ToString();
                riesgos.Add(re);
            }


            return riesgos;

        }

        /// <summary>
        /// Systems-review answers for one appointment become EvaluacionSistema pairs of question
        /// text and answer, in the order the query returns them.
        /// </summary>
        public static List<EvaluacionSistema> CargarEvaluacionSistema(int cdgimnasio, int idcita)
        {
            var objMaeG = new MovimientoEvaluacionSistemasBll();
            DataTable dt = new DataTable();
            dt = objMaeG.ConsultarEvaluacionSistemaConsulta(cdgimnasio, idcita);
            List<EvaluacionSistema> sistema = new List<EvaluacionSistema>();

            foreach (DataRow dr in dt.Rows)
            {

                EvaluacionSistema es = new EvaluacionSistema();

                es.Descripcion = dr["Descripcion"].ToString();
                es.Respuesta = dr["Respuesta"].ToString();
                sistema.Add(es);
            }


            return sistema;

        }

        /// <summary>
        /// Contraindicated exercises for one appointment, as description plus note. The BLL class
        /// differs from the recommended-exercise loader below, even though the method names are the
        /// same.
        /// </summary>
        public static List<Elemento> CargarEjerciciosContraindicados(int cdgimnasio, int idcita)
        {
            var objMaeG = new EjerciciosContraindicadosBll(cdgimnasio);
            DataTable dt = new DataTable();
            dt = objMaeG.ConsultarEjerciciosConsulta(cdgimnasio, idcita);
            List<Elemento> ejercicios = new List<Elemento>();

            foreach (DataRow dr in dt.Rows)
            {

                Elemento ee = new Elemento();

                ee.txtElemento = dr["Descripcion"].ToString();
                ee.txtNota = dr["Nota"].ToString();
                ejercicios.Add(ee);
            }


            return ejercicios;

        }

        /// <summary>
        /// Recommended exercises for one appointment, mapped the same way as the contraindicated
        /// ones.
        /// </summary>
        public static List<Elemento> CargarEjerciciosRecomendados(int cdgimnasio, int idcita)
        {
            var objMaeG = new EjerciciosRecomendadosBll(cdgimnasio);
            DataTable dt = new DataTable();
            dt = objMaeG.ConsultarEjerciciosConsulta(cdgimnasio, idcita);
            List<Elemento> ejercicios = new List<Elemento>();

            foreach (DataRow dr in dt.Rows)
            {

                Elemento er = new Elemento();

                er.txtElemento = dr["Descripcion"].ToString();
                er.txtNota = dr["Nota"].ToString();
                ejercicios.Add(er);
            }


            return ejercicios;

        }

        /// <summary>
        /// Physiotherapy diagnoses for one appointment, as description plus note with no key.
        /// </summary>
        public static List<Elemento> CargarDiagnosticosFisio(int cdgimnasio, int idcita)
        {

            var objMaeG = new MovimientoDiagnosticoBll();
            DataTable dt = new DataTable();
            dt = objMaeG.consultarDiagnosticos(cdgimnasio, idcita);
            List<Elemento> diagnosticos = new List<Elemento>();

            foreach (DataRow dr in dt.Rows)
            {

                Elemento dg = new Elemento();

                dg.txtElemento = dr["Descripcion"].ToString();
                dg.txtNota = dr["Nota"].ToString();
                diagnosticos.Add(dg);
            }


            return diagnosticos;
        }
        /// <summary>
        /// Reads the full somatotype catalogue. No gym or appointment filter is passed, so every
        /// caller sees the same list. Items carry a key and a description but no note.
        /// </summary>
        public static List<Elemento> ListarSomatotipos()
        {
            var objMaeG = new SomatotipoBll();
            DataTable dt = new DataTable();
            dt = objMaeG.consultarSomatotipos();
            List<Elemento> somatotipos = new List<Elemento>();

            foreach (DataRow dr in dt.Rows)
            {

                Elemento so = new Elemento();
                so.intPk = dr["intPKSomatotipo"].ToString();
                so.txtElemento = dr["strDescripcion"].ToString();
                somatotipos.Add(so);
            }


            return somatotipos;
        }

        /// <summary>
        /// Retraction catalogue with key and description. Like the somatotypes, it takes no gym
        /// filter.
        /// </summary>
        public static List<Elemento> ListarRetracciones()
        {
            var objMaeG = new RetraccionesBll();
            DataTable dt = new DataTable();
            dt = objMaeG.consultarRetracciones();
            List<Elemento> retracciones = new List<Elemento>();

            foreach (DataRow dr in dt.Rows)
            {

                Elemento re = new Elemento();
                re.intPk = dr["intPKRetraccion"].ToString();
                re.txtElemento = dr["strDescripcion"].ToString();
                retracciones.Add(re);
            }


            return retracciones;
        }

        /// <summary>
        /// Catalogue of posture views with key and description. It takes no gym filter.
        /// </summary>
        public static List<Elemento> ListarVistas()
        {
            var objMaeG = new VistasBll();
            DataTable dt = new DataTable();
            dt = objMaeG.consultarVistas();
            List<Elemento> vistas = new List<Elemento>();

            foreach (DataRow dr in dt.Rows)
            {

                Elemento vi = new Elemento();
                vi.intPk = dr["intPKVista"].ToString();
                vi.txtElemento = dr["strDescripcion"].ToString();
                vistas.Add(vi);
            }


            return vistas;
        }

        /// <summary>
        /// Muscle-group catalogue. The gym code is passed both to the BLL constructor and to the
        /// query.
        /// </summary>
        public static List<Elemento> ListarGruposMusculares(int cdgimnasio)
        {
            var objMaeG = new GruposMuscularesBll(cdgimnasio);
            DataTable dt = new DataTable();
            dt = objMaeG.consultarGruposMusculares(cdgimnasio);
            List<Elemento> grupos = new List<Elemento>();

            foreach (DataRow dr in dt.Rows)
            {

                Elemento gm = new Elemento();
                gm.intPk = dr["intPKGrupoMuscular"].ToString();
                gm.txtElemento = dr["strDescripcion"].ToString();
                grupos.Add(gm);
            }


            return grupos;
        }

        /// <summary>
        /// Joint catalogue for the given gym, as key and description.
        /// </summary>
        public static List<Elemento> ListarArticulaciones(int cdgimnasio)
        {
            var objMaeG = new ArticulacionesBll();
            DataTable dt = new DataTable();
            dt = objMaeG.consultarArticulaciones(cdgimnasio);
            List<Elemento> articulaciones = new List<Elemento>();

            foreach (DataRow dr in dt.Rows)
            {

                Elemento arti = new Elemento();
                arti.intPk = dr["intPKArticulacion"].ToString();
                arti.txtElemento = dr["strDescripcion"].ToString();
                articulaciones.Add(arti);
            }


            return articulaciones;
        }

        /// <summary>
        /// Body-segment catalogue for the given gym, as key and description.
        /// </summary>
        public static List<Elemento> ListarSegmentos(int cdgimnasio)
        {
            var objMaeG = new SegmentosCorporalesBll();
            DataTable dt = new DataTable();
            dt = objMaeG.consultarSegmentosCorporales(cdgimnasio);
            List<Elemento> segmentos = new List<Elemento>();

            foreach (DataRow dr in dt.Rows)
            {

                Elemento seg = new Elemento();
                seg.intPk = dr["intPKSegmentoCorporal"].ToString();
                seg.txtElemento = dr["strDescripcion"].ToString();
                segmentos.Add(seg);
            }


            return segmentos;
        }

        /// <summary>
        /// Muscle-group/retraction pairs recorded for one appointment, returned as numeric ids. The
        /// client can match them against the muscle-group and retraction catalogues above. Only the
        /// appointment id is passed; no gym code is used.
        /// </summary>
        public static List<Flexibilidad> CargarFlexibilidad(int idcita)
        {
            List<Flexibilidad> flexibilidades = new List<Flexibilidad>();
            DataTable dt = new DataTable();
            ConsultaXGrupoMuscularXRetraccionBll objMaeG = new ConsultaXGrupoMuscularXRetraccionBll();

            dt = objMaeG.consultarRegistros(idcita);

            foreach (DataRow row in dt.Rows)
            {

                Flexibilidad f = new Flexibilidad();

                // The id goes through text and then Convert.ToInt32, so a DBNull column (which
                // prints as "") throws a FormatException out of the method.
                f.idGrupo = Convert.ToInt32(row["idgrupo"].ToString());
                f.idretraccion = Convert.ToInt32(row["idretraccion"].ToString());

                flexibilidades.Add(f);

            }

            return flexibilidades;
        }

        /// <summary>
        /// Returns the somatotype key recorded on the appointment's physical exam. If the query
        /// returns several rows, the last one wins. With none, intPk stays null and the other
        /// fields are never set.
        /// </summary>
        public static Elemento CargarSomatotipo(int idcita)
        {

            Elemento somatotipo = new Elemento();
            DataTable dt = new DataTable();
            ExamenFisicoBll objMaeG = new ExamenFisicoBll();
           
            dt = objMaeG.consultarExamenConsulta(idcita);


            foreach (DataRow row in dt.Rows)
            {

                somatotipo.intPk = row["intFKSomatotipo"].ToString();
             

            }

            return somatotipo;
        }

        /// <summary>
        /// Joint findings for one appointment: a numeric joint id plus limitation and observation
        /// text. The same text-then-int conversion rule applies as in the flexibility loader.
        /// </summary>
        public static List<Articulacion> CargarArticulacion(int idcita)
        {
            List<Articulacion> articulaciones = new List<Articulacion>();
            DataTable dt = new DataTable();
            ConsultaXArticulacionBll objMaeG = new ConsultaXArticulacionBll();

            dt = objMaeG.consultarRegistros(idcita);

            foreach (DataRow row in dt.Rows)
            {

                Articulacion a = new Articulacion();

                a.idarticulacion = Convert.ToInt32(row["idarticulacion"].ToString());
                a.limitacion = row["limitacion"].ToString();
                a.observacion = row["observacion"].ToString();


                articulaciones.Add(a);

            }

            return articulaciones;
        }

        /// <summary>
        /// Posture findings for one appointment: segment id, view id and observation. Both ids must
        /// be numeric text or the conversion throws.
        /// </summary>
        public static List<Postura> CargarPostura(int idcita)
        {
            List<Postura> posturas = new List<Postura>();
            DataTable dt = new DataTable();
            ConsultaXSegmentoXVistaBll objMaeG = new ConsultaXSegmentoXVistaBll();

            dt = objMaeG.consultarRegistros(idcita);

            foreach (DataRow row in dt.Rows)
            {

                Postura p = new Postura();

                p.idsegmento = Convert.ToInt32(row["idsegmento"].ToString());
                p.idvista = Convert.ToInt32(row["idvista"].ToString());
                p.observacion = row["observacion"].ToString();

      

                posturas.Add(p);

            }

            return posturas;
        }

        /// <summary>
        /// Reads the Adams test result from the appointment's exam rows. The flag goes into
        /// txtElemento as text, for example "True", and the observation into txtNota. The last row
        /// wins, and with no rows both stay null.
        /// </summary>
        public static Elemento CargarAdams(int idcita)
        {

            Elemento elemento = new Elemento();
            DataTable dt = new DataTable();
            ExamenFisicoBll objMaeG = new ExamenFisicoBll();

            dt = objMaeG.consultarExamenConsulta(idcita);


            foreach (DataRow row in dt.Rows)
            {
                elemento.txtElemento = row["bitAdams"].ToString();
                elemento.txtNota = row["strObservacionAdams"].ToString();
            }

            return elemento;
        }

        #endregion

        #region Metodos Web (Generales)

        /// <summary>
        /// Returns the patient detail for one appointment only when the loaded identification
        /// equals the session user's identification. It returns null when there is no session or
        /// the identifications differ. Unlike the other appointment endpoints, it checks ownership
        /// against the loaded Paciente rather than through ConsultaBll.get.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static Paciente CargarDatosPaciente(string idcita)
        {

            Paciente pac = new Paciente();
            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

            if (objSession != null)
            {

                // An empty idcita skips the load and leaves pac with null fields. A non-numeric or
                // null idcita makes Int32.Parse throw.
                if (idcita != "")
                {
                    Int32 citaint = Int32.Parse(idcita);
                    pac = CargarPaciente(citaint, objSession.cdgimnasio);
                }

                // The comparison is by string value. With an empty idcita, Identificacion is null,
                // so the result depends on the session identification compared with null.
                if (pac.Identificacion == objSession.IdentificacionUsuario)
                {
                    return pac;
                }
                else
                {
                    return null;
                }

            }
            else
            {
                return null;
            }





        }

        /// <summary>
        /// Goals for an appointment. The caller must send a number because the parameter is int.
        /// There is no appointment lookup; instead the session user's identification is passed to
        /// the query alongside the appointment id.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Elemento> CargarObjetivosPaciente(int idcita)
        {

            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

            if (objSession != null)
            {
                return CargarObjetivos(objSession.cdgimnasio, objSession.IdentificacionUsuario, idcita);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Personal history for an appointment. The steps are: require a session, require non-empty
        /// text, parse it, load the appointment, require that it exists and that its patient
        /// identification equals the session user's. Any failed step returns null, which reaches
        /// the browser as a JSON null.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Elemento> CargarDatosAntecedentesPersonales(string idcita)
        {
            DataTable dt = new DataTable();
            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

            if (objSession != null)
            {

                if (idcita != "")
                {
                    // Int32.Parse throws on non-numeric text. The exception is not caught, so the
                    // page method fails instead of returning null.
                    Int32 citaint = Int32.Parse(idcita);
                    tblConsulta Cita = new tblConsulta();
                    ConsultaBll ConsultasBLL = new ConsultaBll();
                    Cita = ConsultasBLL.get(citaint);
                    if (Cita == null)
                    {
                        return null;
                    }
                    else
                    {
                        // This is the ownership check. Only after it passes does the history query
                        // run, with the gym code from the session, not from the request.
                        if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                            return null;

                        return CargarAntecedentesPersonales(objSession.cdgimnasio, citaint);
                    }

                }
                else
                    return null;
            }
            else
            {
                return null;
            }


        }

        /// <summary>
        /// Family history for an appointment. It uses the same session, parse, lookup and ownership
        /// steps as the personal-history endpoint before calling CargarAntecedentesFamiliares.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Elemento> CargarDatosAntecedentesFamiliares(string idcita)
        {
            DataTable dt = new DataTable();
            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

            if (objSession != null)
            {

                if (idcita != "")
                {
                    Int32 citaint = Int32.Parse(idcita);
                    tblConsulta Cita = new tblConsulta();
                    ConsultaBll ConsultasBLL = new ConsultaBll();
                    Cita = ConsultasBLL.get(citaint);
                    if (Cita == null)
                    {
                        return null;
                    }
                    else
                    {
                        // Appointments that belong to another patient return null, so the client
                        // sees the same result as for an unknown id.
                        if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                            return null;

                        return CargarAntecedentesFamiliares(objSession.cdgimnasio, citaint);
                    }
                }
                else
                    return null;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Sports history for an appointment, returned only when the appointment exists and belongs
        /// to the session user.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Elemento> CargarDatosAntecedentesDeportivos(string idcita)
        {
            DataTable dt = new DataTable();
  
            
            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

            if (objSession != null)
            {
                if (idcita != "")
                {
                    Int32 citaint = Int32.Parse(idcita);
                    tblConsulta Cita = new tblConsulta();
                    ConsultaBll ConsultasBLL = new ConsultaBll();
                    Cita = ConsultasBLL.get(citaint);
                    if (Cita == null)
                    {
                        return null;
                    }
                    else
                    {
                        // Ownership is checked on the appointment record before the history query
                        // runs.
                        if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                            return null;

                        return CargarAntecedentesDeportivos(objSession.cdgimnasio, citaint);
                    }
                }
                else
                    return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Occupational history for an appointment, using the same null-returning steps as the
        /// other history endpoints.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Elemento> CargarDatosAntecedentesOcupacionales(string idcita)
        {
            DataTable dt = new DataTable();
         
            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

            if (objSession != null)
            {

                if (idcita != "")
                {
                    Int32 citaint = Int32.Parse(idcita);
                    tblConsulta Cita = new tblConsulta();
                    ConsultaBll ConsultasBLL = new ConsultaBll();
                    Cita = ConsultasBLL.get(citaint);
                    if (Cita == null)
                    {
                        return null;
                    }
                    else
                    {
                        if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                            return null;

                        return CargarAntecedentesOcupacionales(objSession.cdgimnasio, citaint);
                    }
                }
                else
                    return null;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Skinfold measurements for an appointment owned by the session user. Because the loader
        /// uses float.Parse, a bad stored value surfaces as a failed call rather than null.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<ParteExamen> CargarDatosPliegue(string idcita)
        {
           
            DataTable dt = new DataTable();
            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

            if (objSession != null)
            {
                if (idcita != "")
                {
                    Int32 citaint = Int32.Parse(idcita);
                    tblConsulta Cita = new tblConsulta();
                    ConsultaBll ConsultasBLL = new ConsultaBll();
                    Cita = ConsultasBLL.get(citaint);
                    if (Cita == null)
                    {
                        return null;
                    }
                    else
                    {
                        if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                            return null;

                        // The gym code from the session scopes the query; the client only chooses
                        // the appointment.
                        return CargarPliegue(objSession.cdgimnasio, citaint);
                    }

                }
                else
                    return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Perimeter measurements for an appointment owned by the session user, with the same null
        /// results for a missing session, empty text, unknown appointment or another patient's
        /// appointment.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<ParteExamen> CargarDatosPerimetro(string idcita)
        {
          
            DataTable dt = new DataTable();

            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

            if (objSession != null)
            {

                if (idcita != "")
                {
                    Int32 citaint = Int32.Parse(idcita);
                    tblConsulta Cita = new tblConsulta();
                    ConsultaBll ConsultasBLL = new ConsultaBll();
                    Cita = ConsultasBLL.get(citaint);
                    if (Cita == null)
                    {
                        return null;
                    }
                    else
                    {
                        if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                            return null;

                        return CargarPerimetro(objSession.cdgimnasio, citaint);
                    }
                }
                else
                    return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Vital signs for an appointment owned by the session user, using the same lookup and
        /// ownership steps before CargarSignosVitales.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<ParteExamen> CargarDatosSignosVitales(string idcita)
        {
            
            DataTable dt = new DataTable();

            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

            if (objSession != null)
            {

                if (idcita != "")
                {
                    Int32 citaint = Int32.Parse(idcita);
                    tblConsulta Cita = new tblConsulta();
                    ConsultaBll ConsultasBLL = new ConsultaBll();
                    Cita = ConsultasBLL.get(citaint);
                    if (Cita == null)
                    {
                        return null;
                    }
                    else
                    {
                        if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                            return null;

                        return CargarSignosVitales(objSession.cdgimnasio, citaint);
                    }
                }
                else
                    return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Back-risk list for an appointment owned by the session user. Each item carries the risk
        /// name and its value; the key is null.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Elemento> CargarDatosRiesgoEspalda(string idcita)
        {
            DataTable dt = new DataTable();

            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

            if (objSession != null)
            {

                if (idcita != "")
                {
                    Int32 citaint = Int32.Parse(idcita);
                    tblConsulta Cita = new tblConsulta();
                    ConsultaBll ConsultasBLL = new ConsultaBll();
                    Cita = ConsultasBLL.get(citaint);
                    if (Cita == null)
                    {
                        return null;
                    }
                    else
                    {
                        if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                            return null;

                        return CargarRiesgosEspalda(objSession.cdgimnasio, citaint);
                    }
                }
                else
                    return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Lower-hip risk list, returned only after the appointment lookup and identification check
        /// succeed.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Elemento> CargarDatosRiesgoCaderaInferior(string idcita)
        {

            DataTable dt = new DataTable();
            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

            if (objSession != null)
            {

                if (idcita != "")
                {
                    Int32 citaint = Int32.Parse(idcita);
                    tblConsulta Cita = new tblConsulta();
                    ConsultaBll ConsultasBLL = new ConsultaBll();
                    Cita = ConsultasBLL.get(citaint);
                    if (Cita == null)
                    {
                        return null;
                    }
                    else
                    {
                        if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                            return null;

                        return CargarRiesgosCaderaInferior(objSession.cdgimnasio, citaint);
                    }
                }
                else
                    return null;
            }
            else
            {
                return null;
            }



        }

        /// <summary>
        /// Upper-hip risk list, returned only after the appointment lookup and identification check
        /// succeed.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Elemento> CargarDatosRiesgoCaderaSuperior(string idcita)
        {
            DataTable dt = new DataTable();

            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

            if (objSession != null)
            {

                if (idcita != "")
                {
                    Int32 citaint = Int32.Parse(idcita);
                    tblConsulta Cita = new tblConsulta();
                    ConsultaBll ConsultasBLL = new ConsultaBll();
                    Cita = ConsultasBLL.get(citaint);
                    if (Cita == null)
                    {
                        return null;
                    }
                    else
                    {
                        if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                            return null;

                        return CargarRiesgosCaderaSuperior(objSession.cdgimnasio, citaint);
                    }
                }
                else
                    return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Takes no appointment. The latest physical exam is looked up by the session user's own
        /// identification, so there is nothing to check ownership against.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static UltimoExamen CargarDatosUltimoExamenFisico()
        {
          
            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

            if (objSession != null)
            {

                string identificacion = objSession.IdentificacionUsuario;

                // An empty identification in the session gives null. A found user with no exam
                // instead gets an UltimoExamen with null fields from the loader.
                if (identificacion != "")
                {

                    return CargarUltimoExamenFisico(objSession.cdgimnasio, identificacion);
                }
                else
                    return null;

            }
            else
            {
                return null;
            }


        }

        /// <summary>
        /// Systems-review answers for an appointment owned by the session user, as question/answer
        /// pairs.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<EvaluacionSistema> CargarDatosEvaluacionSistema(string idcita)
        {

            DataTable dt = new DataTable();
            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

            if (objSession != null)
            {

                if (idcita != "")
                {
                    Int32 citaint = Int32.Parse(idcita);
                    tblConsulta Cita = new tblConsulta();
                    ConsultaBll ConsultasBLL = new ConsultaBll();
                    Cita = ConsultasBLL.get(citaint);
                    if (Cita == null)
                    {
                        return null;
                    }
                    else
                    {
                        if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                            return null;

                        return CargarEvaluacionSistema(objSession.cdgimnasio, citaint);
                    }
                }
                else
                    return null;
            }
            else
            {
                return null;
            }



        }

        /// <summary>
        /// Contraindicated exercises for an appointment owned by the session user.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Elemento> CargarDatosEjerciciosContraindicados(string idcita)
        {

            DataTable dt = new DataTable();
            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

            if (objSession != null)
            {

                if (idcita != "")
                {
                    Int32 citaint = Int32.Parse(idcita);
                    tblConsulta Cita = new tblConsulta();
                    ConsultaBll ConsultasBLL = new ConsultaBll();
                    Cita = ConsultasBLL.get(citaint);
                    if (Cita == null)
                    {
                        return null;
                    }
                    else
                    {
                        if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                            return null;

                        return CargarEjerciciosContraindicados(objSession.cdgimnasio, citaint);
                    }
                }
                else
                    return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Recommended exercises for an appointment owned by the session user.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Elemento> CargarDatosEjerciciosRecomendados(string idcita)
        {

            DataTable dt = new DataTable();
            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

            if (objSession != null)
            {

                if (idcita != "")
                {
                    Int32 citaint = Int32.Parse(idcita);
                    tblConsulta Cita = new tblConsulta();
                    ConsultaBll ConsultasBLL = new ConsultaBll();
                    Cita = ConsultasBLL.get(citaint);
                    if (Cita == null)
                    {
                        return null;
                    }
                    else
                    {
                        if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                            return null;

                        return CargarEjerciciosRecomendados(objSession.cdgimnasio, citaint);
                    }
                }
                else
                    return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Physiotherapy diagnoses for an appointment owned by the session user. The call is routed
        /// to CargarDiagnosticosFisio.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Elemento> CargarDatosDiagnosticos(string idcita)
        {

            DataTable dt = new DataTable();
         
            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

            if (objSession != null)
            {

                if (idcita != "")
                {
                    Int32 citaint = Int32.Parse(idcita);
                    tblConsulta Cita = new tblConsulta();
                    ConsultaBll ConsultasBLL = new ConsultaBll();
                    Cita = ConsultasBLL.get(citaint);
                    if (Cita == null)
                    {
                        return null;
                    }
                    else
                    {
                        if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                            return null;

                        return CargarDiagnosticosFisio(objSession.cdgimnasio, citaint);
                    }
                }
                else
                    return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Catalogue endpoint: the only requirement is a session. The list is not tied to any
        /// appointment or patient.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Elemento> CargarSomatotipos()
        {

            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

          
            if (objSession != null)
            {
                return ListarSomatotipos();
            }
            else
            {
                return null;
            }


        }

        /// <summary>
        /// Retraction catalogue, available to any session holder.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Elemento> CargarRetracciones()
        {

            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

        
            if (objSession != null)
            {
                return ListarRetracciones();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Muscle-group catalogue filtered by the gym code from the session.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Elemento> CargarGruposMusculares()
        {

            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

            
            if (objSession != null)
            {
                return ListarGruposMusculares(objSession.cdgimnasio);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Joint catalogue filtered by the gym code from the session.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Elemento> CargarArticulaciones()
        {

            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

            
            if (objSession != null)
            {
                return ListarArticulaciones(objSession.cdgimnasio);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Posture-view catalogue, available to any session holder with no gym filter.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Elemento> CargarVistas()
        {

            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

           
            if (objSession != null)
            {
                return ListarVistas();
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Body-segment catalogue filtered by the gym code from the session.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Elemento> CargarSegmentos()
        {

            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

          
            if (objSession != null)
            {

                return ListarSegmentos(objSession.cdgimnasio);
            }
            else
            {
                return null;
            }


        }

        /// <summary>
        /// Flexibility pairs for an appointment. Unlike the endpoints above, there is no empty-text
        /// check: Convert.ToInt32 throws on "" or non-numeric text and turns a null argument into
        /// 0, which is then looked up as an appointment id.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Flexibilidad> CargarDatosFlexibilidad(string idcita)
        {

            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);


            if (objSession != null)
            {
                tblConsulta Cita = new tblConsulta();
                ConsultaBll ConsultasBLL = new ConsultaBll();
                Cita = ConsultasBLL.get(Convert.ToInt32(idcita));
                if (Cita == null)
                {
                    return null;
                }
                else
                {
                    // The ownership check is the same as in the other endpoints. The loader itself
                    // receives only the appointment id.
                    if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                        return null;

                    return CargarFlexibilidad(Convert.ToInt32(idcita));
                }


            }
            else
            {
                return null;
            }


        }

        /// <summary>
        /// Somatotype key recorded for an appointment owned by the session user. idcita is
        /// converted the same way as in the flexibility endpoint, and converted again for the
        /// loader.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static Elemento CargarDatosSomatotipo(string idcita)
        {

            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);


            if (objSession != null)
            {
                tblConsulta Cita = new tblConsulta();
                ConsultaBll ConsultasBLL = new ConsultaBll();
                Cita = ConsultasBLL.get(Convert.ToInt32(idcita));
                if (Cita == null)
                {
                    return null;
                }
                else
                {
                    if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                        return null;

                    return CargarSomatotipo(Convert.ToInt32(idcita));
                }


            }
            else
            {
                return null;
            }


        }

        /// <summary>
        /// Joint findings for an appointment owned by the session user, returned as numeric joint
        /// ids plus text.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Articulacion> CargarDatosArticulacion(string idcita)
        {

            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);


            if (objSession != null)
            {
                tblConsulta Cita = new tblConsulta();
                ConsultaBll ConsultasBLL = new ConsultaBll();
                Cita = ConsultasBLL.get(Convert.ToInt32(idcita));
                if (Cita == null)
                {
                    return null;
                }
                else
                {
                    if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                        return null;

                    return CargarArticulacion(Convert.ToInt32(idcita));
                }


            }
            else
            {
                return null;
            }


        }

        /// <summary>
        /// Posture findings for an appointment owned by the session user, returned as segment and
        /// view ids plus an observation.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Postura> CargarDatosPostura(string idcita)
        {

            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);


            if (objSession != null)
            {
                tblConsulta Cita = new tblConsulta();
                ConsultaBll ConsultasBLL = new ConsultaBll();
                Cita = ConsultasBLL.get(Convert.ToInt32(idcita));
                if (Cita == null)
                {
                    return null;
                }
                else
                {
                    if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                        return null;

                    return CargarPostura(Convert.ToInt32(idcita));
                }


            }
            else
            {
                return null;
            }


        }

        /// <summary>
        /// Adams test result and note for an appointment owned by the session user.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static Elemento CargarDatosPruebaAdams(string idcita)
        {

            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);


            if (objSession != null)
            {
                tblConsulta Cita = new tblConsulta();
                ConsultaBll ConsultasBLL = new ConsultaBll();
                Cita = ConsultasBLL.get(Convert.ToInt32(idcita));
                if (Cita == null)
                {
                    return null;
                }
                else
                {
                    if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                        return null;

                    return CargarAdams(Convert.ToInt32(idcita));
                }


            }
            else
            {
                return null;
            }


        }


        #endregion

        #region Metodos web -medicamentos complementos alimentos



        /// <summary>
        /// One medication line of an appointment as sent to the browser: name, time of use, dose
        /// and treatment, all as text.
        /// </summary>
        [System.Serializable]
        public class DatosConsumoMedicamentos
        {
            public string medicamento { get; set; }
            public string tiempoconsumo { get; set; }
            public string dosis { get; set; }
            public string tratamiento { get; set; }
        }


        /// <summary>
        /// Medication lines for an appointment. Unlike the earlier endpoints, the whole body is
        /// inside a try, so any failure, including a bad idCita, gives null instead of an error.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatosConsumoMedicamentos> cargarComsumoMedicamentosXCita(string idCita)
        {

            try
            {

                ObjSession objSession;
                objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

                if (objSession == null)
                    return null;

                tblConsulta Cita = new tblConsulta();
                ConsultaBll ConsultasBLL = new ConsultaBll();
                Cita = ConsultasBLL.get(Convert.ToInt32(idCita));
                if (Cita == null)
                {
                    return null;
                }

                // Only the patient of the appointment may read its medication lines.
                if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                    return null;

                MovimientoMedicamentoBll medicamentoBll = new MovimientoMedicamentoBll(objSession.cdgimnasio);
                DataTable dt = new DataTable();
                List<DatosConsumoMedicamentos> list = new List<DatosConsumoMedicamentos>();

                dt = medicamentoBll.ConsultarMovimientoMedicamento(objSession.cdgimnasio, Convert.ToInt32(idCita));

                // An appointment with no medication lines returns null, not an empty list, so null
                // here can mean either "nothing recorded" or "not allowed".
                if (dt.Rows.Count == 0)
                    return null;

                foreach (DataRow r in dt.Rows)
                {

                    DatosConsumoMedicamentos dc = new DatosConsumoMedicamentos();
                    dc.medicamento = r["medicamento"].ToString();
                    dc.tiempoconsumo = r["tiempoconsumo"].ToString();
                    dc.dosis = r["dosis"].ToString();
                    dc.tratamiento = r["tratamiento"].ToString();

                    list.Add(dc);
                }
                return list;

            }
            catch (Exception)
            {
                return null;

            }

        }



        /// <summary>
        /// One supplement line of an appointment: supplement name, time of use and dose.
        /// </summary>
        [System.Serializable]
        public class DatosConsumoComplementos
        {
            public string complemento { get; set; }
            public string tiempoconsumo { get; set; }
            public string dosis { get; set; }

        }


        /// <summary>
        /// Supplement lines for an appointment, with the same try-wrapped session, lookup and
        /// ownership steps as the medication endpoint.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatosConsumoComplementos> cargarComsumoComplementosXCita(string idCita)
        {

            try
            {

                ObjSession objSession;
                objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

                if (objSession == null)
                    return null;

                tblConsulta Cita = new tblConsulta();
                ConsultaBll ConsultasBLL = new ConsultaBll();
                Cita = ConsultasBLL.get(Convert.ToInt32(idCita));
                if (Cita == null)
                {
                    return null;
                }

                if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                    return null;

                MovimientoComplementosNutriBll complementoBll = new MovimientoComplementosNutriBll(objSession.cdgimnasio);
                DataTable dt = new DataTable();
                List<DatosConsumoComplementos> list = new List<DatosConsumoComplementos>();

                dt = complementoBll.ConsultarMovimientoComplemento(objSession.cdgimnasio, Convert.ToInt32(idCita));

                // Zero rows give null rather than an empty list, as in the medication endpoint.
                if (dt.Rows.Count == 0)
                    return null;

                foreach (DataRow r in dt.Rows)
                {

                    DatosConsumoComplementos dc = new DatosConsumoComplementos();
                    dc.complemento = r["complemento"].ToString();
                    dc.tiempoconsumo = r["tiempoconsumo"].ToString();
                    dc.dosis = r["dosis"].ToString();


                    list.Add(dc);
                }
                return list;

            }
            catch (Exception)
            {
                return null;

            }

        }

        /// <summary>
        /// One meal entry of an appointment: the time and what was eaten.
        /// </summary>
        [System.Serializable]
        public class DatosConsumoAlimento
        {
            public string hora { get; set; }
            public string alimento { get; set; }

        }


        /// <summary>
        /// Meal times and foods for an appointment, returned only to its own patient. Errors and
        /// empty results both come back as null.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatosConsumoAlimento> cargarComsumoAlimentoXCita(string idCita)
        {

            try
            {
                ObjSession objSession;
                objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);

                if (objSession == null)
                    return null;

                tblConsulta Cita = new tblConsulta();
                ConsultaBll ConsultasBLL = new ConsultaBll();
                Cita = ConsultasBLL.get(Convert.ToInt32(idCita));
                if (Cita == null)
                {
                    return null;
                }

                if (Cita.strIdentificacionPaciente != objSession.IdentificacionUsuario)
                    return null;

                MovimientoHoraAlimentacionBll horaBll = new MovimientoHoraAlimentacionBll(objSession.cdgimnasio);
                DataTable dt = new DataTable();
                List<DatosConsumoAlimento> list = new List<DatosConsumoAlimento>();


                dt = horaBll.ConsultarMovimientoAlimento(objSession.cdgimnasio, Convert.ToInt32(idCita));

                // With no meal rows, the method returns null instead of an empty list.
                if (dt.Rows.Count == 0)
                    return null;

                foreach (DataRow r in dt.Rows)
                {

                    DatosConsumoAlimento dc = new DatosConsumoAlimento();
                    dc.hora = r["hora"].ToString();
                    dc.alimento = r["alimento"].ToString();

                    list.Add(dc);
                }
                return list;

            }
            catch (Exception)
            {
                return null;

            }

        }

        #endregion

        #region Metodos Web - Pliegues

        /// <summary>
        /// Returns every skinfold master record to any session holder. The entity objects come
        /// straight from the BLL, so whatever properties they have are serialized.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<tblMaestroPliegues> cargarMaestroPliegues()
        {

            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);


            if (objSession != null)
            {

                // The new list is replaced right away by the BLL result.
                List<tblMaestroPliegues> list = new List<tblMaestroPliegues>();
                list = consultarPLiegues();
                return list;

            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Thin wrapper over MaestroPliegueBll.GetAll. It applies no gym or session filter of its
        /// own.
        /// </summary>
        private static List<tblMaestroPliegues> consultarPLiegues()
        {
            MaestroPliegueBll objBLL = new MaestroPliegueBll();

            return objBLL.GetAll();
        }

        #endregion

        #region Metodos Web - Perimetros

        /// <summary>
        /// Returns every perimeter master record to any session holder, as the BLL entities
        /// themselves.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<tblMaestroPerimetros> cargarMaestroPerimetros()
        {

            ObjSession objSession;
            objSession = (ObjSession)(HttpContext.Current.Session["Cliente"]);


            if (objSession != null)
            {
                List<tblMaestroPerimetros> list = new List<tblMaestroPerimetros>();
                list = consultarPerimetros();
                return list;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Thin wrapper over MaestroPerimetrosBll.GetAll, with no filter of its own.
        /// </summary>
        private static List<tblMaestroPerimetros> consultarPerimetros()
        {
            MaestroPerimetrosBll objBLL = new MaestroPerimetrosBll();

            return objBLL.GetAll();
        }

        #endregion

        #region Clases de datos

        /// <summary>
        /// Flat, all-string view of one appointment that CargarDatosPaciente returns. Dates are
        /// already formatted and age and lean weight already computed, so the client only displays
        /// text. Properties the loader never reaches, for example when no row is found, serialize
        /// as null.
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
            public string FuerzaAbdominal { get; set; }
            public string ObsFuerzaAbdominal { get; set; }
            public string ValoracionCore { get; set; }
            public string ObsCore { get; set; }
            public string SentadillaBasica { get; set; }
            public string ObsSentadillaB { get; set; }
            public string SentadillaProfunda { get; set; }
            public string ObsSentadillaP { get; set; }
            public string NSesionNutri { get; set; }
        }

        /// <summary>
        /// General list item used by many loaders. Depending on the list, txtElemento holds a
        /// description, risk name or Adams flag, and txtNota a note, value or observation. intPk
        /// holds a key only for the catalogues, goals and history lists, plus the somatotype.
        /// </summary>
        public class Elemento
        {
            public string txtElemento { get; set; }
            public string txtNota { get; set; }
            public string intPk { get; set; }
        }

        /// <summary>
        /// Description, total score and recommendation, all as text. No method here creates one.
        /// </summary>
        public class Riesgo
        {
            public string Descripcion { get; set; }
            public string TotalPuntaje { get; set; }
            public string Recomendacion { get; set; }
        }

        /// <summary>
        /// Named numeric measurement used for skinfolds, perimeters and vital signs. Descripcion is
        /// upper-cased by the loaders, and Valor is parsed as a float under the current culture.
        /// </summary>
        public class ParteExamen
        {
            public string Descripcion { get; set; }
            public float Valor { get; set; }
        }

        /// <summary>
        /// Subset of physical-exam values taken from the member's most recent exam rather than from
        /// a given appointment. The date is formatted as day/month/year.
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
        }

        /// <summary>
        /// One systems-review question and the answer recorded for it.
        /// </summary>
        public class EvaluacionSistema
        {
            public string Descripcion { get; set; }
            public string Respuesta { get; set; }
        }

        /// <summary>
        /// Pair of catalogue ids, a muscle group and a retraction, recorded for one appointment.
        /// </summary>
        public class Flexibilidad
        {
            public int idGrupo { get; set; }
            public int idretraccion { get; set; }
        }

        /// <summary>
        /// Joint finding: catalogue joint id plus free-text limitation and observation.
        /// </summary>
        public class Articulacion
        {
            public int idarticulacion { get; set; }
            public string limitacion { get; set; }
            public string observacion { get; set; }
        }

        /// <summary>
        /// Posture finding: body-segment id and view id from the catalogues, plus an observation.
        /// </summary>
        public class Postura
        {
            public int idsegmento { get; set; }
            public int idvista { get; set; }
            public string observacion { get; set; }
        }

        #endregion


    }
}
