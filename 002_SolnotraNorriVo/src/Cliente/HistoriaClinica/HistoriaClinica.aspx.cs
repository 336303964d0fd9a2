/*
 * Guards the client's clinical history page behind the "Cliente" session and lists the client's
 * appointments through a page method. Page_Load sends visitors without a session to the client
 * login page, and on first load puts the gym code in a hidden field for the page script.
 * CargarCitas reads appointment detail rows for the session's gym and client, and maps each row to
 * a Cita with the professional's full name, type, date and consultation number.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;

using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Cliente.HistoriaClinica
{
    public class Cliente_HistoriaClinica_HistoriaClinica : System.Web.UI.Page
    {
        protected HiddenField hdMensajeError;
        protected HiddenField hdCdGimnasio;
        protected HiddenField hdEmpresa;

        protected void Page_Load(object sender, EventArgs e)
        {
         

            try
            {
                if (Session["Cliente"] == null)
                {
                    string param = "";

                    // Only the id query value is forwarded to the login page; any other query
                    // values are dropped.
                    if (Request.QueryString["id"] != null)
                        param = "?id=" + Request.QueryString["id"].ToString();

                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + param), true);
                }
                else
                {
                    if (!IsPostBack)
                    {
                        ObjSession usuario = new ObjSession();
                        usuario = (ObjSession)Session["Cliente"];
                       
                        hdCdGimnasio.Value = usuario.cdgimnasio.ToString();
                       
                    }


                }

            }
            catch (Exception ex)
            {
                // Any error becomes a client-side call to abrirError. The message is escaped with
                // JavaScriptStringEncode so it fits inside the single-quoted script string.
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "javascript:abrirError('Error','" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
            }


        }

        [WebMethod]
        public static List<Cita> CargarCitas()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Cliente"];
            // A missing session yields null, while a client with no appointments gets an empty
            // list.
            if (objSession == null) { return null; }

            List<Cita> res = new List<Cita>();

            global::NorriVo.Core.BLL.CitasBll objcitas = new global::NorriVo.Core.BLL.CitasBll(objSession.cdgimnasio);
            DataTable dt = new DataTable();
            dt = objcitas.consultarCitasDetalle(objSession.cdgimnasio, objSession.IdentificacionUsuario);

            if (dt.Rows.Count > 0)
            {
                int x = 1;
                foreach (DataRow r in dt.Rows)
                {
                    Cita citaobj = new Cita();
                    // The consultation key fills both idCita and, as text, numeroCita. int.Parse
                    // throws if that column is empty or not an integer.
                    citaobj.idCita = int.Parse(r["intPKConsulta"].ToString());
                    citaobj.nombreProfesional = r["emp_nombre"].ToString() + " " + r["emp_primer_apellido"].ToString() + " " + r["emp_segundo_apellido"].ToString();
                    citaobj.tipoProfesional = r["strDescripcion"].ToString();
                    // The value is turned to text and parsed back, then shown as a short date in
                    // the server's current culture, which drops the time.
                    citaobj.fecha = Convert.ToDateTime(r["datFechaCita"].ToString()).ToShortDateString();
                    citaobj.numeroCita = r["intPKConsulta"].ToString();
                    res.Add(citaobj);
                    x++;
                }
            }

            return res;
        }

        /// <summary>
        /// A flat shape serialized to the page script. The date is already a formatted string, so
        /// the script does no date handling.
        /// </summary>
        public class Cita
        {
            public int idCita { get; set; }
            public string numeroCita { get; set; }
            public string fecha { get; set; }
            public string tipoProfesional { get; set; }
            public string nombreProfesional { get; set; }
        }
    }
}
