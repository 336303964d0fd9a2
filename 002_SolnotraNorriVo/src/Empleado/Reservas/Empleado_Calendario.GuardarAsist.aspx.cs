/*
 * Applies an employee's attendance or cancellation decision to a single reservation, taken from
 * the first element of a dynamic JSON array. States other than "Anulada" go directly to
 * ReservasBll.CambiarEstadoReservaAsistenciaIn2. A cancellation passes several checks in order:
 * the reservation exists, its deadline is still ahead and it is not already cancelled. It then
 * computes the megas penalty, requires an observation, calls CancelarReserva with the
 * reservation's billing cut type (tipo_Corte_Fact) and mails the client. Each failed check on that
 * path throws, so false comes only from an attendance update.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_Calendario : System.Web.UI.Page
    {
        #region Metodos
        [WebMethod]
        public bool GuardarAsist(int cdgimnasio, dynamic Jsondato)
        {
            bool result = false;
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
            // Trimmed fields that are empty become DBNull.Value, which the observation check
            // further down tests for explicitly.
            dynamic reservas = (Jsondato[0].getReservas.Value.ToString().Trim() != "" ? Jsondato[0].getReservas.Value.ToString().Trim() : DBNull.Value);
            dynamic cdhorario_clase = (Jsondato[0].getcdhorario_clase.Value.ToString().Trim() != "" ? Jsondato[0].getcdhorario_clase.Value.ToString().Trim() : DBNull.Value);
            dynamic observacion = (Jsondato[0].getobservacion.Value.ToString().Trim() != "" ? Jsondato[0].getobservacion.Value.ToString().Trim() : DBNull.Value);
            dynamic estado = (Jsondato[0].getEstado.Value.ToString().Trim() != "" ? Jsondato[0].getEstado.Value.ToString().Trim() : DBNull.Value);

            // Attendance states pass the raw reservas text and observation on unchanged; the
            // result is returned as given.
            if (estado != ("Anulada"))
            {
                ReservasBll oRes = new ReservasBll(cdgimnasio);
                result = oRes.CambiarEstadoReservaAsistenciaIn2(reservas, estado, cdgimnasio, observacion);
                if (result == true)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            else if (estado == ("Anulada"))
            {
                // Cancellation handles exactly one reservation id here, unlike GuardarAnulacion,
                // which accepts a comma-separated list.
                int cdreserva = int.Parse(reservas);
                global::NorriVo.Core.DAL.gim_reservas objRes = new gim_reservas();
                // The lookup uses the session's gym code, while the class lookup and
                // CancelarReserva use the cdgimnasio argument.
                ReservasBll objReservasBLL = new ReservasBll(objSession.cdgimnasio);
                objRes = objReservasBLL.GetById(cdreserva);
                if (objRes != null)
                {
                    // The deadline must be strictly later than the current server time; otherwise
                    // the "ha caducado" exception is thrown.
                    if (objRes.fecha_maxima_cancelacion > DateTime.Now)
                    {
                        if (objRes.estado == "Anulada")
                        {
                            result = false;
                            throw new Exception("Esta reserva ya se encuentra cancelada");
                        }
                        else
                        {

                            string cancelar = "";
                            string msjporcentaje = "";
                            string Mensaje = "";

                            if (objRes != null)
                            {
                                // cdplusu is a page member set from the reservation so that
                                // CancelarReserva receives this reservation's value.
                                cdplusu = objRes.cdplusu.Value;
                                int megas_actual = objRes.megas_utilizadas;
                                int porcentaje_cancelacion = 0;
                                int cantidad_megas = 0;
                                cancelar = objRes.megas_utilizadas.ToString();

                                ClasesBll objClasesBLL = new ClasesBll(cdgimnasio);
                                gim_clases objClase = new gim_clases();
                                objClase = objClasesBLL.GetClaseById(objRes.cdclase);
                                porcentaje_cancelacion = objClase.porcentaje_cancelacion.Value;
                                msjporcentaje = " " + porcentaje_cancelacion + "%   ";

                                // The penalty truncates: 9 megas used at 30% gives 9 * 30 / 100 =
                                // 2.
                                cantidad_megas = megas_actual * porcentaje_cancelacion / 100;
                                Mensaje = cantidad_megas.ToString();

                                // DBNull is tested first, because an empty observation was
                                // replaced by DBNull.Value rather than an empty string.
                                if (observacion is DBNull || string.IsNullOrEmpty(observacion))
                                {
                                    result = false;
                                    throw new Exception("No se encontro una observacion");
                                }
                                else
                                {
                                    if (objRes != null)
                                    {
                                        cdplusu = objRes.cdplusu.Value;
                                    }
                                    int cantmegas;
                                    // Mensaje always holds an int's text here, so cantmegas equals
                                    // cantidad_megas.
                                    if (Mensaje.Trim() == "")
                                    {
                                        cantmegas = 0;
                                    }
                                    else
                                    {
                                        cantmegas = Convert.ToInt32(Mensaje.Trim());
                                    }


                                    // Unlike CancelarReserva2 in GuardarAnulacion, this call also
                                    // passes the reservation's tipo_Corte_Fact.
                                    int iresult = objReservasBLL.CancelarReserva(cdreserva, observacion, cantmegas, cdplusu, objSession.GimMegas, cdgimnasio, objRes.IdentificacionCliente, objSession.IdSucursal, objRes.tipo_Corte_Fact);

                                    // A result of 0 is reported as a passed cancellation deadline
                                    // and aborts before any mail is sent.
                                    if (iresult == 0)
                                    {
                                        result = false;
                                        throw new Exception("Lo sentimos su reserva no puede ser cancelada ya ha pasado la fecha máxima de cancelación " + objRes.fecha_maxima_cancelacion);
                                    }
                                    else
                                    {
                                        #region enviocorreoanu
                                        // The client is mailed only after a successful
                                        // cancellation; Mensaje carries the penalty in megas as
                                        // text.
                                        this.EnvioCorreoReservaAnu(cdreserva, objRes.IdentificacionCliente, cdgimnasio, objClase.nombre, objRes.fecha_clase.ToString(), observacion, Mensaje);
                                        #endregion

                                        result = true;
                                    }
                                }
                            }
                            else
                            {
                                result = false;
                                throw new Exception("No puede cancelar no se encontraron datos");
                            }
                        }
                    }
                    else
                    {
                        result = false;
                        throw new Exception("No puede cancelar esta reserva debido a que la fecha máxima de cancelación ya ha caducado " + objRes.fecha_maxima_cancelacion);
                    }
                }
                else
                {
                    result = false;
                    throw new Exception("Lo sentimos no pudimos procesar la solicitud");
                }
            }


            // Reached with true after a successful cancellation, or with the attendance update's
            // own result.
            return result;

        }
        #endregion
    }
}
