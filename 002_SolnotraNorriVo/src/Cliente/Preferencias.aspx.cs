/*
 * Serves the client preferences page. On load it checks the "Cliente" session entry, looks up the
 * client by the session's identification, and fills the photo (as base64) and the full name into
 * page controls, reporting any failure through a hidden error field. Two browser-callable page
 * methods read the same session entry. One returns the active objectives of the session's gym. The
 * other parses a JSON payload and stores a preference row, one objective link per listed id, and a
 * registration step. Both return null or false instead of throwing.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Cliente
{
    public partial class Preferencias : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Session["Cliente"] == null)
                {
                    // Passing false avoids aborting the response; the return that follows is what
                    // stops the controls from being filled for a visitor without a session.
                    Response.Redirect(this.ResolveUrl("~/Default.aspx"), false);
                    return;
                }


                ObjSession session = new ObjSession();
                session = (ObjSession)Session["Cliente"];

                gim_clientes cliente = new gim_clientes();
                ClientesBll objCliente = new ClientesBll();

                // A missing client is turned into an exception so it reaches the catch below and
                // shows up in the hidden error field.
                cliente = objCliente.GetClienteByIdentificacion(session.IdentificacionUsuario);

                if (cliente == null)
                    throw new Exception("El cliente no existe");


                // The stored photo (its bytes) is sent to the page as base64.
                byte[] imageBytes = cliente.cli_foto == null ? new byte[0] : cliente.cli_foto.ToArray();
                string base64String = Convert.ToBase64String(imageBytes);

                hdFoto.Value = base64String;
                // Concatenating a null surname part yields empty text, so the name can end with or
                // contain extra spaces.
                txtNombreCliente.Text = cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido;

            }
            catch (Exception ex)
            {
                // The "Error," prefix travels to the page through this hidden field. Any failure
                // above lands here.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Rows whose bitActivo is false are skipped. A table with no rows at all gives null, but
        /// rows that are all inactive give an empty list.
        /// </summary>
        public static List<tblObjetivos> consultarObjetivos(int cdgimnasio)
        {
            ObjetivosBll objObjetivo = new ObjetivosBll();
            List<tblObjetivos> lstObjetivos = new List<tblObjetivos>();
            DataTable dtObjetivos = new DataTable();
            dtObjetivos = objObjetivo.consultarObjetivos(cdgimnasio);
            if (dtObjetivos.Rows.Count == 0)
                return null;
            else
            {
                foreach (DataRow dr in dtObjetivos.Rows)
                {
                    tblObjetivos objObjetivos = new tblObjetivos();
                    if (Convert.ToBoolean(dr["bitActivo"]))
                    {
                        objObjetivos.intPkObjetivo = Convert.ToInt32(dr["intPkObjetivo"]);
                        objObjetivos.strDescripcion = dr["strDescripcion"].ToString();
                        objObjetivos.intEmpresa = Convert.ToInt32(dr["intEmpresa"]);
                        objObjetivos.bitActivo = true;
                        lstObjetivos.Add(objObjetivos);
                    }
                }
                return lstObjetivos;
            }
        }

        /// <summary>
        /// Expects a JSON array whose first element carries diasEntreno, tiempoEntreno,
        /// clasesGrupales, ejerciciosMusculares and objetivos. The preference is inserted first
        /// because the value insertar returns becomes the key of every objective link. Conversion
        /// failures are not caught here; they propagate to registrarPreferencia.
        /// </summary>
        private static bool registrarPreferencias(dynamic JSON_Datos, string idCliente, int cdgimnasio)
        {
            tblPreferencias objPreferencia = new tblPreferencias();
            PreferenciaBll objPreferenciaBll = new PreferenciaBll();

            objPreferencia.strIdentificacionPaciente = idCliente;
            objPreferencia.intDiasEntrenoSemana = Convert.ToInt32(JSON_Datos[0].diasEntreno);
            objPreferencia.intTiempoEntrenoHoras = Convert.ToInt32(JSON_Datos[0].tiempoEntreno);
            objPreferencia.bitClasesGrupal = Convert.ToBoolean(JSON_Datos[0].clasesGrupales);
            objPreferencia.bitEjerciciosMusculacion = Convert.ToBoolean(JSON_Datos[0].ejerciciosMusculares);

            objPreferencia.intEmpresa = cdgimnasio;
            objPreferencia.bitActivo = true;
            objPreferencia.strUsuarioCreacion = "Auto registro cliente";
            objPreferencia.datFechaCreacion = DateTime.Now;

            int resp = objPreferenciaBll.insertar(objPreferencia);

            // objetivos must be comma-separated ids. For example, "2,5" produces two link rows
            // with intFkObjetivo 2 and 5. An empty string splits into one empty item, and
            // Convert.ToInt32 then throws.
            string dato = JSON_Datos[0].objetivos;

            string[] objetivos = dato.Split(',');

            ObjetivosPreferenciaBll objetivosPreferenciaBll = new ObjetivosPreferenciaBll();

            foreach (string item in objetivos)
            {
                tblObjetivosPreferencia objObjetivoPreferencia = new tblObjetivosPreferencia();

                objObjetivoPreferencia.intFkPreferencia = resp;
                objObjetivoPreferencia.intFkObjetivo = Convert.ToInt32(item);

                objObjetivoPreferencia.intEmpresa = cdgimnasio;
                objObjetivoPreferencia.bitActivo = true;
                objObjetivoPreferencia.strUsuarioCreacion = "Auto registro cliente";
                objObjetivoPreferencia.datFechaCreacion = DateTime.Now;

                objetivosPreferenciaBll.insertar(objObjetivoPreferencia);
            }

            PasosRegistroBll pasosRegistroBll = new PasosRegistroBll();
            gim_Pasos_Registro pasosRegistro = new gim_Pasos_Registro();

            // Records step 3 for this client and gym, together with the plan-selection page path.
            pasosRegistroBll.InsertarPaso(idCliente, cdgimnasio, 3, "~/Cliente/EscogerPlan.aspx");

            return true;

        }

        [WebMethod]
        public static List<tblObjetivos> objetivos()
        {
            try
            {
                ObjSession session = new ObjSession();
                // The method is static, so the session is reached through HttpContext rather than
                // the page. Both a missing session and any exception return null, the same value
                // consultarObjetivos gives for a gym with no objective rows.
                session = (ObjSession)HttpContext.Current.Session["Cliente"];

                if (session == null)
                    return null;

                return consultarObjetivos(session.cdgimnasio);
            }
            catch (Exception)
            {

                return null;
            }
        }

        [WebMethod]
        public static bool registrarPreferencia(string dato)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Cliente"];

                if (session == null)
                    return false;

                // dato is the raw JSON text. Malformed JSON, a missing session or any failure
                // while saving all come back as false.
                dynamic resultado = JsonConvert.DeserializeObject(dato);
                return registrarPreferencias(resultado, session.IdentificacionUsuario, session.cdgimnasio);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
