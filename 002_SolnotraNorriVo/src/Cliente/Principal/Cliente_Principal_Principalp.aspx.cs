/*
 * Drives a gym member's portal page: on first load it sends a visitor with no session to the login
 * page, and sends a member with no plan and an unfinished registration to that registration step.
 * Its static page methods give the browser charts, an HTML menu, plans, invoices, courtesies,
 * reservations, entries, appointments and the currency symbol. Each page method reads the member
 * from Session["Cliente"] and keys its queries on that member's gym code and identification.
 * Without a session some return null and others throw. Chart values compare three exam rows and
 * three weeks that start on Sunday.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using NorriVo.Core.Session;
using System.Web.Services;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.Pagos;
using System.Web.UI;
using NorriVo.Core.Helpers;
using System.Configuration;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.Cliente.Principal
{
    /// <summary>
    /// The static [WebMethod] members are page methods. They have no instance state and reach the
    /// member only through HttpContext.Current.Session, so every one of them repeats the session
    /// lookup and its own null handling.
    /// </summary>
    public class Cliente_Principal_Principalp : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on every request. The session check and its redirect apply to postbacks too, but
        /// the plan and registration routing runs only on the first GET, so a member who posts back
        /// is never routed again.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)

        {
            // Any exception in the routing below lands in the catch at the end and is shown in the
            // page as an error dialog. This covers a non-numeric id or suc, a failed lookup, or
            // getToken finding no user.
            try
            {
                // Cliente starts as an empty ObjSession and is replaced by the object read from
                // the session in every branch that uses it.
                ObjSession Cliente = new ObjSession();
                RegistrarSesion reg = new RegistrarSesion();
                //Validar si viene de correo, con la sesion de ese mismo socio ya iniciada
                if (Request.QueryString["id"] != null && Request.QueryString["suc"] != null && Request.QueryString["iden"] != null
                    && Session["Cliente"] is ObjSession socio && socio.cdgimnasio == Convert.ToInt32(Request.QueryString["id"].ToString())
                    && string.Equals(socio.Usuario, Request.QueryString["iden"].ToString().Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    // The login from a link is only repeated when id, suc and iden are all present
                    // and the session already holds the same member. The gym must match id
                    // compared as an int, and the user must match iden trimmed and compared
                    // ignoring case. A different or missing session member skips this block
                    // entirely.
                    bool valida = reg.registrarInicioSesion_Cliente(Convert.ToInt32(Request.QueryString["id"].ToString()), Convert.ToInt32(Request.QueryString["suc"].ToString()), Request.QueryString["iden"].ToString().Trim());

                    // On success the session member gets post set to true. When
                    // registrarInicioSesion_Cliente returns false the session object is left as it
                    // was and routing continues normally.
                    if (valida == true)
                    {
                        Cliente = (ObjSession)Session["Cliente"];
                        Cliente.post = true;

                    }
                }

                // With no member in the session the request goes to the login page, whether or not
                // the link branch above ran.
                if (Session["Cliente"] == null)
                {
                    string idGym = "";
                    if (Request.QueryString["id"] != null)
                    {
                        // Only id is carried over to the login page, for example ?id=12&suc=3
                        // becomes IniciaSession.aspx?id=12. The value is inserted as received,
                        // without encoding.
                        idGym = "?id=" + Request.QueryString["id"].ToString();
                    }

                    // endResponse true ends the response here, so nothing after this line runs for
                    // a visitor without a session.
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + idGym), true);
                }
                else if (!IsPostBack)
                {
                    ClientesBll cb = new ClientesBll();

                    // From here on, routing works on this session object's Usuario,
                    // IdentificacionUsuario and cdgimnasio. The lookups by email use Usuario and
                    // those by identification use IdentificacionUsuario.
                    Cliente = ((ObjSession)(Session["Cliente"]));

                    var urlImgCliente = cb.getUrlImageClient(Cliente.IdentificacionUsuario, Cliente.cdgimnasio);
                    int idGYM = 0;
                    // idGYM is the same gym code as an int, passed to the lookups that take the
                    // gym as an int together with the login Usuario.
                    idGYM = Convert.ToInt32(Cliente.cdgimnasio.ToString());

                    string redirectURL = "";

                    // The scheme, host and port plus the application's virtual path, with spaces
                    // removed. For an application path of "/app" and a step path of
                    // "~/Cliente/Pago.aspx", the redirects below become that authority plus
                    // "/app/Cliente/Pago.aspx".
                    var urlBase = (Request.Url.GetLeftPart(UriPartial.Authority) +
                        Request.ApplicationPath).ToString().Trim().Replace(" ", "");

                    //Validar si no tiene planes activos
                    PlanesUsuarioBll pu = new PlanesUsuarioBll();
                    PlanesUsuarioEspecialBll pus = new PlanesUsuarioEspecialBll();
                    // Both the regular and the special plan are looked up. Registration routing
                    // happens only when both are null, so a member holding either kind of plan
                    // stays on this page.
                    gim_planes_usuario plan = pu.GetUltimoPlanDelCliente(Cliente.IdentificacionUsuario, Cliente.cdgimnasio);
                    gim_planes_usuario_especiales planEspecial = pus.GetUltimoPlanDelCliente(Cliente.IdentificacionUsuario, Cliente.cdgimnasio);

                    //FIN Validar si no tiene planes activos
                    if (plan == null && planEspecial == null)
                    {
                        // Members for whom validarRegistro returns true also stay on the page.
                        // Only a false result leads to a registration redirect.
                        if (!validarRegistro(Cliente.Usuario, idGYM))
                        {
                            PasosRegistroBll prBLL = new PasosRegistroBll();
                            gim_Pasos_Registro gymPasoRegistro = new gim_Pasos_Registro();
                            DataTable dtPasoActual = new DataTable();
                            // This step record picks the branch through pr_int_Numero_Paso. Its
                            // pr_str_URL, with every ~ removed, becomes the path of the redirect,
                            // except where a branch below swaps it for the OtherRegister step.
                            gymPasoRegistro = prBLL.GetPasoActualByUsuarioYGym(Cliente.Usuario, idGYM);

                            // When the gym record has a registration URL, some steps below are
                            // sent to that URL instead of this application. An empty value takes
                            // the else branch further down, which always uses urlBase.
                            var urlRegistroCompleto = getUrlRegistro(idGYM).Trim();
                            if (urlRegistroCompleto != "")
                            {
                                //si tucliente tiene un plan seleccionado
                                string cdgGimnasio = "";
                                string IdPLanSeleccionado = "";
                                string cdgSucusal = "";
                                string cdgGymUltPlan = "";
                                string FechaInicioPlan = "";
                                string Token = "";

                                // Plan details come from the query string when iden, pue, cd, ini
                                // and all are all non-empty. Otherwise they come from the stored
                                // client record.
                                if (!String.IsNullOrEmpty(Request.QueryString["iden"]) && !String.IsNullOrEmpty(Request.QueryString["pue"]) && !String.IsNullOrEmpty(Request.QueryString["cd"]) && !String.IsNullOrEmpty(Request.QueryString["ini"]) && !String.IsNullOrEmpty(Request.QueryString["all"]))
                                {
                                    cdgGimnasio = Cliente.IdentificacionUsuario.ToString();
                                    IdPLanSeleccionado = Request.QueryString["pue"].ToString();
                                    cdgSucusal = Request.QueryString["lascu"].ToString();
                                    cdgGymUltPlan = Request.QueryString["cd"].ToString();
                                    FechaInicioPlan = Request.QueryString["ini"].ToString();
                                    Token = Request.QueryString["all"].ToString();
                                }
                                else
                                {
                                    DateTime fechaInicio = new DateTime();
                                    ClientesBll clientBll = new ClientesBll();
                                    gim_clientes client = new gim_clientes();

                                    // Fallback to the stored client record, looked up by
                                    // identification and gym. getToken at the end of this block
                                    // throws when no user has this identification, which ends in
                                    // the error dialog instead of a redirect.
                                    client = clientBll.GetClienteByIdentificacionYGym(Cliente.IdentificacionUsuario, Cliente.cdgimnasio);
                                    cdgGimnasio = Cliente.IdentificacionUsuario.ToString();
                                    IdPLanSeleccionado = client.cli_planSeleccionado.ToString();
                                    cdgSucusal = client.cli_sucPlanSeleccionado.ToString();
                                    cdgGymUltPlan = client.cdgimnasio.ToString();
                                    fechaInicio = Convert.ToDateTime(client.cli_fechaInicioPlan);
                                    // Day, month and year are joined without zero padding, so day
                                    // 5 of month 3 in year Y gives "5/3/Y", whatever the culture's
                                    // own date format is.
                                    FechaInicioPlan = fechaInicio.Day.ToString() + "/" + fechaInicio.Month + "/" + fechaInicio.Year;
                                    FechaInicioPlan = FechaInicioPlan.Replace(" ", "");
                                    Token = getToken(cdgGimnasio);

                                }

                                // Step 5 goes to its own path under this application with no query
                                // string, even though a registration URL exists.
                                if (gymPasoRegistro.pr_int_Numero_Paso == 5)
                                {
                                    redirectURL = urlBase + gymPasoRegistro.pr_str_URL.Replace("~", "");
                                }
                                else if (gymPasoRegistro.pr_int_Numero_Paso == 4)
                                {
                                    // Every step other than 5 reads the client again by login
                                    // email and gym to get its branch. It then replaces the step
                                    // record with the one from
                                    // GetPasoActualByUsuarioYGymOtherRegister, and it is that
                                    // record's URL that is used.
                                    ClientesBll clientBll = new ClientesBll();
                                    gim_clientes client = new gim_clientes();
                                    client = clientBll.GetClienteByEmailYGym(Cliente.Usuario, idGYM);
                                    // cli_sucursal must hold an integer, or Convert.ToInt32 throws
                                    // and the catch shows the error. Its value becomes the suc
                                    // parameter.
                                    int suc = Convert.ToInt32(client.cli_sucursal.ToString());

                                    gymPasoRegistro = prBLL.GetPasoActualByUsuarioYGymOtherRegister(Cliente.Usuario, idGYM);
                                    // Step 4 uses the gym's registration URL as its base. For
                                    // example, base R, step path "~/Paso.aspx", gym 12, branch 3
                                    // and user u give R + "/Paso.aspx?cdgim=12&suc=3&iden=u", with
                                    // u inserted without encoding.
                                    redirectURL = urlRegistroCompleto + gymPasoRegistro.pr_str_URL.Replace("~", "") + "?cdgim=" + idGYM + "&suc=" + suc + "&iden=" + Cliente.Usuario;
                                }
                                else if (gymPasoRegistro.pr_int_Numero_Paso == 8) //Cuando es Deposito o Efecty
                                {
                                    ClientesBll clientBll = new ClientesBll();
                                    gim_clientes client = new gim_clientes();
                                    client = clientBll.GetClienteByEmailYGym(Cliente.Usuario, idGYM);
                                    int suc = Convert.ToInt32(client.cli_sucursal.ToString());
                                    gymPasoRegistro = prBLL.GetPasoActualByUsuarioYGymOtherRegister(Cliente.Usuario, idGYM);

                                    // Step 8 passes the same three parameters as step 4, but under
                                    // urlBase, this application, rather than the gym's
                                    // registration URL.
                                    redirectURL = urlBase + gymPasoRegistro.pr_str_URL.Replace("~", "") + "?cdgim=" + idGYM + "&suc=" + suc + "&iden=" + Cliente.Usuario;

                                }
                                else if (gymPasoRegistro.pr_int_Numero_Paso == 9) //Cuando es Deposito o Efecty
                                {
                                    ClientesBll clientBll = new ClientesBll();
                                    gim_clientes client = new gim_clientes();
                                    client = clientBll.GetClienteByEmailYGym(Cliente.Usuario, idGYM);
                                    int suc = Convert.ToInt32(client.cli_sucursal.ToString());
                                    gymPasoRegistro = prBLL.GetPasoActualByUsuarioYGymOtherRegister(Cliente.Usuario, idGYM);

                                    // Step 9 appends only the gym number, with no key or
                                    // separator, straight after the step path, still under
                                    // urlBase. Branch and user are not passed.
                                    redirectURL = urlBase + gymPasoRegistro.pr_str_URL.Replace("~", "") + idGYM;

                                }
                                else
                                {
                                    // Any step number not handled above is routed like step 4: to
                                    // the gym's registration URL with cdgim, suc and iden.
                                    ClientesBll clientBll = new ClientesBll();
                                    gim_clientes client = new gim_clientes();
                                    client = clientBll.GetClienteByEmailYGym(Cliente.Usuario, idGYM);
                                    int suc = Convert.ToInt32(client.cli_sucursal.ToString());
                                    gymPasoRegistro = prBLL.GetPasoActualByUsuarioYGymOtherRegister(Cliente.Usuario, idGYM);
                                    redirectURL = urlRegistroCompleto + gymPasoRegistro.pr_str_URL.Replace("~", "") + "?cdgim=" + idGYM + "&suc=" + suc + "&iden=" + Cliente.Usuario;
                                }
                            }
                            else
                            {
                                // Without a registration URL every step goes to urlBase plus the
                                // step path. The record from GetPasoActualByUsuarioYGym is used as
                                // is, because the OtherRegister lookup is only made in the branch
                                // above.
                                string aux = "";
                                ClientesBll clientBll = new ClientesBll();
                                gim_clientes cli = new gim_clientes();
                                cli = clientBll.GetClienteByIdentificacionYGym(Cliente.IdentificacionUsuario, Cliente.cdgimnasio);
                                string cdgGimnasio = "";
                                string IdPLanSeleccionado = "";
                                string cdgSucusal = "";
                                string cdgGymUltPlan = "";
                                DateTime fechaInicio = new DateTime();
                                string FechaInicioPlan = "";
                                string Token = "";
                                if (gymPasoRegistro.pr_int_Numero_Paso == 5)
                                {
                                    cdgGimnasio = cli.cli_identifi;
                                    IdPLanSeleccionado = cli.cli_planSeleccionado.ToString();
                                    cdgSucusal = cli.cli_sucPlanSeleccionado.ToString();
                                    cdgGymUltPlan = cli.cdgimnasio.ToString();
                                    fechaInicio = Convert.ToDateTime(cli.cli_fechaInicioPlan);
                                    FechaInicioPlan = fechaInicio.Day.ToString() + "/" + fechaInicio.Month + "/" + fechaInicio.Year;
                                    FechaInicioPlan = FechaInicioPlan.Replace(" ", "");
                                    // Step 5 still calls getToken, so a member whose
                                    // identification matches no user gets the error dialog instead
                                    // of the redirect.
                                    Token = getToken(cdgGimnasio);
                                    aux = "";
                                }
                                // aux is empty on every path, so no query string is added here.
                                // For example, step path "~/Registro/Paso2.aspx" becomes urlBase +
                                // "/Registro/Paso2.aspx".
                                redirectURL = urlBase + gymPasoRegistro.pr_str_URL.Replace("~", "") + aux;
                            }

                            // endResponse false does not end the response at this point. The rest
                            // of the page lifecycle still runs, and then the browser follows the
                            // redirect.
                            Response.Redirect(redirectURL, false);
                        }

                    }


                }




            }
            catch (Exception ex)
            {
                // JavaScriptStringEncode escapes quotes and line breaks in the message so they
                // cannot end the single-quoted JavaScript literal early. The script is registered
                // to run at startup and calls abrirError, which the page must define.
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "javascript:abrirError('Error','" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
            }
        }

        /// <summary>
        /// Returns the average minutes spent per visited day. The rows must be ordered so that each
        /// day's rows sit together, Tiempo must be a string TimeSpan.Parse accepts, and days are
        /// told apart only by DayOfYear, so the same day-of-year in two years merges when adjacent.
        /// An empty table returns 0.
        /// </summary>
        public static int calculaMinutosTotal(DataTable dtdatosEntradaySalidas)
        {
            double auxPromedio = 0;
            int cantidadPromedio = 0;
            int cantidadMinutos = 0;
            if (dtdatosEntradaySalidas.Rows.Count > 0)
            {
                DateTime auxDia = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[0]["enusu_hora_entrada"].ToString());
                int dia = auxDia.DayOfYear;

                TimeSpan total = new TimeSpan(0, 0, 0);
                //Calcular el total por semana de días
                for (int i = 0; i < dtdatosEntradaySalidas.Rows.Count; i++)
                {
                    // Each pass of the outer loop starts at the first row of a day and takes that
                    // row's day-of-year as the run being summed.
                    DateTime auxDetalle = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString());
                    int diasDetalle = auxDetalle.DayOfYear;
                    dia = diasDetalle;
                    // Adds the Tiempo of every row in the current day's run. When the run reaches
                    // the last row, i is pushed past the end so that the outer loop stops as well.
                    while (dia == diasDetalle)
                    {
                        total = total.Add(TimeSpan.Parse(dtdatosEntradaySalidas.Rows[i]["Tiempo"].ToString()));
                        i++;
                        if (i == dtdatosEntradaySalidas.Rows.Count)
                        {
                            // i becomes Rows.Count + 5. After i-- below and the for's i++ it is
                            // Rows.Count + 5 again, so the loop condition fails.
                            i = i + 5;
                            break;
                        }
                        auxDetalle = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString());
                        diasDetalle = auxDetalle.DayOfYear;
                    }
                    // Otherwise i points at the first row of the next day. i-- steps back so the
                    // for's i++ lands on that row again, and cantidadPromedio counts one day per
                    // pass.
                    i--;
                    cantidadPromedio++;
                }

                // For example, day 10 with 00:30 and 00:45 and day 11 with 01:00 give 135 minutes
                // over 2 days, which is 67.5.
                auxPromedio = total.TotalMinutes / cantidadPromedio;


            }

            // Convert.ToInt32 rounds half to even, so 67.5 becomes 68 and 66.5 becomes 66. With no
            // rows auxPromedio stays 0 and the result is 0.
            cantidadMinutos = Convert.ToInt32(auxPromedio);
            TimeSpan totalPromedio = new TimeSpan(0, cantidadMinutos, 0);
            return cantidadMinutos;

        }

        /// <summary>
        /// Sums visit time into three buckets by entry timestamp, using two week starts, and
        /// returns the minute totals as "current|last|before". Unlike the day counters, row order
        /// does not matter here.
        /// </summary>
        public static string calculaMinutosSemana(DataTable dtdatosEntradaySalidas, DateTime fechasemanaactual, DateTime fechasemanapasada)
        {
            string cantidad = "";
            string cantidadSemanaActual = "";
            string cantidadSemanaPasada = "";
            string cantidadSemanaAntePasada = "";
            TimeSpan totalSemanaActual = new TimeSpan(0, 0, 0);
            TimeSpan totalSemanaPasada = new TimeSpan(0, 0, 0);
            TimeSpan totalSemanaAntePasada = new TimeSpan(0, 0, 0);
            if (dtdatosEntradaySalidas.Rows.Count > 0)
            {
                DateTime auxDia = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[0]["enusu_hora_entrada"].ToString());
                int dia = auxDia.DayOfYear;
                int diasemana = auxDia.DayOfYear;
                //Calcular el total por semana de días
                dia = diasemana;
                // Each row's entry timestamp and Tiempo are read independently. The dia and
                // diasemana values taken here play no part in the buckets.
                for (int i = 0; i < dtdatosEntradaySalidas.Rows.Count; i++)
                {
                    diasemana = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()).DayOfYear;
                    dia = diasemana;

                    // This week is entry ≥ fechasemanaactual. Last week is from fechasemanapasada
                    // inclusive up to fechasemanaactual exclusive. Anything earlier, however old,
                    // goes to the third bucket. For example, 00:40 this week and 01:15 last week
                    // give "40|75|0".
                    if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) >= fechasemanaactual)
                    {
                        totalSemanaActual = totalSemanaActual.Add(TimeSpan.Parse(dtdatosEntradaySalidas.Rows[i]["Tiempo"].ToString()));
                    }
                    else if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) >= fechasemanapasada && Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) < fechasemanaactual)
                    {
                        totalSemanaPasada = totalSemanaPasada.Add(TimeSpan.Parse(dtdatosEntradaySalidas.Rows[i]["Tiempo"].ToString()));
                    }
                    else if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) < fechasemanapasada)
                    {
                        totalSemanaAntePasada = totalSemanaAntePasada.Add(TimeSpan.Parse(dtdatosEntradaySalidas.Rows[i]["Tiempo"].ToString()));
                    }
                }
                // TotalMinutes is a double written in the current culture. A Tiempo with seconds
                // gives a fraction such as 40.5 with the culture's decimal separator, and
                // ListaGraficas parses it back with double.Parse in the same culture.
                cantidad = totalSemanaActual.TotalMinutes + "|" + totalSemanaPasada.TotalMinutes + "|" + totalSemanaAntePasada.TotalMinutes;


            }
            else
            {
                // An empty table still yields three parts, so callers can always index [0] to [2]
                // after splitting on '|'.
                cantidad = "0|0|0";
            }
            return cantidad;
        }

        /// <summary>
        /// Counts distinct visit days per bucket, using the same three ranges as
        /// calculaMinutosSemana. Like calculaMinutosTotal it needs each day's rows to be adjacent.
        /// It returns the counts as "current|last|before", which is "0|0|0" for an empty table.
        /// </summary>
        public static string calculaDiasSemana(DataTable dtdatosEntradaySalidas, DateTime fechasemanaactual, DateTime fechasemanapasada)
        {
            int cantidadDiasSemanaActual = 0;
            int cantidadDiasSemanaPasada = 0;
            int cantidadDiasSemanaAntePasada = 0;


            if (dtdatosEntradaySalidas.Rows.Count > 0)
            {
                DateTime auxDia = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[0]["enusu_hora_entrada"].ToString());
                int dia = auxDia.DayOfYear;
                int diasemana = auxDia.DayOfYear;
                //Calcular el total por semana de días
                dia = diasemana;
                for (int i = 0; i < dtdatosEntradaySalidas.Rows.Count; i++)
                {
                    diasemana = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()).DayOfYear;
                    // Skips the run of rows that share dia. On the first pass dia is the first
                    // row's day. After that, dia always equals the day of the run the for loop has
                    // just entered, so the while always runs at least once.
                    while (dia == diasemana)
                    {
                        i++;
                        if (i == dtdatosEntradaySalidas.Rows.Count)
                        {
                            // Reaching the end leaves i at Rows.Count. After i-- it points at the
                            // last row, which is then counted, and the for's i++ ends the loop.
                            break;
                        }
                        diasemana = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()).DayOfYear;
                    }
                    // dia moves to the next run's day. i-- steps back to the last row of the run
                    // just skipped, which is the row put into a bucket below, and the for's i++
                    // then enters the next run.
                    dia = diasemana;
                    i--;
                    if (i < dtdatosEntradaySalidas.Rows.Count)
                    {
                        // Each run of one day is counted once, in the bucket of its last row. For
                        // example, two rows on a Monday and one on a Tuesday this week plus one
                        // row on a Thursday of last week give "2|1|0".
                        if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) >= fechasemanaactual)
                        {
                            cantidadDiasSemanaActual++;
                        }
                        else if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) >= fechasemanapasada && Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) < fechasemanaactual)
                        {
                            cantidadDiasSemanaPasada++;
                        }
                        else if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) < fechasemanapasada)
                        {
                            cantidadDiasSemanaAntePasada++;
                        }
                    }

                }


            }
            return cantidadDiasSemanaActual.ToString() + "|" + cantidadDiasSemanaPasada.ToString() + "|" + cantidadDiasSemanaAntePasada.ToString();
        }

        /// <summary>
        /// Counts distinct visit days in the calendar week that contained the moment seven days
        /// before now. It uses the current culture's calendar and first day of week with
        /// CalendarWeekRule.FirstDay. Rows in other weeks are stepped over one at a time.
        /// </summary>
        public static int calculaDias(DataTable dtdatosEntradas)
        {

            int totalDias = 0;
            if (dtdatosEntradas.Rows.Count > 0)
            {
                DateTime auxDate = DateTime.Now.AddDays(-7);
                int dia = auxDate.DayOfYear;
                // Week number and year together identify the target week. Under FirstDay the
                // year's first week starts on the first of the year, so only the days of that week
                // that fall in the same year as auxDate are counted.
                int SemanaDia = System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(auxDate, System.Globalization.CalendarWeekRule.FirstDay, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek);
                int anio = auxDate.Year;
                //Calcular el total por semana de días
                int SemanaDiasDetalle = 0;
                int yearDetalle = 0;

                for (int i = 0; i < dtdatosEntradas.Rows.Count; i++)
                {
                    DateTime auxDetalle = Convert.ToDateTime(dtdatosEntradas.Rows[i]["enusu_hora_entrada"].ToString());
                    SemanaDiasDetalle = System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(auxDetalle, System.Globalization.CalendarWeekRule.FirstDay, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek);
                    yearDetalle = auxDetalle.Year;
                    // Only rows whose entry falls in the target week and year start a counted run.
                    // Rows outside it move on by the for's own i++.
                    if (SemanaDiasDetalle == SemanaDia && yearDetalle == anio)
                    {
                        int diasDetalle = auxDetalle.DayOfYear;
                        dia = diasDetalle;
                        // Skips runs the same way as calculaMinutosTotal: consecutive rows of one
                        // day count once, and reaching the last row pushes i past Rows.Count so
                        // the outer loop stops.
                        while (dia == diasDetalle)
                        {
                            i++;
                            if (i == dtdatosEntradas.Rows.Count)
                            {
                                i = i + 5;
                                break;
                            }
                            auxDetalle = Convert.ToDateTime(dtdatosEntradas.Rows[i]["enusu_hora_entrada"].ToString());
                            diasDetalle = auxDetalle.DayOfYear;
                        }
                        i--;
                        // Counts one day per run. For example, three entries on one day and one on
                        // the next day of that week give 2.
                        totalDias++;
                    }
                }

            }

            return totalDias;
        }

        /// <summary>
        /// Reads intDiasRutina from the first row of dtRutina when that table has any rows, and
        /// returns 0 otherwise.
        /// </summary>
        public static int calculaDiasRutina(int cdgimnasio, string cliente)
        {
            int total = 0;

            RutinasClientesBll rut = new RutinasClientesBll();
            DataTable dtRutina = new DataTable();
            if (dtRutina.Rows.Count > 0)
            {
                total = int.Parse(dtRutina.Rows[0]["intDiasRutina"].ToString());
            }
            return total;
        }

        /// <summary>
        /// Builds one Grafica per chart row configured by consultarGraficasEmpresa(cdgimnasio,
        /// false). Values are filled only for descriptions it recognizes, and any other description
        /// is returned with zero values, its colors and no prefix.
        /// </summary>
        public static List<Grafica> ListaGraficas(int cdgimnasio, string identificacion)
        {
            List<Grafica> lstGrafica = new List<Grafica>();
            GraficasEmpresaBll graEmpBll = new GraficasEmpresaBll(cdgimnasio);
            ExamenFisicoBll exaFisBll = new ExamenFisicoBll();
            EntradasUsuarioBll entUsu = new EntradasUsuarioBll(cdgimnasio);
            DataTable dtGraEmpresa = new DataTable();
            DataTable dtFisicos = new DataTable();
            DataTable dtDatosRecorrido = new DataTable();
            DataTable dtDatosRecorrido2 = new DataTable();
            Grafica EstGrafica = new Grafica();
            // Exam rows are read by position. Row 0 feeds Actual and Ideal, row 1 feeds Anterior1
            // and row 2 feeds Anterior2. With fewer rows the missing values stay 0.
            dtFisicos = exaFisBll.getInformationGraphics(cdgimnasio, identificacion);
            DateTime auxDate = DateTime.Today;
            DateTime fechasemanaactual;
            DateTime fechasemanapasada;
            // DayOfWeek is 0 for Sunday, so subtracting it from today gives this week's Sunday at
            // midnight. On a Wednesday it goes back 3 days, and each AddDays(-7) then gives the
            // Sunday one and two weeks earlier.
            int dia = Convert.ToInt32(auxDate.DayOfWeek);
            auxDate = auxDate.AddDays(-dia);
            fechasemanaactual = auxDate;
            auxDate = auxDate.AddDays(-7);
            fechasemanapasada = auxDate;
            auxDate = auxDate.AddDays(-7);
            // auxDate, the Sunday two weeks before this one, is the start date passed for the
            // visit history that both weekly calculations read. Those calculations put every row
            // before fechasemanapasada in their third bucket.
            dtDatosRecorrido = entUsu.GetHistorialIngresosYSalidasTiempo(cdgimnasio, identificacion, auxDate);
            dtGraEmpresa = graEmpBll.consultarGraficasEmpresa(cdgimnasio, false);
            dtDatosRecorrido2 = entUsu.GetHistorialIngresosYSalidasDias(cdgimnasio, identificacion);
            int totalTiempo = 0;
            EstGrafica.Ideal = 30;
            //Llenar lista

            foreach (DataRow dr in dtGraEmpresa.Rows)
            {

                // A fresh Grafica for every configuration row. Values start at 0, and the colors
                // and information text are copied from that row.
                EstGrafica = new Grafica();
                EstGrafica.idGrafica = int.Parse(dr["intPKGraficaEmpresa"].ToString());
                EstGrafica.Descripcion = dr["strDescripcion"].ToString();
                EstGrafica.Actual = 0;
                EstGrafica.Ideal = 0;
                EstGrafica.Anterior1 = 0;
                EstGrafica.Anterior2 = 0;
                EstGrafica.ColorIdeal = dr["strColorBarraIdeal"].ToString();
                EstGrafica.ColorActual = dr["strColorBarraActual"].ToString();
                EstGrafica.ColorAnterior1 = dr["strColorBarraAnterior1"].ToString();
                EstGrafica.ColorAnterior2 = dr["strColorBarraAnterior2"].ToString();
                EstGrafica.Informacion = dr["strInformacion"].ToString();

                // Descriptions are compared with == after Trim, so case and accents must match
                // exactly. A configuration row spelled differently gets no values.
                if (EstGrafica.Descripcion.Trim() == "Peso")
                {
                    EstGrafica.Prefijo = "Kg";
                    if (dtFisicos.Rows.Count >= 1)
                    {
                        string actual = "";
                        string ideal = "";
                        actual = dtFisicos.Rows[0]["strPeso"].ToString();
                        // An empty ideal becomes "0". double.Parse uses the current culture, so
                        // stored numbers must use its decimal separator, and Math.Round keeps two
                        // decimals.
                        ideal = dtFisicos.Rows[0]["strIdealPeso"].ToString() == "" ? "0" : dtFisicos.Rows[0]["strIdealPeso"].ToString();
                        EstGrafica.Actual = Math.Round(double.Parse(actual == "" ? "0" : actual), 2);
                        EstGrafica.Ideal = Math.Round(double.Parse(ideal == "" ? "0" : ideal), 2);
                    }
                    if (dtFisicos.Rows.Count >= 2)
                    {
                        string anterior1 = "";
                        anterior1 = dtFisicos.Rows[1]["strPeso"].ToString();
                        EstGrafica.Anterior1 = Math.Round(double.Parse(anterior1 == "" ? "0" : anterior1), 2);
                    }
                    if (dtFisicos.Rows.Count >= 3)
                    {
                        string anterior2 = "";
                        anterior2 = dtFisicos.Rows[2]["strPeso"].ToString();
                        EstGrafica.Anterior2 = Math.Round(double.Parse(anterior2 == "" ? "0" : anterior2), 2);
                    }
                    EstGrafica.txtActual = "Peso Actual";
                    EstGrafica.txtIdeal = "Peso Ideal";
                }

                // Lean weight is not stored: it is computed from weight and fat weight for each
                // exam row.
                if (EstGrafica.Descripcion.Trim() == "Peso Magro")
                {
                    EstGrafica.Prefijo = "Kg";
                    if (dtFisicos.Rows.Count >= 1)
                    {
                        //actual
                        string peso = "";
                        string pesoGraso = "";
                        string actual = "";

                        peso = dtFisicos.Rows[0]["strPeso"].ToString();
                        pesoGraso = dtFisicos.Rows[0]["strPesoGraso"].ToString();
                        float auxpeso = float.Parse(peso == "" ? "0" : peso);
                        float auxpesoGraso = float.Parse(pesoGraso == "" ? "0" : pesoGraso);

                        // Lean weight is weight minus fat weight, for example 80 and 16.5 give
                        // 63.5. The float difference is widened to double and then rounded to two
                        // decimals.
                        EstGrafica.Actual = Math.Round(auxpeso - auxpesoGraso, 2);

                        // The ideal lean weight is read directly from strIdealPesoMagro and is not
                        // computed.
                        actual = dtFisicos.Rows[0]["strIdealPesoMagro"].ToString() == "" ? "0" : dtFisicos.Rows[0]["strIdealPesoMagro"].ToString();
                        EstGrafica.Ideal = Math.Round(double.Parse(actual == "" ? "0" : actual), 2);
                    }
                    if (dtFisicos.Rows.Count >= 2)
                    {
                        //anterior1

                        string peso1 = "";
                        string pesoGraso1 = "";

                        peso1 = dtFisicos.Rows[1]["strPeso"].ToString();
                        pesoGraso1 = dtFisicos.Rows[1]["strPesoGraso"].ToString();
                        float auxpeso1 = float.Parse(peso1 == "" ? "0" : peso1);
                        float auxpesoGraso1 = float.Parse(pesoGraso1 == "" ? "0" : pesoGraso1);
                        EstGrafica.Anterior1 = Math.Round(auxpeso1 - auxpesoGraso1, 2);
                    }
                    if (dtFisicos.Rows.Count >= 3)
                    {
                        //anterior2
                        string peso2 = "";
                        string pesoGraso2 = "";

                        peso2 = dtFisicos.Rows[2]["strPeso"].ToString();
                        pesoGraso2 = dtFisicos.Rows[2]["strPesoGraso"].ToString();
                        // For the third exam each value is rounded before subtracting, and the
                        // difference is not rounded again.
                        double auxpeso2 = Math.Round(double.Parse(peso2 == "" ? "0" : peso2), 2);
                        double auxpesoGraso2 = Math.Round(double.Parse(pesoGraso2 == "" ? "0" : pesoGraso2), 2);
                        EstGrafica.Anterior2 = (auxpeso2 - auxpesoGraso2);
                    }
                    EstGrafica.txtActual = "Peso Actual";
                    EstGrafica.txtIdeal = "Peso Ideal";
                }

                if (EstGrafica.Descripcion.Trim() == "IMC")
                {
                    // IMC follows the same pattern as weight: current and ideal from row 0,
                    // earlier values from rows 1 and 2, all rounded to two decimals.
                    EstGrafica.Prefijo = "imc";
                    if (dtFisicos.Rows.Count > 0)
                    {
                        string actual = "";
                        string ideal = "";
                        actual = dtFisicos.Rows[0]["strIMC"].ToString();
                        EstGrafica.Actual = Math.Round(double.Parse(actual == "" ? "0" : actual), 2);
                        ideal = dtFisicos.Rows[0]["strIdealIMC"].ToString() == "" ? "0" : dtFisicos.Rows[0]["strIdealIMC"].ToString();
                        EstGrafica.Ideal = Math.Round(double.Parse(ideal == "" ? "0" : ideal), 2);
                    }
                    if (dtFisicos.Rows.Count >= 2)
                    {
                        string anterior1 = "";
                        anterior1 = dtFisicos.Rows[1]["strIMC"].ToString();
                        EstGrafica.Anterior1 = Math.Round(double.Parse(anterior1 == "" ? "0" : anterior1), 2);
                    }
                    if (dtFisicos.Rows.Count >= 3)
                    {
                        string anterior2 = "";
                        anterior2 = dtFisicos.Rows[2]["strIMC"].ToString();
                        EstGrafica.Anterior2 = Math.Round(double.Parse(anterior2 == "" ? "0" : anterior2), 2);
                    }
                    EstGrafica.txtActual = "IMC Actual";
                    EstGrafica.txtIdeal = "IMC Ideal";
                }

                if (EstGrafica.Descripcion.Trim() == "Porcentaje de Grasa")
                {
                    // Fat percentage follows the same row-by-position pattern with the percent
                    // sign as the unit.
                    EstGrafica.Prefijo = "%";
                    if (dtFisicos.Rows.Count > 0)
                    {
                        string actual = "";
                        actual = dtFisicos.Rows[0]["strPorcentajeGrasa"].ToString();
                        EstGrafica.Actual = Math.Round(double.Parse(actual == "" ? "0" : actual), 2);
                        string ideal = "";
                        ideal = dtFisicos.Rows[0]["strIdealPorcentajeGrasa"].ToString() == "" ? "0" : dtFisicos.Rows[0]["strIdealPorcentajeGrasa"].ToString();
                        EstGrafica.Ideal = Math.Round(double.Parse(ideal == "" ? "0" : ideal), 2);

                    }
                    if (dtFisicos.Rows.Count >= 2)
                    {
                        string anterior1 = "";
                        anterior1 = dtFisicos.Rows[1]["strPorcentajeGrasa"].ToString();
                        EstGrafica.Anterior1 = Math.Round(double.Parse(anterior1 == "" ? "0" : anterior1), 2);
                    }
                    if (dtFisicos.Rows.Count >= 3)
                    {
                        string anterior2 = "";
                        anterior2 = dtFisicos.Rows[2]["strPorcentajeGrasa"].ToString();
                        EstGrafica.Anterior2 = Math.Round(double.Parse(anterior2 == "" ? "0" : anterior2), 2);
                    }
                    EstGrafica.txtActual = "Peso Actual";
                    EstGrafica.txtIdeal = "Peso Ideal";
                }

                if (EstGrafica.Descripcion.Trim() == "Tiempo de Permanencia Semanal")
                {
                    // The unit is minutes, so the ideal, which is stored in hours, is converted
                    // below to match the measured minutes.
                    EstGrafica.Prefijo = "Minutos";
                    if (dtFisicos.Rows.Count >= 1)
                    {
                        string ideal = "";
                        ideal = dtFisicos.Rows[0]["strIdealHorasSemanales"].ToString() == "" ? "0" : dtFisicos.Rows[0]["strIdealHorasSemanales"].ToString();
                        // For example, an ideal of 3 hours gives 180 minutes. When there are no
                        // exam rows the ideal stays 0.
                        EstGrafica.Ideal = double.Parse(ideal == "" ? "0" : ideal) * 60;
                    }

                    // The three bars come from calculaMinutosSemana over the visit history, in the
                    // order this week, last week, week before.
                    string[] arrCantidad = calculaMinutosSemana(dtDatosRecorrido, fechasemanaactual, fechasemanapasada).Split('|');
                    EstGrafica.Actual = Math.Round(double.Parse(arrCantidad[0] == "" ? "0" : arrCantidad[0]), 2);
                    EstGrafica.Anterior1 = Math.Round(double.Parse(arrCantidad[1] == "" ? "0" : arrCantidad[1]), 2);
                    EstGrafica.Anterior2 = Math.Round(double.Parse(arrCantidad[2] == "" ? "0" : arrCantidad[2]), 2);
                    EstGrafica.txtActual = "T. Actual";
                    EstGrafica.txtIdeal = "T. Ideal";

                }

                // The days chart takes its ideal from the first exam row and its counts from
                // calculaDiasSemana over the same history. No Prefijo is set, so it stays null.
                if (EstGrafica.Descripcion.Trim() == "No. Dias Entrenamiento Semanal")
                {

                    if (dtFisicos.Rows.Count > 0)
                    {
                        string ideal = "";
                        ideal = dtFisicos.Rows[0]["strIdealDias"].ToString() == "" ? "0" : dtFisicos.Rows[0]["strIdealDias"].ToString();
                        EstGrafica.Ideal = Math.Round(double.Parse(ideal == "" ? "0" : ideal), 2);
                    }


                    // Split yields three parts here because calculaDiasSemana always returns two
                    // separators. The counts are whole numbers, so the rounding leaves them
                    // unchanged.
                    string[] arrCantidad = calculaDiasSemana(dtDatosRecorrido, fechasemanaactual, fechasemanapasada).Split('|');
                    EstGrafica.Actual = Math.Round(double.Parse(arrCantidad[0] == null ? "0" : arrCantidad[0]), 2);
                    EstGrafica.Anterior1 = Math.Round(double.Parse(arrCantidad[1] == null ? "0" : arrCantidad[1]), 2);
                    EstGrafica.Anterior2 = Math.Round(double.Parse(arrCantidad[2] == null ? "0" : arrCantidad[2]), 2);
                    EstGrafica.txtActual = "D. Entren";
                    EstGrafica.txtIdeal = "D. Recom";
                }
                // Every configuration row is added, whether or not its description matched, so the
                // list has as many charts as the configuration has rows.
                lstGrafica.Add(EstGrafica);
            }

            return lstGrafica;
        }

        /// <summary>
        /// Delegates to ObjSession.terminoRegistroSinPasos. Page_Load only routes into registration
        /// when this returns false.
        /// </summary>
        private bool validarRegistro(string identificacion, int cdgimnasio)
        {
            ObjSession objSession = new ObjSession();

            bool valido = objSession.terminoRegistroSinPasos(identificacion, cdgimnasio);
            return valido;
        }

        /// <summary>
        /// Returns the gym's gim_urlRegistro, or an empty string when it is null. A null gym record
        /// would throw here, and Page_Load's catch would show that error.
        /// </summary>
        private string getUrlRegistro(int cdgimnasio)
        {
            gim_gimnasio gim = new gim_gimnasio();
            GimnasioBll gimbll = new GimnasioBll();
            gim = gimbll.GetGymById(cdgimnasio);
            return gim.gim_urlRegistro == null ? "" : gim.gim_urlRegistro;
        }

        /// <summary>
        /// Builds a token from three values joined in order: the identification, the current local
        /// time as yyyyMMddHH, and the stored usu_contrasena value. It passes the result to
        /// getSHA1. For identification "900" during hour 14, the input is "900", then the date
        /// digits ending in "14", then the stored value, so the input changes every hour.
        /// </summary>
        private string getToken(string id)
        {
            string cadena = "";
            gim_usuarios user = new gim_usuarios();
            UsuariosBll ub = new UsuariosBll();
            user = ub.GetUsuarioByIdentificacion(id);

            if (user == null)
            {
                // Throws when no user has this identification. Page_Load turns this into the error
                // dialog instead of a redirect.
                throw new Exception("No se encontro usuario con esta identificacion");
            }


            CryptoMD5 cry = new CryptoMD5();
            string passCrypt = user.usu_contrasena;

            //Token de identificacion
            Autenticacion auth = new Autenticacion();
            var monto = id + DateTime.Now.ToString("yyyyMMddHH") + passCrypt;
            cadena = auth.getSHA1(monto);
            return cadena;
        }

        /// <summary>
        /// Builds performance charts per muscle group: summed distance, weight and repetitions for
        /// this week, last week and the week before. Each group and measure gets one chart, and a
        /// group with data only in earlier weeks still gets a chart whose newer values are 0.
        /// </summary>
        public static List<Grafica> ListaGraficasRendimiento(int cdgimnasio, string identificacion)
        {
            List<Grafica> lstGrafica = new List<Grafica>();
            GraficasEmpresaBll graEmpBll = new GraficasEmpresaBll(cdgimnasio);
            RegistroEntrenamientoBll regEntBll = new RegistroEntrenamientoBll();
            DataTable dtGrafEmp = new DataTable();
            DataTable dtDatosEjercicioSemanaActual = new DataTable();
            DataTable dtDatosEjercicioSemanaPasada = new DataTable();
            DataTable dtDatosEjercicioSemanaAntePasada = new DataTable();
            Grafica EstGrafica = new Grafica();
            DateTime auxDate = DateTime.Today;
            DateTime fechasemanaactual;
            DateTime fechasemanapasada;
            // Same Sunday-based week starts as ListaGraficas. After the second AddDays(-7),
            // auxDate is the Sunday two weeks before this week's Sunday.
            int dia = Convert.ToInt32(auxDate.DayOfWeek);
            auxDate = auxDate.AddDays(-dia);
            //Llenar fecha de la semana Actual
            fechasemanaactual = auxDate;
            auxDate = auxDate.AddDays(-7);
            fechasemanapasada = auxDate;
            auxDate = auxDate.AddDays(-7);
            dtGrafEmp = graEmpBll.consultarGraficasEmpresa(cdgimnasio, true);
            // Each window runs from its Sunday 00:00 up to the next Sunday 00:00. In a custom
            // format, / is the culture's date separator, so the text shows slashes only where the
            // culture uses them. The third window's start carries no time part.
            dtDatosEjercicioSemanaActual = regEntBll.ListarEjercicioGrupoMuscular(cdgimnasio, identificacion, fechasemanaactual.ToString("yyyy/MM/dd") + " 00:00", fechasemanaactual.AddDays(7).ToString("yyyy/MM/dd") + " 00:00");
            dtDatosEjercicioSemanaPasada = regEntBll.ListarEjercicioGrupoMuscular(cdgimnasio, identificacion, fechasemanapasada.ToString("yyyy/MM/dd") + " 00:00", fechasemanaactual.ToString("yyyy/MM/dd") + " 00:00");
            dtDatosEjercicioSemanaAntePasada = regEntBll.ListarEjercicioGrupoMuscular(cdgimnasio, identificacion, auxDate.ToString("yyyy/MM/dd"), fechasemanapasada.ToString("yyyy/MM/dd") + " 00:00");

            // A null or empty chart configuration returns an empty list. Only row 0 is used: its
            // id, colors and information text are copied into every chart below.
            if (dtGrafEmp != null)
            {
                if (dtGrafEmp.Rows.Count > 0)
                {
                    #region Distancia Recorrida
                    // Current-week distance. Rows with intDistancia > 0 are walked in view order,
                    // and consecutive rows of one intPkGrupoMuscular become one chart. A group
                    // whose rows are not adjacent gets a second chart when it reappears.
                    if (dtDatosEjercicioSemanaActual.Rows.Count > 0)
                    {
                        dtDatosEjercicioSemanaActual.DefaultView.RowFilter = "intDistancia > 0";
                        if (dtDatosEjercicioSemanaActual.DefaultView.Count > 0)
                        {
                            int idGM = 0;
                            int recorridoTotal = 0;
                            int cont = 0;
                            // contMax is fixed before the loop, so cont == contMax - 1 marks the
                            // last row of the filtered view as it was when the walk began.
                            int contMax = dtDatosEjercicioSemanaActual.DefaultView.Count;
                            foreach (DataRowView row in dtDatosEjercicioSemanaActual.DefaultView)
                            {
                                // idGM 0 means no chart is open, so this row opens one. A group
                                // key of 0 cannot be told apart from that state.
                                if (idGM == 0)
                                {
                                    EstGrafica = new Grafica();
                                    EstGrafica.Ideal = 0;
                                    EstGrafica.idGrafica = int.Parse(dtGrafEmp.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    idGM = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    recorridoTotal = recorridoTotal + int.Parse(row["intDistancia"].ToString());
                                    // Zeroing a value marks it as consumed. Every later pass
                                    // filters on > 0, so this row is not counted again.
                                    row["intDistancia"] = 0;
                                    EstGrafica.Descripcion = "Distancia Recorrida - " + row["strDescripcion"].ToString();
                                    EstGrafica.ColorIdeal = dtGrafEmp.Rows[0]["strColorBarraIdeal"].ToString();
                                    EstGrafica.ColorActual = dtGrafEmp.Rows[0]["strColorBarraActual"].ToString();
                                    EstGrafica.ColorAnterior1 = dtGrafEmp.Rows[0]["strColorBarraAnterior1"].ToString();
                                    EstGrafica.ColorAnterior2 = dtGrafEmp.Rows[0]["strColorBarraAnterior2"].ToString();
                                    EstGrafica.Informacion = dtGrafEmp.Rows[0]["strInformacion"].ToString();

                                    //buscar valor semana pasada

                                    if (dtDatosEjercicioSemanaPasada.Rows.Count > 0)
                                    {
                                        // Last week's rows of the same group are added into
                                        // Anterior1 and zeroed. The last-week-only pass further
                                        // down then skips groups already charted here.
                                        dtDatosEjercicioSemanaPasada.DefaultView.RowFilter = "intDistancia > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (dtDatosEjercicioSemanaPasada.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView rowRecor in dtDatosEjercicioSemanaPasada.DefaultView)
                                            {
                                                EstGrafica.Anterior1 = EstGrafica.Anterior1 + int.Parse(rowRecor["intDistancia"].ToString());
                                                rowRecor["intDistancia"] = 0;
                                            }
                                        }

                                    }
                                    //buscar valor semana Antepasada
                                    if (dtDatosEjercicioSemanaAntePasada.Rows.Count > 0)
                                    {
                                        // The week before is handled the same way, into Anterior2.
                                        // Its zeroed rows are skipped by the week-before-only pass
                                        // at the end.
                                        dtDatosEjercicioSemanaAntePasada.DefaultView.RowFilter = "intDistancia > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (dtDatosEjercicioSemanaAntePasada.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView rowRecor in dtDatosEjercicioSemanaAntePasada.DefaultView)
                                            {
                                                EstGrafica.Anterior2 = EstGrafica.Anterior2 + int.Parse(rowRecor["intDistancia"].ToString());
                                                rowRecor["intDistancia"] = 0;
                                            }
                                        }

                                    }
                                    // If the opening row is also the last row, the chart is closed
                                    // at once with this row's value as Actual.
                                    if (cont == contMax - 1)
                                    {
                                        EstGrafica.Actual = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                }
                                else if (idGM != int.Parse(row["intPkGrupoMuscular"].ToString()))
                                {
                                    // A new group closes the open chart with its running total and
                                    // opens another from this row. For example, rows (group 3,
                                    // 100), (group 3, 50), (group 7, 200) close group 3 at 150
                                    // here, then open group 7 at 200 and close it as the last row.
                                    EstGrafica.Actual = recorridoTotal;
                                    lstGrafica.Add(EstGrafica);
                                    idGM = 0;
                                    recorridoTotal = 0;
                                    EstGrafica = new Grafica();
                                    EstGrafica.Ideal = 0;
                                    EstGrafica.idGrafica = int.Parse(dtGrafEmp.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    idGM = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    recorridoTotal = recorridoTotal + int.Parse(row["intDistancia"].ToString());
                                    row["intDistancia"] = 0;
                                    EstGrafica.Descripcion = "Distancia Recorrida - " + row["strDescripcion"].ToString();
                                    EstGrafica.ColorIdeal = dtGrafEmp.Rows[0]["strColorBarraIdeal"].ToString();
                                    EstGrafica.ColorActual = dtGrafEmp.Rows[0]["strColorBarraActual"].ToString();
                                    EstGrafica.ColorAnterior1 = dtGrafEmp.Rows[0]["strColorBarraAnterior1"].ToString();
                                    EstGrafica.ColorAnterior2 = dtGrafEmp.Rows[0]["strColorBarraAnterior2"].ToString();
                                    // The look-ups of the two earlier weeks are repeated for the
                                    // new group, with filters keyed on this row's group.
                                    EstGrafica.Informacion = dtGrafEmp.Rows[0]["strInformacion"].ToString();

                                    //buscar valor semana pasada

                                    dtDatosEjercicioSemanaPasada.DefaultView.RowFilter = "intDistancia > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                    if (dtDatosEjercicioSemanaPasada.Rows.Count > 0)
                                    {
                                        if (dtDatosEjercicioSemanaPasada.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView rowRecor in dtDatosEjercicioSemanaPasada.DefaultView)
                                            {
                                                EstGrafica.Anterior1 = EstGrafica.Anterior1 + int.Parse(rowRecor["intDistancia"].ToString());
                                                rowRecor["intDistancia"] = 0;
                                            }
                                        }
                                    }
                                    if (dtDatosEjercicioSemanaAntePasada.Rows.Count > 0)
                                    {
                                        dtDatosEjercicioSemanaAntePasada.DefaultView.RowFilter = "intDistancia > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (dtDatosEjercicioSemanaAntePasada.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView rowRecor in dtDatosEjercicioSemanaAntePasada.DefaultView)
                                            {
                                                EstGrafica.Anterior2 = EstGrafica.Anterior2 + int.Parse(rowRecor["intDistancia"].ToString());
                                                rowRecor["intDistancia"] = 0;
                                            }
                                        }
                                    }
                                    if (cont == contMax - 1)
                                    {
                                        EstGrafica.Actual = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                }
                                else
                                {
                                    // Same group: on the last row its value is added and the chart
                                    // closed. On any other row the value is added and zeroed.
                                    if (cont == contMax - 1)
                                    {
                                        recorridoTotal = recorridoTotal + int.Parse(row["intDistancia"].ToString());
                                        EstGrafica.Actual = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                    else
                                    {
                                        recorridoTotal = recorridoTotal + int.Parse(row["intDistancia"].ToString());
                                        row["intDistancia"] = 0;
                                    }

                                }
                                // cont counts rows of the filtered view, so it is compared against
                                // contMax, not against Rows.Count of the table.
                                cont++;

                            }

                        }
                    }


                    #endregion


                    #region Peso Levantado
                    // Current-week weight uses the same grouping on intPeso. Zeroing intDistancia
                    // above does not touch this filter, so a row with both values feeds both
                    // charts.
                    if (dtDatosEjercicioSemanaActual.Rows.Count > 0)
                    {
                        dtDatosEjercicioSemanaActual.DefaultView.RowFilter = "intPeso > 0";
                        if (dtDatosEjercicioSemanaActual.DefaultView.Count > 0)
                        {
                            int idGM = 0;
                            int recorridoTotal = 0;
                            int cont = 0;
                            int contMax = dtDatosEjercicioSemanaActual.DefaultView.Count;
                            foreach (DataRowView row in dtDatosEjercicioSemanaActual.DefaultView)
                            {
                                if (idGM == 0)
                                {
                                    EstGrafica = new Grafica();
                                    EstGrafica.Ideal = 0;
                                    EstGrafica.idGrafica = int.Parse(dtGrafEmp.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    idGM = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    // The opening row's weight starts the running total and is
                                    // zeroed. The look-ups below only consume earlier-week weights
                                    // of this same group.
                                    recorridoTotal = recorridoTotal + int.Parse(row["intPeso"].ToString());
                                    row["intPeso"] = 0;
                                    EstGrafica.Descripcion = "Peso Levantado - " + row["strDescripcion"].ToString();
                                    EstGrafica.ColorIdeal = dtGrafEmp.Rows[0]["strColorBarraIdeal"].ToString();
                                    EstGrafica.ColorActual = dtGrafEmp.Rows[0]["strColorBarraActual"].ToString();
                                    EstGrafica.ColorAnterior1 = dtGrafEmp.Rows[0]["strColorBarraAnterior1"].ToString();
                                    EstGrafica.ColorAnterior2 = dtGrafEmp.Rows[0]["strColorBarraAnterior2"].ToString();
                                    EstGrafica.Informacion = dtGrafEmp.Rows[0]["strInformacion"].ToString();

                                    //buscar valor semana pasada
                                    if (dtDatosEjercicioSemanaPasada.Rows.Count > 0)
                                    {
                                        dtDatosEjercicioSemanaPasada.DefaultView.RowFilter = "intPeso > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (dtDatosEjercicioSemanaPasada.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView rowRecor in dtDatosEjercicioSemanaPasada.DefaultView)
                                            {
                                                EstGrafica.Anterior1 = EstGrafica.Anterior1 + int.Parse(rowRecor["intPeso"].ToString());
                                                rowRecor["intPeso"] = 0;
                                            }
                                        }
                                    }
                                    //buscar valor semana Antepasada
                                    if (dtDatosEjercicioSemanaAntePasada.Rows.Count > 0)
                                    {
                                        dtDatosEjercicioSemanaAntePasada.DefaultView.RowFilter = "intPeso > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (dtDatosEjercicioSemanaAntePasada.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView rowRecor in dtDatosEjercicioSemanaAntePasada.DefaultView)
                                            {
                                                EstGrafica.Anterior2 = EstGrafica.Anterior2 + int.Parse(rowRecor["intPeso"].ToString());
                                                rowRecor["intPeso"] = 0;
                                            }
                                        }
                                    }
                                    if (cont == contMax - 1)
                                    {
                                        EstGrafica.Actual = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                }
                                else if (idGM != int.Parse(row["intPkGrupoMuscular"].ToString()))
                                {
                                    // A change of group closes the weight chart with its total, as
                                    // in the distance pass, and opens the next one from this row.
                                    EstGrafica.Actual = recorridoTotal;
                                    lstGrafica.Add(EstGrafica);
                                    idGM = 0;
                                    recorridoTotal = 0;
                                    EstGrafica = new Grafica();
                                    EstGrafica.Ideal = 0;
                                    EstGrafica.idGrafica = int.Parse(dtGrafEmp.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    idGM = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    recorridoTotal = recorridoTotal + int.Parse(row["intPeso"].ToString());
                                    row["intPeso"] = 0;
                                    EstGrafica.Descripcion = "Peso Levantado - " + row["strDescripcion"].ToString();
                                    EstGrafica.ColorIdeal = dtGrafEmp.Rows[0]["strColorBarraIdeal"].ToString();
                                    EstGrafica.ColorActual = dtGrafEmp.Rows[0]["strColorBarraActual"].ToString();
                                    EstGrafica.ColorAnterior1 = dtGrafEmp.Rows[0]["strColorBarraAnterior1"].ToString();
                                    EstGrafica.ColorAnterior2 = dtGrafEmp.Rows[0]["strColorBarraAnterior2"].ToString();
                                    EstGrafica.Informacion = dtGrafEmp.Rows[0]["strInformacion"].ToString();

                                    //buscar valor semana pasada

                                    if (dtDatosEjercicioSemanaPasada.Rows.Count > 0)
                                    {
                                        dtDatosEjercicioSemanaPasada.DefaultView.RowFilter = "intPeso > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (dtDatosEjercicioSemanaPasada.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView rowRecor in dtDatosEjercicioSemanaPasada.DefaultView)
                                            {
                                                EstGrafica.Anterior1 = EstGrafica.Anterior1 + int.Parse(rowRecor["intPeso"].ToString());
                                                rowRecor["intPeso"] = 0;
                                            }
                                        }
                                    }
                                    if (dtDatosEjercicioSemanaAntePasada.Rows.Count > 0)
                                    {
                                        dtDatosEjercicioSemanaAntePasada.DefaultView.RowFilter = "intPeso > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (dtDatosEjercicioSemanaAntePasada.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView rowRecor in dtDatosEjercicioSemanaAntePasada.DefaultView)
                                            {
                                                EstGrafica.Anterior2 = EstGrafica.Anterior2 + int.Parse(rowRecor["intPeso"].ToString());
                                                rowRecor["intPeso"] = 0;
                                            }
                                        }
                                    }
                                    if (cont == contMax - 1)
                                    {
                                        EstGrafica.Actual = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                }
                                else
                                {
                                    // The last row of a running group adds its weight and closes
                                    // the chart, which is what emits the final group's chart.
                                    if (cont == contMax - 1)
                                    {
                                        recorridoTotal = recorridoTotal + int.Parse(row["intPeso"].ToString());
                                        EstGrafica.Actual = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                    else
                                    {
                                        recorridoTotal = recorridoTotal + int.Parse(row["intPeso"].ToString());
                                        row["intPeso"] = 0;
                                    }

                                }

                                cont++;

                            }

                        }
                    }
                    #endregion
                    #region repeticiones
                    // Current-week repetitions use the same grouping on intRepeticiones, with
                    // "Repeticiones - " and the group description as the chart title.
                    if (dtDatosEjercicioSemanaActual.Rows.Count > 0)
                    {
                        dtDatosEjercicioSemanaActual.DefaultView.RowFilter = "intRepeticiones > 0";
                        if (dtDatosEjercicioSemanaActual.DefaultView.Count > 0)
                        {
                            int idGM = 0;
                            int recorridoTotal = 0;
                            int cont = 0;
                            int contMax = dtDatosEjercicioSemanaActual.DefaultView.Count;
                            foreach (DataRowView row in dtDatosEjercicioSemanaActual.DefaultView)
                            {
                                if (idGM == 0)
                                {
                                    EstGrafica = new Grafica();
                                    EstGrafica.Ideal = 0;
                                    EstGrafica.idGrafica = int.Parse(dtGrafEmp.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    idGM = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    // The opening row's repetitions start the total and are
                                    // zeroed, then the two earlier weeks of this group are summed
                                    // into Anterior1 and Anterior2.
                                    recorridoTotal = recorridoTotal + int.Parse(row["intRepeticiones"].ToString());
                                    row["intRepeticiones"] = 0;
                                    EstGrafica.Descripcion = "Repeticiones - " + row["strDescripcion"].ToString();
                                    EstGrafica.ColorIdeal = dtGrafEmp.Rows[0]["strColorBarraIdeal"].ToString();
                                    EstGrafica.ColorActual = dtGrafEmp.Rows[0]["strColorBarraActual"].ToString();
                                    EstGrafica.ColorAnterior1 = dtGrafEmp.Rows[0]["strColorBarraAnterior1"].ToString();
                                    EstGrafica.ColorAnterior2 = dtGrafEmp.Rows[0]["strColorBarraAnterior2"].ToString();
                                    EstGrafica.Informacion = dtGrafEmp.Rows[0]["strInformacion"].ToString();

                                    //buscar valor semana pasada
                                    if (dtDatosEjercicioSemanaPasada.Rows.Count > 0)
                                    {
                                        dtDatosEjercicioSemanaPasada.DefaultView.RowFilter = "intRepeticiones > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (dtDatosEjercicioSemanaPasada.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView rowRecor in dtDatosEjercicioSemanaPasada.DefaultView)
                                            {
                                                EstGrafica.Anterior1 = EstGrafica.Anterior1 + int.Parse(rowRecor["intRepeticiones"].ToString());
                                                rowRecor["intRepeticiones"] = 0;
                                            }
                                        }
                                    }
                                    //buscar valor semana Antepasada
                                    if (dtDatosEjercicioSemanaAntePasada.Rows.Count > 0)
                                    {
                                        dtDatosEjercicioSemanaAntePasada.DefaultView.RowFilter = "intRepeticiones > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (dtDatosEjercicioSemanaAntePasada.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView rowRecor in dtDatosEjercicioSemanaAntePasada.DefaultView)
                                            {
                                                EstGrafica.Anterior2 = EstGrafica.Anterior2 + int.Parse(rowRecor["intRepeticiones"].ToString());
                                                rowRecor["intRepeticiones"] = 0;
                                            }
                                        }
                                    }
                                    if (cont == contMax - 1)
                                    {
                                        EstGrafica.Actual = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                }
                                else if (idGM != int.Parse(row["intPkGrupoMuscular"].ToString()))
                                {
                                    // A change of group closes the repetitions chart with its
                                    // total and opens the next one from this row.
                                    EstGrafica.Actual = recorridoTotal;
                                    lstGrafica.Add(EstGrafica);
                                    idGM = 0;
                                    recorridoTotal = 0;
                                    EstGrafica = new Grafica();
                                    EstGrafica.Ideal = 0;
                                    EstGrafica.idGrafica = int.Parse(dtGrafEmp.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    idGM = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    recorridoTotal = recorridoTotal + int.Parse(row["intRepeticiones"].ToString());
                                    row["intRepeticiones"] = 0;
                                    EstGrafica.Descripcion = "Repeticiones - " + row["strDescripcion"].ToString();
                                    EstGrafica.ColorIdeal = dtGrafEmp.Rows[0]["strColorBarraIdeal"].ToString();
                                    EstGrafica.ColorActual = dtGrafEmp.Rows[0]["strColorBarraActual"].ToString();
                                    EstGrafica.ColorAnterior1 = dtGrafEmp.Rows[0]["strColorBarraAnterior1"].ToString();
                                    EstGrafica.ColorAnterior2 = dtGrafEmp.Rows[0]["strColorBarraAnterior2"].ToString();
                                    EstGrafica.Informacion = dtGrafEmp.Rows[0]["strInformacion"].ToString();

                                    //buscar valor semana pasada

                                    if (dtDatosEjercicioSemanaPasada.Rows.Count > 0)
                                    {
                                        dtDatosEjercicioSemanaPasada.DefaultView.RowFilter = "intRepeticiones > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (dtDatosEjercicioSemanaPasada.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView rowRecor in dtDatosEjercicioSemanaPasada.DefaultView)
                                            {
                                                EstGrafica.Anterior1 = EstGrafica.Anterior1 + int.Parse(rowRecor["intRepeticiones"].ToString());
                                                rowRecor["intRepeticiones"] = 0;
                                            }
                                        }
                                    }
                                    if (dtDatosEjercicioSemanaAntePasada.Rows.Count > 0)
                                    {
                                        dtDatosEjercicioSemanaAntePasada.DefaultView.RowFilter = "intRepeticiones > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (dtDatosEjercicioSemanaAntePasada.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView rowRecor in dtDatosEjercicioSemanaAntePasada.DefaultView)
                                            {
                                                EstGrafica.Anterior2 = EstGrafica.Anterior2 + int.Parse(rowRecor["intRepeticiones"].ToString());
                                                rowRecor["intRepeticiones"] = 0;
                                            }
                                        }
                                    }
                                    if (cont == contMax - 1)
                                    {
                                        EstGrafica.Actual = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                }
                                else
                                {
                                    // The last row of a running group adds its repetitions and
                                    // closes the chart.
                                    if (cont == contMax - 1)
                                    {
                                        recorridoTotal = recorridoTotal + int.Parse(row["intRepeticiones"].ToString());
                                        EstGrafica.Actual = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                    else
                                    {
                                        recorridoTotal = recorridoTotal + int.Parse(row["intRepeticiones"].ToString());
                                        row["intRepeticiones"] = 0;
                                    }


                                }

                                cont++;

                            }

                        }
                    }
                    #endregion

                    #region Anterior1
                    // Last week's leftover distance. Only groups with no current-week distance
                    // still have values > 0 here, so each chart gets Anterior1 and Anterior2 and
                    // keeps Actual at 0. These passes must run after the current-week passes and
                    // before the week-before passes, or groups would be charted twice.
                    if (dtDatosEjercicioSemanaPasada.Rows.Count > 0)
                    {
                        dtDatosEjercicioSemanaPasada.DefaultView.RowFilter = "intDistancia > 0";
                        if (dtDatosEjercicioSemanaPasada.DefaultView.Count > 0)
                        {
                            int idGM = 0;
                            int recorridoTotal = 0;
                            int cont = 0;
                            int contMax = dtDatosEjercicioSemanaPasada.DefaultView.Count;
                            foreach (DataRowView row in dtDatosEjercicioSemanaPasada.DefaultView)
                            {
                                if (idGM == 0)
                                {
                                    EstGrafica = new Grafica();
                                    EstGrafica.Ideal = 0;
                                    EstGrafica.idGrafica = int.Parse(dtGrafEmp.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    idGM = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    recorridoTotal = recorridoTotal + int.Parse(row["intDistancia"].ToString());
                                    row["intDistancia"] = 0;
                                    EstGrafica.Descripcion = "Distancia Recorrida - " + row["strDescripcion"].ToString();
                                    EstGrafica.ColorIdeal = dtGrafEmp.Rows[0]["strColorBarraIdeal"].ToString();
                                    EstGrafica.ColorActual = dtGrafEmp.Rows[0]["strColorBarraActual"].ToString();
                                    EstGrafica.ColorAnterior1 = dtGrafEmp.Rows[0]["strColorBarraAnterior1"].ToString();
                                    EstGrafica.ColorAnterior2 = dtGrafEmp.Rows[0]["strColorBarraAnterior2"].ToString();
                                    EstGrafica.Informacion = dtGrafEmp.Rows[0]["strInformacion"].ToString();

                                    //buscar valor semana Antepasada
                                    if (dtDatosEjercicioSemanaAntePasada.Rows.Count > 0)
                                    {
                                        // Groups that appear only from last week back still take
                                        // their week-before values here, and those rows are zeroed
                                        // for the final pass.
                                        dtDatosEjercicioSemanaAntePasada.DefaultView.RowFilter = "intDistancia > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (dtDatosEjercicioSemanaAntePasada.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView rowRecor in dtDatosEjercicioSemanaAntePasada.DefaultView)
                                            {
                                                EstGrafica.Anterior2 = EstGrafica.Anterior2 + int.Parse(rowRecor["intDistancia"].ToString());
                                                rowRecor["intDistancia"] = 0;
                                            }
                                        }
                                    }
                                    if (cont == contMax - 1)
                                    {
                                        // In these passes the running total goes into Anterior1
                                        // instead of Actual.
                                        EstGrafica.Anterior1 = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                }
                                else if (idGM != int.Parse(row["intPkGrupoMuscular"].ToString()))
                                {
                                    // A change of group closes the last-week chart into Anterior1
                                    // and opens the next one.
                                    EstGrafica.Anterior1 = recorridoTotal;
                                    lstGrafica.Add(EstGrafica);
                                    idGM = 0;
                                    recorridoTotal = 0;
                                    EstGrafica = new Grafica();
                                    EstGrafica.Ideal = 0;
                                    EstGrafica.idGrafica = int.Parse(dtGrafEmp.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    idGM = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    recorridoTotal = recorridoTotal + int.Parse(row["intDistancia"].ToString());
                                    row["intDistancia"] = 0;
                                    EstGrafica.Descripcion = "Distancia Recorrida - " + row["strDescripcion"].ToString();
                                    EstGrafica.ColorIdeal = dtGrafEmp.Rows[0]["strColorBarraIdeal"].ToString();
                                    EstGrafica.ColorActual = dtGrafEmp.Rows[0]["strColorBarraActual"].ToString();
                                    EstGrafica.ColorAnterior1 = dtGrafEmp.Rows[0]["strColorBarraAnterior1"].ToString();
                                    EstGrafica.ColorAnterior2 = dtGrafEmp.Rows[0]["strColorBarraAnterior2"].ToString();
                                    EstGrafica.Informacion = dtGrafEmp.Rows[0]["strInformacion"].ToString();

                                    //buscar valor semana Antepasada
                                    if (dtDatosEjercicioSemanaAntePasada.Rows.Count > 0)
                                    {
                                        dtDatosEjercicioSemanaAntePasada.DefaultView.RowFilter = "intDistancia > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (dtDatosEjercicioSemanaAntePasada.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView rowRecor in dtDatosEjercicioSemanaAntePasada.DefaultView)
                                            {
                                                EstGrafica.Anterior2 = EstGrafica.Anterior2 + int.Parse(rowRecor["intDistancia"].ToString());
                                                rowRecor["intDistancia"] = 0;
                                            }
                                        }
                                    }
                                    if (cont == contMax - 1)
                                    {
                                        EstGrafica.Anterior1 = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                }
                                else
                                {
                                    if (cont == contMax - 1)
                                    {
                                        recorridoTotal = recorridoTotal + int.Parse(row["intDistancia"].ToString());
                                        EstGrafica.Anterior1 = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                    else
                                    {
                                        recorridoTotal = recorridoTotal + int.Parse(row["intDistancia"].ToString());
                                        row["intDistancia"] = 0;
                                    }
                                }
                                cont++;
                            }
                        }
                    }
                    // Last week's leftover weight follows the same rules as the leftover distance
                    // pass, on intPeso.
                    if (dtDatosEjercicioSemanaPasada.Rows.Count > 0)
                    {
                        dtDatosEjercicioSemanaPasada.DefaultView.RowFilter = "intPeso > 0";
                        if (dtDatosEjercicioSemanaPasada.DefaultView.Count > 0)
                        {
                            int idGM = 0;
                            int recorridoTotal = 0;
                            int cont = 0;
                            int contMax = dtDatosEjercicioSemanaPasada.DefaultView.Count;
                            foreach (DataRowView row in dtDatosEjercicioSemanaPasada.DefaultView)
                            {
                                if (idGM == 0)
                                {
                                    EstGrafica = new Grafica();
                                    EstGrafica.Ideal = 0;
                                    EstGrafica.idGrafica = int.Parse(dtGrafEmp.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    idGM = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    recorridoTotal = recorridoTotal + int.Parse(row["intPeso"].ToString());
                                    row["intPeso"] = 0;
                                    EstGrafica.Descripcion = "Peso Levantado - " + row["strDescripcion"].ToString();
                                    EstGrafica.ColorIdeal = dtGrafEmp.Rows[0]["strColorBarraIdeal"].ToString();
                                    EstGrafica.ColorActual = dtGrafEmp.Rows[0]["strColorBarraActual"].ToString();
                                    EstGrafica.ColorAnterior1 = dtGrafEmp.Rows[0]["strColorBarraAnterior1"].ToString();
                                    EstGrafica.ColorAnterior2 = dtGrafEmp.Rows[0]["strColorBarraAnterior2"].ToString();
                                    EstGrafica.Informacion = dtGrafEmp.Rows[0]["strInformacion"].ToString();

                                    //buscar valor semana Antepasada
                                    if (dtDatosEjercicioSemanaAntePasada.Rows.Count > 0)
                                    {
                                        dtDatosEjercicioSemanaAntePasada.DefaultView.RowFilter = "intPeso > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (dtDatosEjercicioSemanaAntePasada.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView rowRecor in dtDatosEjercicioSemanaAntePasada.DefaultView)
                                            {
                                                EstGrafica.Anterior2 = EstGrafica.Anterior2 + int.Parse(rowRecor["intPeso"].ToString());
                                                rowRecor["intPeso"] = 0;
                                            }
                                        }
                                    }
                                    if (cont == contMax - 1)
                                    {
                                        // A single leftover row is both the first and the last
                                        // row, so its chart closes immediately with Anterior1 set.
                                        EstGrafica.Anterior1 = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                }
                                else if (idGM != int.Parse(row["intPkGrupoMuscular"].ToString()))
                                {
                                    EstGrafica.Anterior1 = recorridoTotal;
                                    lstGrafica.Add(EstGrafica);
                                    idGM = 0;
                                    recorridoTotal = 0;
                                    EstGrafica = new Grafica();
                                    EstGrafica.Ideal = 0;
                                    EstGrafica.idGrafica = int.Parse(dtGrafEmp.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    idGM = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    recorridoTotal = recorridoTotal + int.Parse(row["intPeso"].ToString());
                                    row["intPeso"] = 0;
                                    EstGrafica.Descripcion = "Peso Levantado - " + row["strDescripcion"].ToString();
                                    EstGrafica.ColorIdeal = dtGrafEmp.Rows[0]["strColorBarraIdeal"].ToString();
                                    EstGrafica.ColorActual = dtGrafEmp.Rows[0]["strColorBarraActual"].ToString();
                                    EstGrafica.ColorAnterior1 = dtGrafEmp.Rows[0]["strColorBarraAnterior1"].ToString();
                                    EstGrafica.ColorAnterior2 = dtGrafEmp.Rows[0]["strColorBarraAnterior2"].ToString();
                                    EstGrafica.Informacion = dtGrafEmp.Rows[0]["strInformacion"].ToString();

                                    //buscar valor semana Antepasada
                                    if (dtDatosEjercicioSemanaAntePasada.Rows.Count > 0)
                                    {
                                        dtDatosEjercicioSemanaAntePasada.DefaultView.RowFilter = "intPeso > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (dtDatosEjercicioSemanaAntePasada.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView rowRecor in dtDatosEjercicioSemanaAntePasada.DefaultView)
                                            {
                                                EstGrafica.Anterior2 = EstGrafica.Anterior2 + int.Parse(rowRecor["intPeso"].ToString());
                                                rowRecor["intPeso"] = 0;
                                            }
                                        }
                                    }
                                    if (cont == contMax - 1)
                                    {
                                        EstGrafica.Anterior1 = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                }
                                else
                                {
                                    if (cont == contMax - 1)
                                    {
                                        recorridoTotal = recorridoTotal + int.Parse(row["intPeso"].ToString());
                                        EstGrafica.Anterior1 = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                    else
                                    {
                                        recorridoTotal = recorridoTotal + int.Parse(row["intPeso"].ToString());
                                        row["intPeso"] = 0;
                                    }
                                }
                                cont++;
                            }
                        }
                    }
                    // Last week's leftover repetitions follow the same rules, on intRepeticiones.
                    if (dtDatosEjercicioSemanaPasada.Rows.Count > 0)
                    {
                        dtDatosEjercicioSemanaPasada.DefaultView.RowFilter = "intRepeticiones > 0";
                        if (dtDatosEjercicioSemanaPasada.DefaultView.Count > 0)
                        {
                            int idGM = 0;
                            int recorridoTotal = 0;
                            int cont = 0;
                            int contMax = dtDatosEjercicioSemanaPasada.DefaultView.Count;
                            foreach (DataRowView row in dtDatosEjercicioSemanaPasada.DefaultView)
                            {
                                if (idGM == 0)
                                {
                                    EstGrafica = new Grafica();
                                    EstGrafica.Ideal = 0;
                                    EstGrafica.idGrafica = int.Parse(dtGrafEmp.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    idGM = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    recorridoTotal = recorridoTotal + int.Parse(row["intRepeticiones"].ToString());
                                    row["intRepeticiones"] = 0;
                                    EstGrafica.Descripcion = "Repeticiones - " + row["strDescripcion"].ToString();
                                    EstGrafica.ColorIdeal = dtGrafEmp.Rows[0]["strColorBarraIdeal"].ToString();
                                    EstGrafica.ColorActual = dtGrafEmp.Rows[0]["strColorBarraActual"].ToString();
                                    EstGrafica.ColorAnterior1 = dtGrafEmp.Rows[0]["strColorBarraAnterior1"].ToString();
                                    EstGrafica.ColorAnterior2 = dtGrafEmp.Rows[0]["strColorBarraAnterior2"].ToString();
                                    EstGrafica.Informacion = dtGrafEmp.Rows[0]["strInformacion"].ToString();

                                    //buscar valor semana Antepasada
                                    if (dtDatosEjercicioSemanaAntePasada.Rows.Count > 0)
                                    {
                                        dtDatosEjercicioSemanaAntePasada.DefaultView.RowFilter = "intRepeticiones > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (dtDatosEjercicioSemanaAntePasada.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView rowRecor in dtDatosEjercicioSemanaAntePasada.DefaultView)
                                            {
                                                EstGrafica.Anterior2 = EstGrafica.Anterior2 + int.Parse(rowRecor["intRepeticiones"].ToString());
                                                rowRecor["intRepeticiones"] = 0;
                                            }
                                        }
                                    }
                                    if (cont == contMax - 1)
                                    {
                                        EstGrafica.Anterior1 = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                }
                                else if (idGM != int.Parse(row["intPkGrupoMuscular"].ToString()))
                                {
                                    // A change of group closes the last-week repetitions chart
                                    // into Anterior1 and opens the next one.
                                    EstGrafica.Anterior1 = recorridoTotal;
                                    lstGrafica.Add(EstGrafica);
                                    idGM = 0;
                                    recorridoTotal = 0;
                                    EstGrafica = new Grafica();
                                    EstGrafica.Ideal = 0;
                                    EstGrafica.idGrafica = int.Parse(dtGrafEmp.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    idGM = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    recorridoTotal = recorridoTotal + int.Parse(row["intRepeticiones"].ToString());
                                    row["intRepeticiones"] = 0;
                                    EstGrafica.Descripcion = "Repeticiones - " + row["strDescripcion"].ToString();
                                    EstGrafica.ColorIdeal = dtGrafEmp.Rows[0]["strColorBarraIdeal"].ToString();
                                    EstGrafica.ColorActual = dtGrafEmp.Rows[0]["strColorBarraActual"].ToString();
                                    EstGrafica.ColorAnterior1 = dtGrafEmp.Rows[0]["strColorBarraAnterior1"].ToString();
                                    EstGrafica.ColorAnterior2 = dtGrafEmp.Rows[0]["strColorBarraAnterior2"].ToString();
                                    EstGrafica.Informacion = dtGrafEmp.Rows[0]["strInformacion"].ToString();

                                    //buscar valor semana Antepasada
                                    if (dtDatosEjercicioSemanaAntePasada.Rows.Count > 0)
                                    {
                                        dtDatosEjercicioSemanaAntePasada.DefaultView.RowFilter = "intRepeticiones > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (dtDatosEjercicioSemanaAntePasada.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView rowRecor in dtDatosEjercicioSemanaAntePasada.DefaultView)
                                            {
                                                EstGrafica.Anterior2 = EstGrafica.Anterior2 + int.Parse(rowRecor["intRepeticiones"].ToString());
                                                rowRecor["intRepeticiones"] = 0;
                                            }
                                        }
                                    }
                                    if (cont == contMax - 1)
                                    {
                                        EstGrafica.Anterior1 = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                }
                                else
                                {
                                    if (cont == contMax - 1)
                                    {
                                        recorridoTotal = recorridoTotal + int.Parse(row["intRepeticiones"].ToString());
                                        EstGrafica.Anterior1 = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                    else
                                    {
                                        recorridoTotal = recorridoTotal + int.Parse(row["intRepeticiones"].ToString());
                                        row["intRepeticiones"] = 0;
                                    }

                                }
                                cont++;

                            }

                        }
                    }
                    #endregion
                    #region Anterior2

                    // Week-before leftovers. Only rows untouched by every earlier pass remain, so
                    // these charts carry Anterior2 alone. There is no older week to look up.
                    if (dtDatosEjercicioSemanaAntePasada.Rows.Count > 0)
                    {
                        dtDatosEjercicioSemanaAntePasada.DefaultView.RowFilter = "intDistancia > 0";
                        if (dtDatosEjercicioSemanaAntePasada.DefaultView.Count > 0)
                        {
                            int idGM = 0;
                            int recorridoTotal = 0;
                            int cont = 0;
                            int contMax = dtDatosEjercicioSemanaAntePasada.DefaultView.Count;
                            foreach (DataRowView row in dtDatosEjercicioSemanaAntePasada.DefaultView)
                            {
                                if (idGM == 0)
                                {
                                    EstGrafica = new Grafica();
                                    EstGrafica.Ideal = 0;
                                    EstGrafica.idGrafica = int.Parse(dtGrafEmp.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    idGM = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    recorridoTotal = recorridoTotal + int.Parse(row["intDistancia"].ToString());
                                    row["intDistancia"] = 0;
                                    EstGrafica.Descripcion = "Distancia Recorrida - " + row["strDescripcion"].ToString();
                                    EstGrafica.ColorIdeal = dtGrafEmp.Rows[0]["strColorBarraIdeal"].ToString();
                                    EstGrafica.ColorActual = dtGrafEmp.Rows[0]["strColorBarraActual"].ToString();
                                    EstGrafica.ColorAnterior1 = dtGrafEmp.Rows[0]["strColorBarraAnterior1"].ToString();
                                    EstGrafica.ColorAnterior2 = dtGrafEmp.Rows[0]["strColorBarraAnterior2"].ToString();
                                    EstGrafica.Informacion = dtGrafEmp.Rows[0]["strInformacion"].ToString();

                                    if (cont == contMax - 1)
                                    {
                                        // The total goes into Anterior2, while Actual and
                                        // Anterior1 stay 0.
                                        EstGrafica.Anterior2 = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                }
                                else if (idGM != int.Parse(row["intPkGrupoMuscular"].ToString()))
                                {
                                    // A change of group closes the week-before chart into
                                    // Anterior2 and opens the next one.
                                    EstGrafica.Anterior2 = recorridoTotal;
                                    lstGrafica.Add(EstGrafica);
                                    idGM = 0;
                                    recorridoTotal = 0;
                                    EstGrafica = new Grafica();
                                    EstGrafica.Ideal = 0;
                                    EstGrafica.idGrafica = int.Parse(dtGrafEmp.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    idGM = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    recorridoTotal = recorridoTotal + int.Parse(row["intDistancia"].ToString());
                                    row["intDistancia"] = 0;
                                    EstGrafica.Descripcion = "Distancia Recorrida - " + row["strDescripcion"].ToString();
                                    EstGrafica.ColorIdeal = dtGrafEmp.Rows[0]["strColorBarraIdeal"].ToString();
                                    EstGrafica.ColorActual = dtGrafEmp.Rows[0]["strColorBarraActual"].ToString();
                                    EstGrafica.ColorAnterior1 = dtGrafEmp.Rows[0]["strColorBarraAnterior1"].ToString();
                                    EstGrafica.ColorAnterior2 = dtGrafEmp.Rows[0]["strColorBarraAnterior2"].ToString();
                                    EstGrafica.Informacion = dtGrafEmp.Rows[0]["strInformacion"].ToString();

                                    if (cont == contMax - 1)
                                    {
                                        EstGrafica.Anterior2 = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                }
                                else
                                {
                                    if (cont == contMax - 1)
                                    {
                                        recorridoTotal = recorridoTotal + int.Parse(row["intDistancia"].ToString());
                                        EstGrafica.Anterior2 = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                    else
                                    {
                                        recorridoTotal = recorridoTotal + int.Parse(row["intDistancia"].ToString());
                                        row["intDistancia"] = 0;
                                    }
                                }
                                cont++;
                            }

                        }
                    }
                    // Week-before leftover weight follows the same pattern, on intPeso.
                    if (dtDatosEjercicioSemanaAntePasada.Rows.Count > 0)
                    {
                        dtDatosEjercicioSemanaAntePasada.DefaultView.RowFilter = "intPeso > 0";
                        if (dtDatosEjercicioSemanaAntePasada.DefaultView.Count > 0)
                        {
                            int idGM = 0;
                            int recorridoTotal = 0;
                            int cont = 0;
                            int contMax = dtDatosEjercicioSemanaAntePasada.DefaultView.Count;
                            foreach (DataRowView row in dtDatosEjercicioSemanaAntePasada.DefaultView)
                            {
                                if (idGM == 0)
                                {
                                    EstGrafica = new Grafica();
                                    EstGrafica.Ideal = 0;
                                    EstGrafica.idGrafica = int.Parse(dtGrafEmp.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    idGM = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    recorridoTotal = recorridoTotal + int.Parse(row["intPeso"].ToString());
                                    row["intPeso"] = 0;
                                    EstGrafica.Descripcion = "Peso Levantado - " + row["strDescripcion"].ToString();
                                    EstGrafica.ColorIdeal = dtGrafEmp.Rows[0]["strColorBarraIdeal"].ToString();
                                    EstGrafica.ColorActual = dtGrafEmp.Rows[0]["strColorBarraActual"].ToString();
                                    EstGrafica.ColorAnterior1 = dtGrafEmp.Rows[0]["strColorBarraAnterior1"].ToString();
                                    EstGrafica.ColorAnterior2 = dtGrafEmp.Rows[0]["strColorBarraAnterior2"].ToString();
                                    EstGrafica.Informacion = dtGrafEmp.Rows[0]["strInformacion"].ToString();

                                    if (cont == contMax - 1)
                                    {
                                        EstGrafica.Anterior2 = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                }
                                else if (idGM != int.Parse(row["intPkGrupoMuscular"].ToString()))
                                {
                                    EstGrafica.Anterior2 = recorridoTotal;
                                    lstGrafica.Add(EstGrafica);
                                    idGM = 0;
                                    recorridoTotal = 0;
                                    EstGrafica = new Grafica();
                                    EstGrafica.Ideal = 0;
                                    EstGrafica.idGrafica = int.Parse(dtGrafEmp.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    idGM = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    recorridoTotal = recorridoTotal + int.Parse(row["intPeso"].ToString());
                                    row["intPeso"] = 0;
                                    EstGrafica.Descripcion = "Peso Levantado - " + row["strDescripcion"].ToString();
                                    EstGrafica.ColorIdeal = dtGrafEmp.Rows[0]["strColorBarraIdeal"].ToString();
                                    EstGrafica.ColorActual = dtGrafEmp.Rows[0]["strColorBarraActual"].ToString();
                                    EstGrafica.ColorAnterior1 = dtGrafEmp.Rows[0]["strColorBarraAnterior1"].ToString();
                                    EstGrafica.ColorAnterior2 = dtGrafEmp.Rows[0]["strColorBarraAnterior2"].ToString();
                                    EstGrafica.Informacion = dtGrafEmp.Rows[0]["strInformacion"].ToString();

                                    if (cont == contMax - 1)
                                    {
                                        EstGrafica.Anterior2 = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                }
                                else
                                {
                                    if (cont == contMax - 1)
                                    {
                                        recorridoTotal = recorridoTotal + int.Parse(row["intPeso"].ToString());
                                        EstGrafica.Anterior2 = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                    else
                                    {
                                        recorridoTotal = recorridoTotal + int.Parse(row["intPeso"].ToString());
                                        row["intPeso"] = 0;
                                    }
                                }
                                cont++;
                            }
                        }
                    }
                    // Week-before leftover repetitions follow the same pattern, on
                    // intRepeticiones.
                    if (dtDatosEjercicioSemanaAntePasada.Rows.Count > 0)
                    {
                        dtDatosEjercicioSemanaAntePasada.DefaultView.RowFilter = "intRepeticiones > 0";
                        if (dtDatosEjercicioSemanaAntePasada.DefaultView.Count > 0)
                        {
                            int idGM = 0;
                            int recorridoTotal = 0;
                            int cont = 0;
                            int contMax = dtDatosEjercicioSemanaAntePasada.DefaultView.Count;
                            foreach (DataRowView row in dtDatosEjercicioSemanaAntePasada.DefaultView)
                            {
                                if (idGM == 0)
                                {
                                    EstGrafica = new Grafica();
                                    EstGrafica.Ideal = 0;
                                    EstGrafica.idGrafica = int.Parse(dtGrafEmp.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    idGM = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    recorridoTotal = recorridoTotal + int.Parse(row["intRepeticiones"].ToString());
                                    row["intRepeticiones"] = 0;
                                    EstGrafica.Descripcion = "Repeticiones - " + row["strDescripcion"].ToString();
                                    EstGrafica.ColorIdeal = dtGrafEmp.Rows[0]["strColorBarraIdeal"].ToString();
                                    EstGrafica.ColorActual = dtGrafEmp.Rows[0]["strColorBarraActual"].ToString();
                                    EstGrafica.ColorAnterior1 = dtGrafEmp.Rows[0]["strColorBarraAnterior1"].ToString();
                                    EstGrafica.ColorAnterior2 = dtGrafEmp.Rows[0]["strColorBarraAnterior2"].ToString();
                                    EstGrafica.Informacion = dtGrafEmp.Rows[0]["strInformacion"].ToString();

                                    if (cont == contMax - 1)
                                    {
                                        EstGrafica.Anterior2 = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                }
                                else if (idGM != int.Parse(row["intPkGrupoMuscular"].ToString()))
                                {
                                    EstGrafica.Anterior2 = recorridoTotal;
                                    lstGrafica.Add(EstGrafica);
                                    idGM = 0;
                                    recorridoTotal = 0;
                                    EstGrafica = new Grafica();
                                    EstGrafica.Ideal = 0;
                                    EstGrafica.idGrafica = int.Parse(dtGrafEmp.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    idGM = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    recorridoTotal = recorridoTotal + int.Parse(row["intRepeticiones"].ToString());
                                    row["intRepeticiones"] = 0;
                                    EstGrafica.Descripcion = "Repeticiones - " + row["strDescripcion"].ToString();
                                    EstGrafica.ColorIdeal = dtGrafEmp.Rows[0]["strColorBarraIdeal"].ToString();
                                    EstGrafica.ColorActual = dtGrafEmp.Rows[0]["strColorBarraActual"].ToString();
                                    EstGrafica.ColorAnterior1 = dtGrafEmp.Rows[0]["strColorBarraAnterior1"].ToString();
                                    EstGrafica.ColorAnterior2 = dtGrafEmp.Rows[0]["strColorBarraAnterior2"].ToString();
                                    EstGrafica.Informacion = dtGrafEmp.Rows[0]["strInformacion"].ToString();

                                    if (cont == contMax - 1)
                                    {
                                        EstGrafica.Anterior2 = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                }
                                else
                                {
                                    if (cont == contMax - 1)
                                    {
                                        recorridoTotal = recorridoTotal + int.Parse(row["intRepeticiones"].ToString());
                                        EstGrafica.Anterior2 = recorridoTotal;
                                        lstGrafica.Add(EstGrafica);
                                        idGM = 0;
                                        recorridoTotal = 0;
                                    }
                                    else
                                    {
                                        recorridoTotal = recorridoTotal + int.Parse(row["intRepeticiones"].ToString());
                                        row["intRepeticiones"] = 0;
                                    }
                                }
                                cont++;
                            }
                        }
                    }
                    #endregion
                }
            }
            // List order is this week's distance, weight and repetition charts, then
            // last-week-only charts, then week-before-only charts, each in view order of its
            // groups.
            return lstGrafica;
        }

        /// <summary>
        /// Page method for the body and attendance charts. It returns null rather than throwing
        /// when the session has expired, so the caller must check for null.
        /// </summary>
        [WebMethod]
        public static List<Grafica> cargarGraficas()
        {
            ObjSession Cliente = new ObjSession();
            Cliente = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (Cliente == null)
                return null;


            List<Grafica> lstGraficas = new List<Grafica>();
            lstGraficas = ListaGraficas(Cliente.cdgimnasio, Cliente.IdentificacionUsuario);
            return lstGraficas;
        }

        /// <summary>
        /// Page method for the per-muscle-group charts. Like cargarGraficas it returns null when
        /// there is no session.
        /// </summary>
        [WebMethod]
        public static List<Grafica> cargarGraficasRendimiento()
        {
            ObjSession Cliente = new ObjSession();
            Cliente = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (Cliente == null)
                return null;

            List<Grafica> lstGraficas = new List<Grafica>();
            lstGraficas = ListaGraficasRendimiento(Cliente.cdgimnasio, Cliente.IdentificacionUsuario);
            return lstGraficas;
        }

        /// <summary>
        /// Data returned to the browser for each chart. Actual, Anterior1 and Anterior2 are the
        /// current value and the two earlier ones, and Ideal is the target. There is one color per
        /// bar, labels for the current and ideal bars, Informacion text, and the unit in Prefijo.
        /// </summary>
        public class Grafica
        {
            public int idGrafica { get; set; }
            public string Descripcion { get; set; }
            public string Activo { get; set; }
            public double Actual { get; set; }
            public double Anterior1 { get; set; }
            public double Anterior2 { get; set; }
            public double Ideal { get; set; }
            public string ColorActual { get; set; }
            public string ColorAnterior1 { get; set; }
            public string ColorAnterior2 { get; set; }
            public string ColorIdeal { get; set; }
            public string txtIdeal { get; set; }
            public string txtActual { get; set; }
            public string Informacion { get; set; }
            public string Prefijo { get; set; }
        }

        /// <summary>
        /// Decides whether the member must answer the survey. It returns the gym, branch and
        /// identification when the gym configuration requires the survey and
        /// ConsultarSiRealizoUltimaEncuesta reports that the latest survey was not answered.
        /// Otherwise it returns null.
        /// </summary>
        [WebMethod]
        public static eInfoToSurvey GetData(int idGym)
        {
            var SessionClient = new ObjSession();
            eInfoToSurvey tmpSurvey = new eInfoToSurvey();
            EncuestaInicialBll busines = new EncuestaInicialBll(idGym);
            wsMelleTia.wsMelleTiaSoapClient soapClientMelleTia = new wsMelleTia.wsMelleTiaSoapClient();
            GimnasioBll gymBll = new GimnasioBll();
            gim_gimnasio tmpGym = new gim_gimnasio();
            bool hasData = false;
            bool tieneMenu = false;

            SessionClient = ((ObjSession)(HttpContext.Current.Session["Cliente"]));

            if (SessionClient == null)
            {
                // Throws DeadSession instead of returning null, so the caller must treat this
                // error as an expired session.
                throw new Exception("DeadSession");
            }

            // The gym record comes from the idGym argument, while the survey setting and the
            // survey check below use the session's gym and branch.
            tmpGym = gymBll.GetGymById(idGym);

            // A missing gym or one with no IdMelleTia value returns null before any call to the
            // remote service.
            if (tmpGym == null || tmpGym.IdMelleTia == 0 || tmpGym.IdMelleTia.ToString() == string.Empty)
                return null;

            string MenuProceso = "Salud";

            tieneMenu = soapClientMelleTia.ConsultExistingMenu(Convert.ToInt32(tmpGym.IdMelleTia), MenuProceso);

            GimnasiosBll gymbll = new GimnasiosBll(SessionClient.cdgimnasio);
            // Reads whether this gym requires the survey. When it is false the method returns null
            // whatever the member has answered.
            bool seSolicitaEncuesta = gymbll.GetConfigurationRequiredSurvey(SessionClient.cdgimnasio);

            tieneMenu = true;
            hasData = busines.ConsultarSiRealizoUltimaEncuesta(SessionClient.cdgimnasio,SessionClient.IdSucursal, SessionClient.IdentificacionUsuario);
            // All conditions must hold. For example, a member who has already answered gets null
            // even when the gym requires the survey.
            if (!hasData && tieneMenu && seSolicitaEncuesta)
            {
                tmpSurvey.idGym = idGym;
                tmpSurvey.idBranch = SessionClient.IdSucursal;
                tmpSurvey.idClient = SessionClient.IdentificacionUsuario;
                return tmpSurvey;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Renders the top-level menu as HTML list items from the rows ConsultarMenusClientes
        /// returns for the session's cdgimnasio_MSW. Rows whose parent is not 0 produce nothing
        /// here and are rendered only through llenarMenusAdicionales1.
        /// </summary>
        static string generarMenus1(ObjSession session_Cli)
        {
            string urlImagenes = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
            string resmen = "";
            Solnotra.NorriVo.wsMelleTia.wsMelleTiaSoapClient SC = new Solnotra.NorriVo.wsMelleTia.wsMelleTiaSoapClient();
            DataTable dtMenus = SC.ConsultarMenusClientes(session_Cli.cdgimnasio_MSW);

            // Sorting the view by intfkIdPadre is what lets Find look up parent ids.
            // llenarMenusAdicionales1 uses this same sorted view, so the sort must be set before
            // any call to it.
            dtMenus.DefaultView.Sort = "intfkIdPadre";
            foreach (DataRowView r in dtMenus.DefaultView)
            {
                string NombreMenu1 = "";
                string NombreMenu2 = "";
                string NombreMenu_Title = r["ClaseCss"].ToString();

                // Each top-level entry shows an icon span whose CSS class comes from ClaseCss,
                // followed by the menu name in a label. NombreMenu1 and NombreMenu2 wrap that
                // name.
                NombreMenu1 = "<div style=\'display:inline;height:40px;vertical-align:middle;font-size:24px\'><span class=\'" + NombreMenu_Title + " colorIconosMenu\'></span>    </div>" + "<div style=\'display:inline;height:40px\'><label style='font-size:16px' class=\'colorTextoMenu chkCursor\'> &nbsp ";
                NombreMenu2 = "</label></div>";

                string menuItem = "";

                // Find searches the sort column, the parent id, for this row's module id. A result
                // ≥ 0 means some row lists this module as its parent, so the module has children.
                int ultMenu = dtMenus.DefaultView.Find(r["intpkIdModulo"]);
                if (ultMenu >= 0)
                {
                    // A top-level module with children becomes a collapsible header, and its body
                    // holds the children rendered recursively.
                    if (int.Parse(r["intfkIdPadre"].ToString()) == 0)
                        menuItem = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange colorTextoMenu'>" + NombreMenu1 + r["NombreMenu"].ToString() + NombreMenu2 + "</a><div class='collapsible-body backgroundColorMenu'><ul>" + llenarMenusAdicionales1(int.Parse(r["intpkIdModulo"].ToString()), dtMenus, session_Cli) + "</ul></div></li></ul></li>";
                }
                else
                {
                    // A top-level module without children is a direct link when it has a form, or
                    // an empty collapsible when it has none.
                    if (int.Parse(r["intfkIdPadre"].ToString()) == 0)
                    {
                        if (r["NombreFormulario"].ToString() != "")
                        {
                            // The link is the authority plus the application path plus
                            // NombreFormulario, with the session gym as ?id=, so NombreFormulario
                            // is joined directly after the application path.
                            menuItem = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible.header waves-effect waves-orange colorTextoMenu' href='" + System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + System.Web.HttpContext.Current.Request.ApplicationPath + r["NombreFormulario"].ToString() + "?id=" + session_Cli.cdgimnasio + "'>" + NombreMenu1 + r["NombreMenu"].ToString() + NombreMenu2 + "</a></li></ul></li>";
                        }
                        else
                        {
                            menuItem = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange colorTextoMenu'>" + NombreMenu1 + r["NombreMenu"].ToString() + NombreMenu2 + "</a><div class='collapsible-body backgroundColorMenu'><ul></ul></div></li></ul></li>";
                        }

                    }
                }
                // For example, rows A (id 1, parent 0), B (id 2, parent 1, form X.aspx) and C (id
                // 3, parent 0, form Y.aspx) sort as A, C, B. They give A as a collapsible holding
                // a link to B, then a link to C, and B adds nothing at top level.
                resmen += menuItem;
            }
            return resmen;
        }
        /// <summary>
        /// Renders the children of idPadre and recurses into any child that has children of its
        /// own. The parent ids must form a tree, since a cycle would make the recursion never end.
        /// </summary>
        static string llenarMenusAdicionales1(int idPadre, DataTable dtMenus, ObjSession session_Cli)
        {
            string menuItem = "";
            // Filtering a copy leaves dtMenus.DefaultView unfiltered. A filtered view would hide
            // the other modules from the Find calls that use it.
            DataTable dtTemp = dtMenus.Copy();
            dtTemp.DefaultView.RowFilter = "intfkIdPadre = " + idPadre;
            string urlImagenes = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
            foreach (DataRowView r in dtTemp.DefaultView)
            {
                string imagen = "";

                urlImagenes = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
                string pathLocalImagenes = ConfigurationManager.AppSettings["pathLocalImagenes"].ToString();

                // Looks for a local image named after the menu, trying .jpg, .png, .jpeg and .gif
                // in that order. The first file that exists is used, and with none the entry has
                // no image.
                if (System.IO.File.Exists(pathLocalImagenes + r["NombreMenu"].ToString() + ".jpg"))
                {
                    // The file is checked on the local path, but the img points at the same name
                    // under urlImagenes, so both places must hold the same files.
                    imagen = "<img src=\'" + urlImagenes + r["NombreMenu"].ToString() + ".jpg' width='30px' style='vertical-align:middle' />&nbsp ";
                }
                else
                {
                    if (System.IO.File.Exists(pathLocalImagenes + r["NombreMenu"].ToString() + ".png"))
                    {
                        imagen = "<img src=\'" + urlImagenes + r["NombreMenu"].ToString() + ".png' width='30px' style='vertical-align:middle' />&nbsp ";
                    }
                    else
                    {
                        if (System.IO.File.Exists(pathLocalImagenes + r["NombreMenu"].ToString() + ".jpeg"))
                        {
                            imagen = "<img src=\'" + urlImagenes + r["NombreMenu"].ToString() + ".jpeg' width='30px' style='vertical-align:middle' />&nbsp ";
                        }
                        else
                        {
                            if (System.IO.File.Exists(pathLocalImagenes + r["NombreMenu"].ToString() + ".gif"))
                            {
                                imagen = "<img src=\'" + urlImagenes + r["NombreMenu"].ToString() + ".gif' width='30px' style='vertical-align:middle' />&nbsp ";
                            }
                        }
                    }
                }

                string menuItem2 = "";
                // Uses dtMenus' view because it carries the parent-id sort. The copy's view has no
                // sort to search.
                int ultMenu = dtMenus.DefaultView.Find(r["intpkIdModulo"]);
                if (ultMenu >= 0)
                {
                    // A child with children of its own becomes a nested collapsible that contains
                    // the result of recursing on its module id.
                    menuItem2 = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange colorTextoMenu notranslate menu-translatable'>" + imagen + r["NombreMenu"].ToString() + "</a><div class='collapsible-body backgroundColorMenu'><ul>" + llenarMenusAdicionales1(int.Parse(r["intpkIdModulo"].ToString()), dtMenus, session_Cli) + "</ul></div></li></ul></li>";
                }
                else
                {
                    if (r["NombreFormulario"].ToString() != "")
                    {
                        // A leaf with a form becomes a plain link built like the top-level links,
                        // with the session gym as ?id=.
                        menuItem2 = "<li><a class='colorTextoMenu notranslate menu-translatable' href='" + System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + System.Web.HttpContext.Current.Request.ApplicationPath + r["NombreFormulario"].ToString() + "?id=" + session_Cli.cdgimnasio + "'>" + imagen + r["NombreMenu"].ToString() + "</a></li>";
                    }
                    else
                    {
                        // A leaf without a form is rendered only when its parent is 0, which after
                        // the filter can only happen when this method is called with 0. Otherwise
                        // it adds nothing.
                        if (int.Parse(r["intfkIdPadre"].ToString()) == 0)
                        {
                            menuItem2 = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange colorTextoMenu  notranslate menu-translatable'>" + imagen + r["NombreMenu"].ToString() + "</a><div class='collapsible-body backgroundColorMenu'><ul></ul></div></li></ul></li>";
                        }
                    }
                }
                menuItem += menuItem2;
            }
            return menuItem;
        }

        /// <summary>
        /// Page method for the menu. It throws SessionFailed when the session has expired, a
        /// different message from the DeadSession used by the other methods.
        /// </summary>
        [WebMethod]
        public static string GetMenu()
        {
            ObjSession sessionCliente = ((ObjSession)(System.Web.HttpContext.Current.Session["Cliente"]));

            if (sessionCliente == null)
            {
                throw new Exception("SessionFailed");
            }

            return generarMenus1(sessionCliente);
        }

        /// <summary>
        /// Row sent to the browser for plans, invoices and courtesies. Debito depends on the
        /// method: "SI", "Si" or "No" in ConsultaPlanActual, the member's identification in
        /// ConsultaFacturasCliente, and the invoice id in ConsultaCortesiasCliente.
        /// </summary>
        public class PlanActual
        {
            public string factura { get; set; }
            public string producto { get; set; }
            public DateTime fecha_inicio { get; set; }
            public DateTime fecha_venc { get; set; }
            public DateTime fecha_compra { get; set; }
            public double valor { get; set; }
            public int idsucursal { get; set; }
            public int iddian { get; set; }
            public string Debito { get; set; }
            public int cdgimnasio { get; set; }
            public string tipo { get; set; }
        }

        /// <summary>
        /// Returns a list holding at most one plan: the first active paid plan, or else the first
        /// active courtesy. When the member has neither, it returns null.
        /// </summary>
        [WebMethod]
        public static List<PlanActual> ConsultaPlanActual()
        {
            string cdgCliente = string.Empty;
            ObjSession usu = new ObjSession();

            usu = (ObjSession)(HttpContext.Current.Session["Cliente"]);
            if (usu == null)
                throw new Exception("DeadSession");

            cdgCliente = usu.IdentificacionUsuario;

            List<PlanActual> lst = new List<PlanActual>();
            PlanesUsuarioBll planBLL = new PlanesUsuarioBll();

            DataTable dt = new DataTable();
            DataTable dt2 = new DataTable();
            dt = planBLL.dtPlanActivoActual(cdgCliente, usu.cdgimnasio);

            CobroRecuDebitoBll cdebito = new CobroRecuDebitoBll();
            // The debit record is looked up before knowing which plan applies, and it is used for
            // both the paid plan and the courtesy.
            PEL_CobroRecuDebito debi = cdebito.GetCobroRecuDebitoActivo(cdgCliente, usu.cdgimnasio);

            if (dt.Rows.Count > 0)
            {
                PlanActual est = new PlanActual();
                est.factura = dt.Rows[0]["factura"].ToString();
                est.fecha_compra = Convert.ToDateTime(dt.Rows[0]["fecha_compra"].ToString());
                est.fecha_inicio = Convert.ToDateTime(dt.Rows[0]["fecha_ini"].ToString());
                est.fecha_venc = Convert.ToDateTime(dt.Rows[0]["fecha_venc"].ToString());
                est.producto = dt.Rows[0]["plan"].ToString();
                est.tipo = "Plan";
                // "No" when there is no debit record or its crd_strIdentificacion is null,
                // otherwise "SI". valor, idsucursal and iddian are left at their defaults here.
                est.Debito = debi == null ? "No" : debi.crd_strIdentificacion == null ? "No" : "SI";
                lst.Add(est);
            }
            else
            {

                // The courtesy table is only consulted when there is no active paid plan.
                dt2 = planBLL.dtPlanActivoActualCortesia(cdgCliente, usu.cdgimnasio);
                if (dt2.Rows.Count > 0)
                {
                    PlanActual est = new PlanActual();
                    est.factura = dt2.Rows[0]["factura"].ToString();
                    est.fecha_compra = Convert.ToDateTime(dt2.Rows[0]["fecha_compra"].ToString());
                    est.fecha_inicio = Convert.ToDateTime(dt2.Rows[0]["fecha_ini"].ToString());
                    est.fecha_venc = Convert.ToDateTime(dt2.Rows[0]["fecha_venc"].ToString());
                    est.producto = dt2.Rows[0]["plan"].ToString();
                    est.tipo = "Cortesia";
                    // Same rule as for the paid plan, but the positive value is written "Si".
                    est.Debito = debi == null ? "No" : debi.crd_strIdentificacion == null ? "No" : "Si";
                    lst.Add(est);
                }
                else
                {
                    return null;
                }

            }

            return lst;
        }

        /// <summary>
        /// Returns the member's invoices between the two dates, newest purchase first. It returns
        /// null when the query gives null or no rows.
        /// </summary>
        [WebMethod]
        public static List<PlanActual> ConsultaFacturasCliente(string fechadesde, string fechahasta)
        {
            string cdgCliente = string.Empty;
            ObjSession usu = new ObjSession();

            usu = (ObjSession)(HttpContext.Current.Session["Cliente"]);
            if (usu == null)
                throw new Exception("DeadSession");

            cdgCliente = usu.IdentificacionUsuario;
            DateTime FechaDesde = DateTime.Now;
            DateTime FechaHasta = DateTime.Now;
            // A blank date is replaced by the current time. Non-blank text is parsed with
            // Convert.ToDateTime in the current culture and throws if it is not a date.
            if (fechadesde.Trim() != string.Empty)
            {
                FechaDesde = Convert.ToDateTime(fechadesde);
            }

            if (fechahasta.Trim() != string.Empty)
            {
                FechaHasta = Convert.ToDateTime(fechahasta);
            }

            List<PlanActual> lst = new List<PlanActual>();
            PlanesUsuarioBll planBLL = new PlanesUsuarioBll();


            DataTable dt = new DataTable();
            dt = planBLL.dtPlanCliente(cdgCliente, usu.cdgimnasio, FechaDesde, FechaHasta);
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        PlanActual est = new PlanActual();
                        est.factura = dt.Rows[i]["factura"].ToString();
                        est.fecha_compra = Convert.ToDateTime(dt.Rows[i]["fecha_compra"].ToString());
                        est.fecha_inicio = Convert.ToDateTime(dt.Rows[i]["fecha_ini"].ToString());
                        est.fecha_venc = Convert.ToDateTime(dt.Rows[i]["fecha_venc"].ToString());
                        est.producto = dt.Rows[i]["plan"].ToString();
                        // valor, idsucursal and iddian must parse as a number and as integers, or
                        // the whole call throws.
                        est.valor = Convert.ToDouble(dt.Rows[i]["valor"].ToString());
                        est.idsucursal = Convert.ToInt32(dt.Rows[i]["idsucursal"].ToString());
                        est.iddian = Convert.ToInt32(dt.Rows[i]["iddian"].ToString());
                        // Debito carries the member's identification here, not a debit flag.
                        est.Debito = usu.IdentificacionUsuario;
                        est.cdgimnasio = usu.cdgimnasio;
                        lst.Add(est);
                    }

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

            // The invoices are sorted by fecha_compra, newest first. OrderByDescending keeps the
            // query's order among equal dates.
            List<Cliente_Principal_Principalp.PlanActual> minsemana = lst.OrderByDescending(o => o.fecha_compra).ToList();    //primero ordenamos por la fecha 

            return minsemana;
        }

        /// <summary>
        /// Same flow as ConsultaFacturasCliente, over dtCortesiasCliente.
        /// </summary>
        [WebMethod]
        public static List<PlanActual> ConsultaCortesiasCliente(string fechadesde, string fechahasta)
        {
            string cdgCliente = string.Empty;
            ObjSession usu = new ObjSession();

            usu = (ObjSession)(HttpContext.Current.Session["Cliente"]);
            if (usu == null)
                throw new Exception("DeadSession");

            cdgCliente = usu.IdentificacionUsuario;
            DateTime FechaDesde = DateTime.Now;
            DateTime FechaHasta = DateTime.Now;
            if (fechadesde.Trim() != string.Empty)
            {
                // Blank dates default to the current time, and other text is parsed in the current
                // culture.
                FechaDesde = Convert.ToDateTime(fechadesde);
            }

            if (fechahasta.Trim() != string.Empty)
            {
                FechaHasta = Convert.ToDateTime(fechahasta);
            }

            List<PlanActual> lst = new List<PlanActual>();
            PlanesUsuarioBll planBLL = new PlanesUsuarioBll();


            DataTable dt = new DataTable();
            dt = planBLL.dtCortesiasCliente(cdgCliente, usu.cdgimnasio, FechaDesde, FechaHasta);
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        PlanActual est = new PlanActual();
                        est.factura = dt.Rows[i]["factura"].ToString();
                        est.fecha_compra = Convert.ToDateTime(dt.Rows[i]["fecha_compra"].ToString());
                        est.fecha_inicio = Convert.ToDateTime(dt.Rows[i]["fecha_ini"].ToString());
                        est.fecha_venc = Convert.ToDateTime(dt.Rows[i]["fecha_venc"].ToString());
                        est.producto = dt.Rows[i]["plan"].ToString();
                        est.valor = Convert.ToDouble(dt.Rows[i]["valor"].ToString());
                        est.idsucursal = Convert.ToInt32(dt.Rows[i]["idsucursal"].ToString());
                        est.iddian = Convert.ToInt32(dt.Rows[i]["iddian"].ToString());
                        // Debito carries facturaid, parsed as an int and written back, so "007"
                        // becomes "7". A non-integer value throws.
                        est.Debito = Convert.ToInt32(dt.Rows[i]["facturaid"].ToString()).ToString();
                        est.cdgimnasio = usu.cdgimnasio;
                        lst.Add(est);
                    }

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

            List<Cliente_Principal_Principalp.PlanActual> minsemana = lst.OrderByDescending(o => o.fecha_compra).ToList();    //primero ordenamos por la fecha 

            return minsemana;
        }

        /// <summary>
        /// Returns the member's class reservations, latest class first, or null when GetMisReservas
        /// returns null.
        /// </summary>
        [WebMethod]
        public static List<vw_ListaMisReservas> ConsultaReservaClases()
        {
            string cdgCliente = string.Empty;
            ObjSession usu = new ObjSession();

            usu = (ObjSession)(HttpContext.Current.Session["Cliente"]);
            if (usu == null)
                throw new Exception("DeadSession");

            cdgCliente = usu.IdentificacionUsuario;

            ReservasBll reservasbll = new ReservasBll();
            List<vw_ListaMisReservas> lst = new List<vw_ListaMisReservas>();

            lst = reservasbll.GetMisReservas(cdgCliente, usu.cdgimnasio);

            if (lst == null)
            {
                return null;
            }

            List<vw_ListaMisReservas> minsemana = lst.OrderByDescending(o => o.fecha_clase).ToList();    //primero ordenamos por la fecha 

            return minsemana;
        }

        /// <summary>
        /// Returns the member's entries between the two dates, newest first, with the same
        /// blank-date default and parsing as the invoice query.
        /// </summary>
        [WebMethod]
        public static List<gim_entradas_usuarios> ConsultaEntradas(string fechadesde, string fechahasta)
        {
            string cdgCliente = string.Empty;
            ObjSession usu = new ObjSession();

            usu = (ObjSession)(HttpContext.Current.Session["Cliente"]);
            if (usu == null)
                throw new Exception("DeadSession");

            cdgCliente = usu.IdentificacionUsuario;
            DateTime desde = DateTime.Now;
            DateTime hasta = DateTime.Now;
            if (fechadesde.Trim() != string.Empty)
            {
                desde = Convert.ToDateTime(fechadesde);
            }

            if (fechahasta.Trim() != string.Empty)
            {
                hasta = Convert.ToDateTime(fechahasta);
            }

            EntradasUsuarioBll ent = new EntradasUsuarioBll();

            List<gim_entradas_usuarios> entradas = new List<gim_entradas_usuarios>();
            // The fifth argument, 20, is passed through unchanged to EntradasUsuarioFecha.
            entradas = ent.EntradasUsuarioFecha(usu.cdgimnasio, cdgCliente, desde, hasta, 20);

            if (entradas == null)
            {
                return null;
            }

            List<gim_entradas_usuarios> mesemana = entradas.OrderByDescending(o => o.enusu_fecha_entrada).ToList();    //primero ordenamos por la fecha 

            return mesemana;
        }

        /// <summary>
        /// Returns the member's appointments with a computed status, sorted by date with the latest
        /// first, or null when there are none.
        /// </summary>
        [WebMethod]
        public static List<historialCitas> ConsultaCitasreservas()
        {
            string cdgCliente = string.Empty;
            ObjSession usu = new ObjSession();

            usu = (ObjSession)(HttpContext.Current.Session["Cliente"]);
            if (usu == null)
                throw new Exception("DeadSession");

            cdgCliente = usu.IdentificacionUsuario;

            CitasBll cb = new CitasBll();
            DataTable dtCitasReservadas = new DataTable();
            List<historialCitas> lstHistorioCitas = new List<historialCitas>();


            dtCitasReservadas = cb.ConsultarCitasCliente(usu.cdgimnasio, cdgCliente);

            if (dtCitasReservadas.Rows.Count == 0)
                return null;
            else
            {
                bool cancelada = false;
                bool atendida = false;
                foreach (DataRow dr in dtCitasReservadas.Rows)
                {

                    historialCitas cita = new historialCitas();

                    // Stored times are parsed as TimeSpan and formatted as a 12-hour clock with
                    // the culture's AM/PM designator. For example, 14:30:00 gives "02:30 PM" in an
                    // English culture.
                    TimeSpan horaInicialCita = TimeSpan.Parse(dr["timHoraInicialCita"].ToString());
                    DateTime date1 = DateTime.Today.Add(horaInicialCita);
                    string HoraInicioCita = date1.ToString("hh:mm tt");

                    TimeSpan horaFinalCita = TimeSpan.Parse(dr["timHoraFinalCita"].ToString());
                    DateTime date2 = DateTime.Today.Add(horaFinalCita);
                    string HoraFinalCita = date2.ToString("hh:mm tt");


                    cita.idCita = System.Convert.ToInt32(dr["intPkCita"]);
                    cita.idPaciente = dr["strIdentificacionPaciente"].ToString();
                    cita.nombrePaciente = dr["cli_nombres"].ToString() + " " + dr["cli_primer_apellido"].ToString() + " " + dr["cli_segundo_apellido"].ToString();
                    cita.nombreProfesional = dr["PROFESIONAL"].ToString();
                    cita.especialidad = dr["ESPECIALIDAD"].ToString();
                    // In the custom format / is the culture's date separator. The sort below
                    // parses with the same current culture, so both sides agree.
                    cita.fechaCita = Convert.ToDateTime(dr["datFechaCita"].ToString()).ToString("dd/MM/yyyy");
                    DateTime auxFecha = Convert.ToDateTime(dr["datFechaCita"].ToString());
                    // The two formatted times are joined with " - ", for example "09:00 AM - 09:45
                    // AM".
                    cita.horaCita = HoraInicioCita + " - " + HoraFinalCita;
                    cancelada = Convert.ToBoolean(dr["bitCancelada"]);
                    atendida = Convert.ToBoolean(dr["bitAtendida"]);

                    DateTime fechaAux = Convert.ToDateTime(dr["datFechaCita"].ToString()).AddHours(23);

                    string aux = cita.estado;
                    DateTime a = DateTime.Now;
                    // Attended and not cancelled gives Atendida, and cancelled and not attended
                    // gives Cancelada. Neither flag or both flags fall through to the time rule
                    // below.
                    if (atendida == true && cancelada == false)
                    {
                        cita.estado = "Atendida";
                    }
                    else if (cancelada == true && atendida == false)
                    {

                        cita.estado = "Cancelada";
                    }
                    else if (auxFecha.AddHours(20) >= DateTime.Now)
                    {
                        // The appointment stays pending until 20:00 on its date, which is the date
                        // at midnight plus 20 hours. Checked at 19:59 that day it is pending, and
                        // at 20:01 it becomes a no-show.
                        cita.estado = "Pendiente por atención";
                    }
                    else
                    {
                        cita.estado = "No Asisitio";
                    }
                    // Sucursal is copied as text into each appointment.
                    cita.sucursal = dr["Sucursal"].ToString();
                    lstHistorioCitas.Add(cita);
                }
                if (lstHistorioCitas == null)
                {
                    return null;
                }
                else
                {
                    // Sorts on the parsed fechaCita, latest first. Appointments on the same day
                    // keep the query's order, since OrderByDescending is stable.
                    List<Cliente_Principal_Principalp.historialCitas> minsemana = lstHistorioCitas.OrderByDescending(o => DateTime.ParseExact(o.fechaCita, "dd/MM/yyyy", null)).ToList();    //primero ordenamos por la fecha 
                    return minsemana;
                }

            }

        }

        /// <summary>
        /// Returns query-string text for the training plan: the gym code, then "&amp;cedula=" and
        /// the member's identification.
        /// </summary>
        [WebMethod]
        public static string ConsultadePlanEntrenamiento()
        {
            string cdgCliente = string.Empty;
            ObjSession usu = new ObjSession();

            usu = (ObjSession)(HttpContext.Current.Session["Cliente"]);
            if (usu == null)
                throw new Exception("DeadSession");

            cdgCliente = usu.IdentificacionUsuario;

            // For gym 12 and identification "900" this gives "12&cedula=900". The gym code has no
            // key of its own, so the caller supplies the text before it.
            return usu.cdgimnasio.ToString() + "&cedula=" + cdgCliente;
        }

        /// <summary>
        /// Row sent to the browser for each appointment. fechaCita is text in dd/MM/yyyy, horaCita
        /// is the start and end time range, and estado is the status computed in
        /// ConsultaCitasreservas.
        /// </summary>
        public class historialCitas
        {
            public int idCita { get; set; }
            public string idPaciente { get; set; }
            public string nombrePaciente { get; set; }
            public string idProfesional { get; set; }
            public string nombreProfesional { get; set; }
            public string especialidad { get; set; }
            public string fechaCita { get; set; }
            public string horaCita { get; set; }
            public string estado { get; set; }
            public string sucursal { get; set; }
        }

        /// <summary>
        /// Page method that returns the currency symbol stored in the member's session, or throws
        /// DeadSession without a session.
        /// </summary>
        [WebMethod]
        public static string SimboloMoneda()
        {
            ObjSession usu = new ObjSession();

            usu = (ObjSession)(HttpContext.Current.Session["Cliente"]);
            if (usu == null)
                throw new Exception("DeadSession");

            return usu.strSimboloMoneda;
        }
    }
}
