/*
 * Records and checks entry bans for a person, keyed by identifi and company code, after they give
 * positive answers to the questions asked. SavePositiveAnswers creates or refreshes a
 * gim_canceledForPositiveAnswer row that blocks entry for one day from now.
 * getCanceledForPositiveAnswer reports whether entry is allowed by looking for a row whose block
 * has not yet expired. Both open their data context through instanciaOBJCn, and which context it
 * opens depends on the company code given to the constructor.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class BioPositiveAnswersBLL
    {
        private int _cdgimnasio = 0;
        public BioPositiveAnswersBLL(int cdgimnasio) {
            this._cdgimnasio = cdgimnasio;
        }

        public BioPositiveAnswersBLL()
        {
            this._cdgimnasio = 0;
        }


        /// <summary>
        /// A zero company code selects the default AbstractEntityDataContext constructor and any
        /// other value selects the company-specific one; this choice is separate from the
        /// cdgimnasio arguments the methods receive.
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

        public void SavePositiveAnswers(string identifi, int cdgimnasio, int branchId, List<eQuestionToAsk> positiveAnswers) {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                var objCancelado = cn.gim_canceledForPositiveAnswer.FirstOrDefault(c=> c.identifi == identifi && c.cdgimnasio == cdgimnasio);

                // The block lasts 24 hours from the moment of saving and replaces any earlier
                // expiry, even one that is later.
                DateTime dateToAllowEnter = DateTime.Now.AddDays(1);
                String answersId = string.Empty;
                // Joins question ids with a pipe and then strips the trailing one: ids 3 and 7
                // give "3|7|" and then "3|7". The list must hold at least one answer so that
                // Remove has a character to cut.
                foreach (var answer in positiveAnswers) {
                    answersId += answer.questionId.ToString() + "|";
                }
                answersId = answersId.Remove(answersId.Length-1);
                // An existing row for this person and company is updated in place rather than
                // getting a second row.
                if (objCancelado != null)
                {
                    objCancelado.branchId = branchId;
                    objCancelado.dateToAllowEntry = dateToAllowEnter;
                    objCancelado.positiveAnswersIds = answersId;
                    cn.SubmitChanges();
                }
                else {

                    objCancelado = new gim_canceledForPositiveAnswer() {
                        identifi = identifi,
                        cdgimnasio = cdgimnasio,
                        branchId = branchId,
                        dateToAllowEntry = dateToAllowEnter,
                        positiveAnswersIds = answersId

                    };
                    cn.gim_canceledForPositiveAnswer.InsertOnSubmit(objCancelado);
                    cn.SubmitChanges();
                }
            }
        }

        /// <summary>
        /// Returns true when entry is permitted, meaning no row exists for the person and company
        /// or its dateToAllowEntry has passed; returns false while a block is active.
        /// </summary>
        public Boolean getCanceledForPositiveAnswer(String identifi, int cdgimnasio) {
            bool permitIn;
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                var objCancelado = cn.gim_canceledForPositiveAnswer.FirstOrDefault(c => c.identifi == identifi && c.cdgimnasio == cdgimnasio && DateTime.Now < c.dateToAllowEntry);
                  
                if (objCancelado != null)
                {
                    permitIn = false;
                }
                else {
                    permitIn = true;
                }

            }
            return permitIn;
        }

    }
}
