using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Fingerprints of the gym's clients (gim_huellas) and their comparison with a captured print
    /// through the Suprema matcher.
    /// </summary>
    public class SupremaBll
    {
        private int _cdgimnasio = 0;
        public SupremaBll()
        {
            _cdgimnasio = 0;
        }
        public SupremaBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// The client's stored prints as Base64 text (rows with no print data are skipped).
        /// </summary>
        public List<eHuellas> ObtenerHuellasCliente(int cdgimnasio, string identificacion)
        {
            return new HuellaBll(_cdgimnasio).ClienteHuellaLista(identificacion ?? "", cdgimnasio);
        }

        /// <summary>
        /// The stored prints to search when a print is captured at registration: the prints of the
        /// given identification, or every print of the gym when no identification is given. Each
        /// carries the identification it belongs to.
        /// </summary>
        public List<eHuellas> ObtenerHuellasClienteRegistro(int cdgimnasio, string identificacion)
        {
            if (!string.IsNullOrWhiteSpace(identificacion))
            {
                return ObtenerHuellasCliente(cdgimnasio, identificacion);
            }
            using (AbstractEntityDataContext oDataContext = _cdgimnasio == 0 ? new AbstractEntityDataContext() : new AbstractEntityDataContext(_cdgimnasio))
            {
                return oDataContext.gim_huellas.Where(h => h.cdgimnasio == cdgimnasio && h.hue_dato != null).ToList()
                    .Select(h => new eHuellas
                    {
                        identification = h.hue_identifi,
                        byteHuella = Convert.ToBase64String(h.hue_dato.ToArray())
                    }).ToList();
            }
        }

        /// <summary>
        /// True when the Suprema matcher finds that the captured print and the stored one are the
        /// same finger.
        /// </summary>
        public bool validarHuellaCliente(byte[] huellaCapturada, byte[] huellaGuardada)
        {
            if (huellaCapturada == null || huellaGuardada == null)
                return false;
            Suprema.UFMatcher.UFMatcher matcher = new Suprema.UFMatcher.UFMatcher();
            bool verifySucceed;
            Suprema.UFM_STATUS status = matcher.Verify(huellaCapturada, huellaCapturada.Length, huellaGuardada, huellaGuardada.Length, out verifySucceed);
            return status == Suprema.UFM_STATUS.OK && verifySucceed;
        }
    }
}
