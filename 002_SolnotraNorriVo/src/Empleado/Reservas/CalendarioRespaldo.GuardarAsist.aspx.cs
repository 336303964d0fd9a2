/*
 * Records attendance or cancels a class reservation on behalf of an employee, using the first
 * element of a dynamic JSON array. Any state other than "Anulada" is passed straight to
 * ReservasBll as an attendance change. Cancellation loads the reservation, requires that its
 * cancellation deadline has not passed, computes a penalty in megas from the class's cancellation
 * percentage, cancels through ReservasBll and then sends the notice mail. The page member cdplusu
 * is set from the reservation before the cancel call uses it. Rule violations end in exceptions
 * with Spanish messages for the caller.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriVo.Core;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using System.Web.Services;
using Newtonsoft.Json;
using System.Web.Security;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Linq;
using System.Data.Linq;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using ClosedXML.Excel;
using System.Timers;


namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class CalendarioRespaldo : System.Web.UI.Page
    {
        #region Interfaz


        public bool GuardarAsist(int cdgimnasio, dynamic Jsondato)
        {
            bool response = false;
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)Session["Empleado"];

            // Only Jsondato[0] is read; each field is trimmed and replaced by DBNull.Value when
            // empty, so later comparisons can meet DBNull instead of text.
            var idreserva = (Jsondato[0].getReservas.Value.ToString().Trim() != string.Empty) ? Jsondato[0].getReservas.Value.ToString().Trim() : DBNull.Value;
            var dia = (Jsondato[0].getcdhorario_clase.Value.ToString().Trim() != string.Empty) ? Jsondato[0].getcdhorario_clase.Value.ToString().Trim() : DBNull.Value;
            var estados = (Jsondato[0].getobservacion.Value.ToString().Trim() != string.Empty) ? Jsondato[0].getobservacion.Value.ToString().Trim() : DBNull.Value;
            var estado = (Jsondato[0].getEstado.Value.ToString().Trim() != string.Empty) ? Jsondato[0].getEstado.Value.ToString().Trim() : DBNull.Value;

            // Every state other than "Anulada" is treated as an attendance update and returns
            // whatever CambiarEstadoReservaAsistenciaIn2 reports.
            if (estado != "Anulada")
            {
                ReservasBll gest_reservas = new ReservasBll(cdgimnasio);

                bool r = (gest_reservas.CambiarEstadoReservaAsistenciaIn2(idreserva, estado, cdgimnasio, estados));

                if (r == true)
                {
                    response = true;
                }
                else
                {
                    response = false;
                }
            }
            else if (estado == "Anulada")
            {
                // Cancellation needs a single numeric reservation id; a list or non-numeric text
                // makes Int32.Parse throw.
                Int32 IdReserva = Int32.Parse(idreserva);
                gim_reservas _res = new gim_reservas();
                // The reservation lookup uses the gym code from the session, while the class
                // lookup and the cancel call below use the cdgimnasio argument.
                ReservasBll reser = new ReservasBll(ObjSesion.cdgimnasio);
                _res = reser.GetById(IdReserva);
                if (_res != null)
                {
                    // The deadline must still be strictly in the future; a reservation whose
                    // fecha_maxima_cancelacion equals or precedes the current server time goes to
                    // the "ha caducado" exception.
                    if (_res.fecha_maxima_cancelacion > System.DateTime.Now)
                    {

                        // A reservation that is already cancelled is rejected before any penalty
                        // is computed or any mail is sent.
                        if (_res.estado == "Anulada")
                        {
                            response = false;
                            throw new Exception("Esta reserva ya se encuentra cancelada");
                        }

                        string cantidadaauxiliar = string.Empty;
                        string PorcentajeAduciliar = string.Empty;
                        string resultadoAuxiliar = string.Empty;

                        if (_res != null)
                        {
                            this.cdplusu = _res.cdplusu.Value;
                            int mec = _res.megas_utilizadas;
                            int val = 0;
                            int val_res = 0;

                            cantidadaauxiliar = _res.megas_utilizadas.ToString();

                            ClasesBll gest_clases = new ClasesBll(cdgimnasio);
                            gim_clases ObjClase = new gim_clases();
                            ObjClase = gest_clases.GetClaseById(_res.cdclase);

                            val = ObjClase.porcentaje_cancelacion.Value;

                            PorcentajeAduciliar = " " + val + "%   ";

                            // Integer arithmetic truncates: with 10 megas used and a 25%
                            // cancellation rate, val_res is 10 * 25 / 100 = 2, not 2.5.
                            val_res = (mec * val) / 100;
                            resultadoAuxiliar = (val_res).ToString();

                            // The observation is checked only after the deadline and class lookup,
                            // so a missing observation is reported after those checks pass.
                            if (string.IsNullOrEmpty(estados))
                            {
                                response = false;
                                throw new Exception("No se encontro una observacion");
                            }



                            if (_res != null)
                            {
                                this.cdplusu = _res.cdplusu.Value;
                            }

                            Int32 Megas = 0;

                            // resultadoAuxiliar always holds the text of an int at this point, so
                            // Megas ends equal to val_res, 2 in the example above.
                            if (resultadoAuxiliar.Trim() == "")
                            {
                                Megas = 0;
                            }
                            else
                            {
                                Megas = Convert.ToInt32(resultadoAuxiliar.Trim());
                            }

                            int resp = reser.CancelarReserva(IdReserva, estados, Megas, this.cdplusu, ObjSesion.GimMegas, cdgimnasio,
                            _res.IdentificacionCliente, ObjSesion.IdSucursal, _res.tipo_Corte_Fact);

                            // A result of 0 from CancelarReserva is reported to the caller as a
                            // passed cancellation deadline.
                            if (resp == 0)
                            {
                                response = false;
                                throw new Exception("Lo sentimos su reserva no puede ser cancelada ya ha pasado la fecha máxima de cancelación " + _res.fecha_maxima_cancelacion);
                            }

                            // The mail is sent only after a non-zero cancel result, and it carries
                            // the class name, the class date and the penalty text.
                            this.EnvioCorreoReservaAnu(IdReserva, _res.IdentificacionCliente, cdgimnasio, ObjClase.nombre, _res.fecha_clase.ToString(), estados, resultadoAuxiliar);

                            response = true;

                        }
                        else
                        {
                            response = false;
                            throw new Exception("No puede cancelar no se encontraron datos");
                        }

                    }
                    else
                    {
                        response = false;
                        throw new Exception("No puede cancelar esta reserva debido a que la fecha máxima de cancelación ya ha caducado " + _res.fecha_maxima_cancelacion);
                    }
                }
                else
                {
                    response = false;
                    throw new Exception("Lo sentimos no pudimos procesar la solicitud");
                }

            }
            // Every failure on the cancellation path throws, so a returned false can only come
            // from the attendance update.
            return response;
        }


        #endregion
    }
}
