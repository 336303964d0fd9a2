/*
 * Manages stored card tokens (PEL_Tokens rows) by member identification and gym code: lookups,
 * insert-or-reactivate, activation and soft deletion. Each method opens its own
 * AbstractEntityDataContext and disposes it before returning, so calls share no state and every
 * write is committed on its own. No method here physically removes a row; tk_Activa is switched
 * between true and false, and most lookups filter on it. Inserts and deactivations serialize the
 * row to JSON before and after the change and pass both to MovementsBll for an audit entry, while
 * updateTokenEstado and updateToken_ID_TOKEN_TARJETA_OPENPAY save without one. deleteTokenByGym
 * runs DeleteToken over every active token of a gym and writes a LogMovimientoDebitoAutomatico
 * entry per card.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class PEL_TokenBll
    {
        /// <summary>
        /// Returns the member's active tokens in this gym, ordered by installment count ascending.
        /// Both identification values are trimmed before comparing, so padding in the column or the
        /// argument does not prevent a match. The result is an empty list when nothing matches.
        /// </summary>
        public List<DAL.PEL_Tokens> GetListaTokenByCliente(string identificacion, int cdgimnasio)
        {
            using (var _db = new DAL.AbstractEntityDataContext())
            {
                return _db.PEL_Tokens.Where(token => token.tk_Identificacion.Trim() == identificacion.Trim() && token.cdgimnasio == cdgimnasio && token.tk_Activa == true).OrderBy(token => token.tk_NumeroCuotas).ToList<DAL.PEL_Tokens>();
            }
        }

        /// <summary>
        /// Uses the same filter and order as GetListaTokenByCliente, but projects each row into an
        /// eToken inside the query. Callers therefore get only the franchise, bank, installments,
        /// token id and last four digits, not the full row.
        /// </summary>
        public List<Entidades.eToken> GetListTokenByCliente(string identificacion, int cdgimnasio)
        {
            using (var _db = new DAL.AbstractEntityDataContext())
            {
                return _db.PEL_Tokens.Where(token => token.tk_Identificacion.Trim() == identificacion.Trim() && token.cdgimnasio == cdgimnasio && token.tk_Activa == true).OrderBy(token => token.tk_NumeroCuotas).Select(token => new Core.Entidades.eToken
                {
                    franquicia = token.tk_Franquicia,
                    nombreBanco = token.tk_NombreBanco,
                    numeroCuotas = token.tk_NumeroCuotas,
                    tokenID = token.tk_TokenId,
                    ultimosCuatro = token.tk_UltimosCuatro,
                    validoHasta = "",
                }
                ).ToList<Entidades.eToken>();
            }
        }

        /// <summary>
        /// Applies the same active-only filter and ordering as GetListaTokenByCliente, so inactive
        /// tokens are not included.
        /// </summary>
        public List<DAL.PEL_Tokens> GetListaAllTokenByCliente(string identificacion, int cdgimnasio)
        {
            using (var _db = new DAL.AbstractEntityDataContext())
            {
                return _db.PEL_Tokens.Where(token => token.tk_Identificacion.Trim() == identificacion.Trim() && token.cdgimnasio == cdgimnasio && token.tk_Activa == true).OrderBy(token => token.tk_NumeroCuotas).ToList<DAL.PEL_Tokens>();
            }
        }
        /// <summary>
        /// Returns every active token of the gym, whatever the member. deleteTokenByGym uses this
        /// list to decide what to deactivate.
        /// </summary>
        public List<DAL.PEL_Tokens> GetListaAllTokenByGym(int cdgimnasio)
        {
            using (var _db = new DAL.AbstractEntityDataContext())
            {
                return _db.PEL_Tokens.Where(token => token.cdgimnasio == cdgimnasio && token.tk_Activa == true).OrderBy(token => token.tk_NumeroCuotas).ToList<DAL.PEL_Tokens>();
            }
        }

        /// <summary>
        /// Returns the first active row whose trimmed token id matches, across all gyms and
        /// members, or null when there is none. If the same id exists for more than one gym, no
        /// ordering fixes which row comes back.
        /// </summary>
        public DAL.PEL_Tokens GetTokenByIdToken(string id_token)
        {
            using (var _db = new DAL.AbstractEntityDataContext())
            {
                return _db.PEL_Tokens.FirstOrDefault<DAL.PEL_Tokens>(p => (p.tk_TokenId.Trim() == id_token.Trim()) && (p.tk_Activa == true));
            }
        }

        /// <summary>
        /// Same lookup as GetTokenByIdToken but ignores tk_Activa, so an inactive row can be
        /// returned.
        /// </summary>
        public DAL.PEL_Tokens GetTokenByIdToken_SINBIT(string id_token)
        {
            using (var _db = new DAL.AbstractEntityDataContext())
            {
                return _db.PEL_Tokens.FirstOrDefault<DAL.PEL_Tokens>(p => (p.tk_TokenId.Trim() == id_token.Trim()));
            }
        }

        /// <summary>
        /// Only the argument's tk_TokenId is used. Returns the inactive row with that id in any
        /// gym, or null when the token is still active or missing.
        /// </summary>
        public DAL.PEL_Tokens GetTokenByIdTokenINACTIVO(DAL.PEL_Tokens token)
        {
            using (var _db = new DAL.AbstractEntityDataContext())
            {
                return _db.PEL_Tokens.FirstOrDefault<DAL.PEL_Tokens>(p => (p.tk_TokenId.Trim() == token.tk_TokenId.Trim()) && (p.tk_Activa == false));
            }
        }

        /// <summary>
        /// Matches regardless of tk_Activa. Only the identification argument is trimmed;
        /// tk_Identificacion is compared as stored.
        /// </summary>
        public DAL.PEL_Tokens GetTokenByIdAndIdentifiAndGym(string id_token, string identifi, int cdgimnasio)
        {
            using (var _db = new DAL.AbstractEntityDataContext())
            {
                return _db.PEL_Tokens.FirstOrDefault<DAL.PEL_Tokens>(p => (p.tk_TokenId.Trim() == id_token.Trim()) && (p.tk_Identificacion == identifi.Trim()) && (p.cdgimnasio == cdgimnasio));
            }
        }

        /// <summary>
        /// Returns the active token with this id inside one gym, or null otherwise.
        /// </summary>
        public DAL.PEL_Tokens GetTokenByIdTokenAnGym(string id_token, int cdgimnasio)
        {
            using (var _db = new DAL.AbstractEntityDataContext())
            {
                return _db.PEL_Tokens.FirstOrDefault<DAL.PEL_Tokens>(p => p.tk_TokenId.Trim() == id_token.Trim() && p.tk_Activa == true && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Neither identification side is trimmed here, so the argument must equal the stored value
        /// exactly.
        /// </summary>
        public DAL.PEL_Tokens GetTokenByIdTokenAndIdentificacion(string id_token, string identificacion)
        {
            using (var _db = new DAL.AbstractEntityDataContext())
            {
                return _db.PEL_Tokens.FirstOrDefault<DAL.PEL_Tokens>(p => p.tk_TokenId.Trim() == id_token.Trim() && p.tk_Activa == true && p.tk_Identificacion == identificacion);
            }
        }

        /// <summary>
        /// Finds an active card by last four digits, owner, installment count and gym. For example,
        /// " 1234" is trimmed to "1234", and a row for the same card with 6 installments does not
        /// match a request for 12.
        /// </summary>
        public DAL.PEL_Tokens GetTokenByLast4YIdUsuario(string ultimos4, string identificacion, int cuotas, int cdgimnasio)
        {
            using (var _db = new DAL.AbstractEntityDataContext())
            {
                return _db.PEL_Tokens.FirstOrDefault<DAL.PEL_Tokens>(p => p.tk_UltimosCuatro == ultimos4.Trim() && p.tk_Identificacion == identificacion.Trim() && p.tk_NumeroCuotas == cuotas && p.cdgimnasio == cdgimnasio && p.tk_Activa == true);
            }
        }


        /// <summary>
        /// Upsert keyed by trimmed token id, stored identification and gym, ignoring tk_Activa. It
        /// always returns true, and failures surface as exceptions from the data context or the
        /// movement log.
        /// </summary>
        public bool InsertToken(DAL.PEL_Tokens token)
        {

            using (var _db = new DAL.AbstractEntityDataContext())
            {
                DAL.PEL_Tokens TokenConsulta = new DAL.PEL_Tokens();
                // The found row is tracked by _db, so setting its properties below and calling
                // SubmitChanges updates it in place.
                TokenConsulta = _db.PEL_Tokens.FirstOrDefault<DAL.PEL_Tokens>(p => (p.tk_TokenId.Trim() == token.tk_TokenId.Trim()) && (p.tk_Identificacion == token.tk_Identificacion.Trim()) && (p.cdgimnasio == token.cdgimnasio));
                MovementsBll inserMov = new MovementsBll(token.cdgimnasio);
                Helpers.ConvertEntityToJSON<DAL.PEL_Tokens> change = new Helpers.ConvertEntityToJSON<DAL.PEL_Tokens>();
                string entidadVieja = string.Empty;
                string entidadNueva = string.Empty;

                if (TokenConsulta == null)
                {
                    // For a new row, the token is inserted as given and then logged as "I" with an
                    // empty old-entity JSON.
                    _db.PEL_Tokens.InsertOnSubmit(token);
                    _db.SubmitChanges();
                    // The JSON is serialized after SubmitChanges so it reflects the row as saved.
                    entidadNueva = change.GetJSONFromEntity(token);
                    inserMov.InsertMovement("PEL_Tokens", "Tokens", "I", token.cdgimnasio, entidadVieja, entidadNueva);
                }
                else
                {
                    // For an existing row, the old snapshot is taken first, then only tk_Activa
                    // and tk_NumeroCuotas are overwritten; other fields of the incoming token are
                    // dropped. For example, an inactive row with 3 installments resubmitted with
                    // 12 becomes active with 12 and is logged as "U" with both snapshots.
                    entidadVieja = change.GetJSONFromEntity(TokenConsulta);
                    TokenConsulta.tk_Activa = true;
                    TokenConsulta.tk_NumeroCuotas = token.tk_NumeroCuotas;
                    _db.SubmitChanges();
                    entidadNueva = change.GetJSONFromEntity(TokenConsulta);
                    inserMov.InsertMovement("PEL_Tokens", "Tokens", "U", TokenConsulta.cdgimnasio, entidadVieja, entidadNueva);
                }
                return true;
            }
        }



        /// <summary>
        /// Same upsert as InsertToken. A new row is logged through InsertMovement_cliente, while
        /// the reactivation branch logs through InsertMovement.
        /// </summary>
        public bool InsertToken_SesionCliente(DAL.PEL_Tokens token)
        {

            using (var _db = new DAL.AbstractEntityDataContext())
            {
                DAL.PEL_Tokens TokenConsulta = new DAL.PEL_Tokens();
                TokenConsulta = _db.PEL_Tokens.FirstOrDefault<DAL.PEL_Tokens>(p => (p.tk_TokenId.Trim() == token.tk_TokenId.Trim()) && (p.tk_Identificacion == token.tk_Identificacion.Trim()) && (p.cdgimnasio == token.cdgimnasio));
                MovementsBll inserMov = new MovementsBll(token.cdgimnasio);
                Helpers.ConvertEntityToJSON<DAL.PEL_Tokens> change = new Helpers.ConvertEntityToJSON<DAL.PEL_Tokens>();
                string entidadVieja = string.Empty;
                string entidadNueva = string.Empty;

                if (TokenConsulta == null)
                {
                    _db.PEL_Tokens.InsertOnSubmit(token);
                    _db.SubmitChanges();
                    entidadNueva = change.GetJSONFromEntity(token);
                    inserMov.InsertMovement_cliente("PEL_Tokens", "Tokens", "I", token.cdgimnasio, entidadVieja, entidadNueva);
                }
                else
                {
                    entidadVieja = change.GetJSONFromEntity(TokenConsulta);
                    TokenConsulta.tk_Activa = true;
                    TokenConsulta.tk_NumeroCuotas = token.tk_NumeroCuotas;
                    _db.SubmitChanges();
                    entidadNueva = change.GetJSONFromEntity(TokenConsulta);
                    inserMov.InsertMovement("PEL_Tokens", "Tokens", "U", TokenConsulta.cdgimnasio, entidadVieja, entidadNueva);
                }
                return true;
            }
        }


        /// <summary>
        /// Same upsert as InsertToken. A new row is logged through InsertMovementAPI and a
        /// reactivation through InsertMovement.
        /// </summary>
        public bool InsertTokenAPI(DAL.PEL_Tokens token)
        {

            using (var _db = new DAL.AbstractEntityDataContext())
            {
                DAL.PEL_Tokens TokenConsulta = new DAL.PEL_Tokens();
                TokenConsulta = _db.PEL_Tokens.FirstOrDefault<DAL.PEL_Tokens>(p => (p.tk_TokenId.Trim() == token.tk_TokenId.Trim()) && (p.tk_Identificacion == token.tk_Identificacion.Trim()) && (p.cdgimnasio == token.cdgimnasio));
                MovementsBll inserMov = new MovementsBll(token.cdgimnasio);
                Helpers.ConvertEntityToJSON<DAL.PEL_Tokens> change = new Helpers.ConvertEntityToJSON<DAL.PEL_Tokens>();
                string entidadVieja = string.Empty;
                string entidadNueva = string.Empty;

                if (TokenConsulta == null)
                {
                    _db.PEL_Tokens.InsertOnSubmit(token);
                    _db.SubmitChanges();
                    entidadNueva = change.GetJSONFromEntity(token);
                    inserMov.InsertMovementAPI("PEL_Tokens", "Tokens", "I", token.cdgimnasio, entidadVieja, entidadNueva);
                }
                else
                {
                    entidadVieja = change.GetJSONFromEntity(TokenConsulta);
                    TokenConsulta.tk_Activa = true;
                    TokenConsulta.tk_NumeroCuotas = token.tk_NumeroCuotas;
                    _db.SubmitChanges();
                    entidadNueva = change.GetJSONFromEntity(TokenConsulta);
                    inserMov.InsertMovement("PEL_Tokens", "Tokens", "U", TokenConsulta.cdgimnasio, entidadVieja, entidadNueva);
                }
                return true;
            }
        }

        /// <summary>
        /// Reactivates an inactive token matched by exact, untrimmed tk_TokenId and gym, without
        /// logging a movement. It throws for a null argument, and also when the row is missing or
        /// already active, since only rows with tk_Activa false are searched.
        /// </summary>
        public bool updateTokenEstado(DAL.PEL_Tokens token)
        {
            using (var _db = new DAL.AbstractEntityDataContext())
            {
                DAL.PEL_Tokens tokenToUpdate;
                PEL_TokenBll tokenBll;
                if (token != null)
                {
                    tokenToUpdate = new DAL.PEL_Tokens();
                    tokenBll = new PEL_TokenBll();
                    tokenToUpdate = _db.PEL_Tokens.Where(x => x.tk_TokenId == token.tk_TokenId && x.tk_Activa == false && x.cdgimnasio == token.cdgimnasio).FirstOrDefault();
                    if (tokenToUpdate != null)
                    {
                        tokenToUpdate.tk_Activa = true;
                        _db.SubmitChanges();
                        return true;
                    }
                    else
                    {

                        throw new Exception("El token cosultado no existe");

                    }

                }
                else
                {
                    throw new Exception("El token cosultado no existe");
                }
            }
        }

        /// <summary>
        /// Stores the card id on an inactive token with the exact id in the same gym, without
        /// logging a movement. It only finds rows with tk_Activa false, so it must run before
        /// updateTokenEstado reactivates the same row, or it throws.
        /// </summary>
        public bool updateToken_ID_TOKEN_TARJETA_OPENPAY(DAL.PEL_Tokens token, string idTarjetaConToken)
        {
            using (var _db = new DAL.AbstractEntityDataContext())
            {
                DAL.PEL_Tokens tokenToUpdate;
                PEL_TokenBll tokenBll;
                if (token != null)
                {
                    tokenToUpdate = new DAL.PEL_Tokens();
                    tokenBll = new PEL_TokenBll();
                    tokenToUpdate = _db.PEL_Tokens.Where(x => x.tk_TokenId == token.tk_TokenId && x.tk_Activa == false && x.cdgimnasio == token.cdgimnasio).FirstOrDefault();
                    if (tokenToUpdate != null)
                    {
                        tokenToUpdate.idTarjetaConTokenOPENPAY = idTarjetaConToken;
                        _db.SubmitChanges();
                        return true;
                    }
                    else
                    {

                        throw new Exception("El token cosultado no existe");

                    }

                }
                else
                {
                    throw new Exception("El token cosultado no existe");
                }
            }
        }


        /// <summary>
        /// Deactivates rather than deletes: tk_Activa becomes false and the change is logged as an
        /// update. Throws when no active row has this id (within cdgimnasio, when given).
        /// </summary>
        public bool DeleteToken(string id_token, int? cdgimnasio = null)
        {
            using (var _db = new DAL.AbstractEntityDataContext())
            {
                DAL.PEL_Tokens TokenToUpdate = new DAL.PEL_Tokens();
                // Without cdgimnasio it is looked up by token id alone, so an id shared by several
                // gyms or members deactivates only the first active match.
                var tokens = _db.PEL_Tokens.Where(p => (p.tk_TokenId.Trim() == id_token.Trim()) && (p.tk_Activa == true));
                if (cdgimnasio != null) tokens = tokens.Where(p => p.cdgimnasio == cdgimnasio.Value);
                TokenToUpdate = tokens.FirstOrDefault<DAL.PEL_Tokens>();
                if (TokenToUpdate == null) throw new Exception("No se encuentra la recurrencia con este id");

                // The movement is attributed to the gym of the row found, which is the only gym
                // known when cdgimnasio is not passed.
                MovementsBll inserMov = new MovementsBll(TokenToUpdate.cdgimnasio);
                NorriVo.Core.Helpers.ConvertEntityToJSON<DAL.PEL_Tokens> change = new Helpers.ConvertEntityToJSON<DAL.PEL_Tokens>();
                // The snapshot is taken before tk_Activa changes, so the log holds both the before
                // and the after state.
                string entidadVieja = change.GetJSONFromEntity(TokenToUpdate);
                string entidadNueva;
                if (TokenToUpdate != null)
                {
                    TokenToUpdate.tk_Activa = false;
                    _db.SubmitChanges();
                    entidadNueva = change.GetJSONFromEntity(TokenToUpdate);
                    inserMov.InsertMovement("PEL_Tokens", "Tokens", "U", TokenToUpdate.cdgimnasio, entidadVieja, entidadNueva);
                    return true;
                }
                else
                {

                    throw new Exception("No se encuentra la recurrencia con este id");

                }
            }
        }

        /// <summary>
        /// Same soft delete as DeleteToken with no gym filter, logged through
        /// InsertMovement_cliente instead of InsertMovement.
        /// </summary>
        public bool DeleteToken_SesisionCliente(string id_token)
        {
            using (var _db = new DAL.AbstractEntityDataContext())
            {
                DAL.PEL_Tokens TokenToUpdate = new DAL.PEL_Tokens();
                TokenToUpdate = _db.PEL_Tokens.FirstOrDefault<DAL.PEL_Tokens>(p => (p.tk_TokenId.Trim() == id_token.Trim()) && (p.tk_Activa == true));
                if (TokenToUpdate == null) throw new Exception("No se encuentra la recurrencia con este id");

                MovementsBll inserMov = new MovementsBll(TokenToUpdate.cdgimnasio);
                NorriVo.Core.Helpers.ConvertEntityToJSON<DAL.PEL_Tokens> change = new Helpers.ConvertEntityToJSON<DAL.PEL_Tokens>();
                string entidadVieja = change.GetJSONFromEntity(TokenToUpdate);
                string entidadNueva;
                if (TokenToUpdate != null)
                {
                    TokenToUpdate.tk_Activa = false;
                    _db.SubmitChanges();
                    entidadNueva = change.GetJSONFromEntity(TokenToUpdate);
                    inserMov.InsertMovement_cliente("PEL_Tokens", "Tokens", "U", TokenToUpdate.cdgimnasio, entidadVieja, entidadNueva);
                    return true;
                }
                else
                {

                    throw new Exception("No se encuentra la recurrencia con este id");

                }
            }
        }

        /// <summary>
        /// Deactivates every active token of the gym and returns true. Each DeleteToken call
        /// commits in its own context, so if one fails, the tokens already processed stay inactive
        /// and logged. The exception is then rethrown wrapped with the original message.
        /// </summary>
        public bool deleteTokenByGym(int cdgimnasio,string user)
        {
            try
            {
                DAL.LogMovimientoDebitoAutomatico log = new DAL.LogMovimientoDebitoAutomatico();
                LogMovimientoDebitoAutomaticoBll logLL = new LogMovimientoDebitoAutomaticoBll();
                List<DAL.PEL_Tokens> lista = new List<DAL.PEL_Tokens>();
                lista = GetListaAllTokenByGym(cdgimnasio);

                foreach (var item in lista)
                {
                    // The row is looked up by id within this gym, so another gym's row with the
                    // same id is left untouched.
                    if (DeleteToken(item.tk_TokenId, cdgimnasio) == true)
                    {
                        // Writes one log per deactivated card, recording the member, local
                        // creation time, acting user and the last four digits after an asterisk.
                        log = new DAL.LogMovimientoDebitoAutomatico();
                        log.cdgimnasio = cdgimnasio;
                        log.IdentificacionCliente = item.tk_Identificacion;
                        log.FechaCreacion = DateTime.Now;
                        log.UsuarioCreacion = user;
                        log.Descripcion = "Eliminar tarjeta *" + item.tk_UltimosCuatro;

                        logLL.Insert(log);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("No se pudieron elimninar los token para esta pasarela. contacte el administrados del sistema(" + ex.Message + ")");
                
            }
        }

    }
}
