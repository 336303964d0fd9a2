/*
 * Saves one program-activity record per client found in the first element of a dynamic JSON
 * payload, and builds code/description pairs from a gym's plans. Each record is built by
 * SetInfoBeforeSave from the whole payload plus one client identifier, then inserted through a
 * gym-scoped business-layer object.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Web;
using System.Web.Services;
using System.Web.UI;

namespace Solnotra.NorriVo.Empleado.Comercial
{
    public partial class Empleado_Comercial_Actividades : Page
    {
        private bool saveProgramActivities(dynamic JSONdatos, int intSucursal, int cdgimnasio)
        {
            var objBll = new ModComProgramActividadBll(cdgimnasio);
            gim_ModComProgramActividad gimModComProgramActividad = new gim_ModComProgramActividad();
            int intCantProgam = JSONdatos.Count;
            DataTable jsonClientes = new DataTable();
            // Only the first element's datosGlobales.jsonClientes is read, and one insert runs per
            // client, in list order.
            foreach (var datosGlobales in JSONdatos[0].datosGlobales.jsonClientes)
            {
                String datosCliente = datosGlobales.datosCliente.cli_identifi.ToString();

                gimModComProgramActividad = SetInfoBeforeSave(JSONdatos, datosCliente, intSucursal, cdgimnasio);
                objBll.Insert(gimModComProgramActividad);
            }

            // Reached only after every insert; an exception from Insert propagates instead.
            return true;
        }

        private static List<CombosMaestros> listCombosMaestros(int cdgimnasio)
        {
            List<CombosMaestros> listarmaestros = new List<CombosMaestros>();

            var objBll = new PlanesBll(cdgimnasio);
            List<gim_planes> planes =
                objBll.ListaDePlanesByGym(cdgimnasio);

            foreach (var p in planes)
            {
                // Inserting at index 0 reverses the order, so plans A, B, C come out as C, B, A.
                listarmaestros.Insert(0, new CombosMaestros
                {
                    idMaestro = p.pla_codigo,
                    descripcion = p.pla_descripc
                });
            }

            return listarmaestros;
        }
    }
}
