/*
 * Page code that saves one programmed-activity record per client taken from a JSON payload, and
 * builds plan combo entries for the gym given by cdgimnasio, both through the business layer.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Newtonsoft.Json;

using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Data;
using CombosMaestros = Solnotra.NorriVo.Empleado.Comercial.Empleado_Comercial_Actividades.CombosMaestros;

namespace Solnotra.NorriVo.Empleado
{
    public partial class Empleado_ModComProgramActividad : System.Web.UI.Page
    {
        #region Methods

        /// <summary>
        /// Reads the clients from the first element's datosGlobales.jsonClientes and inserts one
        /// record per client, keyed by that client's cli_identifi; returns true only if every
        /// insert finishes without throwing.
        /// </summary>
        private bool saveProgramActivities(dynamic JSONdatos, int intSucursal, int cdgimnasio)
        {
            try
            {
                ModComProgramActividadBll objModComActividadBLL = new ModComProgramActividadBll(cdgimnasio);
                gim_ModComProgramActividad interno = new gim_ModComProgramActividad();

                int Fin = JSONdatos.Count;
                DataTable dtMaestros = new DataTable();

                foreach (dynamic item in JSONdatos[0].datosGlobales.jsonClientes)
                {
                    string identifi = item.datosCliente.cli_identifi.ToString();

                    interno = SetInfoBeforeSave(JSONdatos, identifi, intSucursal, cdgimnasio);

                    // Each insert is made separately, so rows stored before a later exception are
                    // not undone here; the caller only gets false.
                    objModComActividadBLL.Insert(interno);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public List<CombosMaestros> listCombosMaestros(int cdgimnasio)
        {
            List<CombosMaestros> objCombos = new List<CombosMaestros>();

            PlanesBll objPlanBLL = new PlanesBll(cdgimnasio);
            List<gim_planes> planesList = objPlanBLL.ListaDePlanesByGym(cdgimnasio);
            foreach (gim_planes plan in planesList)
            {
                // Inserting at index 0 reverses the order: plans returned as A, B, C come out as
                // C, B, A.
                objCombos.Insert(0, new CombosMaestros() { idMaestro = plan.pla_codigo, descripcion = plan.pla_descripc });
            }

            return objCombos;
        }

        #endregion
    }
}
