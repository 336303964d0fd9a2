namespace Solnotra.NorriVo.master_pages
{
    public partial class ClienteRegistro
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Breadcrumbs;
        protected global::System.Web.UI.HtmlControls.HtmlForm frmClientes;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl head_CabeceraSup;
        protected global::System.Web.UI.WebControls.HyperLink hlnk_URLGimnasioSup;
        protected global::System.Web.UI.WebControls.Image img_Logo_CabeceraSup;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtn_Registro;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtn_Login;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Cabecera;
        protected global::System.Web.UI.WebControls.HyperLink hlnk_URLGimnasio;
        protected global::System.Web.UI.WebControls.Image img_Gimnasio;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl cssmenu;
        protected global::System.Web.UI.WebControls.LinkButton lnk_Inicio;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Menu_Mi_Cuenta;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl sub_Actualizar_Datos;
        protected global::System.Web.UI.WebControls.LinkButton lnk_Actualizar_Datos;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl sub_Cambiar_Pass;
        protected global::System.Web.UI.WebControls.LinkButton lnk_CambiarPass;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl sub_Mi_Cuenta;
        protected global::System.Web.UI.WebControls.LinkButton lnk_Mi_Cuenta;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl sub_MisDatosDePago;
        protected global::System.Web.UI.WebControls.LinkButton lnk_MisDatosDePago;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Menu_Clases;
        protected global::System.Web.UI.WebControls.LinkButton lnk_Mis_Reservas;
        protected global::System.Web.UI.WebControls.LinkButton lnk_Reservar;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Menu_Citas;
        protected global::System.Web.UI.WebControls.LinkButton lnk_Mis_Citas;
        protected global::System.Web.UI.WebControls.LinkButton lnk_Reservar_Cita;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Menu_Amigos;
        protected global::System.Web.UI.WebControls.LinkButton lnk_Referir;
        protected global::System.Web.UI.WebControls.LinkButton lnk_RegalarPlan;
        protected global::System.Web.UI.WebControls.LinkButton lnk_Cerrar_Sesion;
        protected global::System.Web.UI.WebControls.Label lbl_NombreUsuario;
        protected global::System.Web.UI.WebControls.Label lbl_Sucursal;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Puntos;
        protected global::System.Web.UI.WebControls.Label lbl_PuntosDisp;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl footer;
    }
}
