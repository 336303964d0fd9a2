/*
 * Builds the option lists for a trainer's routine-assignment page. On first load it reads the
 * employee session, takes its gym code and appends one HTML option per company of that gym to
 * ListEmpresa. The two static web methods are called separately with a gym code. They return
 * active objectives and active muscle groups as id/name pairs, and they share no state with the
 * page load.
 */
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Web.Services;
using Newtonsoft.Json.Linq;

namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_AsignacionRutinaRespaldo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The session check runs before the "Empleado" session entry is cast and its
                // cdgimnasio is read.
                RegistrarSesion.ValidarSiHaySesion();
                ObjSession session = new ObjSession();

                session = (ObjSession)Session["Empleado"];
                if (!IsPostBack)
                {
                    EmpresasBll objListEmpresa = new EmpresasBll();
                    List<gim_empresas> listEmpresas = objListEmpresa.ListsRazonSocialGym(session.cdgimnasio);

                    // The "Todas" option comes first with value 0 and is preselected, and each
                    // company follows it in list order.
                    ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                    foreach (var item in listEmpresas)
                    {
                        // NIT and company name are HTML-encoded because the markup is built by
                        // string concatenation, so a name like A&B is written as A&amp;B.
                        ListEmpresa += "<option value='" + System.Web.HttpUtility.HtmlEncode(item.gim_nit) + "'>" + System.Web.HttpUtility.HtmlEncode(item.gim_razon_social) + "</option>";
                    }
                }
            }
        }
        private void cargarSucursales(int cdgimnasio)
        {
            SucursalesBll objSucursalesBll = new SucursalesBll();
        }
        [WebMethod]
        public static List<object> ListarObjetivos(int cdgimnasio)
        {
            ObjetivosBll objetivosBll = new ObjetivosBll(cdgimnasio);
            var objetivos = objetivosBll.ObtenerObjetivosActivos(cdgimnasio);

            List<object> lstObjetivos = new List<object>();
            foreach (var item in objetivos)
            {
                // Each anonymous object serializes with the short keys id and nom, so renaming
                // them changes the JSON the caller receives.
                lstObjetivos.Add(new { id = item.intPkObjetivo, nom = item.strDescripcion });
            }

            return lstObjetivos;
        }

        [WebMethod]
        public static List<object> ListarGruposMusculares(int cdgimnasio)
        {
            GruposMuscularesBll musculoBll = new GruposMuscularesBll(cdgimnasio);
            var musculos = musculoBll.ObtenerGruposMuscularesActivos(cdgimnasio);

            List<object> listMusculos = new List<object>();
            foreach (var item in musculos)
            {
                // Returns the same id/nom shape as ListarObjetivos.
                listMusculos.Add(new { id = item.intPkGrupoMuscular, nom = item.strDescripcion });
            }

            return listMusculos;
        }
    }
}
