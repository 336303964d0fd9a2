/*
 * Cancels one or more reservations chosen by an employee; their ids arrive as a comma-separated
 * list in the first element of a dynamic JSON array. Each id is loaded in turn, the penalty in
 * megas is computed from the class's cancellation percentage and, when an observation is present,
 * the reservation is cancelled through CancelarReserva2 and the client is mailed. The page member
 * cdplusu is overwritten per reservation before the cancel call. No cancellation deadline is
 * checked on this path.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_Calendario : System.Web.UI.Page
    {
        # region Reservas
        #region GuardarAnulacion
        /// <summary>
        /// Guardar la anulacion de una reserva por parte del empleado
        /// </summary>
        /// <param name="cdgimnasio">Codigo del gimnasio</param>
        /// <param name="Jsondato">Datos de la anulacion: reservas, observacion y estado</param>
        /// <returns>true si la ultima reserva procesada quedo anulada</returns>
        public bool GuardarAnulacion(int cdgimnasio,dynamic Jsondato)
        {
            // The session supplies GimMegas and IdSucursal for the cancel call.
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
            bool respuesta = false;
            // Empty fields become DBNull.Value; only Jsondato[0] is read.
            dynamic reservas = Jsondato[0].getReservas.Value.ToString().Trim() != string.Empty ? Jsondato[0].getReservas.Value.ToString().Trim() : DBNull.Value;
            dynamic observacion = Jsondato[0].getobservacion.Value.ToString().Trim() != string.Empty ? Jsondato[0].getobservacion.Value.ToString().Trim() : DBNull.Value;
            dynamic estado = Jsondato[0].getEstado.Value.ToString().Trim() != string.Empty ? Jsondato[0].getEstado.Value.ToString().Trim() : DBNull.Value;
            int cdReserva = 0;
            //proceso para obtener los Id de las reservas seleccionadas
            string[] lst;
            // "12,15" yields ["12","15"], so each selected reservation is handled in its own
            // iteration.
            lst = reservas.Split(',');
            // Any state other than "Anulada" skips the loop, and the method returns false.
            if (estado == "Anulada")
            {
                for (int i = 0; i < lst.Length; i++)
                {
                    // int.Parse throws on an entry that is not a number, such as the empty piece
                    // left by a trailing comma.
                    cdReserva = int.Parse(lst[i]);
                    global::NorriVo.Core.DAL.gim_reservas objReserva = new global::NorriVo.Core.DAL.gim_reservas();
                    global::NorriVo.Core.BLL.ReservasBll rBll = new global::NorriVo.Core.BLL.ReservasBll(cdgimnasio);
                    objReserva = rBll.GetById(cdReserva);
                    if (objReserva != null)
                    {
                        // Throwing here stops the loop, so reservations earlier in the list stay
                        // cancelled and later ones are not processed.
                        if (objReserva.estado == "Anulada")
                        {
                            respuesta = false;
                            throw new Exception("Esta reserva ya se encuentra cancelada");
                        }
                        string megas = string.Empty;
                        string porcentaje = string.Empty;
                        string descMeg = string.Empty;
                        if (objReserva != null)
                        {
                            // cdplusu is a page member, so each iteration overwrites it with the
                            // current reservation's value before CancelarReserva2 reads it.
                            cdplusu = objReserva.cdplusu.Value;
                            int megUtilizados = objReserva.megas_utilizadas;
                            int por_can = 0;
                            int desceninicial = 0;
                            megas = objReserva.megas_utilizadas.ToString();
                            global::NorriVo.Core.BLL.ClasesBll cBll = new global::NorriVo.Core.BLL.ClasesBll();
                            global::NorriVo.Core.DAL.gim_clases objclase = new global::NorriVo.Core.DAL.gim_clases();
                            objclase = cBll.GetClaseById(objReserva.cdclase);
                            por_can = objclase.porcentaje_cancelacion.Value;
                            porcentaje = " " + por_can + "%   ";
                            // Integer division truncates: 7 megas at 50% gives 7 * 50 / 100 = 3.
                            desceninicial = (megUtilizados * por_can) / 100;
                            descMeg = desceninicial.ToString();
                            // Without a non-empty observation the reservation is passed over
                            // silently and respuesta keeps its previous value.
                            if (observacion is string && !String.IsNullOrEmpty((string)observacion))
                            {
                                respuesta = false;
                                if (objReserva != null)
                                {
                                    cdplusu = objReserva.cdplusu.Value;
                                }
                                int nmegas = 0;
                                if (descMeg.Trim() == "")
                                {
                                    nmegas = 0;
                                }
                                else
                                {
                                    nmegas = Convert.ToInt32(descMeg.Trim());
                                }

                                //proceso de cancelar la reserva
                                int respReserva = rBll.CancelarReserva2(cdReserva, observacion, nmegas, cdplusu, objSession.GimMegas, cdgimnasio, objReserva.IdentificacionCliente, objSession.IdSucursal);
                                // A result of 0 marks this reservation as not cancelled without
                                // stopping the loop, so a later success can still make the method
                                // return true.
                                if (respReserva == 0)
                                {
                                    respuesta = false;
                                }
                                else
                                {
                                    //proceso de envio de notificacion al usuario del app
                                    EnvioCorreoReservaAnu(cdReserva, objReserva.IdentificacionCliente, cdgimnasio, objclase.nombre, objReserva.fecha_clase.ToString(),
                                    observacion, descMeg);
                                    // respuesta is overwritten on every processed reservation, so
                                    // only the last outcome reaches the caller.
                                    respuesta = true;
                                }
                            }
                        }
                        else
                        {
                            respuesta = false;
                        }
                    }
                    else
                    {
                        respuesta = false;
                    }
                }
            }
            return respuesta;
        }
        #endregion
        # endregion
    }
}
