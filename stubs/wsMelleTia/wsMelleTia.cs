// Stand-in for the central platform's web service wsMelleTia.asmx (the maker's licence/accounts/sign-in
// server, not part of this repository). Only the operations of staff sign-in, of the member pages' menus and of the gym's modules
// (Empleado/Principal/Default.aspx.cs: ValidarUsuario, ConcurrencuaUsuarios), with the SOAP namespace and
// actions of the site's client (002_SolnotraNorriVo/src/wsMelleTia/wsMelleTiaSoap.cs):
//   ValidarLogueoUsuarioPorEmpresa: checks a user name or identification and password against the central
//     platform's users (tblUsuariosClientes in SYLATO_Admin) through UspTransaccionestblUsuariosClientes,
//     the password in the form the project's code stores it (nEncriptaDesdencripta.Encriptar).
//   PlanEmpresa: the licence. A licence server stand-in always refuses: no rows, whatever is asked.
//   ConsultarMenusClientes: the member area's menus; none are kept here (no rows).
//   InformacionEmpresas: the company's modules, from the central platform's companies (tblEmpresas).
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web.Services;
using NorriVo.Core.MelleTiaControler;

namespace wsMelleTia
{
    [WebService(Namespace = "http://www.provider.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class wsMelleTia : WebService
    {
        // intfkEstado of a user that is not active (UspTransaccionestblUsuariosClientes).
        private const int EstadoUsuarioInactivo = 18;

        /// <summary>
        /// One row: [0] bool, the user and password are valid for the company; [1] "intpkIdUsuario/strCedula"
        /// of the user when valid (the callers take the identification after the slash).
        /// </summary>
        [WebMethod]
        public DataTable ValidarLogueoUsuarioPorEmpresa(string strUsuario, string strClave, int idEmpresa)
        {
            string usuario = (strUsuario ?? "").Trim();
            string clave = new nEncriptaDesdencripta().Encriptar((strClave ?? "").Trim());

            DataRow usuarioValido = null;

            // By user name: the procedure's sign-in branch (user name and password, active users only).
            foreach (DataRow row in Procedimiento("IniciarSesion", usuario, clave, null, null).Rows)
            {
                if (Convert.ToInt32(row["intfkEstado"]) != EstadoUsuarioInactivo && Convert.ToInt32(row["intfkIdEmpresa"]) == idEmpresa)
                {
                    usuarioValido = row;
                    break;
                }
            }

            // By identification: the company's users with that identification, same password, active.
            if (usuarioValido == null)
            {
                foreach (DataRow row in Procedimiento("ListarPorCedulaYEmpresa", null, null, usuario, idEmpresa).Rows)
                {
                    if (Convert.ToString(row["strClave"]) == clave && Convert.ToInt32(row["intfkEstado"]) != EstadoUsuarioInactivo)
                    {
                        usuarioValido = row;
                        break;
                    }
                }
            }

            DataTable respuesta = new DataTable("ValidarLogueoUsuarioPorEmpresa");
            respuesta.Columns.Add("Validacion", typeof(bool));
            respuesta.Columns.Add("CodigoUsuario", typeof(string));
            if (usuarioValido != null)
            {
                respuesta.Rows.Add(true, usuarioValido["intpkIdUsuario"] + "/" + Convert.ToString(usuarioValido["strCedula"]).Trim());
            }
            else
            {
                respuesta.Rows.Add(false, "");
            }
            return respuesta;
        }

        /// <summary>
        /// The company's plan (licence): always no rows.
        /// </summary>
        [WebMethod]
        public DataTable PlanEmpresa(string strOperacion, int intfkIdEmpresa)
        {
            return new DataTable("PlanEmpresa");
        }

        /// <summary>
        /// The menus of the company's member area: the platform keeps none here, so no rows, with the columns
        /// the member master pages read (the menus built from them are empty).
        /// </summary>
        [WebMethod]
        public DataTable ConsultarMenusClientes(int IdEmpresa)
        {
            DataTable menus = new DataTable("ConsultarMenusClientes");
            menus.Columns.Add("intpkIdModulo", typeof(int));
            menus.Columns.Add("intfkIdPadre", typeof(int));
            menus.Columns.Add("NombreMenu", typeof(string));
            menus.Columns.Add("NombreFormulario", typeof(string));
            menus.Columns.Add("ClaseCss", typeof(string));
            return menus;
        }

        /// <summary>
        /// The company's modules (bitActualizacionDatos, bitClasesReservas, bitInformesGerenciales, bitCompras) from
        /// the central platform's companies (tblEmpresas in SYLATO_Admin); no row when the platform has no such company.
        /// </summary>
        [WebMethod]
        public DataTable InformacionEmpresas(string intIdEmpresa)
        {
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["strConexionMelleTia"].ConnectionString))
            using (SqlCommand cmd = new SqlCommand("SELECT bitActualizacionDatos, bitClasesReservas, bitInformesGerenciales, bitCompras FROM dbo.tblEmpresas WHERE intpkIdEmpresa = @intpkIdEmpresa", cn))
            {
                int id;
                cmd.Parameters.Add("@intpkIdEmpresa", SqlDbType.Int).Value = int.TryParse(intIdEmpresa, out id) ? id : 0;
                DataTable dt = new DataTable("InformacionEmpresas");
                new SqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        private static DataTable Procedimiento(string operacion, string nombreUsuario, string clave, string cedula, int? idEmpresa)
        {
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["strConexionMelleTia"].ConnectionString))
            using (SqlCommand cmd = new SqlCommand("UspTransaccionestblUsuariosClientes", cn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@Operacion", SqlDbType.VarChar, 50).Value = operacion;
                if (nombreUsuario != null)
                    cmd.Parameters.Add("@strNombreUsuario", SqlDbType.VarChar, 50).Value = nombreUsuario;
                if (clave != null)
                    cmd.Parameters.Add("@strClave", SqlDbType.VarChar, 50).Value = clave;
                if (cedula != null)
                    cmd.Parameters.Add("@strCedula", SqlDbType.VarChar).Value = cedula;
                if (idEmpresa.HasValue)
                    cmd.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = idEmpresa.Value;

                DataTable dt = new DataTable();
                new SqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }
    }
}
