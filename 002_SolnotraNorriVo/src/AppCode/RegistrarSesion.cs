/*
 * Builds the per-login session object (administrator, client, corporate client, employee or
 * company) and stores it in ASP.NET session state under the keys Admin, Cliente, Empresa or
 * Empleado. Each registrar loads its records through the private consultarDatos helpers. Those
 * helpers throw an Exception with a Spanish, user-facing message when a record is missing or the
 * user is inactive, and the exception reaches the caller unchanged. The employee path also checks
 * licensing through the wsMelleTiaSoapClient SOAP service and two stored procedures before it
 * writes its session entry. The two static members check for an Empleado session and redirect to
 * the employee login when there is none.
 */
using System;
using System.Web;
using System.Data;
using System.Web.UI;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.MelleTiaControler;
using Solnotra.NorriVo.wsMelleTia;
using System.Configuration;
using System.Data.SqlClient;


namespace Solnotra.NorriVo.AppCode
{
    /// <summary>
    /// Instance methods build and write session entries. The static members only read session and
    /// redirect, so they need no instance.
    /// </summary>
    public class RegistrarSesion
    {
        /// <summary>
        /// Shared helper used for the IsNull defaults and for the beneficiary lookup in the client
        /// registrars.
        /// </summary>
        Funciones fun = new Funciones();
        /// <summary>
        /// App-relative path: ResolveUrl in RedirigirALoginEmpleados expands the leading ~ against
        /// the application root.
        /// </summary>
        public const string LOGIN_EMPLEADOS ="~/Empleado/Principal/Default.aspx";
        /// <summary>
        /// Resolves the user by login, identification or email (see consultarDatosUsuario) and
        /// rejects any usu_perfil other than 1 before anything is written, so a non-admin never
        /// gets an Admin entry.
        /// </summary>
        public bool registraInicioSesion_Admin(string Usuario, int cdgimnasio)
        {
            UsuariosBll gimUsuarioBll = new UsuariosBll(cdgimnasio);
            gim_usuarios gimUsuario = new gim_usuarios();
            gimUsuario = consultarDatosUsuario(Usuario, cdgimnasio);
            if (gimUsuario.usu_perfil != 1)
            {
                throw new Exception("El usuario no tiene perfil de administrador.");
            }

            // Administrators get only login, document and name; gym and branch fields keep their
            // ObjSession defaults.
            ObjSession SessionUAdmin = new ObjSession();
            SessionUAdmin.Usuario = gimUsuario.usu_usuario.Trim();
            SessionUAdmin.IdentificacionUsuario = gimUsuario.usu_documento.Trim();
            SessionUAdmin.NombreUsuario = gimUsuario.nombre.Trim();
            Page Pagina = new Page();
            Pagina.Session["Admin"] = SessionUAdmin;
            return true;
        }

        /// <summary>
        /// Same session shape as registraInicioSesion_Admin, but it takes an already loaded record
        /// and runs no lookup, activity check or profile check. The caller must supply a valid
        /// user. A null usu_usuario, usu_documento or nombre makes Trim throw a
        /// NullReferenceException.
        /// </summary>
        public bool registraInicioSesion_Admin1(gim_usuarios usuario)
        {
            ObjSession SessionUAdmin = new ObjSession();
            SessionUAdmin.Usuario = usuario.usu_usuario.Trim();
            SessionUAdmin.IdentificacionUsuario = usuario.usu_documento.Trim();
            SessionUAdmin.NombreUsuario = usuario.nombre.Trim();
            Page Pagina = new Page();
            Pagina.Session["Admin"] = SessionUAdmin;
            return true;
        }

