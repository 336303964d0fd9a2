/*
 * Checks and lists class replacements for a gym's class schedule. validarNoRepetidosReemplazo
 * loads the existing replacements for one gym and class through ReemplazoClaseBll. It compares
 * each one with a proposed start time, date range, day and professor, returning true on a match
 * and throwing when a conflicting replacement overlaps. cargarGrvHorariosClasesReemplazo runs a
 * replacement query for a gym and class and turns each returned row into an Informe, with times
 * and dates formatted as text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using MSCaptcha;
using NorriVo.Core.Session;
using Convert = System.Convert;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_HorarioClase : System.Web.UI.Page
    {
        public bool validarNoRepetidosReemplazo(int cdgimnasio, int cdclase, string horaini, string fechaini, string fechafin, string profesor, string dia, bool update)
        {
            ObjSession oventana = new ObjSession();
            oventana = (ObjSession)Session["Empleado"];
            // horaini must parse as a time span such as "09:30". A bad format throws before any
            // replacement is loaded.
            TimeSpan horash = TimeSpan.Parse(horaini);
            DateTime fechash = Convert.ToDateTime(fechaini);
            DateTime fechashfin = Convert.ToDateTime(fechafin);
            ReemplazoClaseBll ReemplazoClaseBll = new ReemplazoClaseBll(cdgimnasio);
            List<Professional_replacement_in_classes> lista = new List<Professional_replacement_in_classes>();
            lista = ReemplazoClaseBll.ListadoHorarioClasePorGimnasioyClas(cdgimnasio, cdclase);
            bool flag = false;
            // The loop stops at the first matching entry, so later entries are never checked once
            // flag is set.
            foreach (Professional_replacement_in_classes list in lista)
            {
                DateTime dt = (list.hora);
                TimeSpan hora = (dt.TimeOfDay);
                TimeSpan hora_fin = (list.hora_fin.TimeOfDay);
                DateTime fechaInicio = Convert.ToDateTime(list.fecha_inicio);
                DateTime fechaFin = Convert.ToDateTime(list.fecha_fin);

                // In update mode, an entry matches when it ends exactly at the new start time, is
                // still active on the new start date, and has the same professor and day. Here the
                // day comparison is case-sensitive.
                if (update)
                {
                    if (hora_fin == horash && fechaFin.Date >= fechash.Date 
                       && Convert.ToInt32(list.profesor) == Convert.ToInt32(profesor)
                        && list.dia.ToString() == dia.Trim().ToString())
                    {
                        flag = true;
                        break;
                    }
                }
                else
                {
                    // The time test is inclusive at both ends: an entry from 09:00 to 10:00
                    // matches a start of 09:00, 09:30 or 10:00. The entry must also end on or
                    // after both the new start and end dates, and the professor and day (ignoring
                    // case) must be the same.
                    if ( hora <= horash && hora_fin >= horash && fechaFin.Date >= fechash.Date 
                       && fechaFin.Date >= fechashfin.Date  && Convert.ToInt32(list.profesor) == Convert.ToInt32(profesor)
                        && list.dia.ToUpper().ToString() == dia.ToUpper().Trim().ToString())
                    {
                        flag = true;
                        break;
                    }
                    else
                    {
                        // This branch is reached when the previous test fails. Any entry on the
                        // same day whose hours contain the new start and whose dates overlap the
                        // new range aborts the check with an exception instead of returning false,
                        // whatever its professor.
                        if ( hora <= horash && hora_fin >= horash && fechaFin.Date >= fechash.Date 
                              && fechaInicio.Date <= fechashfin.Date
                              && list.dia.ToUpper().ToString() == dia.ToUpper().Trim().ToString())
                        {
                            throw new Exception("Ya existe un reemplazo asignado para esas fechas desde y hasta");
                        }
                    }
                }
            }
            // Returns false when no entry matched, including when the list is empty.
            return flag;
        }
        public static List<Informe> cargarGrvHorariosClasesReemplazo(int cdclase, int cdgimnasio)
        {
            ObjSession oventana = new ObjSession();
            oventana = (ObjSession)HttpContext.Current.Session["Empleado"];
            List<Informe> lysEscens = new List<Informe>();
            DataTable dt = new DataTable();
            ReemplazoClaseBll ReemplazoClaseBll = new ReemplazoClaseBll(cdgimnasio);
            dt = ReemplazoClaseBll.ConsultadeReemplazos(cdgimnasio,cdclase, "Consulta");

            // With no rows the loop is skipped and an empty list is returned.
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Informe rows = new Informe();
                    rows.cdhorario_clase = dt.Rows[i]["horario_clase"] == null ? "" : dt.Rows[i]["horario_clase"].ToString();
                    rows.dia = dt.Rows[i]["dias"] == null ? "" : dt.Rows[i]["dias"].ToString();
                    // Only the time of day is kept, so a stored 09:30 becomes "09:30:00". The
                    // dates below are written as day-month-year with dashes.
                    rows.horainicio = Convert.ToDateTime(dt.Rows[i]["horainicio"].ToString()).TimeOfDay.ToString();
                    rows.hora_fin = Convert.ToDateTime(dt.Rows[i]["hora_fin"].ToString()).TimeOfDay.ToString();
                    // NumDia is filled from the same "dias" column as dia.
                    rows.NumDia = dt.Rows[i]["dias"] == null ? "" : dt.Rows[i]["dias"].ToString();
                    rows.profesorP = dt.Rows[i]["profesorP"] == null ? "" : dt.Rows[i]["profesorP"].ToString();
                    rows.profesorC = dt.Rows[i]["profesor"] == null ? "" : dt.Rows[i]["profesor"].ToString();
                    rows.reservas = dt.Rows[i]["reservas"] == null ? "" : dt.Rows[i]["reservas"].ToString();
                    rows.estado = dt.Rows[i]["estado"] == null ? "" : dt.Rows[i]["estado"].ToString();
                    rows.desde = dt.Rows[i]["fecha_inicio"] == null ? "" : Convert.ToDateTime(dt.Rows[i]["fecha_inicio"].ToString()).ToString("dd-MM-yyyy");
                    rows.hasta = dt.Rows[i]["fecha_fin"] == null ? "" : Convert.ToDateTime(dt.Rows[i]["fecha_fin"].ToString()).ToString("dd-MM-yyyy");
                    lysEscens.Add(rows);
                }
            }

            if (lysEscens == null)
            {
                return null;
            }
            return lysEscens;
        }
    }
}
