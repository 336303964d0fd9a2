/*
 * Turns off professional replacements for one class across several schedules. The first JSON
 * element carries a single class code and a comma-separated list of schedule ids. For each id,
 * ReemplazoClaseBll.GetByIds looks up the replacement record for that class, schedule and gym, and
 * an existing record gets estado false and is saved. The method returns false only when there is
 * no "Empleado" session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Reporting.WebForms;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Data.SqlClient;
using NorriVo.Core.Session;
using System.Web.Services;
using System.Web.SessionState;
using System.Web.Configuration;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_HorarioClase : System.Web.UI.Page
    {
        [WebMethod]
        public bool CencelarHReemplazo( int cdgimnasio, dynamic Jsondato)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) { return false; }
            var idhorarios = Jsondato[0].getHorarioId.Value.ToString().Trim() != string.Empty ? Jsondato[0].getHorarioId.Value.ToString().Trim() : DBNull.Value;
            var idclase = Jsondato[0].getcodClase.Value.ToString().Trim() != string.Empty ? Jsondato[0].getcodClase.Value.ToString().Trim() : DBNull.Value;
            string[] Ids;
            Ids = idhorarios.Split(',');
            for (int i = 0; i < Ids.Length; i++)
            {
                var bll = new ReemplazoClaseBll();
                Professional_replacement_in_classes obj = new Professional_replacement_in_classes();
                obj = bll.GetByIds(Convert.ToInt32(idclase), Convert.ToInt32(Ids[i]), cdgimnasio);
                // A schedule with no replacement record is skipped and does not affect the result.
                if (obj == null) { continue; }
                else
                {
                    obj.estado = false;
                    bll.Update(obj);
                }

            }
            return true;
        }
    }
}
