/*
 * Builds authentication blocks for three payment web service clients and provides hex hashing
 * helpers. The session-based methods read a string array stored under "DatosPago": identifier at
 * index 0, transactional key at 1, MD5 key at 2 and seed at 3. They derive tranKey as the SHA-1
 * hex of the seed followed by the transactional key. The transaction-based methods instead load
 * the stored credentials of an existing transaction by reference and generate a fresh UTC seed.
 * The session array must be set before any session-based member is called; if the entry is
 * missing, the cast yields null and the indexing throws.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Security.Cryptography;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
namespace Solnotra.NorriVo.AppCode.Pagos
{
    public class Autenticacion
    {
        
        /// <summary>
        /// Reads index 0 of the session DatosPago array, the same value the autenticar methods put
        /// in login.
        /// </summary>
        public string GetIdentificador
        {
            get
            {
                var temp = new Page();
                string[] arrDatos = (string[])temp.Session["DatosPago"];
                return arrDatos[0];
            }

        }

        /// <summary>
        /// Returns index 1 of the session array as stored; this is the raw transactional key that
        /// the autenticar methods hash together with the seed into tranKey.
        /// </summary>
        public string GetTranKey
        {
            get
            {
                var temp = new Page();
                string[] arrDatos = (string[])temp.Session["DatosPago"];
                return arrDatos[1];

            }
        }

        /// <summary>
        /// Returns index 2 of the same session array, with no hashing applied.
        /// </summary>
        public string GetMD5
        {
            get
            {
                Page temp = new Page();
                string[] arrDatos = (string[])temp.Session["DatosPago"];
                return arrDatos[2];
            }

        }

      
        
        #region conexion a pasarela
        /// <summary>
        /// The AIM client gets the hash string as its UTF-8 bytes rather than as text, and its seed
        /// is parsed into a DateTime. arrDatos[3] must therefore be a date string that
        /// Convert.ToDateTime accepts under the current culture, or a FormatException is thrown.
        /// </summary>
        public wsAIM_P2P.Authentication autenticarP2P(decimal valor, int cdgimnasio,int IdSucursal)
        {


            if (!asignarDatos(valor, cdgimnasio, IdSucursal))
                return null;

            var temp = new Page();
            var arrDatos = (string[])temp.Session["DatosPago"];

            // Order matters: seed first, then key. For seed S and key K the result is the
            // 40-character lowercase hex of SHA-1(S+K), and the same S is sent as seed.
            string tranKey = getSHA1(arrDatos[3] + arrDatos[1]);

            wsAIM_P2P.Authentication auth = new wsAIM_P2P.Authentication();
            auth.login = new wsAIM_P2P.Auth { login = arrDatos[0], tranKey = System.Text.Encoding.UTF8.GetBytes(tranKey), seed = Convert.ToDateTime(arrDatos[3]) };

            return auth;
        }

        /// <summary>
        /// Same derivation as autenticarP2P, but this client takes tranKey and seed as plain
        /// strings, so the seed text at index 3 is passed through unparsed.
        /// </summary>
        public wsPSE_P2P.Authentication autenticarPSE(decimal valor, int cdgimnasio,int IdSucursal)
        {


            if (!asignarDatos(valor, cdgimnasio,IdSucursal))
                return null;

            var temp = new Page();
            var arrDatos = (string[])temp.Session["DatosPago"];

            string tranKey = getSHA1(arrDatos[3] + arrDatos[1]);

            wsPSE_P2P.Authentication auth = new wsPSE_P2P.Authentication();
            auth.login = arrDatos[0];
            auth.tranKey = tranKey;
            auth.seed = arrDatos[3];

            return auth;
        }

        /// <summary>
        /// Identical to autenticarPSE apart from the client type being built.
        /// </summary>
        public wsTUYA_P2P.Authentication autenticarTUYA(decimal valor, int cdgimnasio, int Idsucursal)
        {
            if (!asignarDatos(valor, cdgimnasio,Idsucursal))
                return null;

            var temp = new Page();
            var arrDatos = (string[])temp.Session["DatosPago"];

            string tranKey = getSHA1(arrDatos[3] + arrDatos[1]);

            wsTUYA_P2P.Authentication auth = new wsTUYA_P2P.Authentication();
            auth.login = arrDatos[0];
            auth.tranKey = tranKey;
            auth.seed = arrDatos[3];

            return auth;
        }

        /// <summary>
        /// Does not touch the session: the identifier and transactional key come from the
        /// transaction stored under referencia for gimnasio cdgimnasio. Returns null when no such
        /// transaction exists.
        /// </summary>
        public wsPSE_P2P.Authentication autenticarTransaccionPSE(string referencia, int cdgimnasio)
        {
            PEL_Transaccion tran = new PEL_Transaccion();
            PEL_TransaccionesBll trn = new PEL_TransaccionesBll(cdgimnasio);
            tran = trn.GetTransactionByReferencia(referencia, cdgimnasio);

            if (tran == null)
                return null;

            // Trim strips padding from the stored values before hashing; a null field makes Trim
            // throw NullReferenceException.
            var identificador = tran.tran_Identificador.Trim();
            var llaveTransaccional = tran.tran_LlaveTransaccional.Trim();
            var llaveMD5 = tran.tran_LlaveMD5.Trim();

            // The "s" format gives a sortable yyyy-MM-ddTHH:mm:ss string with no zone suffix. The
            // invariant culture keeps the digits and separators independent of the server locale.
            // The identical string is both hashed and sent as seed.
            string seed = DateTime.UtcNow.ToString("s", System.Globalization.CultureInfo.InvariantCulture);
            string tranKey = getSHA1(seed + llaveTransaccional);

            wsPSE_P2P.Authentication auth = new wsPSE_P2P.Authentication();
            auth.login = identificador;
            auth.tranKey = tranKey;
            auth.seed = seed;

            return auth;
        }

        /// <summary>
        /// Same flow as autenticarTransaccionPSE, producing a TUYA authentication block instead.
        /// </summary>
        public wsTUYA_P2P.Authentication autenticarTransaccionTUYA(string referencia, int cdgimnasio)
        {
            PEL_Transaccion tran = new PEL_Transaccion();
            PEL_TransaccionesBll trn = new PEL_TransaccionesBll(cdgimnasio);
            tran = trn.GetTransactionByReferencia(referencia, cdgimnasio);

            if (tran == null)
                return null;

            var identificador = tran.tran_Identificador.Trim();
            var llaveTransaccional = tran.tran_LlaveTransaccional.Trim();
            var llaveMD5 = tran.tran_LlaveMD5.Trim();

     

            string seed = DateTime.UtcNow.ToString("s", System.Globalization.CultureInfo.InvariantCulture);
            string tranKey = getSHA1(seed + llaveTransaccional);

            wsTUYA_P2P.Authentication auth = new wsTUYA_P2P.Authentication();
            auth.login = identificador;
            auth.tranKey = tranKey;
            auth.seed = seed;

            return auth;
        }
        
        #endregion
        #region Conexion sql
        
        public bool asignarDatos(decimal valor, int cdgimnasio, int IdSucursal)
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        /// <summary>
        /// Text is encoded as ASCII, so any character outside 0–127 is hashed as '?', and two
        /// strings differing only in such characters hash the same. Each of the 20 digest bytes
        /// becomes two lowercase hex digits, giving 40 characters; a byte 0x0A yields "0a".
        /// </summary>
        public string getSHA1(string text)
        {
            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();

            byte[] buffer = enc.GetBytes(text);

            SHA1 cryptoTransformSHA1 = new SHA1CryptoServiceProvider();

            string hash = "";

            var hashSHA1 = cryptoTransformSHA1.ComputeHash(buffer);

            foreach (byte b in hashSHA1)
            {
                hash += b.ToString("x2");
            }

            return hash;
        }

        /// <summary>
        /// Lowercase hex of the MD5 digest: 16 bytes become 32 characters, with the same ASCII
        /// substitution as getSHA1.
        /// </summary>
        private string getMD5(string text)
        {

            // Use input string to calculate MD5 hash
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(text);
            byte[] hash = md5.ComputeHash(inputBytes);

            // Convert the byte array to hexadecimal string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("x2"));
            }

            return sb.ToString();
        }
       
        // Computar el hash en SHA256 de un String Crudo
        public string GetSHA256(string str)
        {
            // ASCII-encoded like getSHA1, giving 64 lowercase hex characters; "{0:x2}" pads each
            // byte to two digits exactly as ToString("x2") does.
            SHA256 sha256 = SHA256Managed.Create();
            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] stream = null;
            StringBuilder sb = new StringBuilder();
            stream = sha256.ComputeHash(encoding.GetBytes(str));
            for (int i = 0; i < stream.Length; i++) sb.AppendFormat("{0:x2}", stream[i]);
            return sb.ToString();
        }


        /// <summary>
        /// Differs from GetSHA256 only in using UTF-8. For "é" this hashes bytes C3 A9, while
        /// GetSHA256 hashes 3F ('?'). The two therefore differ for any non-ASCII input and agree
        /// otherwise.
        /// </summary>
        public string ToSHA256(string s)
        {
            SHA256 sha256 = SHA256.Create();

            byte[] hash = sha256.ComputeHash(Encoding.UTF8.GetBytes(s));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("x2"));
            }

            return sb.ToString();
        }
    }
}
