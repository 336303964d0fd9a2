using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Web;


namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {


        /// <summary>
        /// Sends a six-digit confirmation code by SMS to the given mobile number, keeps it in the
        /// session for validateCodeSMSServer to compare with what the client types, and returns 1.
        /// Throws when the gym has no SMS server configuration or the provider rejects the send.
        /// </summary>
        private int sendCodeValidateSMS(int gymId, int idsucursal, string identificacioncliente, string celular, string nombregym)
        {
            int numero;
            using (RandomNumberGenerator numeroAleatorio = RandomNumberGenerator.Create())
            {
                byte[] bytes = new byte[4];
                numeroAleatorio.GetBytes(bytes);
                // The code always falls in 100000..999998: the remainder is 0..899998, so it
                // always has six digits; 999999 is never produced.
                numero = 100000 + (int)(BitConverter.ToUInt32(bytes, 0) % 899999);
            }

            GimnasioBll gimnasioBll = new GimnasioBll(gymId);
            gim_gimnasio gimnasio = gimnasioBll.GetGymById(gymId);

            gim_servidor_correo servidor_correo = new gim_servidor_correo();
            ServidorCorreoBll servidorCorreoBll = new ServidorCorreoBll(gymId);

            servidor_correo = servidorCorreoBll.GetServidorByIdGimnasio(gymId);

            if (servidor_correo != null)
            {
                var envioSms = new EnvimoSMS();
                var datosEnvio = new EnvimoSMS.eDatosEnvio();
                datosEnvio.cdgimnasio = gymId;
                datosEnvio.celular = celular;
                datosEnvio.identificacion = identificacioncliente;
                datosEnvio.idsucursal = idsucursal;
                datosEnvio.ModCom_plant_archivo = "Sr(a) afiliado(a), se debe validar su # celular en el sistema de " + nombregym + " Indique el siguiente #: " + numero;
                datosEnvio.sc_ModCom_confenv_SMS_login = servidor_correo.sc_ModCom_confenv_SMS_login;
                datosEnvio.sc_ModCom_confenv_SMS_codigopais = servidor_correo.sc_ModCom_confenv_SMS_codigopais.ToString();
                datosEnvio.sc_ModCom_confenv_SMS_pwd = servidor_correo.sc_ModCom_confenv_SMS_pwd;
                datosEnvio.mensaje = "Validación del número celular de los clientes";
                datosEnvio.sc_txtRemitente = servidor_correo.sc_txtRemitente;
                // A null platform code on the server configuration falls back to platform 1.
                datosEnvio.intCodigoPlataforma = servidor_correo.int_codigoPFM == null ? 1 : servidor_correo.int_codigoPFM;
                string respuesta = "";
                respuesta = envioSms.EnviarSMS_Individual(datosEnvio);
                // The provider reports success only as the exact reply "0"; any other reply,
                // including an empty one, is thrown as the error text, so the session never keeps a
                // code that was not sent.
                if (respuesta != "" && respuesta == "0")
                {
                    // The code stays in the session; the caller learns only that it was sent.
                    HttpContext.Current.Session["CodeValidateSMS"] = celular + ":" + numero;
                    return 1;
                }
                else
                {
                    throw new Exception(respuesta);
                }
            }
            else
            {
                throw new Exception("No se encontro configuracion del servidor de envio SMS");
            }

        }


        /// <summary>
        /// Checks a promotional code against the client identification, its status and its date
        /// window, then loads the plans with the code's discount attached. A percentage discount
        /// takes precedence over a fixed value when both are set; if neither is set the result is
        /// an empty list. Every failed check throws with a message meant for the client.
        /// </summary>
        private static List<global::NorriVo.Core.Entidades.eListaValoresPlan> validatePromotionalCodePromo(string codigo, int cdgimnasio, int idBranch, bool renueve, string identifi)
        {
            ModComProgramActividadBll pbl = new ModComProgramActividadBll(cdgimnasio);
            gim_ModCom_Det codpromodet = new gim_ModCom_Det();
            ModComProgramActividadBll.eActividadDetalle codpromodet1 = new ModComProgramActividadBll.eActividadDetalle();
            codpromodet1 = pbl.Getgim_ModCom_Det_Code(cdgimnasio, codigo, identifi);
            var detplan1 = new List<global::NorriVo.Core.Entidades.eListaValoresPlan>();
            if (codpromodet1 != null)
            {
                if (codpromodet1.codigopromocional != null)
                {
                    if (codpromodet1.Estado_CodPro == "Activo")
                    {
                        if (codpromodet1.fechacodigoini != null)
                        {
                            // Only the date part is compared, so the code is usable for the whole
                            // start day and the whole end day.
                            DateTime fechaA = Convert.ToDateTime(codpromodet1.fechacodigoini);
                            //Se valida que la fecha actual sea >= a la fecha de inicio del Cod Promocional
                            if (DateTime.Now.Date < fechaA.Date)
                            {
                                throw new Exception("El código promocional no es válido. Inicia el: " + fechaA);
                            }
                        }
                        //Fecha Fin
                        if (codpromodet1.fechafincodigopromocional != null)
                        {
                            DateTime fechaP = Convert.ToDateTime(codpromodet1.fechafincodigopromocional);
                            //Se valida que la fecha actual sea <= a la fecha de Vencimiento del Cod Promocional
                            if (DateTime.Now.Date > fechaP.Date)
                            {
                                throw new Exception("El código promocional no es válido, se encuentra: Vencido. Finalizó el: " + fechaP);
                            }
                        }
                        var PorcdctoCod = 0.0;
                        var ValordctoCod = 0.0;
                        if (codpromodet1.PorcentajeDescuento_CodPro != null)
                        {
                            PorcdctoCod = Convert.ToDouble(codpromodet1.PorcentajeDescuento_CodPro);
                            detplan1 = loadPlansPromoActPorcentajeDescuento(codigo, cdgimnasio, idBranch, renueve, identifi, PorcdctoCod);
                        }
                        else if (codpromodet1.ValorDescuento_CodPro != null)
                        {
                            ValordctoCod = Convert.ToDouble(codpromodet1.ValorDescuento_CodPro);
                            detplan1 = loadPlansPromoActValorDescuento(codigo, cdgimnasio, idBranch, renueve, identifi, ValordctoCod);
                        }

                    }
                    else
                    {
                        if (codpromodet1.Estado_CodPro == null)
                        { throw new Exception("El código promocional no es válido, su estado es incorrecto"); }
                        else
                        { throw new Exception("El código promocional no es válido, se encuentra: " + codpromodet1.Estado_CodPro); }
                    }

                }
                else
                { throw new Exception("No se encontró el código promocional. no corresponde a la identificación ingresada."); }
            }
            else
            { throw new Exception("El código promocional ingresado no es válido. El código y la identificación no corresponden"); }

            var listaact = new List<global::NorriVo.Core.Entidades.eListaValoresPlan>();

            // Plans are passed through ValidateAdminCashing only when there is at least one; an
            // empty list is returned as is.
            if (detplan1.Count > 0)
            {
                listaact = ValidateAdminCashing(idBranch.ToString(), cdgimnasio.ToString(), identifi, detplan1);

                return listaact;
            }
            return detplan1;


        }

        /// <summary>
        /// Returns one plan, idplan, with the percentage discount stored as a fraction (15 becomes
        /// 0.15). Returns null when the plan is not found.
        /// </summary>
        private static global::NorriVo.Core.Entidades.eListaValoresPlan eloadPlansPromoActPorcentajeDescuento(string codigo, int cdgimnasio, int idBranch, bool renueve, string identifi, double dctoPorCod, int idplan)
        {
            PlanesBll _srvgim = new PlanesBll(cdgimnasio);
            global::NorriVo.Core.Entidades.eListaValoresPlan detplan = new global::NorriVo.Core.Entidades.eListaValoresPlan();
            // A renewing client keeps the renewal flag only as far as cobrarInscripcion decides,
            // which drives whether the enrolment fee applies; a new client never gets the renewal
            // treatment.
            if (renueve == true)
            {
                renueve = cobrarInscripcion(identifi, Convert.ToInt32(cdgimnasio));
            }
            ///Obtiene un detalle del plan especifico a aplicar el código promocional
            detplan = _srvgim.eGetPlansActivitiesCodePromo(cdgimnasio, idBranch, renueve, idplan);
            if (detplan != null)
            {
                //Actualiza el proceso de detalle de precios con el descuento
                //Registrando el descuento en porcentaje en la propiedad de detalle de precios del plan
                detplan.porcentajeDesc_Promo = ((dctoPorCod / 100));

            }

            return detplan;


        }
        /// <summary>
        /// Returns one plan, idplan, with the fixed discount stored unchanged as an amount rather
        /// than a fraction.
        /// </summary>
        private static global::NorriVo.Core.Entidades.eListaValoresPlan eloadPlansPromoActValorDescuento(string codigo, int cdgimnasio, int idBranch, bool renueve, string identifi, double ValordctoPorCod, int idplan)
        {
            PlanesBll _srvgim = new PlanesBll(cdgimnasio);
            global::NorriVo.Core.Entidades.eListaValoresPlan detplan = new global::NorriVo.Core.Entidades.eListaValoresPlan();
            if (renueve == true)
            {
                renueve = cobrarInscripcion(identifi, Convert.ToInt32(cdgimnasio));
            }
            ///Obtiene un detalle del plan especifico a aplicar el código promocional
            detplan = _srvgim.eGetPlansActivitiesCodePromo(cdgimnasio, idBranch, renueve, idplan);
            if (detplan != null)
            {
                //Actualiza el proceso de detalle de precios con el descuento
                //Registrando el valor del descuento en la propiedad de detalle de precios del plan
                detplan.valorDesc_Promo = ValordctoPorCod;

            }

            return detplan;


        }
        /// <summary>
        /// Returns all plans tied to promotional codes for the branch, each carrying the same
        /// percentage as a fraction: 20 becomes 0.2. The plan price itself is left as it is; the
        /// discount is only recorded on each plan.
        /// </summary>
        private static List<global::NorriVo.Core.Entidades.eListaValoresPlan> loadPlansPromoActPorcentajeDescuento(string codigo, int cdgimnasio, int idBranch, bool renueve, string identifi, double dctoPorCod)
        {
            PlanesBll _srvgim = new PlanesBll(cdgimnasio);
            if (renueve == true)
            {
                renueve = cobrarInscripcion(identifi, Convert.ToInt32(cdgimnasio));
            }
            var detplan = new List<global::NorriVo.Core.Entidades.eListaValoresPlan>();
            ///Obtiene el listado de los planes que se encuentra asociado al código promocional para aplicar el descuento respectivo
            detplan = _srvgim.GetPlansActivitiesCodePromo(cdgimnasio, idBranch, renueve);
            foreach (var i in detplan)
            {
                //Actualizar el proceso de detalle de precios con el descuento
                i.valorplan = i.valorplan;
                //Registrando el descuento en porcentaje en la propiedad de detalle de precios del plan
                i.porcentajeDesc_Promo = ((dctoPorCod / 100));
                i.valorinscripcion = i.valorinscripcion;
            }
            return detplan;

        }

        /// <summary>
        /// Same as the percentage variant, but each plan carries the fixed discount amount as
        /// given.
        /// </summary>
        private static List<global::NorriVo.Core.Entidades.eListaValoresPlan> loadPlansPromoActValorDescuento(string codigo, int cdgimnasio, int idBranch, bool renueve, string identifi, double ValordctoPorCod)
        {
            PlanesBll _srvgim = new PlanesBll(cdgimnasio);
            if (renueve == true)
            {
                renueve = cobrarInscripcion(identifi, Convert.ToInt32(cdgimnasio));
            }
            var detplan = new List<global::NorriVo.Core.Entidades.eListaValoresPlan>();
            ///Obtiene el listado de los planes que se encuentra asociado al código promocional para aplicar el descuento respectivo
            detplan = _srvgim.GetPlansActivitiesCodePromo(cdgimnasio, idBranch, renueve);
            foreach (var i in detplan)
            {
                //Actualizar el proceso de detalle de precios con el descuento
                i.valorplan = i.valorplan;
                //Registrando el valor del descuento en la propiedad de detalle de precios del plan
                i.valorDesc_Promo = ValordctoPorCod;
                i.valorinscripcion = i.valorinscripcion;
            }
            return detplan;

        }


        /// <summary>
        /// Looks up the commercial activity detail for the trimmed code and client and passes it to
        /// UpdateActividadDet_CodigoPromociona, returning its result. Throws when the code does not
        /// belong to a commercial activity for that client.
        /// </summary>
        private static bool validatePromotionalCodePromoUpdate(int cdgimnasio, string code, string strIdentifiClient)
        {
            ModComProgramActividadBll pbl = new ModComProgramActividadBll(cdgimnasio);
            gim_ModCom_Det codpromodet = new gim_ModCom_Det();
            codpromodet = pbl.Getgim_ModCom_Det_CodigoPromocion(strIdentifiClient, code.Trim());

            if (codpromodet == null)
            {
                throw new Exception("Falló al aplicar el código promocional, el código no corresponde a una actividad comercial");
            }
            else
            {
                return pbl.UpdateActividadDet_CodigoPromociona(codpromodet);
            }


        }


    }
}
