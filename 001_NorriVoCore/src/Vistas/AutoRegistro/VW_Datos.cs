/*
 * Supplies the self-registration form page as HTML fragments. Each fragment is a read-only
 * property that returns fixed text, and nothing is stored between calls. Most fragments end inside
 * an element they leave open, such as a div-required wrapper, a radio item or the message div, and
 * the next numbered fragment begins by closing it. So the vwSeccion properties only give
 * well-formed markup when written out in numeric order, with each field's content placed between
 * two fragments. The Allenor properties are a separate set: a card wrapper, a photo capture block
 * and a contract modal.
 */
using System.Web;
using System.Web.UI.WebControls;

namespace NorriVo.Core.Vistas.AutoRegistro
{
    /// <summary>
    /// Has no fields, so any instance returns exactly the same text from every property.
    /// </summary>
    public class VW_Datos
    {
        /// <summary>
        /// A complete processing overlay: a title, a wait message and an empty img inside divPopup
        /// and progressBar. Unlike the numbered fragments after it, it closes every element it
        /// opens, so it can be written anywhere on the page.
        /// </summary>
        public string vwSeccion1
        {
            get
            {
                string vwSeccion1 = ""+
                "<div class='divPopup'>" + 
                "   <div id='progressBar'>" + 
                "       <p class='TituloPopup'>PROCESANDO ...</p>" + 
                "       <p class='TextoPopup'> Estamos procesando la información, por favor espera un momento."+
                        "<br /></p>"+
                "       <img alt='' />" + 
                "   </div>"+
                "</div>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Opens the page shell: an outer div with id ng-app, the site wrappers, a header holding
        /// the page title, the main column, the article and the reg_form container. It stops inside
        /// the stage-markers list, so list items written next become its children. The outer
        /// wrappers opened here stay open until vwSeccion31.
        /// </summary>
        public string vwSeccion2
        {
            get
            {
                string vwSeccion1 = "" + 
                "<div class='html not-front not-logged-in no-sidebars page-node page-node- page-node-6 node-type-webform puregym-anonymous  section-join' id='ng-app'>" +
                "   <div class='site-wrapper'>" +
                "       <div class='site-body-wrapper'>" +
                "           <header class='page-header-wrapper'>" +
                "               <div class='row'>" +
                "                   <div class='title-region twelve columns'>"+
                "                       <div id='div-title'>" +
                "                           <h1 class='page-title'>INSCRÍBETE AHORA!</h1>" +
                "                       </div>" +
                "                   </div>" +
                "               </div>" + 
                "           </header>" + 
                "           <div class='row'>" + 
                "               <div id='main' class='twelve columns'>" +
                "                   <article id='node-6' class='node node-webform view-mode-full'>" +
                "                       <div class='webform-client-form' id='reg_form'>" + 
                "                           <div class='row webform join_select_gym'>" + 
                "                               <div class='twelve columns'>" +
                "                                   <div class='form-item webform-component webform-component-markup' id='webform-component-step-one-header-region--stage-one-header-col--step-one-header'>" +
                "                                       <ul class='stage-markers'>" ;

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes the stage-markers list and its header wrappers, then opens DivMensaje. vwSeccion4
        /// begins with the tag that closes it, so anything written between the two becomes the
        /// content of the message area.
        /// </summary>
        public string vwSeccion3
        {
            get
            {
                string vwSeccion1 ="" +
                "           </ul>" +
                "       </div>" +
                "   </div>" +
                "</div>"+
                "<div id='DivMensaje'>";
                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes DivMensaje and opens the form row with its first four-column block, holding the
        /// email field. The string ends inside an open div-required, so whatever is written before
        /// vwSeccion5 lands inside it.
        /// </summary>
        public string vwSeccion4
        {
            get
            {
                string vwSeccion1 = "" +
                "</div>" +
                "<div class='row webform BorderBottom'>" +
                "   <div class='four columns webform borderColum'>" +
                "       <div>" +
                "           <label>CORREO ELECTRÓNICO</label>" +
                "           <div class='div-required'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Shows the step most field fragments repeat: add the asterisk span after the previous
        /// field's content, close that field's div-required and div, then open the next label and
        /// div-required. Here the step runs from email to email confirmation.
        /// </summary>
        public string vwSeccion5
        {
            get
            {
                string vwSeccion1 = "" +
                "       <span class='form-required'>*</span>" +
                "   </div>" + 
                "</div>" + 
                "<div>" + 
                "   <label>CONFIRMAR CORREO ELECTRÓNICO</label>" + 
                "   <div class='div-required'>";
                return vwSeccion1;
            }
        }

        /// <summary>
        /// Same step, from the email confirmation field to the password field.
        /// </summary>
        public string vwSeccion6
        {
            get
            {
                string vwSeccion1 = "" +
                "       <span class='form-required'>*</span>" +
                "   </div>" +
                "</div>" +
                "<div>" +
                "   <label>CONTRASEÑA</label>" +
                "   <div class='div-required'>";
                return vwSeccion1;
            }
        }

        /// <summary>
        /// Same step, from the password field to its confirmation field.
        /// </summary>
        public string vwSeccion7
        {
            get
            {
                string vwSeccion1 =
                "   <span class='form-required'>*</span>" +
                "   </div>" +
                "   </div>" +
                "<div>" +
                "   <label>CONFIRMAR CONTRASEÑA</label>" +
                "   <div class='div-required'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes the password confirmation and adds the gender label. It then opens an inline box
        /// holding the first radio item, which is left open for its content until vwSeccion9 closes
        /// it.
        /// </summary>
        public string vwSeccion8
        {
            get
            {
                string vwSeccion1 =
                "       <span class='form-required'>*</span>" +
                "   </div>" +
                "</div>" +
                "<div>" +
                "   <label>GÉNERO</label>" +
                "</div>" +
                "<div style='display: -webkit-inline-box'>" +
                "   <div class='form-item form-type-radio form-item-submitted-step-two-region-personal-male'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes the first gender radio item and opens the second, which vwSeccion10 closes.
        /// </summary>
        public string vwSeccion9
        {
            get
            {
                return "</div>" +
                       "<div class='form-item form-type-radio form-item-submitted-step-two-region-personal-male'>";
            }
        }

        /// <summary>
        /// Closes the second radio item and the inline box, then opens the birth date field. Both
        /// the ddls_Fecha wrapper and an inner div are left open, so the date content written next
        /// nests inside both.
        /// </summary>
        public string vwSeccion10
        {
            get
            {
                string vwSeccion1 = "" +
                "   </div>" +
                "</div>" +
                "<div>" +
                "<label>FECHA DE NACIMIENTO</label>" +
                "   <div class='ddls_Fecha'>" +
                "<div>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes the birth date wrappers, adds the notice that members must be at least 14, and
        /// closes the first column. It then opens the second column with the given-names field. The
        /// age is display text only; nothing in this class checks it.
        /// </summary>
        public string vwSeccion11
        {
            get
            {
                string vwSeccion1 = "" +
                "       </div>" +
                "   </div>" +
                "</div>" +
                "<label>Usted debe tener al menos 14 años de edad para unirse.</label>" +
                "</div>" +
                "<div class='four columns webform borderColum'>" +
                "   <div>" +
                "       <label>NOMBRES</label>" +
                "       <div class='div-required'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Same step, from given names to surnames.
        /// </summary>
        public string vwSeccion12
        {
            get
            {
                string vwSeccion1 = "" +
                "   <span class='form-required'>*</span>" +
                "   </div>" +
                "</div>" +
                "<div>" +
                "   <label>APELLIDOS</label>" +
                "   <div class='div-required'>"; ;

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Same step, from surnames to the identification type field.
        /// </summary>
        public string vwSeccion13
        {
            get
            {
                string vwSeccion1 = "" +
                "   <span class='form-required'>*</span>" +
                "   </div>" +
                "</div>" +
                "<div>" +
                "<label>TIPO DE IDENTIFICACIÓN </label>" +
                "   <div class='div-required'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Same step, to the document number field. Its label's for attribute names idDocumento, so
        /// the element written next needs that id for the label to be linked to it.
        /// </summary>
        public string vwSeccion14
        {
            get
            {
                string vwSeccion1 = "" +
                "           <span class='form-required'>*</span>" +
                "       </div>" +
                "   </div>" +
                "<div>" +
                "<label for='idDocumento'>" +
                "   DOCUMENTO DE IDENTIFICACIÓN</label>" +
                "   <div class='div-required'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes the document field and opens the referral-source question. Here the label and
        /// div-required are not wrapped in a field div, so the next fragment closes one level
        /// fewer.
        /// </summary>
        public string vwSeccion15
        {
            get
            {
                string vwSeccion1 = "" +
                "       <span class='form-required'>*</span>" +
                "   </div>" +
                "</div>" +
                "<label>" +
                "   ¿CÓMO NOS CONOCIÓ?</label>" +
                "<div class='div-required'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes the referral-source slot with a single closing tag, matching the unwrapped
        /// layout, then opens the transport question in the same unwrapped way.
        /// </summary>
        public string vwSeccion16
        {
            get
            {
                string vwSeccion1 = "" +
                "   <span class='form-required'>*</span>" +
                "</div>" +
                "<label>" +
                "   ¿QUÉ MEDIO DE TRANSPORTE USARÁ?</label>" +
                "<div class='div-required'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes the transport slot and the second column, then opens the third column with the
        /// address field.
        /// </summary>
        public string vwSeccion17
        {
            get
            {
                string vwSeccion1 = "" +
                "   <span class='form-required'>*</span>" +
                "   </div>" +
                "</div>" +
                "<div class='four columns webform borderColum'>" +
                "   <div>" +
                "<label>DIRECCIÓN</label><div class='div-required'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes the address field without adding the asterisk span, so no required marker appears
        /// beside it. It then opens the neighbourhood field.
        /// </summary>
        public string vwSeccion18
        {
            get
            {
                string vwSeccion1 = "" +
                "   </div>" +
                "</div>" +
                "<div>" +
                "   <label>BARRIO</label>" +
                "   <div class='div-required'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Same step, from neighbourhood to the ESTRATO field.
        /// </summary>
        public string vwSeccion19
        {
            get
            {
                string vwSeccion1 = "" +
                "       <span class='form-required'>*</span>" +
                "   </div>" +
                "</div>" +
                "<div>" +
                "<label>ESTRATO</label>" +
                "   <div class='div-required'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Same step, from ESTRATO to the telephone field.
        /// </summary>
        public string vwSeccion20
        {
            get
            {
                string vwSeccion1 = "" +
                "       <span class='form-required'>*</span>" +
                "   </div>" +
                "</div>" +
                "<div>" +
                "<label>TELÉFONO</label>" +
                "   <div class='div-required'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Like vwSeccion18, this closes without an asterisk, leaving the telephone field unmarked.
        /// It then opens the mobile field.
        /// </summary>
        public string vwSeccion21
        {
            get
            {
                string vwSeccion1 = "" +
                "   </div>" +
                "</div>" +
                "<div>" +
                "   <label>CELULAR</label>" +
                "   <div class='div-required'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Same step, from the mobile field to the emergency contact field.
        /// </summary>
        public string vwSeccion22
        {
            get
            {
                string vwSeccion1 = "" +
                "       <span class='form-required'>*</span>" +
                "   </div>" +
                "</div>" +
                "<div>" +
                "<label>EN CASO DE EMERGENCIA LLAMAR A</label>" +
                "   <div class='div-required'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Ends one input slot and opens a second div-required under the same emergency contact
        /// label. That gives two slots under one label, each followed by an asterisk; vwSeccion24
        /// adds the second one.
        /// </summary>
        public string vwSeccion23
        {
            get
            {
                string vwSeccion1 = "" +
                "<span class='form-required'>*</span>" +
                "</div>" +
                "<div class='div-required'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes the second emergency slot without opening a new field; vwSeccion25 starts the
        /// next one.
        /// </summary>
        public string vwSeccion24
        {
            get
            {
                string vwSeccion1 = "" +
                "<span class='form-required'>*</span>" +
                "</div>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Opens the employee identification field as a bare label plus div-required, with no field
        /// div around them.
        /// </summary>
        public string vwSeccion25
        {
            get
            {
                string vwSeccion1 = "" +
                "<label>IDENTIFICACIÓN EMPLEADO</label>" +
                "<div class='div-required'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes the employee identification slot with its asterisk.
        /// </summary>
        public string vwSeccion26
        {
            get
            {
                string vwSeccion1 = "" +
                "<span class='form-required'>*</span>" +
                "</div>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes the last field div, the third column and the form row. It then opens a full-width
        /// centered block with the first-time gym question, and leaves its first radio item open.
        /// </summary>
        public string vwSeccion27
        {
            get
            {
                string vwSeccion1 = "" +
                "       </div>" +
                "   </div>" +
                "</div>" +
                "<div class='FormCentrado' style='width: 100%'>" +
                "   <div style='display: -webkit-inline-box'>" +
                "       <label style='margin: 12px 0px;'>" +
                "           ¿ES LA PRIMERA VEZ QUE VA A ASISTIR A UN GIMNASIO?" +
                "       </label>" +
                "       <div style='display: -webkit-inline-box'>" +
                "           <div class='form-item form-type-radio form-item-submitted-step-two-region-personal-male'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes the first answer's radio item and opens the second, which vwSeccion29 closes.
        /// </summary>
        public string vwSeccion28
        {
            get
            {
                return "</div>" +
                       "<div class='form-item form-type-radio form-item-submitted-step-two-region-personal-male'>";
            }
        }

        /// <summary>
        /// Closes the second radio item and both inline boxes around the question. It then opens
        /// one more inline box with a radio item, which vwSeccion30 closes.
        /// </summary>
        public string vwSeccion29
        {
            get
            {
                string vwSeccion1 = "" +
                "       </div>" +
                "   </div>" +
                "</div>" +
                "<div style='display: -webkit-inline-box'>" +
                "   <div class='form-item form-type-radio form-item-submitted-step-two-region-personal-male'>";
                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes that radio item and its box, adds the terms link to Terminos.aspx (opened in a
        /// new tab) and closes the centered block. It then opens the buttons row with a two-item
        /// navlist whose second item is active. The row's column div is left open for content
        /// written before vwSeccion31.
        /// </summary>
        public string vwSeccion30
        {
            get
            {
                string vwSeccion1 = "" +
                "   </div>" +
                "</div>" +
                "<br /><br />" +
                "<label class='option' style='margin: 0px auto; width: 100%;'>" +
                "   <small id='linkterminos'>" +
                "       <a href='Terminos.aspx' target='_blank'>" +
                "           <u>CONTRATO, AUTORIZACIÓN Y POLÍTICA DE TRATAMIENTO DE DATOS</u>" +
                "       </a>" +
                "   </small>" +
                "</label>" +
                "</div>" +
                "<div class='row webform-buttons'>"+
                "   <div class='twelve columns'>"+
                "       <nav id='navlist'>" +
                "           <ul>"+
                "               <li class='inactive'></li>" +
                "               <li class='active'></li>" +
                "           </ul>"+
                "       </nav>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes the buttons column and row, the form container and the article, then the wrappers
        /// opened in vwSeccion2, out to the ng-app div.
        /// </summary>
        public string vwSeccion31
        {
            get
            {
                string vwSeccion1 = "" +
                "                               </div>" +
                "                           </div>" +
                "                       </div>" +
                "                   </article>" +
                "               </div>" +
                "           </div>" +
                "       </div>" +
                "   </div>" +
                "</div>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// An empty breadcrumb bar with a fixed height of 78px. It only reserves vertical space and
        /// holds no links.
        /// </summary>
        public string vwBreadCrum
        {
            get
            {
                return "" +
                    "<div id='Breadcrumbs' class='grey lighten-4' style='height:78px;'>" +
                    "</div>";
            }
        }


        //Allenor


        public string vwAllenorSeccion1
        {
            get
            {
                // Opens a card. vwAllenorSeccion2 closes it.
                return "" +
                    "<div class='card'>" + 
                        "<div class='card-content'>";
            }
        }

        /// <summary>
        /// Closes the card-content div and the card div opened by vwAllenorSeccion1. Written
        /// without it first, these tags would close whatever parents are currently open.
        /// </summary>
        public string vwAllenorSeccion2
        {
            get
            {
                return "" +
                        "</div>"+
                    "</div>";
            }
        }


        /// <summary>
        /// Photo capture block built around the canvas canvFoto. The upload input's onchange passes
        /// its own id and canvFoto to subirFoto. The camera button passes vidCamara and
        /// divModalFoto to EncenderCamara, the modal's button passes the video, canvas and modal
        /// ids to tomarFoto, and the close link calls apagarWebcam. These handlers are page script
        /// that receives the ids as strings, so renaming an element here means changing the
        /// matching argument too.
        /// </summary>
        public string vwAllenorFoto
        {
            get
            {
                return "" +
               "<div class='col m12 s12'>" +
               "   <div class='row'>" +
               "       <div class='input-field col m12 s12'>" +
               "           <canvas id='canvFoto' title='foto'></canvas>" +
               "          </div>" +
               "   </div>" +
               "   <div class='row'>" +
               "       <div class='input-field col m6 s6 tooltipped' style='margin-left:-14px;' data-position='bottom'  data-delay='50' data-tooltip='Tomar foto'>" +
               "           <a id='btnTomarFoto' onclick='EncenderCamara(\"vidCamara\",\"divModalFoto\")' class='waves-effect waves-light btn grey' >" +
               "               <i class='mdi-image-photo-camera'></i>" +
               "           </a>" +
               "       </div>" +
               "       <div class='input-field file-field btn col amber m4 s6 tooltipped OpHabilitada' data-position='bottom' data-delay='50' data-tooltip='Subir foto' style='margin-left:-14px;width:82px;'><i class='mdi-file-file-upload' ></i>" +        
               "           <input class='input-file-foto btn' type='file' id='FileFoto' onchange='subirFoto(this.id, \"canvFoto\");'><span></span>" +
               "       </div>" +
               "   </div>" +
               "</div>" +

               "<div id='divModalFoto' class='modal modal-fixed-footer'>" +
               "   <div class='modal-content'>" +
               "       <div id='divContFoto'>" +
               "           <video id='vidCamara' autoplay></video>" +
               "           <div class='row'>" +
               "               <div class='input-fields'>" +
               "                   <a onclick='tomarFoto(\"vidCamara\", \"canvFoto\",\"divModalFoto\")' id='btnTomarFotoPaciente' class='waves-effect waves-light btn btn-large tooltipped light-blue' data-tooltip='Tomar foto' data-position='left' data-delay='50'>" +
               "                       <i class='mdi-image-photo-camera prefix'></i>" +
               "                   </a>" +
               "               </div>" +
               "           </div>" +
               "       </div>" +
               "   </div>" +
               "   <div class='modal-footer'>" +
               "       <a id='lnkCerrarModalFoto' onclick='apagarWebcam();' href='#!' class='modal-action modal-close waves-effect waves-light btn red darken-4'><span>Cerrar</span></a>" +
               "   </div>" +
               "</div>";

            }
        }

        public string vwAllenorContrato1
        {
            get
            {
                // Opens the contract modal. The contract body is written between this fragment and
                // vwAllenorContrato2.
                return "" +
                       "<div id='divContrato' class='modal modal-fixed-footer'>" +
                       "   <div class='modal-content'>";
            }
        }

        /// <summary>
        /// Closes the content area left open by vwAllenorContrato1 and adds a footer with a close
        /// link carrying the modal-close class. It then closes the modal div.
        /// </summary>
        public string vwAllenorContrato2
        {
            get
            {
                return "" +
                       "   </div>" +
                       "   <div class='modal-footer'>" +
                       "       <a id='lnkCerrarModalFoto' href='#!' class='modal-action modal-close waves-effect waves-light btn red darken-4'><span>Cerrar</span></a>" +
                       "   </div>" +
                       "</div>";
            }
        }



    }
}
