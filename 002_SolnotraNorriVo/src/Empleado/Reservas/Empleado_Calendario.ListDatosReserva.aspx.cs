/*
 * Builds the booking rows shown for one client, class and time slot in a gym's reservation
 * calendar. It reads the filter values from the first element of a JSON array and runs two stored
 * procedures on the gym's database. The first checks whether the client already holds a booking,
 * and the second checks that the client has plan data. Only when both return rows and the client
 * has no booking does it fill a ReservaClientes entry from each validation row, using class, slot,
 * seat-count and plan data from the business-layer classes.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_Calendario : System.Web.UI.Page
    {
        #region Metodos
        /// <summary>
        /// Returns the rows built for the request, or null when nothing is built; an exception from
        /// any lookup, or a client with no plan of either kind, ends the call with no result.
        /// </summary>
        public List<ReservaClientes> listDatosReserva(int cdgimnasio, dynamic Jsondato)
        {
            List<ReservaClientes> ListClientes = new List<ReservaClientes>();
            using (AbstractEntityDataContext dbo = new AbstractEntityDataContext(cdgimnasio))
            {
                // A class of "-1", or an empty date, slot or client, becomes DBNull.Value.
                // Stored-procedure parameters then receive SQL NULL, and the later DBNull checks
                // can tell the value is missing.
                dynamic pcdclase = Jsondato[0].getcdclase.Value.ToString().Trim() == "-1" ? DBNull.Value : (dynamic)Jsondato[0].getcdclase.Value.ToString().Trim();
                dynamic pFechaHora = Jsondato[0].getFechaHora.Value.ToString().Trim() == string.Empty ? DBNull.Value : (dynamic)Jsondato[0].getFechaHora.Value.ToString().Trim();
                dynamic pcdhorario = Jsondato[0].getcdhorario_clase.Value.ToString().Trim() == string.Empty ? DBNull.Value : (dynamic)Jsondato[0].getcdhorario_clase.Value.ToString().Trim();
                dynamic pcc = Jsondato[0].getIdCliente.Value.ToString().Trim() == string.Empty ? DBNull.Value : (dynamic)Jsondato[0].getIdCliente.Value.ToString().Trim();

                // The context supplies only the gym-specific connection string. Queries run on a
                // separate SqlConnection that is never opened by hand: each SqlDataAdapter.Fill
                // opens it when it is closed and closes it again.
                string ConnectionString = dbo.Connection.ConnectionString;
                using (SqlConnection Conn = new SqlConnection(ConnectionString))
                {
                    #region CONSULTAR SI TIENE RESERVAS ANTES DE INGRESAR DATOS
                    using (SqlCommand cmd = new SqlCommand("[spConsultarClientePlanValidacion]", Conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // A CommandTimeout of 0 lets the procedure run with no time limit.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@cc", pcc);
                        cmd.Parameters.AddWithValue("@cdclase", pcdclase);
                        cmd.Parameters.AddWithValue("@cdhorario", pcdhorario);
                        DataTable dt = new DataTable("XD");
                        SqlDataAdapter Da = new SqlDataAdapter(cmd);
                        // Each returned row is one client line carrying ID, CLIENTE, PLANU,
                        // CODPLAN and TIENERESERVA, and each becomes one output entry.
                        Da.Fill(dt);
                        #endregion

                        using (SqlCommand cmd1 = new SqlCommand("[spConsultarDatosPlanesUsuario]", Conn))
                        {
                            cmd1.CommandType = CommandType.StoredProcedure;
                            cmd1.CommandTimeout = 0;
                            cmd1.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd1.Parameters.AddWithValue("@cc", pcc);
                            DataTable dt2 = new DataTable("Clases");
                            SqlDataAdapter Da1 = new SqlDataAdapter(cmd1);
                            // Only the row count of this table is used; an empty result means no
                            // entries are produced.
                            Da1.Fill(dt2);

                            if (dt2.Rows.Count > 0)
                            {
                                if (dt.Rows.Count > 0)
                                {
                                    var psw = dt.Rows[0]["TIENERESERVA"].ToString();
                                    // Only the first validation row's TIENERESERVA decides, given a
                                    // class and slot. If it is not "NO", every row is skipped and
                                    // the method returns null.
                                    if (psw == "NO" && !(pcdclase is DBNull) && !(pcdhorario is DBNull))
                                    {

                                        // Class, slot, times, seat count and plan depend only on
                                        // the request values, so they come out the same for every
                                        // row; only the columns copied from r differ.
                                        foreach (DataRow r in dt.Rows)
                                        {
                                            ClasesBll oClasesBll = new ClasesBll();
                                            gim_clases ObjClase = new gim_clases();
                                            // A non-numeric class or slot string makes
                                            // Convert.ToInt32 throw here.
                                            ObjClase = oClasesBll.GetClaseById(Convert.ToInt32(pcdclase));
                                            HorariosClaseBll HorarioClaseBLL = new HorariosClaseBll();
                                            gim_horarios_clase oHorario = new gim_horarios_clase();
                                            oHorario = HorarioClaseBLL.GetById(Convert.ToInt32(pcdhorario));

                                            // Each time below joins the request's date part with
                                            // the slot's time of day and parses that text back, so
                                            // both steps use the current culture. The class field
                                            // is subtracted as minutes: with the slot at 18:00 and
                                            // a value of 30, booking opens from 17:30.
                                            DateTime FechaLimiteReservar = Convert.ToDateTime(Convert.ToDateTime(pFechaHora).ToShortDateString() + " " + oHorario.hora.TimeOfDay).AddMinutes(-Convert.ToInt32(ObjClase.horas_anticipa_reserva));

                                            // Same start time minus the second lead value. For
                                            // example, a value of 10 with an 18:00 slot gives
                                            // 17:50.
                                            DateTime FechaLimiteReservar_Finaliza = Convert.ToDateTime(Convert.ToDateTime(pFechaHora).ToShortDateString() + " " + oHorario.hora.TimeOfDay).AddMinutes(-Convert.ToInt32(ObjClase.horas_anticipa_reserva_Finaliza));

                                            // The unshifted class start, returned later as
                                            // FECHA_HASTA.
                                            DateTime FechaActualClase = Convert.ToDateTime(Convert.ToDateTime(pFechaHora).ToShortDateString() + " " + oHorario.hora.TimeOfDay);

                                            // The cancellation limit subtracts
                                            // tiempo_maximo_reserva minutes from the start. A
                                            // value of 60 with an 18:00 slot gives 17:00.
                                            DateTime FechaLimiteCancelar = Convert.ToDateTime(Convert.ToDateTime(pFechaHora).ToShortDateString() + " " + oHorario.hora.TimeOfDay).AddMinutes(-Convert.ToInt32(ObjClase.tiempo_maximo_reserva));



                                            HorariosClaseBll horario_claseBll = new HorariosClaseBll();
                                            gim_horarios_clase ObjHorario = new gim_horarios_clase();
                                            // The slot is loaded again with the same id. This copy
                                            // supplies the start hour for the seat count and both
                                            // displayed hours.
                                            ObjHorario = horario_claseBll.GetById(Convert.ToInt32(pcdhorario));

                                            ReservasBll oReservasBll = new ReservasBll();
                                            // The result is subtracted from cupo_maximo below.
                                            // With a maximum of 20 and a result of 12, CUPOS is
                                            // "8", and a result above the maximum gives a negative
                                            // string.
                                            int CantidadClientesClase = oReservasBll.GetCuposDisponiblesReserva(cdgimnasio, Convert.ToInt32(pcdclase), Convert.ToDateTime(Convert.ToDateTime(pFechaHora).ToShortDateString() + " " + ObjHorario.hora.TimeOfDay));
                                            int CantidadCuposMaximoClase = Convert.ToInt32(ObjClase.cupo_maximo);


                                            ReservaClientes Rc = new ReservaClientes();
                                            Rc.ID = r["ID"].ToString();
                                            Rc.CLIENTE = r["CLIENTE"].ToString();
                                            Rc.PLANU = r["PLANU"].ToString();
                                            Rc.CODPLAN = r["CODPLAN"].ToString();
                                            Rc.cdhorario_clase = pcdhorario;
                                            Rc.cdClase = pcdclase;
                                            // Only the date part is kept, in the current culture's
                                            // short date format.
                                            Rc.FechaReserva = Convert.ToDateTime(pFechaHora).ToShortDateString();
                                            Rc.TIENERESERVA = r["TIENERESERVA"].ToString();
                                            Rc.CLASE = ObjClase.nombre.ToString();
                                            // The "H" pattern is 24-hour, yet "tt" still adds the
                                            // culture's AM/PM designator, so 18:00 prints as
                                            // "18:00:00" followed by the PM mark.
                                            Rc.HORA_INICIO = ObjHorario.hora.ToString("H:mm:ss tt");
                                            Rc.CUPOS = (CantidadCuposMaximoClase - CantidadClientesClase).ToString();
                                            Rc.LIMITE_CANCELAR = FechaLimiteCancelar.ToString();
                                            Rc.LIMITE_RESERVA = FechaLimiteReservar.ToString();
                                            Rc.LIMITE_RESERVA_FIN = FechaLimiteReservar_Finaliza.ToString();
                                            Rc.FECHA_HASTA = FechaActualClase.ToString();
                                            Rc.HORA_FIN = ObjHorario.hora_fin.ToString("H:mm:ss tt");
                                            PlanesUsuarioBll oPlanesUsuarioBll = new PlanesUsuarioBll(cdgimnasio);
                                            gim_planes_usuario objPlanG = new gim_planes_usuario();
                                            gim_planes_usuario_especiales objPlanL = new gim_planes_usuario_especiales();
                                            PlanesUsuarioEspecialBll oPU = new PlanesUsuarioEspecialBll(cdgimnasio);
                                            // The regular plan comes first. The special plan is
                                            // looked up only when no regular plan is returned, and
                                            // Especial records which one filled PUNTOS, TIQUETES
                                            // and cdplusu.
                                            objPlanG = oPlanesUsuarioBll.GetUltimoPlanDelClienteVigente(pcc, cdgimnasio);
                                            if (objPlanG == null)
                                            {
                                                objPlanL = oPU.GetUltimoPlanDelClienteVigente(pcc, cdgimnasio);
                                                if (objPlanL != null)
                                                {
                                                    Rc.Especial = true;
                                                    Rc.PUNTOS = objPlanL.plusu_puntosdisponibles.ToString();
                                                    Rc.TIQUETES = objPlanL.plusu_intcantidadtotaltiquetes.ToString();
                                                    Rc.cdplusu = objPlanL.cdplusuesp.ToString();
                                                }
                                                else
                                                {
                                                    // With neither plan found, the exception leaves the
                                                    // method, and no list is returned even if earlier
                                                    // rows were built.
                                                    throw new Exception("El plan del usuario no existe");
                                                }
                                            }
                                            else
                                            {
                                                Rc.Especial = false;
                                                Rc.PUNTOS = objPlanG.plusu_puntosdisponibles.ToString();
                                                Rc.TIQUETES = objPlanG.plusu_intcantidadtotaltiquetes.ToString();
                                                Rc.cdplusu = objPlanG.cdplusu.ToString();

                                            }
                                            // When the class uses seat positions, fila and col
                                            // carry the grid's row and column counts from the
                                            // class.
                                            bool Re = Convert.ToBoolean(ObjClase.requierePosicion);
                                            if (Re)
                                            {
                                                Rc.UBICACION = "SI";
                                                Rc.fila = Convert.ToInt32(ObjClase.num_FilasPosiciones);
                                                Rc.col = Convert.ToInt32(ObjClase.num_ColumnasPosiciones);


                                            }
                                            else
                                            {
                                                // fila and col stay at whatever defaults
                                                // ReservaClientes gives them.
                                                Rc.UBICACION = "NO";
                                            }
                                            ListClientes.Add(Rc);
                                            // A null or empty class image falls back to the
                                            // default picture path. This is assigned on Rc after
                                            // it has already been added to the list.
                                            Rc.urlImgClase = ObjClase.url_imagen == null ? "/images/Clases/defecto.jpg" : ObjClase.url_imagen == string.Empty ? "/images/Clases/defecto.jpg" : ObjClase.url_imagen;
                                        }

                                    }
                                }
                            }
                            // Callers get null, not an empty list, in every case where nothing was
                            // added: no plan rows, no validation rows, no class or slot, or a
                            // booking already exists.
                            if (ListClientes.Count == 0)
                            {
                                return null;
                            }
                            else
                            {
                                return ListClientes;
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }//class
}//namespace
