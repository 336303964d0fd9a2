/*
 * Stores the retry schedule for the session's gym as PEL_ConfiguracionRecurrencia rows, in one of
 * two modes. In "DIAS" mode a single row holds a retry count and a spacing in days. In "FECHAS"
 * mode there is one row per retry, each holding a fixed day of the month that is edited in
 * grv_Fechas. On first load precargarConfiguracion restores the saved mode and values. The radio
 * buttons and the retry drop-down switch panels and fill in suggested values. Saving runs validar,
 * deletes every existing row for the gym, then inserts the new rows, keeping each schedule within
 * days 1 to 28.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Recurrencia : System.Web.UI.Page
    {
        #region Control de Mostrar Div's

        /// <summary>
        /// Wraps the visibility of the days panel so handlers can switch modes by assignment; a
        /// server control that is not visible is not rendered at all.
        /// </summary>
        public bool Mostrar_Div_Dias
        {
            get { return Div_Dias.Visible; }
            set { Div_Dias.Visible = value; }
        }

        public bool Mostrar_Div_Fechas
        {
            get { return Div_Fechas.Visible; }
            set { Div_Fechas.Visible = value; }
        }

        #endregion
        #region Load

        /// <summary>
        /// The theme must be set in PreInit, the last stage where ASP.NET accepts a Theme change;
        /// with no session the default theme stays.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];
            if (objSession != null)
                this.Theme = objSession.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session nothing below runs, so the message label and panels keep their
            // view-state values.
            if (!RegistrarSesion.ValidarSiHaySesion()) return;
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];

            lblMensaje.Text = "";
            if (!IsPostBack)
            {
                // The dates panel starts hidden; precargarConfiguracion shows it again when a
                // FECHAS schedule is saved.
                Mostrar_Div_Fechas = false;
                precargarConfiguracion(objSession.cdgimnasio);
            }
        }
        #endregion
        #region Events

        protected void btnGuardar_Click(object sender, EventArgs e)
        {
            Funciones fun = new Funciones();
            try
            {
                // validar throws with a message for the user on bad input, and the catch below
                // shows it before anything is deleted.
                validar();
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)Session["Empleado"];
                PEL_ConfiguracionRecurrenciaBll negConfig = new PEL_ConfiguracionRecurrenciaBll(objSession.cdgimnasio);
                // Every existing row for the gym is deleted first, so a save replaces the whole
                // schedule; if the delete reports failure, nothing is inserted and no message
                // appears.
                if (negConfig.DeleteAllConfiguracion(objSession.cdgimnasio))
                {
                    if (rbtn_Dias.Checked)
                    {
                        PEL_ConfiguracionRecurrencia config = new PEL_ConfiguracionRecurrencia();
                        config.cdgimnasio = objSession.cdgimnasio;
                        // A day-of-month of 0 marks the DIAS row; for example, 4 retries every 7
                        // days is stored as one row holding 4 and 7.
                        config.conf_intDiaMes = 0;
                        config.conf_intNumeroDias = Convert.ToInt32(txt_Numero_Dias.Text.Trim());
                        config.conf_intNumeroReintentos = Convert.ToInt32(ddl_Reintentos.SelectedValue);
                        config.conf_strTipoReintento = "DIAS";
                        if (negConfig.InsertarConfiguracion(config))
                            lblMensaje.Text = fun.Mostrar_Mensaje("Su configuración se guardó éxitosamente.", 1);
                        else throw new Exception("Ocurrió un error al guardar su configuración, por favor intente nuevamente.");
                    }
                    else
                    {
                        foreach (GridViewRow row in grv_Fechas.Rows)
                        {
                            // Each grid row becomes its own FECHAS row, so days 9, 18 and 27 give
                            // three rows.
                            string dia = (row.FindControl("txt_Dia_Del_Mes") as TextBox).Text;
                            PEL_ConfiguracionRecurrencia config = new PEL_ConfiguracionRecurrencia();
                            config.cdgimnasio = objSession.cdgimnasio;
                            config.conf_intDiaMes = Convert.ToInt32(dia);
                            int numeroDias;
                            // TryParse stores 0 when the days box is blank or not a number,
                            // instead of throwing.
                            int.TryParse(txt_Numero_Dias.Text.Trim(), out numeroDias);
                            config.conf_intNumeroDias = numeroDias;
                            config.conf_intNumeroReintentos = 0;
                            config.conf_strTipoReintento = "FECHAS";
                            if (!negConfig.InsertarConfiguracion(config))
                            {
                                // When one insert fails, the rows already inserted in this loop
                                // are deleted as well, so no partial date list is left.
                                negConfig.DeleteAllConfiguracion(objSession.cdgimnasio);
                                throw new Exception("Ocurrió un error al guardar su configuración, por favor intente nuevamente.");
                            }

                        }
                        lblMensaje.Text = fun.Mostrar_Mensaje("Su configuración se guardó éxitosamente.", 1);
                    }
                }
            }
            catch (Exception ex)
            {
                // Validation messages and save failures both end here and are shown with style 2.
                lblMensaje.Text= fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            // Passing false lets the request finish normally instead of ending it with a
            // ThreadAbortException.
            Response.Redirect(this.ResolveUrl("~/Empleado/Default.aspx"),false);
        }

        #endregion
        #region CheckedChanged

        protected void rbtn_Dias_CheckedChanged(object sender, EventArgs e)
        {
            Mostrar_Div_Dias = true;
            Mostrar_Div_Fechas = false;
            txt_Numero_Dias.Focus();
        }

        protected void rbtn_Fechas_CheckedChanged(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];
            Mostrar_Div_Fechas = true;
            Mostrar_Div_Dias = false;
            // Switching to dates rebuilds the grid from the current retry count, which replaces
            // any days shown before.
            cargarGrv(objSession.cdgimnasio);
        }

        protected void ddl_Reintentos_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rbtn_Fechas.Checked)
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)Session["Empleado"];
                cargarGrv(objSession.cdgimnasio);
            }
            else
            {
                // Integer division gives the widest even spacing that fits in 28 days: 3 retries
                // gives 28 / 3 = 9. A drop-down value of 0 would throw DivideByZeroException.
                int reintentos = Convert.ToInt32(ddl_Reintentos.SelectedValue);
                decimal dias = 28 / reintentos;
                txt_Numero_Dias.Text = Convert.ToInt32(dias).ToString();
                txt_Numero_Dias.Focus();
            }
        }

        #endregion
        #region Functions

        private void precargarConfiguracion(int cdgimnasio)
        {
            List<PEL_ConfiguracionRecurrencia> listConfig = new List<PEL_ConfiguracionRecurrencia>();
            PEL_ConfiguracionRecurrenciaBll negConfig = new PEL_ConfiguracionRecurrenciaBll(cdgimnasio);
            listConfig = negConfig.GetConfiguracion(cdgimnasio);
            // With no saved rows, the controls keep their markup defaults.
            if (listConfig.Count != 0)
            {
                // The first row alone decides the mode, since a save always writes rows of a
                // single type.
                if (listConfig[0].conf_strTipoReintento == "DIAS")
                {
                    rbtn_Dias.Checked = true;
                    rbtn_Fechas.Checked = false;
                    ddl_Reintentos.SelectedValue = listConfig[0].conf_intNumeroReintentos.ToString();
                    txt_Numero_Dias.Text = listConfig[0].conf_intNumeroDias.ToString();
                }
                else
                {
                    ddl_Reintentos.SelectedValue = listConfig[0].conf_intNumeroReintentos.ToString();
                    rbtn_Dias.Checked = false;
                    rbtn_Fechas.Checked = true;
                    Mostrar_Div_Fechas = true;
                    Mostrar_Div_Dias = false;
                    List<PEL_ConfiguracionRecurrencia> newGridConfig = new List<PEL_ConfiguracionRecurrencia>();
                    for (int i = 0; i < listConfig.Count; i++)
                    {
                        PEL_ConfiguracionRecurrencia grid = new PEL_ConfiguracionRecurrencia();
                        // Rows are numbered 1..n for display; only the day of the month comes from
                        // storage.
                        grid.idRecurencia = i + 1;
                        grid.conf_intDiaMes = listConfig[i].conf_intDiaMes;
                        newGridConfig.Add(grid);
                    }
                    grv_Fechas.DataSource = newGridConfig;
                    grv_Fechas.DataBind();
                }
            }
        }

        private void cargarGrv(int cdgimnasio)
        {
            List<PEL_ConfiguracionRecurrencia> list = new List<PEL_ConfiguracionRecurrencia>();
            list = new List<PEL_ConfiguracionRecurrencia>();
            int reintentos = Convert.ToInt32(ddl_Reintentos.SelectedValue);
            // With 4 retries the spacing is 7 and the days are 7, 14, 21 and 28; with 3 retries
            // they are 9, 18 and 27, so the last day never passes 28.
            decimal dias = 28 / reintentos;
            for (int i = 0; i < reintentos; i++)
            {
                PEL_ConfiguracionRecurrencia config = new PEL_ConfiguracionRecurrencia();
                config.idRecurencia = i + 1;
                config.conf_intDiaMes = Convert.ToInt32(dias) * (i + 1);
                list.Add(config);
            }
            grv_Fechas.DataSource = list;
            grv_Fechas.DataBind();
        }

        private void validar()
        {
            Funciones fun = new Funciones();
            if (rbtn_Dias.Checked)
            {
                if (string.IsNullOrEmpty(txt_Numero_Dias.Text.Trim()))
                {
                    txt_Numero_Dias.Text = "";
                    txt_Numero_Dias.Focus();
                    throw new Exception("Por favor ingrese el número de días.");
                }

                if (!fun.IsNumeric(txt_Numero_Dias.Text))
                {
                    txt_Numero_Dias.Focus();
                    throw new Exception("Solo se permiten números.");
                }
                // Retries times spacing must not exceed 28: 4 × 7 = 28 passes, but 4 × 8 = 32 is
                // rejected.
                if (Convert.ToInt32(ddl_Reintentos.SelectedValue) * Convert.ToInt32(txt_Numero_Dias.Text) > 28)
                {
                    txt_Numero_Dias.Focus();
                    throw new Exception("La cantidad de reintentos multiplicado por el número de días supera lo permitido, por favor ingresa un número de días menor.");
                }
            }
            else
            {
                // Collects the days already accepted so that a repeat is caught; 5, 12, 5 fails on
                // the third row.
                List<int> list = new List<int>();
                foreach (GridViewRow row in grv_Fechas.Rows)
                {
                    string dia = (row.FindControl("txt_Dia_Del_Mes") as TextBox).Text;

                    if (string.IsNullOrEmpty(dia.Trim()))
                        throw new Exception("Por favor complete la lista de días.");

                    if (!fun.IsNumeric(dia))
                        throw new Exception("Solo se permiten números en la lista de días.");

                    // Days are limited to 1 through 28, so every chosen day exists in every month,
                    // February included.
                    if (Convert.ToInt32(dia) <= 0 || Convert.ToInt32(dia) > 28)
                        throw new Exception("Solo se permiten días entre el 1 el 28 del mes, por favor verifica los días ingresados.");

                    if (list.Contains(Convert.ToInt32(dia)))
                        throw new Exception("Existen días repetidos en la lista, por favor verifique.");

                   
                    list.Add(Convert.ToInt32(dia));
                }
            }
        }

        #endregion
    }
}
