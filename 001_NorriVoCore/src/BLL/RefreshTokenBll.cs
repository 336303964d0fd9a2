using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;
using System.Web;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Class RefreshTokenBll.
    /// </summary>
    /// <seealso cref="NorriVo.Core.DAL.RefreshToken" />
    public class RefreshTokenBll
    {
        /// <summary>
        /// One context lives as long as this object, so every method shares its tracked entities
        /// and connection.
        /// </summary>
        private AbstractEntityDataContext db = new AbstractEntityDataContext();

        public RefreshTokenBll()
        {
            // The connection string is swapped to the central administration database before any
            // query runs; a missing "strConexionSYLATOAdmin" entry makes the constructor throw.
            db.Connection.ConnectionString = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
        }



        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <param name="Id">The identifier.</param>
        /// <returns>RefreshToken.</returns>
        public RefreshToken GetbyId(string Id)
        {
            // Lee el objeto por Id.
            return db.RefreshToken.FirstOrDefault(p => p.Id == Id);
        }


        /// <summary>
        /// Deletes the token.
        /// </summary>
        /// <param name="refresToken">The refres token.</param>
        public bool removeRt(RefreshToken refresToken)
        {
            // Obtiene el Token
            RefreshToken refreshTokens = GetbyId(refresToken.Id);

            // Valida la existencia del Token
            if (refreshTokens != null)
            {
                // Lo remueve de la tabla
                db.RefreshToken.DeleteOnSubmit(refreshTokens);

                // Envia los cambios a la BD
                db.SubmitChanges();

                // exitoso
                return true;
            }
            // sino
            return false;
        }
        /// <summary>
        /// Adds the refresh token.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns>Task&lt;System.Boolean&gt;.</returns>
        public async Task<bool> AddRefreshToken(RefreshToken token)
        {
            // Recupera el token existente
            var existingToken = db.RefreshToken.Where(r => r.Subject == token.Subject && r.ClientId == token.ClientId).ToList();

            // ToList never returns null, so this block always runs; with no matching tokens the
            // loop does nothing.
            if (existingToken != null)
            {
                // Every token for the same subject and client is removed, so each subject keeps at
                // most one token per client after this call.
                foreach(var elem in existingToken)
                {
                    db.RefreshToken.DeleteOnSubmit(elem);
                }
                // The old tokens are deleted in their own submit before the new one is inserted,
                // so a failed insert still leaves them removed.
                db.SubmitChanges();
            }

            //Inserta el nuevo token
            db.RefreshToken.InsertOnSubmit(token);
            db.SubmitChanges();

            // Failures surface as exceptions, so the result is always true when the method
            // returns.
            return true;
        }

        /// <summary>
        /// Removes the refresh token.
        /// </summary>
        /// <param name="refreshTokenId">The refresh token identifier.</param>
        /// <returns>Task&lt;System.Boolean&gt;.</returns>
        public async Task<bool> RemoveRefreshToken(string refreshTokenId)
        {
            // Looks the token up once here, and removeRt looks it up again by the same Id.
            RefreshToken refreshToken = GetbyId(refreshTokenId);
            if (refreshToken != null)
            {
                return removeRt(refreshToken);
            }

            // False means no token had this Id.
            return false;
        }

        /// <summary>
        /// Only the Id of the passed token is used; removeRt reloads the stored row before deleting
        /// it.
        /// </summary>
        public async Task<bool> RemoveRefreshToken(RefreshToken refreshToken)
        {
            return removeRt(refreshToken);
        }

        /// <summary>
        /// Returns null when no token has this Id.
        /// </summary>
        public async Task<RefreshToken> FindRefreshToken(string refreshTokenId)
        {
            RefreshToken refreshToken = GetbyId(refreshTokenId);

            return refreshToken;
        }

        /// <summary>
        /// Reads every row of the table with no filter.
        /// </summary>
        public List<RefreshToken> GetAllRefreshTokens()
        {
            // get list of all the refresh tokens
            return db.RefreshToken.ToList();
        }
    }
}
