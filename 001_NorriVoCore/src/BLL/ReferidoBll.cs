/*
 * Manages referral records for gyms: it lists, looks up, creates and marks referral codes stored
 * in gim_Referido, and it can run a stored procedure that updates referral days. Every query opens
 * its own short-lived data context through instanciaOBJCn, which picks a gym-specific connection
 * when the instance was built with a non-zero gym number. Creating a referral follows a fixed
 * chain: it rejects self-referrals and emails that already belong to a user, generates a random
 * code, checks that the code is unused in any gym, checks that the email pair is unused in this
 * gym, and then inserts the row. Failures are reported as exceptions whose message is a short
 * numeric code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

using System.Data.SqlClient;
using System.Security.Cryptography;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    
    public class ReferidoBll
    {
        /// <summary>
        /// Selects the connection in instanciaOBJCn; zero means the default parameterless context,
        /// while query filters use their own gym parameter instead.
        /// </summary>
        private int _cdgimnasio = 0;        

        public ReferidoBll()
        {
            _cdgimnasio = 0;
        }

        public ReferidoBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Lists all referrals made by one referrer email in one gym, comparing both sides trimmed;
        /// rows with ref_Estado false are labelled "SIN USAR" and all others "USADO".
        /// </summary>
        public List<object> GetReferidosByCliente(string CorreoReferente, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.gim_Referido
                    .Where(refe => refe.ref_Correo_Refente.Trim() == CorreoReferente.Trim() && refe.cdgimnasio == cdgimnasio)
                    .Select(refe => new
                    {
                        FECHA = refe.ref_Fecha_Referido,
                        CODIGO = refe.ref_Codigo_Referido,
                        CORREO = refe.ref_Correo_Referido,
                        NOMBRE = refe.ref_Nombre_Referido,
                        ESTADO = (refe.ref_Estado == false)?"SIN USAR":"USADO",
                    }).ToList<object>();
            }
        }

        /// <summary>
        /// Returns the first row with this trimmed code in the given gym, or null when none
        /// matches.
        /// </summary>
        public gim_Referido GetReferidoByCodigoAndGym(string codigo, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.gim_Referido
                    .FirstOrDefault(p => p.ref_Codigo_Referido.Trim() == codigo.Trim()
                        && p.cdgimnasio == cdgimnasio);
            }
        }
       /// <summary>
       /// Same projection as GetReferidosByCliente but keeps only rows with ref_Estado true, so
       /// ESTADO here is always "ACTIVO".
       /// </summary>
       public List<object> GetReferidosByClienteExitoso(string CorreoReferente, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.gim_Referido
                    .Where(refe => refe.ref_Correo_Refente.Trim() == CorreoReferente.Trim() 
                        && refe.cdgimnasio == cdgimnasio
                        && refe.ref_Estado == true)
                    .Select(refe => new
                    {
                        FECHA = refe.ref_Fecha_Referido,
                        CODIGO = refe.ref_Codigo_Referido,
                        CORREO = refe.ref_Correo_Referido,
                        NOMBRE = refe.ref_Nombre_Referido,
                        ESTADO = (refe.ref_Estado == false) ? "INACTIVO" : "ACTIVO",
                    }).ToList<object>();
            }
        }

       /// <summary>
       /// Both date bounds are inclusive and compare full date-times, so an upper bound at midnight
       /// leaves out rows stamped later that same day.
       /// </summary>
       public List<object> GetReferidosByClienteYFecha(string CorreoReferente, int cdgimnasio,DateTime dtmFechaDesde,DateTime dtmFechaHasta)
       {
           using (AbstractEntityDataContext db = instanciaOBJCn())
           {
               return db.gim_Referido
                   .Where(refe => refe.ref_Correo_Refente.Trim() == CorreoReferente.Trim()
                       && refe.cdgimnasio == cdgimnasio
                       && refe.ref_Fecha_Referido >= dtmFechaDesde
                       && refe.ref_Fecha_Referido <= dtmFechaHasta)
                   .Select(refe => new
                   {
                       FECHA = refe.ref_Fecha_Referido,
                       CODIGO = refe.ref_Codigo_Referido,
                       CORREO = refe.ref_Correo_Referido,
                       NOMBRE = refe.ref_Nombre_Referido,
                       ESTADO = (refe.ref_Estado == false) ? "INACTIVO" : "ACTIVO",
                   }).ToList<object>();
           }
       }

        /// <summary>
        /// Searches the code across every gym, which lets referiramigo treat a code as taken if it
        /// is used anywhere.
        /// </summary>
        public gim_Referido GetReferidoByCodigo(string codigo)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.gim_Referido
                    .FirstOrDefault(p => p.ref_Codigo_Referido.Trim() == codigo.Trim());
            }
        }

        /// <summary>
        /// Returns true only when the code exists in this gym and is still unused (ref_Estado
        /// false); a used code or one from another gym gives false.
        /// </summary>
        public bool GetReferidoByCodigoRest(string codigo, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                gim_Referido obj = new gim_Referido();
                obj = db.gim_Referido.FirstOrDefault(p =>
                    p.ref_Codigo_Referido.Trim() == codigo.Trim() 
                    && p.cdgimnasio == cdgimnasio
                    && p.ref_Estado == false);

                if (obj == null)
                {
                    return false;
                }
                else {
                    return true;
                }
            }
        }

        /// <summary>
        /// Finds a row for this exact referred and referrer pair in one gym, whatever its
        /// ref_Estado, so an already-used pair also counts as a match.
        /// </summary>
        public gim_Referido GetReferidoByReferidor(string correo_referido, string correo_referidor, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.gim_Referido
                    .FirstOrDefault(p => 
                        p.ref_Correo_Referido.Trim() == correo_referido.Trim()
                        && p.ref_Correo_Refente.Trim() == correo_referidor.Trim()
                        && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Resolves the referrer by identification instead of email: gym clients are joined to
        /// referrals on client email equal to referrer email, and both sides are restricted to the
        /// same gym.
        /// </summary>
        public List<Referrs> GetReferidosByClienteApi(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.gim_clientes.Join(
                    db.gim_Referido,
                    cli => cli.cli_mail,
                    refe => refe.ref_Correo_Refente,
                    (cli, refe) =>
                    new { cli, refe })
                    .Where(x => x.cli.cli_identifi == Identificacion.Trim() 
                        && x.refe.cdgimnasio == cdgimnasio
                        && x.cli.cdgimnasio == cdgimnasio)
                    .Select(refe => new Referrs
                    {
                        Date = (refe.refe.ref_Fecha_Referido.Day.ToString() + "-" + refe.refe.ref_Fecha_Referido.Month.ToString() + "-" + refe.refe.ref_Fecha_Referido.Year.ToString()),
                        referrCode = refe.refe.ref_Codigo_Referido,
                        Email = refe.refe.ref_Correo_Referido,
                        Names = refe.refe.ref_Nombre_Referido,
                        State = (refe.refe.ref_Estado == false) ? "SIN USAR" : "USADO",
                    }                        
                        ).ToList<Referrs>();
            }
        }

        /// <summary>
        /// Stores every text field trimmed, stamps the current local time, and starts the referral
        /// as unused (ref_Estado false); it returns true once SubmitChanges completes without
        /// throwing.
        /// </summary>
        public bool InsertarReferido(string codigo, string correo_referidor, string correo_referido, string nombre_referido, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                gim_Referido obj = new gim_Referido();
                obj.ref_Codigo_Referido = codigo.Trim();
                obj.ref_Correo_Refente = correo_referidor.Trim();
                obj.ref_Correo_Referido = correo_referido.Trim();
                obj.ref_Nombre_Referido = nombre_referido.Trim();
                obj.ref_Fecha_Referido = System.DateTime.Now;
                obj.ref_Estado = false;
                obj.cdgimnasio = cdgimnasio;
                db.gim_Referido.InsertOnSubmit(obj);
                db.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Matches by code across all gyms and marks the first match as used. If no row has the
        /// code, nothing is changed and false is returned.
        /// </summary>
        public bool UpdateEstado(string codigo)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                gim_Referido obj = new gim_Referido();
                obj = db.gim_Referido
                    .FirstOrDefault(p => p.ref_Codigo_Referido.Trim() == codigo.Trim());
                if (obj == null)
                    return false;
                // Setting the flag again on a code that is already used still saves and returns
                // true.
                obj.ref_Estado = true;
                db.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Error codes are thrown as exception messages in this order: "010" self-referral, "011"
        /// email already a user, "014" generated code already exists, "012" pair already recorded,
        /// "013" insert reported false.
        /// </summary>
        public string referiramigo(string correoReferente, string correoReferido, string nombreReferido, int cdgimnasio)
        {
               // The comparison is exact and case-sensitive, so emails that differ only in letter
               // case or surrounding spaces pass this check.
               if(correoReferente == correoReferido)
                    throw new System.Exception("010"); //No se puede referir así mismo
            
                if (existeUsuario_SYLATOByEmail(correoReferido, cdgimnasio))
                    throw new System.Exception("011"); //El usuario que quiere referir ya está matriculado en SYLATO

                string codigo = ""; 
                gim_Referido referido = new gim_Referido();

                // The code is random, so a collision with an existing code makes the call fail
                // with "014" instead of producing a new code.
                codigo = generarCodigoReferido(correoReferido);

                referido = GetReferidoByCodigo(codigo.Trim());

                if (referido == null)
                {
                    // Arguments go in the order referred then referrer, matching
                    // GetReferidoByReferidor's parameters.
                    referido = GetReferidoByReferidor(correoReferido, correoReferente, cdgimnasio);

                    if (referido != null)
                        throw new System.Exception("012"); //El correo al que quiere referior ya está referido pendiente por reclamar
                    

                    if (InsertarReferido(codigo.Trim(), correoReferente, correoReferido, nombreReferido, cdgimnasio))
                    {
                        return codigo;                                  
                    }
                    else
                    {
                        throw new System.Exception("013"); //Se produgo error al guardar el referido
                    }
                }
                else
                {
                    throw new System.Exception("014"); //El codigo a guardar ya existe
                }
        }

        /// <summary>
        /// Same flow as referiramigo, except that the "011" check goes through
        /// existeUsuario_GSWAPI.
        /// </summary>
        public string referiramigoAPI(string correoReferente, string correoReferido, string nombreReferido, int cdgimnasio)
        {
            if (correoReferente == correoReferido)
                throw new System.Exception("010"); //No se puede referir así mismo

            if (existeUsuario_GSWAPI(correoReferido, cdgimnasio))
                throw new System.Exception("011"); //El usuario que quiere referir ya está matriculado en SYLATO

            string codigo = "";
            gim_Referido referido = new gim_Referido();

            codigo = generarCodigoReferido(correoReferido);

            referido = GetReferidoByCodigo(codigo.Trim());

            if (referido == null)
            {
                referido = GetReferidoByReferidor(correoReferido, correoReferente, cdgimnasio);

                if (referido != null)
                    throw new System.Exception("012"); //El correo al que quiere referior ya está referido pendiente por reclamar


                if (InsertarReferido(codigo.Trim(), correoReferente, correoReferido, nombreReferido, cdgimnasio))
                {
                    return codigo;
                }
                else
                {
                    throw new System.Exception("013"); //Se produgo error al guardar el referido
                }
            }
            else
            {
                throw new System.Exception("014"); //El codigo a guardar ya existe
            }
        }

        /// <summary>
        /// Builds a 10-character code from 36 uppercase letters and digits, using a cryptographic
        /// random generator one byte at a time.
        /// </summary>
        private string generarCodigoReferido(string correo)
        {
            const string caracteres = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            // 256 % 36 is 4, so limite is 252, which is 36 × 7; discarding bytes 252 to 255 makes
            // each of the 36 characters come from exactly 7 byte values, so no character is
            // favoured.
            int limite = 256 - (256 % caracteres.Length);
            char[] codigo = new char[10];
            byte[] buffer = new byte[1];

            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                int i = 0;
                while (i < codigo.Length)
                {
                    rng.GetBytes(buffer);
                    // A rejected byte leaves i unchanged, so the loop draws again until all 10
                    // positions are filled.
                    if (buffer[0] >= limite)
                        continue;
                    codigo[i++] = caracteres[buffer[0] % caracteres.Length];
                }
            }

            return new string(codigo);        
        }

        /// <summary>
        /// Reports a match if a user exists with this email as username, or else if a user exists
        /// whose identification equals the digits kept by extraerNumeros.
        /// </summary>
        public bool existeUsuario_SYLATO(string correo, string identificacion, int cdgimnasio)
        {            
            UsuariosBll _usuarios = new UsuariosBll(cdgimnasio);
            gim_usuarios obj = new gim_usuarios();

            obj = _usuarios.GetUsuarioByUsuario(correo.Trim());
            
            if (obj != null) return true;
            else
            {
                // Only the digits of the identification are kept: "CC 1.234.567" becomes 1234567,
                // and that number's string form is used for the lookup.
                obj = _usuarios.GetUsuarioByIdentificacion(extraerNumeros(identificacion).ToString());
                
                if (obj != null) return true;
                else return false;
            }
        }

        /// <summary>
        /// Checks the username only, with the email trimmed, through a UsuariosBll bound to the
        /// given gym.
        /// </summary>
        public bool existeUsuario_GSWAPI(string correo, int cdgimnasio)
        {
            UsuariosBll _usuarios = new UsuariosBll(cdgimnasio);
            gim_usuarios obj = new gim_usuarios();

            obj = _usuarios.GetUsuarioByUsuario(correo.Trim());

            if (obj != null) return true;
            else return false;
        }

        /// <summary>
        /// Concatenates the digits in the order they appear and ignores everything else; text with
        /// no digits yields 0, and an empty string also gives 0.
        /// </summary>
        public double extraerNumeros(string texto)
        {
            string numero = string.Empty;

            foreach (char c in texto)
            {
                if (Char.IsDigit(c))
                    numero += c;
            }

            double num = 0;
            if (numero.Length > 0)
                num = Convert.ToDouble(numero);

            return num;
        }

        /// <summary>
        /// Matches existeUsuario_GSWAPI and is the check that referiramigo uses.
        /// </summary>
        public bool existeUsuario_SYLATOByEmail(string correo, int cdgimnasio)
        {
            UsuariosBll _usuarios = new UsuariosBll(cdgimnasio);
            gim_usuarios obj = new gim_usuarios();

            obj = _usuarios.GetUsuarioByUsuario(correo.Trim());

            if (obj != null) return true;
            else return false; 
        }

        /// <summary>
        /// Every query method wraps the returned context in using, so each call gets and disposes
        /// its own context.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {                
                return new AbstractEntityDataContext();
            }
            else
            {                
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// Runs spActualizarDiasReferidos on the given gym's database and returns whatever result
        /// set it produces as a DataTable.
        /// </summary>
        public DataTable actualizarDiasReferidos(int cdgimnasio, string identificacion, int numerofactura, int sucursal, int dian, int? numeroplan, DateTime? dtmFechaAnterior, string usuario)
        {
            DataTable dtbResultado = new DataTable();
            try
            {
                // The data context is created only to read the gym's connection string; the
                // procedure itself runs on a separate plain SqlConnection.
                using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
                {
                    string strConnectionString = db.Connection.ConnectionString;
                    using (SqlConnection db2 = new SqlConnection(strConnectionString))
                    {
                        db2.Open();
                        using (SqlCommand cmd = new SqlCommand("spActualizarDiasReferidos", db2))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            // A timeout of 0 lets the command wait for the procedure with no time
                            // limit.
                            cmd.CommandTimeout = 0;
                            cmd.Parameters.AddWithValue("@cdgimnasio", @cdgimnasio);
                            cmd.Parameters.AddWithValue("@identificacion", identificacion);
                            cmd.Parameters.AddWithValue("@numerofactura", numerofactura);
                            cmd.Parameters.AddWithValue("@sucursal", sucursal);
                            cmd.Parameters.AddWithValue("@dian", dian);
                            cmd.Parameters.AddWithValue("@numeroplan", numeroplan);
                            cmd.Parameters.AddWithValue("@dtmFechaAnterior", dtmFechaAnterior);
                            cmd.Parameters.AddWithValue("@usuario", usuario);

                            // SqlDataAdapter.Fill runs the command and loads the first result set;
                            // a procedure that returns no rows leaves the table empty, not null.
                            new SqlDataAdapter(cmd).Fill(dtbResultado);
                            db2.Close();
                            db2.Dispose();
                            return dtbResultado;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure from opening the connection or running the procedure goes back to
                // the caller.
                throw e;
            }
        }
    }
}
