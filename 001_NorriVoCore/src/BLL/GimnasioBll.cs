/*
 * Reads, creates, edits and deactivates gym records and fills web drop-down lists with them.
 * Methods that use the data context open their own context through instanciaOBJCn and dispose it
 * before returning. The constructor's gym code decides whether that context uses the default or a
 * per-gym connection. Creating or editing a gym first runs validateData, then maps an eGym onto
 * the row and saves an optional base64 logo to disk. It also writes the gym's configuration and
 * recurrence settings through other Bll classes and can copy training routines through a stored
 * procedure. Some methods skip the context to call stored procedures on the admin connection
 * string, and two check image URLs with HTTP HEAD requests.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using Suprema;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using System.Web;
using System.Net;
using NorriVo.Core.wsMelleTiaCore;
using NorriVo.Core.MelleTiaControler;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// The only state is the gym code chosen at construction. No method changes it later, so an
    /// instance keeps using the same database for its whole lifetime. Instances are cheap to
    /// create: ValidateGym makes a new one for each call.
    /// </summary>
    public class GimnasioBll
    {
        /// <summary>
        /// Zero tells instanciaOBJCn to use the default connection, and any other value picks the
        /// per-gym context. The value is not checked against existing gyms here.
        /// </summary>
        int _cdgimnasio = 0;
        public GimnasioBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Same as passing 0: every context this instance opens uses AbstractEntityDataContext's
        /// parameterless constructor.
        /// </summary>
        public GimnasioBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Every data method calls this inside a using block, so each call gets a new context that
        /// is disposed on return. Entities returned from those methods have no live context to save
        /// through, which is why Update and similar methods read the row again and copy fields onto
        /// it. Example: new GimnasioBll(15) opens AbstractEntityDataContext(15), while new
        /// GimnasioBll() opens the default context.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {

            if (_cdgimnasio == 0)
                return new AbstractEntityDataContext();
            else
                return new AbstractEntityDataContext(_cdgimnasio);
        }

        /// <summary>
        /// Binds the full gym list from ListaDegimnasios, with cdgimnasio as the value and the gym
        /// name as the text. The placeholder is inserted at index 0 after DataBind, because binding
        /// replaces the item list. Its value is the text SELECCIONE, not a number, so code that
        /// reads SelectedValue must check for it before parsing an int. Returns the control it was
        /// given.
        /// </summary>
        public DropDownList llenarDDL(DropDownList ddl)
        {

            ddl.DataSource = ListaDegimnasios();
            ddl.DataValueField = "cdgimnasio";
            ddl.DataTextField = "gim_nombre_gimnasio";
            ddl.DataBind();
            ddl.Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
            return ddl;
        }
        /// <summary>
        /// Returns null when no row has this code. The query runs against the context chosen by the
        /// constructor, which may belong to a different gym code than the one being looked up.
        /// </summary>
        public gim_gimnasio GetGymById(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.gim_gimnasio.FirstOrDefault(p => p.cdgimnasio == cdgimnasio);
            }

        }
        /// <summary>
        /// Matches on the MelleTia id column instead of the gym code. Returns null when none
        /// matches, and any one of the rows if several share the id.
        /// </summary>
        public gim_gimnasio GetGymByIdMelleTia(int IdMelleTia)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.gim_gimnasio.FirstOrDefault(p => p.IdMelleTia == IdMelleTia);
            }

        }

        public List<gim_gimnasio> ListaDegimnasios()
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // The identity Select keeps the query deferred. ToList below runs it while the
                // context is still open, which has to happen before the using block disposes it.
                var gimnasios = db.gim_gimnasio.Select(gim => gim);

                return gimnasios.ToList<gim_gimnasio>();
            }
        }

        /// <summary>
        /// Compares paymentGatewayID with a plain int, so gyms whose gateway is null never appear
        /// in the result.
        /// </summary>
        public List<gim_gimnasio> ListaDegimnasiosByPaymentGateway(int idPayment)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                var gimnasios = db.gim_gimnasio.Where(gim => gim.paymentGatewayID == idPayment);

                return gimnasios.ToList<gim_gimnasio>();
            }
        }
        /// <summary>
        /// Same filter as GetGymById, but an unknown code gives an empty list instead of null.
        /// </summary>
        public List<gim_gimnasio> ListaDegimnasiosPorCdGimnasio(int cdGimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                var gimnasios = db.gim_gimnasio.Where(gim => gim.cdgimnasio == cdGimnasio);

                return gimnasios.ToList<gim_gimnasio>();
            }
        }
        //Se trae el listado de gimnasios en los cuales esta registrado un usuario segun su identificación
        public List<gim_gimnasio> ListadeGimnasiosPorCliente(string identificacionCliente)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {

                 // Inner join from gyms to client rows on gym code, filtered by identification
                 // with both sides trimmed, so ' 123 ' matches '123'. The result holds one gym per
                 // matching client row: a person registered twice in the same gym brings that gym
                 // twice, and gyms where the client is not registered are left out.
                 var registrosAsociadosACliente = db.gim_gimnasio.Join(db.gim_clientes
                     , gimnasio => gimnasio.cdgimnasio
                     , cliente => cliente.cdgimnasio
                     , (gimnasio, cliente) => new { gimnasio, cliente }
                     ).Where(x => x.cliente.cli_identifi.Trim() == identificacionCliente.Trim())
                     .Select(h => h.gimnasio);

                return registrosAsociadosACliente.ToList<gim_gimnasio>();
            }
        }
        /// <summary>
        /// Se trae el listado de gimnasios en los cuales esta registrado un usuario segun su identificación,
        /// junto con el logo del gimnasio, la foto y el nombre del cliente.
        /// </summary>
        /// <param name="identificacionCliente">Identificación del cliente</param>
        /// <param name="gymid">Código del gimnasio; cero para todos</param>
        public List<eGimnasio> ListadeGimnasiosPorClienteApi(string identificacionCliente, int gymid)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Both base paths are built from the 'path' app setting plus a relative folder
                // with no leading slash, so the setting must end with a slash for the URLs below
                // to join correctly.
                var pathBase = ConfigurationManager.AppSettings["path"].ToString() + "images/Gimnasios/";
                var pathBaseClie = ConfigurationManager.AppSettings["path"].ToString() + "images/FotosUsuarios/";

                // Zero selects every gym the client belongs to. Any other value adds a gym-code
                // filter, so an unknown gymid, or a gym the client is not in, gives an empty list.
                if (gymid == 0)
                {
                    var registrosAsociadosACliente = (from gimnasio in db.gim_gimnasio
                                                      join cliente in db.gim_clientes
                                                      on gimnasio.cdgimnasio equals cliente.cdgimnasio
                                                      where cliente.cli_identifi.Trim() == identificacionCliente.Trim()
                                                      select new eGimnasio
                                                      {
                                                          // The photo URL is built from the naming convention
                                                          // and is not checked for existence. Example: with
                                                          // path setting P, gym 12 and identification 900,
                                                          // imagenCliente is P +
                                                          // images/FotosUsuarios/12/900.jpg. The URL uses the
                                                          // untrimmed identification, even though the match
                                                          // trimmed it. nombreCliente joins the given names
                                                          // and the first surname with one space.
                                                          nombre = gimnasio.gim_nombre_gimnasio,
                                                          codigo = gimnasio.cdgimnasio,
                                                          codigoSbpw = Int32.Parse(gimnasio.IdMelleTia.ToString()),
                                                          imagen = pathBase + gimnasio.url_imagen.ToString(),
                                                          imagenCliente = pathBaseClie + gimnasio.cdgimnasio.ToString() + "/" + identificacionCliente.ToString() + ".jpg",
                                                          nombreCliente = cliente.cli_nombres + " " + cliente.cli_primer_apellido,
                                                      });
                    return registrosAsociadosACliente.ToList<eGimnasio>();
                }
                else
                {
                    // Same projection as the branch above plus the gymid condition. Any change to
                    // the projected fields has to be made in both branches to keep the two results
                    // alike.
                    var registrosAsociadosACliente = (from gimnasio in db.gim_gimnasio
                                                      join cliente in db.gim_clientes
                                                      on gimnasio.cdgimnasio equals cliente.cdgimnasio
                                                      where cliente.cli_identifi.Trim() == identificacionCliente.Trim() && gimnasio.cdgimnasio == gymid
                                                      select new eGimnasio
                                                      {
                                                          nombre = gimnasio.gim_nombre_gimnasio,
                                                          codigo = gimnasio.cdgimnasio,
                                                          codigoSbpw = Int32.Parse(gimnasio.IdMelleTia.ToString()),
                                                          imagen = pathBase + gimnasio.url_imagen.ToString(),
                                                          imagenCliente = pathBaseClie + gimnasio.cdgimnasio.ToString() + "/" + identificacionCliente.ToString() + ".jpg",
                                                          nombreCliente = cliente.cli_nombres + " " + cliente.cli_primer_apellido,
                                                      });
                    return registrosAsociadosACliente.ToList<eGimnasio>();
                }
            }
        }

        public List<gim_gimnasio> ListadeGimnasiosPorEmpresaCliente(string Nit)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {

                // Inner join from gyms to client companies on gym code, matching the company NIT
                // with both sides trimmed. A company registered more than once in the same gym
                // brings that gym more than once.
                var registrosAsociadosGimnasio = db.gim_gimnasio.Join(db.gim_empresasclientes
                    , gimnasio => gimnasio.cdgimnasio
                    , empresa => empresa.cdgimnasio
                    , (gimnasio, empresa) => new { gimnasio, empresa }
                    ).Where(x => x.empresa.emprcli_strNit.Trim() == Nit.Trim())
                    .Select(h => h.gimnasio);

                return registrosAsociadosGimnasio.ToList<gim_gimnasio>();
            }
        }
        public gim_gimnasio GetGymByNit(string nitGym)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Exact match with no trimming, unlike the identification and NIT joins above, so
                // stray spaces in either value prevent a match. Returns null when nothing matches.
                return db.gim_gimnasio.FirstOrDefault(g => g.gim_nit == nitGym);
            }
        }
        /// <summary>
        /// Obtiene el gimnasio por su cdgimnasio si permite compras en linea a clientes existentes.
        /// </summary>
        /// <param name="cdgimnasio">Código del gimnasio</param>
        public gim_gimnasio Getgim_bitPermitirComprasEnLineaClientesExistentes(int cdgimnasio)
        {

            using (AbstractEntityDataContext db = instanciaOBJCn())
            {

                // A null result covers two cases the caller cannot tell apart: no gym has this
                // code, or the gym's online-shopping flag is false or null.
                return db.gim_gimnasio.FirstOrDefault(g => g.cdgimnasio == cdgimnasio && g.gim_bitPermitirComprasEnLineaClientesExistentes == true);

            }
        }

        //-----------METODOS COMPANY 30/05/2022------------
        public DropDownList llenarDDLCompany(DropDownList ddl)
        {

            // Same binding steps as llenarDDL, but the data comes from CompanyBll as eGym objects.
            // The text field is therefore eGym.name instead of the table's column name, while the
            // value field keeps the name cdgimnasio.
            ddl.DataSource = ListaDegimnasiosCompany();
            ddl.DataValueField = "cdgimnasio";
            ddl.DataTextField = "name";
            ddl.DataBind();
            ddl.Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
            return ddl;
        }

        /// <summary>
        /// Hands the work to CompanyBll.getGyms. This instance's context and _cdgimnasio play no
        /// part in the result.
        /// </summary>
        public List<eGym> ListaDegimnasiosCompany()
        {
            CompanyBll _companyBll = new CompanyBll();
            return _companyBll.getGyms();
        }

        /// <summary>
        /// Metodo que se usa para identificar si hay un gimnasio asociado al id de melletia.
        /// Se encontro gimnasio, retornara el codigo que le acomode el administrador.
        /// No se encontro gimnasio o se encuentra inactivo, lanza una excepción.
        /// </summary>
        /// <param name="idMelletia">Id del gimnasio en melletia</param>
        public int GetgymByIdMelleTiaAdmin(int idMelletia)
        {
            // Uses the 'strConexionSYLATOAdmin' connection string directly instead of the data
            // context, so the constructor's gym code has no effect on this method.
            var strConexion = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();

            using (SqlConnection conn = new SqlConnection(strConexion))
            {
                DataTable tbl = new DataTable();
                conn.Open();

                using (SqlCommand comm = new SqlCommand("spCompanyMelleTia", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    // A CommandTimeout of 0 makes ADO.NET wait for the procedure without any time
                    // limit.
                    comm.CommandTimeout = 0;
                    comm.Parameters.AddWithValue("@companyID", idMelletia);
                    using (SqlDataAdapter da = new SqlDataAdapter(comm))
                    {
                        da.Fill(tbl);
                        if (tbl.Rows.Count > 0)
                        {
                            // Only the first row is read, and its companyID is converted with
                            // Convert.ToInt32. That number, not the MelleTia id passed in, is what
                            // the caller receives.
                            return Convert.ToInt32(tbl.Rows[0]["companyID"]);
                        }
                        else
                        {
                            // Every empty result set is reported with this message, whatever id
                            // was passed. Callers receive a plain Exception and can tell it apart
                            // only by its text.
                            throw new Exception("Gimnasio inactivo");
                        }
                    }
                }
            }
        }

        public gim_gimnasio Insert(gim_gimnasio gimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                gim_gimnasio gim = new gim_gimnasio();
                // Only whether a row exists matters here. The instance created on the line above
                // is replaced straight away.
                gim = db.gim_gimnasio.FirstOrDefault(p => p.cdgimnasio == gimnasio.cdgimnasio);
                if (gim != null)
                    throw new Exception("No se puede insertar el gimnasio porque ya existe un gimnasio con cdgimnasio " + gimnasio.cdgimnasio);
                // The caller's own object is queued and written, and that same object is returned
                // after SubmitChanges.
                db.gim_gimnasio.InsertOnSubmit(gimnasio);
                db.SubmitChanges();
                return gimnasio;
            }
        }

        /// <summary>
        /// Steps run in this order. validateData and validateUniqueRecord throw before anything is
        /// written. The eGym fields are then mapped onto a new row and the logo file is saved. The
        /// configuration and recurrence rows are inserted through their own Bll objects, and
        /// training routines are copied if the module is enabled. Only then is the gym row itself
        /// submitted. If a step after the logo throws, the gym row is not inserted, but the files
        /// and rows written by earlier steps remain.
        /// </summary>
        public void saveNewGym(eGym gym)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // validateData can rewrite gym.retry and gym.periodicity to 0, and
                // insertConfigurationRecurrence further down receives those rewritten values.
                validateData(gym);
                validateUniqueRecord(gym.cdgimnasio, db);
                var gimnasio = new gim_gimnasio();
                gimnasio.gim_nit = gym.NIT;
                gimnasio.gim_nombre_gimnasio = gym.name;
                gimnasio.gim_razon_social = gym.bussinesName;
                gimnasio.gim_direccion = gym.address;
                gimnasio.gim_telefono = gym.telephone;
                gimnasio.gim_mail = gym.email;
                gimnasio.gim_web = gym.webPage;
                gimnasio.estado = gym.state;
                gimnasio.cdgimnasio = gym.cdgimnasio;
                gimnasio.IdMelleTia = gym.melletiaID;
                // Every new gym gets employee role 4 whatever the input says, and saveEditGym sets
                // the same value when editing.
                gimnasio.IdRolEmpleado = 4;
                gimnasio.gim_idclientealfanumerico = gym.clientIDAlphanumeric;
                gimnasio.megas = gym.planForMegas;
                gimnasio.bitLMoCom = gym.commercialModule;
                gimnasio.bitReservasinTiq = gym.reservationWithoutTicket;
                gimnasio.gim_bitcancelarecurrenciainmediata = gym.cancelAutomaticDebitImmediately;
                gimnasio.gim_diascancelarecurrencia = gym.dayMonth;
                gimnasio.gim_ConservaIgualFechaInicio = gym.keepStartDate;
                gimnasio.gim_MostrarBtnCancelarDebitoAtomatico = gym.buttonCancelAutomaticDebit;
                gimnasio.gim_bitPermitirReservaConVencidaSinAsistir = gym.bookAppointment;
                gimnasio.gim_bitPermitirComprasEnLineaClientesExistentes = gym.onlineShoppingExistingClient;
                gimnasio.paymentGatewayID = gym.paymentGatewayID;
                gimnasio.gim_objetivosRegistro = gym.objectiveMandatory;
                gimnasio.bitModuleTrainingHealth = gym.healthTrainingModule;
                gimnasio.gim_urlRegistro = gym.urlRegister;
                gimnasio.gim_PEL_PaginaRespuestaPago = gym.urlResponseShop;
                gimnasio.gim_PaginaRedirectInicio = gym.urlRedirectionBegin;
                gimnasio.bitVersionLite = gym.bitVersionLite;

                // The logo step runs only when both the base64 data and the file name are
                // non-empty. Otherwise url_imagen stays unset on the new row.
                if (gym.logo != "" && gym.nameLogo != "")
                {
                    saveLogo(gym.logo, gym.nameLogo);
                    gimnasio.url_imagen = gym.nameLogo;
                }

                // The configuration is keyed by gym.cdgimnasio and written through
                // ConfiguracionBll before the gym row has been submitted in this context.
                insertConfiguration(gym.cdgimnasio, gym.stayPlans, gym.creditInscription, gym.additionalDataSelfRegistration
                    , gym.accessControlWhiteList, gym.timeGetWhiteList, gym.timeInsertEntries, gym.timeConfiguration, gym.timeClientMessages
                    , gym.timeGetTerminals, gym.LimitNumberDaysReports);

                insertConfigurationRecurrence(gym.cdgimnasio, gym.retry, gym.periodicity);

                // On creation the routine copy runs whenever the module is switched on.
                // saveEditGym runs it only when the stored flag was previously off.
                if (gym.healthTrainingModule)
                    executeSpHealthTrainingModule(gym.cdgimnasio, gym.dataBaseResource);

                db.gim_gimnasio.InsertOnSubmit(gimnasio);
                // InsertOnSubmit only queues the row. SubmitChanges writes it, and any database
                // error here surfaces after the logo, configuration and routine steps have already
                // run.
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure throws a plain Exception with a
        /// user-facing message, so callers see one problem at a time. Each text check calls Trim,
        /// so every text field it tests must be non-null. Example: cdgimnasio 0 or -5 fails the
        /// first check, and 1 passes it.
        /// </summary>
        private void validateData(eGym gym)
        {
            if (gym.cdgimnasio <= 0)
            {
                throw new Exception("No se permite vacio, cero o negativo en el campo Código.");
            }
            if (gym.melletiaID <= 0)
            {
                throw new Exception("No se permite vacio, cero o negativo en el campo ID SipoPaw.");
            }
            if (gym.NIT.Trim() == "")
            {
                throw new Exception("No se permite vacio en el campo Nit");
            }
            if (gym.name.Trim() == "")
            {
                throw new Exception("No se permite vacio en el campo Nombre");
            }
            if (gym.bussinesName.Trim() == "")
            {
                throw new Exception("No se permite vacio en el campo Razón social");
            }
            if (gym.address.Trim() == "")
            {
                throw new Exception("No se permite vacio en el campo Dirección");
            }
            if (gym.telephone.Trim() == "")
            {
                throw new Exception("No se permite vacio en el campo Teléfono");
            }
            if (gym.email.Trim() == "")
            {
                throw new Exception("No se permite vacio en el campo Correo electrónico");
            }
            if (gym.webPage.Trim() == "")
            {
                throw new Exception("No se permite vacio en el campo Página web");
            }
            if (gym.state.Trim() == "")
            {
                throw new Exception("Seleccione un estado");
            }
            // The day of the month is required only when the automatic debit is not cancelled
            // immediately. Example: cancelAutomaticDebitImmediately false with dayMonth 0 throws,
            // while true with dayMonth null passes.
            if (gym.cancelAutomaticDebitImmediately == false)
            {
                if (gym.dayMonth == null || gym.dayMonth <= 0)
                {
                    throw new Exception("No se permite vacio, cero o negativo en el campo Día del mes");
                }
            }

            // With a payment gateway set, a null or non-positive retry or periodicity is rewritten
            // to 0 on the caller's object instead of rejected, and the three URLs become
            // mandatory. Example: retry -3 becomes 0, while retry 2 stays 2. Without a gateway,
            // retry and periodicity pass through unchanged and the URLs are not checked.
            if (gym.paymentGatewayID != null)
            {
                if (gym.retry == null || gym.retry <= 0)
                {
                    gym.retry = 0;
                }
                if (gym.periodicity == null || gym.periodicity <= 0)
                {
                    gym.periodicity = 0;
                }
                if (gym.urlRegister.Trim() == "")
                {
                    throw new Exception("No se permite vacio en el campo URL de registro.");
                }
                if (gym.urlResponseShop.Trim() == "")
                {
                    throw new Exception("No se permite vacio en el campo URL de registro.");
                }
                if (gym.urlRedirectionBegin.Trim() == "")
                {
                    throw new Exception("No se permite vacio en el campo URL de registro.");
                }
            }
        }

        /// <summary>
        /// Needs an existing row with gym.cdgimnasio, which serves only as the lookup key and is
        /// never reassigned. The configuration helpers update the existing settings rows, or insert
        /// them when they are missing, so editing also repairs gyms created without them.
        /// </summary>
        public void saveEditGym(eGym gym)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                validateData(gym);

                var gimnasio = new gim_gimnasio();
                gimnasio = db.gim_gimnasio.FirstOrDefault(p => p.cdgimnasio == gym.cdgimnasio);
                if (gimnasio != null)
                {

                    // The previous training flag is saved before it is overwritten, so the routine
                    // copy below runs only when the module goes from off to on. Example: stored
                    // null or false with new value true runs the copy, while stored true with new
                    // value true skips it.
                    bool? existTraining = gimnasio.bitModuleTrainingHealth;

                    gimnasio.gim_nit = gym.NIT;
                    gimnasio.gim_nombre_gimnasio = gym.name;
                    gimnasio.gim_razon_social = gym.bussinesName;
                    gimnasio.gim_direccion = gym.address;
                    gimnasio.gim_telefono = gym.telephone;
                    gimnasio.gim_mail = gym.email;
                    gimnasio.gim_web = gym.webPage;
                    gimnasio.estado = gym.state;
                    gimnasio.IdMelleTia = gym.melletiaID;
                    gimnasio.IdRolEmpleado = 4;
                    gimnasio.gim_idclientealfanumerico = gym.clientIDAlphanumeric;
                    gimnasio.megas = gym.planForMegas;
                    gimnasio.bitLMoCom = gym.commercialModule;
                    gimnasio.bitReservasinTiq = gym.reservationWithoutTicket;
                    gimnasio.gim_bitcancelarecurrenciainmediata = gym.cancelAutomaticDebitImmediately;
                    gimnasio.gim_diascancelarecurrencia = gym.dayMonth;
                    gimnasio.gim_ConservaIgualFechaInicio = gym.keepStartDate;
                    gimnasio.gim_MostrarBtnCancelarDebitoAtomatico = gym.buttonCancelAutomaticDebit;
                    gimnasio.gim_bitPermitirReservaConVencidaSinAsistir = gym.bookAppointment;
                    gimnasio.gim_bitPermitirComprasEnLineaClientesExistentes = gym.onlineShoppingExistingClient;
                    gimnasio.paymentGatewayID = gym.paymentGatewayID;
                    gimnasio.gim_objetivosRegistro = gym.objectiveMandatory;
                    gimnasio.gim_urlRegistro = gym.urlRegister;
                    gimnasio.bitModuleTrainingHealth = gym.healthTrainingModule;
                    gimnasio.gim_PEL_PaginaRespuestaPago = gym.urlResponseShop;
                    gimnasio.gim_PaginaRedirectInicio = gym.urlRedirectionBegin;
                    gimnasio.bitVersionLite = gym.bitVersionLite;
                    // Here url_imagen is assigned before the file is written, the reverse of
                    // saveNewGym. If saveLogo throws, SubmitChanges is never reached, so the new
                    // name is not stored either.
                    if (gym.logo != "" && gym.nameLogo != "")
                    {
                        gimnasio.url_imagen = gym.nameLogo;
                        saveLogo(gym.logo, gym.nameLogo);
                    }

                    // The configuration updates go through other Bll objects and are committed
                    // before this context's SubmitChanges. An exception in the routine copy
                    // therefore leaves them applied, while the changes to the gym row are
                    // discarded.
                    editConfiguration(gym.cdgimnasio, gym.stayPlans, gym.creditInscription, gym.additionalDataSelfRegistration
                        , gym.accessControlWhiteList, gym.timeGetWhiteList, gym.timeInsertEntries, gym.timeConfiguration, gym.timeClientMessages
                        , gym.timeGetTerminals, gym.LimitNumberDaysReports);
                    editConfigurationRecurrence(gym.cdgimnasio, gym.retry, gym.periodicity);
                    if (gym.healthTrainingModule == true && (existTraining == null || existTraining == false))
                        executeSpHealthTrainingModule(gym.cdgimnasio, gym.dataBaseResource);

                    // A single SubmitChanges writes every field mapped above onto the tracked row.
                    db.SubmitChanges();
                }
                else
                {
                    // Raised only after validateData has passed, so an invalid payload for an
                    // unknown gym reports the validation error first.
                    throw new Exception("No se encontro gimnasio");
                }

            }
        }

        /// <summary>
        /// Con este metodo se encarga de guardar el logo de los gimnasios en una carpeta de la aplicación.
        /// </summary>
        /// <param name="logo">Imagen en base64</param>
        /// <param name="nameLogo">Nombre del archivo</param>
        private void saveLogo(string logo, string nameLogo)
        {
            // FromBase64String throws FormatException on malformed input before any path is built
            // or any file is touched.
            byte[] bytes = Convert.FromBase64String(logo);
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(bytes))
            {
                ms.Position = 0;
                // Decoding the bytes as an image, with image-data validation turned on, rejects
                // input that is valid base64 but not a picture.
                var image = System.Drawing.Image.FromStream(ms, true, true);
                string path = System.IO.Path.GetFullPath(HttpContext.Current.Server.MapPath("~/images/Gimnasios/"));
                // The folder path is forced to end with a separator, so the prefix test below
                // cannot accept a sibling folder whose name only starts with the same text, such
                // as Gimnasios2.
                if (!path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    path += System.IO.Path.DirectorySeparatorChar;
                string fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(path, nameLogo));
                // GetFullPath resolves any '..' segments in nameLogo. Example: '..\x.png' resolves
                // to the parent folder, fails this prefix check and throws before anything is
                // saved.
                if (!fullPath.StartsWith(path, StringComparison.OrdinalIgnoreCase))
                    throw new Exception("Nombre de archivo de logo no válido.");
                // The file is always encoded as PNG, whatever extension nameLogo carries.
                image.Save(fullPath, System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        /// <summary>
        /// Creates the recurrence row with defaults: a null retry or periodicity becomes 0,
        /// dayMonth is fixed at 0 and the retry unit is 'DIAS'. Example: retry null and periodicity
        /// 3 store retry 0 and periodicity 3.
        /// </summary>
        private void insertConfigurationRecurrence(int cdgimnasio, int? retry, int? periodicity)
        {
            PEL_ConfiguracionRecurrenciaBll bll = new PEL_ConfiguracionRecurrenciaBll(cdgimnasio);

            eConfigurationRecurrence entity = new eConfigurationRecurrence();
            entity.cdgimnasio = cdgimnasio;
            entity.retry = Convert.ToInt32(!retry.HasValue ? 0 : Convert.ToInt32(retry));
            entity.periodicity = Convert.ToInt32(!periodicity.HasValue ? 0 : Convert.ToInt32(periodicity));
            entity.dayMonth = 0;
            entity.typeRetry = "DIAS";
            bll.saveConfigurationRecurrence(entity);
        }

        /// <summary>
        /// Builds the complete eConfiguration from the flags and timing values and passes it to
        /// saveInitialConfiguration on a ConfiguracionBll bound to the same gym code.
        /// </summary>
        private void insertConfiguration(int cdgimnasio, bool stayPlans, bool creditInscription, bool additionalDataSelfRegistration
            , bool accessControlWhiteList, int timeGetWhiteList, int timeInsertEntries, int timeConfiguration, int timeClientMessages
            , int timeGetTerminals, int LimitNumberDaysReports)
        {
            eConfiguration entity = new eConfiguration()
            {
                stayPlans = stayPlans,
                creditInscription = creditInscription,
                additionalDataSelfRegistration = additionalDataSelfRegistration,
                cdgimnasio = cdgimnasio,
                accessControlWhiteList = accessControlWhiteList,
                timeGetWhiteList = timeGetWhiteList,
                timeInsertEntries = timeInsertEntries,
                timeConfiguration = timeConfiguration,
                timeClientMessages = timeClientMessages,
                timeGetTerminals = timeGetTerminals,
                intLimitNumberDaysReports = LimitNumberDaysReports
            };
            ConfiguracionBll bllConfig = new ConfiguracionBll(cdgimnasio);
            bllConfig.saveInitialConfiguration(entity);
        }

        /// <summary>
        /// Copies routines from the database named in dataBaseResource into the gym's database
        /// found through MelleTia. Any failure here propagates to saveNewGym or saveEditGym.
        /// </summary>
        private void executeSpHealthTrainingModule(int cdgimnasio, string dataBaseResource)
        {
            string destinydataBaseName = "";
            CompanyBll compBll = new CompanyBll();
            eCompany company = new eCompany();
            // The company record is read by gym code, and its MelleTia id and application id drive
            // the SOAP lookup below.
            company = compBll.get(cdgimnasio);
            wsMelleTiaSoapClient objectsws = new wsMelleTiaSoapClient();
            eConnection dataBase = new eConnection();
            // The target database is looked up by the company's MelleTia id and application id. A
            // null reply throws before anything is run.
            dataBase = objectsws.getConnectionByCompanyApplication(company.companyIDMelleTia, company.applicationID);
            if (dataBase == null)
            {
                throw new Exception("No se encontro conexion a la base de datos en melletia");
            }

            dEncriptaDesdencripta objectEncripDesen = new dEncriptaDesdencripta();
            // The reply carries the database name encrypted. It is decrypted once here and then
            // used both as a procedure parameter and to build the connection string.
            destinydataBaseName = objectEncripDesen.Desencripta(dataBase.dataBase);

            // The procedure runs on the connection string CompanyBll builds for creating
            // databases, not on this instance's data context.
            string stringConnectionMasterDestiny = compBll.getConnectionStringToCreateDataBase(destinydataBaseName);
            DataSql objectData = new DataSql(cdgimnasio);
            List<eGenericEntity> objectEntityGeneric = new List<eGenericEntity>();
            // Each eGenericEntity gives a parameter name, its SQL type in valueAux and its value
            // as text. @gymResource is the fixed value 99, and the other three come from the
            // arguments and the decrypted name.
            eGenericEntity objectEnti1 = new eGenericEntity()
            {
                valueAux = "int",
                key = "@gymResource",
                value = "99"
            };
            objectEntityGeneric.Add(objectEnti1);

            eGenericEntity objectEnti2 = new eGenericEntity()
            {
                valueAux = "int",
                key = "@gymDestiny",
                value = cdgimnasio.ToString()
            };
            objectEntityGeneric.Add(objectEnti2);

            eGenericEntity objectEnti3 = new eGenericEntity()
            {
                valueAux = "varchar",
                key = "@dataBaseDestiny",
                value = destinydataBaseName.ToString()
            };
            objectEntityGeneric.Add(objectEnti3);

            eGenericEntity objectEnti4 = new eGenericEntity()
            {
                valueAux = "varchar",
                key = "@dataBaseResource",
                value = dataBaseResource.ToString()
            };
            objectEntityGeneric.Add(objectEnti4);
            // All four parameters go to CopyRutinesFromDataBase in a single call, and any error it
            // raises propagates out of this method.
            objectData.executeNonQuery(objectEntityGeneric, "CopyRutinesFromDataBase", stringConnectionMasterDestiny);
        }

        /// <summary>
        /// Update-or-insert: when getInitialConfiguration finds a row, each passed value except
        /// cdgimnasio is copied onto it and saved through saveEditInitialConfiguration. When it
        /// returns null, insertConfiguration creates the row from the same arguments.
        /// </summary>
        private void editConfiguration(int cdgimnasio, bool stayPlans, bool creditInscription, bool additionalDataSelfRegistration
            , bool accessControlWhiteList, int timeGetWhiteList, int timeInsertEntries, int timeConfiguration, int timeClientMessages
            , int timeGetTerminals, int LimitNumberDaysReports)
        {
            eConfiguration entity = new eConfiguration();
            ConfiguracionBll bll = new ConfiguracionBll(cdgimnasio);
            entity = bll.getInitialConfiguration(cdgimnasio);
            if (entity != null)
            {
                entity.stayPlans = stayPlans;
                entity.creditInscription = creditInscription;
                entity.additionalDataSelfRegistration = additionalDataSelfRegistration;
                entity.accessControlWhiteList = accessControlWhiteList;
                entity.timeGetWhiteList = timeGetWhiteList;
                entity.timeInsertEntries = timeInsertEntries;
                entity.timeConfiguration = timeConfiguration;
                entity.timeClientMessages = timeClientMessages;
                entity.timeGetTerminals = timeGetTerminals;
                entity.intLimitNumberDaysReports = LimitNumberDaysReports;
                bll.saveEditInitialConfiguration(entity);
            }
            else
            {
                insertConfiguration(cdgimnasio, stayPlans, creditInscription, additionalDataSelfRegistration, accessControlWhiteList
                    , timeGetWhiteList, timeInsertEntries, timeConfiguration, timeClientMessages, timeGetTerminals, LimitNumberDaysReports);
            }
        }

        /// <summary>
        /// Same update-or-insert pattern for the recurrence settings. An existing row keeps its
        /// other fields and gets retry and periodicity (null becomes 0), the unit 'DIAS' and
        /// dayMonth 0. A missing row is created by insertConfigurationRecurrence with the same
        /// values.
        /// </summary>
        private void editConfigurationRecurrence(int cdgimnasio, int? retry, int? periodicity)
        {
            eConfigurationRecurrence entity = new eConfigurationRecurrence();
            PEL_ConfiguracionRecurrenciaBll bll = new PEL_ConfiguracionRecurrenciaBll(cdgimnasio);
            entity = bll.getInitialConfigurationRecurrence(cdgimnasio);
            if (entity != null)
            {
                entity.periodicity = Convert.ToInt32(!periodicity.HasValue ? 0 : Convert.ToInt32(periodicity));
                entity.retry = Convert.ToInt32(!retry.HasValue ? 0 : Convert.ToInt32(retry));
                entity.typeRetry = "DIAS";
                entity.dayMonth = 0;
                bll.saveEditInitialConfiguration(entity);
            }
            else
            {
                insertConfigurationRecurrence(cdgimnasio, retry, periodicity);
            }
        }

        /// <summary>
        /// Copies a fixed list of fields from entity onto the stored row, saves it, and records an
        /// audit movement holding JSON snapshots from before and after. It returns the argument,
        /// not the stored row. Fields not in the list, such as paymentGatewayID, the design colours
        /// or the recurrence cancellation settings, keep their stored values.
        /// </summary>
        public gim_gimnasio Update(gim_gimnasio entity)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                gim_gimnasio gim = new gim_gimnasio();
                gim = db.gim_gimnasio.FirstOrDefault(p => p.cdgimnasio == entity.cdgimnasio);
                MovementsBll mbll = new MovementsBll(entity.cdgimnasio);
                string Identificacion = mbll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_gimnasio> converter = new ConvertEntityToJSON<gim_gimnasio>();
                if (gim != null)
                {
                    // The old snapshot has to be serialised before the assignments below, because
                    // gim is the tracked row that they change.
                    string jsonOld = converter.GetJSONFromEntity(gim);
                    gim.bitLMoCom = entity.bitLMoCom;
                    gim.bitReservasinTiq = entity.bitReservasinTiq;
                    gim.bool_modificado_replica = entity.bool_modificado_replica;
                    gim.codigo = entity.codigo;
                    gim.estado = entity.estado;
                    gim.gim_acmolius = entity.gim_acmolius;
                    gim.gim_ban_codsuper = entity.gim_ban_codsuper;
                    gim.gim_celular = entity.gim_celular;
                    gim.gim_ciudad = entity.gim_ciudad;
                    gim.gim_claveFTP = entity.gim_claveFTP;
                    gim.gim_codredeban = entity.gim_codredeban;
                    gim.gim_con_act = entity.gim_con_act;
                    gim.gim_con_mes = entity.gim_con_mes;
                    gim.gim_cupo = entity.gim_cupo;
                    gim.gim_cupos_spinning = entity.gim_cupos_spinning;
                    gim.gim_departamento = entity.gim_departamento;
                    gim.gim_dias_cortesia = entity.gim_dias_cortesia;
                    gim.gim_dias_f = entity.gim_dias_f;
                    gim.gim_direccion = entity.gim_direccion;
                    gim.gim_fax = entity.gim_fax;
                    gim.gim_fec_pro = entity.gim_fec_pro;
                    gim.gim_firma_mail = entity.gim_firma_mail;
                    gim.gim_indVersActulizada = entity.gim_indVersActulizada;
                    gim.gim_indVersXmlActual = entity.gim_indVersXmlActual;
                    gim.gim_logo = entity.gim_logo;
                    gim.gim_mail = entity.gim_mail;
                    gim.gim_mensaje_mail = entity.gim_mensaje_mail;
                    gim.gim_modificado = entity.gim_modificado;
                    gim.gim_nit = entity.gim_nit;
                    gim.gim_nombre_gimnasio = entity.gim_nombre_gimnasio;
                    gim.gim_razon_social = entity.gim_razon_social;
                    gim.gim_represen = entity.gim_represen;
                    gim.gim_rutaXML = entity.gim_rutaXML;
                    gim.gim_sede = entity.gim_sede;
                    gim.gim_servidorFTP = entity.gim_servidorFTP;
                    gim.gim_smtp = entity.gim_smtp;
                    gim.gim_strnulius = entity.gim_strnulius;
                    gim.gim_sucursal = entity.gim_sucursal;
                    gim.gim_telefono = entity.gim_telefono;
                    gim.gim_telefono2 = entity.gim_telefono2;
                    gim.gim_tiq_cortesia = entity.gim_tiq_cortesia;
                    gim.gim_UltfechaGenXlm = entity.gim_UltfechaGenXlm;
                    gim.gim_UsuarioFTP = entity.gim_UsuarioFTP;
                    gim.gim_web = entity.gim_web;
                    gim.IdRolCliente = entity.IdRolCliente;
                    gim.IdRolEmpleado = entity.IdRolEmpleado;
                    gim.IdMelleTia = entity.IdMelleTia;
                    gim.megas = entity.megas;
                    gim.url_imagen = entity.url_imagen;


                    gim.gim_bitgeneracion_cortesia = entity.gim_bitgeneracion_cortesia;
                    gim.gim_bitcortesia_con_facturas_anteriores = entity.gim_bitcortesia_con_facturas_anteriores;
                    gim.gim_codigo_plan_generacion_cortesias = entity.gim_codigo_plan_generacion_cortesias;
                    gim.gim_numero_cortesias_cliente = entity.gim_numero_cortesias_cliente;
                    gim.gim_inicio_cortesias_web = entity.gim_inicio_cortesias_web;

                    gim.BitNumerodeCortesiasXCliente = entity.BitNumerodeCortesiasXCliente;
                    gim.NumerodeCortesiasXCliente = entity.NumerodeCortesiasXCliente;
                    gim.BitEvaluarPeriododeCortesias = entity.BitEvaluarPeriododeCortesias;
                    gim.NumerodePeriodosEvaluarenCortesias = entity.NumerodePeriodosEvaluarenCortesias;
                    db.SubmitChanges();
                    // The new snapshot is taken after SubmitChanges, so a failed save throws
                    // before any movement is recorded.
                    string jsonNew = converter.GetJSONFromEntity(gim);
                    // Records an update ('U') on gim_gimnasio for this gym code, holding both
                    // snapshots.
                    mbll.InsertMovement("gim_gimnasio", "Gimnasio", "U", gim.cdgimnasio, jsonOld, jsonNew);
                }
                else
                    throw new Exception("No se encontró el gimnasio con CDGIMNASIO " + entity.cdgimnasio + " para actualizar.");

                return entity;
            }
        }

        /// <summary>
        /// Copies the listed fields onto the row matched by MelleTia id. No movement is recorded
        /// here, unlike Update.
        /// </summary>
        public gim_gimnasio UpdateWithIdsb(gim_gimnasio entity)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                gim_gimnasio gim = new gim_gimnasio();
                // Looks up by IdMelleTia, but compares it with entity.cdgimnasio. Callers must put
                // the MelleTia id in cdgimnasio for the right row to be found.
                gim = db.gim_gimnasio.FirstOrDefault(p => p.IdMelleTia == entity.cdgimnasio);
                if (gim != null)
                {
                    gim.bitLMoCom = entity.bitLMoCom;
                    gim.bitReservasinTiq = entity.bitReservasinTiq;
                    gim.bool_modificado_replica = entity.bool_modificado_replica;
                    gim.codigo = entity.codigo;
                    gim.estado = entity.estado;
                    gim.gim_acmolius = entity.gim_acmolius;
                    gim.gim_ban_codsuper = entity.gim_ban_codsuper;
                    gim.gim_celular = entity.gim_celular;
                    gim.gim_ciudad = entity.gim_ciudad;
                    gim.gim_claveFTP = entity.gim_claveFTP;
                    gim.gim_codredeban = entity.gim_codredeban;
                    gim.gim_con_act = entity.gim_con_act;
                    gim.gim_con_mes = entity.gim_con_mes;
                    gim.gim_cupo = entity.gim_cupo;
                    gim.gim_cupos_spinning = entity.gim_cupos_spinning;
                    gim.gim_departamento = entity.gim_departamento;
                    gim.gim_dias_cortesia = entity.gim_dias_cortesia;
                    gim.gim_dias_f = entity.gim_dias_f;
                    gim.gim_direccion = entity.gim_direccion;
                    gim.gim_fax = entity.gim_fax;
                    gim.gim_fec_pro = entity.gim_fec_pro;
                    gim.gim_firma_mail = entity.gim_firma_mail;
                    gim.gim_indVersActulizada = entity.gim_indVersActulizada;
                    gim.gim_indVersXmlActual = entity.gim_indVersXmlActual;
                    gim.gim_logo = entity.gim_logo;
                    gim.gim_mail = entity.gim_mail;
                    gim.gim_mensaje_mail = entity.gim_mensaje_mail;
                    gim.gim_modificado = entity.gim_modificado;
                    gim.gim_nit = entity.gim_nit;
                    gim.gim_nombre_gimnasio = entity.gim_nombre_gimnasio;
                    gim.gim_razon_social = entity.gim_razon_social;
                    gim.gim_represen = entity.gim_represen;
                    gim.gim_rutaXML = entity.gim_rutaXML;
                    gim.gim_sede = entity.gim_sede;
                    gim.gim_servidorFTP = entity.gim_servidorFTP;
                    gim.gim_smtp = entity.gim_smtp;
                    gim.gim_strnulius = entity.gim_strnulius;
                    gim.gim_sucursal = entity.gim_sucursal;
                    gim.gim_telefono = entity.gim_telefono;
                    gim.gim_telefono2 = entity.gim_telefono2;
                    gim.gim_tiq_cortesia = entity.gim_tiq_cortesia;
                    gim.gim_UltfechaGenXlm = entity.gim_UltfechaGenXlm;
                    gim.gim_UsuarioFTP = entity.gim_UsuarioFTP;
                    gim.gim_web = entity.gim_web;
                    gim.IdRolCliente = entity.IdRolCliente;
                    gim.IdRolEmpleado = entity.IdRolEmpleado;
                    // IdMelleTia is overwritten from entity.IdMelleTia, while the row was found
                    // through entity.cdgimnasio. Unless the id is meant to change, the two values
                    // need to agree.
                    gim.IdMelleTia = entity.IdMelleTia;
                    gim.megas = entity.megas;
                    gim.url_imagen = entity.url_imagen;


                    gim.gim_bitgeneracion_cortesia = entity.gim_bitgeneracion_cortesia;
                    gim.gim_bitcortesia_con_facturas_anteriores = entity.gim_bitcortesia_con_facturas_anteriores;
                    gim.gim_codigo_plan_generacion_cortesias = entity.gim_codigo_plan_generacion_cortesias;
                    gim.gim_numero_cortesias_cliente = entity.gim_numero_cortesias_cliente;
                    gim.gim_inicio_cortesias_web = entity.gim_inicio_cortesias_web;
                    // Unlike Update, this copies the two recurrence cancellation fields and leaves
                    // out the courtesy-count fields.
                    gim.gim_bitcancelarecurrenciainmediata = entity.gim_bitcancelarecurrenciainmediata;
                    gim.gim_diascancelarecurrencia = entity.gim_diascancelarecurrencia;
                    db.SubmitChanges();
                }
                else
                    throw new Exception("No se encontró el gimnasio con CDGIMNASIO " + entity.cdgimnasio + " para actualizar.");

                return entity;
            }
        }

        /// <summary>
        /// Sets estado to the literal 'Inactivo' and returns true whenever it completes. No
        /// movement is recorded, and the row must exist for the assignment to succeed.
        /// </summary>
        public bool CambiarEstado(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                gim_gimnasio gim = new gim_gimnasio();
                gim = db.gim_gimnasio.FirstOrDefault(p => p.cdgimnasio == cdgimnasio);
                gim.estado = "Inactivo";
                db.SubmitChanges();
                return true;
            }
        }
        
        /// <summary>
        /// Cambiar el diseño de la Aplicación, tomando los datos de gim_gimnasio.
        /// </summary>
        /// <param name="entity">Gimnasio con los datos del diseño</param>
        public bool CambiarDiseno(gim_gimnasio entity)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                gim_gimnasio gim = new gim_gimnasio();
                gim = db.gim_gimnasio.FirstOrDefault(p => p.cdgimnasio == entity.cdgimnasio);
                // The old snapshot is a separate eGymToMovement built before any assignment, so
                // later changes to the tracked row do not affect it.
                eGymToMovement oldGym = GetEntityToMovement(gim);
                if (gim != null)
                {
                    if (entity.url_imagen != "")
                    {
                        gim.url_imagen = entity.url_imagen;
                    }
                    if (entity.gim_imagen_fondo != "")
                    {
                        gim.gim_imagen_fondo = entity.gim_imagen_fondo;
                    }

                    if (entity.gim_posicion_imagen_fondo != null)
                    {
                        gim.gim_posicion_imagen_fondo = entity.gim_posicion_imagen_fondo;
                    }

                    if (entity.gim_tipoletra != "Seleccionar") gim.gim_tipoletra = entity.gim_tipoletra;

                    MovementsBll mbll = new MovementsBll(gim.cdgimnasio);
                    string Identificacion = mbll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                    ConvertEntityToJSON<eGymToMovement> converter = new ConvertEntityToJSON<eGymToMovement>();
                    string jsonOld = converter.GetJSONFromEntity(oldGym);
                    gim.gim_colorbarrainf = entity.gim_colorbarrainf;
                    gim.gim_colortextobarrainf = entity.gim_colortextobarrainf;
                    gim.gim_colorbarrasup = entity.gim_colorbarrasup;
                    gim.gim_colortextobarrasup = entity.gim_colortextobarrasup;
                    gim.gim_colormenu = entity.gim_colormenu;
                    gim.gim_colortextomenu = entity.gim_colortextomenu;
                    gim.gim_colorboton = entity.gim_colorboton;
                    gim.gim_colortextoboton = entity.gim_colortextoboton;
                    gim.gim_colorletra = entity.gim_colorletra;
                    gim.gim_coloriconomenu = entity.gim_coloriconomenu;
                    db.SubmitChanges();
                    // The new snapshot uses the same projection as the old one, so the two JSON
                    // strings can be compared field by field in the movement record.
                    string jsonNew = converter.GetJSONFromEntity(GetEntityToMovement(gim));
                    mbll.InsertMovement("gim_gimnasio", "Gimnasio", "U", gim.cdgimnasio, jsonOld, jsonNew);
                }
                else
                    throw new Exception("No se encontró el gimnasio con CDGIMNASIO " + entity.cdgimnasio + " para actualizar.");

                return true;
            }
        }

        /// <summary>
        /// Copies the stored row's values into a new eGymToMovement for the audit JSON. Because the
        /// values go into a separate object, a snapshot taken before edits stays as it was when the
        /// tracked row changes later. A new column appears in movement records only after it is
        /// added to this list.
        /// </summary>
        private eGymToMovement GetEntityToMovement(gim_gimnasio gimnasio)
        {
            eGymToMovement newGym = new eGymToMovement()
            {
                bitLMoCom = gimnasio.bitLMoCom,
                bitModuleTrainingHealth = gimnasio.bitModuleTrainingHealth,
                bitRequiredSurvey = gimnasio.bitRequiredSurvey,
                bitReservasinTiq = gimnasio.bitReservasinTiq,
                bool_modificado_replica = gimnasio.bool_modificado_replica,
                cdgimnasio = gimnasio.cdgimnasio,
                codigo = gimnasio.codigo,
                estado = gimnasio.estado,
                gim_acmolius = gimnasio.gim_acmolius,
                gim_ban_codsuper = gimnasio.gim_ban_codsuper,
                gim_bitcancelarecurrenciainmediata = gimnasio.gim_bitcancelarecurrenciainmediata,
                gim_bitcortesia_con_facturas_anteriores = gimnasio.gim_bitcortesia_con_facturas_anteriores,
                gim_bitgeneracion_cortesia = gimnasio.gim_bitgeneracion_cortesia,
                gim_bitPermitirComprasEnLineaClientesExistentes = gimnasio.gim_bitPermitirComprasEnLineaClientesExistentes,
                gim_bitPermitirReservaConVencidaSinAsistir = gimnasio.gim_bitPermitirReservaConVencidaSinAsistir,
                gim_celular = gimnasio.gim_celular,
                gim_ciudad = gimnasio.gim_ciudad,
                gim_claveFTP = gimnasio.gim_claveFTP,
                gim_codigo_plan_generacion_cortesias = gimnasio.gim_codigo_plan_generacion_cortesias,
                gim_codredeban = gimnasio.gim_codredeban,
                gim_colorbarrainf = gimnasio.gim_colorbarrainf,
                gim_colorbarrasup = gimnasio.gim_colorbarrasup,
                gim_colorboton = gimnasio.gim_colorboton,
                gim_coloriconomenu = gimnasio.gim_coloriconomenu,
                gim_colorletra = gimnasio.gim_colorletra,
                gim_colormenu = gimnasio.gim_colormenu,
                gim_colortextobarrainf = gimnasio.gim_colortextobarrainf,
                gim_colortextobarrasup = gimnasio.gim_colortextobarrasup,
                gim_colortextoboton = gimnasio.gim_colortextoboton,
                gim_colortextomenu = gimnasio.gim_colortextomenu,
                gim_ConservaIgualFechaInicio = gimnasio.gim_ConservaIgualFechaInicio,
                gim_con_act = gimnasio.gim_con_act,
                gim_con_mes = gimnasio.gim_con_mes,
                gim_cupo = gimnasio.gim_cupo,
                gim_cupos_spinning = gimnasio.gim_cupos_spinning,
                gim_departamento = gimnasio.gim_departamento,
                gim_diascancelarecurrencia = gimnasio.gim_diascancelarecurrencia,
                gim_dias_cortesia = gimnasio.gim_dias_cortesia,
                gim_dias_f = gimnasio.gim_dias_f,
                gim_direccion = gimnasio.gim_direccion,
                gim_ExigirAcudienteMenorDeEdad = gimnasio.gim_ExigirAcudienteMenorDeEdad,
                gim_FacturaAlAcudiente = gimnasio.gim_FacturaAlAcudiente,
                gim_fax = gimnasio.gim_fax,
                gim_fec_pro = gimnasio.gim_fec_pro,
                gim_firma_mail = gimnasio.gim_firma_mail,
                gim_idclientealfanumerico = gimnasio.gim_idclientealfanumerico,
                gim_imagen_fondo = gimnasio.gim_imagen_fondo,
                gim_indVersActulizada = gimnasio.gim_indVersActulizada,
                gim_indVersXmlActual = gimnasio.gim_indVersXmlActual,
                gim_inicio_cortesias_web = gimnasio.gim_inicio_cortesias_web,
                gim_intMayoriaDeEdad = gimnasio.gim_intMayoriaDeEdad,
                gim_logo = gimnasio.gim_logo,
                gim_mail = gimnasio.gim_mail,
                gim_mensaje_mail = gimnasio.gim_mensaje_mail,
                gim_modificado = gimnasio.gim_modificado,
                gim_MostrarBtnCancelarDebitoAtomatico = gimnasio.gim_MostrarBtnCancelarDebitoAtomatico,
                gim_newmodulomedico = gimnasio.gim_newmodulomedico,
                gim_nit = gimnasio.gim_nit,
                gim_nombre_gimnasio = gimnasio.gim_nombre_gimnasio,
                gim_numero_cortesias_cliente = gimnasio.gim_numero_cortesias_cliente,
                gim_objetivosRegistro = gimnasio.gim_objetivosRegistro,
                gim_PaginaRedirectInicio = gimnasio.gim_PaginaRedirectInicio,
                gim_PEL_PaginaRespuestaPago = gimnasio.gim_PEL_PaginaRespuestaPago,
                gim_posicion_imagen_fondo = gimnasio.gim_posicion_imagen_fondo,
                gim_razon_social = gimnasio.gim_razon_social,
                gim_represen = gimnasio.gim_represen,
                gim_rutaXML = gimnasio.gim_rutaXML,
                gim_sede = gimnasio.gim_sede,
                gim_servidorFTP = gimnasio.gim_servidorFTP,
                gim_smtp = gimnasio.gim_smtp,
                gim_strnulius = gimnasio.gim_strnulius,
                gim_sucursal = gimnasio.gim_sucursal,
                gim_telefono = gimnasio.gim_telefono,
                gim_telefono2 = gimnasio.gim_telefono2,
                gim_tipoletra = gimnasio.gim_tipoletra,
                gim_tiq_cortesia = gimnasio.gim_tiq_cortesia,
                gim_UltfechaGenXlm = gimnasio.gim_UltfechaGenXlm,
                gim_urlRegistro = gimnasio.gim_urlRegistro,
                gim_UsuarioFTP = gimnasio.gim_UsuarioFTP,
                gim_web = gimnasio.gim_web,
                IdRolCliente = gimnasio.IdRolCliente,
                IdRolEmpleado = gimnasio.IdRolEmpleado,
                IdMelleTia = gimnasio.IdMelleTia,
                megas = gimnasio.megas,
                paymentGatewayID = gimnasio.paymentGatewayID,
                url_imagen = gimnasio.url_imagen
            };
            return newGym;
        }
        
        /// <summary>
        /// Returns path + url when a HEAD request to it gets a response, and the empty string when
        /// the request fails with WebException, which also covers HTTP error statuses such as 404.
        /// Other errors, such as a malformed URL rejected by WebRequest.Create, propagate to the
        /// caller.
        /// </summary>
        public string RutaImg(string path, string url)
        {
            string rutaImg = path + url;
            HttpWebResponse response = null;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(rutaImg);
            request.Method = "HEAD";
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException)
            {
            }

            if (response != null)
            {
                // Only a successful response gets this far. It is closed to release the
                // connection, and its content is never read.
                response.Close();
                return rutaImg;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Opens a new GimnasioBll bound to idGym, so the lookup uses that gym's context instead of
        /// this instance's. Returns true when a row with that code exists there.
        /// </summary>
        public bool ValidateGym(int idGym)
        {
            GimnasioBll gymBll = new GimnasioBll(idGym);
            gim_gimnasio gymInfo = new gim_gimnasio();
            gymInfo = gymBll.GetGymById(idGym);
            if (gymInfo == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Valida que no exista otro gimnasio con el mismo código.
        /// </summary>
        /// <param name="cdgimnasio">Código del gimnasio</param>
        /// <param name="db">Contexto de datos</param>
        public void validateUniqueRecord(int cdgimnasio, AbstractEntityDataContext db)
        {
            // Takes the caller's context so that saveNewGym checks for the code and then inserts
            // through the same context.
            var gimnasios = db.gim_gimnasio.Where(gym => gym.cdgimnasio == cdgimnasio).FirstOrDefault();
            if (gimnasios != null)
                throw new Exception("Ya existe un gimnasio con el código " + cdgimnasio + " asociado.");
        }

        /// <summary>
        /// Proceso para retornar el estado del Personal de algun gimnasio
        /// </summary>
        /// <param name="cdgym">Codigo del gimnasio que se quiera consultar</param>
        public bool getEmpleadoEnablePersonalizados(int cdgym)
        {
            // Calls spUSUARIOS_SYLATO on the admin connection with the action name and an empty
            // document, then reads bitEmpleadoApp from the first row. An empty result gives false.
            var strConexion = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();

            using (SqlConnection conn = new SqlConnection(strConexion))
            {
                conn.Open();

                using (SqlCommand comm = new SqlCommand("spUSUARIOS_SYLATO", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.CommandTimeout = 0;
                    comm.Parameters.AddWithValue("@cdgimansio", cdgym);
                    comm.Parameters.AddWithValue("@documento", "");
                    comm.Parameters.AddWithValue("@Accion", "GetEstado_bitEmpleado_APP");

                    using (SqlDataAdapter da = new SqlDataAdapter(comm))
                    {
                        DataTable tbl = new DataTable();
                        da.Fill(tbl);
                        // The explicit Dispose and Close calls end the connection before the row
                        // is read. tbl is a disconnected DataTable, so it can still be read
                        // afterwards, and the disposal at the end of the using blocks has no
                        // further effect.
                        da.Dispose();

                        comm.Dispose();
                        conn.Close();
                        conn.Dispose();

                        if (tbl.Rows.Count == 0)
                        {
                            return false;
                        }
                        else
                        {
                            // A DataRow returns DBNull, not null, for an empty column.
                            // DBNull.ToString() gives '', so the second test maps it to 0 and
                            // Convert.ToBoolean returns false. Example: DBNull gives false, and a
                            // bit value of true gives true.
                            var result = Convert.ToBoolean(tbl.Rows[0]["bitEmpleadoApp"] == null ? 0 : tbl.Rows[0]["bitEmpleadoApp"].ToString() == "" ? 0 : tbl.Rows[0]["bitEmpleadoApp"]);
                            return result;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Metodo para obtener la versión de prueba de los gimnasio
        /// </summary>
        /// <param name="cdgym">Codigo del gimnasio</param>
        public DataTable getVersionPrueba(int cdgym)
        {
            // Reads from the admin database named by "strConexionSYLATOAdmin", not from the gym's own
            // context.
            var strConexion = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();

            using (SqlConnection conn = new SqlConnection(strConexion))
            {
                conn.Open();
                // Returns the procedure's whole result table unchanged, even when it is empty.
                // Callers interpret its columns.
                using (SqlCommand comm = new SqlCommand("spVersionPrueba_SYLATO", conn))
                {
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.CommandTimeout = 0;
                    comm.Parameters.AddWithValue("@cdgimansio", cdgym);
                    using (SqlDataAdapter da = new SqlDataAdapter(comm))
                    {
                        DataTable tbl = new DataTable();
                        da.Fill(tbl);
                        da.Dispose();
                        comm.Dispose();
                        conn.Close();
                        conn.Dispose();

                        return tbl;
                    }
                }
            }
        }

        /// <summary>
        /// Retorna la imagen de un cliente en base a la identificacion y cdgym
        /// </summary>
        /// <param name="idClient">Identificación del cliente</param>
        /// <param name="cdgimnasio">Código del gimnasio</param>
        public string getUrlImageClient(string idClient, int cdgimnasio)
        {
            // The first candidate is the photo file named after the client inside the gym's
            // folder, and a HEAD request checks whether it can be fetched.
            string pathBaseClie = ConfigurationManager.AppSettings["path"].ToString() + "/images/FotosUsuarios/" + cdgimnasio + "/" + idClient + ".jpg";
            HttpWebResponse response = null;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(pathBaseClie);
            request.Method = "HEAD";

            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException)
            {
                // On WebException the result first falls back to the default user icon. If the
                // client row exists and has a stored photo, it switches instead to a data URI that
                // embeds that photo as base64 labelled image/png.
                ClientesBll client = new ClientesBll(cdgimnasio);
                var itemClient = client.GetClienteByIdentificacionYGym(idClient, cdgimnasio);
                pathBaseClie = ConfigurationManager.AppSettings["path"].ToString() + "/images/MenuNuevo/Usuario.png";
                string urlImageClient = "";
                if (itemClient != null)
                {
                    if (itemClient.cli_foto != null)
                    {
                        urlImageClient = "data:image/png;base64," + Convert.ToBase64String(itemClient.cli_foto.ToArray());
                        pathBaseClie = urlImageClient;
                    }
                }
            }
            finally
            {
                // The finally block closes a successful response. On the fallback path response is
                // still null, so nothing is closed. Exceptions other than WebException propagate
                // after this block.
                if (response != null)
                {
                    response.Close();
                }
            }
            return pathBaseClie;
        }

        /// <summary>
        /// Lightweight projection with only identity and contact fields, turning null strings into
        /// ''. Returns null when the code is unknown, and the other eGym fields keep their
        /// defaults.
        /// </summary>
        public eGym geteGymByID(int ID)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {

                var Gym = db.gim_gimnasio.Where(g => g.cdgimnasio == ID)
                    .Select(g =>
                    new eGym()
                    {

                        NIT = g.gim_nit == null ? "" : g.gim_nit,
                        name = g.gim_nombre_gimnasio == null ? "" : g.gim_nombre_gimnasio,
                        bussinesName = g.gim_razon_social == null ? "" : g.gim_razon_social,
                        address = g.gim_direccion == null ? "" : g.gim_direccion,
                        telephone = g.gim_telefono == null ? "" : g.gim_telefono,
                        email = g.gim_mail == null ? "" : g.gim_mail,
                        cdgimnasio = g.cdgimnasio,
                        state = g.estado == null ? "" : g.estado
                    }).FirstOrDefault();
                return Gym;
            }

        }

        /// <summary>
        /// Builds the full edit model. The flags and the report limit come from ConfiguracionBll,
        /// and retry and periodicity from PEL_ConfiguracionRecurrenciaBll. Each defaults to false
        /// or 0 when no row exists. The gym row is then joined with tblConfiguracion for the timing
        /// values.
        /// </summary>
        public eGym getDataeGymByID(int ID)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                bool stayPlans = false;
                bool creditInscription = false;
                int intLimitNumberDaysReports = 0;
                bool additionalDataSelfRegistration = false;
                eConfiguration entityConfiguration = new eConfiguration();
                ConfiguracionBll bllconfiguration = new ConfiguracionBll(ID);
                entityConfiguration = bllconfiguration.getInitialConfiguration(ID);
                if (entityConfiguration != null)
                {
                    stayPlans = entityConfiguration.stayPlans;
                    creditInscription = entityConfiguration.creditInscription;
                    additionalDataSelfRegistration = entityConfiguration.additionalDataSelfRegistration;
                    intLimitNumberDaysReports = entityConfiguration.intLimitNumberDaysReports;
                }

                eConfigurationRecurrence entityConfigurationRecurrence = new eConfigurationRecurrence();
                PEL_ConfiguracionRecurrenciaBll day = new PEL_ConfiguracionRecurrenciaBll(ID);
                entityConfigurationRecurrence = day.getInitialConfigurationRecurrence(ID);
                int retry = 0;
                int periodicity = 0;
                if (entityConfigurationRecurrence != null)
                {
                    retry = entityConfigurationRecurrence.retry;
                    periodicity = entityConfigurationRecurrence.periodicity;
                }

                // Both projections take listPayment from this PaymentGatewayBll. They also build
                // logo from the current request, so HttpContext.Current must be set: with site
                // root R and application path A, logo becomes R + A + '/images/Gimnasios/' +
                // url_imagen.
                PaymentGatewayBll objPaymentBll = new PaymentGatewayBll(ID);
                // Inner join: a gym with no tblConfiguracion row gives no result here, which is
                // the case the fallback query below handles. If several configuration rows match,
                // FirstOrDefault keeps one of them.
                var Gym = db.gim_gimnasio.Join(db.tblConfiguracion, g => g.cdgimnasio, con => con.cdgimnasio, (g, con) => new { g, con })
                    .Where(g => g.g.cdgimnasio == ID)
                    .Select(g =>
                    new eGym()
                    {

                        NIT = g.g.gim_nit == null ? "" : g.g.gim_nit,
                        name = g.g.gim_nombre_gimnasio == null ? "" : g.g.gim_nombre_gimnasio,
                        bussinesName = g.g.gim_razon_social == null ? "" : g.g.gim_razon_social,
                        address = g.g.gim_direccion == null ? "" : g.g.gim_direccion,
                        telephone = g.g.gim_telefono == null ? "" : g.g.gim_telefono,
                        email = g.g.gim_mail == null ? "" : g.g.gim_mail,
                        webPage = g.g.gim_web == null ? "" : g.g.gim_web,
                        state = g.g.estado == null ? "" : g.g.estado,
                        paymentGatewayID = g.g.paymentGatewayID,
                        cdgimnasio = g.g.cdgimnasio,
                        melletiaID = g.g.IdMelleTia == null ? 0 : Convert.ToInt32(g.g.IdMelleTia),
                        planForMegas = g.g.megas,
                        commercialModule = g.g.bitLMoCom == null ? false : Convert.ToBoolean(g.g.bitLMoCom),
                        reservationWithoutTicket = g.g.bitReservasinTiq == null ? false : Convert.ToBoolean(g.g.bitReservasinTiq),
                        clientIDAlphanumeric = g.g.gim_idclientealfanumerico == null ? false : Convert.ToBoolean(g.g.gim_idclientealfanumerico),
                        keepStartDate = g.g.gim_ConservaIgualFechaInicio == null ? false : Convert.ToBoolean(g.g.gim_ConservaIgualFechaInicio),
                        cancelAutomaticDebitImmediately = g.g.gim_bitcancelarecurrenciainmediata == null ? false : Convert.ToBoolean(g.g.gim_bitcancelarecurrenciainmediata),
                        dayMonth = g.g.gim_diascancelarecurrencia,
                        buttonCancelAutomaticDebit = g.g.gim_MostrarBtnCancelarDebitoAtomatico == null ? false : Convert.ToBoolean(g.g.gim_MostrarBtnCancelarDebitoAtomatico),
                        bookAppointment = g.g.gim_bitPermitirReservaConVencidaSinAsistir == null ? false : Convert.ToBoolean(g.g.gim_bitPermitirReservaConVencidaSinAsistir),
                        onlineShoppingExistingClient = g.g.gim_bitPermitirComprasEnLineaClientesExistentes == null ? false : Convert.ToBoolean(g.g.gim_bitPermitirComprasEnLineaClientesExistentes),
                        stayPlans = stayPlans,
                        creditInscription = creditInscription,
                        additionalDataSelfRegistration = additionalDataSelfRegistration,
                        objectiveMandatory = g.g.gim_objetivosRegistro == null ? false : Convert.ToBoolean(g.g.gim_objetivosRegistro),
                        retry = retry,
                        periodicity = periodicity,
                        urlRegister = g.g.gim_urlRegistro,
                        urlResponseShop = g.g.gim_PEL_PaginaRespuestaPago,
                        urlRedirectionBegin = g.g.gim_PaginaRedirectInicio,
                        healthTrainingModule = g.g.bitModuleTrainingHealth == null ? false : Convert.ToBoolean(g.g.bitModuleTrainingHealth),
                        logo = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/images/Gimnasios/" + g.g.url_imagen,
                        listPayment = objPaymentBll.getListPaymentGateway(),
                        accessControlWhiteList = g.con.bitIngressWhiteList ?? false,
                        timeClientMessages = g.con.intTimeGetClientMessages ?? 0,
                        timeConfiguration = g.con.intTimeGetConfiguration ?? 0,
                        timeGetTerminals = g.con.intTimeGetTerminal ?? 0,
                        timeGetWhiteList = g.con.intTimeGetWhiteList ?? 0,
                        timeInsertEntries = g.con.intTimeInsertEntries ?? 0,
                        LimitNumberDaysReports = intLimitNumberDaysReports,
                        bitVersionLite = g.g.bitVersionLite == null ? false : Convert.ToBoolean(g.g.bitVersionLite)

                    }).FirstOrDefault();
                // Fallback without the join. It maps the same gym fields, fixes the timing values
                // at 0 and the whitelist access flag at false, and does not set bitVersionLite.
                // The method returns null only when no gym has this code.
                if (Gym == null)
                {
                    Gym = db.gim_gimnasio.Where(g => g.cdgimnasio == ID)
                    .Select(g =>
                    new eGym()
                    {

                        NIT = g.gim_nit == null ? "" : g.gim_nit,
                        name = g.gim_nombre_gimnasio == null ? "" : g.gim_nombre_gimnasio,
                        bussinesName = g.gim_razon_social == null ? "" : g.gim_razon_social,
                        address = g.gim_direccion == null ? "" : g.gim_direccion,
                        telephone = g.gim_telefono == null ? "" : g.gim_telefono,
                        email = g.gim_mail == null ? "" : g.gim_mail,
                        webPage = g.gim_web == null ? "" : g.gim_web,
                        state = g.estado == null ? "" : g.estado,
                        paymentGatewayID = g.paymentGatewayID,
                        cdgimnasio = g.cdgimnasio,
                        melletiaID = g.IdMelleTia == null ? 0 : Convert.ToInt32(g.IdMelleTia),
                        planForMegas = g.megas,
                        commercialModule = g.bitLMoCom == null ? false : Convert.ToBoolean(g.bitLMoCom),
                        reservationWithoutTicket = g.bitReservasinTiq == null ? false : Convert.ToBoolean(g.bitReservasinTiq),
                        clientIDAlphanumeric = g.gim_idclientealfanumerico == null ? false : Convert.ToBoolean(g.gim_idclientealfanumerico),
                        keepStartDate = g.gim_ConservaIgualFechaInicio == null ? false : Convert.ToBoolean(g.gim_ConservaIgualFechaInicio),
                        cancelAutomaticDebitImmediately = g.gim_bitcancelarecurrenciainmediata == null ? false : Convert.ToBoolean(g.gim_bitcancelarecurrenciainmediata),
                        dayMonth = g.gim_diascancelarecurrencia,
                        buttonCancelAutomaticDebit = g.gim_MostrarBtnCancelarDebitoAtomatico == null ? false : Convert.ToBoolean(g.gim_MostrarBtnCancelarDebitoAtomatico),
                        bookAppointment = g.gim_bitPermitirReservaConVencidaSinAsistir == null ? false : Convert.ToBoolean(g.gim_bitPermitirReservaConVencidaSinAsistir),
                        onlineShoppingExistingClient = g.gim_bitPermitirComprasEnLineaClientesExistentes == null ? false : Convert.ToBoolean(g.gim_bitPermitirComprasEnLineaClientesExistentes),
                        stayPlans = stayPlans,
                        creditInscription = creditInscription,
                        additionalDataSelfRegistration = additionalDataSelfRegistration,
                        objectiveMandatory = g.gim_objetivosRegistro == null ? false : Convert.ToBoolean(g.gim_objetivosRegistro),
                        retry = retry,
                        periodicity = periodicity,
                        urlRegister = g.gim_urlRegistro,
                        urlResponseShop = g.gim_PEL_PaginaRespuestaPago,
                        urlRedirectionBegin = g.gim_PaginaRedirectInicio,
                        healthTrainingModule = g.bitModuleTrainingHealth == null ? false : Convert.ToBoolean(g.bitModuleTrainingHealth),
                        logo = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/images/Gimnasios/" + g.url_imagen,
                        listPayment = objPaymentBll.getListPaymentGateway(),
                        accessControlWhiteList = false,
                        timeClientMessages = 0,
                        timeConfiguration = 0,
                        timeGetTerminals = 0,
                        timeGetWhiteList = 0,
                        timeInsertEntries = 0,
                        LimitNumberDaysReports = intLimitNumberDaysReports
                    }).FirstOrDefault();
                }
                return Gym;
            }

        }

    }
}
