/*
 * Reads, updates and inserts the theme text stored per gym in gim_Tema, opening a fresh data
 * context for each call through instanciaOBJCn.
 */
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class TemaBll
    {
        #region constructores
        /// <summary>
        /// Zero selects the parameterless data context; any other value is passed to the context
        /// constructor.
        /// </summary>
        private int _cdgimnasio = 0;
        public TemaBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public TemaBll()
        {
            _cdgimnasio = 0;
        }

        #endregion

        #region metodos

        public gim_Tema GetTemaByGym(int? cdgimnasio)
        {
            using (var Cn = instanciaOBJCn())
            {
                // Returns the first matching row, or null when the gym has no theme.
                return Cn.gim_Tema.FirstOrDefault(p => p.cdgimnasio == cdgimnasio);

            }
        }

        public bool UpdateTemaByGym(int cdgimnasio, string NewTema)
        {
            using (var Cn = instanciaOBJCn())
            {
                var tema = new gim_Tema();
                // The row must already exist: with none, tema is null and the next line throws.
                // The gim_Tema created above is replaced here and never used.
                tema = Cn.gim_Tema.FirstOrDefault(p => p.cdgimnasio == cdgimnasio);
                tema.Tema = NewTema;
                Cn.SubmitChanges();
                return true;
            }
        }

        public bool InsertarTema(int cdgimnasio , string strTema)
        {
            using (var Cn = instanciaOBJCn())
            {
                var tema = new gim_Tema();
                tema.cdgimnasio = cdgimnasio;
                tema.Tema = strTema;
                // The row is queued and then written by SubmitChanges; the method returns true
                // whenever no exception is thrown.
                Cn.gim_Tema.InsertOnSubmit(tema);
                Cn.SubmitChanges();
                return true;

            }
        }
        #endregion

        #region private Methods
        /// <summary>
        /// For example, _cdgimnasio 0 gives new AbstractEntityDataContext(), while 12 gives new
        /// AbstractEntityDataContext(12).
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            return (_cdgimnasio == 0) ? new AbstractEntityDataContext() : new AbstractEntityDataContext(_cdgimnasio);
        }
        #endregion
    }
}
