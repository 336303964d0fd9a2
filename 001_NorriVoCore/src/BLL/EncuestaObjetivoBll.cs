/*
 * Saves survey-goal rows and returns the goal descriptions from a client's most recent survey in
 * one gym. Each method opens its own data context through the factory below and disposes it when
 * it finishes, so no state is shared between calls except the gym code set in the constructor.
 */
using NorriVo.Core.DAL;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class EncuestaObjetivoBll
    {
        private int _cdgimnasio = 0;

        public EncuestaObjetivoBll(int cdgimnasio)
        {
                _cdgimnasio = cdgimnasio;
        }

        public EncuestaObjetivoBll()
        {
                _cdgimnasio = 0;
        }


        /// <summary>
        /// A gym code of 0 selects the default context, and any other value selects the context for
        /// that gym.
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

        public bool insertar(tblEncuestaObjetivo encuestaObjetivo)
        {
            using (AbstractEntityDataContext entidadesObj = instanciaOBJCn())
            {
                entidadesObj.tblEncuestaObjetivo.InsertOnSubmit(encuestaObjetivo);
                // The insert is only queued until SubmitChanges runs, so true is returned only
                // after the save finishes without throwing.
                entidadesObj.SubmitChanges();

                return true;
            }
        }

        /// <summary>
        /// The descriptions of the goals the client chose in the client's latest survey in the gym
        /// that recorded goals; an empty list when there are none.
        /// </summary>
        public List<string> CargarObjetivosTextByClienteByGym(string identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext entidadesObj = instanciaOBJCn())
            {
                // The join considers only surveys that have goal rows. Ties on creation date go to
                // the higher survey key.
                int? ultimaEncuesta = (from EO in entidadesObj.tblEncuestaObjetivo
                                       join EI in entidadesObj.tblEncuestaInicial on EO.intFkEncuesta equals EI.intPkEncuestaInicial
                                       where EI.intEmpresa == cdgimnasio && EI.strIdCliente == identificacion
                                       orderby EI.datFechaCreacion descending, EI.intPkEncuestaInicial descending
                                       select (int?)EI.intPkEncuestaInicial).FirstOrDefault();

                // Goals are also filtered by gym and are sorted alphabetically by description.
                return (from EO in entidadesObj.tblEncuestaObjetivo
                        join O in entidadesObj.tblObjetivos on EO.intFkObjetivo equals O.intPkObjetivo
                        where EO.intFkEncuesta == ultimaEncuesta && O.intEmpresa == cdgimnasio
                        orderby O.strDescripcion
                        select O.strDescripcion).ToList();
            }
        }
    }
}