        /// <summary>
        /// Order matters here: the user is resolved first because its usu_documento is the key for
        /// the client record. The gym and branch lookups then throw if either id is unknown.
        /// </summary>
        public bool registrarInicioSesion_Cliente(int cdgimnasio, int IdSucursal, string Usuario)
        {
            ObjSession SessionUser = new ObjSession();

            Page Pagina = new Page();
            // Both keys are cleared before any lookup, so a failure below leaves neither a client
            // nor a company entry from an earlier login in this session.
            Pagina.Session["Cliente"] = null;
            Pagina.Session["Empresa"] = null;

            gim_usuarios gimUsuario = new gim_usuarios();
            gimUsuario = consultarDatosUsuario(Usuario, cdgimnasio);

            gim_clientes Cliente = new gim_clientes();
            Cliente = consultarDatosCliente(gimUsuario.usu_documento, cdgimnasio);

            gim_gimnasio Gimnasio = new gim_gimnasio();
            Gimnasio = consultarDatosGimnasio(cdgimnasio);

            gim_sucursales Sucursal = new gim_sucursales();
            Sucursal = consultarDatosSucursal(IdSucursal, cdgimnasio);
            SucursalesBll sucursal4200 = new SucursalesBll(cdgimnasio);
            // The currency symbol comes from the branch's currency row. A null table, an empty
            // table or a blank div_strSimbolo falls back to "$".
            DataTable dtSucursal4200 = sucursal4200.ConsultaDivisaSucursal(cdgimnasio, IdSucursal);

            if (dtSucursal4200 != null && dtSucursal4200.Rows.Count > 0 && dtSucursal4200.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                SessionUser.strSimboloMoneda = dtSucursal4200.Rows[0]["div_strSimbolo"].ToString();
            }
            else
            {
                SessionUser.strSimboloMoneda = "$";
            }

            SessionUser.NitGimnasio = Gimnasio.gim_nit.Trim();
            SessionUser.cdgimnasio = cdgimnasio;
            // Convert.ToInt32 turns a null IdMelleTia into 0 instead of throwing.
            SessionUser.cdgimnasio_MSW = Convert.ToInt32(Gimnasio.IdMelleTia);
            SessionUser.NombreGimnasio = Gimnasio.gim_nombre_gimnasio.Trim();
            SessionUser.EmailGimnasio = fun.IsNull(Gimnasio.gim_mail, "").Trim();
            // Stores the result of fun.esRegistroBeneficiario for this client's identification and
            // gym.
            SessionUser.EsBeneficiarioEmpresa = fun.esRegistroBeneficiario(Cliente.cli_identifi.ToString(), cdgimnasio);

            SessionUser.IdSucursal = IdSucursal;
            SessionUser.IdSucursal_MSW = Convert.ToInt32(Sucursal.suc_Codigo_MSW);
            SessionUser.NombreSucursal = Sucursal.suc_strNombre.Trim();


            SessionUser.Usuario = gimUsuario.usu_usuario.Trim();
            SessionUser.NombreUsuario = Cliente.cli_nombres.Trim();
            // Both surnames are joined with a single space. Only the second one passes through
            // fun.IsNull before Trim.
            SessionUser.ApellidoUsuario = Cliente.cli_primer_apellido.Trim() + " " + fun.IsNull(Cliente.cli_segundo_apellido).Trim();
            SessionUser.IdentificacionUsuario = Cliente.cli_identifi.ToString().Trim();
            SessionUser.CorreoUsuario = Cliente.cli_mail.Trim();
            // Convert.ToInt32 turns a null cli_dias_gracia into 0 grace days.
            SessionUser.DiasDeGracia = Convert.ToInt32(Cliente.cli_dias_gracia);            
            SessionUser.URLImagen = Gimnasio.url_imagen.Trim();
            SessionUser.URLGimnasio = fun.IsNull(Gimnasio.gim_web, "").Trim();
            SessionUser.GimMegas = Gimnasio.megas;

            

            // Every registrar except the two admin ones sets both flags to false.
            SessionUser.ModuloComercial = false;
            SessionUser.ReservaSinTiquete = false;

            // A null photo is stored as an empty string; otherwise the value's ToString result is
            // kept.
            SessionUser.FotoUsuario = Cliente.cli_foto == null ? "" : Cliente.cli_foto.ToString();

            // The session entry is written last, so an exception in any step above leaves Cliente
            // at the null assigned at the start.
            Pagina.Session["Cliente"] = SessionUser;

            return true;
        }

        /// <summary>
        /// Client login without a branch argument. The branch id comes from the client's own
        /// cli_sucursal, and no branch record or currency row is loaded, so IdSucursal_MSW,
        /// NombreSucursal and strSimboloMoneda keep their ObjSession defaults.
        /// </summary>
        public bool registrarInicioSesion_ClienteGimsoft(int cdgimnasio
            , string Usuario)
        {
            ObjSession SessionUser = new ObjSession();

            Page Pagina = new Page();
            Pagina.Session["Cliente"] = null;
            Pagina.Session["Empresa"] = null;

            gim_usuarios gimUsuario = new gim_usuarios();
            gimUsuario = consultarDatosUsuario(Usuario, cdgimnasio);

            gim_clientes Cliente = new gim_clientes();
            Cliente = consultarDatosCliente(gimUsuario.usu_documento, cdgimnasio);

            gim_gimnasio Gimnasio = new gim_gimnasio();
            Gimnasio = consultarDatosGimnasio(cdgimnasio);

            SessionUser.NitGimnasio = Gimnasio.gim_nit.Trim();
            SessionUser.cdgimnasio = cdgimnasio;
            SessionUser.cdgimnasio_MSW = Convert.ToInt32(Gimnasio.IdMelleTia);
            SessionUser.NombreGimnasio = Gimnasio.gim_nombre_gimnasio.Trim();
            SessionUser.EmailGimnasio = fun.IsNull(Gimnasio.gim_mail, "").Trim();
            SessionUser.EsBeneficiarioEmpresa = fun.esRegistroBeneficiario(Cliente.cli_identifi.ToString(), cdgimnasio);

            SessionUser.Usuario = gimUsuario.usu_usuario.Trim();
            SessionUser.NombreUsuario = Cliente.cli_nombres.Trim();
            SessionUser.ApellidoUsuario = Cliente.cli_primer_apellido.Trim() + " " + fun.IsNull(Cliente.cli_segundo_apellido).Trim();
            // Unlike registrarInicioSesion_Cliente, the identification is stored without Trim
            // here.
            SessionUser.IdentificacionUsuario = Cliente.cli_identifi.ToString();
            SessionUser.CorreoUsuario = Cliente.cli_mail.Trim();
            SessionUser.DiasDeGracia = Convert.ToInt32(Cliente.cli_dias_gracia);
            SessionUser.URLImagen = Gimnasio.url_imagen.Trim();
            SessionUser.URLGimnasio = fun.IsNull(Gimnasio.gim_web, "").Trim();
            SessionUser.GimMegas = Gimnasio.megas;
            SessionUser.ModuloComercial = false;
            SessionUser.ReservaSinTiquete = false;

            
            SessionUser.IdSucursal = Convert.ToInt32(Cliente.cli_sucursal);

            // Apellido1 is filled only by this registrar; the other paths leave it unset.
            SessionUser.Apellido1 = Cliente.cli_primer_apellido.Trim();
            Pagina.Session["Cliente"] = SessionUser;

            return true;
        }

