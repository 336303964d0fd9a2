/*
 * Backs a page where gym staff manage their gym's machine catalogue: each machine has a
 * description, an active flag and an optional picture. Postback buttons create or edit a machine,
 * saving any uploaded picture under ~/images/Maquinas/ before writing the record through
 * MaquinasBll. Static WebMethods let page script list, load, enable, disable or delete machines.
 * Every path reads the gym code and user name from the "Empleado" session object. Results come
 * back as "Type,Text" strings; postbacks split them and show them through the client function
 * abrirError.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public class Empleado_Entrenador_MaestroMaquinas : System.Web.UI.Page
    {
        /// <summary>
        /// Cleared on every load; Page_Load writes "Error," plus the exception message here when
        /// loading fails.
        /// </summary>
        protected HiddenField hdMensajeError;
        protected HiddenField hdEjercicios;
        /// <summary>
        /// Holds the id of the machine being edited; btnActualizarMaquina_Click reads it, so it
        /// must contain an integer or int.Parse throws.
        /// </summary>
        protected HiddenField hdidedit;
        protected TextBox txtDescripcionMaestroAnterior;
        protected TextBox txtDescripcionMaestro;
        protected FileUpload fileMaquina;
        protected HtmlImage imgMaquina;
        protected LinkButton btnGuardarMaquina;
        protected LinkButton btnActualizarMaquina;

        /// <summary>
        /// On the first request only, the session check runs; postbacks skip it and rely on the
        /// handlers reading the session directly.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ObjSession Ents = new ObjSession();
                hdMensajeError.Value = "";
                Ents = (ObjSession)Session["Empleado"];
                if (!IsPostBack)
                {
                    //se pregunta si no existe sesion no deja acceder a esta pagina

                    if (!RegistrarSesion.ValidarSiHaySesion())
                    {
                        return;
                    }

                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Creates a machine for the session's gym from the description box; guardarMaestro reports
        /// the outcome to the browser.
        /// </summary>
        protected void btnGuardarMaquina_Click(object sender, EventArgs e)
        {
            ObjSession Ents = new ObjSession();
            Ents = (ObjSession)HttpContext.Current.Session["Empleado"];
            guardarMaestro(txtDescripcionMaestro.Text, Ents.cdgimnasio, Ents.Usuario);
        }
        /// <summary>
        /// Updates the machine whose id is in hdidedit, using the session's gym and user as the
        /// modifier.
        /// </summary>
        protected void btnActualizarMaquina_Click(object sender, EventArgs e)
        {
            ObjSession Ents = new ObjSession();
            Ents = (ObjSession)HttpContext.Current.Session["Empleado"];
            editarMaestro(int.Parse(hdidedit.Value.ToString()), Ents.cdgimnasio, Ents.Usuario, txtDescripcionMaestro.Text);
        }

        /// <summary>
        /// Returns "0" when there is no file or it was saved, otherwise an "Error,..." message that
        /// callers split on the comma.
        /// </summary>
        public string guardarImagen(FileUpload archivo)
        {
            ObjSession Ents = new ObjSession();
            Ents = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            // An empty upload is not an error: callers then keep or assign a default picture.
            if (archivo.HasFile)
            {

                try
                {
                    string extension = Path.GetExtension(archivo.FileName).ToLowerInvariant();
                    // Both the declared MIME type and the file extension must be JPEG or PNG; a
                    // PNG renamed to .gif fails the extension test.
                    if ((archivo.PostedFile.ContentType == "image/jpeg" || archivo.PostedFile.ContentType == "image/jpg" ||
                        archivo.PostedFile.ContentType == "image/png") &&
                        (extension == ".jpg" || extension == ".jpeg" || extension == ".png"))
                    {
                        // Files of 2,024,000 bytes or more are rejected before anything is
                        // written.
                        if (archivo.PostedFile.ContentLength < 2024000)
                        {
                            //obtenemos solo el archivo sin la ruta
                            string fileName = Path.GetFileName(archivo.FileName);
                            //si el archivo existe en el servidor marca error pero si es nuevo lo guarda
                            if (File.Exists(HttpContext.Current.Server.MapPath("~/images/Maquinas/") + Ents.cdgimnasio + "_" + fileName))
                            {
                                // Names are prefixed with the gym code, so gym 12 uploading
                                // "prensa.png" checks "12_prensa.png"; an existing file is never
                                // overwritten.
                                return "Error, El archivo ya existe en servidor Por Favor cambie el nombre del Archivo e intente de nuevo";
                            }
                            else
                            {
                                // The same prefixed name is what guardarMaestro and editarMaestro
                                // store in strImagen, so both must build it the same way.
                                archivo.SaveAs(HttpContext.Current.Server.MapPath("~/images/Maquinas/") + Ents.cdgimnasio + "_" + fileName);
                                return "0";
                            }
                        }
                        else
                        { return "Error,El archivo supera el tamaño maximo permitido por favor guardelo en otra ext el maximo permitido es 2MB(202.400KB)"; }
                    }
                    else
                    { return "Error,El archivo no tiene el formato correcto"; }

                }
                catch (Exception)
                { throw; }
            }
            else
            { return "0"; }

        }

        /// <summary>
        /// Sets the shared descripMaestroSeleccionado to "Maquinas" before querying, which
        /// listMaestros then copies into every item.
        /// </summary>
        public static DataTable consultarMaestro(int cdgimnasio)
        {
            try
            {
                DataTable dt = new DataTable();
                descripMaestroSeleccionado = "Maquinas";
                MaquinasBll Maquinas = new MaquinasBll();
                return dt = Maquinas.consultarMaquinas(cdgimnasio);
            }
            catch (Exception Excp)
            {
                throw Excp;
            }
        }

        /// <summary>
        /// Metodo usado para guardar el maestro seleccionado en la tabla correspondiente
        /// </summary>
        /// <param name="valor"></param>
        /// <param name="cdgimnasio"></param>
        /// <param name="usuario"></param>
        public void guardarMaestro(string valor, int cdgimnasio, string usuario)
        {
            ObjSession Ents = new ObjSession();
            Ents = (ObjSession)HttpContext.Current.Session["Empleado"];

            string mensaje = "";
            if (valor.Trim().Length == 0)
                mensaje = "Error,La descripción del maestro es obligatorio";
            else
            {
                // Captured before saving so an empty name, meaning no upload, selects the default
                // picture below.
                string fileName = Path.GetFileName(fileMaquina.FileName);

                mensaje = guardarImagen(fileMaquina);

                if (mensaje == "0")
                {
                    MaquinasBll Mae = new MaquinasBll();
                    tblMaquinas camMae = new tblMaquinas();
                    camMae.strDescripcion = valor;
                    camMae.intEmpresa = cdgimnasio;
                    camMae.bitActivo = true;
                    camMae.strUsuarioCreacion = usuario;
                    camMae.datFechaCreacion = DateTime.Now;

                    //saber si el usuario cargo una imagen
                    if (fileName == "")
                    {
                        // Records without an uploaded picture point at the shared default image.
                        camMae.strImagen = "noPhoto.jpg";
                    }
                    else
                    {
                        camMae.strImagen = Ents.cdgimnasio + "_" + fileName;
                    }

                    // A description already present for this gym is refused instead of inserted.
                    if (Mae.validarRegistroUnico(cdgimnasio, valor))
                    {
                        mensaje = "Error, La Maquina " + valor + " ya existe";
                    }
                    else if (Mae.insertar(camMae))
                    {
                        mensaje = "Exitoso,El maestro se registró correctamente";
                    }
                }
            }
            // The text before the first comma becomes the dialog title and the next piece its
            // body, both JavaScript-encoded before being placed in the startup script.
            var msg = mensaje.Split(',');
            ClientScript.RegisterStartupScript(this.GetType(), "mensaje", "abrirError('" + HttpUtility.JavaScriptStringEncode(msg[0]) + "','" + HttpUtility.JavaScriptStringEncode(msg[1]) + "');", true);
        }

        /// <summary>
        /// Mtodo usado para habilitar o inhabilitar el maestro seleccionado
        /// </summary>
        /// <param name="idMaestro"></param>
        /// <param name="activo"></param>
        /// <param name="cdgimnasio"></param>
        /// <param name="usuario"></param>
        /// <returns></returns>
        public static bool habilitarMaestro(int idMaestro, bool activo, int cdgimnasio, string usuario)
        {
            MaquinasBll Maestro = new MaquinasBll();
            tblMaquinas camMae = new tblMaquinas();
            camMae.intEmpresa = cdgimnasio;
            camMae.bitActivo = activo;
            camMae.strUsuarioModificacion = usuario;
            camMae.datFechaModificacion = DateTime.Now;
            return Maestro.actualizar(camMae, cdgimnasio, idMaestro);          
        }

        /// <summary>
        /// Metodo usado para editar un maestro seleccionado
        /// </summary>
        /// <param name="idMaestro"></param>
        /// <param name="cdgimnasio"></param>
        /// <param name="usuario"></param>
        /// <param name="descripcion"></param>
        public void editarMaestro(int idMaestro, int cdgimnasio, string usuario, string descripcion)
        {
            ObjSession Ents = new ObjSession();
            Ents = (ObjSession)HttpContext.Current.Session["Empleado"];

            MaquinasBll Maestro = new MaquinasBll();
            tblMaquinas camMae = new tblMaquinas();

            // Stays "0" unless a new file is uploaded, in which case it becomes the gym-prefixed
            // file name; the value is written to strImagen either way.
            string respuesta = "0";
            string mensaje = "";
            if (descripcion.Trim().Length == 0)
                mensaje = "Error,La descripción del maestro es obligatorio";
            else
            {
                if (fileMaquina.HasFile)
                {
                    // An upload error leaves mensaje as that error, which skips the update
                    // entirely.
                    mensaje = guardarImagen(fileMaquina);
                    respuesta = Ents.cdgimnasio + "_" + Path.GetFileName(fileMaquina.FileName);
                }
                else
                    mensaje = "0";

                if (mensaje == "0")
                {
                    camMae.intEmpresa = cdgimnasio;
                    camMae.strDescripcion = descripcion;
                    camMae.strUsuarioModificacion = usuario;
                    camMae.datFechaModificacion = DateTime.Now;
                    camMae.strImagen = respuesta;
                    // actualizar always writes bitActivo: an edit keeps the machine active, as the muscle groups' edit does.
                    camMae.bitActivo = true;

                    if (Maestro.actualizar(camMae, cdgimnasio, idMaestro))
                        mensaje = "Exitoso,El maestro se actualizo correctamente";
                    else
                        mensaje = " Error,No se pudo actualizar el registro";
                }
            }

            // Same "Type,Text" split and encoding as in guardarMaestro.
            var msg = mensaje.Split(',');
            ClientScript.RegisterStartupScript(this.GetType(), "mensaje", "abrirError('" + HttpUtility.JavaScriptStringEncode(msg[0]) + "','" + HttpUtility.JavaScriptStringEncode(msg[1]) + "');", true);
        }

        /// <summary>
        /// Metodo usado para obtener los datos del maestro seleccionado para editar
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static List<Maestros> cargarEditarMaestro(int cdgimnasio, int id)
        {
            List<Maestros> Maes = new List<Maestros>();
            Funciones fnc = new Funciones();

            descripMaestroSeleccionado = "Maquinas";
            MaquinasBll Maquinas = new MaquinasBll();
            tblMaquinas camMae = new tblMaquinas();
            // Loads a single machine by gym and id rather than a table of rows.
            camMae = Maquinas.consultarMaquinas(cdgimnasio,id);
            Maestros mae = new Maestros();
            //descripcion maestro
            //se obtienen valores de la clase datos
            mae.idMaestro = Convert.ToInt32(camMae.intPKMaquina.ToString());
            mae.descripcion = fnc.IsNumeric(camMae.strDescripcion.ToString()) ? camMae.strDescripcion.ToString() : camMae.strDescripcion.ToString();

            mae.desTablaMaestro = descripMaestroSeleccionado;
            mae.idEmpresa = Convert.ToInt32(camMae.intEmpresa.ToString());
            mae.bitActivo = Convert.ToBoolean(camMae.bitActivo.ToString());
            if (camMae.strImagen != null)
            {
                // The picture path is relative to this page, two folders below the site root, so
                // the browser can load it directly.
                mae.imgMaquina = "../../images/Maquinas/" + camMae.strImagen.ToString();
            }
            else
            {
                // A null stored name falls back to the default picture.
                mae.imgMaquina = "../../images/Maquinas/noPhoto.jpg";
            }
            Maes.Add(mae);
            return Maes;
        }

        /// <summary>
        /// Delegates deletion to MaquinasBll, scoped by gym and id.
        /// </summary>
        public static bool eliminarMaestro(int idMaestro, int cdgimnasio)
        {
            MaquinasBll Maquinas = new MaquinasBll();

            return Maquinas.Elimnar(cdgimnasio, idMaestro);           
        }      

        /// <summary>
        /// Returns null, not an empty list, when the gym has no machines, so client code must
        /// handle null.
        /// </summary>
        public static List<Maestros> listMaestros(int cdgimnasio)
        {
            Funciones fnc = new Funciones();
            List<Maestros> Maes = new List<Maestros>();
            DataTable datos = new DataTable();
            datos = consultarMaestro(cdgimnasio);
            if (datos.Rows.Count == 0)
                return null;
            else
            {
                foreach (DataRow dt in datos.Rows)
                {                   
                    Maestros mae = new Maestros();
                    mae.idMaestro = Convert.ToInt32(dt[0].ToString());//id
                    // Column 1 is either a numeric foreign key or the description: a row (5, "3",
                    // "Prensa") gives idFkMaestro 3 and descripcion "Prensa", while (5, "Prensa",
                    // ...) gives idFkMaestro 0 and descripcion "Prensa".
                    mae.idFkMaestro = fnc.IsNumeric(dt[1].ToString()) ? Convert.ToInt32(dt[1].ToString()) : 0;
                    mae.descripcion = !fnc.IsNumeric(dt[1].ToString()) ? dt[1].ToString() : dt[2].ToString();
                    mae.desTablaMaestro = descripMaestroSeleccionado;
                    mae.idEmpresa = Convert.ToInt32(dt["intEmpresa"].ToString());
                    mae.bitActivo = Convert.ToBoolean(dt["bitActivo"].ToString());
                    // Holds only the stored file name, unlike cargarEditarMaestro, which returns a
                    // relative path.
                    mae.imgMaquina = dt["strImagen"].ToString();
                    Maes.Add(mae);
                }
                return Maes;
            }
        }

        /// <summary>
        /// Static, so it is shared by every request; it is set by consultarMaestro and
        /// cargarEditarMaestro and read when building items.
        /// </summary>
        public static string descripMaestroSeleccionado = string.Empty;

        [Serializable]
        public class Maestros
        {
            public int idMaestro { get; set; }
            public int idFkMaestro { get; set; }
            public string descripcion { get; set; }
            public string desTablaMaestro { get; set; }
            public string imgMaquina { get; set; }
            public int idEmpresa { get; set; }
            public bool bitActivo { get; set; }
        }

        [WebMethod]
        public static List<Maestros> cargarMaestros()
        {
            ObjSession Ents = new ObjSession();
            Ents = (ObjSession)HttpContext.Current.Session["Empleado"];

            // Without an employee session, null is returned instead of an error string.
            if (Ents == null)
            {
                return null;
            }
            else
            {
                return listMaestros(Ents.cdgimnasio);
            }
        }

        /// <summary>
        /// Expects dato to be a JSON array whose first element has idMaestro, e.g.
        /// [{"idMaestro":7}] enables machine 7.
        /// </summary>
        [WebMethod]
        public static string habilitarMaestro(string dato)
        {
            try
            {
                ObjSession Ents = new ObjSession();
                Ents = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (Ents == null)
                {
                    return null;
                }
                else
                {
                    dynamic validarNumero = JsonConvert.DeserializeObject(dato);
                    // Calls the static bool overload with true; overload resolution picks it by
                    // its four arguments.
                    if (habilitarMaestro(Convert.ToInt32(validarNumero[0].idMaestro.Value), true, Ents.cdgimnasio, Ents.Usuario))
                        return "Exitoso,El maestro se habilito correctamente";
                    else
                        return "Error,El maestro no se pudo habilitar";
                }
            }
            catch (Exception ex)
            {
                // Any failure, including malformed JSON or a missing idMaestro, is returned as an
                // "Error," message instead of thrown.
                return "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Mirror of habilitarMaestro with the flag set to false, using the same JSON format for
        /// dato.
        /// </summary>
        [WebMethod]
        public static string inHabilitarMaestro(string dato)
        {
            try
            {
                ObjSession Ents = new ObjSession();
                Ents = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (Ents == null)
                {
                    return null;
                }
                else
                {
                    dynamic validarNumero = JsonConvert.DeserializeObject(dato);
                    if (habilitarMaestro(Convert.ToInt32(validarNumero[0].idMaestro.Value), false, Ents.cdgimnasio, Ents.Usuario))
                        return "Exitoso,El maestro se inhabilito correctamente";
                    else
                        return "Error,El maestro no se pudo inhabilitar";
                }
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Takes the id from the first element of the JSON array in dato and deletes within the
        /// session's gym only.
        /// </summary>
        [WebMethod]
        public static string EliminarMaestro(string dato)
        {
            try
            {
                ObjSession Ents = new ObjSession();
                Ents = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (Ents == null)
                {
                    return null;
                }
                else
                {
                    dynamic validarNumero = JsonConvert.DeserializeObject(dato);
                    if (eliminarMaestro(Convert.ToInt32(validarNumero[0].idMaestro.Value), Ents.cdgimnasio))
                        return "Exitoso,El maestro se eliminó correctamente";
                    else
                        return "Error,El maestro no se pudo eliminar";
                }
            }
            catch (Exception ex)
            {
                // The exception text is wrapped in parentheses after the fixed message, still
                // after the first comma.
                return "Error,El maestro no se pudo eliminar(" + ex.Message + ")";
            }
        }

        /// <summary>
        /// Loads one machine for the edit form; the id is always looked up within the session's
        /// gym.
        /// </summary>
        [WebMethod]
        public static List<Maestros> cargarEditarMaestros(string tabla, int id)
        {            
                ObjSession Ents = new ObjSession();
                Ents = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (Ents == null)
                {
                    return null;
                }
                else
                {
                    return cargarEditarMaestro(Ents.cdgimnasio, id);
                }            
        }
    }
}
