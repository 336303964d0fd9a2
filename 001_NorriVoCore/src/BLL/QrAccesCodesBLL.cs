/*
 * Issues the access code for one person at one gym branch and records it in gim_codigosQr.
 * GenerateAccessQRCode drives everything. It first sorts the identification into client or
 * employee through GetClientOrEmployee. It then reads the branch's entry settings from
 * gim_configuracion_ingreso and an app setting for pending credits. From these it either draws a
 * random five-digit number or builds a time-stamped code from the branch's local time and the
 * reversed identification. Clients can be refused through the reservation, plan and credit checks.
 * Each public method opens and disposes its own data context from instanciaOBJCn. inactivateQrCode
 * later turns a stored code off by its text.
 */
namespace NorriVo.Core.BLL
{
    using NorriVo.Core.DAL;
    using System;
    using System.Data;
    using System.Linq;
    using System.Configuration;
    using System.Security.Cryptography;

    public class QrAccesCodesBLL
    {
        /// <summary>
        /// Gym id given to the constructor. Zero, the value the parameterless constructor sets,
        /// makes instanciaOBJCn use the context's default constructor instead of the gym-specific
        /// one.
        /// </summary>
        private int _cdgimnasio = 0;

        public QrAccesCodesBLL(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        public QrAccesCodesBLL()
        {
            this._cdgimnasio = 0;
        }

        #region "Privados"

        /// <summary>
        /// Builds a new data context on every call, so callers must dispose it, as each method here
        /// does with using.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        //funcion que invierte manualmente la cadena
        public static string InvertirManualmente(string cadena)
        {
            string cadenaAlReves = "";
            string cadenaTemporal = cadena;
            // Each character is put in front of what has been built so far, so "abc" becomes "a",
            // then "ba", then "cba". An empty string returns "".
            for (int i = 0; i < cadenaTemporal.Length; i++)
                cadenaAlReves = cadenaTemporal[i] + cadenaAlReves;
            return cadenaAlReves;
        }

        //monitoreo reservas y tiquetes en la nueva promocion
        public DataTable ConsultarReservasClienteTiqueteNET2(string cdusuario, int cdgimnasio, int sucursal)
        {
            // Delegates to ReservasBll.GetMisReservasTiquetes2 and swallows any exception.
            try
            {
                ReservasBll blReservas = new ReservasBll(cdgimnasio);
                DataTable dtReservas = new DataTable();
                dtReservas = blReservas.GetMisReservasTiquetes2(cdusuario, cdgimnasio, sucursal);

                return dtReservas;
            }
            catch (Exception ex)
            {
                // Callers test for null together with zero rows, so a failed lookup counts the
                // same as having no reservations.
                return null;
            }
        }
        #endregion

        //Método que permite generar/obtiene el código de acceso
        public String GenerateAccessQRCode(string identify,int cdgym, int idBranch)
        {
            // True for an active client, and also for an identification that matches neither a
            // client nor an employee. False only for an employee.
            Boolean isClient = GetClientOrEmployee(identify, cdgym);
            // Starts as true. A client whose branch enables neither reservation check nor the
            // credit check therefore keeps it and gets a code.
            Boolean haveQR = true;
            DateTime fechaActual = DateTime.Now;
            string code = "";
            using (var cn_IQ = instanciaOBJCn())
            {
                // These stay at zero and false unless an active branch configuration row overrides
                // them. Zero minutes before and after leaves a reservation window only at the
                // exact class time.
                int timeBefore = 0;
                int timeAfter = 0;
                Boolean generarCodigoQRdeingresoparavalidarLocalmente = false;
                Boolean bitValidarPlanYReservaWeb = false;
                Boolean bitAccesoPorReservaWeb = false;
                Boolean bitValidarCreditos = false;

                //validando si sobreescribimos o no la validación de los créditos pendientes
                try
                {
                    // Becomes true only when the setting exists, is non-empty and parses as true.
                    // An unparsable value throws inside Convert.ToBoolean and falls to false in
                    // the catch.
                    bitValidarCreditos = ConfigurationManager.AppSettings["bitValidarCreditosGenerarQRApi"] != null && ConfigurationManager.AppSettings["bitValidarCreditosGenerarQRApi"].ToString() != "" && Convert.ToBoolean(ConfigurationManager.AppSettings["bitValidarCreditosGenerarQRApi"].ToString()) == true ? true : false;
                }
                catch (Exception ex)
                {
                    bitValidarCreditos = false;
                }
 
                var gimConfigIng = new gim_configuracion_ingreso();
                // At most one configuration row is used per gym and branch. FirstOrDefault takes
                // the first if several match.
                gimConfigIng = cn_IQ.gim_configuracion_ingreso.Where(p => p.cdgimnasio == cdgym && p.intfkSucursal == idBranch).FirstOrDefault();
                if (gimConfigIng != null)
                {
                    Console.WriteLine("Se encontro configuracion de en la tabla gim_configuracion_ingreso ");
                    // An inactive or null bitSucActiva leaves every flag false. That sends the
                    // request down the random-number path below.
                    if (gimConfigIng.bitSucActiva.HasValue && gimConfigIng.bitSucActiva == true)
                    {
                        timeBefore = gimConfigIng.intMinutosAntesReserva.HasValue == false ? 0 : Convert.ToInt32(gimConfigIng.intMinutosAntesReserva);
                        timeAfter = gimConfigIng.intMinutosDespuesReserva.HasValue == false ? 0 : Convert.ToInt32(gimConfigIng.intMinutosDespuesReserva);
                        generarCodigoQRdeingresoparavalidarLocalmente = gimConfigIng.bitGenerarCodigoQRdeingresoparavalidarLocalmente.HasValue && gimConfigIng.bitGenerarCodigoQRdeingresoparavalidarLocalmente == true ? true : false;
                        bitValidarPlanYReservaWeb = gimConfigIng.bitValidarPlanYReservaWeb.HasValue && gimConfigIng.bitValidarPlanYReservaWeb == true ? true : false;
                        bitAccesoPorReservaWeb = gimConfigIng.bitAccesoPorReservaWeb.HasValue && gimConfigIng.bitAccesoPorReservaWeb == true ? true : false;
                    }
                }
                else
                {
                    Console.WriteLine("No se encontro configuracion de en la tabla gim_configuracion_ingreso ");
                }

                // Used when local validation is off, for clients and employees alike. No
                // reservation, plan or credit check runs, and the code is always stored.
                if (!generarCodigoQRdeingresoparavalidarLocalmente)
                {
                    Console.WriteLine("No se encontro el parametro bitGenerarCodigoQRdeingresoparavalidarLocalmente activoe en la tabla gim_configuracion_ingreso, se procede a generar el codigo QR de forma tradicional 5 digitos ");
                    using (RandomNumberGenerator rnd = RandomNumberGenerator.Create())
                    {
                        byte[] bytes = new byte[4];
                        rnd.GetBytes(bytes);
                        // The four random bytes form an unsigned value whose remainder by 89999
                        // lies in 0 to 89998. Adding 10000 gives 10000 to 99998, so the code
                        // always has five digits.
                        code = (10000 + (int)(BitConverter.ToUInt32(bytes, 0) % 89999)).ToString();
                    }
                    haveQR = true;
                }
                else//si esta habilitado con flujo 
                {
                    if (isClient == true)
                    {
                        // haveQR ends as the result of the last reservation examined, unless a
                        // matching one breaks out first.
                        if (bitAccesoPorReservaWeb)//validar reservas en codigo QR
                        {
                            DataTable tblReservas = new DataTable();
                            tblReservas = ConsultarReservasClienteTiqueteNET2(identify, cdgym, idBranch);

                            if (tblReservas == null || tblReservas.Rows.Count == 0)
                            {
                                haveQR = false;
                            }
                            else
                            {
                                for (int i = 0; i < tblReservas.Rows.Count; i++)
                                {
                                    if (Convert.ToDateTime(tblReservas.Rows[i]["fecha_clase"].ToString()).Date == DateTime.Now.Date)
                                    {
                                        // A reservation counts only if it falls on today's date
                                        // and the current time lies between fecha_clase minus
                                        // timeBefore and plus timeAfter. For example, a class at
                                        // 18:00 with 15 minutes before and 10 after is accepted
                                        // from 17:45 to 18:10. Both comparisons use the server
                                        // clock.
                                        if ((DateTime.Now >= Convert.ToDateTime(tblReservas.Rows[i]["fecha_clase"].ToString()).AddMinutes(-timeBefore) && DateTime.Now <= Convert.ToDateTime(tblReservas.Rows[i]["fecha_clase"].ToString()).AddMinutes(timeAfter)))
                                        {
                                            haveQR = true;
                                            break;//sale cuando encuentra una que cumple la validación
                                        }
                                        else
                                        {
                                            haveQR = false;
                                        }
                                    }
                                    else
                                    {
                                        haveQR = false;
                                    }

                                }
                            }

                        }
                        // Runs after the previous block and recomputes haveQR from the same
                        // reservations. When both flags are on, this result replaces the earlier
                        // one.
                        if (bitValidarPlanYReservaWeb)//validar reservas en codigo QR
                        {
                            DataTable tblReservas = new DataTable();
                            DataTable dtPlan = new DataTable();

                            // The active plan and courtesy plan are read before the reservation
                            // check but are only consulted if no reservation window matches.
                            DataTable dtCortesia= new DataTable();



                            PlanesUsuarioBll blPlanes = new PlanesUsuarioBll(cdgym);
                            dtPlan = blPlanes.dtPlanActivoActual(identify, cdgym);
                            dtCortesia = blPlanes.dtPlanActivoActualCortesia(identify, cdgym);
                            tblReservas = ConsultarReservasClienteTiqueteNET2(identify, cdgym, idBranch);

                            if (tblReservas == null || tblReservas.Rows.Count == 0)
                            {
                                haveQR = false;
                            }
                            else
                            {
                                for (int i = 0; i < tblReservas.Rows.Count; i++)
                                {
                                    if (Convert.ToDateTime(tblReservas.Rows[i]["fecha_clase"].ToString()).Date == DateTime.Now.Date)
                                    {
                                        if ((DateTime.Now >= Convert.ToDateTime(tblReservas.Rows[i]["fecha_clase"].ToString()).AddMinutes(-timeBefore) && DateTime.Now <= Convert.ToDateTime(tblReservas.Rows[i]["fecha_clase"].ToString()).AddMinutes(timeAfter)))
                                        {
                                            haveQR = true;
                                            break;//sale cuando encuentra una que cumple la validación
                                        }
                                        else
                                        {
                                            haveQR = false;
                                        }
                                    }
                                    else
                                    {
                                        haveQR = false;
                                    }
                                   
                                }
                            }

                            // Without a valid reservation, any row in either the active plan or
                            // the courtesy plan table still grants the code. Both must be null or
                            // empty to refuse it.
                            if (!haveQR)
                            {
                                if ((dtPlan == null || dtPlan.Rows.Count == 0) && (dtCortesia == null || dtCortesia.Rows.Count == 0))
                                {
                                    haveQR = false;
                                }
                                else
                                {
                                    haveQR = true;
                                }
                            }
                        }

                        //se valida si el cliente no posee créditos pendientes a la fecha actual
                        if (bitValidarCreditos)
                        {
                            // Applied last, so it can refuse a code that the reservation or plan
                            // checks granted. It never grants one.
                            PlanesUsuarioBll PlanesUsuarioBll = new PlanesUsuarioBll(cdgym);
                            using (DataSet dsCreditsActual = PlanesUsuarioBll.GetInvoicesByClient(cdgym, identify, "GetPendingCreditsByRegistration", 0))
                            {
                                if (dsCreditsActual != null && dsCreditsActual.Tables[0].Rows.Count > 0)
                                {
                                    for (int i = 0; i < dsCreditsActual.Tables[0].Rows.Count; i++)
                                    {
                                        // A null or DBNull cre_fecha is taken as now. That date is
                                        // never before today, so such a row does not block the
                                        // code.
                                        DateTime fechaComprobante = dsCreditsActual.Tables[0].Rows[i]["cre_fecha"] == null || dsCreditsActual.Tables[0].Rows[i]["cre_fecha"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(dsCreditsActual.Tables[0].Rows[i]["cre_fecha"].ToString());
                                        // A credit dated yesterday or earlier blocks the code. One
                                        // dated today does not.
                                        if (DateTime.Now.Date > fechaComprobante.Date)//si la fecha actual es mayor a la de comprobante, implica que el cliente tiene al menos uno
                                        {
                                            haveQR = false;
                                            break;//sale con el que encuentra
                                        }
                                    }
                                }
                            }
                        }

                        // Only clients that passed every enabled check get a time-stamped code.
                        // Otherwise the code is empty and nothing is stored.
                        if (haveQR)
                        {
                            string cadena123 = "";
                            gim_sucursales gimSuc = new gim_sucursales();
                            SucursalesBll sucbll = new SucursalesBll(cdgym);
                            gimSuc = sucbll.GetBranchById(idBranch, cdgym);
                            if (gimSuc != null)
                            {
                                if (gimSuc.suc_Pais != null)
                                {
                                    tblPaises pais = new tblPaises();
                                    // Branch, country and time zone are looked up in turn. Any
                                    // missing link leaves cadena123 empty and the time in the
                                    // server's local zone.
                                    pais = cn_IQ.tblPaises.Where(p => p.pai_codigo == Convert.ToInt32(gimSuc.suc_Pais)).FirstOrDefault();
                                    if (pais != null)
                                    {
                                        if (pais.intCodigoDeZonaHoraria != null)
                                        {
                                            gim_zonas_horarias zona = new gim_zonas_horarias();
                                            zona = cn_IQ.gim_zonas_horarias.Where(p => p.codigo == Convert.ToInt32(pais.intCodigoDeZonaHoraria)).FirstOrDefault();
                                            if (zona != null)
                                            {
                                                cadena123 = zona.Zona;
                                            }
                                        }
                                    }
                                }
                            }
                            DateTime dt = DateTime.Now;
                            DateTime convertedTime = DateTime.Now;
                            if (cadena123.Trim() != "")
                            {
                                try
                                {
                                    // The zone text must be a system time zone id. If it is not
                                    // found, the exception is caught and convertedTime stays the
                                    // server's local time.
                                    TimeZoneInfo destinationTimeZone = TimeZoneInfo.FindSystemTimeZoneById(cadena123);
                                    if (destinationTimeZone != null)
                                    {
                                        convertedTime = TimeZoneInfo.ConvertTime(dt, TimeZoneInfo.Local, destinationTimeZone);
                                    }
                                }
                                catch (TimeZoneNotFoundException)
                                {
                                    Console.WriteLine("Unable to retrieve the Eastern Standard time zone.");
                                }
                            }

                            var day = convertedTime.Day.ToString();
                            var month = convertedTime.Month.ToString();
                            var hour = convertedTime.Hour.ToString();
                            var minute = convertedTime.Minute.ToString();
                            // Each part is padded to two digits so the segments have fixed width
                            // around the variable-length identification.
                            if (day.Length < 2)
                            {
                                day = "0" + day;
                            }
                            if (month.Length < 2)
                            {
                                month = "0" + month;
                            }
                            if (hour.Length < 2)
                            {
                                hour = "0" + hour;
                            }
                            if (minute.Length < 2)
                            {
                                minute = "0" + minute;
                            }

                            string cadenaAlReves = InvertirManualmente(identify.ToString());
                            // For identification "12345" at 09:05 on 7 March, the parts are day
                            // "07", hour "09", reversed "54321", month "03" and minute "05". The
                            // code is ".070954321.0305".
                            code = "." + day + hour + cadenaAlReves + "." + month + minute;
                        }
                        else
                        {
                            // An empty code is returned to signal refusal and is not inserted.
                            code = "";
                        }

                    }
                    else //si es funcionario manejan su respectivo código que se retorna como normales
                    {
                        // Employees get the same time-stamped code as clients but skip every
                        // check, so haveQR stays true and the code is always stored.
                        string cadena123 = "";
                        gim_sucursales gimSuc = new gim_sucursales();
                        SucursalesBll sucbll = new SucursalesBll(cdgym);
                        gimSuc = sucbll.GetBranchById(idBranch, cdgym);
                        if (gimSuc != null)
                        {
                            if (gimSuc.suc_Pais != null)
                            {
                                tblPaises pais = new tblPaises();
                                pais = cn_IQ.tblPaises.Where(p => p.pai_codigo == Convert.ToInt32(gimSuc.suc_Pais)).FirstOrDefault();
                                if (pais != null)
                                {
                                    if (pais.intCodigoDeZonaHoraria != null)
                                    {
                                        gim_zonas_horarias zona = new gim_zonas_horarias();
                                        zona = cn_IQ.gim_zonas_horarias.Where(p => p.codigo == Convert.ToInt32(pais.intCodigoDeZonaHoraria)).FirstOrDefault();
                                        if (zona != null)
                                        {
                                            cadena123 = zona.Zona;
                                        }
                                    }
                                }
                            }
                        }
                        DateTime dt = DateTime.Now;
                        DateTime convertedTime = DateTime.Now;
                        if (cadena123.Trim() != "")
                        {
                            try
                            {
                                TimeZoneInfo destinationTimeZone = TimeZoneInfo.FindSystemTimeZoneById(cadena123);
                                if (destinationTimeZone != null)
                                {
                                    convertedTime = TimeZoneInfo.ConvertTime(dt, TimeZoneInfo.Local, destinationTimeZone);
                                }
                            }
                            catch (TimeZoneNotFoundException)
                            {
                                Console.WriteLine("Unable to retrieve the Eastern Standard time zone.");
                            }
                        }

                        var day = convertedTime.Day.ToString();
                        var month = convertedTime.Month.ToString();
                        var hour = convertedTime.Hour.ToString();
                        var minute = convertedTime.Minute.ToString();
                        if (day.Length < 2)
                        {
                            day = "0" + day;
                        }
                        if (month.Length < 2)
                        {
                            month = "0" + month;
                        }
                        if (hour.Length < 2)
                        {
                            hour = "0" + hour;
                        }
                        if (minute.Length < 2)
                        {
                            minute = "0" + minute;
                        }

                        string cadenaAlReves = InvertirManualmente(identify.ToString());
                        code = "." + day + hour + cadenaAlReves + "." + month + minute;

                    }
                }

                //se inserta en la tabla de códigos QR
                if (haveQR)
                {
                    // Every issued code is stored as active with neither entry nor exit recorded
                    // yet. isClient records which path produced it.
                    gim_codigosQr codeQr = new gim_codigosQr()
                    {
                        identifi = identify,
                        cdgimnasio = cdgym,
                        branch = idBranch,
                        creationDate = DateTime.Now,
                        qr = code,
                        toEntry = false,
                        toExit = false,
                        bitActivo = true,
                        isClient = isClient
                    };
                    cn_IQ.gim_codigosQr.InsertOnSubmit(codeQr);
                    cn_IQ.SubmitChanges();
                }

                // Returns the random number, the time-stamped code, or an empty string when a
                // client was refused.
                return code;
            }
        }

        /// <summary>
        /// A client found with cli_estado false falls through to the employee lookup. If that also
        /// finds nothing, the result is still true.
        /// </summary>
        private Boolean GetClientOrEmployee(string identify, int cdgym)
        {
            var client = new ClientesBll(cdgym);

            gim_clientes Client = client.GetClienteByIdentificacion(identify, cdgym);
            if (Client != null && Client.cli_estado == true)
            {
                return true;
            }
            else
            {
                EmpleadosBll empl = new EmpleadosBll(cdgym);
                var emp2 = empl.GetEmpleadoPorCedulaYGimnasio(cdgym, identify);
                if (emp2 != null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Deactivates a stored code by its exact text within one gym.
        /// </summary>
        public bool inactivateQrCode(string qrCode, int cdgimnasio)
        {
            using (var cn_IQ = instanciaOBJCn())
            {
                // Only the first row matching the code and gym is changed. Other rows with the
                // same text stay active.
                var obj = cn_IQ.gim_codigosQr.FirstOrDefault(c=> c.qr == qrCode && c.cdgimnasio == cdgimnasio);
                if (obj != null)
                {
                    obj.bitActivo = false;
                    cn_IQ.SubmitChanges();
                }
                // Returns true whether or not a matching code was found.
                return true;
            }

        }

      
    }
}
