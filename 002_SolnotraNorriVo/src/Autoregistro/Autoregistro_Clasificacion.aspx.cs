/*
 * Runs the initial health survey step of self-registration for a client who is already in session.
 * Page_PreInit picks the theme and master page, either from the gym Id in the query string or from
 * the "Tema" session object. Page_Load reads Session["Cliente"] and first sends the client to any
 * registration step that is still unfinished. It then shows the client's name and photo and loads
 * the survey questions into listAnamnesis. The next-button click refuses to run if a survey
 * already exists. Otherwise it creates the survey record, saves the answers sent back in the
 * hidden fields, and sets the client's high-risk flag from them. It then moves registration step 1
 * on to the medical appointment page and redirects there.
 */
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Autoregistro
{

    public partial class Autoregistro_Clasificacion : System.Web.UI.Page
    {
        /// <summary>
        /// Public so the page markup can read the questions. It is filled only on a full Page_Load
        /// that gets past the session and client checks.
        /// </summary>
        public List<tblAnamnesis> listAnamnesis = new List<tblAnamnesis>();
        protected void Page_PreInit(object sender, EventArgs e)
        {
            try
            {
                ObjSession objTema = new ObjSession();
                ObjSession objAux = new ObjSession();
                // If no "Tema" entry exists, objAux is null and the next access throws. The catch
                // then falls back to the default theme and master page.
                objAux = (ObjSession)new System.Web.UI.Page().Session["Tema"];
                if (Request.QueryString["Id"] == null)
                {
                    if (objAux.TemaSession != "Tema_DralaTix")
                    {
                        Theme = "";
                        this.MasterPageFile = "~/master pages/Cliente_Gymsoft.master";
                    }
                }
                else
                {
                    objTema.Asignar_Tema(Convert.ToInt32(Request.QueryString["Id"]));
                    // Theme ends up either empty or exactly "Tema_DralaTix", and the master page
                    // is chosen from that value.
                    Theme = objTema.Seleccionar_Tema() != "Tema_DralaTix" ? "" : "Tema_DralaTix";
                    if (Theme == "Tema_DralaTix")
                        this.MasterPageFile = "~/master pages/Cliente.master";
                    else
                        this.MasterPageFile = "~/master pages/Cliente_Gymsoft.master";
                }
            }
            catch (Exception ex)
            {
                Theme = "";
                this.MasterPageFile = "~/master pages/Cliente_Gymsoft.master";
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                //Se valida Que la sesion del cliente este activa
                if (Session["Cliente"] == null)
                {
                    return;
                }
                ObjSession objTema = new ObjSession();
                ObjSession objCliente = new ObjSession();
                objCliente = (ObjSession)Session["Cliente"];
                objTema.cdgimnasio = objCliente.cdgimnasio;
                // objCliente is the same object held in Session["Cliente"], so this assignment
                // changes the session value directly.
                objCliente.TemaSession = Theme;
                objCliente = (ObjSession)Session["Cliente"];
                objTema.TemaSession = "";
                objTema.cdgimnasio = objCliente.cdgimnasio;

                // The stored "Tema" object carries only the gym and an empty theme name, which is
                // what Page_PreInit checks on later requests.
                Session["Tema"] = objTema;
                //********************************************
                //Redirecciona al paso de registro que no ha terminado el cliente
                if (!objCliente.terminoRegistroGymsoft(objCliente.IdentificacionUsuario, objCliente.cdgimnasio))
                {
                    // The current path is passed so the step logic can compare it with the pending
                    // step. When it reports true, loading stops here.
                    if (objCliente.redireccionarAlPasoRegistro(objCliente.IdentificacionUsuario, objCliente.cdgimnasio, System.Web.HttpContext.Current.Request.Url.AbsolutePath))
                        return;
                }
                //********************************************
                ClientesBll objClientesBll = new ClientesBll();
                gim_clientes dato = new gim_clientes();
                dato = objClientesBll.GetClienteByIdentificacion(objCliente.IdentificacionUsuario, objCliente.cdgimnasio);
                if (dato == null)
                    throw new Exception("El cliente no existe");
                // A client with no photo gets an empty array, so hdFoto holds an empty string
                // instead of failing.
                byte[] imageByteData = dato.cli_foto == null ? new byte[0] : dato.cli_foto.ToArray();
                string imageBase64Data = Convert.ToBase64String(imageByteData);
                AnamnesisBll objAnamnesisBll = new AnamnesisBll(dato.cdgimnasio);

                hdFoto.Value = imageBase64Data;
                txtNombreCliente.Text = dato.cli_nombres + " " + dato.cli_primer_apellido + " " + dato.cli_segundo_apellido;
                listAnamnesis = objAnamnesisBll.listarPreguntas(dato.cdgimnasio);
                // Without configured questions the button is hidden and the throw puts the message
                // into hdMensajeError.
                if (listAnamnesis.Count == 0)
                {
                    btnSiguiente.Visible = false;
                    throw new Exception("No existe configuración de encuesta inicial");
                }
                Session["Cliente"] = objCliente;
                //********************************************
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        protected void btnSiguiente_Click(object sender, EventArgs e)
        {
            try
            {
                //Se valida Que la sesion del cliente este activa
                if (Session["Cliente"] == null)
                {
                    Response.Redirect("~/Default.aspx", false);
                    return;
                }
                else
                {
                    ObjSession bClienteSesion = (ObjSession)Session["Cliente"];
                    EncuestaInicialBll _encuestaInicial = new EncuestaInicialBll();

                    System.Data.DataTable dt = new System.Data.DataTable();
                    dt = _encuestaInicial.consultarAnamnesis(bClienteSesion.cdgimnasio, bClienteSesion.IdSucursal, bClienteSesion.IdentificacionUsuario);

                    // Any existing survey row for this gym, branch and client stops the flow, so
                    // answers are never added to an earlier survey.
                    if (dt.Rows.Count > 0)
                    {
                        // si existe registro e ingresa por este flujo, se estara dañando la data, por lo tanto no debe continuar
                        throw new Exception("Usted ya tiene encuesta inicial");
                    }

                    //*******************************************************************************
                    //Crear un registro para la encuesta inicial
                    tblEncuestaInicial oMdlEncuestaInicial = new tblEncuestaInicial();

                    oMdlEncuestaInicial.strIdCliente = bClienteSesion.IdentificacionUsuario;
                    oMdlEncuestaInicial.intIdSucursal = bClienteSesion.IdSucursal;
                    oMdlEncuestaInicial.intEmpresa = bClienteSesion.cdgimnasio;


                    oMdlEncuestaInicial.bitActivo = true;
                    oMdlEncuestaInicial.datFechaCreacion = DateTime.Now;
                    oMdlEncuestaInicial.strUsuarioCreacion = "Auto registro cliente";
                    // The survey record must exist first, because its returned id links the
                    // answers saved below.
                    int idEncuestaInicial = _encuestaInicial.insertarEncuestaInicial(oMdlEncuestaInicial);
                    //*******************************************************************************
                    string aEncuestas = hdEncuesta.Value;
                    // Each hdEncuesta item is expected to be "key:answer". Only the text before
                    // the colon is compared with the comma-separated entries of hdRespuestas.
                    String[] arrayTemp = aEncuestas.Split(',');
                    string aRespuestas = hdRespuestas.Value;


                    _encuestaInicial.insertarRespuestasAnamnesis(bClienteSesion.cdgimnasio, "Auto registro cliente", idEncuestaInicial, aEncuestas, aRespuestas);

                    //*******************************************************************************
                    //Actualizar la variable `cli_altoRiesgo`
                    bool blnAltoRiesgo = false;
                    foreach (var item in arrayTemp)
                    {
                        // Example: hdEncuesta "3:Si,5:No" and hdRespuestas "3, 7". Item "3:Si" has
                        // key "3", which matches the trimmed "3", and its answer is "Si", so the
                        // client is high risk. The comparison is exact and case-sensitive, and the
                        // && skips the colon index whenever the key does not match.
                        if (aRespuestas.Split(',').Select(p => p.Trim()).Contains(item.Split(':')[0].Trim()) && item.Split(':')[1] == "Si")
                        {
                            blnAltoRiesgo = true;
                            break;
                        }
                    }
                    ClientesBll objClientesBll = new ClientesBll();
                    gim_clientes dato = objClientesBll.GetClienteByIdentificacion(bClienteSesion.IdentificacionUsuario, bClienteSesion.cdgimnasio);
                    dato.cli_altoRiesgo = blnAltoRiesgo;
                    // The flag is always written, so a client whose answers contain no matching
                    // "Si" is set back to false.
                    objClientesBll.UpdateCliente(dato);
                    //*******************************************

                    //ACTUALIZAR PASO WIZZARD
                    //Al realizar el submit se guarda el paso del registro del cliente en la encuesta inicial, se define el link de siguiente paso y este guarda
                    PasosRegistroBll objPasosRegistroBll = new PasosRegistroBll();
                    gim_Pasos_Registro paso_registro = new gim_Pasos_Registro();
                    // This reads the step 1 record created when the account was activated and
                    // points it at the next page, so unfinished registrations resume there.
                    paso_registro = objPasosRegistroBll.GetPaso(dato.cli_identifi, 1, dato.cdgimnasio);
                    paso_registro.pr_str_URL = "~/Cliente/ReservaCitaMedica.aspx";
                    objPasosRegistroBll.Update(paso_registro);
                    Response.Redirect("~/Cliente/ReservaCitaMedica.aspx", false);
                    //*******************************************************************************


                }


            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
    }
}
