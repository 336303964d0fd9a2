/*
 * Reports log entries to an administrator. The page itself only sends visitors without an admin
 * session to the login page, while ConsultadeLog runs a stored procedure over a date-time range
 * filtered by gym, service and type. It takes only the connection string from a data context, runs
 * the procedure on its own SqlConnection, and copies each result row into a clssDatosLog.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;

public class LogPel : System.Web.UI.Page
{
    private ObjSession session_Adm = new ObjSession();
    protected void Page_Load(object sender, EventArgs e)
    {

            if (!IsPostBack)
            {
                session_Adm = (ObjSession)Session["Admin"];

                if (Session["Admin"] == null)
                {
                    Response.Redirect(this.ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
                }
            }
       
    }

    [WebMethod]
    public static List<clssDatosLog> ConsultadeLog(string txtFechainihora, string txtFechaFinhora, string ddlGym, string txtServicio, string txtTipo){
        ObjSession session_Adm = new ObjSession();
        session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];

        // Throws DeadSession before any parsing or querying when no admin session is stored.
        if (session_Adm == null)
        {
            throw new Exception("DeadSession");
        }
        DateTime fechaIni = DateTime.Now;
        DateTime fechaFin = DateTime.Now;
        try
        {
            // Both bounds are parsed with the server culture first. If either fails, both are
            // parsed again with every T replaced by a space, which turns a value shaped like
            // yyyy-MM-ddTHH:mm into yyyy-MM-dd HH:mm. A second failure escapes to the caller.
            fechaIni = Convert.ToDateTime(txtFechainihora);
            fechaFin = Convert.ToDateTime(txtFechaFinhora);
        }
        catch
        {

            fechaIni = Convert.ToDateTime(txtFechainihora.Replace("T", " "));
            fechaFin = Convert.ToDateTime(txtFechaFinhora.Replace("T", " "));
        }
        List<clssDatosLog> ListLog = new List<clssDatosLog>();
        DataTable oDataTable = new DataTable();
 
        using (AbstractEntityDataContext db = new AbstractEntityDataContext(99))
        {
            string connectionString = db.Connection.ConnectionString;
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                con.Open();
                using (SqlCommand cmd = new SqlCommand("[spInformeLogPelSONDA]", con))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    // A timeout of zero lets the procedure run with no time limit.
                    cmd.CommandTimeout = 0;
                    // AddWithValue types each parameter from its .NET value, so the gym arrives as
                    // a string and the bounds arrive as date-times.
                    cmd.Parameters.AddWithValue("@cdgimnasio", ddlGym);
                    cmd.Parameters.AddWithValue("@fechahoiraini", fechaIni);
                    cmd.Parameters.AddWithValue("@fechahoirafin", fechaFin);
                    cmd.Parameters.AddWithValue("@servicio", txtServicio);
                    cmd.Parameters.AddWithValue("@tipo", txtTipo);
                    SqlDataAdapter da = new SqlDataAdapter(cmd);

                    da.Fill(oDataTable);

                    con.Close();
                    con.Dispose();
                    // The connection is already closed at this point, and the mapping reads only
                    // the filled in-memory table. An empty result returns null rather than an
                    // empty list, so the client must handle null.
                    if (oDataTable.Rows.Count > 0)
                    {
                        for (int i = 0; i < oDataTable.Rows.Count; i++)
                        {
                            clssDatosLog datos = new clssDatosLog();
                            datos.Gimnasio = oDataTable.Rows[i]["Gimnasio"].ToString();
                            datos.Servicio = oDataTable.Rows[i]["Servicio"].ToString();
                            datos.Tipodelog = oDataTable.Rows[i]["Tipo"].ToString();
                            datos.Fechayhora = oDataTable.Rows[i]["Fecha"].ToString();
                            datos.Descripcion = oDataTable.Rows[i]["Descripcion"].ToString();
                            ListLog.Add(datos);
                        }
                        return ListLog;
                    }
                    else
                        return null;

                }

            }


            


        }


    }
    
    public class clssDatosLog{
        public string Gimnasio {get; set;}
        public string Servicio {get; set;}
        public string Tipodelog {get; set;}
        public string Fechayhora {get; set;}
        public string Descripcion {get; set;}
      
    }
}
