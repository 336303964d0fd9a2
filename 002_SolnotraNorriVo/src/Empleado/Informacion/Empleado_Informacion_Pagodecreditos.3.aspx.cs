using System.Data;
using NorriVo.Core.BLL;
using System;
using System.Web;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Pagodecreditos : System.Web.UI.Page
    {


        /// <summary>
        /// Validates every entry before saving any, so one past due date rejects the whole batch
        /// with nothing written. Returns true only when at least one credit was sent to the
        /// business layer.
        /// </summary>
        public static bool GuardarPagosF(int cdgimnasio, int intsucursal, dynamic Jsondato, double usuario)
        {
            bool control = false;

            // Only the first element's "dato" list is read; any further top-level elements are
            // ignored.
            if (Jsondato[0].dato.Count > 0)
            {
                for (int i = 0; i < Jsondato[0].dato.Count; i++)
                {
                    dynamic fecha = (Jsondato[0].dato[i].getFecha.Value.ToString().Trim() != string.Empty ? Jsondato[0].dato[i].getFecha.Value.ToString().Trim() : DBNull.Value);

                    // A blank date becomes DBNull, which Convert.ToDateTime turns into
                    // DateTime.MinValue, so it fails the today check below.
                    DateTime date = Convert.ToDateTime(fecha);
                    DateTime now = DateTime.Now;

                    // Compares calendar days only, so a date equal to today is accepted.
                    if (date.Date < now.Date) throw new Exception("No se puede actualizar, la fecha debe ser mayor al día de hoy");
                }

                for (int j = 0; j < Jsondato[0].dato.Count; j++)
                {
                    dynamic fecha = (Jsondato[0].dato[j].getFecha.Value.ToString().Trim() != string.Empty ? Jsondato[0].dato[j].getFecha.Value.ToString().Trim() : DBNull.Value);
                    dynamic motivo = (Jsondato[0].dato[j].getMotivo.Value.ToString().Trim() != string.Empty ? Jsondato[0].dato[j].getMotivo.Value.ToString().Trim() : DBNull.Value);
                    dynamic cdgcredito = (Jsondato[0].dato[j].getcodigo.Value.ToString().Trim() != string.Empty ? Jsondato[0].dato[j].getcodigo.Value.ToString().Trim() : DBNull.Value);

                    DateTime date = Convert.ToDateTime(fecha);

                    DataTable dq = new DataTable("XD");
                    CreditosBLL ClaseCreditos = new CreditosBLL();

                    // The date is sent as yyyyMMdd text, e.g. 5 March 2025 becomes "20250305".
                    dq = ClaseCreditos.ConsultaCreditosSp("ActualizaFecha", cdgimnasio, "0", intsucursal, cdgcredito, 0, 0, "", 0, date.ToString("yyyyMMdd"), motivo);
                    control = true;
                }
            }
            else
            {
                control = false;
            }
            return control;
        }



    }
}
