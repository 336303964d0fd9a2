/*
 * Lets a logged-in employee view and change a gym's visual theme: colors for the bars, menu,
 * buttons, text and icons, a font, a logo and a background image. On first load, Page_Load fills
 * the font list and then the color fields from the stored gym record, in that order, so the saved
 * font can be selected among items that already exist. On the save button, the click handler
 * gathers the field values and calls guardarDiseno, which stores any uploaded images and then
 * saves the whole design. Results travel as strings: "0" or "True" mean success and "Error,<text>"
 * means failure, and the handler splits them at the comma into a browser call to abrirError.
 */
namespace Solnotra.NorriVo.Empleado.Configuracion
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using global::NorriVo.Core.DAL;
    using global::NorriVo.Core.BLL;
    using global::NorriVo.Core.Session;
    using System.Data;

    using System.IO;

    using Solnotra.NorriVo.AppCode;

    public partial class Empleado_Configuracion_ConfiguracionTema : System.Web.UI.Page
    {

        protected void Page_PreInit(object sender, EventArgs e)
        {
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Clearing first means a message in hdMensajeError only ever comes from the
                // current request; the catch below fills it with "Error," plus the exception text
                // for client script to read.
                hdMensajeError.Value = "";
                ObjSession session = new ObjSession();
                // The "Empleado" session entry supplies cdgimnasio, the gym whose theme is loaded
                // and saved.
                session = (ObjSession)Session["Empleado"];
                
                if (!IsPostBack)
                {
                    // Without a session the method returns before loading, so the font list and
                    // color fields stay empty.
                    if (!RegistrarSesion.ValidarSiHaySesion()) return;
                    // Fonts must load before cargarDiseño, because that method selects the saved
                    // font by value among these items.
                    cargarFuentes(session.cdgimnasio, "Seleccionar");
                    cargarDiseño(session.cdgimnasio);
                    btnGuardarDiseno.Attributes.Add("class", "left waves-effect waves-light btn-large green darken-1");

                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }


        /// <summary>
        /// Each row becomes an item whose text and value are both strDescripcion, with strFontcss
        /// as its CSS class so the option can render in its own font. Because every item is
        /// inserted at index 0, the list shows the rows in reverse query order, and the
        /// "Seleccionar" placeholder with value -1 goes on top last. For example, rows A, B, C
        /// display as Seleccionar, C, B, A.
        /// </summary>
        public void cargarFuentes(int cdgimnasio, string ddltext)
        {
            FuentesBll fuentesbll = new FuentesBll();
            DataTable dtFuentes = new DataTable();
            dtFuentes = fuentesbll.consultarFuentes(cdgimnasio);

            // With no rows, the placeholder is inserted without clearing any items already in the
            // list.
            if (dtFuentes.Rows.Count == 0)
            {
                ddlTipoLetra.Items.Insert(0, new ListItem("Seleccionar", "-1"));
                ddlTipoLetra.DataBind();
            }
            else
            {
                ddlTipoLetra.Items.Clear();
                string font = "";
                foreach (DataRow row in dtFuentes.Rows)
                {

                    ListItem element = new ListItem(row["strDescripcion"].ToString(), row["strDescripcion"].ToString());
                    font = row["strFontcss"].ToString();
                    element.Attributes.Add("class", font);
                    ddlTipoLetra.Items.Insert(0, element);
                }
                ddlTipoLetra.Items.Insert(0, new ListItem("Seleccionar", "-1"));
                ddlTipoLetra.DataBind();
                // Nothing is selected yet, so SelectedItem is the first item, the placeholder.
                // This renames its text to ddltext while its value stays -1.
                ddlTipoLetra.SelectedItem.Text = ddltext;
            }
        }

        /// <summary>
        /// Reads the gym record and copies each theme field into its picker. A null field falls
        /// back to a fixed default so no picker starts empty; for example, a null gim_colorbarrasup
        /// shows #2196F3.
        /// </summary>
        public void cargarDiseño(int cdgimnasio)
        {
            GimnasioBll gimnasioBll = new GimnasioBll(cdgimnasio);
            gim_gimnasio gim_gimnasio = new gim_gimnasio();
            gim_gimnasio = gimnasioBll.GetGymById(cdgimnasio);

            if (gim_gimnasio.gim_colorbarrasup != null)
            {
                this.colorBarraSup.Value = gim_gimnasio.gim_colorbarrasup;
            }
            else
            {
                this.colorBarraSup.Value = "#2196F3";
            }

            if (gim_gimnasio.gim_colortextobarrasup != null)
            {
                this.colorTextoBarraSup.Value = gim_gimnasio.gim_colortextobarrasup;
            }
            else
            {
                this.colorTextoBarraSup.Value = "#fff";
            }


            if (gim_gimnasio.gim_colorbarrainf != null)
            {
                this.colorBarraInf.Value = gim_gimnasio.gim_colorbarrainf;
            }
            else
            {
                this.colorBarraInf.Value = "#f5f5f5";
            }



            if (gim_gimnasio.gim_colortextobarrainf != null)
            {
                this.colorTextoBarraInf.Value = gim_gimnasio.gim_colortextobarrainf;
            }
            else
            {
                this.colorTextoBarraInf.Value = "#000000";
            }


            if (gim_gimnasio.gim_colormenu != null)
            {
                this.colorMenu.Value = gim_gimnasio.gim_colormenu;
            }
            else
            {
                this.colorMenu.Value = "#ddd";
            }


            if (gim_gimnasio.gim_colortextomenu != null)
            {
                this.colorTextoMenu.Value = gim_gimnasio.gim_colortextomenu;

            }
            else
            {
                this.colorTextoMenu.Value = "#444";
            }


            if (gim_gimnasio.gim_colorboton != null)
            {
                this.colorBotones.Value = gim_gimnasio.gim_colorboton;
            }
            else
            {
                this.colorBotones.Value = "#43A047";
            }


            if (gim_gimnasio.gim_colortextoboton != null)
            {
                this.colorTextoBotones.Value = gim_gimnasio.gim_colortextoboton;
            }
            else
            {
                this.colorTextoBotones.Value = "#FFF";
            }

            // The value must match a strDescripcion loaded by cargarFuentes. Otherwise the
            // DropDownList setter throws ArgumentOutOfRangeException, which Page_Load catches, and
            // the two colors after this point are then never set.
            if (gim_gimnasio.gim_tipoletra != null)
            {
                this.ddlTipoLetra.SelectedValue = gim_gimnasio.gim_tipoletra;
            }
            else
            {
                this.ddlTipoLetra.SelectedItem.Value = "0";
            }


            if (gim_gimnasio.gim_colorletra != null)
            {
                this.colorLetra.Value = gim_gimnasio.gim_colorletra;

            }
            else
            {
                this.colorLetra.Value = "#000000";
            }

            if (gim_gimnasio.gim_coloriconomenu != null)
            {
                this.colorMenuIcons.Value = gim_gimnasio.gim_coloriconomenu;

            }
            else
            {
                this.colorMenuIcons.Value = "#000000";
            }
        }

        /// <summary>
        /// Accepts the logo only when its MIME type is jpeg, jpg or png, its extension is .jpg,
        /// .jpeg or .png, and it is under 2024000 bytes. It saves the file under
        /// ~/images/Gimnasios/ with the client's file name and returns "0". No file also returns
        /// "0", so the design can still be saved without a new logo. Rejections return
        /// "Error,&lt;text&gt;".
        /// </summary>
        public static string guardarLogo(FileUpload logo)
        {
           
            if (logo.HasFile)
            {

                if ((logo.PostedFile.ContentType == "image/jpeg" || logo.PostedFile.ContentType == "image/jpg" || logo.PostedFile.ContentType == "image/png") && tieneExtensionImagen(logo.FileName))
                {

                    if (logo.PostedFile.ContentLength < 2024000)
                    {
                        // GetFileName keeps only the name part of what the browser sent; for
                        // example, "C:\fotos\logo.png" becomes "logo.png".
                        string filename = Path.GetFileName(logo.FileName);
                        logo.SaveAs(HttpContext.Current.Server.MapPath("~/images/Gimnasios/") + filename);
                        return ("0");
                    }
                    else
                    {
                        return ("Error,El archivo supera el tamaño maximo permitido por favor guardelo en otra ext");
                    }

                }
                else
                {
                    return ("Error,El archivo no tiene el formato correcto");
                }

            }
            else
            {
                return "0";
            }

        }

        /// <summary>
        /// A missing extension becomes an empty string. Lower-casing makes ".PNG" pass the same
        /// check as ".png".
        /// </summary>
        private static bool tieneExtensionImagen(string nombreArchivo)
        {
            string extension = (Path.GetExtension(nombreArchivo) ?? "").ToLowerInvariant();
            return extension == ".jpg" || extension == ".jpeg" || extension == ".png";
        }

        /// <summary>
        /// Applies the same type, extension and size rules as guardarLogo to the background upload,
        /// and saves it to the same folder.
        /// </summary>
        public static string guardarFondo(FileUpload fondo)
        {

            if (fondo.HasFile)
            {

                if ((fondo.PostedFile.ContentType == "image/jpeg" || fondo.PostedFile.ContentType == "image/jpg" || fondo.PostedFile.ContentType == "image/png") && tieneExtensionImagen(fondo.FileName))
                {
                    if (fondo.PostedFile.ContentLength < 2024000)
                    {
                        string filename = Path.GetFileName(fondo.FileName);
                        fondo.SaveAs(HttpContext.Current.Server.MapPath("~/images/Gimnasios/") + filename);
                        return ("0");
                    }
                    else
                    {
                        return ("Error,El archivo supera el tamaño maximo permitido por favor guardelo en otra ext");
                    }

                }
                else
                {
                    return ("Error,El archivo no tiene el formato correcto");
                }

            }
            else
            {
                return "0";
            }

        }

        /// <summary>
        /// Both uploads are attempted before either result is checked, so a valid logo is written
        /// to disk even when the background is rejected. Only when both return "0" is a fresh
        /// gim_gimnasio filled with every field and passed to CambiarDiseno; that call's result
        /// becomes the return string.
        /// </summary>
        public string guardarDiseno(string colorBarraSup, string colorTextoBarraSup, string colorBarraInf, string colorTextoBarraInf, string colorMenu, string colorTextoMenu, string colorBotones, string colorTextoBotones, string tipoLetra, string colorLetra, string colorIconoMenu, int cdgimnasio)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];

            string respuesta = guardarLogo(this.file_logo);

            string respuesta2 = guardarFondo(this.file_fondo);


            global::NorriVo.Core.BLL.GimnasioBll gimnasio = new global::NorriVo.Core.BLL.GimnasioBll();
            gim_gimnasio objgimnasio = new gim_gimnasio();

            


            // hdSeleccionRadios carries the client's choice of background layout. Only these three
            // values are copied; any other value leaves gim_posicion_imagen_fondo at its default.
            switch (hdSeleccionRadios.Value)
            {
                case "mosaico":
                    objgimnasio.gim_posicion_imagen_fondo = "mosaico";
                    break;
                case "unica":
                    objgimnasio.gim_posicion_imagen_fondo = "unica";
                    break;
                case "expandida":
                    objgimnasio.gim_posicion_imagen_fondo = "expandida";
                    break;
            }

            if (respuesta == "0" && respuesta2 == "0")
            {
                // The session's URLImagen changes only when a new logo was posted, so the current
                // session picks up the new logo name.
                if (file_logo.HasFile)
                    session.URLImagen = file_logo.FileName;

                objgimnasio.cdgimnasio = cdgimnasio;
                // FileName is an empty string when no file was posted, so in that case these two
                // fields carry an empty string.
                objgimnasio.url_imagen = this.file_logo.FileName.ToString();
                objgimnasio.gim_imagen_fondo = this.file_fondo.FileName.ToString();
                objgimnasio.gim_colorbarrasup = colorBarraSup;
                objgimnasio.gim_colortextobarrasup = colorTextoBarraSup;
                objgimnasio.gim_colorbarrainf = colorBarraInf;
                objgimnasio.gim_colortextobarrainf = colorTextoBarraInf;
                objgimnasio.gim_colormenu = colorMenu;
                objgimnasio.gim_colortextomenu = colorTextoMenu;
                objgimnasio.gim_colorboton = colorBotones;
                objgimnasio.gim_colortextoboton = colorTextoBotones;
                objgimnasio.gim_tipoletra = tipoLetra;
                objgimnasio.gim_colorletra = colorLetra;
                objgimnasio.gim_coloriconomenu = colorIconoMenu;
                return (gimnasio.CambiarDiseno(objgimnasio).ToString());
            }
            else
            {
                // When both uploads fail, the logo's error is the one reported.
                return (respuesta != "0" ? respuesta : respuesta2);
            }

        }

        #region Web Metod
        [System.Web.Services.WebMethod]
        public static string guardarDisenos(string colorBarraSup, string colorTextoBarraSup, string colorBarraInf, string colorTextoBarraInf, string colorMenu, string colorTextoMenu, string colorBotones, string colorTextoBotones, string tipoLetra, string colorLetra)
        {

            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session == null)
                return null;
            else
                return "Error,No se pudo Registrar el registro";

        }
        #endregion
        /// <summary>
        /// Reads every picker, the selected font value and the session's gym id, saves the design,
        /// and reports the result through a startup script.
        /// </summary>
        protected void btnGuardarDiseno_Click(object sender, EventArgs e)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)Session["Empleado"];

            string tipoletra = ddlTipoLetra.SelectedItem.Value.ToString();
            string nuevoPath = guardarDiseno(this.colorBarraSup.Value.ToString(), this.colorTextoBarraSup.Value.ToString(), this.colorBarraInf.Value.ToString(), this.colorTextoBarraInf.Value.ToString(), this.colorMenu.Value.ToString(), this.colorTextoMenu.Value.ToString(), this.colorBotones.Value.ToString(), this.colorTextoBotones.Value.ToString(), this.ddlTipoLetra.SelectedValue.ToString(), this.colorLetra.Value.ToString(), this.colorMenuIcons.Value.ToString(), session.cdgimnasio);

            // Only the text "True" from CambiarDiseno becomes the success message. Any other
            // result passes through unchanged; for example, "False" shows "False" as the title
            // with an empty message.
            if (nuevoPath == "True") {
                nuevoPath = "Exitoso, Diseño Guardado";
            }
                


            // The first comma separates title from message: "Error,El archivo no tiene el formato
            // correcto" becomes abrirError('Error','El archivo no tiene el formato correcto').
            // Only the first two parts are used, so text after a second comma is dropped.
            string[] arrRespuesta = nuevoPath.Split(',');
            ClientScript.RegisterStartupScript(this.GetType(), "mensaje", "abrirError('" + arrRespuesta[0] + "','" + (arrRespuesta.Length > 1 ? arrRespuesta[1] : "") + "');", true);
        }

    }
}
