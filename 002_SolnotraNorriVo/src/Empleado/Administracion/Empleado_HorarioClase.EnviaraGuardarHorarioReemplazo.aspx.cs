/*
 * Saves a replacement professor for one or more timetable slots of the class whose id is held in
 * session, after checking the requested date range. The dates, times, professor, comma-separated
 * slot ids and update flag all come from the first element of the posted JSON array. Each slot id
 * is loaded from the gym's class timetable, checked against that slot's own date span, and passed
 * through two repetition checks. It is then inserted or updated as a replacement record. Any
 * failed check throws an exception with a Spanish message, which stops the remaining slots, and
 * without the class id in session the request is redirected to the classes page.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriVo.Core.Session;
using Newtonsoft.Json;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_HorarioClase : System.Web.UI.Page
    {
       /// <summary>
       /// Returns true only when every id in the comma-separated list produced an insert or update.
       /// Ids whose timetable row is not found are skipped and make the result false; for example,
       /// ids "4,9" with 9 not found give numreg 1 &lt; 2, so false.
       /// </summary>
       public bool EnviaraGuardarHorarioReemplazo(int cdgimnasio, dynamic Jsondato,int IdSucursal)
        {
            ObjSession datosgim = new ObjSession();
            datosgim = (ObjSession)Session["Empleado"];

            // Session["cdclases"] holds the class id used to look up every timetable row; without
            // it nothing is saved.
            if (Session["cdclases"] != null)
            {
                
                // Each field is read from element 0 only. A blank or whitespace value becomes
                // DBNull.Value, otherwise the trimmed text is kept, so later Convert calls receive
                // either a string or DBNull.
                dynamic fechadesde = Jsondato[0].getfechainicio.Value.ToString().Trim() != string.Empty ? Jsondato[0].getfechainicio.Value.ToString().Trim() : DBNull.Value;
                dynamic fechahasta = Jsondato[0].getfechafin.Value.ToString().Trim() != string.Empty ? Jsondato[0].getfechafin.Value.ToString().Trim() : DBNull.Value;
                dynamic hrainicio = Jsondato[0].gethorainicio.Value.ToString().Trim() != string.Empty ? Jsondato[0].gethorainicio.Value.ToString().Trim() : DBNull.Value;
                dynamic hrafin = Jsondato[0].gethorafin.Value.ToString().Trim() != string.Empty ? Jsondato[0].gethorafin.Value.ToString().Trim() : DBNull.Value;
                dynamic diasemana = Jsondato[0].getcodClase.Value.ToString().Trim() != string.Empty ? Jsondato[0].getcodClase.Value.ToString().Trim() : DBNull.Value;
                dynamic profesor = Jsondato[0].getprofesores.Value.ToString().Trim() != string.Empty ? Jsondato[0].getprofesores.Value.ToString().Trim() : DBNull.Value;
                // Holds the timetable slot ids that are split on commas further down, for example
                // "12,15".
                dynamic horarioReemplazoId = Jsondato[0].getcdHorario.Value.ToString().Trim() != string.Empty ? Jsondato[0].getcdHorario.Value.ToString().Trim() : DBNull.Value;
                dynamic updateReemplazo = Jsondato[0].getupdateReemplazo.Value.ToString().Trim() != string.Empty ? Jsondato[0].getupdateReemplazo.Value.ToString().Trim() : DBNull.Value;

                Professional_replacement_in_classes entityrempl = new Professional_replacement_in_classes();
                bool boolhorario = false;

                if (Convert.ToString(updateReemplazo) == null && Convert.ToString(updateReemplazo) == string.Empty)
                {
                    horarioReemplazoId = string.Empty;
                }

                // Every date check compares calendar days only, so a replacement starting today
                // passes.
                DateTime fechaActual = System.DateTime.Now.Date;
                DateTime fechaInicioReemplazo = Convert.ToDateTime(fechadesde);
                DateTime fechaFinReemplazo = Convert.ToDateTime(fechahasta);
                // True means an existing replacement is being edited. That mode skips the rule
                // that the start date cannot be in the past, so a replacement already under way
                // can still be changed.
                boolhorario = Convert.ToBoolean(updateReemplazo);

                if (boolhorario != true)
                {
                    if (fechaInicioReemplazo.Date < fechaActual.Date)
                    {
                        throw new System.Exception("La fecha desde del reemplazo no puede ser menor de la fecha actual. " + fechaActual.ToString("dd/MM/yyyy"));
                    }
                }

                // Unlike the start date, the end date must not be before today in both insert and
                // update mode.
                if (fechaFinReemplazo.Date < fechaActual.Date)
                {
                    throw new System.Exception("La fecha hasta del reemplazo no puede ser menor de la fecha actual." + fechaActual.ToString("dd/MM/yyyy"));
                }

                if (fechaInicioReemplazo.Date > fechaFinReemplazo.Date)
                {
                    throw new System.Exception("La fecha desde no puede ser mayor de la fecha hasta del reemplazo.");
                }

                if (fechaFinReemplazo.Date < fechaInicioReemplazo.Date)
                {
                    throw new System.Exception("La fecha hasta no puede ser menor de la fecha desde del reemplazo.");
                }

                int numreg = 0;

                // Each id is handled in turn; an id string without commas gives a one-element
                // array.
                string[] splitjsondatotmp = horarioReemplazoId.Split(',');

                int cdclase = Convert.ToInt32(Session["cdclases"].ToString());
                for (int i = 0; i < splitjsondatotmp.Length; i++)
                {
                    // The lookup matches slot id, class and gym together, and a null result leaves
                    // the slot unsaved without an error.
                    HorariosClaseBll hrclases = new HorariosClaseBll(cdgimnasio);
                    gim_horarios_clase hrclasesentity = new gim_horarios_clase();
                    hrclasesentity = hrclases.GetByIdClassGym(Convert.ToInt32(splitjsondatotmp[i]), cdclase, cdgimnasio);

                    bool repetido = false;
                    if (hrclasesentity != null)
                    {
                        // The replacement must lie inside the main slot's own dates. For example,
                        // a slot running 01/03 to 30/06 rejects a replacement ending 05/07.
                        if (fechaFinReemplazo.Date > Convert.ToDateTime(hrclasesentity.fecha_fin).Date)
                        {
                            throw new System.Exception("La fecha hasta del reemplazo no puede ser mayor de la fecha final del horario principal."+ Convert.ToDateTime(hrclasesentity.fecha_fin).ToString("dd/MM/yyyy"));
                        }

                        if (fechaInicioReemplazo.Date < Convert.ToDateTime(hrclasesentity.fecha_inicio).Date)
                        {
                            throw new System.Exception("La fecha desde del reemplazo no puede ser menos de la fecha inicial del horario principal." + Convert.ToDateTime(hrclasesentity.fecha_inicio).ToString("dd/MM/yyyy"));
                        }

                        repetido = false;
                        // The second check runs only when the first finds no conflict. Either one
                        // returning true leads to the exception below, which aborts the remaining
                        // ids.
                        repetido = validarNoRepetidos(cdgimnasio, cdclase, hrainicio, fechadesde, fechahasta, profesor, hrclasesentity.dia, boolhorario);

                        if (repetido == false)
                        {
                            repetido = validarNoRepetidosReemplazo(cdgimnasio, cdclase, hrainicio, fechadesde, fechahasta, profesor, hrclasesentity.dia, boolhorario);
                        }

                        if (repetido == false)
                        {
                            ReemplazoClaseBll reempl = new ReemplazoClaseBll(cdgimnasio);
                            var fechaDesdeGuardar = Convert.ToDateTime(fechadesde);

                            // One entity object is reused across iterations, and each pass
                            // overwrites every field it sets before saving. Day and times are
                            // copied from the main slot, so the posted times are used only by the
                            // repetition checks, while the dates and professor come from the
                            // request.
                            entityrempl.cdclase = cdclase;
                            entityrempl.cdhorario_clase = hrclasesentity.cdhorario_clase;
                            entityrempl.cdgimnasio = cdgimnasio;
                            entityrempl.dia = hrclasesentity.dia;
                            entityrempl.fecha_fin = Convert.ToDateTime(fechahasta);
                            entityrempl.fecha_inicio = Convert.ToDateTime(fechadesde);

                            entityrempl.hora = hrclasesentity.hora;
                            entityrempl.hora_fin = hrclasesentity.hora_fin;
                            entityrempl.profesor = profesor;
                            entityrempl.sucursal = IdSucursal;

                            entityrempl.estado = true;
                            // The update flag alone decides update versus insert; either way
                            // numreg counts the slot as saved.
                            if (boolhorario == true)
                            {
                                reempl.Update(entityrempl);
                                numreg++;
                            }
                            else
                            {
                                reempl.Insert(entityrempl);
                                numreg++;
                            }
                            
                        }
                        else
                        {
                            throw new System.Exception("El profesional ya tiene clases en ese horario");
                        }
                    }
                }
                // Reached only when the loop ends without an exception, so the edit marker is
                // cleared only after all ids were processed.
                Session["HorarioEdit"] = null;
                if (numreg < splitjsondatotmp.Length)
                {
                    return false;
                }
                else
                {
                    return true;
                }


            }
            else
            {
                // Passing false keeps ASP.NET from ending the response with a thread abort, so
                // execution continues and the method returns false.
                Response.Redirect(ResolveUrl("~/Empleado/Administracion/Clases.aspx"), false);
                return false;
            }

           
        }

    }
}
