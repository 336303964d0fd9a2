/*
 * Web Forms page code that checks for a session on first load and offers two static helpers that
 * turn a gym's active goals and active muscle groups into lists of id and description pairs. The
 * helpers use no page state, so callers need no page instance.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;

using NorriVo.Core.DAL;
using NorriVo.Core.BLL;

using System.Web.UI.HtmlControls;
using System.Security.AccessControl;

using NorriVo.Core.Session;
using System.Net.Mail;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.Reporting.WebForms;
namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_AsignacionRutinaModulo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            // The session check runs only on the first request, not on postbacks.
            if (!IsPostBack)
            {
                RegistrarSesion.ValidarSiHaySesion();
            }
        }

        /// <summary>
        /// Metodo para listar objetivos
        /// </summary>
        public static List<object> ListarObjetivos(int cdgimnasio)
        {
            // The gym code goes to both the constructor and the query.
            ObjetivosBll objbll = new ObjetivosBll(cdgimnasio);
            List<tblObjetivos> objetivos = objbll.ObtenerObjetivosActivos(cdgimnasio);

            List<object> lstobjetivos = new List<object>();
            foreach (tblObjetivos objetivo in objetivos)
            {
                // Each item carries only intID and strObjetivo, and an empty source gives an empty
                // list.
                lstobjetivos.Add(new { intID = objetivo.intPkObjetivo, strObjetivo = objetivo.strDescripcion });
            }

            return lstobjetivos;
        }

        /// <summary>
        /// Metodo para listar grupos musculares
        /// </summary>
        public static List<object> ListarGruposMusculares(int cdgimnasio)
        {
            GruposMuscularesBll grupobll = new GruposMuscularesBll(cdgimnasio);
            List<tblGruposMusculares> grupos = grupobll.ObtenerGruposMuscularesActivos(cdgimnasio);

            List<object> lstgrupos = new List<object>();
            foreach (tblGruposMusculares grupo in grupos)
            {
                // The description property here is named Grupo, unlike strObjetivo in the goals
                // list.
                lstgrupos.Add(new { intID = grupo.intPkGrupoMuscular, Grupo = grupo.strDescripcion });
            }

            return lstgrupos;
        }
    }
}
