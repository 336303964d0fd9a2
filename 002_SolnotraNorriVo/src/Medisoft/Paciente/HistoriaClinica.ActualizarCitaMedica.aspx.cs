/*
 * Marks a clinic appointment as attended: it loads the appointment by its id or, when no id is
 * given, the pending one for the patient and employee, then saves it and returns its key, or 0
 * when none is found.
 */
using System;
using System.Data.SqlTypes;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Web.UI.HtmlControls;

namespace Solnotra.NorriVo.Medisoft.Paciente
{
    public partial class HistoriaClinica : Page
    {
        #region Funciones
        public static int actualizarCitaMedica(int cdgimnasio, string idPaciente, DateTime fechaCita, DateTime horaCita, string idempleado, string idCita)
        {

            try
            {

                CitasBll pBLLc = new CitasBll();
                tblCitas pEntidadc = new tblCitas();
                int idcita = 0;
                // An empty idCita selects the pending-appointment lookup; any other text must
                // parse as an integer, or Convert throws.
                if (idCita != "")
                {
                    pEntidadc = pBLLc.consultarCita(Convert.ToInt32(idCita), cdgimnasio);
                    idcita = Convert.ToInt32(idCita);

                }
                else
                {
                    pEntidadc = pBLLc.consultarCitaPendiente3(cdgimnasio, idPaciente, idempleado);
                }

                if (pEntidadc == null)
                    return 0;

                // The key is read again from the loaded record, so the pending branch also returns
                // the real id instead of 0.
                idcita = Convert.ToInt32(pEntidadc.intPkCita);
                pEntidadc.bitAtendida = true;
                pBLLc.actualizarCita(pEntidadc);

                return idcita;
            }
            catch (Exception pEx)
            {
                throw pEx;
            }
        }
        #endregion Funciones
    }
}
