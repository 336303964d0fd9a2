/*
 * Stores and looks up client cards, each linking a card code to a client and gym with an active
 * state. Each call opens its own context from the gym code set at construction. Reads return
 * either the data rows themselves or eClientCard copies made through ConvertToEntity, and writes
 * go the other way through ConvertToOriginalEntity. ValidateActiveCardCode reports whether an
 * active code is already held by a different client. Insert, Update and DeleteByClient turn any
 * exception into a false result, while InsertAll lets exceptions through.
 */
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class ClientCardBll
    {
        /// <summary>
        /// Zero selects the context's default constructor; any other value opens the context for
        /// that gym.
        /// </summary>
        private int _cdgimnasio = 0;

        public ClientCardBll(int gymId)
        {
            _cdgimnasio = gymId;
        }

        public ClientCardBll()
        {
            _cdgimnasio = 0;
        }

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
        /// Returns the card row with this key, or null; the row is handed back after its context is
        /// disposed.
        /// </summary>
        public DAL.ClientCards Get(int clientCardId)
        {
            using (AbstractEntityDataContext con = instanciaOBJCn())
            {
                return con.ClientCards.FirstOrDefault(cc => cc.PK_ClientCardId == clientCardId);
            }
        }

        /// <summary>
        /// Filters by the gymId argument, not by the instance's gym code; returns an empty list
        /// when the client has no cards.
        /// </summary>
        public List<DAL.ClientCards> GetByClient(int gymId, string clientId)
        {
            List<DAL.ClientCards> clientCards = new List<DAL.ClientCards>();
            using (AbstractEntityDataContext con = instanciaOBJCn())
            {
                clientCards = con.ClientCards.Where(cc => cc.cdgimnasio == gymId && cc.cli_identifi == clientId).ToList();
            }

            return clientCards;
        }

        public List<eClientCard> GetByClientEntity(int gymId, string clientId)
        {
            List<eClientCard> clientCards = new List<eClientCard>();
            using (AbstractEntityDataContext con = instanciaOBJCn())
            {
                clientCards = con.ClientCards.Where(cc => cc.cdgimnasio == gymId && cc.cli_identifi == clientId).Select(cc => new eClientCard()
                {
                    cardCode = cc.cardCode,
                    clientCardId = cc.PK_ClientCardId,
                    clientId = cc.cli_identifi,
                    gymId = cc.cdgimnasio,
                    state = cc.state
                }).ToList();
            }

            return clientCards;
        }

        /// <summary>
        /// The key must exist: a null from the lookup is passed to ConvertToEntity, which reads its
        /// members and throws.
        /// </summary>
        public eClientCard GetEntity(int clientCardId)
        {
            using (AbstractEntityDataContext con = instanciaOBJCn())
            {
                var clientCard = con.ClientCards.FirstOrDefault(cc => cc.PK_ClientCardId == clientCardId);
                return ConvertToEntity(clientCard);
            }
        }

        /// <summary>
        /// Finds an active card with this code belonging to a client other than clientId, so a
        /// client's own card never counts as a conflict; returns null when there is none.
        /// </summary>
        public DAL.ClientCards Get(int gymId, string cardCode, string clientId )
        {
            using (AbstractEntityDataContext con = instanciaOBJCn())
            {
                var clientCard = con.ClientCards.FirstOrDefault(cc => cc.cardCode == cardCode && cc.state == true && cc.cli_identifi != clientId);
                return clientCard;
            }
        }

        /// <summary>
        /// When another client holds the active code, returns a response with exist true, that
        /// holder's id and user type "Client". Otherwise it returns null rather than a response
        /// with exist false, so callers must check for null.
        /// </summary>
        public eResponseExistCard ValidateActiveCardCode(int gymId, string cardCode, string clientId)
        {
            ClientCards clientCard = new ClientCards();
            eResponseExistCard eResponse = new eResponseExistCard();

            using (AbstractEntityDataContext con = instanciaOBJCn())
            {
                //Validation in Clients
                clientCard = Get(gymId,cardCode, clientId);

                if (clientCard != null)
                {
                    eResponse.exist = true;
                    eResponse.userId = clientCard.cli_identifi;
                    eResponse.userType = "Client";

                    return eResponse;
                }
            }

            return null;
        } 

        /// <summary>
        /// Returns false instead of throwing when conversion or saving fails.
        /// </summary>
        public bool Insert(eClientCard clientCard)
        {
            try
            {
                ClientCards ocard= ConvertToOriginalEntity(clientCard);
                using (AbstractEntityDataContext con = instanciaOBJCn())
                {
                    con.ClientCards.InsertOnSubmit(ocard);
                    con.SubmitChanges();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Converts every item, then saves them all in one SubmitChanges; an empty list returns
        /// false without touching the database.
        /// </summary>
        public bool InsertAll(List<eClientCard> clientCards)
        {
            bool result = false;

            List<ClientCards> clientCardsModel = new List<ClientCards>();
            foreach (var item in clientCards)
            {
                clientCardsModel.Add(ConvertToOriginalEntity(item));
            }

            if (clientCardsModel != null && clientCardsModel.Count > 0)
            {
                using (AbstractEntityDataContext con = instanciaOBJCn())
                {
                    con.ClientCards.InsertAllOnSubmit(clientCardsModel);
                    con.SubmitChanges();
                }

                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Changes only cardCode, leaving state, client and gym as stored. A missing card throws
        /// inside the try, so the caller sees only false, not the message.
        /// </summary>
        public bool Update(eClientCard clientCard)
        {
            try
            {
                
                using (AbstractEntityDataContext con = instanciaOBJCn())
                {
                    var clientCardModel = con.ClientCards.FirstOrDefault(cc => cc.PK_ClientCardId == clientCard.clientCardId);
                    
                    if (clientCardModel == null)
                    {
                        throw new Exception("No se puede actualizar la tarjeta porque no existe. Por favor intente nuevamente");
                    }

                    clientCardModel.cardCode = clientCard.cardCode;
                    con.SubmitChanges();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes every card of the client in that gym in one submit; returns true also when there
        /// were none, and false on any exception.
        /// </summary>
        public bool DeleteByClient(int gymId,string clientId)
        {
            bool result = false;

            try
            {
                List<DAL.ClientCards> cardsToDelete;

                using (AbstractEntityDataContext con = instanciaOBJCn())
                {
                    cardsToDelete = con.ClientCards.Where(cc => cc.cdgimnasio == gymId && cc.cli_identifi == clientId).ToList();

                    if (cardsToDelete != null && cardsToDelete.Count > 0)
                    {
                        con.ClientCards.DeleteAllOnSubmit(cardsToDelete);
                        con.SubmitChanges();
                    }

                    result = true;
                }
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Copies fields one to one, including the key, mapping gymId to cdgimnasio and clientId to
        /// cli_identifi.
        /// </summary>
        public ClientCards ConvertToOriginalEntity(eClientCard clientCard)
        {
           DAL.ClientCards dclientCard = new DAL.ClientCards
            {
                cardCode = clientCard.cardCode,
                cdgimnasio = clientCard.gymId,
                cli_identifi = clientCard.clientId,
                PK_ClientCardId = clientCard.clientCardId,
                state = clientCard.state
            };

            return dclientCard;
        }

        /// <summary>
        /// Reverse of ConvertToOriginalEntity; the argument must not be null.
        /// </summary>
        public eClientCard ConvertToEntity(DAL.ClientCards clientCard)
        {
            var clientCardEntity = new eClientCard
            {
                cardCode = clientCard.cardCode,
                clientCardId = clientCard.PK_ClientCardId,
                clientId = clientCard.cli_identifi,
                gymId = clientCard.cdgimnasio,
                state = clientCard.state
            };

            return clientCardEntity;
        }
    }
}
