/*
 * Wraps a DetailsView bound to an ObjectDataSource for inserting or editing a class schedule
 * entry. Page_Load takes the class id from "cdclase" and leaves for the schedule list when
 * inserting without one. ItemInserting adds that id and hor_modificado to the values sent to the
 * data source. The Inserted and Updated handlers show a success message only when no exception was
 * reported.
 */
using System;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.WebControls.Horario_Clase
{
    public class Empleado_WebControls_Horario_Clase_HorarioCalseEditInsert : System.Web.UI.UserControl
    {
        protected Literal Literal_Mensaje;
        protected DetailsView DetailsView_HorarioClase;
        protected ObjectDataSource ObjectDataSource_HorarioClase;

        /// <summary>
        /// Set only in Page_Load from the query string, and stays 0 when "cdclase" is absent.
        /// </summary>
        int claseId = 0;

        public string UrlHorarios
        {
            // Relative link back to the schedule list. With claseId 0 it yields
            // "HorarioClase.aspx?cdclase=0".
            get { return "HorarioClase.aspx?cdclase=" + this.claseId; }

        }

        public DetailsViewMode DefaultMode
        {
            get
            {
                return DetailsView_HorarioClase.DefaultMode;
            }
            set
            {
                DetailsView_HorarioClase.DefaultMode = value;			
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Inserting without "cdclase" redirects to the list, and Response.Redirect without a
            // second argument ends the response there. A non-numeric "cdclase" makes int.Parse
            // throw.
            if((Request.QueryString["cdclase"]==null)&&(DetailsView_HorarioClase.CurrentMode== DetailsViewMode.Insert))
            {
                Response.Redirect("~/Empleado/HorarioClase.aspx");
            }
            else
            {
                if (Request.QueryString["cdclase"] != null)
                {
                    this.claseId = int.Parse(Request.QueryString["cdclase"]);
                }
            }

        }
        protected void DetailsView_HorarioClase_ItemInserting(object sender, DetailsViewInsertEventArgs e)
        {
            // These values are added on top of the ones the DetailsView collected, so every insert
            // carries the current class id and hor_modificado 1. They rely on Page_Load having run
            // first.
            e.Values["cdclase"] = this.claseId;
            e.Values["hor_modificado"] = 1;
        }

        protected void DetailsView_HorarioClase_ItemUpdating(object sender, DetailsViewUpdateEventArgs e)
        {
        }

        #region Metodos

        /// <summary>
        /// A tipo of 1 renders the success style, and any other value renders the error style. The
        /// literal is made visible as the text is set.
        /// </summary>
        private void MessageHtml(string messaje, int tipo)
        {
            string html = "";
            if (tipo == 1)
            {
                html = "<div class='message-success'>" + messaje + "</div>";
            }
            else
            {
                html = "<div class='message-error'>" + messaje + "</div>";
            }
            Literal_Mensaje.Visible = true;
            Literal_Mensaje.Text = html;
        }

        #endregion

        protected void DetailsView_HorarioClase_ItemUpdated(object sender, DetailsViewUpdatedEventArgs e)
        {
            // When an exception is reported, no message is set here.
            if(e.Exception==null)
            {
                MessageHtml("Registro actualizado con exito", 1);
            }

        }
        protected void DetailsView_HorarioClase_ItemInserted(object sender, DetailsViewInsertedEventArgs e)
        {
            if (e.Exception == null)
            {
                MessageHtml("Registro insertado con exito", 1 );   
            }

        }
        protected void btnCancelar_Click(object sender, ImageClickEventArgs e)
        {
            // Cancel goes to the calendar page, not to UrlHorarios.
            Response.Redirect("~/Empleado/Calendario.aspx");
        }

    }
}
