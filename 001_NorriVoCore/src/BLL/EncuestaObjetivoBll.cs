using NorriVo.Core.DAL;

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


        private AbstractEntityDataContext instanciaOBJCn()
        {
            // Zero means no gym was given, so the parameterless context is used; any other value,
            // including negatives, is passed through as a gym code.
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
            // A new context per call, disposed at once, so nothing tracked stays attached after
            // the insert.
            using (AbstractEntityDataContext entidadesObj = instanciaOBJCn())
            {
                entidadesObj.tblEncuestaObjetivo.InsertOnSubmit(encuestaObjetivo);
                entidadesObj.SubmitChanges();

                // Only reached when SubmitChanges does not throw; failures surface as exceptions,
                // never as false.
                return true;
            }
        }
    }
}