        /// <summary>
        /// Corporate-client login. The user's usu_documento serves as the company NIT for the
        /// lookup, and the result is stored under Empresa, not Cliente.
        /// </summary>
        public bool registrarInicioSesion_EmpresaCliente(int cdgimnasio, int IdSucursal, string Usuario)
        {
            ObjSession SessionUser = new ObjSession();

            Page Pagina = new Page();
            Pagina.Session["Empresa"] = null;
            Pagina.Session["Cliente"] = null;

            gim_usuarios gimUsuario = new gim_usuarios();
            gimUsuario = consultarDatosUsuario(Usuario, cdgimnasio);

            gim_empresasclientes Cliente = new gim_empresasclientes();
            Cliente = consultarDatos_EmpresaCliente(gimUsuario.usu_documento, cdgimnasio);

            gim_gimnasio Gimnasio = new gim_gimnasio();
            Gimnasio = consultarDatosGimnasio(cdgimnasio);

            gim_sucursales Sucursal = new gim_sucursales();
            Sucursal = consultarDatosSucursal(IdSucursal, cdgimnasio);


            SessionUser.NitGimnasio = Gimnasio.gim_nit.Trim();
            SessionUser.cdgimnasio = cdgimnasio;
            SessionUser.cdgimnasio_MSW = Convert.ToInt32(Gimnasio.IdMelleTia);
            SessionUser.NombreGimnasio = Gimnasio.gim_nombre_gimnasio.Trim();
            SessionUser.EmailGimnasio = fun.IsNull(Gimnasio.gim_mail, "").Trim();

            SessionUser.IdSucursal = IdSucursal;
            SessionUser.IdSucursal_MSW = Convert.ToInt32(Sucursal.suc_Codigo_MSW);
            SessionUser.NombreSucursal = Sucursal.suc_strNombre.Trim();
            
            SessionUser.Usuario = gimUsuario.usu_usuario.Trim();
            SessionUser.NombreUsuario = Cliente.emprcli_strNombre.Trim();
            SessionUser.ApellidoUsuario = "Empresa Cliente";
            SessionUser.IdentificacionUsuario = Cliente.emprcli_strNit.Trim();
            SessionUser.CorreoUsuario = Cliente.emprcli_strEmail.Trim();            
            SessionUser.URLImagen = Gimnasio.url_imagen.Trim();
            SessionUser.URLGimnasio = fun.IsNull(Gimnasio.gim_web, "").Trim();
            SessionUser.GimMegas = Gimnasio.megas;

            SessionUser.ModuloComercial = false;
            SessionUser.ReservaSinTiquete = false;

            // The flags and counts go through Convert, so a null becomes false or 0 instead of
            // throwing.
            SessionUser.Convenio = Convert.ToBoolean(Cliente.emprcli_bitconvenio);
            SessionUser.Corporativo = Convert.ToBoolean(Cliente.emprcli_bitcorporativo);
            SessionUser.IdPlanEmpresa = Convert.ToInt32(Cliente.emprcli_intplan);
            SessionUser.NumEmpleados = Convert.ToInt32(Cliente.emprcli_intnumempleados);
            SessionUser.GrupoEmpresa = Convert.ToInt32(Cliente.emprcli_intgrupo);
            SessionUser.SubGrupoEmpresa = Convert.ToInt32(Cliente.emprcli_intsubgrupo);
            SessionUser.ContactoEmpresa = fun.IsNull(Cliente.emprcli_strContacto, "").Trim();

            Pagina.Session["Empresa"] = SessionUser;

            return true;
        }

