/*
 * Serves the plan contract view and its JSON page methods in the same way as
 * Cliente_DescargaContratos_Contrato, whose SesionPermiteContrato decides access for Page_Load,
 * CargarReporte and Preguntas. CargarReporte reads the rows of spReporteContratoIndividual through
 * the local TablaDeInformesContratoIndividual and adds only the client's signature and fingerprint
 * from the contract detail. On this page, cont_firma_responsable is always sent as an empty string
 * and the rows carry no contract type code. CargarDatos supplies the gym header, and
 * cargarClientesGen gives staff a member search. Page_Load keeps the gym, member and contract ids
 * in Session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.IO;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using System.Data.SqlClient;
using System.Data;
using NorriVo.Core.Session;
using Solnotra.NorriVo.Cliente.DescargaContratos;
using System.Web.Services;

namespace Solnotra.NorriVo.Cliente.DescargaContratos
{
    public class Cliente_DescargaContratos_ContratoPlan : System.Web.UI.Page
    {
        /// <summary>
        /// These fields stay empty unless Page_Load's checks pass, and they hold the query values
        /// as text.
        /// </summary>
        public string varId = "";
        public string Nombre = "";
        public string idContrato = "";
        public string idcdgimnasio = "";
        public string strTipo = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Access is decided by the Contrato page's check: staff of the id gym, or the member
            // whose identification equals cli. The three keys must be present, and a non-numeric
            // id throws before the check runs.
            if (this.Page.Request.QueryString["id"] != null && this.Page.Request.QueryString["cli"] != null && this.Page.Request.QueryString["idC"] != null
                && Cliente_DescargaContratos_Contrato.SesionPermiteContrato(Convert.ToInt32(this.Page.Request.QueryString["id"]), this.Page.Request.QueryString["cli"]))
            {
                // Session keeps the three ids for later requests in the same session.
                Session["idGym"] = this.Page.Request.QueryString["id"].ToString();
                idcdgimnasio = this.Page.Request.QueryString["id"].ToString();
                Session["idCliente"] = this.Page.Request.QueryString["cli"].ToString();
                Session["idContrato"] = this.Page.Request.QueryString["idC"].ToString();
                idContrato = this.Page.Request.QueryString["idC"].ToString();
                varId = this.Page.Request.QueryString["cli"].ToString();
                // Underscores in T are replaced by spaces before display.
                strTipo = this.Page.Request.QueryString["T"].ToString().Replace("_", " ");

                ClientesBll clienteBll = new ClientesBll();
                gim_clientes cliente = new gim_clientes();

                // The member is searched by cli inside the gym from id; Nombre stays empty when no
                // member matches.
                cliente = clienteBll.GetClienteByIdentificacion(varId, Convert.ToInt32(idcdgimnasio));
                if (cliente != null)
                {
                    Nombre = cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido;
                }
            }
        }

        /// <summary>
        /// This method converts text to viewable format
        /// </summary>
        /// <param name="text">string</param>
        /// <param name="allow">bool</param>
        /// <returns></returns>
        public static string parsetext(string text, bool allow)
        {
            // Each space gains a following &nbsp; so runs of spaces survive HTML rendering; for
            // example, two spaces become " &nbsp; &nbsp;".
            StringBuilder str = new StringBuilder(text);
            str.Replace(" ", " &nbsp;");

            // Escaping runs after the space step and leaves the inserted entities intact, since
            // they contain none of the replaced characters. With allow true, markup passes
            // through.
            if (allow == false)
            {
                str.Replace("<", "&lt;");
                str.Replace(">", "&gt;");
                str.Replace("\"", "&quot;");
            }

            StringReader strRdr = new StringReader(str.ToString());

            StringWriter strWrtr = new StringWriter();

            // Each line split by ReadLine is followed by "<br>", so "x\ny" becomes "x<br>y<br>".
            while (strRdr.Peek() > -1)
            {
                string theLine = strRdr.ReadLine();
                strWrtr.Write(theLine + "<br>");
            }
            return strWrtr.GetStringBuilder().ToString();

        }

        /// <summary>
        /// The page script calls this static page method, and the list goes back as JSON.
        /// </summary>
        [WebMethod]
        public static List<LlenarReporte> CargarReporte(ConsultaReporte rpt)
        {
            ObjSession objso = new ObjSession();
            bool horario = true;
           
            List<LlenarReporte> reporte = new List<LlenarReporte>();
            // When the session is refused, the empty list comes back, just as it would for no
            // matching rows.
            if (!Cliente_DescargaContratos_Contrato.SesionPermiteContrato(rpt.cdgimnasio, rpt.identificacion)) return reporte;
            DataTable _Consulta = new DataTable("XD");
            ContratoBll BllContrato = new ContratoBll();
            _Consulta = TablaDeInformesContratoIndividual(rpt.cdgimnasio, rpt.identificacion, rpt.sucursales, rpt.tipocontrato, rpt.idContrato);


            foreach (DataRow q in _Consulta.Rows)
            {

                gim_detalle_contrato _gimDetalle = new gim_detalle_contrato();
                LlenarReporte LlenaReporte = new LlenarReporte();
                LlenaReporte.CONTRATO = q["CONTRATO"].ToString();
                // The signing date is parsed from its text and shown in the server culture's short
                // form.
                LlenaReporte.FECHA = Convert.ToDateTime(q["FECHA_FIRMA"].ToString()).ToShortDateString();
                LlenaReporte.ID = q["ID"].ToString();
                LlenaReporte.NOMBRE = q["NOMBRE"].ToString();
                LlenaReporte.NUMEROPLAN = q["NUMERO"].ToString();
                LlenaReporte.TIPOCONTRATO = q["tipo_contrato"].ToString();
                LlenaReporte.TIPOFIRMA = q["TIPO"].ToString();
                LlenaReporte.TIPOPLAN = q["TIPO_PLAN"].ToString();
                LlenaReporte.SUCURSAL = q["SUCURSAL"].ToString();
                LlenaReporte.TEXTO_CONTRATO = q["TEXTO_CONTRATO"].ToString();
                // contra is passed through as text; this page does not load the header contract it
                // points to.
                LlenaReporte.contra = q["contra"].ToString();

                string TextImage = "";
                string TextHuella = "";
                string textFirmaResponsable = "";
                if (horario)
                {

                    // Only the detail of the row's CONTRATO is read, with one call per row, since
                    // horario is set to true and never changed.
                    _gimDetalle = BllContrato.ContratoDetalleGym(rpt.cdgimnasio, Convert.ToInt32(q["CONTRATO"].ToString()));
                    if (_gimDetalle.dtcont_firma_cliente != null)
                    {
                        // Signature and fingerprint bytes become Base64 text, and absent ones stay
                        // as empty strings.
                        byte[] array2 = _gimDetalle.dtcont_firma_cliente.ToArray();
                        TextImage = Convert.ToBase64String(array2);
                    }
                    if (_gimDetalle.dtcont_huella_cliente != null)
                    {
                        byte[] array3 = _gimDetalle.dtcont_huella_cliente.ToArray();
                        TextHuella = Convert.ToBase64String(array3);
                    }

                }
                LlenaReporte.FIRMA_CLIENTE = TextImage;
                LlenaReporte.Huella_Cliente = TextHuella;
                LlenaReporte.Title = q["Title"].ToString();
                // This is always the empty string on this page.
                LlenaReporte.cont_firma_responsable = textFirmaResponsable;
                reporte.Add(LlenaReporte);
            }

            return reporte;
        }

        /// <summary>
        /// Row shape sent to the browser; unlike the Contrato page's version, it has no
        /// contractType.
        /// </summary>
        public class LlenarReporte
        {
            public string ID { get; set; }
            public string NOMBRE { get; set; }
            public string CONTRATO { get; set; }
            public string FECHA { get; set; }
            public string TIPOPLAN { get; set; }
            public string NUMEROPLAN { get; set; }
            public string TIPOCONTRATO { get; set; }
            public string TIPOFIRMA { get; set; }
            public string SUCURSAL { get; set; }
            public string TEXTO_CONTRATO { get; set; }
            public string FIRMA_CLIENTE { get; set; }
            public string Huella_Cliente { get; set; }
            public string Title { get; set; }
            public string cont_firma_responsable { get; set; }
            public string contra { get; set; }
        }

        /// <summary>
        /// Request body of CargarReporte; its identificacion and cdgimnasio also feed the session
        /// check.
        /// </summary>
        public class ConsultaReporte
        {
            public string Fechadesde { get; set; }
            public string Fechahasta { get; set; }
            public string identificacion { get; set; }
            public int sucursales { get; set; }
            public int tipocontrato { get; set; }
            public int idContrato { get; set; }
            public int cdgimnasio { get; set; }
        }

        /// <summary>
        /// Returns one header item with the gym's name, gim_nit, phone, address and logo URL, plus
        /// the server's current date and time.
        /// </summary>
        [WebMethod]
        public static List<Datos> CargarDatos(int cdgimnasio)
        {
            List<Datos> MostrarGym = new List<Datos>();
            GimnasioBll BllGym = new GimnasioBll();
            gim_gimnasio gimnasioLogo = new gim_gimnasio();

            gimnasioLogo = BllGym.GetGymById(cdgimnasio);
            Datos data = new Datos();
            data.EMPRESA = gimnasioLogo.gim_nombre_gimnasio;
            data.FECHA = DateTime.Now.ToShortDateString();
            data.HORA = DateTime.Now.ToShortTimeString();
            data.NIT = gimnasioLogo.gim_nit;
            data.TELEFONO = gimnasioLogo.gim_telefono;
            data.DIRECCION = gimnasioLogo.gim_direccion;
            string Urllogo = "";
            // A null logo URL is sent as an empty string.
            if (gimnasioLogo.url_imagen != null)
            {
                Urllogo = gimnasioLogo.url_imagen;
            }
            data.LOGO = Urllogo;
            MostrarGym.Add(data);
            return MostrarGym;
        }

        public class Datos
        {
            public string EMPRESA { get; set; }
            public string NIT { get; set; }
            public string FECHA { get; set; }
            public string HORA { get; set; }
            public string TELEFONO { get; set; }
            public string DIRECCION { get; set; }
            public string LOGO { get; set; }
        }


        /// <summary>
        /// Staff-only search: a missing Empleado session throws "DeadSession", and results come
        /// only from the staff member's gym.
        /// </summary>
        [WebMethod]
        public static List<gim_clientes> cargarClientesGen(string cc)
        {
            ObjSession objson = new ObjSession();
            objson = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objson == null) throw new Exception("DeadSession");
            ClientesBll clienteBll = new ClientesBll();
            List<gim_clientes> clientes = clienteBll.getConsultaCliente(cc, objson.cdgimnasio);
            return clientes;
        }

        [WebMethod]
        public static List<Preg> Preguntas(int cdcontrato, int cdgimnasio)
        {

            ContratoBll BLLcontrato = new ContratoBll();
            List<Preg> Preguntas = new List<Preg>();
            // The contract detail supplies the owner's document for the access check, so it is
            // read before the questions; no detail means an empty list.
            gim_detalle_contrato detalle = BLLcontrato.ContratoDetalleGym(cdgimnasio, cdcontrato);
            // The owner's document, as a long written out as text, must match the member session's
            // trimmed identification, unless a staff session of the same gym is present.
            if (detalle == null || !Cliente_DescargaContratos_Contrato.SesionPermiteContrato(cdgimnasio, ((long)detalle.dtcont_doc_cliente).ToString())) return Preguntas;
            DataTable mostrarPreg = new DataTable("tablaresultado");

            mostrarPreg = BLLcontrato.getPreguntasDetalleIndividual(cdgimnasio, cdcontrato);
            foreach (DataRow q in mostrarPreg.Rows)
            {
                Preg _TPR = new Preg();
                _TPR.Contrato = q["Contrato"].ToString();
                _TPR.Pregunta = q["Pregunta"].ToString();
                _TPR.Respuesta = q["Respuesta"].ToString();
                Preguntas.Add(_TPR);
            }
            return Preguntas;
        }

        public class Preg
        {
            public string Contrato { get; set; }
            public string Pregunta { get; set; }
            public string Respuesta { get; set; }
        }


        /// <summary>
        /// Returns every row of spReporteContratoIndividual for the five filters, as a table
        /// renamed "Resultado".
        /// </summary>
        public static DataTable TablaDeInformesContratoIndividual(int cdgimnasio, string identificacion, int sucursales, int tipocontrato, int codContrato)
        {
            AbstractEntityDataContext connection = new AbstractEntityDataContext();
            string strCadenaConexion = connection.Connection.ConnectionString;
            SqlConnection sqlCon = new SqlConnection(strCadenaConexion);

            //Creando tabla Datatable
            DataTable _Consulta = new DataTable("XD");

            SqlCommand sqlComand = new SqlCommand("spReporteContratoIndividual", sqlCon);
            sqlComand.CommandType = CommandType.StoredProcedure;
            // A value of 0 means the command has no timeout.
            sqlComand.CommandTimeout = 0;
            sqlComand.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
            sqlComand.Parameters.AddWithValue("@strUsuarioInicial", identificacion);
            sqlComand.Parameters.AddWithValue("@intSucursal", sucursales);
            sqlComand.Parameters.AddWithValue("@intTipoContrato", tipocontrato);
            sqlComand.Parameters.AddWithValue("@codContrato", codContrato);

            SqlDataAdapter sqlData = new SqlDataAdapter(sqlComand);
            // The adapter opens and closes the connection around Fill, and explicit disposal
            // follows.
            sqlData.Fill(_Consulta);
            _Consulta.TableName = "Resultado";
            sqlData.Dispose();
            sqlComand.Dispose();
            sqlCon.Close();
            sqlCon.Dispose();
            return _Consulta;
        }

    }
}
