/*
 * Lets staff edit a gym's special dates for a chosen year, in two grids. The first grid holds
 * occasion rows typed 1 to 4. The second holds a growable list of dates tied to a profession.
 * Page_Load fills the year combo and then loads both grids, and changing the year reloads them.
 * Each grid is bound from a DataTable kept in Session under "FechasEspeciales" or
 * "FechasEspecialesProfesion". Later handlers pair grid rows with those table rows by index, so
 * both must keep the same order. Saving inserts rows whose id is 0, updates the others, deletes
 * cleared profession rows and reloads both grids.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public class Empleado_Administracion_FechasEspecialesDiasProfesion : System.Web.UI.Page
    {
        protected HiddenField hdMensajeError;
        protected DropDownList ddlAnos;
        protected GridView grvFechaEspecial;
        protected GridView grvFechaEspecialProfesion;
        protected LinkButton btnGuardar;
        /// <summary>
        /// Working copy of the profession-dates table; the page object is rebuilt on each request,
        /// so methods reload it from Session before reading rows.
        /// </summary>
        private DataTable dtFechasEspecialesProfesion;

        /// <summary>
        /// Indica Si El formulario se esta iniciando
        /// </summary>
        private bool CargandoDatos = false;
        protected void Page_Load(object sender, EventArgs e)
        {
          try
            {
                ObjSession _osesion = new ObjSession();
                if (!IsPostBack)
                {
                    // Without a session nothing is loaded and the grids stay empty.
                    if (!RegistrarSesion.ValidarSiHaySesion()) return; _osesion = (ObjSession)Session["Empleado"];
                    // Raised while combos are bound so that selection-change handlers firing
                    // during this load skip their reload work.
                    CargandoDatos = true;
                    actualizarCombos();
                    cargarDatosFechasEspeciales();
                    cargarDatosFechasEspecialesProfesion();
                    CargandoDatos = false;
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Both loaders read ddlAnos.SelectedValue, so changing the year reloads both grids for the
        /// new year.
        /// </summary>
        protected void ddlAnos_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!CargandoDatos)
            {
                cargarDatosFechasEspeciales();
                cargarDatosFechasEspecialesProfesion();
            }
        }

        protected void ddlProfesion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!CargandoDatos)
            {
                ObjSession _osesion = new ObjSession();
                _osesion = (ObjSession)Session["Empleado"];
                DropDownList D1 = (DropDownList)sender;
                // D2 is the profession combo of the last grid row, which is the blank trailing
                // entry; only a pick there appends another row, so the list grows one row at a
                // time.
                DropDownList D2 = (DropDownList)grvFechaEspecialProfesion.Rows[(grvFechaEspecialProfesion.Rows.Count - 1)].FindControl("ddlProfesion");
                if (D1 == D2)
                {
                    // Grid inputs are copied back into the session table first so that rebinding
                    // does not lose what was typed in earlier rows.
                    dtFechasEspecialesProfesion = (DataTable)Session["FechasEspecialesProfesion"];
                    for (int i = 0; i < grvFechaEspecialProfesion.Rows.Count; i++)
                    {
                        DropDownList d = (DropDownList)grvFechaEspecialProfesion.Rows[i].FindControl("ddlProfesion");
                        TextBox t = (TextBox)grvFechaEspecialProfesion.Rows[i].FindControl("txtFecha");
                        // "Ninguna" is stored as -1, the same marker actualizarCombosGrid treats
                        // as no profession selected.
                        dtFechasEspecialesProfesion.Rows[i]["intfkIdProfesion"] = d.SelectedValue != "Ninguna" ? (object)d.SelectedValue : -1;
                        if (t.Text != "")
                        {
                            dtFechasEspecialesProfesion.Rows[i]["strFechaEspecial"] = t.Text;
                        }
                        else
                        {
                            dtFechasEspecialesProfesion.Rows[i]["strFechaEspecial"] = DBNull.Value;
                        }
                    }
                    // New blank row: id 0 marks it as unsaved, -1 means no profession, and the
                    // date is null. The fourth value fills strFechaEspecial, which the loader
                    // added after the queried columns.
                    dtFechasEspecialesProfesion.Rows.Add(new object[] { 0, -1, null, "" });
                    Session["FechasEspecialesProfesion"] = dtFechasEspecialesProfesion;
                    grvFechaEspecialProfesion.DataSource = Session["FechasEspecialesProfesion"];
                    grvFechaEspecialProfesion.DataBind();
                    // DataBind recreates the row combos, so their items and selections must be
                    // refilled from the table.
                    actualizarCombosGrid();
                }
            }
        }

        public void actualizarCombos()
        {
            ObjSession _osesion = new ObjSession();
            _osesion = (ObjSession)Session["Empleado"];
            DataTable dt = new DataTable("anos");
            dt.Columns.Add("cod", typeof(short));
            dt.Columns.Add("Descrp", typeof(string));
            int Year = 2000;
            // Years run from current+5 down to 2001, because the loop stops once LastYear reaches
            // 2000. For current year Y that is Y+5, Y+4, down to 2001, newest first.
            int LastYear = DateTime.Now.Year + 5;
            while (LastYear > Year)
            {
                dt.Rows.Add(new object[] { LastYear, LastYear });
                LastYear--;
            }
            ddlAnos.DataSource = dt;
            ddlAnos.DataValueField = "cod";
            ddlAnos.DataTextField = "Descrp";
            ddlAnos.DataBind();
            // The current year is within the generated range, so this selection matches an item.
            ddlAnos.SelectedValue = DateTime.Now.Year.ToString();      
        }

        /// <summary>
        /// Cargar Datos De La Tabla FechasEspeciales
        /// </summary>
        public void cargarDatosFechasEspeciales()
        {
            ObjSession _osesion = new ObjSession();
            _osesion = (ObjSession)Session["Empleado"];
            // Redirect is called with false, which does not end the request, so the else keeps the
            // rest from using the null session.
            if (_osesion == null)
            {
                Response.Redirect(ResolveUrl("~/Empleado/Default.aspx"), false);
            }
            else
            {
              FechaEspecialesBll _ofechaEspecialesBll = new FechaEspecialesBll();

              var dt = _ofechaEspecialesBll.consultarFechasEspeciales(_osesion.cdgimnasio, int.Parse(ddlAnos.SelectedValue));

              // When nothing is stored for the year, four placeholder rows with id 0 and types 1
              // to 4 are created. The grid then still shows each occasion, and saving inserts
              // them.
              if (dt == null || dt.Rows.Count == 0)
              {
                if (dt == null) dt = new DataTable();
                if (dt.Columns.Count == 0)
                {
                  dt.Columns.Add("intpkIdFechaEspecial", typeof(Int32));
                  dt.Columns.Add("intidTipoFecha", typeof(Int32));
                  dt.Columns.Add("dtmFechaEspecial", typeof(DateTime));
                }
                dt.Rows.Add(new object[] { 0, 1, null });
                dt.Rows.Add(new object[] { 0, 2, null });
                dt.Rows.Add(new object[] { 0, 3, null });
                dt.Rows.Add(new object[] { 0, 4, null });
              }

              // Display columns are added after the query. strFechaEspecial holds the date as
              // yyyy-MM-dd text for the grid's textbox.
              dt.Columns.Add("strFechaEspecial", typeof(string));
              dt.Columns.Add("strDescFecha", typeof(string));
              foreach (DataRow item in dt.Rows)
              {
                // Types 1 to 3 get their own labels; every other type value falls to the default
                // label.
                switch (int.Parse(item["intidTipoFecha"].ToString()))
                {
                  case 1:
                    item["strDescFecha"] = "Día de la madre";
                    break;
                  case 2:
                    item["strDescFecha"] = "Día del padre";
                    break;
                  case 3:
                    item["strDescFecha"] = "Día de la mujer";
                    break;
                  default:
                    item["strDescFecha"] = "Día del hombre";
                    break;
                }
                // A null date leaves strFechaEspecial null, so the textbox shows empty.
                if (item["dtmFechaEspecial"] != DBNull.Value)
                {
                  item["strFechaEspecial"] = DateTime.Parse(item["dtmFechaEspecial"].ToString()).ToString("yyyy-MM-dd");
                }
              }

              // Kept in session because btnGuardar reads each row's id and type by grid row index.
              Session["FechasEspeciales"] = dt;
              grvFechaEspecial.DataSource = Session["FechasEspeciales"];
            grvFechaEspecial.DataBind();
            }
        }

        /// <summary>
        /// Cargar Datos De La Tabla FechasEspecialesProfesion
        /// </summary>
        private void cargarDatosFechasEspecialesProfesion()
        {
            ObjSession _osesion = new ObjSession();
            _osesion = (ObjSession)Session["Empleado"];
            if (_osesion == null)
            {
                Response.Redirect(ResolveUrl("~/Empleado/Default.aspx"), false);
            }
            else
            {
                FechaEspecialesBll _ofechaEspecialesBll = new FechaEspecialesBll();
                dtFechasEspecialesProfesion = _ofechaEspecialesBll.consultarFechasEspecialesProfesion(_osesion.cdgimnasio, int.Parse(ddlAnos.SelectedValue));
                // An empty result gets the three base columns added only if the table has none.
                if (dtFechasEspecialesProfesion == null || dtFechasEspecialesProfesion.Rows.Count == 0)
                {
                    if (dtFechasEspecialesProfesion == null) dtFechasEspecialesProfesion = new DataTable();
                    if (dtFechasEspecialesProfesion.Columns.Count == 0)
                    {
                        dtFechasEspecialesProfesion.Columns.Add("intpkIdFechaEspecial", typeof(Int32));
                        dtFechasEspecialesProfesion.Columns.Add("intfkIdProfesion", typeof(Int32));
                        dtFechasEspecialesProfesion.Columns.Add("dtmFechaEspecial", typeof(DateTime));
                    }
                }
                // One blank row (id 0, profession -1, no date) is appended even when stored rows
                // exist, so the grid always ends with an empty entry for a new date.
                dtFechasEspecialesProfesion.Rows.Add(new object[] { 0, -1, null });
                dtFechasEspecialesProfesion.Columns.Add("strFechaEspecial", typeof(string));
                foreach (DataRow item in dtFechasEspecialesProfesion.Rows)
                {
                    if (item["dtmFechaEspecial"] != DBNull.Value)
                    {
                        item["strFechaEspecial"] = DateTime.Parse(item["dtmFechaEspecial"].ToString()).ToString("yyyy-MM-dd");
                    }
                }
                Session["FechasEspecialesProfesion"] = dtFechasEspecialesProfesion;
                grvFechaEspecialProfesion.DataSource = Session["FechasEspecialesProfesion"];
                grvFechaEspecialProfesion.DataBind();
                // Combos inside the grid rows are filled only after DataBind has created them.
                actualizarCombosGrid();
            }
        }

        public void actualizarCombosGrid()
        {
            ObjSession _osesion = new ObjSession();
            _osesion = (ObjSession)Session["Empleado"];
            if (_osesion == null)
            {
                Response.Redirect(ResolveUrl("~/Empleado/Default.aspx"), false);
            }
            else
            {
                ProfesionesBll _oprofesionesBll = new ProfesionesBll();
                // Fetched once and bound to every row's combo.
                var listaProfesiones = _oprofesionesBll.listadoProfesionesByGym(_osesion.cdgimnasio);
                for (int i = 0; i < grvFechaEspecialProfesion.Rows.Count; i++)
                {
                    DropDownList d = (DropDownList)grvFechaEspecialProfesion.Rows[i].FindControl("ddlProfesion");
                    d.DataSource = listaProfesiones;
                    d.DataValueField = "pro_codigo";
                    d.DataTextField = "pro_descripc";
                    d.DataBind();
                    // "Ninguna" is inserted at index 0 after binding, so it is the default
                    // selection and its value is not a profession code.
                    d.Items.Insert(0, new ListItem("Ninguna", "Ninguna"));
                    dtFechasEspecialesProfesion = (DataTable)Session["FechasEspecialesProfesion"];
                    CargandoDatos = true;
                    // A profession of -1 leaves "Ninguna" selected. Otherwise the stored code is
                    // selected, and it must be among the gym's listed professions. Row i of the
                    // grid is read against row i of the session table.
                    if (int.Parse(dtFechasEspecialesProfesion.Rows[i]["intfkIdProfesion"].ToString()) != -1)
                    {
                        d.SelectedValue = dtFechasEspecialesProfesion.Rows[i]["intfkIdProfesion"].ToString();
                    }
                    CargandoDatos = false;
                }
            }
        }

        protected void btnGuardar_Click(object sender, EventArgs e)
        {
            ObjSession _osesion = new ObjSession();
            _osesion = (ObjSession)Session["Empleado"];
            if (_osesion == null)
            {
                Response.Redirect(ResolveUrl("~/Empleado/Default.aspx"), false);
                return;
            }
            FechaEspecialesBll _ofechaEspecialesBll = new FechaEspecialesBll();
            DataTable dtFEspeciales = (DataTable)Session["FechasEspeciales"];
            // Each grid row is paired with the session row at the same index. Id and type come
            // from the table; the date comes from the textbox.
            for (int i = 0; i < grvFechaEspecial.Rows.Count; i++)
            {
                _ofechaEspecialesBll = new FechaEspecialesBll();
                TextBox t = (TextBox)grvFechaEspecial.Rows[i].FindControl("txtFecha");
                tblFechasEspeciales _ofec = new tblFechasEspeciales();
                _ofec.intpkIdFechaEspecial = int.Parse(dtFEspeciales.Rows[i]["intpkIdFechaEspecial"].ToString());
                _ofec.cdGimnasio = _osesion.cdgimnasio;
                _ofec.intidTipoFecha = short.Parse(dtFEspeciales.Rows[i]["intidTipoFecha"].ToString());
                _ofec.intAno = short.Parse(ddlAnos.SelectedValue);
                // An empty textbox leaves dtmFechaEspecial unset on the entity.
                if (t.Text != "")
                {
                    _ofec.dtmFechaEspecial = DateTime.Parse(t.Text);
                }
                // Id 0 means the row was never stored, so it is inserted; any other id is updated
                // with the current grid date.
                if (int.Parse(dtFEspeciales.Rows[i]["intpkIdFechaEspecial"].ToString()) == 0)
                {
                    _ofechaEspecialesBll.insertarFechaEspecial(_ofec);
                }
                else
                {
                    _ofechaEspecialesBll.actualizarFechaEspecial(_ofec);
                }
            }

            dtFechasEspecialesProfesion = (DataTable)Session["FechasEspecialesProfesion"];
            for (int i = 0; i < grvFechaEspecialProfesion.Rows.Count; i++)
            {
                TextBox t = (TextBox)grvFechaEspecialProfesion.Rows[i].FindControl("txtFecha");
                DropDownList D = (DropDownList)grvFechaEspecialProfesion.Rows[i].FindControl("ddlProfesion");
                // A row is saved only when it has both a date and a profession. Otherwise a
                // previously stored row is deleted. Example: stored row id 7 set back to "Ninguna"
                // calls EliminarFechaProfesion(gym, 7). The trailing blank row has id 0 and is
                // skipped.
                if (t.Text != "" && D.SelectedValue != "Ninguna")
                {
                    tblFechasEspecialesProfesion _ofec = new tblFechasEspecialesProfesion();
                    _ofec.intpkIdFechaEspecial = int.Parse(dtFechasEspecialesProfesion.Rows[i]["intpkIdFechaEspecial"].ToString());
                    _ofec.cdGimnasio = _osesion.cdgimnasio;
                    _ofec.intfkIdProfesion = short.Parse(D.SelectedValue.ToString());
                    _ofec.dtmFechaEspecial = DateTime.Parse(t.Text);
                    if (int.Parse(dtFechasEspecialesProfesion.Rows[i]["intpkIdFechaEspecial"].ToString()) == 0)
                    {
                        _ofechaEspecialesBll.insertarFechaEspecialProfesion(_ofec);
                    }
                    else
                    {
                        _ofechaEspecialesBll.actualizarFechaEspecialProfesion(_ofec);
                    }
                }
                else
                {
                    if (int.Parse(dtFechasEspecialesProfesion.Rows[i]["intpkIdFechaEspecial"].ToString()) != 0)
                    {
                        _ofechaEspecialesBll.EliminarFechaProfesion(_osesion.cdgimnasio, int.Parse(dtFechasEspecialesProfesion.Rows[i]["intpkIdFechaEspecial"].ToString()));
                    }
                }

            }
            hdMensajeError.Value = "Registro Almacenado Satisfactoriamente";
            // Reloading fetches the new ids, so a second save updates the inserted rows instead of
            // inserting them again.
            cargarDatosFechasEspeciales();
            cargarDatosFechasEspecialesProfesion();
        }
    }
}