        /// <summary>
        /// Employee login with licensing checks, in this order: load the employee, gym and branch;
        /// resolve the currency; check the gym configuration through asignarPermisos; fill the
        /// identity fields; pick the employee's user id for this application. Then, only when the
        /// licensing service returns plan rows, it checks the branch count, the active clients and
        /// the plan end date before loading permissions and writing the session. Each rejection
        /// throws with a message meant for display.
        /// </summary>
        public bool registrarInicioSesion_Empleado(int cdgimnasio, int IdSucursal, string Identificacion, string mensajeingreso)
        {
            try
            {
                ObjSession SessionUser = new ObjSession();

                Page Pagina = new Page();
                // Cleared first, so a rejected login cannot leave an earlier employee session in
                // place.
                Pagina.Session["Empleado"] = null;

                gim_empleados Empleado = new gim_empleados();
                Empleado = consultarDatosEmpleado(Identificacion, cdgimnasio);

                gim_gimnasio Gimnasio = new gim_gimnasio();
                Gimnasio = consultarDatosGimnasio(cdgimnasio);

                gim_sucursales Sucursal = new gim_sucursales();
                Sucursal = consultarDatosSucursal(IdSucursal, cdgimnasio);

                SucursalesBll sucursal4200 = new SucursalesBll(cdgimnasio);
                DataTable dtSucursal4200 = sucursal4200.ConsultaDivisaSucursal(cdgimnasio, IdSucursal);

                if (dtSucursal4200 != null && dtSucursal4200.Rows.Count > 0 && dtSucursal4200.Rows[0]["div_strSimbolo"].ToString().Length > 0)
                {
                    SessionUser.strSimboloMoneda = dtSucursal4200.Rows[0]["div_strSimbolo"].ToString();
                }
                else
                {
                    SessionUser.strSimboloMoneda = "$";
                }

                // Stops before any session field is filled when the gym's remote configuration is
                // missing or flagged as disabled; see asignarPermisos.
                if (asignarPermisos(Convert.ToInt32(Gimnasio.IdMelleTia)) == false)
                {
                    return false;
                }

                SessionUser.NitGimnasio = Gimnasio.gim_nit.Trim();
                SessionUser.cdgimnasio = cdgimnasio;
                SessionUser.cdgimnasio_MSW = Convert.ToInt32(Gimnasio.IdMelleTia);
                SessionUser.NombreGimnasio = Gimnasio.gim_nombre_gimnasio.Trim();
                SessionUser.EmailGimnasio = fun.IsNull(Gimnasio.gim_mail, "").Trim();

                SessionUser.IdSucursal = IdSucursal;
                SessionUser.IdSucursal_MSW = Convert.ToInt32(Sucursal.suc_Codigo_MSW);
                SessionUser.NombreSucursal = Sucursal.suc_strNombre.Trim();


                // Employees log in under their email; a null email is stored here as an empty
                // string.
                SessionUser.Usuario = fun.IsNull(Empleado.emp_mail, "").Trim();
                SessionUser.NombreUsuario = Empleado.emp_nombre.Trim();
                SessionUser.ApellidoUsuario = Empleado.emp_primer_apellido.Trim() + " " + fun.IsNull(Empleado.emp_segundo_apellido, "").Trim();
                SessionUser.IdentificacionUsuario = Empleado.emp_identifi.Trim();
                SessionUser.codigoEmpleado = Empleado.cdempleado;
                // A gym with no bitVersionLite value is treated as the full version.
                SessionUser.bitVersionLite = (Gimnasio.bitVersionLite == null) ? false : Convert.ToBoolean(Gimnasio.bitVersionLite);

                // Usuario above tolerated a null emp_mail, but Trim here fails on it. The catch
                // turns that failure into a readable message, so this is the point where an
                // employee without email is rejected.
                try
                {
                    SessionUser.CorreoUsuario = Empleado.emp_mail.Trim();
                }
                catch (Exception)
                {
                    throw new Exception("El empleado no tiene mail asignado");
                }
                
                SessionUser.URLImagen = Gimnasio.url_imagen.Trim();
                SessionUser.URLGimnasio = fun.IsNull(Gimnasio.gim_web, "").Trim();
                SessionUser.GimMegas = Gimnasio.megas;
                SessionUser.ModuloComercial = false;
                SessionUser.ReservaSinTiquete = false;

                // A missing IdAplicacionNorriVo setting makes AppSettings return null, which
                // Convert.ToInt32 turns into 0.
                int intAplicacion = System.Convert.ToInt32(ConfigurationManager.AppSettings["IdAplicacionNorriVo"]);
                dMelleTia objMelleTia = new dMelleTia();
                int intIdUsuario = 0;
                // Lists the user records for this identification in the gym's remote company id.
                // Rows can belong to several applications, which is why the view is filtered
                // below.
                DataTable dts = objMelleTia.listarUsuariosPorCedulaYEmpresa(Identificacion, SessionUser.cdgimnasio_MSW);

                // The filter keeps only the rows for this application's id, read from
                // IdAplicacionNorriVo in app settings. If no row matches, the first unfiltered
                // row's user id is used instead. If the table is empty, intIdUsuario stays 0.
                dts.DefaultView.RowFilter = "intfkIdAplicacion = " + intAplicacion;

                // Example: rows for applications 3 and 7 with intAplicacion 7 give the user id
                // from the 7 row. With intAplicacion 9 nothing matches, so the first row, for
                // application 3, is used.
                if (dts != null && dts.DefaultView.Count > 0)
                {
                    intIdUsuario = int.Parse(dts.DefaultView[0]["intpkIdUsuario"].ToString());
                }
                else
                {
                    if (dts != null && dts.Rows.Count > 0)
                    {
                        intIdUsuario = int.Parse(dts.Rows[0]["intpkIdUsuario"].ToString());
                    }
                }

                // The branch restriction is read from the first unfiltered row, not from the
                // filtered view. A value other than "0" or empty sets intSucursal_Permitida to 1.
                // Both branches store the same nitEmpresaSucursal, with null turned into an empty
                // string.
                if (dts.Rows.Count > 0 && dts.Rows[0]["intFkSucursal"].ToString() != "0" && dts.Rows[0]["intFkSucursal"].ToString() != "")
                {
                    SessionUser.intSucursal_Permitida = 1;
                    SessionUser.nitEmpresaSucursal = (Sucursal.suc_strfkGimnasioNit == null) ? "" : Sucursal.suc_strfkGimnasioNit;
                }
                else
                {
                    SessionUser.intSucursal_Permitida = 0;
                    SessionUser.nitEmpresaSucursal = (Sucursal.suc_strfkGimnasioNit == null) ? "" : Sucursal.suc_strfkGimnasioNit;
                }
                int MSW_Gimnasio = 0;
                MSW_Gimnasio = System.Convert.ToInt32(Gimnasio.IdMelleTia);

                DataTable dt = new DataTable("XD");

                // The SOAP client and the returned plan table are both disposed when these using
                // blocks exit, whether they exit normally or by an exception.
                using (wsMelleTiaSoapClient ws = new wsMelleTiaSoapClient())
                {
                    using (dt = ws.PlanEmpresaVigente("", MSW_Gimnasio))
                    {
                        // A null or empty plan result goes to the else branch at the end, which
                        // rejects the login.
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // The licensed branch limit is read from the first plan row only.
                            // Example: a limit of 3 with 4 rows from consultaSucursales throws; 3
                            // rows passes.
                            int CantidadSucursalesLicenciadas = Convert.ToInt32(dt.Rows[0]["intCantidadMaximaSucursales_PD"].ToString());

                            int CantidadSucursalesCreadas = 0;
                            DataTable dtSucursales = new DataTable();

                            SucursalesBll bllSucursales = new SucursalesBll(cdgimnasio);
                            dtSucursales = bllSucursales.consultaSucursales(cdgimnasio);

                            CantidadSucursalesCreadas = dtSucursales.Rows.Count;

                            if (CantidadSucursalesCreadas > CantidadSucursalesLicenciadas)
                            {
                                throw new Exception("Situación de Licenciamiento del Software. </br> El número de sucursales licenciadas es menor que la cantidad de sucursales creadas en la base de datos. Por lo anterior no es posible continuar usando el sistema.  </br> Por favor comuniquese con el personal de soporte de nuestra compañía para que se licencie correctamente su uso.");
                            }

                            DataTable dtClientesConPlanActivo = new DataTable("X");
                            DataTable dtDias_de_Gracia_SYLATO = new DataTable("X");
                            // Active clients are counted as the rows returned by
                            // spClientesconPlanesActivos for this gym and branch.
                            dtClientesConPlanActivo = ConsultaClienteVigentes(cdgimnasio, IdSucursal);
                            int dias_de_gracia = 0;
                            // Grace days are read from the first row's Dias_De_Gracia_SYLATO. They
                            // extend how long after FechaFin the login is still allowed.
                            dtDias_de_Gracia_SYLATO = ConsultarDiasdeGracias();

                            if (dtDias_de_Gracia_SYLATO != null)
                            {
                                dias_de_gracia = Convert.ToInt32(dtDias_de_Gracia_SYLATO.Rows[0]["Dias_De_Gracia_SYLATO"].ToString());
                            }

                            int MaximoClientesActivos = 0, CantidadClientesActivos = 0;
                            // FechaFin starts as today and is replaced by the first plan row's
                            // datFechaFin_PD.
                            DateTime FechaFin = System.DateTime.Now.Date;

                            if (dt.Rows.Count > 0)
                            {
                                SessionUser.MELLETIA_PLAN = dt.Rows[0]["strNombre_P"].ToString();
                                FechaFin = Convert.ToDateTime(dt.Rows[0]["datFechaFin_PD"].ToString());

                                // Scans the plan rows for the one whose intCodigo_S equals the
                                // selected branch and takes its client limit; with no match the
                                // limit stays 0. Example: rows for branches 1 and 2 with
                                // IdSucursal 2 use the second row's intMaximoClientesActivos_S.
                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    if (Convert.ToInt32(dt.Rows[i]["intCodigo_S"].ToString()) == IdSucursal)
                                    {
                                        MaximoClientesActivos = Convert.ToInt32(dt.Rows[i]["intMaximoClientesActivos_S"].ToString());
                                        break;
                                    }
                                    else
                                    {
                                        MaximoClientesActivos = 0;
                                    }
                                }
                            }
                            else
                            {
                                MaximoClientesActivos = 0;
                                SessionUser.MELLETIA_PLAN = "No se encontró Plan";
                            }
                            if (dtClientesConPlanActivo.Rows.Count > 0)
                            {
                                CantidadClientesActivos = dtClientesConPlanActivo.Rows.Count;
                            }
                            else
                            {
                                CantidadClientesActivos = 0;
                            }

                            // A limit of 0, which includes a branch missing from the plan, skips
                            // every date check. That case blocks creation of records instead of
                            // blocking the login.
                            if (MaximoClientesActivos > 0)
                            {
                                SessionUser.MELLETIA_FECHA_FIN = FechaFin;
                                // Only calendar dates are compared. Example with FechaFin on day
                                // 10 and 3 grace days: day 14 or later throws; days 11 to 13 log
                                // in with a warning; day 10 gets the expires-today notice; days 6
                                // to 9 get the about-to-expire warning; day 5 or earlier shows
                                // mensajeingreso.
                                if (DateTime.Now.Date > FechaFin.Date)
                                {
                                    if (DateTime.Now.Date > FechaFin.Date.AddDays(dias_de_gracia))
                                    {
                                        SessionUser.MELLETIA_MENSAJEF = "El plan de la licencia ya venció. Por favor comuniquese con SOLNOTRA Avance para renovar las fechas de vigencia del plan. Una vez realizado el pago por favor enviar el soporte al número 3001234567 y será activado el servicio en las próximas 24 horas hábiles.";
                                        throw new Exception("El plan de la licencia ya venció. Por favor comuniquese con SOLNOTRA Avance para renovar las fechas de vigencia del plan. Una vez realizado el pago por favor enviar el soporte al número 3001234567 y será activado el servicio en las próximas 24 horas hábiles.");
                                    }
                                    else
                                    {
                                        SessionUser.MELLETIA_MENSAJEF = " <t class='notranslate'>El plan de la licencia está por vencer. Por favor comuniquese con SOLNOTRA Avance para renovar las fechas de vigencia del plan. Una vez realizado el pago por favor enviar el soporte al número 3001234567 y será activado el servicio en las próximas 24 horas hábiles.</t> ";
                                    }
                                }
                                else if (DateTime.Now.Date == FechaFin.Date)
                                {
                                    SessionUser.MELLETIA_MENSAJEF = "Estimado(a) usuario(a), En el día de hoy se vence el plan de licenciamiento del software.Si no se encuentra una nueva fecha vigente, el sistema de forma automática bloqueará el acceso a partir del día de mañana.Por favor comuniquese con SOLNOTRA Avance para renovar las fechas de vigencia del plan.Una vez realizado el pago por favor enviar el soporte al número 3001234567 y será activado el servicio en las próximas 24 horas hábiles.";
                                }
                                else
                                {
                                    DateTime fecha4200 = System.DateTime.Now;
                                    // The cut-off is five days before FechaFin. Only days strictly
                                    // after it, up to the day before FechaFin, get the
                                    // about-to-expire warning.
                                    DateTime fecha4200_Corte = FechaFin.AddDays(-5);
                                    if (fecha4200.Date > fecha4200_Corte.Date)
                                    {
                                        SessionUser.MELLETIA_MENSAJEF = "El plan de la licencia está por vencer. Por favor comuniquese con SOLNOTRA Avance para renovar las fechas de vigencia del plan.Una vez realizado el pago por favor enviar el soporte al número 3001234567 y será activado el servicio en las próximas 24 horas hábiles.";
                                    }
                                    else
                                    {
                                        SessionUser.MELLETIA_MENSAJEF = mensajeingreso;
                                    }
                                }
                                // Reaching the limit already blocks creation. With a limit of 100,
                                // exactly 100 active members sets MELLETIA_CREAR to false.
                                if (CantidadClientesActivos >= MaximoClientesActivos)
                                {
                                    SessionUser.MELLETIA_MENSAJE = "Se ha alcanzado el límite máximo de clientes permitidos por la licencia(su límite para esta sucursal es " + MaximoClientesActivos + " clientes). No podrá crear nuevas facturas ni cortesías. </br>Por favor póngase en contacto con el personal de soporte técnico de Solnotra Avance.";
                                    SessionUser.MELLETIA_CREAR = false;
                                }
                                else
                                {
                                    SessionUser.MELLETIA_CREAR = true;
                                }
                            }
                            else
                            {

                                // No limit is configured for this branch: creation is disabled and
                                // the end date is reported as today, but the login continues.
                                SessionUser.MELLETIA_CREAR = false;
                                SessionUser.MELLETIA_FECHA_FIN = System.DateTime.Now.Date;
                                SessionUser.MELLETIA_MENSAJE = "La sucursal seleccionada no se encontró el parametro de clientes activos permitidos configurado </br>Por favor póngase en contacto con el personal de soporte técnico de Solnotra Avance.";

                            }

                            // These counters are stored whichever branch ran above, so the
                            // permitted count is 0 when no limit was found.
                            SessionUser.MELLETIA_CantidadClientesActivos = CantidadClientesActivos;
                            SessionUser.MELLETIA_CantidadClientesPermitidos = MaximoClientesActivos;
                            SessionUser.MELLETIA_EMPRESA = MSW_Gimnasio;



                            DataTable DtPermisos = new DataTable();
                            // Permissions are loaded for the user id picked earlier. When the user
                            // list was empty, intIdUsuario is still 0 and is passed as is.
                            DtPermisos = objMelleTia.listarPermisosPorUsuario(intIdUsuario, intAplicacion);
                            DataSet DsPermisos = new DataSet();
                            // The table is wrapped in a new DataSet because dtFormPermisos holds a
                            // DataSet.
                            DsPermisos.Tables.Add(DtPermisos);
                            SessionUser.dtFormPermisos = DsPermisos;


                            ModuleMedicalModuleBll moduleMedicalBll = new ModuleMedicalModuleBll();
                            ModuleMedicalModule moduleMEdical = new ModuleMedicalModule();

                            // Looks up the employee's medical-module record; with none, the
                            // session stores id 0 and an empty specialty.
                            moduleMEdical = moduleMedicalBll.getByEmployed(Empleado.emp_identifi.Trim(), cdgimnasio);

                            if (moduleMEdical == null)
                            {
                                SessionUser.especialityid = 0;
                                SessionUser.especiality = "";
                            }
                            else
                            {
                                SessionUser.especialityid = moduleMEdical.ModuleID;
                                SessionUser.especiality = moduleMEdical.Name;
                            }




                            DataTable dtMSWEMPRESA = new DataTable();
                            dtMSWEMPRESA = objMelleTia.TablaGymConNetyWeb(SessionUser.cdgimnasio_MSW);

                            // bitTieneNet is true only when TablaGymConNetyWeb returns more than
                            // one row; a single row counts as false.
                            if (dtMSWEMPRESA.Rows.Count > 1)
                            {
                                SessionUser.bitTieneNet = true;
                            }
                            else
                            {
                                SessionUser.bitTieneNet = false;
                            }
                            // The Empleado entry is written only here, after every licensing check
                            // has passed.
                            Pagina.Session["Empleado"] = SessionUser;
                            return true;
                        }
                        else
                        {
                            throw new Exception("No se encontró el pago de la licencia, por favor comuníquese con SOLNOTRA Avance para validar el pago y así poder ingresar al sistema. Una vez realizado el pago por favor enviar el soporte al número 3001234567 y será activado el servicio en las próximas 24 horas hábiles.");
                        }
                    }
                }
            }
            catch( Exception fac)
            {
                throw fac;
            }
        }



        /// <summary>
        /// Company-level session with gym data only: no user, branch or currency is loaded. The gym
        /// configuration check runs before any field is filled.
        /// </summary>
        public bool registrarInicioSesion_Empresa(int cdgimnasio)
        {
            ObjSession SessionUser = new ObjSession();

            Page Pagina = new Page();
            Pagina.Session["Empresa"] = null;
           
            gim_gimnasio Gimnasio = new gim_gimnasio();
            Gimnasio = consultarDatosGimnasio(cdgimnasio);

            if(asignarPermisos(Convert.ToInt32(Gimnasio.IdMelleTia)) == false)
            {
                return false;
            }

            SessionUser.NitGimnasio = Gimnasio.gim_nit.Trim();
            SessionUser.cdgimnasio = cdgimnasio;
            SessionUser.cdgimnasio_MSW = Convert.ToInt32(Gimnasio.IdMelleTia);

            
            SessionUser.NombreGimnasio = Gimnasio.gim_nombre_gimnasio.Trim();
            SessionUser.EmailGimnasio = fun.IsNull(Gimnasio.gim_mail, "").Trim();

            SessionUser.URLImagen = Gimnasio.url_imagen.Trim();
            SessionUser.URLGimnasio = fun.IsNull(Gimnasio.gim_web, "").Trim();
            SessionUser.GimMegas = Gimnasio.megas;
            SessionUser.ModuloComercial = false;
            SessionUser.ReservaSinTiquete = false;

            Pagina.Session["Empresa"] = SessionUser;

            return true;
        }

        /// <summary>
        /// Calls the remote InformacionEmpresas for the gym's remote id, and an empty result
        /// throws. A two-column result is read as a status row whose first cell is converted to
        /// bool: false rejects the gym, while a value that cannot be converted leaves BitEstado
        /// true and passes. It then reads the four module columns of the first row.
        /// </summary>
        private bool asignarPermisos(int IdGymMelleTia)
        {
            ObjSession SessionUser = new ObjSession();

            DataTable dtFormPermisos = new DataTable();
           
                using (wsMelleTiaSoapClient wsClientInformacionEmpresas = new wsMelleTiaSoapClient())
                {
                    // The returned table stays open while the flags are read and is disposed when
                    // this block ends.
                    using (dtFormPermisos = wsClientInformacionEmpresas.InformacionEmpresas(IdGymMelleTia.ToString()))
                    {

                        if (dtFormPermisos.Rows.Count > 0)
                        {
                            if (dtFormPermisos.Columns.Count == 2)
                            {
                                bool BitEstado = true;
                                try
                                {
                                    BitEstado = Convert.ToBoolean(dtFormPermisos.Rows[0][0]) ;
                                }
                                catch
                                {
                                    /*por si NO se puede convertir a boolean,
                                      por que el webservice retornó un string
                                      de error*/
                                }

                                if (!BitEstado)
                                {                                   
                                    throw new Exception ("El gimnasio no está correctamente configurado");
                                }
                            }

                            //permisos
                            if (dtFormPermisos.Rows[0]["bitActualizacionDatos"].ToString() == "true") { SessionUser.modActualizacion = true; } else { SessionUser.modActualizacion = false; }
                            if (dtFormPermisos.Rows[0]["bitClasesReservas"].ToString() == "true") { SessionUser.modClasesReservas = true; } else { SessionUser.modClasesReservas = false; }
                            if (dtFormPermisos.Rows[0]["bitInformesGerenciales"].ToString() == "true") { SessionUser.modInformes = true;  } else { SessionUser.modInformes = false; }
                            if (dtFormPermisos.Rows[0]["bitCompras"].ToString() == "true") { SessionUser.modCompras = true;  } else { SessionUser.modCompras = false; }
                          
                            return true;
                        }
                        else
                        {                            
                            // An empty result is treated as the gym having no data on the remote
                            // side.
                            throw new Exception("No Existen Datos De Su Gimnasio En MelleTia.");
                        }
                    }
                }
           
           
        }

        /// <summary>
        /// Tries the login text as user name, then as identification, then as email, keeping the
        /// first non-null match. Example: text that matches no user name but an identification
        /// returns that record without the email query. A match whose estado is not exactly
        /// "Activo" throws.
        /// </summary>
        private gim_usuarios consultarDatosUsuario(string Usuario, int cdgimnasio)
        {
            UsuariosBll gimUsuarioBll = new UsuariosBll(cdgimnasio);
            gim_usuarios gimUsuario = new gim_usuarios();
            gimUsuario = gimUsuarioBll.GetUsuarioByUsuario(Usuario);

            if (gimUsuario == null)
            {
                gimUsuario = gimUsuarioBll.GetUsuarioByIdentificacion(Usuario);
            }

            if (gimUsuario == null)
            {
                gimUsuario = gimUsuarioBll.GetUsuarioByEmail(Usuario);
            }

            if (gimUsuario == null)
            {
                throw new Exception("El usuario no existe. No se puede iniciar sesión");
            }

            if (gimUsuario.estado != "Activo")
            {
                throw new Exception("El usuario está inactivo. POr favor contacte su gimnasio.");
            }
            return gimUsuario;
        }

        /// <summary>
        /// Never returns null: a missing client throws, so callers use the result without a null
        /// check.
        /// </summary>
        private gim_clientes consultarDatosCliente(string Identificacion, int cdgimnasio)
        {
            ClientesBll gimClienteBll = new ClientesBll(cdgimnasio);
            gim_clientes Cliente = new gim_clientes();
            Cliente = gimClienteBll.GetClienteByIdentificacionYGym(Identificacion, cdgimnasio);            

            if (Cliente == null)
            {
                throw new Exception("Cliente No Existe En NorriVo");
            }
            return Cliente;
        }

        /// <summary>
        /// Looks the employee up by identification within the gym; a missing employee throws
        /// instead of returning null.
        /// </summary>
        private gim_empleados consultarDatosEmpleado(string Identificacion, int cdgimnasio)
        {
            EmpleadosBll gimEmpleadoBll = new EmpleadosBll(cdgimnasio);
            gim_empleados Empleado = new gim_empleados();
            Empleado = gimEmpleadoBll.GetEmpleadoByIdentificacion(Identificacion, cdgimnasio);

            if (Empleado == null)
            {
                throw new Exception("Empleado No Existe En NorriVo.");
            }

            return Empleado;
        }

        /// <summary>
        /// The NIT passed here is the user's usu_documento; a missing company throws.
        /// </summary>
        private gim_empresasclientes consultarDatos_EmpresaCliente(string Nit, int cdgimnasio)
        {
            EmpresasClientesBll gimEmpresaClienteBll = new EmpresasClientesBll(cdgimnasio);
            gim_empresasclientes Cliente = new gim_empresasclientes();
            Cliente = gimEmpresaClienteBll.getEmpresaByNit(Nit, cdgimnasio);

            if (Cliente == null)
            {
                throw new Exception("Empresa Cliente No Existe En NorriVo");
            }

            return Cliente;
        }

        /// <summary>
        /// Every registrar except registraInicioSesion_Admin1 depends on this lookup, and it throws
        /// for an unknown gym id.
        /// </summary>
        private gim_gimnasio consultarDatosGimnasio(int cdgimnasio)
        {
            GimnasioBll gimGimnasiobll = new GimnasioBll(cdgimnasio);
            gim_gimnasio gimGimnasio = new gim_gimnasio();
            gimGimnasio = gimGimnasiobll.GetGymById(cdgimnasio);
            if (gimGimnasio == null)
            {
                throw new Exception("Gimnasio No Existe En NorriVo.");
            }
            return gimGimnasio;
        }

        /// <summary>
        /// Matches the branch id within the given gym; a missing branch throws.
        /// </summary>
        private gim_sucursales consultarDatosSucursal(int IdSucursal, int cdgimnasio)
        {
            SucursalesBll gimSucursalbll = new SucursalesBll(cdgimnasio);
            gim_sucursales gimSucursal = new gim_sucursales();
            gimSucursal = gimSucursalbll.GetSucursalById(IdSucursal, cdgimnasio);

            if (gimSucursal == null)
            {
                throw new Exception("Sucursal No Existe En NorriVo.");
            }
            return gimSucursal;
        }

        /// <summary>
        /// Runs spClientesconPlanesActivos against the gym's own database, taking only the
        /// connection string from AbstractEntityDataContext. CommandTimeout 0 means the command
        /// never times out. SqlDataAdapter.Fill opens and closes the connection itself, so no Open
        /// call is needed. The caller uses the row count, which is zero when no client has an
        /// active plan.
        /// </summary>
        public System.Data.DataTable ConsultaClienteVigentes(int cdgimnasio, int intsucursal)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
            {
                string strConnection = context.Connection.ConnectionString;

                using (SqlConnection conn = new SqlConnection(strConnection))
                {
                    using (SqlCommand selectCommand = new SqlCommand("[spClientesconPlanesActivos]", conn))
                    {
                        selectCommand.CommandType = CommandType.StoredProcedure;
                        selectCommand.CommandTimeout = 0;

                        selectCommand.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        selectCommand.Parameters.AddWithValue("@intsucursal", intsucursal);
                        DataTable dt = new DataTable("XD");
                        new SqlDataAdapter(selectCommand).Fill(dt);

                        conn.Close();
                        selectCommand.Dispose();
                        conn.Dispose();

                        if (dt != null)
                            return dt;
                        return new System.Data.DataTable();
                    }
                }
            }
        }
        /// <summary>
        /// Runs spConfiguracionesGenerales with no parameters; the employee login reads
        /// Dias_De_Gracia_SYLATO from the first row. The using blocks dispose the command and
        /// connection even if Fill throws.
        /// </summary>
        public DataTable ConsultarDiasdeGracias()
       {
           try
           {
               // Grace days come from the shared administration database named by
               // strConexionSYLATOAdmin, not from the gym's own database.
               string strConexion = System.Configuration.ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
               using (SqlConnection conn = new SqlConnection(strConexion))
               {
                    conn.Open();
                    using (SqlCommand scSQLComand = new SqlCommand("[spConfiguracionesGenerales]", conn))
                    {
                    scSQLComand.CommandType = CommandType.StoredProcedure;
                    scSQLComand.CommandTimeout = 0;
                    DataTable dt = new DataTable("XD");
                        new SqlDataAdapter(scSQLComand).Fill(dt);

                        conn.Close();
                        scSQLComand.Dispose();
                        conn.Dispose();

                        if (dt != null)
                        {
                            return dt;
                        }

                        return new System.Data.DataTable();
                    }
               }
           }
           catch (Exception ex)
           {
               throw ex;
           }
       } 

        /// <summary>
        /// Redirects to the employee login and carries over the id request value, which ASP.NET
        /// reads from the query string, form or cookies. Example: a request with id=42 goes to the
        /// resolved Default.aspx path plus ?id=42; with no id nothing is appended. The cast
        /// requires the current handler to be a Page.
        /// </summary>
        public static void RedirigirALoginEmpleados()
        {
            string parameters = HttpContext.Current.Request["id"];
            if (string.IsNullOrEmpty(parameters))
            {
                parameters = "";
            }
            else
            {
                parameters = "?id=" + parameters;
            }

            string url = ((Page)HttpContext.Current.CurrentHandler).ResolveUrl(LOGIN_EMPLEADOS);
            url += parameters == null ? "" : parameters;

            // Passing true ends the current response, so code after this call in the request does
            // not run.
            HttpContext.Current.Response.Redirect(url, true);
        }

        /// <summary>
        /// Returns true when an Empleado session object exists; otherwise it redirects to the
        /// employee login, which ends the request. The empty catch treats any failure while
        /// reading, such as unavailable session state or a stored object that is not an ObjSession,
        /// as having no session.
        /// </summary>
        public static bool ValidarSiHaySesion()
        {
            bool hasSession = false;
            try
            {
                ObjSession SessionUser = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (SessionUser != null)
                {
                    hasSession = true;
                }
            }
            catch
            {

            }

            if (!hasSession)
            {
                RedirigirALoginEmpleados();
            }
           
            return hasSession;
        }


    }
}
