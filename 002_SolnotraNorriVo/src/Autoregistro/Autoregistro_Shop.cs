/*
 * Static helpers for the self-registration page that turn submitted registration data into gym
 * client records, login users and, after a payment, an invoice with a contract email. SaveClient
 * runs first: it refuses identifications that already have an active client or a previous plan. It
 * then either updates a matching inactive client or inserts a new one, and records the generated
 * consecutive when the identification is not numeric. SaveUser and CreateUserForActiveClient
 * resolve the same identification to a login user and hand off to ValidateUserSocialNetwork to
 * link a social account. generarFactura uses GetIdClient to map text identifications back to the
 * stored cli_identifi before looking up the invoice and contract data.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Linq;
using Solnotra.NorriVo.AppCode;
using EnvioMail = Solnotra.NorriVo.AppCode.EnvioMail;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;
using Openpay.Entities;
using NorriVo.Core.Helpers;
using MercadoPago.Resource.Customer;
using System.Transactions;
using Suprema;
using CultureInfo = System.Globalization.CultureInfo;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        #region Metodos Apis

        /// <summary>
        /// Non-numeric identifications arrive twice: identificacionConsecutivo is the generated key
        /// written to cli_identifi, and identificacion is the original text kept in
        /// cli_identifiString and cli_identifi_web. When isNumeric is true, the existing-client
        /// lookups use datosRegistro.identifiClient instead. The method returns the result of the
        /// update or insert call, and throws on duplicates or on a birth date that cannot be
        /// parsed.
        /// </summary>
        public static bool SaveClient(
            eDatosRegistro datosRegistro,
            int diasgracia,
            string identificacionConsecutivo,
            string identificacion,
            bool isNumeric
        )
        {
            ClientesBll Clibll = new ClientesBll();
            UsuariosBll Ubll = new UsuariosBll();
            gim_clientes Cli = new gim_clientes();
            ClientesConsecutivoBll ClienteConsecutivoBll = new ClientesConsecutivoBll();
            GimnasioBll gimnasioBLL = new GimnasioBll();
            gim_gimnasio Gim = new gim_gimnasio();
            int grupo = 0;
            int subgrupo = 0;
            EmpresasBll EmpresasBLL = new EmpresasBll();
            gim_sucursales Suc = new gim_sucursales();
            // The branch loaded here is only read later, to copy its country, department and city
            // onto the client; a null result skips that copy.
            Suc = EmpresasBLL.GetNitByIdSucursal(datosRegistro.idBranch, datosRegistro.cdgimnasio);
            // The promotional code is treated as a company NIT only when withCode is set and
            // typeCode is 1. Group and subgroup stay 0 when that is not the case or when no
            // company matches.
            if (datosRegistro.withCode && datosRegistro.typeCode == 1)
            {
                EmpresasClientesBll EmpresaClienteBLL = new EmpresasClientesBll(datosRegistro.cdgimnasio);
                gim_empresasclientes Empresa = new gim_empresasclientes();
                Empresa = EmpresaClienteBLL.eGetEmpresaByNit(datosRegistro.promotionalCode, datosRegistro.cdgimnasio);
                if (Empresa != null)
                {
                    grupo = Convert.ToInt32(Empresa.emprcli_intgrupo);
                    subgrupo = Convert.ToInt32(Empresa.emprcli_intsubgrupo);
                }
            }
            // The active-client check takes one lookup for numeric identifications. For text ones
            // it tries the consecutive first and then the original string, so a match on either
            // form blocks the registration.
            if (isNumeric)
            {
                Cli = Clibll.GetClienteByIdentificacionActivo(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            }
            else
            {
                Cli = Clibll.GetClienteByIdentificacionActivo(identificacionConsecutivo, datosRegistro.cdgimnasio);
                if (Cli == null)
                    Cli = Clibll.GetClienteByIdentifiStringActive(identificacion, datosRegistro.cdgimnasio);
            }


            if (Cli != null)
                throw new Exception("El cliente ya está registrado para este gimnasio, favor iniciar sesion.");

            PlanesUsuarioBll PU = new PlanesUsuarioBll();
            gim_planes_usuario objPU = new gim_planes_usuario();
            // A previous plan under identifiClient also blocks registration. The error carries an
            // HTML link to the login page, built from the current request's authority and
            // application path plus the gym id.
            objPU = PU.GetUltimoPlanDelCliente(datosRegistro.identifiClient, datosRegistro.cdgimnasio);

            if (objPU != null)
            {
                throw new Exception(
                    "El cliente ya está registrado en este gimnasio, favor iniciar sesión  <a href='" +
                    HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                    HttpContext.Current.Request.ApplicationPath.ToString() +
                    "/Cliente/Principal/IniciaSession.aspx?id=" + datosRegistro.cdgimnasio +
                    "' >aquí</a> y realice una Compra/Renovación en el menú Mi Plan."
                );
            }

            // Cli is always null here, because both earlier matches throw, so this second pass
            // only looks for an inactive client. For text identifications, a match replaces
            // identificacionConsecutivo with the stored cli_identifi, so the update keeps the
            // existing key instead of the newly generated one.
            if (isNumeric)
            {
                Cli = Clibll.GetClienteByIdentificacionInactivo(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            }
            else
            {
                if (Cli == null)
                {
                    Cli = Clibll.GetClientByIdStringInactive(identificacion, datosRegistro.cdgimnasio);
                    if (Cli != null)
                    {
                        identificacionConsecutivo = Cli.cli_identifi;
                    }
                }
            }


            // The inactive client found above is reused and rewritten. Most contact fields keep
            // their old value when the submitted one is null or empty, so a partial form does not
            // blank out stored data.
            if (Cli != null)
            {
                // Convert.ToDateTime throws on an unparsable birthDate before any field is
                // changed, so bad input leaves the stored client untouched.
                DateTime FecNac = Convert.ToDateTime(datosRegistro.birthDate);


                // A typeIdentifiClient of 0 means none was chosen, so the stored type is kept.
                Cli.cli_tipo_identifi = (datosRegistro.typeIdentifiClient == 0)
                    ? Cli.cli_tipo_identifi
                    : Convert.ToInt32(datosRegistro.typeIdentifiClient);
                Cli.cli_nombres = (datosRegistro.nameClient == null || datosRegistro.nameClient == "")
                    ? Cli.cli_nombres
                    : datosRegistro.nameClient;
                Cli.cli_nombre_Allamar = datosRegistro.llamarA;
                Cli.cli_primer_apellido = datosRegistro.lastName == "" ? Cli.cli_primer_apellido : datosRegistro.lastName;
                Cli.cli_segundo_apellido = string.Empty;
                Cli.cli_direccio = (datosRegistro.addres == null || datosRegistro.addres == "")
                    ? Cli.cli_direccio
                    : datosRegistro.addres;
                Cli.cli_mail = (datosRegistro.mail == null || datosRegistro.mail == "")
                    ? Cli.cli_mail
                    : datosRegistro.mail;
                Cli.cli_telefono = (datosRegistro.phone == null || datosRegistro.phone == "")
                    ? Cli.cli_telefono
                    : datosRegistro.phone;
                Cli.cli_celular = (datosRegistro.cellPhone == null || datosRegistro.cellPhone == "")
                    ? Cli.cli_celular
                    : datosRegistro.cellPhone;
                Cli.cli_sucursal = datosRegistro.idBranch;
                // Both save paths mark the record as modified, set the same replication flag
                // string and flag it as registered online.
                Cli.cli_modificado = 1;
                Cli.bits_replica = "111111111111111111111111111111";
                Cli.bool_modificado_replica = true;
                Cli.cli_bitregistroonline = true;
                Cli.cli_dias_gracia = diasgracia;
                // The client is always saved with cli_estado false, whether it is updated here or
                // newly inserted.
                Cli.cli_estado = false;
                // The key fields are always overwritten, even on an update, so the stored key
                // becomes whatever identificacionConsecutivo holds at this point.
                Cli.cli_identifi = identificacionConsecutivo;
                Cli.cli_identifiString = identificacion;
                Cli.cli_identifi_web = identificacion;
                Cli.cdgimnasio = datosRegistro.cdgimnasio;
                Cli.cli_fecha_nacimien = FecNac;
                Cli.cli_fecha_ingreso = DateTime.Now;
                Cli.cli_intestrato = datosRegistro.stratum;
                Cli.cli_sexo = (datosRegistro.genero == null || datosRegistro.genero == "")
                    ? Cli.cli_sexo
                    : Convert.ToInt32(datosRegistro.genero);
                // The registering IP is taken from the REMOTE_ADDR server variable of the current
                // request.
                Cli.cli_ip_registro = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
                // Age is approximated as days divided by 365. For example, someone 6000 days old
                // gives 16.4, which is under 18, so cli_altoRiesgo is true; at 6600 days the value
                // is 18.08, so it is false.
                Cli.cli_altoRiesgo = (((DateTime.Now - FecNac).TotalDays / 365) < 18) ? true : false;
                Cli.cli_intPlan = datosRegistro.idPlan;
                // A null or "0" adviser is stored as 999999; any other value must parse as a
                // double, so "12" becomes 12.0 and "abc" throws a FormatException.
                Cli.cli_comercial = Convert.ToDouble(datosRegistro.commercialAdviser == null
                    ? "999999"
                    : (datosRegistro.commercialAdviser == "0") ? "999999" : datosRegistro.commercialAdviser);
                Cli.cli_envioemail = true;
                Cli.cli_codigo_grupo = grupo;
                Cli.cli_intcodigo_subgrupo = subgrupo;
                // Tax system 1 and person type 2 are fixed for every self-registered client, in
                // both the update and the insert path.
                Cli.TaxSystemID = 1;
                Cli.TypePersonID = 2;
                Cli.RUC = datosRegistro.RUC;
                Cli.cli_rh = datosRegistro.RH;
                Cli.cli_intepsc = datosRegistro.idEps;
                Cli.cli_barrio = datosRegistro.Barrio;
                Cli.cli_Parentesco = datosRegistro.Parentesco;
                Cli.cli_telefono_emergencia = datosRegistro.TelefonoContacto;
                // A non-empty base64 photo is stored on the record and also saved through
                // GuardarFotoperfil. That method is an instance method, so a throwaway page
                // instance is created from this static method to call it.
                if (datosRegistro.foto != "")
                {
                    Cli.cli_foto = Base64ToImage(datosRegistro.foto);
                    Autoregistro_Shop autoregistroshop = new Autoregistro_Shop();
                    autoregistroshop.GuardarFotoperfil(datosRegistro.foto, Cli.cli_identifi, Cli.cdgimnasio);
                }

                // On update, the location is copied from the branch only when the client has no
                // city yet (null or 0), so a city the client already chose is kept.
                if (Suc != null && (Cli.cli_intCiudad == null || Cli.cli_intCiudad == 0))
                {
                    Cli.cli_intPais = (Suc.suc_Pais == null) ? 0 : Suc.suc_Pais;
                    Cli.cli_intDepartamento = (Suc.suc_Departamento == null) ? 0 : Suc.suc_Departamento;
                    Cli.cli_intCiudad = (Suc.suc_Ciudad == null) ? 0 : Suc.suc_Ciudad;
                    Cli.cli_strCampo1 = "Cliente creado en Autoregistro";
                }

                // An unparsable plan start date is ignored, and cli_fechaInicioPlan keeps its
                // previous value.
                try
                {
                    Cli.cli_fechaInicioPlan = Convert.ToDateTime(datosRegistro.dateInit);
                }
                catch (Exception)
                {
                }

                return Clibll.UpdateCliente(Cli);
            }
            else
            {
                // Unlike the update path, null strings are stored as "" here and nothing is kept
                // from an earlier record.
                Cli = new gim_clientes();
                DateTime FecNac = Convert.ToDateTime(datosRegistro.birthDate);
                Cli.cdgimnasio = datosRegistro.cdgimnasio;
                Cli.cli_identifi = identificacionConsecutivo;
                Cli.cli_identifiString = identificacion;
                Cli.cli_identifi_web = identificacion;
                // A typeIdentifiClient of 0 is stored as null rather than 0.
                Cli.cli_tipo_identifi = (datosRegistro.typeIdentifiClient == 0)
                    ? (int?)null
                    : Convert.ToInt32(datosRegistro.typeIdentifiClient);
                Cli.cli_nombres = (datosRegistro.nameClient == null) ? "" : datosRegistro.nameClient;
                Cli.cli_nombre_Allamar = datosRegistro.llamarA;
                Cli.cli_primer_apellido = (datosRegistro.lastName == null) ? "" : datosRegistro.lastName;
                Cli.cli_segundo_apellido = "";
                Cli.cli_fecha_nacimien = FecNac;
                Cli.cli_fecha_ingreso = DateTime.Now;
                Cli.cli_direccio = (datosRegistro.addres == null) ? "" : datosRegistro.addres;
                Cli.cli_mail = (datosRegistro.mail == null) ? "" : datosRegistro.mail;
                Cli.cli_telefono = (datosRegistro.phone == null) ? "" : datosRegistro.phone;
                Cli.cli_celular = (datosRegistro.cellPhone == null) ? "" : datosRegistro.cellPhone;
                // Only an empty genero becomes null. A null genero goes through Convert.ToInt32,
                // which returns 0 for a null string.
                Cli.cli_sexo = (datosRegistro.genero == "") ? (int?)null : Convert.ToInt32(datosRegistro.genero);
                Cli.cli_sucursal = datosRegistro.idBranch;
                Cli.cli_modificado = 1;
                Cli.bits_replica = "111111111111111111111111111111";
                Cli.bool_modificado_replica = true;
                Cli.cli_bitregistroonline = true;
                Cli.cli_ip_registro = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
                Cli.cli_dias_gracia = diasgracia;
                Cli.cli_intestrato = datosRegistro.stratum;
                Cli.cli_estado = false;
                Cli.cli_altoRiesgo = (((DateTime.Now - FecNac).TotalDays / 365) < 18) ? true : false;
                Cli.cli_intPlan = datosRegistro.idPlan;
                Cli.cli_comercial = Convert.ToDouble(datosRegistro.commercialAdviser == null
                    ? "999999"
                    : (datosRegistro.commercialAdviser == "0") ? "999999" : datosRegistro.commercialAdviser);
                Cli.cli_envioemail = true;
                Cli.cli_codigo_grupo = grupo;
                Cli.cli_intcodigo_subgrupo = subgrupo;
                Cli.TaxSystemID = 1;
                Cli.TypePersonID = 2;
                Cli.RUC = datosRegistro.RUC;
                Cli.cli_rh = datosRegistro.RH;
                Cli.cli_intepsc = datosRegistro.idEps;
                Cli.cli_barrio = datosRegistro.Barrio;
                Cli.cli_Parentesco = datosRegistro.Parentesco;
                Cli.cli_telefono_emergencia = datosRegistro.TelefonoContacto;
                Cli.cli_bitprimeravezgym = (datosRegistro.firstTimeGym == null) ? false : datosRegistro.firstTimeGym;
                Cli.cli_cod_como_supo = (datosRegistro.howKnow == null) ? 0 : datosRegistro.howKnow;
                // The submitted country is only a default: when the branch is found, the block
                // below overwrites cli_intPais with the branch's country.
                Cli.cli_intPais = (datosRegistro.idPais == null) ? 0 : datosRegistro.idPais;
                if (datosRegistro.foto != "")
                {
                    Cli.cli_foto = Base64ToImage(datosRegistro.foto);
                    Autoregistro_Shop autoregistroshop = new Autoregistro_Shop();
                    autoregistroshop.GuardarFotoperfil(datosRegistro.foto, Cli.cli_identifi, Cli.cdgimnasio);
                }

                // When creating a client, the branch location is applied whenever the branch
                // exists, with no check for an existing city, and the residence area type is set
                // to 1.
                if (Suc != null)
                {
                    Cli.cli_intPais = (Suc.suc_Pais == null) ? 0 : Suc.suc_Pais;
                    Cli.cli_intDepartamento = (Suc.suc_Departamento == null) ? 0 : Suc.suc_Departamento;
                    Cli.cli_intCiudad = (Suc.suc_Ciudad == null) ? 0 : Suc.suc_Ciudad;
                    Cli.cli_strCampo1 = "Cliente creado en Autoregistro";
                    Cli.TypeResidenceAreaID = 1;
                }

                try
                {
                    Cli.cli_fechaInicioPlan = Convert.ToDateTime(datosRegistro.dateInit);
                }
                catch (Exception)
                {
                }

                bool result = Clibll.Insert(Cli);

                // The training-goals survey is saved under identifiClient, not the consecutive,
                // and it is written whether or not the insert succeeded.
                if ((datosRegistro.trainingGoals).Count > 0)
                {
                    guardarEncabezadoEncuesta(datosRegistro.cdgimnasio, datosRegistro.identifiClient,
                        datosRegistro.idBranch, "Externo", datosRegistro.trainingGoals);
                }


                // The consecutive is recorded only after a successful insert and only for text
                // identifications. It is parsed with Convert.ToInt32, so identificacionConsecutivo
                // must be a numeric string in that case.
                if (result)
                {
                    if (!isNumeric)
                        ClienteConsecutivoBll.InsertConsec(datosRegistro.cdgimnasio,
                            Convert.ToInt32(identificacionConsecutivo));
                }

                return result;
            }
        }

        /// <summary>
        /// Creates the login user for a registration, or refreshes an existing user when an
        /// inactive client backs it. It throws when a user exists for that document but no inactive
        /// client matches.
        /// </summary>
        public static bool SaveUser(eDatosRegistro datosRegistro, string identificacionConsecutivo, bool isNumeric)
        {
            gim_clientes cliente = new gim_clientes();
            ClientesBll clientesBll = new ClientesBll(datosRegistro.cdgimnasio);
            UsuariosBll userBll = new UsuariosBll(datosRegistro.cdgimnasio);
            gim_usuarios user = new gim_usuarios();
            string identClient = String.Empty;
            bool save = false;

            // Numeric identifications search users by the consecutive directly. Text ones first
            // look for an inactive client by the original string and, if found, search users by
            // that client's stored cli_identifi.
            if (isNumeric)
            {
                user = userBll.GetUsuarioByIdentificacion(identificacionConsecutivo);
            }
            else
            {
                cliente = clientesBll.GetClientByIdStringInactive(datosRegistro.identifiClient,
                    datosRegistro.cdgimnasio);
                if (cliente != null)
                {
                    identClient = cliente.cli_identifi;
                    user = userBll.GetUsuarioByIdentificacion(identClient);
                }
                else
                    user = userBll.GetUsuarioByIdentificacion(identificacionConsecutivo);
            }

            // A new user logs in with the email as username. The password is the MD5 of
            // identificacionConsecutivo, the profile is 2 and the state is "Activo".
            if (user == null)
            {
                CryptoMD5 encryptor = new CryptoMD5();
                gim_usuarios userInsert = new gim_usuarios()
                {
                    usu_documento = identificacionConsecutivo,
                    usu_usuario = datosRegistro.mail,
                    usu_contrasena = encryptor.GetMD5(identificacionConsecutivo),
                    usu_perfil = 2,
                    bits_replica = "111111111111111111111111111111",
                    usu_modificado = 1,
                    bool_modificado_replica = true,
                    nombre = datosRegistro.nameClient,
                    email = datosRegistro.mail,
                    estado = "Activo"
                };

                // The social-network link is attempted only after a successful save, with a
                // positive socialNetworkId and a non-empty applicationUserId.
                save = userBll.Insert(userInsert, datosRegistro.cdgimnasio);

                if (save)
                {
                    if (datosRegistro.socialNetworkId > 0 && !String.IsNullOrEmpty(datosRegistro.applicationUserId))
                    {
                        ValidateUserSocialNetwork(datosRegistro, identificacionConsecutivo);
                    }
                }

                return save;
            }
            else
            {
                // An existing user is only reused when a matching inactive client exists. For text
                // identifications, identClient takes priority, and when it matches, the user
                // document switches to that stored key.
                gim_clientes clientePrueba = new gim_clientes();
                ClientesBll clienteBll = new ClientesBll();

                if (isNumeric)
                {
                    clientePrueba = clienteBll.GetClienteByIdentificacionInactivo(identificacionConsecutivo,
                        datosRegistro.cdgimnasio);
                }
                else
                {
                    if (!String.IsNullOrEmpty(identClient))
                    {
                        clientePrueba =
                            clienteBll.GetClienteByIdentificacionInactivo(identClient, datosRegistro.cdgimnasio);
                        if (clientePrueba != null)
                        {
                            identificacionConsecutivo = identClient;
                        }
                    }
                    else
                    {
                        clientePrueba = clienteBll.GetClienteByIdentificacionInactivo(identificacionConsecutivo,
                            datosRegistro.cdgimnasio);
                    }
                }

                if (clientePrueba != null)
                {
                    CryptoMD5 encryptor = new CryptoMD5();
                    // A new object is sent to UpdateUsuariobool instead of the loaded user.
                    // Profile, username, name and email are replaced, while the old password hash
                    // is carried over so the user's login password does not change.
                    gim_usuarios userInsert = new gim_usuarios()
                    {
                        usu_documento = identificacionConsecutivo,
                        usu_usuario = datosRegistro.mail,
                        usu_contrasena = user.usu_contrasena,
                        usu_perfil = 2,
                        bits_replica = "111111111111111111111111111111",
                        usu_modificado = 1,
                        bool_modificado_replica = true,
                        nombre = datosRegistro.nameClient,
                        email = datosRegistro.mail,
                        estado = "Activo"
                    };

                    save = userBll.UpdateUsuariobool(userInsert);

                    if (save)
                    {
                        if (datosRegistro.socialNetworkId > 0 && !String.IsNullOrEmpty(datosRegistro.applicationUserId))
                        {
                            ValidateUserSocialNetwork(datosRegistro, identificacionConsecutivo);
                        }
                    }

                    return save;
                }
                else
                    throw new
                        Exception("Ya existe un usuario con la identificación: " + identificacionConsecutivo);
            }
        }

        /// <summary>
        /// Inserts the gym/user/social-network link only when GetUserSocialNetwork finds none for
        /// this network, gym, application user id and userId, so repeated registrations do not
        /// create duplicates.
        /// </summary>
        private static void ValidateUserSocialNetwork(eDatosRegistro datosRegistro, string userId)
        {
            UsuariosBll userBll = new UsuariosBll();
            eGymUserSocialNetwork userSocialNetwork = new eGymUserSocialNetwork();
            userSocialNetwork = userBll.GetUserSocialNetwork(datosRegistro.socialNetworkId, datosRegistro.cdgimnasio,
                datosRegistro.applicationUserId, userId);
            if (userSocialNetwork == null)
            {
                userSocialNetwork = new eGymUserSocialNetwork()
                {
                    gymId = datosRegistro.cdgimnasio,
                    socialNetworkId = datosRegistro.socialNetworkId,
                    userId = userId,
                    userIdApplication = datosRegistro.applicationUserId
                };

                userBll.Insert_Gym_User_Social_Network(userSocialNetwork);
            }
        }

        /// <summary>
        /// Uses the same lookup as SaveUser, but when a user already exists it returns false
        /// without touching it or throwing. It only ever inserts.
        /// </summary>
        public static bool CreateUserForActiveClient(eDatosRegistro datosRegistro, string identificacionConsecutivo,
            bool isNumeric)
        {
            gim_clientes cliente = new gim_clientes();
            ClientesBll clientesBll = new ClientesBll(datosRegistro.cdgimnasio);
            UsuariosBll userBll = new UsuariosBll(datosRegistro.cdgimnasio);
            gim_usuarios user = new gim_usuarios();
            string identClient = String.Empty;
            bool save = false;

            if (isNumeric)
            {
                user = userBll.GetUsuarioByIdentificacion(identificacionConsecutivo);
            }
            else
            {
                cliente = clientesBll.GetClientByIdStringInactive(datosRegistro.identifiClient,
                    datosRegistro.cdgimnasio);
                if (cliente != null)
                {
                    identClient = cliente.cli_identifi;
                    user = userBll.GetUsuarioByIdentificacion(identClient);
                }
                else
                    user = userBll.GetUsuarioByIdentificacion(identificacionConsecutivo);
            }

            if (user == null)
            {
                CryptoMD5 encryptor = new CryptoMD5();
                gim_usuarios userInsert = new gim_usuarios()
                {
                    usu_documento = identificacionConsecutivo,
                    usu_usuario = datosRegistro.mail,
                    usu_contrasena = encryptor.GetMD5(identificacionConsecutivo),
                    usu_perfil = 2,
                    bits_replica = "111111111111111111111111111111",
                    usu_modificado = 1,
                    bool_modificado_replica = true,
                    nombre = datosRegistro.nameClient,
                    email = datosRegistro.mail,
                    estado = "Activo"
                };

                save = userBll.Insert(userInsert, datosRegistro.cdgimnasio);

                if (save)
                {
                    if (datosRegistro.socialNetworkId > 0 && !String.IsNullOrEmpty(datosRegistro.applicationUserId))
                    {
                        ValidateUserSocialNetwork(datosRegistro, identificacionConsecutivo);
                    }
                }

                return save;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Maps an identification to the key stored in cli_identifi. Trimmed numeric input is
        /// returned as is, so " 123 " gives "123". Text input is looked up by string id and
        /// replaced by the client's cli_identifi. When no client matches or the lookup throws, the
        /// trimmed input is returned.
        /// </summary>
        private static string GetIdClient(string clientId, int gymId)
        {
            try
            {
                Funciones fx = new Funciones();
                if (fx.IsNumeric3(clientId.Trim()))
                {
                    return clientId.Trim();
                }
                else
                {
                    gim_clientes Cliente = new gim_clientes();
                    ClientesBll Clibll = new ClientesBll();
                    Cliente = Clibll.GetClienteByIdentifiString(clientId.Trim(), gymId);
                    if (Cliente != null)
                    {
                        return Cliente.cli_identifi.ToString().Trim();
                    }

                    return clientId = clientId.Trim();
                }
            }
            catch (Exception)
            {
                return clientId.Trim();
            }
        }

        /// <summary>
        /// Runs after a payment. It resolves client, gym and plan, rejects unfinished or failed
        /// transactions, and saves the invoice through insertarFactura. It then records
        /// registration step 6, builds the contract download link and emails the contract.
        /// </summary>
        private static bool generarFactura(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet)
        {
            EnvioMail Email = new EnvioMail();
            PasosRegistroBll PRBll = new PasosRegistroBll(Tran.cdgimnasio);
            eDataToDownloadContract objDataDownload = new eDataToDownloadContract();
            PlanesUsuarioBll PlanUsuarioBll = new PlanesUsuarioBll();
            DetalleFacturaBll Detalle = new DetalleFacturaBll();
            gim_clientes Cliente = new gim_clientes();
            ClientesBll ClienteBll = new ClientesBll();
            // When the numeric lookup fails, the client is searched by its text identification.
            // TranDet.det_strIdentificacion is then rewritten to the stored cli_identifi, so every
            // later lookup in this method uses the stored key.
            Cliente = ClienteBll.GetClienteByIdentificacionYGym(TranDet.det_strIdentificacion, Tran.cdgimnasio);
            if (Cliente == null)
            {
                Cliente = ClienteBll.GetClienteByIdentificacionStringYGym(TranDet.det_strIdentificacion, Tran.cdgimnasio);
                TranDet.det_strIdentificacion = Cliente.cli_identifi;
            }

            gim_gimnasio Gimnasio = new gim_gimnasio();
            GimnasioBll GimnasioBll = new GimnasioBll();
            Gimnasio = GimnasioBll.GetGymById(TranDet.cdgimnasio);
            PlanesBll PlanBll = new PlanesBll(Tran.cdgimnasio);
            gim_planes Plan = new gim_planes();
            Plan = PlanBll.GetPlanByIdPlan(TranDet.det_intIdPlan, Tran.cdgimnasio);
            DateTime Currenttime = DateTime.Now;
            // This state check runs only after the client, gym and plan lookups. Any state other
            // than these four, including unknown ones, goes on to invoicing.
            if (Tran.tran_strEstado == "FALLIDA" || Tran.tran_strEstado == "RECHAZADA" ||
                Tran.tran_strEstado == "REJECTED" || Tran.tran_strEstado == "PENDIENTE")
                throw new Exception("No se pude crear la factura ya que la transaccion se encuentra en el estado: " +
                                    Tran.tran_strEstado);
            // The plan's pla_permitir_simultaneos flag is passed to insertarFactura. A false
            // result becomes a user-facing exception saying the payment succeeded but the invoice
            // failed.
            if (insertarFactura(Tran, TranDet, Cliente.cli_mail, Plan.pla_permitir_simultaneos))
            {
                // Registers step 6 for the client's email, pointing at the client home page of
                // this gym.
                PRBll.InsertarPaso1(Cliente.cli_mail, Tran.cdgimnasio, 6,
                    "~/Cliente/Principal/Principal.aspx?id=" + Tran.cdgimnasio);
                string id_client = GetIdClient(TranDet.det_strIdentificacion, Tran.cdgimnasio);
                // The invoice number is looked up by transaction reference, gym and resolved
                // client id, and is reused in the contract data, the download link and the email
                // log.
                int invoice = Detalle.GetLastInvoice(TranDet.FK_strReferencia, Tran.cdgimnasio, id_client);
                string Plancontrato = string.Empty;
                string PRT = string.Empty;
                // Contract text, plan type and inscription value default to empty strings and "0",
                // so the email can still be sent when GetDataContract returns null or partial
                // data.
                string valorinscripcion = "0";
                objDataDownload = PlanUsuarioBll.GetDataContract(Tran.cdgimnasio, TranDet.det_intIdSucursal, invoice, id_client);
                if (objDataDownload != null)
                {
                    if (objDataDownload.contract != null)
                    {
                        Plancontrato = objDataDownload.contract;
                    }

                    if (objDataDownload.planType != null)
                    {
                        PRT = objDataDownload.planType;
                    }

                    decimal ValorInscripcion = Convert.ToDecimal(objDataDownload.inscriptionValue);
                    // A non-empty inscription value replaces the "0" default with its text form,
                    // unformatted.
                    if (objDataDownload.inscriptionValue.ToString() != "")
                    {
                        valorinscripcion = objDataDownload.inscriptionValue.ToString();
                    }
                }

                //Download contract

                HttpRequest jk = HttpContext.Current.Request;
                // The link is built from the current request's authority and application path,
                // with the gym, branch, client and invoice in the query string. The method
                // therefore needs a live HttpContext.
                string urlbase = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                  HttpContext.Current.Request.ApplicationPath.ToString();
                string fullPath = urlbase + "/Cliente/HistoriaClinica/DownloadContract.aspx?" + "id=" + Tran.cdgimnasio +
                    "&branchId=" + TranDet.det_intIdSucursal + "&clientId=" + id_client + "&invoiceId=" + invoice;
                string lnkFile = "<a href=\"" + fullPath.ToString().Trim() + "\">" + "Contrato PDF" + "</a>";

                // se envia el correo de el contrato.

                ContratoBll ContratoBll = new ContratoBll();

                // The full name joins first name, first surname and second surname with spaces.
                // The subject is the gym name followed by "Pago Exitoso".
                if (ContratoBll.sendMailContract(Cliente.cli_nombres + " " + Cliente.cli_primer_apellido + " " + Cliente.cli_segundo_apellido,
                  Cliente.cli_mail, TranDet.det_strNombreSucursal, TranDet.det_strNombrePlan,
                  TranDet.det_dtmFechaInicio.ToString("yyyy/MM/dd"), Plancontrato, PRT, valorinscripcion,
                  Cliente.cli_mail, Cliente.cli_identifi, Tran.cdgimnasio, TranDet.det_intIdSucursal, invoice,
                  Gimnasio.gim_nombre_gimnasio + " - " + "Pago Exitoso "))
                {
                    // A log entry is written only when sendMailContract returns true; a failed
                    // email does not stop the method.
                    LogEmailSendingHelper logEmailSending = new LogEmailSendingHelper();
                    logEmailSending.InsertLogEmailSending(TranDet.cdgimnasio, TranDet.det_intIdSucursal, invoice,
                        Cliente.cli_identifi, "Pago Exitoso Web", TranDet.det_intIdPlan, Cliente.cli_mail);
                }
            } //if insertar factura
            else
            {
                throw new
                    Exception("Su pago fue exitoso pero ocurrió un error al guardar su factura, Por favor cierre sesión e inténtelo más tarde.");
            }

            // Every path that does not throw returns true, so failures reach callers only as
            // exceptions.
            return true;
        }

        #endregion
    }
}
