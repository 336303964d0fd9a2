using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class FuncionesVarias
    {
        /// <summary>
        /// Consulta si un benificiario esta seleccionado para pagar
        /// </summary>
        /// <param name="Identificacion">Identificacion del benificiario</param>
        /// <returns>True si esta seleccionado, False si no esta seleccionado</returns>
        public bool esRegistroBeneficiario(string Identificacion, int cdgimnasio)
        {
            BeneficiariosEmpresaClienteBll obBenf = new BeneficiariosEmpresaClienteBll(cdgimnasio);
            List<string> lstResultado = new List<string>();
            // The identification must match an entry exactly. No trimming or digit extraction is
            // done here.
            lstResultado = obBenf.GetListaBeneficiariosSeleccionados(cdgimnasio);
            if (lstResultado != null)
            {
                if (lstResultado.Contains(Identificacion))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Consulta un usuario con correo, identificacion
        /// </summary>
        /// <param name="Identificacion">Numero de identificacion que va a consultar</param>
        /// <returns>"" si no encuentra el cliente</returns>
        public bool existeUsuario_SYLATO(string correo, string identificacion, int cdGimnasio)
        {
           
            UsuariosBll objUsu = new UsuariosBll(cdGimnasio);
            gim_usuarios objEntidad = new gim_usuarios();
            // The user is looked up by e-mail first. Only when that fails is a lookup done by the
            // digits of the identification, so "1.234.567" is searched as 1234567.
            objEntidad = objUsu.GetUsuarioByUsuario(correo.Trim());
            if (objEntidad != null)
            {
                return true;
            }
            else
            {
                objEntidad = objUsu.GetUsuarioByIdentificacion(extraerNumeros(identificacion).ToString());
                if (objEntidad != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
                
            } 
        }
        /// <summary>
        /// Consulta un usuario con correo, identificacion
        /// </summary>
        /// <param name="Identificacion">Numero de identificacion que va a consultar</param>
        /// <returns>"" si no encuentra el cliente</returns>
        public bool existeCorreoUsuario_SYLATO(string correo,int cdGimnasio)
        {
            UsuariosBll objUsu = new UsuariosBll(cdGimnasio);
            gim_usuarios objEntidad = new gim_usuarios();
            objEntidad = objUsu.GetUsuarioByUsuario(correo.Trim());
            if (objEntidad != null)
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Consulta si existe un cliente
        /// </summary>
        /// <param name="Identificacion">Numero de identificacion que va a consultar</param>
        /// <returns>"" si no encuentra el cliente</returns>
        public bool existeCliente_SYLATO(string identificacion, int cdgimnasio)
        {
            gim_clientes cliente = new gim_clientes();
            ClientesBll cont = new ClientesBll(cdgimnasio);
            // Only the digits are used, so "CC 80-123" is searched as 80123. A null identification
            // throws on Trim.
            cliente = cont.GetClienteByIdentificacionYGym(extraerNumeros(identificacion.Trim()).ToString(), cdgimnasio);
            if (cliente != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// Consulta el estado actual de un usuario cliente
        /// </summary>
        /// <param name="Identificacion">Numero de identificacion del usuario.</param>
        /// <returns>Retorna PLAN VIGENTE si esta vigente, PLAN VENCIDO si ya se vencio, SIN PLAN si no existe un plan</returns>
        public string consultarEstadoActual(string Identificacion, int cdgimnasio)
        {


            //consultando plan actual normal
            PlanesUsuarioBll objPlanU = new PlanesUsuarioBll(cdgimnasio);
            gim_planes_usuario objPlanUsu = new gim_planes_usuario();
            objPlanUsu = objPlanU.GetPlanActualDelCliente(Identificacion, cdgimnasio);


            //si no existe ningun plan actual, pero existo un plan, quiere decir que esta vencido, consultando ultimo plan
            if (objPlanUsu == null)
            {
                objPlanUsu = new gim_planes_usuario();
                objPlanUsu = objPlanU.GetUltimoPlanDelCliente(Identificacion, cdgimnasio);
            }

            //si existio plan
            if (objPlanUsu != null)
            {

                // The grace period extends the due date by the member's grace days, with the end
                // inclusive. For example, a plan due 3 days ago with 5 grace days gives "PLAN
                // VENCIDO CON DIAS DE GRACIA", while one due 6 days ago gives "PLAN VENCIDO".
                if (objPlanUsu.plusu_fecha_vcto < DateTime.Now)
                {
                    //si tiene días de gracia
                    ClientesBll objCli = new ClientesBll(cdgimnasio);
                    gim_clientes objCliEntidad = new gim_clientes();
                    objCliEntidad = objCli.GetClienteByIdentificacionYGym(Identificacion, cdgimnasio);
                    int diasGracia = 0;
                    if (objCliEntidad != null)
                    {
                        // A missing client or null grace-day value leaves 0, so any past due date
                        // is plain "PLAN VENCIDO".
                        diasGracia = Convert.ToInt32(objCliEntidad.cli_dias_gracia);
                    }
                    DateTime fechaFinGracia = Convert.ToDateTime(objPlanUsu.plusu_fecha_vcto).AddDays(diasGracia);
                    if (fechaFinGracia >= DateTime.Now)
                    {
                        return "PLAN VENCIDO CON DIAS DE GRACIA";
                    }
                    else
                        return "PLAN VENCIDO";
                }
                else //plan vigente
                {
                    return "PLAN VIGENTE";
                }
            }

            else 
            {
                //NO EXISTEN PLANES POR FECHA; EVALUAR SI EXISTEN PLANES ESPECIALES POR CORTESIA
                PlanesUsuarioEspecialBll objPlanUsuarioEspecialBll = new PlanesUsuarioEspecialBll(cdgimnasio);
                gim_planes_usuario_especiales objPlanEspecial = new gim_planes_usuario_especiales();
                objPlanEspecial = objPlanUsuarioEspecialBll.GetPlanActualDelCliente(Identificacion, cdgimnasio);


                //si no existe ningun plan actual, pero existo un plan, quiere decir que esta vencido, consultando ultimo plan
                if (objPlanEspecial == null)
                {
                    objPlanEspecial = new gim_planes_usuario_especiales();
                    objPlanEspecial = objPlanUsuarioEspecialBll.GetUltimoPlanDelCliente(Identificacion, cdgimnasio);
                }

                //si existio plan
                if (objPlanEspecial != null)
                {

                    if (objPlanEspecial.plusu_fecha_vcto < DateTime.Now)
                    {
                        //si tiene días de gracia
                        ClientesBll objCli = new ClientesBll(cdgimnasio);
                        gim_clientes objCliEntidad = new gim_clientes();
                        objCliEntidad = objCli.GetClienteByIdentificacionYGym(Identificacion, cdgimnasio);
                        int diasGracia = 0;
                        if (objCliEntidad != null)
                        {
                            diasGracia = Convert.ToInt32(objCliEntidad.cli_dias_gracia);
                        }
                        DateTime fechaFinGracia = Convert.ToDateTime(objPlanEspecial.plusu_fecha_vcto).AddDays(diasGracia);
                        if (fechaFinGracia >= DateTime.Now)
                        {
                            return "PLAN VENCIDO CON DIAS DE GRACIA";
                        }
                        else
                            return "PLAN VENCIDO";
                    }
                    else //plan vigente
                    {
                        return "PLAN VIGENTE";
                    }
                }



                else return "SIN PLAN";




            }




           
        }    
        /// <summary>
        /// Verifica si el gimnasio fue registrado en prepacion
        /// </summary>
        /// <param name="IdSucursal">Codigo de la sucursal</param>
        /// <returns></returns>
        public bool sucursalEnPreapertura(int IdSucursal,int cdgimnasio)
        {
            SucursalesBll objSucu = new SucursalesBll(cdgimnasio);
            gim_sucursales objSucursal = new gim_sucursales();
            objSucursal = objSucu.GetSucursalById(IdSucursal,cdgimnasio);
            if (objSucursal != null)
            {
                // A null preopening flag counts as not in preopening.
                if (objSucursal.swPreapertura.HasValue)
                {
                    return Convert.ToBoolean(objSucursal.swPreapertura);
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
        /// <summary>
        /// Valida si un texto es un correo
        /// </summary>
        /// <param name="texto">Texto a validar</param>
        /// <returns>True si es correo, False si no es correo</returns>
        public bool IsEmail(string texto)
        {
            try
            {
                // The pattern accepts either a domain whose last label has 2 to 4 letters, or a
                // bracketed IPv4-style literal. Null input throws on Trim and returns false.
                string pattern = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
                  @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" +
                  @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";

                if (Regex.IsMatch(texto.Trim(), pattern))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }

        } 
        /// <summary>
        /// Valida si un texto es alfanumerico
        /// </summary>
        /// <param name="texto">Texto a validar</param>
        /// <returns>True si es alfanumerico, False si no es alfanumerico</returns>
        public bool IsAlphaNumeric(string texto)
        {
            string pattern = @"^[0-9a-zA-Z]+$";
            if (Regex.IsMatch(texto.Trim(), pattern))
            {
                return true;
            }
            else
            {
                return false;
            }
        } 
        /// <summary>
        /// Valida si un texto es alfanumerico
        /// </summary>
        /// <param name="texto">Texto a validar</param>
        /// <returns>True si es alfanumerico, False si no es alfanumerico</returns>
        public bool IsAlphaNumeric1(string texto)
        {
            // Words of letters, digits or Ñ/ñ, separated by at most one space each. Because the
            // outer group is optional, an empty or all-blank string also returns true.
            string pattern = @"^([0-9a-zA-ZÑñ]+(\s[0-9a-zA-ZÑñ]+)*)?$";
            if (Regex.IsMatch(texto.Trim(), pattern))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Valida si es numerico un valor
        /// </summary>
        /// <param name="valor">Valor a validar</param>
        /// <returns>True si es valido, False si no es valido</returns>
        public bool IsNumeric(string valor)
        {
            try
            {
                // Any value that does not parse to Int64, including decimals and values beyond the
                // Int64 range, returns false. Negative numbers are rejected here, unlike in
                // IsNumeric2.
                Int64 num = Convert.ToInt64(valor.Trim());
                if (num < 0) { return false; }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Valida si es numerico un valor
        /// </summary>
        /// <param name="valor">Valor a validar</param>
        /// <returns>True si es valido, False si no es valido</returns>
        public bool IsNumeric2(string valor)
        {
            try
            {
                Int64 num = Convert.ToInt64(valor.Trim());
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Valida si un valor es de tipo fecha
        /// </summary>
        /// <param name="valor">Valor a validar</param>
        /// <returns>True si es valido, False si no es valido</returns>
        public bool IsDateTime(string valor)
        {
            try
            {
                // Parsing follows the current culture, so the same text may pass on one server and
                // fail on another.
                DateTime dt = Convert.ToDateTime(valor);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }
        /// <summary>
        /// Valida si el valor es booleano
        /// </summary>
        /// <param name="valor">Valor a validar</param>
        /// <returns>True si es booolean, False si no es booleano</returns>
        public bool IsBool(string valor)
        {
            try
            {
                bool dt = Convert.ToBoolean(valor);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }


        }
        /// <summary>
        /// Valida si es de tipo hora
        /// </summary>
        /// <param name="valor">Valor a validar</param>
        /// <returns>True si es hora, False si no es hora</returns>
        public bool IsTime(string valor)
        {
            try
            {

                // TimeSpan.Parse also accepts day and duration forms such as "1.02:00", not only
                // clock times.
                TimeSpan dt = TimeSpan.Parse(valor.Trim());
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }
        /// <summary>
        /// Valida si es de tipo Money
        /// </summary>
        /// <param name="valor">Valor a validar</param>
        /// <returns>True si es money, False si no es money</returns>
        public bool IsMoney(string valor)
        {
            try
            {
                // Parsing follows the current culture's decimal separator. Zero passes and
                // negative amounts fail.
                decimal plata = Convert.ToDecimal(valor.Trim());

                if (plata < 0) { return false; }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Valida si un texto solo contiene letras y espacios
        /// </summary>
        /// <param name="texto">Texto a validar</param>
        /// <returns>True si todo el texto son letras y espacios, False si contiene mas caracteres</returns>
        public bool SoloLetrasYEspacio(string texto)
        {
            try
            {
                // Same word-and-single-space rule as IsAlphaNumeric1 but letters only. An empty
                // string also returns true.
                string pattern = @"^([a-zA-ZÑñ]+(\s[a-zA-ZÑñ]+)*)?$";

                if (Regex.IsMatch(texto.Trim(), pattern))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }

        }
        /// <summary>
        /// Valida un numero de tarjeta de credito
        /// </summary>
        /// <param name="cardNumber">Numero a validar</param>
        /// <returns>False si hubo error, True si el numero es valido</returns>
        public bool IsValidCardNumber(string cardNumber)
        {
            try
            {
                // luhn numbers
                int[] pesos = { 0, 1, 2, 3, 4, -4, -3, -2, -1, 0 };

                int totaldigitos = 0;
                char[] digits = cardNumber.ToCharArray();
                if (digits.Length == 0 || digits.Any(c => c < '0' || c > '9'))
                {
                    return false;
                }

                for (int i = digits.Length - 1; i > -1; i--)
                {
                    // The digit value is the character code minus 48.
                    int digito = digits[i] - 48;
                    totaldigitos += digito;
                    // if the result from (the current length - ith) % 2 is 0, calculate the weight of ith digit
                    if ((i - digits.Length) % 2 == 0)
                    {
                        totaldigitos += pesos[digito];
                    }
                }
                return ((totaldigitos % 10) == 0);
            }
            catch (Exception ex)
            {
                return false;
            }
        } 
        /// <summary>
        /// Valida si un texto es de tipo Otro
        /// </summary>
        /// <param name="texto">Texto a validar</param>
        /// <returns>True si es valido, False si no es valido</returns>
        public bool IsOtro(string texto)
        {
            try
            {
                texto = texto.ToLower().Trim();
                // This is a substring test, so any text containing "otr" followed by o, a or @
                // matches, such as "nosotros". The "otros" and "otras" checks are already covered
                // by "otro" and "otra".
                if (texto.Contains("otro") || texto.Contains("otra") || texto.Contains("otros") || texto.Contains("otras") || texto.Contains("otr@"))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }  
        //VALIDAR LOS TIPOS DE IDENTIFICACION
        public bool ValidarNIT(string texto)
        {
            try
            {
                // 7 to 9 digits with no leading zero, optionally followed by a hyphen and one
                // check digit. For example, "900123456-7" passes.
                string pattern = @"^[1-9]\d{6,8}\-?\d?$"; 
                if (Regex.IsMatch(texto.Trim(), pattern))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool ValidarCC(string texto)
        {
            try
            {
                // 5 to 10 digits with no leading zero.
                string pattern = @"^[1-9]\d{4,9}$";
                if (Regex.IsMatch(texto.Trim(), pattern))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool ValidarCE(string texto)
        {
            try
            {
                // Any number of leading letters, then 4 to 8 digits with no leading zero.
                string pattern = @"^[a-zA-Z]*[1-9]\d{3,7}$";

                if (Regex.IsMatch(texto.Trim(), pattern))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool ValidarTI(string texto)
        {
            try
            {
                // Two digits, a month-like 00-19 and a day-like 00-39, then an optional hyphen and
                // 5 digits. Anything failing this still passes if it is a valid CC.
                string pattern = @"^\d{2}[0-1][0-9][0-3][0-9]\-?\d{5}$";

                if (Regex.IsMatch(texto.Trim(), pattern))
                {
                    return true;
                }
                return ValidarCC(texto);
            }
            catch (Exception ex)
            {
                return false;
            }
        }
   
        public bool ValidarPPN_LIC_TAX(string texto)
        {
            try
            {
                // \w also accepts underscores and Unicode letters, so this matches most 4 to 12
                // character tokens.
                string pattern = @"^\w{4,12}$";
                if (Regex.IsMatch(texto.Trim(), pattern))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }

        }

        public bool ValidarSSN(string texto)
        {
            try
            {
                string pattern = @"^\d{3}\-?\d{2}\-?\d{4}$";
                if (Regex.IsMatch(texto.Trim(), pattern))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }

        }
        /// <summary>
        /// Si el texto es nulo devuelve vacio, de lo contrario retorna el mismo texto
        /// </summary>
        /// <param name="texto">Texto a validar</param>
        /// <returns>Texto validado si es vacio o no</returns>
        public string IsNull(string texto)
        {
            if (string.IsNullOrEmpty(texto))
            {
                return "";
            }
            else
            {
                return texto;
            }
        }    
        /// <summary>
        /// Si el texto es nulo devuelve el valor NuevoTexto, de lo contrario retorna el mismo texto
        /// </summary>
        /// <param name="texto">Texto a validar</param>
        /// <param name="NuevoTexto">Nuevo texto</param>
        /// <returns></returns>
        public string IsNull(string texto, string NuevoTexto)
        {
            if (string.IsNullOrEmpty(texto))
            {
                return NuevoTexto;
            }
            else
            {
                return texto;
            }
        }
        /// <summary>
        /// Obtiene el tipo de identificacion mediante el numero de id
        /// </summary>
        /// <param name="Identificacion">Cedula a averiguar tipo</param>
        /// <returns>string CC, TI, CE,NIT, PPN, SSN</returns>
        public string obtenerTipoId(string Identificacion, int cdgimnasio)
        {
            string tipo = "";
            //Averiguando si existe el usuario, se averigua su tipo de ID para mostrar el mensaje

            ClientesBll objClientes = new ClientesBll(cdgimnasio);
            gim_clientes objCliente = new gim_clientes();
            objCliente = objClientes.GetClienteByIdentificacionYGym(Identificacion, cdgimnasio);
            if (objCliente != null)
            {
                //viendo tipo de id
                TipoIdentificacionBll objTipos = new TipoIdentificacionBll(cdgimnasio);
                gim_tipo_identificacion objTipo = new gim_tipo_identificacion();
                objTipo = objTipos.GetTipoId(Convert.ToInt32(objCliente.cli_tipo_identifi), cdgimnasio);
                if (objTipo != null)
                {
                    tipo = objTipo.tipoiden_descripc.Trim();
                    // The stored type is used only when it is one of these six codes. Otherwise
                    // the type is guessed from the text's shape.
                    if (tipo == "CC" || tipo == "TI" || tipo == "CE" || tipo == "NIT" || tipo=="PPN" || tipo=="SSN")
                    {
                        return tipo;
                    }                   
                }
            }
            
         // The order matters because the patterns overlap. An all-digit value of 5 to 10 digits is
         // always reported as CC, so TI, NIT and SSN are reached only for shapes CC rejects, such
         // as hyphens or a leading zero. No match returns an empty string.
         if (ValidarCC(Identificacion))
         {
             tipo = "CC";
         }
         else if (ValidarTI(Identificacion))
         {
             tipo = "TI";
         }
         else if (ValidarCE(Identificacion))
         {
             tipo = "CE";
         }
         else if (ValidarNIT(Identificacion))
         {
             tipo = "NIT";
         }
         else if (ValidarPPN_LIC_TAX(Identificacion))
         {
             tipo = "PPN";
         }
         else if (ValidarSSN(Identificacion))
         {
             tipo = "SSN";
         }

            return tipo;
        }    
        /// <summary>
        /// Retorna un arreglo con los apellidos divididos si los apellidos estaban separados por un espacio en apellidos[0] y en apellidos[1]
        /// </summary>
        /// <param name="Apellidos"></param>
        /// <returns></returns>
        public string[] dividirApellidos(string Apellidos)
        {
            string[] apellidos = new string[2];
            string apellido1 = "";
            string apellido2 = "";
            // The split is at the first space only, so "de la Cruz" gives "de" and "la Cruz". A
            // null argument throws.
            int index = Apellidos.IndexOf(" ");
            if (index < 0)
            {
                apellido1 = Apellidos.Substring(0, Apellidos.Length).Trim();
            }
            else
            {
                apellido1 = Apellidos.Substring(0, index).Trim();
                apellido2 = Apellidos.Substring(index, Apellidos.Length - index).Trim();
            }
            apellidos[0] = apellido1;
            apellidos[1] = apellido2;

            return apellidos;

        } 
        /// <summary>
        /// Retorna el numero que hay en un texto, retorn 0 si no hubo numeros
        /// </summary>
        /// <param name="texto"></param>
        /// <returns></returns>
        public double extraerNumeros(string texto)
        {
            string result = string.Empty;
            for (int i = 0; i < texto.Length; i++)
            {
                // Digits are kept in order and all other characters are dropped. For example, "CC
                // 1.234-5" gives 12345, and text without digits gives 0.
                if (Char.IsDigit(texto[i]))
                    result += texto[i].ToString();
            }
            
            double valor = 0;
            if (result.Length > 0)
            {
                valor = Convert.ToDouble(result);
            }
            return valor;
        }

        /// <summary>
        /// Muestra un mensaje con css dependiendo del tipo
        /// </summary>
        /// <param name="Mensaje">Mensaje a mostrar</param>
        /// <param name="tipo">Tipo de mensaje, 1 correcto, error en otro caso</param>
        /// <returns></returns>
        public string Mostrar_Mensaje(string Mensaje, int tipo)
        {
            if (tipo == 1)
            {
                // The message is concatenated into the HTML as given, with no encoding.
                return "<div class='message-success'>" + Mensaje + "</div>";
            }
            else
            {
                return "<div class='message-error'>" + Mensaje + "</div>";
            }
        }
        /// <summary>
        /// Retorna un datatable con valores desde intValorInicial hasta intValorFinal
        /// </summary>
        /// <param name="intValorInicial"></param>
        /// <param name="intValorFinal"></param>
        /// <returns></returns>
        public DataTable cargarValores(int intValorInicial, int intValorFinal)
        {
            DataTable resultado = new DataTable();
            resultado.Columns.Add("intValor");
            // Both limits are inclusive. When the start is greater than the end, an empty table
            // with the single column is returned.
            for (int i = intValorInicial; i <= intValorFinal; i++)
            {
                DataRow dr = resultado.NewRow();
                dr["intValor"] = i.ToString();
                resultado.Rows.Add(dr);
            }

            return resultado;

        }
        /// <summary>
        /// Retorna un string con la hora en formato HH:MM AM/PM
        /// </summary>
        /// <param name="ts">Objeto a convertir a string</param>
        /// <returns></returns>
        public string getTimeSpanHHMM(TimeSpan ts)
        {
            // Only the hour and minute components are used, so any whole days in the span are
            // dropped. For example, 13:05 gives "01:05 PM", 00:30 gives "12:30 AM", and 12:00
            // gives "12:00 PM".
            int hora = ts.Hours;
            int min = ts.Minutes;
            string meri = "AM";
            string resultado = "";
            if (hora == 0)
            {
                resultado = "12:";
            }
            else if (hora == 12)
            {
                resultado = "12:";
                meri = "PM";
            }
            else if (hora > 12)
            {
                resultado = (hora - 12).ToString().PadLeft(2, '0') + ":";
                meri = "PM";
            }
            else 
            {
                resultado = (hora).ToString().PadLeft(2, '0') + ":";
            }

            resultado += min.ToString().PadLeft(2, '0') + " " + meri;

            return resultado;
    
        }
        /// <summary>
        /// Retorna un datetime en formato yyyy/MM/dd usando el separador indicado
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public string getDateTimeyyyyMMdd(DateTime dt, string separator)
        {
            // PadLeft(2) on the year only affects years below 10. Month and day are always two
            // digits, so the separator "/" gives a form like 2xxx/03/07.
            return dt.Year.ToString().PadLeft(2, '0')+ separator + dt.Month.ToString().PadLeft(2, '0')+ separator + dt.Day.ToString().PadLeft(2, '0');
        }

       

       

    }
}
