/*
 * Saves one program-activity record per client found in the first element of the posted JSON. It
 * also builds the gym's plan code and description pairs for combos, in reverse order.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using Suprema;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Schema;

namespace Solnotra.NorriVo.Empleado.Comercial
{
    public partial class Actividades2 : System.Web.UI.Page
    {
        /// <summary>
        /// Returns true whenever the loop finishes; an exception from SetInfoBeforeSave or Insert
        /// ends the loop and propagates instead.
        /// </summary>
        private bool saveProgramActivities(dynamic JSONdatos, int intSucursal, int cdgimnasio)
        {
            ModComProgramActividadBll objProgramActividadBll = new ModComProgramActividadBll(cdgimnasio);
            gim_ModComProgramActividad objProgramActividad = new gim_ModComProgramActividad();
            int cantActividades = JSONdatos.Count;
            DataTable dt = new DataTable();

            foreach (var itemActividades in JSONdatos[0].datosGlobales.jsonClientes)//ciclo para obtener cada actividad de la lista
            {
                // The client's cli_identifi, as a string, is passed to SetInfoBeforeSave together
                // with the whole JSON to build that client's record.
                string key = itemActividades.datosCliente.cli_identifi.ToString();
                objProgramActividad = SetInfoBeforeSave(JSONdatos, key, intSucursal, cdgimnasio);
                // Inserts once per client, so an empty jsonClientes list inserts nothing and still
                // returns true.
                objProgramActividadBll.Insert(objProgramActividad);
            }
            return true;
        }

        private static List<CombosMaestros> listCombosMaestros(int cdgimnasio)
        {
            List<CombosMaestros> catalogos = new List<CombosMaestros>();
            //LLENA COMBO CON PLANES DEL GIMNASIO
            PlanesBll planesBll = new PlanesBll(cdgimnasio);
            List<gim_planes> planesActividades = planesBll.ListaDePlanesByGym(cdgimnasio);
            foreach (var item in planesActividades)
                catalogos.Insert(0, new CombosMaestros() { idMaestro = item.pla_codigo, descripcion = item.pla_descripc });
            return catalogos;
        }
    }
}
