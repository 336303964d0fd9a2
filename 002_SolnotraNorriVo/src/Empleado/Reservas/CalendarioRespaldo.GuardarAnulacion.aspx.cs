/*
 * Cancels one or more gym class reservations from a dynamic JSON payload whose first element
 * carries a comma-separated list of reservation ids, an observation and a target state. Each
 * reservation is loaded and checked, and a refund is computed from its used megas and the class's
 * cancellation percentage. The cancellation is then passed to the business layer, and a
 * notification mail is sent when it succeeds. The method needs the employee session stored under
 * "Empleado" and writes cdplusu, which the rest of the class shares.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Security.Policy;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class CalendarioRespaldo : System.Web.UI.Page
    {
        public bool GuardarAnulacion(int cdgimnasio, dynamic Jsondato)
        {

            ObjSession EmpleadoSession = new ObjSession();
            // The session must exist. Its GimMegas and IdSucursal are passed on to the
            // cancellation call.
            EmpleadoSession = (ObjSession)Session["Empleado"];


            bool guarda = false;

            // Blank fields become DBNull.Value instead of an empty string, so later checks must
            // allow for both types.
            dynamic reservas = Jsondato[0].getReservas.Value.ToString().Trim() != string.Empty ? Jsondato[0].getReservas.Value.ToString().Trim() : DBNull.Value;
            dynamic observacion = Jsondato[0].getobservacion.Value.ToString().Trim() != string.Empty ? Jsondato[0].getobservacion.Value.ToString().Trim() : DBNull.Value;
            dynamic estado = Jsondato[0].getEstado.Value.ToString().Trim() != string.Empty ? Jsondato[0].getEstado.Value.ToString().Trim() : DBNull.Value;

            // Ids are comma-separated, so "12,15" gives two iterations. int.Parse throws on blank
            // or non-numeric entries.
            string[] MisReservas = reservas.Split(',');

            // Only the state "Anulada" does any work. Any other state returns false.
            if (estado == "Anulada")
            {
                for (int cont = 0; cont < MisReservas.Length; cont++)
                {
                    int getreserva = int.Parse(MisReservas[cont]);


                    gim_reservas Reserva = new gim_reservas();
                    ReservasBll oReservasBll = new ReservasBll(cdgimnasio);
                    Reserva = oReservasBll.GetById(getreserva);

                    if (Reserva != null)
                    {

                        // An already-cancelled reservation aborts the whole call with an
                        // exception. Reservations earlier in the list that were already cancelled
                        // stay cancelled.
                        if (Reserva.estado == "Anulada")
                        {
                            guarda = false;
                            throw new Exception("Esta reserva ya se encuentra cancelada");
                        }



                        string megas = string.Empty;
                        string porcentaje = string.Empty;
                        string totalmegas = string.Empty;


                        if (Reserva != null)
                        {
                            cdplusu = (int)Reserva.cdplusu;

                            int megasUti = Reserva.megas_utilizadas;

                            megas = Reserva.megas_utilizadas.ToString();



                            ClasesBll oClasesBll = new ClasesBll();
                            gim_clases Clase = new gim_clases();
                            Clase = oClasesBll.GetClaseById(Reserva.cdclase);


                            // porcentaje_cancelacion is the share of the used megas that is given
                            // back.
                            int pPorcentaj = (int)Clase.porcentaje_cancelacion;


                            int precio = 0;

                            porcentaje = " " + pPorcentaj + "%   ";

                            // Integer division truncates. For example, 45 megas at 30% gives 1350
                            // / 100 = 13.
                            precio = megasUti * pPorcentaj / 100;

                            totalmegas = precio.ToString();


                            // Without an observation (DBNull or empty), nothing is cancelled and
                            // guarda is not touched in this iteration.
                            if (observacion is string && !string.IsNullOrEmpty((string)observacion))
                            {
                                guarda = false;

                                if (Reserva != null)
                                {
                                    cdplusu = (int)Reserva.cdplusu;
                                }


                                int devolver = 0;
                                if (totalmegas.Trim() == "")
                                {
                                    devolver = 0;
                                }
                                else
                                {
                                    devolver = Convert.ToInt32(totalmegas.Trim().ToString());
                                }

                                // A result of 0 means the cancellation failed. Any other value
                                // counts as success.
                                int vrCancelReserva2 = oReservasBll.CancelarReserva2(getreserva, observacion, devolver, cdplusu, EmpleadoSession.GimMegas, cdgimnasio, Reserva.IdentificacionCliente, EmpleadoSession.IdSucursal);

                                if (vrCancelReserva2 == 0)
                                {
                                    guarda = false;
                                }
                                else
                                {
                                    // The mail is sent only after a successful cancellation, with
                                    // the refund passed as text.
                                    EnvioCorreoReservaAnu(getreserva, Reserva.IdentificacionCliente, cdgimnasio, Clase.nombre, Reserva.fecha_clase.ToString(), observacion, totalmegas);
                                    guarda = true;
                                }

                            }
                        }
                        else
                        {
                            guarda = false;
                        }

                    }
                    else
                    {
                        guarda = false;
                    }
                }
            }

            // Each iteration can overwrite guarda, so it reports only the latest outcome that set
            // it, not the result for the whole list.
            return guarda;
        }
    }
}
