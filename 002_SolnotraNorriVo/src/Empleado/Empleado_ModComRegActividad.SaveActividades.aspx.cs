/*
 * Records an activity update posted as JSON in two steps. It loads the programmed activity whose
 * id is in the first JSON element, updates it through the business layer, then inserts a movement
 * record with the state, result, renewal flag and reason from that element. It returns false if
 * the activity isn't found or either write throws, and a failed insert does not undo the update
 * here.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json.Linq;
using System;
using System.Web.Services;
using System.Web.UI;

namespace Solnotra.NorriVo.Empleado
{
    public partial class Empleado_ModComRegActividad : Page
    {
        private Boolean saveActividades(dynamic JSON_Datos, int cdgimnasio)
        {
            ModComRegActividadBll bsRegistro = new ModComRegActividadBll();
            gim_ModComProgramActividad actualActividad = new gim_ModComProgramActividad();

            // Only the first array element is read, and a non-numeric id throws here, outside both
            // try blocks.
            int intIdActividad = Convert.ToInt32(JSON_Datos[0].intIdActividad.Value);

            actualActividad = this.actividadActual(intIdActividad);

            if (actualActividad == null) return false;

            try
            {
                bsRegistro.Update(this.registrarActividad(actualActividad, JSON_Datos));
            }
            catch (Exception ex)
            {
                return false;
            }

            tbl_MvtoActividad modelMvtoActividad = new tbl_MvtoActividad();
            modelMvtoActividad.datFechaCreacion = System.DateTime.Now;
            // An empty employee identifier is stored as 0, and a non-numeric one throws, also
            // outside any try.
            modelMvtoActividad.cdempleado = !string.IsNullOrEmpty(actualActividad.emp_identifi) ? Convert.ToInt32(actualActividad.emp_identifi) : 0;

            modelMvtoActividad.estado = Convert.ToInt32(JSON_Datos[0].dataToSave.intEstado.Value.ToString().Trim());
            modelMvtoActividad.strResultado = JSON_Datos[0].dataToSave.strResultado.Value.ToString().Trim();
            modelMvtoActividad.bitRenueva = (bool)JSON_Datos[0].dataToSave.chkRenueva.Value;
            modelMvtoActividad.strPorque = JSON_Datos[0].dataToSave.strPorque.Value.ToString().Trim();

            modelMvtoActividad.intFkIdModComProgramaActividad = intIdActividad;

            try
            {
                MvtoActividadBll bsActividad = new MvtoActividadBll();
                bsActividad.Insert(modelMvtoActividad);

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
