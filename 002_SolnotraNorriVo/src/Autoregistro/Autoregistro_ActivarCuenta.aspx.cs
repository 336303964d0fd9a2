/*
 * Shows and activates an inactive client account that is reached through a link carrying a numeric
 * "Id" and an encrypted "codc" value. Page_PreInit sends requests missing either parameter back to
 * the client home page. Page_Load decrypts "codc" into an identification, looks up the inactive
 * client for that Id, and shows the name and email. The activate click repeats the same lookup,
 * sets the client active, records registration step 1 pointing at Clasificacion.aspx, registers
 * the client's session and redirects there. Errors never surface as exceptions; their message goes
 * into hdMensajeError as "Error,<message>".
 */
using Solnotra.NorriVo.AppCode;
using System;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using System.ServiceModel;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_ActivarCuenta : System.Web.UI.Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            try
            {
                if (Request.QueryString["Id"] == null || Request.QueryString["codc"] == null)
                {
                    // Passing false lets the current request finish instead of aborting the
                    // thread.
                    Response.Redirect("~/Cliente/Default.aspx", false);
                    return;
                }
            }
            catch (Exception ex)
            {
                Response.Redirect("~/Cliente/Default.aspx", false);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // A non-numeric Id throws a FormatException here, which the catch turns into an
                // error message.
                int idGimnasio = Convert.ToInt32(Request.QueryString["Id"]);
                global::NorriVo.Core.MelleTiaControler.dEncriptaDesdencripta enc = new global::NorriVo.Core.MelleTiaControler.dEncriptaDesdencripta();
                string identificacion = enc.Desencripta(Request.QueryString["codc"]);

                gim_clientes dato = new gim_clientes();
                ClientesBll objClientesBll = new ClientesBll();
                // Only inactive clients are searched, so null covers both a client that is already
                // active and one that does not exist.
                dato = objClientesBll.GetClienteByIdentificacionInactivo(identificacion, idGimnasio);
                if (dato == null)
                {
                    lblCuenta.Text = "N/A";
                    lblCorreo.Text = "N/A";
                    lnkActivarCuenta.Visible = false;
                    lnkRegresar.Visible = true;
                    // Throwing after the labels are set sends the message through the catch into
                    // hdMensajeError, and only the return link is left visible.
                    throw new Exception("La cuenta ya esta activa");
                }
                else
                {
                    lblCuenta.Text = dato.cli_nombres + " " + dato.cli_primer_apellido + " " + dato.cli_segundo_apellido;
                    lblCorreo.Text = dato.cli_mail;
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        protected void lnkActivarCuenta_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is kept from Page_Load, so the postback derives the client again from
                // the query string and rechecks that it is still inactive.
                int idGimnasio = Convert.ToInt32(Request.QueryString["Id"]);
                global::NorriVo.Core.MelleTiaControler.dEncriptaDesdencripta enc = new global::NorriVo.Core.MelleTiaControler.dEncriptaDesdencripta();
                string identificacion = enc.Desencripta(Request.QueryString["codc"]);
                ClientesBll objClientesBll = new ClientesBll();
                gim_clientes dato = objClientesBll.GetClienteByIdentificacionInactivo(identificacion, idGimnasio);
                if (dato == null)
                    throw new Exception("La cuenta ya esta activa");
                dato.cli_estado = true;
                if (!objClientesBll.UpdateCliente(dato))
                    throw new Exception("Error al activar la cuenta");

                //Controlar el registro de datos
                PasosRegistroBll objPasosRegistroBll = new PasosRegistroBll(idGimnasio);
                // The step 1 record with this URL is later read by Clasificacion, which rewrites
                // its URL once the survey is saved.
                objPasosRegistroBll.InsertarPaso(dato.cli_identifi, dato.cdgimnasio, 1, "~/Autoregistro/Clasificacion.aspx");

                //*******************************************************
                //Información de navegación
                RegistrarSesion objReferencia = new RegistrarSesion();
                objReferencia.registrarInicioSesion_ClienteGimsoft(dato.cdgimnasio, dato.cli_identifi);
                //*******************************************************

                //Se realiza la redireccion por que ya el cliente termino de autoregistrarse
                Response.Redirect("~/Autoregistro/Clasificacion.aspx", false);
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        protected void lnkRegresar_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Cliente/Default.aspx", false);
        }
    }
}
