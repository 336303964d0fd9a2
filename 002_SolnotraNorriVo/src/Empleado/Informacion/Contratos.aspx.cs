/*
 * Code-behind for the employee contracts information page. It declares only an empty Page_Load and
 * no web methods.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Microsoft.Reporting.WebForms;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Contratos : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
