/*
 * Reschedules credit payment dates sent from the page as dynamic JSON. The static method reads the
 * item list under the first element's dato and checks every new date first. It then sends each
 * item's code, date and reason to the credits stored-procedure call with the ActualizaFecha
 * action, and reports whether any item was processed.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_PagodecreditosRespaldo : System.Web.UI.Page
    {
        public static bool GuardarPagosF(int cdgimnasio, int intsucursal, dynamic Jsondato, double usuario)
        {
            bool res = false;
            // An empty dato list skips both loops and returns false.
            if (Jsondato[0].dato.Count > 0)
            {
                // Validation covers the whole list before any update, so one date earlier than
                // today throws and nothing is written. A date equal to today passes because only
                // the Date parts are compared.
                for (int i = 0; i < Jsondato[0].dato.Count; i++)
                {
                    var valorFecha = Jsondato[0].dato[i].getFecha.Value.ToString().Trim() != string.Empty ? Jsondato[0].dato[i].getFecha.Value.ToString().Trim() : DBNull.Value;
                    DateTime fecha = Convert.ToDateTime(valorFecha);
                    DateTime hoy = DateTime.Now;
                    if (fecha.Date < hoy.Date) throw new Exception("No se puede actualizar, la fecha debe ser mayor al día de hoy");
                }
                for (int i = 0; i < Jsondato[0].dato.Count; i++)
                {
                    var nuevafecha = Jsondato[0].dato[i].getFecha.Value.ToString().Trim() != string.Empty ? Jsondato[0].dato[i].getFecha.Value.ToString().Trim() : DBNull.Value;
                    var motivo = Jsondato[0].dato[i].getMotivo.Value.ToString().Trim() != string.Empty ? Jsondato[0].dato[i].getMotivo.Value.ToString().Trim() : DBNull.Value;
                    var codigomen = Jsondato[0].dato[i].getcodigo.Value.ToString().Trim() != string.Empty ? Jsondato[0].dato[i].getcodigo.Value.ToString().Trim() : DBNull.Value;
                    DateTime dato = Convert.ToDateTime(nuevafecha);
                    DataTable dt = new DataTable("XD");
                    CreditosBLL bll = new CreditosBLL();

                    // The new date goes out as eight-digit year-month-day text, and the returned
                    // table is not read.
                    dt = bll.ConsultaCreditosSp("ActualizaFecha", cdgimnasio, "0", intsucursal, codigomen, 0, 0, "", 0, dato.ToString("yyyyMMdd"), motivo);
                    // res only shows that the loop ran; it does not depend on the stored
                    // procedure's result.
                    res = true;
                }
            }
            else
            {
                res = false;
            }
            return res;
        }
    }
}
