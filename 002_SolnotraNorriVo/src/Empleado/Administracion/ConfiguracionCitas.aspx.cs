/*
 * Lets staff edit one gym's appointment rules: the days between appointments for risk and non-risk
 * professionals, and how many entries or days a user may go without attending an appointment
 * before entry is blocked. The gym comes from the ObjSession stored under Session["Empleado"].
 * Page_PreInit applies that session's theme, and Page_Load fills the four text boxes from the
 * stored configuration on the first request only. btn_Guardar_Click runs validar, then reads the
 * same record, overwrites those four values and writes it back through
 * ConfiguracionIngresoBll.Update.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class ConfiguracionCitas : System.Web.UI.Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            // Theme can only be assigned during PreInit, and ASP.NET throws if it is set later, so
            // this cannot move into Page_Load.
            this.Theme = objSession.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            // Without a session the handler returns before any control is touched, so nothing is
            // loaded or cleared.
            if (RegistrarSesion.ValidarSiHaySesion() == false)
                return;
            // This is cleared on every request so that the save message from an earlier postback
            // does not stay on screen.
            lblMensaje.Text = "";
            objSession = ((ObjSession)(Session["Empleado"]));
            txt_DiasEntreCitasRiesgo.Focus();
            // Page_Load runs before the click handler, so loading only on the first GET keeps the
            // stored values from replacing what the user typed before btn_Guardar_Click reads it.
            if (!IsPostBack)
            {
                cargarConfiguracion();
            }
        }

        protected void btn_Guardar_Click(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            Funciones obj_Funciones = new Funciones();
            // This runs first: any exception from validar leaves the handler before the
            // configuration is read or written, so a blank or rejected field never reaches
            // Convert.ToInt32.
            validar();
            objSession = ((ObjSession)(Session["Empleado"]));
            ConfiguracionIngresoBll cfgBll = new ConfiguracionIngresoBll();
            gim_configuracion_ingreso cfg = new gim_configuracion_ingreso();
            // The existing record is read first so that columns this page does not edit keep their
            // stored values. A null result means the gym has no record yet, and a fresh object
            // goes to Update instead.
            cfg = cfgBll.GetConfiguracion(objSession.cdgimnasio);
            if (cfg == null)
                cfg = new gim_configuracion_ingreso();

            // The flag is set on every save, whether or not any of the four values changed.
            cfg.conf_modificado = true;
            cfg.cdgimnasio = objSession.cdgimnasio;
            cfg.intDiasEntreCitaNoRiesgo = Convert.ToInt32(txt_DiasEntreCitasNoRiesgo.Text);
            cfg.intDiasEntreCitaRiesgo = Convert.ToInt32(txt_DiasEntreCitasRiesgo.Text);
            cfg.intentradas_sincita_bloqueoing = Convert.ToInt32(txt_EntradasSinCita.Text);
            cfg.intdiassincita_bloqueoing = Convert.ToInt32(txt_DiasSinCita.Text);
            cfgBll.Update(cfg, objSession.cdgimnasio);
            lblMensaje.Text = obj_Funciones.Mostrar_Mensaje("Su configuración se ha guardado éxitosamente.", 1);
        }

        private void cargarConfiguracion()
        {
            ObjSession objSession = new ObjSession();
            Funciones obj_Funciones = new Funciones();
            objSession = ((ObjSession)(Session["Empleado"]));
            ConfiguracionIngresoBll cfgBll = new ConfiguracionIngresoBll();
            gim_configuracion_ingreso cfg = new gim_configuracion_ingreso();
            cfg = cfgBll.GetConfiguracion(objSession.cdgimnasio);
            // With no stored configuration, the text boxes keep whatever the markup holds.
            if (cfg != null)
            {
                txt_DiasEntreCitasNoRiesgo.Text = obj_Funciones.IsNull(cfg.intDiasEntreCitaNoRiesgo.ToString(), "0");
                txt_DiasEntreCitasRiesgo.Text = obj_Funciones.IsNull(cfg.intDiasEntreCitaRiesgo.ToString(), "0");
                txt_DiasSinCita.Text = obj_Funciones.IsNull(cfg.intdiassincita_bloqueoing.ToString(), "0");
                txt_EntradasSinCita.Text = obj_Funciones.IsNull(cfg.intentradas_sincita_bloqueoing.ToString(), "0");
            }
        }

        /// <summary>
        /// Fields are checked in a fixed order: non-risk days, risk days, entries, then days. The
        /// first failing field gets focus and its message is thrown, so each attempt reports only
        /// one error. Emptiness is tested on the trimmed text, but IsNumeric receives the text as
        /// typed.
        /// </summary>
        private void validar()
        {
            ObjSession objSession = new ObjSession();
            Funciones obj_Funciones = new Funciones();
            if (string.IsNullOrEmpty(txt_DiasEntreCitasNoRiesgo.Text.Trim()))
            {
                txt_DiasEntreCitasNoRiesgo.Focus();
                throw new Exception("Por favor ingrese los días entre citas para el profesional que atiende pacientes no riesgo");
            }

            if (!obj_Funciones.IsNumeric(txt_DiasEntreCitasNoRiesgo.Text))
            {
                txt_DiasEntreCitasNoRiesgo.Focus();
                throw new Exception("Solo se permiten números enteros.");
            }

            if (string.IsNullOrEmpty(txt_DiasEntreCitasRiesgo.Text.Trim()))
            {
                txt_DiasEntreCitasRiesgo.Focus();
                throw new Exception("Por favor ingrese los días entre citas para el profesional que atiende pacientes de riesgo");
            }

            if (!obj_Funciones.IsNumeric(txt_DiasEntreCitasRiesgo.Text))
            {
                txt_DiasEntreCitasRiesgo.Focus();
                throw new Exception("Solo se permiten números enteros.");
            }

            if (string.IsNullOrEmpty(txt_EntradasSinCita.Text.Trim()))
            {
                txt_EntradasSinCita.Focus();
                throw new Exception("Por favor ingrese la cantidad de entradas que tendrá el usuario antes de asistir a la cita para que se le bloquee el ingreso.");
            }

            if (!obj_Funciones.IsNumeric(txt_EntradasSinCita.Text))
            {
                txt_EntradasSinCita.Focus();
                throw new Exception("Solo se permiten números enteros.");
            }

            if (string.IsNullOrEmpty(txt_DiasSinCita.Text.Trim()))
            {
                txt_DiasSinCita.Focus();
                throw new Exception("Por favor ingrese la cantidad de días que tendrá el usuario antes de asistir a la cita para que se le bloquee el ingreso.");
            }

            if (!obj_Funciones.IsNumeric(txt_DiasSinCita.Text))
            {
                txt_DiasSinCita.Focus();
                throw new Exception("Solo se permiten números enteros.");
            }
        }
    }
}
