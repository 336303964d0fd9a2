/*
 * Persists self-registered clients and their login users, and generates the invoice after a
 * payment. SaveClient rejects clients that are already active or already have a plan. It then
 * either reactivates an inactive record by updating it or inserts a new inactive one, using a
 * generated consecutive as the key when the identification is not numeric. SaveUser and
 * CreateUserForActiveClient create or refresh the login user tied to that key and link a
 * social-network account when one is supplied. generarFactura rejects failed or pending
 * transactions, inserts the invoice, records the registration step and emails a link to the
 * contract.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Mail;
using System.Web.Security;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using Solnotra.NorriVo.AppCode;
using EnvioMail = Solnotra.NorriVo.AppCode.EnvioMail;
using Newtonsoft.Json;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        /// <summary>
        /// Saves the registering client and returns whether the database write succeeded. The
        /// checks run in a fixed order: throw if an active client matches, throw if the client
        /// already has any plan, update an inactive match, otherwise insert. When isNumeric is
        /// false, identificacionConsecutivo is the numeric key and identificacion is the text the
        /// user typed.
        /// </summary>
        public static bool SaveClient(eDatosRegistro datosRegistro, int diasgracia, string identificacionConsecutivo, string identificacion, bool isNumeric)
        {
            ClientesBll bll_cliente = new ClientesBll();
            UsuariosBll bll_usuario = new UsuariosBll();
            gim_clientes datosCliente = new gim_clientes();
            ClientesConsecutivoBll bllc = new ClientesConsecutivoBll();

            GimnasioBll bll_gim = new GimnasioBll();
            gim_gimnasio dtgym = new gim_gimnasio();
            int grupo = 0;
            int subgrupo = 0;

            EmpresasBll bll_empre = new EmpresasBll();
            gim_sucursales datosSucursal = new gim_sucursales();
            // The branch record supplies the country, department and city stored on the client.
            datosSucursal = bll_empre.GetNitByIdSucursal(datosRegistro.idBranch, datosRegistro.cdgimnasio);

            // With a code of type 1, the promotional code is used as a company NIT. A matching
            // company sets the client's group and subgroup; otherwise both stay 0.
            if (datosRegistro.withCode == true && datosRegistro.typeCode == 1)
            {
                global::NorriVo.Core.BLL.EmpresasClientesBll empresasclientesBll = new global::NorriVo.Core.BLL.EmpresasClientesBll(datosRegistro.cdgimnasio);

                gim_empresasclientes empresasclientes = new gim_empresasclientes();
                empresasclientes = empresasclientesBll.getEmpresaByNit(datosRegistro.promotionalCode, datosRegistro.cdgimnasio);
                if (empresasclientes != null)
                {
                    grupo = Convert.ToInt32(empresasclientes.emprcli_intgrupo);
                    subgrupo = Convert.ToInt32(empresasclientes.emprcli_intsubgrupo);
                }
            }

            // A numeric identification is searched directly. A non-numeric one is tried first as
            // the consecutive and then as the typed text.
            if (isNumeric == true)
            {
                datosCliente = bll_cliente.GetClienteByIdentificacionActivo(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            }
            else
            {
                //se valida el tipo de clientes, nuevo y viejo que estan en el gimnasio

                datosCliente = bll_cliente.GetClienteByIdentificacionActivo(identificacionConsecutivo, datosRegistro.cdgimnasio);
                if (datosCliente == null)
                {
                    datosCliente = bll_cliente.GetClienteByIdentifiStringActive(identificacion, datosRegistro.cdgimnasio);
                }
            }

            // Any active match stops registration here, before the plan and inactive checks.
            if (datosCliente != null)
            {
                throw new Exception("El cliente ya está registrado para este gimnasio, favor iniciar sesion.");
            }

            //*************************** validar que el cliente no tenga planes en el gimnasio *********************
            PlanesUsuarioBll bll_planUsuario = new PlanesUsuarioBll();
            gim_planes_usuario planUsuario = new gim_planes_usuario();
            // A client with any previous plan is told to log in. The link is built from the
            // current request's scheme, host and application path plus the gym id.
            planUsuario = bll_planUsuario.GetUltimoPlanDelCliente(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            if (planUsuario != null)
            {
                throw new Exception("El cliente ya está registrado en este gimnasio, favor iniciar sesión  <a href='" + HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/Cliente/Principal/IniciaSession.aspx?id=" + datosRegistro.cdgimnasio + "' >aquí</a> y realice una Compra/Renovación en el menú Mi Plan.");
            }
            //*************************** validar que el cliente no tenga planes en el gimnasio ******************

            //*************************** VALIDAR QUE EL CLIENTE EXISTA PERO ESTE INACTIVO *********************
            if (isNumeric == true)
            {
                datosCliente = bll_cliente.GetClienteByIdentificacionInactivo(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            }
            else
            {
                if (datosCliente == null)
                {
                    datosCliente = bll_cliente.GetClientByIdStringInactive(identificacion, datosRegistro.cdgimnasio);
                    if (datosCliente != null)
                    {
                        // An inactive record found by its text identification keeps its stored
                        // numeric key, so the update below writes to the existing row instead of a
                        // new consecutive.
                        identificacionConsecutivo = datosCliente.cli_identifi;
                    }
                }
            }

            // Reactivation path: non-empty incoming values replace the stored ones and empty ones
            // keep them. For example, an empty phone keeps the saved phone while a new email
            // replaces the old one. The client is still saved with cli_estado false, and the
            // branch, plan, grace days and registration data are always overwritten.
            if (datosCliente != null)
            {
                // birthDate must be parseable; Convert.ToDateTime throws otherwise and the whole
                // save aborts.
                DateTime birthDate = Convert.ToDateTime(datosRegistro.birthDate);

                datosCliente.cli_tipo_identifi = datosRegistro.typeIdentifiClient == 0 ? datosCliente.cli_tipo_identifi : Convert.ToInt32(datosRegistro.typeIdentifiClient);
                datosCliente.cli_nombres = datosRegistro.nameClient != null && datosRegistro.nameClient != "" ? datosRegistro.nameClient : datosCliente.cli_nombres;
                datosCliente.cli_nombre_Allamar = "";
                datosCliente.cli_primer_apellido = datosRegistro.lastName == "" ? datosCliente.cli_primer_apellido : datosRegistro.lastName;
                datosCliente.cli_segundo_apellido = string.Empty;
                datosCliente.cli_direccio = datosRegistro.addres != null && datosRegistro.addres != "" ? datosRegistro.addres : datosCliente.cli_direccio;
                datosCliente.cli_mail = datosRegistro.mail != null && datosRegistro.mail != "" ? datosRegistro.mail : datosCliente.cli_mail;
                datosCliente.cli_telefono = datosRegistro.phone != null && datosRegistro.phone != "" ? datosRegistro.phone : datosCliente.cli_telefono;
                datosCliente.cli_celular = datosRegistro.cellPhone != null && datosRegistro.cellPhone != "" ? datosRegistro.cellPhone : datosCliente.cli_celular;
                datosCliente.cli_sucursal = Convert.ToInt32(datosRegistro.idBranch);
                datosCliente.cli_modificado = 1;
                datosCliente.bits_replica = "111111111111111111111111111111";
                datosCliente.bool_modificado_replica = true;
                datosCliente.cli_bitregistroonline = true;
                datosCliente.cli_dias_gracia = diasgracia;
                datosCliente.cli_estado = false;
                datosCliente.cli_identifi = identificacionConsecutivo;
                datosCliente.cli_identifiString = identificacion;
                datosCliente.cli_identifi_web = identificacion;
                datosCliente.cdgimnasio = datosRegistro.cdgimnasio;
                datosCliente.cli_fecha_nacimien = birthDate;
                datosCliente.cli_fecha_ingreso = DateTime.Now;
                datosCliente.cli_intestrato = Convert.ToInt32(datosRegistro.stratum);
                datosCliente.cli_sexo = datosRegistro.genero != null && datosRegistro.genero != "" ? Convert.ToInt32(datosRegistro.genero) : datosCliente.cli_sexo;
                // The registering IP is taken from the current request, so this method needs an
                // HTTP context.
                datosCliente.cli_ip_registro = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];

                // Age is approximated as days divided by 365. For example, someone born 17 years
                // and 11 months ago gives about 17.9, so the flag is true.
                datosCliente.cli_altoRiesgo = ((DateTime.Now - birthDate).TotalDays / 365 < 18 ? true : false);
                datosCliente.cli_intPlan = Convert.ToInt32(datosRegistro.idPlan);
                // A null or "0" adviser becomes 999999. Any other value is parsed as a number, so
                // non-numeric text throws.
                datosCliente.cli_comercial = Convert.ToDouble(datosRegistro.commercialAdviser == null ? "999999" : datosRegistro.commercialAdviser == "0" ? "999999" : datosRegistro.commercialAdviser);
                datosCliente.cli_envioemail = true;
                datosCliente.cli_codigo_grupo = Convert.ToDouble(grupo);
                datosCliente.cli_intcodigo_subgrupo = Convert.ToInt32(subgrupo);
                datosCliente.TaxSystemID = 1;
                datosCliente.TypePersonID = 2;
                datosCliente.RUC = datosRegistro.RUC;
                // Location is copied from the branch only when the client has no city yet (null or
                // 0); an existing city is kept.
                if (datosSucursal != null && (datosCliente.cli_intCiudad == null || (datosSucursal != null &&  datosCliente.cli_intCiudad == 0)))
                {
                    datosCliente.cli_intPais = datosSucursal.suc_Pais != null ? datosSucursal.suc_Pais : 0;
                    datosCliente.cli_intDepartamento = datosSucursal.suc_Departamento != null ? datosSucursal.suc_Departamento : 0;
                    datosCliente.cli_intCiudad = datosSucursal.suc_Ciudad != null ? datosSucursal.suc_Ciudad : 0;
                    datosCliente.cli_strCampo1 = "Cliente creado en Autoregistro";
                }

                try
                {
                    // An unparseable start date is ignored, and the stored plan start date stays
                    // as it was.
                    datosCliente.cli_fechaInicioPlan = Convert.ToDateTime(datosRegistro.dateInit);
                }
                catch { }
                
                // An update reports only its own success; no survey or consecutive is written on
                // this path.
                if (bll_cliente.UpdateCliente(datosCliente))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                #region Insert

                // Insert path: null text fields become empty strings, and the record is created
                // inactive with the registration date set to now.
                datosCliente = new gim_clientes();
                DateTime birthDate = Convert.ToDateTime(datosRegistro.birthDate);
                datosCliente.cdgimnasio = datosRegistro.cdgimnasio;
                datosCliente.cli_identifi = identificacionConsecutivo;
                datosCliente.cli_identifiString = identificacion;
                datosCliente.cli_identifi_web = identificacion;
                // An identification type of 0 is stored as null instead of 0.
                datosCliente.cli_tipo_identifi = datosRegistro.typeIdentifiClient != 0 ? Convert.ToInt32(datosRegistro.typeIdentifiClient) : (int?)null;
                datosCliente.cli_nombres = datosRegistro.nameClient != null ? datosRegistro.nameClient : "";
                datosCliente.cli_nombre_Allamar = "";
                datosCliente.cli_primer_apellido = datosRegistro.lastName != null ? datosRegistro.lastName : "";
                datosCliente.cli_segundo_apellido = "";
                datosCliente.cli_fecha_nacimien = birthDate;
                datosCliente.cli_fecha_ingreso = DateTime.Now;
                datosCliente.cli_direccio = datosRegistro.addres != null ? datosRegistro.addres : "";
                datosCliente.cli_mail = datosRegistro.mail != null ? datosRegistro.mail : "";
                datosCliente.cli_telefono = datosRegistro.phone != null ? datosRegistro.phone : "";
                datosCliente.cli_celular = datosRegistro.cellPhone != null ? datosRegistro.cellPhone : "";
                // An empty gender is stored as null. A null gender goes to
                // Convert.ToInt32(string), which yields 0.
                datosCliente.cli_sexo = datosRegistro.genero != "" ? Convert.ToInt32(datosRegistro.genero) : (int?)null;
                datosCliente.cli_sucursal = datosRegistro.idBranch;
                datosCliente.cli_modificado = 1;
                datosCliente.bits_replica = "111111111111111111111111111111";
                datosCliente.bool_modificado_replica = true;
                datosCliente.cli_bitregistroonline = true;
                datosCliente.cli_ip_registro = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
                datosCliente.cli_dias_gracia = diasgracia;
                datosCliente.cli_intestrato = Convert.ToInt32(datosRegistro.stratum);

                datosCliente.cli_estado = false;
                datosCliente.cli_altoRiesgo = ((DateTime.Now - birthDate).TotalDays / 365 < 18 ? true : false);
                datosCliente.cli_intPlan = Convert.ToInt32(datosRegistro.idPlan);
                datosCliente.cli_comercial = Convert.ToDouble(datosRegistro.commercialAdviser == null ? "999999" : datosRegistro.commercialAdviser == "0" ? "999999" : datosRegistro.commercialAdviser);
                datosCliente.cli_envioemail = true;
                datosCliente.cli_codigo_grupo = Convert.ToDouble(grupo);
                datosCliente.cli_intcodigo_subgrupo = Convert.ToInt32(subgrupo);
                datosCliente.TaxSystemID = 1;
                datosCliente.TypePersonID = 2;
                datosCliente.RUC = datosRegistro.RUC;
                datosCliente.cli_bitprimeravezgym = datosRegistro.firstTimeGym != null ? datosRegistro.firstTimeGym : false;
                datosCliente.cli_cod_como_supo = datosRegistro.howKnow != null ? datosRegistro.howKnow : 0;
                // The country typed on the form is kept only when the branch lookup fails; a found
                // branch overwrites it below.
                datosCliente.cli_intPais = datosRegistro.idPais != null ? datosRegistro.idPais : 0;


                if (datosSucursal != null)
                {
                    datosCliente.cli_intPais = datosSucursal.suc_Pais != null ? datosSucursal.suc_Pais : 0;
                    datosCliente.cli_intDepartamento = datosSucursal.suc_Departamento != null ? datosSucursal.suc_Departamento : 0;
                    datosCliente.cli_intCiudad = datosSucursal.suc_Ciudad != null ? datosSucursal.suc_Ciudad : 0;
                    datosCliente.cli_strCampo1 = "Cliente creado en Autoregistro";
                    datosCliente.TypeResidenceAreaID = 1;
                }

                try
                {
                    datosCliente.cli_fechaInicioPlan = Convert.ToDateTime(datosRegistro.dateInit);
                }
                catch { }

                bool resultado = bll_cliente.Insert(datosCliente);

                // The survey is saved whether or not the client insert succeeded, and
                // trainingGoals must not be null or Count throws. The survey is keyed by
                // identifiClient, not by the consecutive.
                if (datosRegistro.trainingGoals.Count > 0)
                {
                    guardarEncabezadoEncuesta(datosRegistro.cdgimnasio, datosRegistro.identifiClient, datosRegistro.idBranch, "Externo", datosRegistro.trainingGoals);
                }
                
                if (resultado)
                {
                    if (isNumeric == false)
                    {
                        // The consecutive is registered only after a successful insert, and only
                        // for non-numeric identifications. Convert.ToInt32 requires the
                        // consecutive to be numeric text.
                        bllc.InsertConsec(datosRegistro.cdgimnasio, Convert.ToInt32(identificacionConsecutivo));
                    }
                }
                #endregion
                return resultado;
            }            
        }
        /// <summary>
        /// Ensures a login user exists for the client key. When no user matches, a new one is
        /// inserted with the email as the user name and, as the password, crypto.GetMD5 applied to
        /// the key, with profile 2. When a user exists, it is rewritten only if an inactive client
        /// backs it, keeping the existing password; otherwise the method throws. Successful writes
        /// also link the social-network account when one was given.
        /// </summary>
        public static bool SaveUser(eDatosRegistro datosRegistro, string identificacionConsecutivo, bool isNumeric)
        {
            gim_clientes datosCliente = new gim_clientes();
            ClientesBll bll_Cliente = new ClientesBll(datosRegistro.cdgimnasio);
            UsuariosBll bll_usuario = new UsuariosBll(datosRegistro.cdgimnasio);
            gim_usuarios datosUsuario = new gim_usuarios();
            String nuevoconsecutivo = string.Empty;
            Boolean resultado = false;

            if (isNumeric == true)
            {
                // valida que el cliente ya existe de lo contrario lo registra en usuarios
                datosUsuario = bll_usuario.GetUsuarioByIdentificacion(identificacionConsecutivo);
            }
            else
            {
                //se valida el tipo de clientes, nuevo y viejo que estan en el gimnasio
                datosCliente = bll_Cliente.GetClientByIdStringInactive(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                // An inactive client found by its text identification supplies the real numeric
                // key, which is then used to find the user.
                if (datosCliente != null)
                { 
                     nuevoconsecutivo = datosCliente.cli_identifi;
                    datosUsuario = bll_usuario.GetUsuarioByIdentificacion(nuevoconsecutivo);
                }
                else
                {
                    datosUsuario = bll_usuario.GetUsuarioByIdentificacion(identificacionConsecutivo);
                }
            }

            // No user for the key: create one. A social-network link is attempted only after the
            // insert succeeds.
            if (datosUsuario == null)
            {
                CryptoMD5 crypto = new CryptoMD5();
                gim_usuarios InsertUsuario = new gim_usuarios();

                InsertUsuario.usu_documento = identificacionConsecutivo;
                InsertUsuario.usu_usuario = datosRegistro.mail;
                InsertUsuario.usu_contrasena = crypto.GetMD5(identificacionConsecutivo);
                InsertUsuario.usu_perfil = 2;
                InsertUsuario.bits_replica = "111111111111111111111111111111";
                InsertUsuario.usu_modificado = 1;
                InsertUsuario.bool_modificado_replica = true;
                InsertUsuario.nombre = datosRegistro.nameClient;
                InsertUsuario.email = datosRegistro.mail;
                InsertUsuario.estado = "Activo";

                resultado = bll_usuario.Insert(InsertUsuario, datosRegistro.cdgimnasio);

                if (resultado)
                {
                    if (datosRegistro.socialNetworkId > 0 && !string.IsNullOrEmpty(datosRegistro.applicationUserId))
                    {
                        ValidateUserSocialNetwork(datosRegistro, identificacionConsecutivo);
                    }
                }

                return resultado;
            }
            else
            {

                datosCliente = new gim_clientes();
                ClientesBll bll_ClienteInactivo = new ClientesBll();
                if (isNumeric == true)
                {
                    datosCliente = bll_ClienteInactivo.GetClienteByIdentificacionInactivo(identificacionConsecutivo, datosRegistro.cdgimnasio);
                }
                else
                {
                    // nuevoconsecutivo is non-empty only when the inactive client was found by
                    // text above, so its key takes priority over the caller's consecutive.
                    if (String.IsNullOrEmpty(nuevoconsecutivo) == false)
                    {
                        datosCliente = bll_ClienteInactivo.GetClienteByIdentificacionInactivo(nuevoconsecutivo, datosRegistro.cdgimnasio);
                        if (datosCliente != null)
                        {
                            identificacionConsecutivo = nuevoconsecutivo;
                        }
                    }
                    else
                    {
                        datosCliente = bll_ClienteInactivo.GetClienteByIdentificacionInactivo(identificacionConsecutivo, datosRegistro.cdgimnasio);
                    }
                }


                if (datosCliente != null)
                {
                    CryptoMD5 crypto = new CryptoMD5();
                    gim_usuarios InsertUsuario = new gim_usuarios();

                    InsertUsuario.usu_documento = identificacionConsecutivo;
                    InsertUsuario.usu_usuario = datosRegistro.mail;
                    // The existing password hash is kept, so a returning client logs in with the
                    // same password as before.
                    InsertUsuario.usu_contrasena = datosUsuario.usu_contrasena;
                    InsertUsuario.usu_perfil = 2;
                    InsertUsuario.bits_replica = "111111111111111111111111111111";
                    InsertUsuario.usu_modificado = 1;
                    InsertUsuario.bool_modificado_replica = true;
                    InsertUsuario.nombre = datosRegistro.nameClient;
                    InsertUsuario.email = datosRegistro.mail;
                    InsertUsuario.estado = "Activo";

                    resultado = bll_usuario.UpdateUsuariobool(InsertUsuario);
                    if (resultado)
                    {
                        if (datosRegistro.socialNetworkId > 0 && !string.IsNullOrEmpty(datosRegistro.applicationUserId))
                        {
                            ValidateUserSocialNetwork(datosRegistro, identificacionConsecutivo);
                        }
                    }
                    return resultado;
                }

                // The user exists but no inactive client backs it, which is treated as a duplicate
                // identification.
                throw new Exception("Ya existe un usuario con la identificación: " + identificacionConsecutivo);
            }
        }

        /// <summary>
        /// Inserts the link between the user and the social-network account only when the same gym,
        /// network, application id and user combination is not already stored, so repeated
        /// registrations do not create duplicates.
        /// </summary>
        private static void ValidateUserSocialNetwork(eDatosRegistro datosRegistro, string userId)
        {
            global::NorriVo.Core.BLL.UsuariosBll bll = new UsuariosBll();
            global::NorriVo.Core.Entidades.eGymUserSocialNetwork model = new global::NorriVo.Core.Entidades.eGymUserSocialNetwork();
            model = bll.GetUserSocialNetwork(datosRegistro.socialNetworkId, datosRegistro.cdgimnasio, datosRegistro.applicationUserId, userId);
            if (model == null)
            {
                model = new global::NorriVo.Core.Entidades.eGymUserSocialNetwork();
                model.gymId = datosRegistro.cdgimnasio;
                model.socialNetworkId = datosRegistro.socialNetworkId;
                model.userId = userId;
                model.userIdApplication = datosRegistro.applicationUserId;
                bll.Insert_Gym_User_Social_Network(model);
            }
        }

        /// <summary>
        /// Actualiza y crea el usuario para cliente activos existentes en GS 
        /// </summary>
        /// <param name="datosRegistro"></param>
        /// <param name="identificacionConsecutivo"></param>
        /// <param name="isNumeric"></param>
        /// <returns></returns>
        public static bool CreateUserForActiveClient(eDatosRegistro datosRegistro, string identificacionConsecutivo, bool isNumeric)
        {
            // Resolves the key in the same way as SaveUser. Unlike SaveUser, it only inserts: when
            // a user already exists it returns false and changes nothing.
            gim_clientes datosCliente = new gim_clientes();
            ClientesBll bll_Cliente = new ClientesBll(datosRegistro.cdgimnasio);
            UsuariosBll bll_usuario = new UsuariosBll(datosRegistro.cdgimnasio);
            gim_usuarios datosUsuario = new gim_usuarios();
            String nuevoconsecutivo = string.Empty;
            bool resultado = false;

            if (isNumeric)
            {
                // valida que el cliente ya existe de lo contrario lo registra en usuarios
                datosUsuario = bll_usuario.GetUsuarioByIdentificacion(identificacionConsecutivo);
            }
            else
            {
                //se valida el tipo de clientes, nuevo y viejo que estan en el gimnasio
                datosCliente = bll_Cliente.GetClientByIdStringInactive(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                // A text identification that matches an inactive client switches the user lookup
                // to that client's stored key.
                if (datosCliente != null)
                {
                    nuevoconsecutivo = datosCliente.cli_identifi;
                    datosUsuario = bll_usuario.GetUsuarioByIdentificacion(nuevoconsecutivo);
                }
                else
                {
                    datosUsuario = bll_usuario.GetUsuarioByIdentificacion(identificacionConsecutivo);
                }
            }

            //Si el usuario no existe en la tabla de usuarios lo crea 
            if (datosUsuario == null)
            {
                CryptoMD5 crypto = new CryptoMD5();
                gim_usuarios InsertUsuario = new gim_usuarios();
                InsertUsuario.usu_documento = identificacionConsecutivo;
                InsertUsuario.usu_usuario = datosRegistro.mail;
                InsertUsuario.usu_contrasena = crypto.GetMD5(identificacionConsecutivo);
                InsertUsuario.usu_perfil = 2;
                InsertUsuario.bits_replica = "111111111111111111111111111111";
                InsertUsuario.usu_modificado = 1;
                InsertUsuario.bool_modificado_replica = true;
                InsertUsuario.nombre = datosRegistro.nameClient;
                InsertUsuario.email = datosRegistro.mail;
                InsertUsuario.estado = "Activo";


                resultado = bll_usuario.Insert(InsertUsuario, datosRegistro.cdgimnasio);

                if (resultado)
                {
                    if (datosRegistro.socialNetworkId > 0 && !string.IsNullOrEmpty(datosRegistro.applicationUserId))
                    {
                        ValidateUserSocialNetwork(datosRegistro, identificacionConsecutivo);
                    }
                }

                return resultado;
            }
            return false;
        }


        /// <summary>
        /// Maps a typed identification to the numeric client key. Numeric input is returned
        /// trimmed. Text input is looked up and replaced by the client's cli_identifi, and when no
        /// client matches or the lookup throws, the trimmed input is returned.
        /// </summary>
        private static string GetIdClient(string clientId, int gymId)
        {
            try
            {
                Funciones funciones = new Funciones();
                if (funciones.IsNumeric3(clientId.Trim()))
                {
                    return clientId.Trim();
                }
                else
                {
                    gim_clientes datosCliente = new gim_clientes();
                    ClientesBll bll_cliente = new ClientesBll();
                    datosCliente = bll_cliente.GetClienteByIdentifiString(clientId.Trim(), gymId);
                    if (datosCliente != null)
                    {
                        return datosCliente.cli_identifi.ToString().Trim();
                    }

                    return (clientId = clientId.Trim());
                }
            }
            catch (System.Exception)
            {
                return clientId.Trim();
            }
        }

        /// <summary>
        /// Creates the invoice for a transaction and emails the contract. The steps are: resolve
        /// the client, reject failed or pending states, insert the invoice, record the registration
        /// step, find the newest invoice id, load the contract data, and send the mail with a
        /// download link. It returns true when the invoice was inserted, whether or not the email
        /// went out, and throws when the state is rejected or the insert fails.
        /// </summary>
        private static bool generarFactura(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet)
        {
            EnvioMail Mail = new EnvioMail();
            PasosRegistroBll Bll = new PasosRegistroBll(Tran.cdgimnasio);
            eDataToDownloadContract dataContract = new eDataToDownloadContract();
            PlanesUsuarioBll bll_planUsuario = new PlanesUsuarioBll();
            DetalleFacturaBll bll_detalle = new DetalleFacturaBll();
            
            
            gim_clientes datosCliente = new gim_clientes();
            ClientesBll datosBll = new ClientesBll();
            datosCliente = datosBll.GetClienteByIdentificacionYGym(TranDet.det_strIdentificacion, Tran.cdgimnasio);
            if (datosCliente == null)
            {
                // When the numeric lookup fails, the text lookup is tried, and TranDet's
                // identification is replaced with the client's numeric key so the later calls use
                // it.
                datosCliente = datosBll.GetClienteByIdentificacionStringYGym(TranDet.det_strIdentificacion, Tran.cdgimnasio);
                TranDet.det_strIdentificacion = datosCliente.cli_identifi;
            }

            gim_gimnasio datosGym = new gim_gimnasio();
            GimnasioBll gimnasioBLL = new GimnasioBll();
            datosGym = gimnasioBLL.GetGymById(TranDet.cdgimnasio);

            PlanesBll planBLL = new PlanesBll(Tran.cdgimnasio);
            gim_planes plan = new gim_planes();
            plan = planBLL.GetPlanByIdPlan(TranDet.det_intIdPlan, Tran.cdgimnasio);

            DateTime FecVencimiento = DateTime.Now;

            // Only these four states are rejected; any other state, including unknown ones, goes
            // on to invoicing.
            if (Tran.tran_strEstado == "FALLIDA" || Tran.tran_strEstado == "RECHAZADA" || Tran.tran_strEstado == "REJECTED" ||
                Tran.tran_strEstado == "PENDIENTE")
            {
                throw new Exception("No se pude crear la factura ya que la transaccion se encuentra en el estado: " + Tran.tran_strEstado);
            }

            // The plan's "allow simultaneous" setting is passed into the invoice insert along with
            // the client's email.
            if (insertarFactura(Tran, TranDet, datosCliente.cli_mail, plan.pla_permitir_simultaneos))
            {
                // Records the registration step for the client's email, with a redirect to the
                // client's main page for this gym.
                Bll.InsertarPaso1(datosCliente.cli_mail, Tran.cdgimnasio, 6, "~/Cliente/Principal/Principal.aspx?id=" + Tran.cdgimnasio);

                string clientId = GetIdClient(TranDet.det_strIdentificacion, Tran.cdgimnasio); 
                // The invoice id is looked up by transaction reference, gym and client key, and it
                // is reused for the contract data, the download link and the email log.
                int invoiceId = bll_detalle.GetLastInvoice(TranDet.FK_strReferencia, Tran.cdgimnasio, clientId);
                string contract = String.Empty;
                string planType = String.Empty;
                // obtienen el regitro de la factura mas reciente 
                string inscriptionValue = "0";

                // inscriptionValue stays "0" unless the contract data has a non-empty value.
                // Missing contract or plan type fields stay empty strings.
                dataContract = bll_planUsuario.GetDataContract(Tran.cdgimnasio, TranDet.det_intIdSucursal, invoiceId, clientId);

                if (dataContract != null)
                {
                    if (dataContract.contract != null)
                    {
                        contract = dataContract.contract;
                    }
                    if (dataContract.planType != null)
                    {
                        planType = dataContract.planType;
                    }
                    if (dataContract.inscriptionValue != null)
                    {
                        if (dataContract.inscriptionValue.ToString() != "")
                            inscriptionValue = dataContract.inscriptionValue.ToString();
                    }
                }

                HttpRequest req = HttpContext.Current.Request;
                String emailTitle = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString();
                // The download link is built from the request's scheme, host and application path.
                // For example, gym 5, branch 2, client 123 and invoice 987 give
                // ".../Cliente/HistoriaClinica/DownloadContract.aspx?id=5&branchId=2&clientId=123&invoiceId=987".
                string downloadRUTA = emailTitle.ToString() + "/Cliente/HistoriaClinica/DownloadContract.aspx?id=" + Tran.cdgimnasio + "&branchId=" + TranDet.det_intIdSucursal + "&clientId=" + clientId + "&invoiceId=" + invoiceId;
                String enviarText = "<a href=\"" + downloadRUTA.ToString().Trim() + "\">Contrato PDF</a>";


                ContratoBll bll_pdf = new ContratoBll();

                // The full name joins the first names and both surnames with spaces, so an empty
                // second surname leaves a trailing space. The client's email is passed twice, and
                // the subject is the gym name followed by " - Pago Exitoso ".
                if (bll_pdf.sendMailContract( datosCliente.cli_nombres + " " + datosCliente.cli_primer_apellido + " " + datosCliente.cli_segundo_apellido,
                                              datosCliente.cli_mail, 
                                              TranDet.det_strNombreSucursal,
                                              TranDet.det_strNombrePlan, TranDet.det_dtmFechaInicio.ToString("yyyy/MM/dd"),
                                              contract, 
                                              planType, 
                                              inscriptionValue,
                                              datosCliente.cli_mail, 
                                              datosCliente.cli_identifi, 
                                              Tran.cdgimnasio, 
                                              TranDet.det_intIdSucursal, 
                                              invoiceId, datosGym.gim_nombre_gimnasio+ " - Pago Exitoso "))
                {
                    // The email log row is written only when the contract mail was sent; a failed
                    // send is neither logged nor thrown.
                    LogEmailSendingHelper logemail = new LogEmailSendingHelper();
                    logemail.InsertLogEmailSending(TranDet.cdgimnasio, TranDet.det_intIdSucursal,
                                         invoiceId, datosCliente.cli_identifi, "Pago Exitoso Web", TranDet.det_intIdPlan, datosCliente.cli_mail);
                }
            }
            else
            {
                // The payment already succeeded at this point, so the message tells the client
                // that only saving the invoice failed.
                throw new Exception("Su pago fue exitoso pero ocurrió un error al guardar su factura, Por favor cierre sesión e inténtelo más tarde.");
            }
            return true;
        }

    }
}
