/*
 * Manages gym branches for a logged-in admin: a filterable grid lists them, and a form either
 * inserts a new branch or edits the one picked in the grid. Picking a grid row loads that record
 * into the form and stores its two keys in Session["EditIdSucursal"] and
 * Session["Editcdgimnasio"]. btn_Guardar_Click reads those keys to choose between insert and
 * update, then clears them. The DIAN dropdown depends on the chosen gym and is refilled whenever
 * the gym changes. Private helpers rethrow their errors, and the event handlers show them in
 * lblMensaje.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using NorriVo.Core;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;

public partial class AdminSucursales : System.Web.UI.Page
{
    /// <summary>
    /// Used only in Page_PreInit to pick the page theme.
    /// </summary>
    ObjSession session_Adm = new ObjSession();
    /// <summary>
    /// Formats messages for lblMensaje; this page passes 1 for success texts and 2 for errors.
    /// </summary>
    Funciones fun = new Funciones();
    /// <summary>
    /// Builds the filter grid from grv_Sucursales and sds_Sucursales, and applies the chosen
    /// filters back to the data source.
    /// </summary>
    Filtro f = new Filtro();

    protected void Page_PreInit(Object sender, EventArgs e)
    {
        // ASP.NET accepts a Theme change only up to PreInit, so it cannot move to Page_Load.
        this.Theme = session_Adm.Seleccionar_Tema();
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Every request without an admin session is sent to the login page before any control is
        // touched.
        if (Session["Admin"] == null)
        {
            // With endResponse true the response ends here, so the rest of the page never runs for
            // an anonymous user.
            Response.Redirect(ResolveUrl("~/Admin/IniciaSesion.aspx"),true);
            return;
        }
        try
        {
            // Cleared on each request so a message from an earlier postback, kept in view state,
            // does not linger.
            lblMensaje.Text = "";
            if (!IsPostBack)
            {
                // A first visit starts in insert mode: both edit keys null means btn_Guardar_Click
                // will insert.
                Session["EditIdSucursal"] = null;
                Session["Editcdgimnasio"] = null;
                cargarGrvSucursales();
                cargarGimnasios();
            }

        }
        catch (Exception ex)
        {
            lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
        }
    }
    private void cargarGrvSucursales()
    {
        try
        {
            // Binds the data source before the filter grid is built from it and from the grid's
            // columns.
            this.sds_Sucursales.DataBind();
            this.grvFiltros.DataSource = f.llenarGrvFiltro(grv_Sucursales, sds_Sucursales);
            this.grvFiltros.DataBind();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    private void cargarGimnasios()
    {
        try
        {
            // The argument 99 is passed as given. The returned list is assigned back to the field.
            GimnasioBll gymBLL = new GimnasioBll(99);
            ddl_Gimansio = gymBLL.llenarDDLCompany(ddl_Gimansio);
            // The DIAN options belong to one gym, so this list is reset to just the "0"
            // placeholder until a gym is chosen.
            ddl_DianWeb.Items.Clear();
            ddl_DianWeb.Items.Insert(0, new ListItem("SELECCIONE GIMNASIO", "0"));

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    protected void grvFiltros_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {

            // Runs once per filter row and lets f fill that row's option controls.
            this.f.cargarOpcionesFiltros(ref e, this.grvFiltros);

        }
        catch (Exception ex)
        {
            lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
        }
    }
    protected void btn_Filtrar_Click(object sender, EventArgs e)
    {
        try
        {
            // filtrarDatos returns the data source with the filter applied, and the grid is
            // rebound to it.
            this.sds_Sucursales = f.filtrarDatos(sds_Sucursales, grvFiltros);
            this.grv_Sucursales.DataBind();
        }
        catch (Exception ex)
        {
            lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
        }
    }
    protected void btn_Guardar_Click(object sender, EventArgs e)
    {
        try
        {
            // Throws the first failed rule's message, which the catch below shows, so nothing is
            // saved on invalid input.
            validar();

            // Convert.ToInt32(null) returns 0, so unset keys read as 0. Both being 0 means insert;
            // both non-zero means edit.
            int idsucursal = Convert.ToInt32(Session["EditIdSucursal"]);
            int cdgimnasiosucursal = Convert.ToInt32(Session["Editcdgimnasio"]);

            SucursalesBll sucursalBLL = new SucursalesBll(Convert.ToInt32(ddl_Gimansio.SelectedValue));
            gim_sucursales gimSucursal = new gim_sucursales();

            // In edit mode the stored record is loaded first, so its fields not set below keep
            // their saved values.
            if (idsucursal != 0 && cdgimnasiosucursal != 0)
            {
                gimSucursal = sucursalBLL.GetSucursalById(idsucursal, cdgimnasiosucursal);
                if (gimSucursal == null)
                    throw new Exception("No se encontró la sucursal para editar");
            }
            gimSucursal.bool_modificado_replica = true;
            // The gym comes from the dropdown, not from the loaded record, so changing the gym
            // while editing moves the record to the new gym.
            gimSucursal.cdgimnasio = Convert.ToInt32(ddl_Gimansio.SelectedValue);
            // A value of "0" gives false (inactive), and any other integer gives true.
            gimSucursal.suc_bitActiva = Convert.ToBoolean(int.Parse(ddl_Estado.SelectedValue));            
            // validar has checked these with fun.IsNumeric, but Convert.ToInt32 still throws on
            // values beyond int range; the catch below reports that.
            gimSucursal.suc_capacidad = Convert.ToInt32(txt_Capacidad.Text);
            gimSucursal.suc_Codigo_MSW = Convert.ToInt32(txt_IdSucMSW.Text);
            // validar does not check this dropdown, so the "0" placeholder is saved as 0 when no
            // DIAN entry is picked.
            gimSucursal.suc_intfkCodigoDianWeb = Convert.ToInt32(ddl_DianWeb.SelectedValue);
            gimSucursal.suc_modificado = 1;
            gimSucursal.suc_strDireccion = txt_Direccion.Text.Trim();
            gimSucursal.suc_strNombre = txt_Nombre.Text.Trim();            
            gimSucursal.suc_strTelefono = txt_Telefono.Text.Trim();

            if (idsucursal == 0 && cdgimnasiosucursal == 0)
            {
                sucursalBLL.Insert(gimSucursal);
                lblMensaje.Text = fun.Mostrar_Mensaje("La sucursal se insertó exitosamente", 1);
            }
            else
            {
                sucursalBLL.Update(gimSucursal);
                // Clearing the keys makes the next save an insert.
                Session["EditIdSucursal"] = null;
                Session["Editcdgimnasio"] = null;
                lblMensaje.Text = fun.Mostrar_Mensaje("La sucursal se actualizó exitosamente", 1);
            }
            
            // The grid is reloaded before the form is cleared; limpiarCampos also nulls both edit
            // keys, which covers the insert path.
            cargarGrvSucursales();
            limpiarCampos();
        }
        catch (Exception ex)
        {
            lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
        }
    }

    protected void ddl_Gimansio_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // Index 0 is the placeholder entry, the same one validar treats as "no gym".
            if (ddl_Gimansio.SelectedIndex != 0)
            {
                DianBll ddlDian = new DianBll(Convert.ToInt32(ddl_Gimansio.SelectedValue));
                // Options get dia_codigo as the value and dia_resolucion as the text.
                ddl_DianWeb.DataSource = ddlDian.ListaDianWeb(Convert.ToInt32(ddl_Gimansio.SelectedValue));
                ddl_DianWeb.DataValueField = "dia_codigo";
                ddl_DianWeb.DataTextField = "dia_resolucion";
                ddl_DianWeb.DataBind();
                // Inserted after DataBind, because DataBind replaces the items and would drop the
                // placeholder.
                ddl_DianWeb.Items.Insert(0, new ListItem("SELECCIONE", "0"));
            }
            else
                cargarGimnasios();

        }
        catch (Exception ex)
        {
            lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
        }
    }
    protected void grv_Sucursales_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
    {
        try
        {
            // The grid's DataKeyNames must include suc_intpkIdentificacion and cdgimnasio, or
            // these lookups fail.
            int idsucursal = Convert.ToInt32(this.grv_Sucursales.DataKeys[e.NewSelectedIndex].Values["suc_intpkIdentificacion"]);
            int cdgimnasiosucursal = Convert.ToInt32(this.grv_Sucursales.DataKeys[e.NewSelectedIndex].Values["cdgimnasio"]);
            SucursalesBll sucursalBLL = new SucursalesBll(cdgimnasiosucursal);
            gim_sucursales gimSucursal = new gim_sucursales();
            gimSucursal = sucursalBLL.GetSucursalById(idsucursal, cdgimnasiosucursal);
            if (gimSucursal != null)
            {
                // The keys are stored only once the record is found, so a failed lookup leaves the
                // form in its earlier mode.
                Session["EditIdSucursal"] = idsucursal;
                Session["Editcdgimnasio"] = cdgimnasiosucursal;

                txt_Capacidad.Text = gimSucursal.suc_capacidad.ToString();
                txt_Direccion.Text = gimSucursal.suc_strDireccion;
                txt_IdSucMSW.Text = gimSucursal.suc_Codigo_MSW.ToString();
                txt_Nombre.Text = gimSucursal.suc_strNombre;
                txt_Telefono.Text = gimSucursal.suc_strTelefono;

                // Relies on the state dropdown's order: index 0 is active and index 1 is inactive.
                if (gimSucursal.suc_bitActiva == true)
                    ddl_Estado.SelectedIndex = 0;
                else
                    ddl_Estado.SelectedIndex = 1;

                ddl_Gimansio.SelectedValue = gimSucursal.cdgimnasio.ToString();
                // Called directly to fill ddl_DianWeb for this gym; it has to run before the DIAN
                // value below is selected.
                ddl_Gimansio_SelectedIndexChanged(sender, e);

                ListItem li = new ListItem();
                // FindByValue returns null when the stored code is missing, and Contains(null) is
                // false. In that case the "SELECCIONE" entry stays selected.
                li = ddl_DianWeb.Items.FindByValue(gimSucursal.suc_intfkCodigoDianWeb.ToString());
                if (ddl_DianWeb.Items.Contains(li))
                    ddl_DianWeb.SelectedValue = gimSucursal.suc_intfkCodigoDianWeb.ToString();
            }
            else
                throw new Exception("No se encontró la sucursal para actualizar.");

        }
        catch (Exception ex)
        {
            lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
        }
    }

    private void validar()
    {
        try
        {

            // Checks run in form order, and only the first failure is reported, with focus moved
            // to the field at fault.
            if (String.IsNullOrEmpty(txt_Nombre.Text.Trim()))
            {
                txt_Nombre.Focus();
                throw new Exception("Por favor ingrese el nombre de la sucursal");
            }
            if (String.IsNullOrEmpty(txt_Direccion.Text.Trim()))
            {
                txt_Direccion.Focus();
                throw new Exception("Por favor ingrese la dirección de la sucursal");
            }
            if (String.IsNullOrEmpty(txt_Telefono.Text.Trim()))
            {
                txt_Telefono.Focus();
                throw new Exception("Por favor ingrese el teléfono de la sucursal");
            }
            if (String.IsNullOrEmpty(txt_Telefono.Text.Trim()))
            {
                txt_Telefono.Focus();
                throw new Exception("Por favor ingrese el teléfono de la sucursal");
            }
            if (String.IsNullOrEmpty(txt_Capacidad.Text.Trim()))
            {
                txt_Capacidad.Focus();
                throw new Exception("Por favor ingrese la capacidad de personas de la sucursal");
            }
            // Only these two fields are checked for digits; the telephone accepts any non-blank
            // text.
            if (!fun.IsNumeric(txt_Capacidad.Text))
            {
                txt_Capacidad.Focus();
                throw new Exception("Solo se permiten números");
            }
            // Index 0 is the gym placeholder.
            if (ddl_Gimansio.SelectedIndex == 0)
            {
                ddl_Gimansio.Focus();
                throw new Exception("Por favor seleccione el gimnasio para esta sucursal");
            }
            // The message tells users to enter 0 when there is no MSW ID, since a blank value is
            // rejected.
            if (String.IsNullOrEmpty(txt_IdSucMSW.Text.Trim()))
            {
                txt_IdSucMSW.Focus();
                throw new Exception("Por favor ingrese el ID de la sucursal en MSW, si no lo tiene ingrese 0");
            }
            if (!fun.IsNumeric(txt_IdSucMSW.Text))
            {
                txt_IdSucMSW.Focus();
                throw new Exception("Solo se permiten números");
            }


        }
        catch (Exception ex)
        {

            throw ex;
        }

    }

    private void limpiarCampos()
    {
        try
        {

            // ddl_Estado is not reset, so the next entry starts with the last selected state.
            txt_Capacidad.Text = string.Empty;
            txt_Direccion.Text = string.Empty;
            txt_IdSucMSW.Text = string.Empty;
            txt_Nombre.Text = string.Empty;
            txt_Telefono.Text = string.Empty;
            // Rebinds the gym list and resets the DIAN dropdown to its placeholder.
            cargarGimnasios();
            Session["EditIdSucursal"] = null;
            Session["Editcdgimnasio"] = null;

        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

}
