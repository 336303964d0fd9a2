using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Web.UI;
using System.Web;

namespace NorriVo.Core.Session
{
     /// <summary>
     /// Serializable so it can be stored in the ASP.NET session when session state is kept out of
     /// process.
     /// </summary>
     [Serializable]
    public class ObjSession
    {
        #region Datos del Gimnasio

        public string NitGimnasio { get; set; }
        public int cdgimnasio { get; set; }
        public int cdgimnasio_MSW { get; set; }
        public string NombreGimnasio { get; set; }
        public string URLImagen { get; set; }
        // url web del gimnasio
        public string URLGimnasio { get; set; }
        // Variable que define el tema que cargara en el detail
        public string TemaSession { get; set; }
        // Variable que contendrá el usuario de gmail de tipo STMP para que desde ahí se envíen los correos electrónicos.
        public string EmailGimnasio { get; set; }
        public bool GimMegas { get; set; }
        public bool ReservaSinTiquete { get; set; }
        public bool ModuloComercial { get; set; }
        public bool modActualizacion { get; set; }
        public bool modClasesReservas { get; set; }

        public bool modInformes { get; set; }
        public bool modCompras { get; set; }
        public int IdSucursal { get; set; }
        public string strSimboloMoneda { get; set; }
        public int IdSucursal_MSW { get; set; }
        public string NombreSucursal { get; set; }
        public string Usuario { get; set; } // USUARIO que esta logueado
        public string IdentificacionUsuario { get; set; }
        public string NombreUsuario { get; set; }
        public string ApellidoUsuario { get; set; }
        public string CorreoUsuario { get; set; }
        public int DiasDeGracia { get; set; }
        public bool EsBeneficiarioEmpresa { get; set; }
        public string FotoUsuario { get; set; }
        // variables pulob para registrar cuentas de recaudo de los clientes.
        public string NumeroCuenta { get; set; }
        public string Banco { get; set; }
        public string TipoCuenta { get; set; }
        public string Apellido1 { get; set; }
        public int codigoEmpleado { get; set; }
        // Variable que para mostrar datos del cliente de cuentas
        public bool Cuentas { get; set; }
        // Variables que definen el escenario de venta de membresías
        public string IdentificacionMembresia { get; set; }
        public string CorreoMembresia { get; set; }
        public int IdPlan { get; set; }
        public string NombrePlan { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime FechaSiguienteCobro { get; set; }
        public decimal Valor_SI { get; set; }
        public decimal Valor_CI { get; set; }
        public decimal ValorAdi_SI { get; set; }
        public decimal ValorAdi_CI { get; set; }
        public bool EntradaUnica { get; set; }
        public string TipoCompra { get; set; }
        public string CodigoRegalo { get; set; }
        public string CodigoCortConv { get; set; }
        public string CodigoEfectivo { get; set; }
        public string CodigoPromocional { get; set; }
        public string CodigoReferido { get; set; }
        public bool RecurrenteDebito { get; set; }
        public bool Convenio { get; set; }
        public bool Corporativo { get; set; }
        public int IdPlanEmpresa { get; set; }
        public int NumEmpleados { get; set; }
        public int GrupoEmpresa { get; set; }
        public int SubGrupoEmpresa { get; set; }
        public string ContactoEmpresa { get; set; }
        public string EmpresaRegistro { get; set; }
        public int NuevaSucursal { get; set; }
        public int NuevoPlan { get; set; }
        public bool post { get; set; }
        //Variables para el manejo de permisos
        public System.Data.DataSet dtFormPermisos { get; set; }
        public string nitSucursal { get; set; }
        /// <summary>
        /// Cantidad de clientes empresa activos especificacion MelleTia
        /// </summary>
        public int MELLETIA_CantidadClientesActivos { get; set; }

        /// <summary>
        /// Cantidad de clientes empresa permitidos especificacion MelleTia
        /// </summary>
        public int MELLETIA_CantidadClientesPermitidos { get; set; }

        /// <summary>
        /// FEcha fin de vigencia del plan especificacion MelleTia
        /// </summary>
        public DateTime MELLETIA_FECHA_FIN { get; set; }

        /// <summary>
        /// Nombre del plan especificacion MelleTia
        /// </summary>
        public string MELLETIA_PLAN { get; set; }

        /// <summary>
        /// Mensaje informativo sobre la capacidad del plan especificacion MelleTia
        /// </summary>
        public string MELLETIA_MENSAJE { get; set; }

        /// <summary>
        /// Id empresa sobre la capacidad del plan especificacion MelleTia
        /// </summary>
        public Int32 MELLETIA_EMPRESA { get; set; }
        /// <summary>
        /// Muestra el mensaje Cuando no tiene aplicaciones o plan activo integracion MelleTia
        /// </summary>
        public string MELLETIA_MENSAJEF { get; set; }
        /// <summary>
        /// Se utiliza para determinar si se creara el usuario en MelleTia
        /// </summary>
        public bool MELLETIA_CREAR { get; set; }
        public int intSucursal_Permitida { get; set; }
        /// <summary>
        /// Nit cutal de la empresa matriz en el esquema de sucursales
        /// </summary>
        public string nitEmpresaSucursal { get; set; }
        public int especialityid { get; set; }
        public string especiality { get; set; }
        public bool bitTieneNet { get; set; }
        public bool bitVersionLite { get; set; }

        #endregion
        /// <summary>
        /// Returns the URL of the user's current registration step, or an empty string when no step
        /// record exists. The user name is trimmed before the lookup.
        /// </summary>
        public string consultarPaso(string Usuario, int cdgimnasio)
        {

            // A new PasosRegistroBll is built for each call, scoped to the given gym code.
            PasosRegistroBll negPasos = new PasosRegistroBll(cdgimnasio);
            gim_Pasos_Registro p = new gim_Pasos_Registro();
            p = negPasos.GetPasoActualByUsuarioYGym(Usuario.Trim(), cdgimnasio);
            if (p == null)
                return "";
            else
                return p.pr_str_URL;

        }       

        /// <summary>
        /// Este metodo devuelve true si el  Usuario ya termino el registro Allenor . los pasos de Allenor son
        ///  1.Datos personales de Usuario
        ///  2.Cuestionario
        ///  3.Carga de documentos
        /// El numero del pos 
        /// </summary>
        /// <param name="Usuario"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public bool terminoRegistroGymsoft(string usuario, int cdgimnasio)
        {
            // Returns true once any step numbered 1 is recorded for the user, whatever other steps
            // exist.
            try
            {
                PasosRegistroBll negPasos = new PasosRegistroBll(cdgimnasio);
                List<gim_Pasos_Registro> lstPasos = new List<gim_Pasos_Registro>();
                bool valor = false;

                // A null list from the data layer leaves the result false.
                lstPasos = negPasos.GetPasosDelUsuario(usuario, cdgimnasio);
                if (lstPasos != null)
                {
                    foreach (gim_Pasos_Registro p in lstPasos)
                    {
                        if (p.pr_int_Numero_Paso == 1)
                        {
                            valor = true;
                            break;
                        }
                    }

                }

                return valor;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Este metodo devuelve true si el  Usuario ya termino el registro. los pasos son
        ///  1.Busuqeda de Usuario
        ///  2.Datos personales de Usuario
        ///  3.Cuestionario
        ///  4.Carga de documentos
        ///  5.Inscribir al cliente y La recalcular el estado
        ///  6.Pago de inscripcion
        ///  7.Firma Contrato si pago
        /// El numero del pos 
        /// </summary>
        /// <param name="Usuario"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public bool terminoRegistro(string Usuario, int cdgimnasio)
        {
            // True only when the completion step is recorded and step 8 is not. Step 8 being
            // present makes the result false even if the other step exists.
            try
            {
                PasosRegistroBll negPasos = new PasosRegistroBll(cdgimnasio);
                List<gim_Pasos_Registro> lstPasos = new List<gim_Pasos_Registro>();
                lstPasos = negPasos.GetPasosDelUsuario(Usuario, cdgimnasio);
                bool existePaso6 = false;
                bool existePaso8 = false;
                if (lstPasos != null)
                {
                    foreach (gim_Pasos_Registro p in lstPasos)
                    {
                        //ESQUEMA TIPO EMPRESA,ó con ediciones.-,
                        if (new Page().Session["EmpresaCliente"] != null)
                        { 
                            if (p.pr_int_Numero_Paso == 3) existePaso6 = true;
                        }
                        else
                        {
                            if (p.pr_int_Numero_Paso == 6) existePaso6 = true;
                        }
                        
                        if (p.pr_int_Numero_Paso == 8) existePaso8 = true;
                    }
                }
                // Example: steps {1,2,6} give true, steps {6,8} give false, and steps {1,2} give
                // false.
                if (existePaso6 && !existePaso8)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Este metodo devuelve true si el  Usuario ya termino el registro. los pasos son
        ///  1.Busuqeda de Usuario
        ///  2.Datos personales de Usuario
        ///  3.Cuestionario
        ///  4.Carga de documentos
        ///  5.Inscribir al cliente y La recalcular el estado
        ///  6.Pago de inscripcion
        ///  7.Firma Contrato si pago
        /// El numero del pos 
        /// </summary>
        /// <param name="Usuario"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public bool terminoRegistroSinPasos(string Usuario, int cdgimnasio)
        {
            // Same rule as terminoRegistro, but it checks the "Empresa" session key instead of
            // "EmpresaCliente".
            try
            {
                PasosRegistroBll negPasos = new PasosRegistroBll(cdgimnasio);
                List<gim_Pasos_Registro> lstPasos = new List<gim_Pasos_Registro>();
                lstPasos = negPasos.GetPasosDelUsuario(Usuario, cdgimnasio);
                bool existePaso6 = false;
                bool existePaso8 = false;
                //Para el modulo web de actualización,los pasos son nulos
                if (lstPasos.Count == 0)
                {
                     
                    return true;
                }
                if (lstPasos != null)
                {
                    foreach (gim_Pasos_Registro p in lstPasos)
                    {
                        if (new Page().Session["Empresa"] != null)
                        {
                            if (p.pr_int_Numero_Paso == 3) existePaso6 = true;
                        }
                        else
                        {
                            if (p.pr_int_Numero_Paso == 6) existePaso6 = true;
                        }
                        if (p.pr_int_Numero_Paso == 8) existePaso8 = true;
                    }    
                }
                if (existePaso6 && !existePaso8)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Same logic as terminoRegistroSinPasos without the empty-list shortcut. No steps gives
        /// false.
        /// </summary>
        public bool terminoRegistroExterno(string Usuario, int cdgimnasio)
        {
            try
            {
                PasosRegistroBll negPasos = new PasosRegistroBll(cdgimnasio);
                List<gim_Pasos_Registro> lstPasos = new List<gim_Pasos_Registro>();
                lstPasos = negPasos.GetPasosDelUsuario(Usuario, cdgimnasio);
                bool existePaso6 = false;
                bool existePaso8 = false;
                if (lstPasos != null)
                {
                    foreach (gim_Pasos_Registro p in lstPasos)
                    {
                        // Uses the "Empresa" session key, not "EmpresaCliente".
                        if (new Page().Session["Empresa"] != null)
                        {
                            if (p.pr_int_Numero_Paso == 3) existePaso6 = true;
                        }
                        else
                        {
                            if (p.pr_int_Numero_Paso == 6) existePaso6 = true;
                        }
                        if (p.pr_int_Numero_Paso == 8) existePaso8 = true;
                    }
                }
                if (existePaso6 && !existePaso8)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Este metodo devuelve true si el  Usuario ya termino el registro. los pasos son
        ///  1.Busuqeda de Usuario
        ///  2.Datos personales de Usuario
        ///  3.Cuestionario
        ///  4.Carga de documentos
        ///  5.Inscribir al cliente y La recalcular el estado
        ///  6.Pago de inscripcion
        ///  7.Firma Contrato si pago
        /// El numero del pos 
        /// </summary>
        /// <param name="Usuario"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public bool llevaAlMenosXPasos(string Usuario, int cdgimnasio,int Xpasos)
        {
            // Counts recorded steps only, not their numbers. Example: with Xpasos = 3, three or
            // more records give true. A null list gives false.
            try
            {
                PasosRegistroBll negPasos = new PasosRegistroBll(cdgimnasio);
                List<gim_Pasos_Registro> lstPasos = new List<gim_Pasos_Registro>();
                lstPasos = negPasos.GetPasosDelUsuario(Usuario, cdgimnasio);
                if (lstPasos != null)
                {
                    if (! (lstPasos.Count < Xpasos))
                        return true;
                    
                }
                return false;

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// Comprueba si la pagina actual es la indicada que para que continue el registro a Usuario el el paso del
        /// registro en el que va, sino es la misma lo redirecciona a la pagina actual que le corresponda al paso del proceso de registro
        /// El numero del pos 
        /// </summary>
        /// <param name="Usuario"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public bool redireccionarAlPasoRegistro(string Usuario, int cdgimnasio, string URL_Actual)
        {
            // Compares only the last path segment of each URL, with any query string removed.
            // Different folders with the same page name are treated as the same page.
            try
            {
                string urlRedireccion = consultarPaso(Usuario.Trim(), cdgimnasio);
                // Trim is called on both arguments, so a null URL_Actual throws. An empty step URL
                // means no redirect.
                if (!string.IsNullOrEmpty(urlRedireccion.Trim()) && !string.IsNullOrEmpty(URL_Actual.Trim()))
                {
                    string[] arrURLRedireccion = urlRedireccion.Split('/');
                    string[] arrURLActual = URL_Actual.Split('/');
                    string PaginaRedireccion = arrURLRedireccion[arrURLRedireccion.Length - 1];
                    string PaginaActual = arrURLActual[arrURLActual.Length - 1];
                    // IndexOf greater than zero leaves a segment that starts with "?" untouched.
                    if (PaginaRedireccion.IndexOf("?") > 0)
                    {
                        PaginaRedireccion = PaginaRedireccion.Substring(0, PaginaRedireccion.IndexOf("?"));
                    }
                    if (PaginaActual.IndexOf("?") > 0)
                    {
                        PaginaActual = PaginaActual.Substring(0, PaginaActual.IndexOf("?"));
                    }
                    if (PaginaActual != PaginaRedireccion)
                    {
                        // The false flag means the response is not ended. The caller must stop its
                        // own processing after a true result. Redirect resolves the "~/" of the step URL.
                        HttpContext.Current.Response.Redirect(urlRedireccion, false);
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a fresh ObjSession holding only the theme, gym web URL and image, and stores it
        /// under the "Tema" session key. Other fields stay at defaults.
        /// </summary>
        public void Asignar_Tema(int cdgimnasio)
        {
            gim_gimnasio g = new gim_gimnasio();
            GimnasioBll ngyms = new GimnasioBll(cdgimnasio);
            g = ngyms.GetGymById(cdgimnasio);
            ObjSession ses = new ObjSession();
            if (g != null)
            {
                // A null gym web address is stored as an empty string. The image URL is copied as
                // is.
                ses.URLGimnasio = g.gim_web == null ? "" : g.gim_web.Trim();
                ses.URLImagen = g.url_imagen;
            }

            gim_Tema tema = new gim_Tema();
            TemaBll nTemas = new TemaBll(cdgimnasio);

            tema = nTemas.GetTemaByGym(cdgimnasio);
            // With no theme configured for the gym, "Tema_General" is used.
            if (tema != null)
                ses.TemaSession = tema.Tema;
            else
                ses.TemaSession = "Tema_General";

            new Page().Session["Tema"] = ses;

        }

        /// <summary>
        /// Metodo para selecionar el tema que se cargara en el detail
        /// </summary>
        /// <returns> el tema</returns>
        public string Seleccionar_Tema()
        {
            // Falls back to "Tema_General" when Asignar_Tema has not run in this session.
            if (new Page().Session["Tema"] == null)
            {
                return "Tema_General";
            }
            else
            {
                ObjSession sessionDetail = new ObjSession();
                sessionDetail = (ObjSession)new Page().Session["Tema"];
                // A stored object with a null TemaSession returns null, not the default.
                return sessionDetail.TemaSession;
            }
        }

        /// <summary>
        /// Gym 1 gets the "_Allenor" master. Every other code, including 20, gets modulo +
        /// ".master". Example: ("Site", 1) gives "Site_Allenor.master".
        /// </summary>
        public string Seleccionar_Master(int cdgimnasio,string modulo)
        {
            if (cdgimnasio == 20)
                return modulo + ".master";
            else if (cdgimnasio == 1)
            {
                return modulo + "_Allenor.master";
            }
            else
                return modulo + ".master";
        }
    }
    /// <summary>
    /// Serializable pair of a channel string and a gym code.
    /// </summary>
    [Serializable]
    public class sChannel
    {
        public string channelString { get; set; }
        public Int32 cdgimnasio { get; set; }
    }
}
