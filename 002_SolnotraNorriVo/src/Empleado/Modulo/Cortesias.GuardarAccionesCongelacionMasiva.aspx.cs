/*
 * Two page web methods that serve an employee session stored under "Empleado". Each one first
 * reads that session and throws "DeadSession" when it is absent. cargarMotivosSucursales fills a
 * DropDownCongelar with the gym's listadoMotivos and listaSucursalesByGym entries, each sorted by
 * Description. GuardarAccionesCongelacionMasiva parses its JSON argument and passes it to
 * accionesCongelacionMasiva, returning that method's string unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using NorriVo.Core;
using System.Data;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using System.Data.Linq;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Cortesias : System.Web.UI.Page
    {

        #region Funstions's

        [System.Web.Services.WebMethod]
        public static DropDownCongelar cargarMotivosSucursales()
        {
            ObjSession objSession = new ObjSession();
            // The new ObjSession above is discarded here; a missing "Empleado" key casts to null,
            // which the check below catches.
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                // GuardarAccionesCongelacionMasiva throws this same message, so an expired session
                // fails both methods in the same way.
                throw new Exception("DeadSession");
            }

            DropDownCongelar DropDownCongelarObj = new DropDownCongelar();

            //DropDowns Motivos
            MotivosBLL BLLMotivos = new MotivosBLL();
            List<gim_motivos> ListMotivos = BLLMotivos.listadoMotivos(objSession.cdgimnasio);
            List<DropDownInfoEntityString> ListMotivosCast = new List<DropDownInfoEntityString>();
            foreach (var row in ListMotivos)
            {
                // The numeric key becomes a string, so both lists share the
                // DropDownInfoEntityString shape.
                ListMotivosCast.Add(new DropDownInfoEntityString
                {
                    Value = row.mot_Numero.ToString(),
                    Description = row.mot_Descripcion,
                });
            }
            // The sort is alphabetical by text, so "Viaje" and "Enfermedad" come back as
            // "Enfermedad", "Viaje".
            DropDownCongelarObj.ListMotivos = ListMotivosCast.OrderBy(o => o.Description).ToList();

            //DropDowns Sucursales del gimnasio
            SucursalesBll BLLSucursales = new SucursalesBll(objSession.cdgimnasio);
            List<gim_sucursales> ListSucursales = BLLSucursales.listaSucursalesByGym(objSession.cdgimnasio);
            List<DropDownInfoEntityString> ListSucursalesCast = new List<DropDownInfoEntityString>();
            foreach (var row in ListSucursales)
            {
                ListSucursalesCast.Add(new DropDownInfoEntityString
                {
                    Value = row.suc_intpkIdentificacion.ToString(),
                    Description = row.suc_strNombre,
                });
            }
            // Branches are sorted the same way, by name rather than by identifier.
            DropDownCongelarObj.ListSucursales = ListSucursalesCast.OrderBy(o => o.Description).ToList();


            return DropDownCongelarObj;

        }

        [System.Web.Services.WebMethod]
        public static string GuardarAccionesCongelacionMasiva(string dato)
        {
            #region Verificar sesion

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }

            #endregion


            // Malformed JSON throws here, before any save work starts.
            dynamic Datos = JsonConvert.DeserializeObject(dato);
            // The gym, branch and user identity come from the server session, not from the client
            // payload.
            string response = accionesCongelacionMasiva(
                objSession.cdgimnasio,
                objSession.IdSucursal,
                objSession.NombreUsuario,
                objSession.IdentificacionUsuario,
                Datos
            );

            return response;
        }

        #endregion

    }



}
