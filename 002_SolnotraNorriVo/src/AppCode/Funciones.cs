/*
 * Shared helpers for a multi-gym web application. They check the format of identity documents,
 * emails, numbers and dates; confirm that users, clients and catalog rows exist; work out plan
 * status and recent-payment limits; and provide small formatting, export and image helpers for
 * ASP.NET pages. Nearly every lookup takes a gym code (cdgimnasio) and builds a fresh
 * business-layer object for that call, so the class keeps no state and its methods can be called
 * in any order. The document checks form a chain: ValidateEquiIdentificacion maps a gym's
 * identification type to a code, calls the matching ValidateEquivalencia wrapper, and that wrapper
 * calls a Validar regex method. Depending on the method, a failed check comes back either as false
 * or as an exception with a Spanish message.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using Newtonsoft.Json;
using System.Net;
using System.Net.Mail;
using System.Configuration;
using System.Collections.Generic;
using MSCaptcha;
using System.Data;
// using Solnotra.NorriVo.wsMasterGym;  (service reference / namespace not in the project; nothing here uses it)
using System.IO;
using System.Web.Security;
using System.Web.Configuration;
using System.Web.UI;
// using Solnotra.NorriVo.wsSGI;  (service reference / namespace not in the project; nothing here uses it)
using Solnotra.NorriVo.wsMelleTia;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using System.Net.WebSockets;
using barcodescsharp;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Linq;
using ClosedXML.Excel;
using System.Net.Http;
using NorriVo.Core.Entidades;
// using NorriVo.Core.BLL.OAuthenticationSolnotraPay;  (service reference / namespace not in the project; nothing here uses it)

namespace Solnotra.NorriVo.AppCode
{
    /// <summary>
    /// Has no fields. Each method works only from its arguments, the current HttpContext and
    /// application settings, so one instance can be shared or a new one created for each use.
    /// </summary>
    public class Funciones
    {
        #region "Validar tipos de datos"
        /// <summary>
        /// True only when the identification appears exactly, with the same case and spacing, in
        /// the gym's list of selected beneficiaries. A null list from the business layer counts as
        /// no match.
        /// </summary>
        public bool esRegistroBeneficiario(string Identificacion, int cdgimnasio)
        {
            BeneficiariosEmpresaClienteBll fsc = new BeneficiariosEmpresaClienteBll(cdgimnasio);
            List<string> beneficiariosSeleccionados = new List<string>();
            beneficiariosSeleccionados = fsc.GetListaBeneficiariosSeleccionados(cdgimnasio);
            if (beneficiariosSeleccionados != null)
            {
                if (beneficiariosSeleccionados.Contains(Identificacion))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Looks the user up first by the trimmed email. Only if that finds nothing and
        /// identificacion is non-empty does it search by the digits of the identification, so
        /// "1.020.304-5" is searched as "10203045". Both strings must be non-null, because
        /// correo.Trim() and extraerNumeros fail on null.
        /// </summary>
        public bool existeUsuario_SYLATO(string correo, string identificacion, int cdgimnasio)
        {      
            UsuariosBll usuBll = new UsuariosBll(cdgimnasio);
            gim_usuarios usuario = new gim_usuarios();
            usuario = usuBll.GetUsuarioByUsuario(correo.Trim());
            if (usuario != null) return true;
            else
            {
                if (identificacion != "") usuario = usuBll.GetUsuarioByIdentificacion(extraerNumeros(identificacion).ToString());
                if (usuario != null) return true;
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Same email lookup as existeUsuario_SYLATO, except that no gym code is given to
        /// UsuariosBll or to the lookup.
        /// </summary>
        public bool existeCorreoUsuario_SYLATO(string correo)
        {
            UsuariosBll usuBll = new UsuariosBll();
            gim_usuarios usuario = usuBll.GetUsuarioByUsuario(correo.Trim());
            if (usuario != null) return true;
            else return false;
        }

        /// <summary>
        /// The identification is trimmed and reduced to its digits before the search, so "CC
        /// 1020304" and "1020304" find the same client. The digits are passed as the string form of
        /// a double.
        /// </summary>
        public bool existeCliente_SYLATO(string identificacion, int cdgimnasio)
        {
            gim_clientes cliente = new gim_clientes();
            ClientesBll cliBll = new ClientesBll(cdgimnasio);
            cliente = cliBll.GetClienteByIdentificacionYGym(extraerNumeros(identificacion.Trim()).ToString(), cdgimnasio);
            if (cliente != null) return true;
            else return false;
        }

        public bool existeCliente_MSW(string Identificacion, int IdMelleTia, int IdSucursalMSW)
        {

            return true;
        }

        /// <summary>
        /// Asks the wsMelleTia SOAP service for the user's permissions; the user counts as existing
        /// whenever the service returns a table. The using block disposes the client even when the
        /// call throws, and a service failure reaches the caller.
        /// </summary>
        public bool existeUsuario_MELLETIA(string identificacion)
        {
            using (wsMelleTiaSoapClient melleTia = new wsMelleTiaSoapClient())
            {
                DataTable Usuario = new DataTable();
                Usuario = melleTia.PermisosPorUsuario(identificacion.Trim());
                if (Usuario != null) return true;
                return false;
            }
        }
        #endregion
        #region "Validar estado"
        /// <summary>
        /// Takes the client's current plan, or the latest plan if there is no current one. Only
        /// when no regular plan exists does it repeat the same steps on special plans; "SIN PLAN"
        /// means neither kind was found. An expired plan counts as within grace until expiry plus
        /// the client's cli_dias_gracia days has passed. For example, expiry 10 days ago with 15
        /// grace days gives "PLAN VENCIDO CON DIAS DE GRACIA", and with 5 grace days gives "PLAN
        /// VENCIDO".
        /// </summary>
        public string consultarEstadoActual(string Identificacion, int cdgimnasio)
        {
            PlanesUsuarioBll plusBll = new PlanesUsuarioBll(cdgimnasio);
            gim_planes_usuario planes = new gim_planes_usuario();


            planes = plusBll.GetPlanActualDelCliente(Identificacion, cdgimnasio);
            if (planes == null)
            {
                planes = new gim_planes_usuario();
                planes = plusBll.GetUltimoPlanDelCliente(Identificacion, cdgimnasio);
            }


            if (planes != null)
            {
                // Grace days always come from the client record, not the plan. If the client is
                // not found in this gym, 0 grace days apply and any past expiry is plain "PLAN
                // VENCIDO".
                if (planes.plusu_fecha_vcto < DateTime.Now)
                {
                    // mirar si trae dias de gracia, por si no tiene dias de gracia el plan herede los dias de gracia del cliente
                    ClientesBll cliBll = new ClientesBll(cdgimnasio);
                    gim_clientes cliente = new gim_clientes();
                    cliente = cliBll.GetClienteByIdentificacionYGym(Identificacion, cdgimnasio);
                    int diasPlan = 0;
                    if (cliente != null) diasPlan = Convert.ToInt32(cliente.cli_dias_gracia);
                    if (planes.plusu_fecha_vcto.Value.AddDays(diasPlan) >= DateTime.Now) return "PLAN VENCIDO CON DIAS DE GRACIA";
                    return "PLAN VENCIDO";
                }
                return "PLAN VIGENTE";
            }
            else
            {
                PlanesUsuarioEspecialBll pluEspBll = new PlanesUsuarioEspecialBll(cdgimnasio);
                gim_planes_usuario_especiales plane = new gim_planes_usuario_especiales();
                plane = pluEspBll.GetPlanActualDelCliente(Identificacion, cdgimnasio);
                if (plane == null)
                {
                    plane = new gim_planes_usuario_especiales();
                    plane = pluEspBll.GetUltimoPlanDelCliente(Identificacion, cdgimnasio);
                }
                if (plane != null)
                {
                    if (plane.plusu_fecha_vcto < DateTime.Now)
                    {
                        // mirar si trae dias de gracia, por si no tiene dias de gracia el plan herede los dias de gracia del cliente
                        ClientesBll cliBll = new ClientesBll(cdgimnasio);
                        gim_clientes cliente = new gim_clientes();
                        cliente = cliBll.GetClienteByIdentificacionYGym(Identificacion, cdgimnasio);
                        int diasPlan = 0;
                        if (cliente != null) diasPlan = Convert.ToInt32(cliente.cli_dias_gracia);
                        if (plane.plusu_fecha_vcto.Value.AddDays(diasPlan) >= DateTime.Now) return "PLAN VENCIDO CON DIAS DE GRACIA";
                        return "PLAN VENCIDO";
                    }
                    return "PLAN VIGENTE";
                }
                return "SIN PLAN";
            }
        }

        /// <summary>
        /// False when the branch does not exist for the gym or its swPreapertura flag is null;
        /// otherwise the stored flag decides.
        /// </summary>
        public bool sucursalEnPreapertura(int IdSucursal, int cdgimnasio)
        {
            SucursalesBll sucursalBll = new SucursalesBll(cdgimnasio);
            gim_sucursales sucursal = new gim_sucursales();

            sucursal = sucursalBll.GetSucursalById(IdSucursal, cdgimnasio);
            if (sucursal != null)
            {
                if (sucursal.swPreapertura != null)
                {
                    return Convert.ToBoolean(sucursal.swPreapertura);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        #endregion
        #region "Validar tipos de datos"
        public bool IsEmail(string texto)
        {
            try
            {
                //Expression pattern obtenida de:
                //http://www.codeproject.com/KB/validation/ValidatorDotNet.aspx#JmsEML
                string pattern = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-­9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
                if (Regex.IsMatch(texto.Trim(), pattern))
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// The whole trimmed string must be one or more ASCII letters or digits, so "ñ", accented
        /// letters, spaces and the empty string all fail. There is no try block here, so null input
        /// throws.
        /// </summary>
        public bool IsAlphaNumeric(string texto)
        {
            string pattern = @"^[0-9a-zA-Z]+$";
            if (Regex.IsMatch(texto.Trim(), pattern))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Accepts whole numbers that fit in Int64 and are not negative: "007" and " 42 " pass.
        /// "-5", "12.5", "" and values beyond Int64 fail, either because the parse throws or
        /// because the sign check rejects them.
        /// </summary>
        public bool IsNumeric(string valor)
        {
            try
            {
                Int64 numero = Convert.ToInt64(valor.Trim());
                if (numero < 0) return false;
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Like IsNumeric, but a leading zero is also rejected, so "0123" and "0" fail while "123"
        /// passes. An empty or null value makes Trim or Substring throw, and the catch turns that
        /// into false.
        /// </summary>
        public bool IsNumeric3(string valor)
        {
            try
            {
                if (valor.Trim().Substring(0, 1) == "0")
                {
                    return false;
                }
                Int64 numero = Convert.ToInt64(valor.Trim());

                if (numero < 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Any Int32, negatives included: "-5" passes, while "3000000000" overflows and fails.
        /// </summary>
        public bool IsNumeric2(string valor)
        {
            try
            {
                int numero = Convert.ToInt32(valor.Trim());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Parses with the current culture's date rules and without trimming, so the same day-month
        /// text can pass on a server with one culture and fail on another.
        /// </summary>
        public bool IsDateTime(string valor)
        {
            try
            {
                DateTime fecha = Convert.ToDateTime(valor);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Accepts only the words true or false, in any letter case; "1", "0" and "si" fail.
        /// </summary>
        public bool IsBool(string valor)
        {
            try
            {
                bool result = Convert.ToBoolean(valor);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Uses TimeSpan.Parse on the trimmed text: "08:30" and "8:30:15" pass, "8:30 PM" fails.
        /// </summary>
        public bool IsTime(string valor)
        {
            try
            {
                TimeSpan result = TimeSpan.Parse(valor.Trim());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Accepts a non-negative decimal in the current culture's format. "-1" fails, and whether
        /// "1.500,50" passes depends on the server culture.
        /// </summary>
        public bool IsMoney(string valor)
        {
            try
            {
                decimal numero = Convert.ToDecimal(valor.Trim());
                if (numero < 0) return false;
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// After trimming, accepts words of ASCII letters plus Ñ/ñ separated by exactly one
        /// whitespace character. "Ana María" fails on the "í", "Ana  Luz" fails on the double
        /// space, and the empty string passes because the whole group is optional.
        /// </summary>
        public bool SoloLetrasYEspacio(string texto)
        {
            try
            {
                string pattern = @"^([a-zA-ZÑñ]+(\s[a-zA-ZÑñ]+)*\s?)?$";
                if (Regex.IsMatch(texto.Trim(), pattern))
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Same rule with digits allowed inside each word, so "Calle 10" passes and "Calle 10 #5"
        /// fails on the "#".
        /// </summary>
        public bool SoloLetrasYNumerosYEspacio(string texto)
        {
            try
            {
                string pattern = @"^([a-zA-ZÑñ0-9]+(\s[a-zA-ZÑñ0-9]+)*\s?)?$";
                if (Regex.IsMatch(texto.Trim(), pattern))
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Luhn check that walks the digits from right to left. Every second digit from the right
        /// is counted twice by adding table[d] on top of d; the table makes d + table[d] equal 2d
        /// for 0-4 and 2d - 9 for 5-9. For "18", '8' adds 8, then '1' adds 1 + table[1] = 2, giving
        /// 10, and 10 % 10 == 0 returns true. Spaces and dashes are not removed first.
        /// </summary>
        public bool IsValidCardNumber(string cardNumber)
        {
            try
            {
                int[] table = new[] { 0, 1, 2, 3, 4, -4, -3, -2, -1, 0 };

                var sum = 0;
                char[] c = cardNumber.ToCharArray();
                for (int i = c.Length - 1; i > -1; i--)
                {
                    var number = c[i] - '0'; //Fast convert char to number
                    sum += number;
                    // (c.Length - i) is the 1-based position counted from the right, so the even
                    // positions are the doubled ones.
                    if (((c.Length - i) % 2) == 0) sum += table[number];
                }
                return (sum % 10) == 0;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Lowercases and trims, then tests for substrings. Any text containing one of these forms
        /// therefore matches, including words such as "otrora" or "nosotros", which contain "otro".
        /// </summary>
        public bool IsOtro(string texto)
        {
            try
            {
                //Validar si el texto contiene palabras: otro, otra, otros, otras
                texto = texto.ToLower().Trim();

                if (texto.Contains("otro") || texto.Contains("otra") || texto.Contains("otros") || texto.Contains("otras") || texto.Contains("otr@"))
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        //Validar NIT colombiano
        public bool ValidarNIT(string texto)
        {

            try
            {
                string pattern = @"^[1-9]\d{6,8}\-?\d?$";

                if (Regex.IsMatch(texto.Trim(), pattern))
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        //Validar cedula de ciudadania
        public bool ValidarCC(string texto)
        {

            try
            {
                string pattern = @"^[1-9]\d{4,9}$";
                if (Regex.IsMatch(texto.Trim(), pattern))
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        //Validar cedula de residencia
        public bool ValidarCE(string texto)
        {
            try
            {
                string pattern = @"^[a-zA-Z]*[1-9]\d{3,7}$";
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        //Validar tarjeta de identidad
        public bool ValidarTI(string texto)
        {
            try
            {
                string pattern = @"^\d{2}[0-1][0-9][0-3][0-9]\-?\d{5}$";
                if (Regex.IsMatch(texto.Trim(), pattern))
                    return true;
                else
                {
                    return ValidarCC(texto);
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        //Validar pasaporte
        public bool ValidarPPN_LIC_TAX(string texto)
        {
            try
            {
                string pattern = @"^\w{4,12}$";
                if (Regex.IsMatch(texto.Trim(), pattern))
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        //Validar SSN
        public bool ValidarSSN(string texto)
        {
            try
            {
                string pattern = @"^\d{3}\-?\d{2}\-?\d{4}$";
                if (Regex.IsMatch(texto.Trim(), pattern))
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Turns null and "" into ""; whitespace-only text is returned unchanged.
        /// </summary>
        public string IsNull(string texto)
        {
            if (String.IsNullOrEmpty(texto)) return "";
            else return texto;
        }
        #endregion

        /// <summary>
        /// Prefers the X-Forwarded-For header set by proxies and returns it as is, which may be a
        /// comma-separated list of addresses. The connection's own address is used only when that
        /// header is absent. Needs a live HttpContext.
        /// </summary>
        public string getPublicIP()
        {
            string ipAddress = string.Empty;
                  
            if (HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
            {
                ipAddress = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
            }
            else if (HttpContext.Current.Request.UserHostAddress.Length != 0)
            {
                ipAddress = HttpContext.Current.Request.UserHostAddress;
            }

            return ipAddress;
        }

        /// <summary>
        /// Returns the gym's payment gateway only when it is complete. A missing gateway, a null
        /// UrlApi or a null Code each throw an exception that names the problem, so callers can use
        /// both fields without null checks.
        /// </summary>
        public PaymentGateway getPaymenGatewayCodeByGym(int cdgimnasio)
        {
            PaymentGatewayBll paymentGatewayBll = new PaymentGatewayBll(cdgimnasio);

            PaymentGateway paymentGateway = new PaymentGateway();
            paymentGateway = paymentGatewayBll.getPaymenGatewayByGym(cdgimnasio);

            if (paymentGateway == null)
            {
                throw new Exception("El gimnasio: " + cdgimnasio + " no tiene pasarela de pago asociada");
            }

            if (paymentGateway.UrlApi == null)
            {
                throw new Exception("La pasarela asociada no tiene url de api");
            }

            if (paymentGateway.Code == null)
            {
                throw new Exception("La pasarela asociada no tiene código definido");
            }

            return paymentGateway;
        }

        /// <summary>
        /// Finds the gateway that handled the transaction with this reference. Unlike the by-gym
        /// lookup, it checks only that a gateway exists, not its UrlApi or Code.
        /// </summary>
        public PaymentGateway getPaymenGatewayCodeByTransaction(int cdgimnasio, string reference)
        {
            PaymentGatewayBll paymentGatewayBll = new PaymentGatewayBll(cdgimnasio);

            PaymentGateway paymentGateway = new PaymentGateway();
            paymentGateway = paymentGatewayBll.getPaymentGatewayByTran(cdgimnasio, reference);

            if (paymentGateway == null)
            {
                throw new Exception("la transacción:" + reference + " no tiene pasarela de pago asociada");
            }

            return paymentGateway;
        }

        /// <summary>
        /// Returns NuevoTexto for null or "": IsNull(null, "N/A") gives "N/A", while IsNull(" ",
        /// "N/A") keeps the space.
        /// </summary>
        public string IsNull(string texto, string NuevoTexto)
        {
            if (String.IsNullOrEmpty(texto)) return NuevoTexto;
            else return texto;
        }

        /// <summary>
        /// Prefers the type stored on the gym's client record, but only when its trimmed
        /// description is one of CC, TI, CE, NIT, PPN or SSN. Otherwise, or when the client or its
        /// type is not found, the type is inferred from the identification's format. In that
        /// inference the first check that accepts wins, so order matters: "1020304" matches
        /// ValidarCC and is reported as CC even if a later check would also accept it.
        /// </summary>
        public string obtenerTipoId(string Identificacion, int cdgimnasio)
        {
            string tipoId = "";
            ClientesBll cliente = new ClientesBll(cdgimnasio);
            gim_clientes Cliente = new gim_clientes();
            Cliente = cliente.GetClienteByIdentificacionYGym(Identificacion, cdgimnasio);
            if (Cliente != null)
            {
                TipoIdentificacionBll tipo = new TipoIdentificacionBll(cdgimnasio);
                gim_tipo_identificacion tipoIdenfica = new gim_tipo_identificacion();
                tipoIdenfica = tipo.GetTipoId(Convert.ToInt32(Cliente.cli_tipo_identifi), cdgimnasio);
                if (tipoIdenfica != null)
                {
                    tipoId = tipoIdenfica.tipoiden_descripc.Trim();
                    if (tipoId == "CC" || tipoId == "TI" || tipoId == "CE" || tipoId == "NIT" || tipoId == "PPN" || tipoId == "SSN") return tipoId;
                }
            }
            if (ValidarCC(Identificacion)) tipoId = "CC";
            else if (ValidarTI(Identificacion)) tipoId = "TI";
            else if (ValidarCE(Identificacion)) tipoId = "CE";
            else if (ValidarNIT(Identificacion)) tipoId = "NIT";
            else if (ValidarPPN_LIC_TAX(Identificacion)) tipoId = "PPN";
            else if (ValidarSSN(Identificacion)) tipoId = "SSN";
            return tipoId;
        }

        /// <summary>
        /// Splits at the first space only: "Ruiz Díaz Gómez" gives ["Ruiz", "Díaz Gómez"], and a
        /// single word gives [word, ""]. The input is not trimmed first, so a leading space puts
        /// the split at index 0 and leaves the first surname empty; null input throws.
        /// </summary>
        public string[] dividirApellidos(string Apellidos)
        {
            string[] result = new string[2];
            string Apellido1 = "";
            string Apellido2 = "";
            int i = Apellidos.IndexOf(" ");
            if (i < 0) Apellido1 = Apellidos.Substring(0, Apellidos.Length).Trim();
            else
            {
                Apellido1 = Apellidos.Substring(0, i).Trim();
                Apellido2 = Apellidos.Substring(i, (Apellidos.Length - i)).Trim();
            }

            result[0] = Apellido1;
            result[1] = Apellido2;

            return result;
        }

        /// <summary>
        /// Keeps every character that Char.IsDigit accepts and parses the result as a double. "CC
        /// 1.020.304-5" gives 10203045, text without digits gives 0, and leading zeros are lost, so
        /// "0123" gives 123.
        /// </summary>
        public double extraerNumeros(string texto)
        {
            string numbers = string.Empty;
            double result;

            for (int i = 0; i < texto.Length; i++)
            {
                if (Char.IsDigit(texto[i]))
                    numbers += texto[i];
            }

            result = 0;
            if (numbers.Length > 0)
                result = Convert.ToDouble(numbers);
            return result;

        }

        /// <summary>Message kinds for Mostrar_Mensaje: 1 shows as success, any other as error.</summary>
        public static class TIPO_MENSAJE
        {
            public const int CORRECTO = 1;
            public const int ERROR = 2;
        }

        /// <summary>Message kinds for Mostrar_Mensaje: 1 shows as success, any other as error.</summary>
        public static class TipoMensaje
        {
            public const int Exitoso = 1;
            public const int error = 2;
            public const int Stop = 3;
        }

        /// <summary>
        /// Returns markup that a page places directly. The CSS classes message-success and
        /// message-error supply the styling.
        /// </summary>
        public string Mostrar_Mensaje(string Mensaje, int tipo)
        {
            if (tipo == 1)
                return "<div class='message-success'>" + Mensaje + "</div>";
            else
                return "<div class='message-error'>" + Mensaje + "</div>";
        }

        /// <summary>
        /// Builds a one-column table with both bounds included: (1, 3) gives rows "1", "2" and "3".
        /// The column is added without a type, so the values are stored as strings, and a start
        /// above the end gives an empty table.
        /// </summary>
        public DataTable cargarValores(int intValorInicial, int intValorFinal)
        {
            DataTable dtValores = new DataTable();
            dtValores.Columns.Add("intValor");
            for (int i = intValorInicial; i <= intValorFinal; i++)
            {
                DataRow nuevaFila = dtValores.NewRow();
                nuevaFila["intValor"] = i.ToString();
                dtValores.Rows.Add(nuevaFila);
            }
            return dtValores;
        }


        /// <summary>
        /// Rebuilds the grid as a DataTable named after the file, turns it into an .xlsx with
        /// ClosedXML, and writes it straight to the current response as a download, which ends the
        /// request. Only what the grid shows as text is exported: the header text, or the link text
        /// of a sortable header, and each cell's Text.
        /// </summary>
        public void ExportExcel(GridView grv, string strNombreArchivo)
        {
            DataTable dt = new DataTable(strNombreArchivo);
            foreach (TableCell cell in grv.HeaderRow.Cells)
            {
                string coltext = cell.Text;
                if (coltext == "") // hay contoles que no se le pasa los datos desde el codigo
                {
                    // Sortable headers put their caption in a LinkButton as the first control.
                    // When the cell has no such control, the cast fails and the header text stays
                    // empty.
                    try
                    {
                        LinkButton button = (LinkButton)cell.Controls[0];
                        coltext = button.Text;
                    }
                    catch (Exception)
                    {


                    }
                }
                // An empty column name gets a default such as "Column1". Two headers with the same
                // trimmed text make DataTable throw a duplicate-name error.
                dt.Columns.Add(coltext.Trim());
            }

            foreach (GridViewRow row in grv.Rows)
            {
                DataRow dr = dt.NewRow();
                for (int j = 0; j < row.Cells.Count; j++)
                {
                    // Cells are copied by position, so a row must not have more cells than the
                    // header has columns. GridView renders empty cells as &nbsp;, which decodes to
                    // a non-breaking space rather than an empty string.
                    dr[j] = System.Net.WebUtility.HtmlDecode(row.Cells[j].Text);
                }
                dt.Rows.Add(dr);
            }

            using (XLWorkbook wb = new XLWorkbook())
            {
                wb.Worksheets.Add(dt);
                // Clearing first throws away any page output already buffered, so the workbook is
                // the only content of the response.
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.Buffer = true;
                HttpContext.Current.Response.Charset = "UTF-8";
                HttpContext.Current.Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                HttpContext.Current.Response.AddHeader("content-disposition", "attachment;filename=" + strNombreArchivo + ".xlsx");

                using (MemoryStream MyMemoryStream = new MemoryStream())
                {
                    wb.SaveAs(MyMemoryStream);
                    MyMemoryStream.WriteTo(HttpContext.Current.Response.OutputStream);
                    HttpContext.Current.Response.Flush();
                    // Response.End stops the page by throwing ThreadAbortException, so code that
                    // follows the ExportExcel call in the caller does not run.
                    HttpContext.Current.Response.End();
                }
            }
        }

        /// <summary>
        /// Returns the gym's consecutive number as read. Any value above 99999 is replaced by 0, so
        /// the result never exceeds five digits.
        /// </summary>
        public int TraerConsecutivo(int cdgimnasio)
        {
            int conse = 0;
            ClientesConsecutivoBll conBll = new ClientesConsecutivoBll();
            conse = conBll.GetConsecutivo(cdgimnasio);
            if (conse > 99999)
            {
                return conse = 0;
            }
            else
            {
                return conse;
            }
        }

        /// <summary>
        /// Formats the hour and minute parts on a 12-hour clock; days and seconds are ignored. 0:30
        /// gives "12:30 AM", 12:05 gives "12:05 PM", 13:05 gives "01:05 PM" and 9:00 gives "09:00
        /// AM".
        /// </summary>
        public string getTimeSpanHHMM(TimeSpan ts)
        {
            int hora = ts.Hours;
            int minutos = ts.Minutes;
            string meridiano = "AM";
            string tiempo = "";
            if (hora == 0) tiempo = "12:";
            else if (hora > 12)
            {
                tiempo = (hora - 12).ToString().PadLeft(2, '0') + ":";
                meridiano = "PM";
            }
            else tiempo = hora.ToString().PadLeft(2, '0') + ":";
            // Noon has hora 12, which the branches above left as AM, so this line switches it to
            // PM.
            if (hora == 12) meridiano = "PM";

            tiempo = tiempo + minutos.ToString().PadLeft(2, '0') + " " + meridiano;

            return tiempo;
        }

        /// <summary>
        /// Joins year, month and day with the separator and pads month and day to two digits, so
        /// month 3, day 7 with "-" ends in "-03-07". Padding the year to two has no effect on
        /// four-digit years.
        /// </summary>
        public string getDateTimeyyyyMMdd(DateTime dt, string separator)
        {
            return dt.Year.ToString().PadLeft(2, '0') + separator + dt.Month.ToString().PadLeft(2, '0') + separator + dt.Day.ToString().PadLeft(2, '0');
        }

        /// <summary>
        /// Obtener ruta de la imagen del cliente. sino exite la imagen de jpg se trae de la BD para mostrarse en html y sino exite la imagen en la BD le pone una por defecto con el logo del gimnasio
        /// </summary>
        /// <param name="idClient">id o identificacion del cliente</param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public string getUrlImageClient(string idClient, int cdgimnasio)
        {
            // Returns one of three sources in this order: the photo file on the site, the photo
            // bytes stored in the database as a data URI, or the default user icon.
            try
            {
                // Builds the absolute URL of images/FotosUsuarios/{gym}/{id}.jpg on this same
                // site, so the existence check below goes over HTTP rather than the file system.
                string url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/images/FotosUsuarios/" + cdgimnasio + "/" + idClient + ".jpg";
                HttpWebResponse response = null;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // A HEAD request only asks whether the file is served, without downloading it. A
                // 404 or any other WebException sends control to the fallback in the catch.
                request.Method = "HEAD";
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException ex)
                {

                    ClientesBll cliBll = new ClientesBll(cdgimnasio);
                    gim_clientes cliente = cliBll.GetClienteByIdentificacionYGym(idClient, cdgimnasio);

                    // The default icon is set first and replaced only when the client exists in
                    // this gym and has a stored photo.
                    url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/images/MenuNuevo/Usuario.png";
                    string imageBase64 = "";

                    if (cliente != null)
                    {
                        //si la imagen existe en la BD, la arma en formato base64 para incrustarla en el html
                        if (cliente.cli_foto != null)
                        {
                            // The stored bytes become a data URI that can go straight into an img
                            // src; it is labelled PNG whatever format the bytes are in.
                            imageBase64 = "data:image/png;base64," + Convert.ToBase64String(cliente.cli_foto.ToArray());
                            url = imageBase64;
                        }
                    }
                }
                finally
                {
                    // A response exists only when the HEAD request succeeded; closing it releases
                    // the connection.
                    if (response != null)
                    {
                        response.Close();
                    }
                }
                return url;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Whitespace-only text counts as empty, so "   " gives false.
        /// </summary>
        public bool ValidateNoEmpty(string field)
        {
            return !string.IsNullOrEmpty(field.Trim());
        }

        /// <summary>
        /// This check and the catalog checks that follow share one shape: true exactly when the
        /// business layer finds a row with that id for the gym, false when it returns null. Lookup
        /// errors reach the caller.
        /// </summary>
        public bool ValidateTypeIdentificacion(int typeIdentificacion, int cdgimnasio)
        {
            TipoIdentificacionBll tipo = new TipoIdentificacionBll(cdgimnasio);
            gim_tipo_identificacion tipoIdentifi = tipo.GetTipoId(typeIdentificacion, cdgimnasio);
            if (tipoIdentifi != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool ValidateGender(int gender, int cdgimnasio)
        {
            // SexosBll is built without the gym code here; the code is passed only to getSexo.
            SexosBll gen = new SexosBll();
            gim_sexos sex = new gim_sexos();
            sex = gen.getSexo(gender,cdgimnasio);
            if (sex != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool ValidateProfession(int profession, int cdgimnasio)
        {
            ProfesionesBll pro = new ProfesionesBll(cdgimnasio);
            gim_profesiones profe = new gim_profesiones();
            profe = pro.getProfesion(profession, cdgimnasio);
            if (profe != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool ValidateNeighborhood(int neighborhood, int cdgimnasio)
        {
            BarriosBll bar = new BarriosBll(cdgimnasio);
            gim_barrios bari = new gim_barrios();
            bari = bar.GetBarrio(neighborhood, cdgimnasio);
            if (bari != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool ValidateStratum(int stratum, int cdgimnasio)
        {
            EstratosBll estr = new EstratosBll(cdgimnasio);
            gim_estratos estra = new gim_estratos();
            estra = estr.getEstrato(stratum, cdgimnasio);
            if (estra != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool ValidateConveyance(int conveyance, int cdgimnasio)
        {
            MedioTransporteBll med = new MedioTransporteBll(cdgimnasio);
            gim_mediostransporte medi = new gim_mediostransporte();
            medi = med.getMedioTransaporte(conveyance, cdgimnasio);
            if (medi != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool ValidateReference(int reference, int cdgimnasio)
        {
            gim_como_supo refe = new gim_como_supo();
            ComoSupoBll refeBll = new ComoSupoBll(cdgimnasio);
            refe = refeBll.GetComoSupo(reference, cdgimnasio);
            if (refe != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool ValidatePrepaidHealth(int prepaidHealth, int cdgimnasio)
        {
            MedicinaPrepagadaBll medpre = new MedicinaPrepagadaBll(cdgimnasio);
            gim_entMedicinaPrepa medPre = new gim_entMedicinaPrepa();
            medPre = medpre.getMedicinaPrepa(prepaidHealth, cdgimnasio);
            if (medPre != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool ValidateEPS(int eps, int cdgimnasio)
        {
            EPSBll epss = new EPSBll(cdgimnasio);
            gim_eps epsGim = new gim_eps();
            epsGim = epss.getEps(eps, cdgimnasio);
            if (epsGim != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reports success by returning normally. It gets the equivalence code for the gym's
        /// identification type, checks the identification against that code's format, and throws a
        /// message naming the code on a mismatch. A type with no equivalence row, or whose trimmed
        /// code is not among CC, CE, TI, NIT, SSN, PPN, LIC and TAX, throws "no tiene equivalencia
        /// valida". For example, a type mapped to "NIT" passes with "900123456-7" and throws with
        /// "12345".
        /// </summary>
        public void ValidateEquiIdentificacion(String identificacion, int typeIdentificacion, int cdgimnasio)
        {
            gim_Equivalencias Equivalencia = getEquivalenciaTypeIdentificacion(typeIdentificacion, cdgimnasio);
            if (Equivalencia != null)
            {
                switch (Equivalencia.equi_strEquivalencia.Trim())
                {
                    case "CC":

                        if (!ValidateEquivalenciaCC(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento CC");
                        }
                        break;
                    case "CE":
                        if (!ValidateEquivalenciaCE(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento CE");
                        }

                        break;
                    case "TI":
                        if (!ValidateEquivalenciaTI(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento TI");
                        }

                        break;
                    case "NIT":
                        if (!ValidateEquivalenciaNIT(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento NIT");
                        }

                        break;
                    case "SSN":
                        if (!ValidateEquivalenciaSSN(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento SSN");
                        }

                        break;
                    case "PPN":
                        if (!ValidateEquivalenciaPPN(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento PPN");
                        }

                        break;
                    case "LIC":
                        if (!ValidateEquivalenciaLIC(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento LIC");
                        }
                        break;
                    case "TAX":
                        if (!ValidateEquivalenciaTAX(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento TAX");
                        }
                        break;
                    default:
                        throw new Exception("El tipo de identificacion no tiene equivalencia valida");
                }
            }
            else
            {
                throw new Exception("El tipo de identificacion no tiene equivalencia valida");
            }
        }

        /// <summary>
        /// Same dispatch as ValidateEquiIdentificacion, but the code comes from
        /// getEquivalenciaTypeIdentificacionRips, so one identification type can map to a different
        /// code here.
        /// </summary>
        public void ValidateEquiIdentificacionRips(String identificacion, int typeIdentificacion, int cdgimnasio)
        {
            gim_Equivalencias Equivalencia = getEquivalenciaTypeIdentificacionRips(typeIdentificacion, cdgimnasio);
            if (Equivalencia != null)
            {
                switch (Equivalencia.equi_strEquivalencia.Trim())
                {
                    case "CC":

                        if (!ValidateEquivalenciaCC(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento CC");
                        }
                        break;
                    case "CE":
                        if (!ValidateEquivalenciaCE(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento CE");
                        }

                        break;
                    case "TI":
                        if (!ValidateEquivalenciaTI(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento TI");
                        }

                        break;
                    case "NIT":
                        if (!ValidateEquivalenciaNIT(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento NIT");
                        }

                        break;
                    case "SSN":
                        if (!ValidateEquivalenciaSSN(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento SSN");
                        }

                        break;
                    case "PPN":
                        if (!ValidateEquivalenciaPPN(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento PPN");
                        }

                        break;
                    case "LIC":
                        if (!ValidateEquivalenciaLIC(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento LIC");
                        }
                        break;
                    case "TAX":
                        if (!ValidateEquivalenciaTAX(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento TAX");
                        }
                        break;
                    default:
                        throw new Exception("El tipo de identificacion no tiene equivalencia valida");
                }
            }
            else
            {
                throw new Exception("El tipo de identificacion no tiene equivalencia valida");
            }
        }

        /// <summary>
        /// Reads the equivalence row for table gim_tipo_identificacion and this type id, passing 3
        /// and 0 as the last two arguments. The Rips variant below differs only in passing 4
        /// instead of 3. Returns null when there is no row, and both dispatchers treat that as an
        /// error.
        /// </summary>
        public gim_Equivalencias getEquivalenciaTypeIdentificacion(int typeIdentificacion, int cdgimnasio)
        {
            EquivalenciasBLL equiBll = new EquivalenciasBLL();
            gim_Equivalencias Equivalencia = equiBll.GetEquivalencia("gim_tipo_identificacion", typeIdentificacion, cdgimnasio, 3, 0);
            return Equivalencia;
        }
        public gim_Equivalencias getEquivalenciaTypeIdentificacionRips(int typeIdentificacion, int cdgimnasio)
        {
            EquivalenciasBLL equiBll = new EquivalenciasBLL();
            gim_Equivalencias Equivalencia = equiBll.GetEquivalencia("gim_tipo_identificacion", typeIdentificacion, cdgimnasio, 4, 0);
            return Equivalencia;
        }

        /// <summary>
        /// Each ValidateEquivalencia wrapper just calls the matching Validar check, keeping the
        /// switch to one call per code.
        /// </summary>
        public bool ValidateEquivalenciaCC(String equi)
        {
            return ValidarCC(equi);
        }

        public bool ValidateEquivalenciaCE(String equi)
        {
            return ValidarCE(equi);
        }

        public bool ValidateEquivalenciaTI(String equi)
        {
            return ValidarTI(equi);
        }

        public bool ValidateEquivalenciaNIT(String equi)
        {
            return ValidarNIT(equi);
        }

        public bool ValidateEquivalenciaSSN(String equi)
        {
            return ValidarSSN(equi);
        }

        /// <summary>
        /// PPN, LIC and TAX all use ValidarPPN_LIC_TAX, so the three codes accept exactly the same
        /// 4-12 word characters.
        /// </summary>
        public bool ValidateEquivalenciaPPN(String equi)
        {
            return ValidarPPN_LIC_TAX(equi);
        }

        public bool ValidateEquivalenciaLIC(String equi)
        {
            return ValidarPPN_LIC_TAX(equi);
        }

        public bool ValidateEquivalenciaTAX(String equi)
        {
            return ValidarPPN_LIC_TAX(equi);
        }

        /// <summary>
        /// An address must pass SoloLetrasYNumerosYEspacio, so "Carrera 15 120" passes while "Cra.
        /// 15 # 120-30" fails on the dot, the "#" and the hyphen.
        /// </summary>
        public bool ValidateValidAddres(string addres)
        {
            return SoloLetrasYNumerosYEspacio(addres);
        }

        /// <summary>
        /// Returns false only for a bad email format. Otherwise it returns true, or throws "Ya
        /// existe un cliente registrado con este correo" when the email belongs to a client with a
        /// different identification; it only reads client data and creates nothing. How the client
        /// is looked up by identification depends on the gym's ValidarIdentificacionString setting.
        /// When the setting is on, numeric identifications without a leading zero are searched as
        /// numbers and all others as text; when it is off, the search is always numeric.
        /// </summary>
        public bool ValidateValidEmail(string email, string identificacion, int cdgimnasio)
        {
            ///Valida el formato del correo y que el correo a quien pertenece exista si no al que pertenece lo crea
            ConfiguracionBll conf = new ConfiguracionBll(cdgimnasio);
            bool a = conf.ValidarIdentificacionString(cdgimnasio);
            gim_clientes Cliente = new gim_clientes();
            ClientesBll clienteBLL = new ClientesBll(cdgimnasio);
            if (IsEmail(email))
            {
                if (a)
                {
                    bool b = IsNumeric3(identificacion);
                    if (b)
                    {
                        Cliente = clienteBLL.GetClienteByIdentificacionYGym(identificacion, cdgimnasio);
                    }
                    else
                    {
                        if (Cliente == null)
                        {
                            Cliente = clienteBLL.GetClienteByIdentifiString(identificacion, cdgimnasio);
                        }
                    }
                }
                else
                {
                    Cliente = clienteBLL.GetClienteByIdentificacionYGym(identificacion, cdgimnasio);
                }
                if (Cliente == null)
                {
                    Cliente = clienteBLL.GetClienteByEmailYGym(email, cdgimnasio);
                    // The email counts as free when nobody has it or its owner has exactly this
                    // identification string, so "1020304" and "01020304" count as different
                    // owners.
                    if (Cliente != null && Cliente.cli_identifi != identificacion)
                    {
                        throw new Exception("Ya existe un cliente registrado con este correo");
                    }
                    return true;
                }
                else
                {
                    gim_clientes ClienteBuscarCorreo = new gim_clientes();
                    ClienteBuscarCorreo = clienteBLL.GetClienteByEmailYGym(email, cdgimnasio);
                    if (ClienteBuscarCorreo != null && ClienteBuscarCorreo.cli_identifi != identificacion)
                    {
                        throw new Exception("Ya existe un cliente registrado con este correo");
                    }
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The phone must be a non-negative Int64 after trimming: "3001234567" passes and the parse
        /// accepts a leading "+". Spaces, dashes or parentheses inside the number make it fail.
        /// </summary>
        public bool ValidateValidCellPhone(string cellPhone)
        {
            return IsNumeric(cellPhone);
        }

        /// <summary>
        /// Compares dates only, so today's date is valid and tomorrow's is not. Text that does not
        /// parse in the current culture gives false.
        /// </summary>
        public bool ValidateValidBirthDate(string birthDate)
        {
            try
            {
                if (Convert.ToDateTime(birthDate).Date > DateTime.Now.Date)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Valida que la fecha de nacimiento no sea posterior a la fecha actual
        /// </summary>
        /// <param name="birthDate"></param>
        /// <returns> True si la fecha es valida y no es posterior a hoy </returns>
        public bool ValidateBirthDate(string birthDate)
        {
            try
            {
                if (Convert.ToDateTime(birthDate).Date > DateTime.Now.Date)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Only the email's owner matters here. A client with this email and a non-null
        /// identification different from identificacion makes it throw; an owner with a null
        /// identification does not block. A bad format returns false.
        /// </summary>
        public bool ValidateValidEmail2(string email, string identificacion, int cdgimnasio)
        {
            ///Valida el formato del correo y que no pertenezca a otro cliente
            ConfiguracionBll conf = new ConfiguracionBll(cdgimnasio);
            bool a = conf.ValidarIdentificacionString(cdgimnasio);
            gim_clientes Cliente = new gim_clientes();
            ClientesBll clienteBLL = new ClientesBll(cdgimnasio);
            if (IsEmail(email))
            {
                Cliente = clienteBLL.GetClienteByEmailYGym(email, cdgimnasio);
                if (Cliente != null && Cliente.cli_identifi != null && Cliente.cli_identifi != identificacion)
                {
                    throw new Exception("Ya existe un cliente registrado con este correo");
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Emails the details of a failed gateway POST. The subject carries the gateway name, and
        /// the body carries the gateway name, received data and description, each HTML-encoded
        /// before going into the markup, plus the numeric log id. The mail is sent through
        /// EnvioMail for log.cdgimnasio, or for gym 0 when that is null.
        /// </summary>
        public void sendMailFailedPaymentGatewayPost(eLogFailedResponseTransaction log)
        {


            EnvioMail enviomail = new EnvioMail();
            string para = "";
            try
            {
                // A missing setting makes ToString throw on null, and that is what sends control
                // to the fixed recipients below.
                para = ConfigurationManager.AppSettings["mailFailedPaymentPost"].ToString();
            }
            catch
            {
                bool Ambiente = false;
                // The bitAmbienteDLLO setting chooses between two fixed recipients. Only a value
                // that parses as true picks the development one; a missing, empty or unparseable
                // value picks the production one.
                if (ConfigurationManager.AppSettings["bitAmbienteDLLO"] != null && ConfigurationManager.AppSettings["bitAmbienteDLLO"].ToString() != "")
                {
                    FuncionesVarias funV = new FuncionesVarias();
                    if (funV.IsBool(ConfigurationManager.AppSettings["bitAmbienteDLLO"]))
                    {
                        Ambiente = Convert.ToBoolean(ConfigurationManager.AppSettings["bitAmbienteDLLO"]);
                    }
                    else
                    {
                        Ambiente = false;
                    }
                }
                else Ambiente = false;


                if (!Ambiente) /// produccion
                {
                    para = "errores.servicios@empresa.example";
                }
                else
                {
                    para = "desarrollo@empresa.example";
                }
            }


            string asunto = "Error post " + log.paymentGatewayName;

            string Cuerpo = "<h5>Ocurrió un error procesando una transacción por medio del formulario post de la pasarela " + HttpUtility.HtmlEncode(log.paymentGatewayName) + ".</br> Datos recibidos:" + HttpUtility.HtmlEncode(log.dataReceived) + "</br> Error:" + HttpUtility.HtmlEncode(log.description) + "</br> LogID:" + log.logFailedResponseTransactionID + "</h5>";//correo con id de la compra

            enviomail.Enviar_Correo_Desde_Gimnasio(Convert.ToInt32(log.cdgimnasio == null ? 0 : log.cdgimnasio), para, asunto, Cuerpo);
        }

        /// <summary>
        /// Stores the raw API response next to its converted form, the method name and the
        /// transaction reference as one log row for the gym. Nothing is returned, and insert errors
        /// reach the caller.
        /// </summary>
        public void saveLogResponseApiPAYU(string responseApi, string responseConvertion, string method, string reference, int cdgimnasio)
        {
            eLogApiPAYU log = new eLogApiPAYU();
            log.cdgimnasio = cdgimnasio;
            log.method = method;
            log.reference = reference;
            log.responseApi = responseApi;
            log.responseConvertion = responseConvertion;

            LogApiPAYUBll logBLL = new LogApiPAYUBll();
            logBLL.insert(log);
        }

        /// <summary>
        /// Blocks a second payment that comes too soon. It throws when either the client's latest
        /// plan purchase or their last paid transaction is newer than the wait window, and returns
        /// normally otherwise. The window in minutes comes from TiempoEntreTransaccionesAprobadas;
        /// a missing or non-numeric setting gives 60, so the initial 5 is always overwritten.
        /// </summary>
        public void continueTransactionDATAFAST(string identifiClient, int cdgimnasio)
        {
            gim_planes_usuario plan = new gim_planes_usuario();
            PlanesUsuarioBll plusBLL = new PlanesUsuarioBll(cdgimnasio);
            plan = plusBLL.GetUltimoPlanDelCliente(identifiClient, cdgimnasio);

            PEL_TransaccionesBll tranBLL = new PEL_TransaccionesBll(cdgimnasio);
            int timeWait = 5;
            try
            {
                timeWait = Convert.ToInt32(ConfigurationManager.AppSettings["TiempoEntreTransaccionesAprobadas"].ToString());
            }
            catch { timeWait = 60; }
            PEL_Transaccion pel_transaction = tranBLL.getDateTimeLastTransactionPay(identifiClient, cdgimnasio);
            if (plan != null)
            {
                // Convert.ToInt32 rounds the minutes instead of truncating them. With a 60-minute
                // window, a purchase 59.4 minutes ago gives 59 and is blocked, while 59.6 minutes
                // gives 60 and passes.
                int minutesDifTran = Convert.ToInt32(DateTime.Now.Subtract(Convert.ToDateTime(plan.plusu_fecha_compra)).TotalMinutes);

                if (minutesDifTran < timeWait)
                {
                    // The message quotes the whole window, not the time still remaining.
                    throw new Exception("Se encontró un pago reciente. Intente nuevamente en: " + timeWait + " minutos.");
                }
            }
            // Either source is enough to block on its own; a client with no plan and no paid
            // transaction always passes.
            if (pel_transaction != null)
            {
                int minutesDifTran = Convert.ToInt32(DateTime.Now.Subtract(pel_transaction.tran_dtmFecha).TotalMinutes);

                if (minutesDifTran < timeWait)
                {
                    throw new Exception("Se encontró un pago reciente. Intente nuevamente en: " + timeWait + " minutos.");
                }
            }
        }

        /// <summary>
        /// Same recent-payment rule as continueTransactionDATAFAST, with the same setting, the same
        /// 60-minute fallback and the same rounding; the two methods currently behave identically.
        /// </summary>
        public void continueTransaction(string identifiClient, int cdgimnasio)
        {
            gim_planes_usuario plan = new gim_planes_usuario();
            PlanesUsuarioBll plusBLL = new PlanesUsuarioBll(cdgimnasio);
            plan = plusBLL.GetUltimoPlanDelCliente(identifiClient, cdgimnasio);

            PEL_TransaccionesBll tranBLL = new PEL_TransaccionesBll(cdgimnasio);
            int timeWait = 5;
            try
            {
                timeWait = Convert.ToInt32(ConfigurationManager.AppSettings["TiempoEntreTransaccionesAprobadas"].ToString());
            }
            catch { timeWait = 60; }
            PEL_Transaccion pel_transaction = tranBLL.getDateTimeLastTransactionPay(identifiClient, cdgimnasio);
            if (plan != null)
            {
                int minutesDifTran = Convert.ToInt32(DateTime.Now.Subtract(Convert.ToDateTime(plan.plusu_fecha_compra)).TotalMinutes);

                if (minutesDifTran < timeWait)
                {
                    throw new Exception("Se encontró un pago reciente. Intente nuevamente en: " + timeWait + " minutos.");
                }
            }
            if (pel_transaction != null)
            {
                int minutesDifTran = Convert.ToInt32(DateTime.Now.Subtract(pel_transaction.tran_dtmFecha).TotalMinutes);

                if (minutesDifTran < timeWait)
                {
                    throw new Exception("Se encontró un pago reciente. Intente nuevamente en: " + timeWait + " minutos.");
                }
            }
        }

        /// <summary>
        /// Accepts a non-negative double in the current culture's format. "-0.5" fails, and "1e3"
        /// passes because exponents are accepted by the parse.
        /// </summary>
        public bool IsDouble(string valor)
        {
            try
            {
                double numero = Convert.ToDouble(valor.Trim());
                if (numero < 0) return false;
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
