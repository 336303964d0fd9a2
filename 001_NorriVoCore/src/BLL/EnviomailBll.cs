using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Records of the e-mails that carry a one-time link (gim_envio_mail): registration,
    /// password recovery, freeze requests. The record's id goes into the link (a recovery link also
    /// carries the record's token), and the link stops working once the record is made inactive.
    /// </summary>
    public class EnviomailBll
    {
        /// <summary>
        /// A value of zero selects the shared database. Any other value is passed on to open that
        /// club's own database.
        /// </summary>
        private int _cdgimnasio = 0;

        public EnviomailBll()
        {
            _cdgimnasio = 0;
        }

        public EnviomailBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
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
        /// The highest record id so far (0 when there is none). Callers add one to know the id the
        /// next record will get, and put it in the link before inserting.
        /// </summary>
        public int GetLastId()
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_envio_mail.Select(m => (int?)m.send_mailId).Max() ?? 0;
            }
        }

        public void Insert(gim_envio_mail envioMail)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                dc.gim_envio_mail.InsertOnSubmit(envioMail);
                dc.SubmitChanges();
            }
        }

        /// <summary>
        /// The record with this id, or null.
        /// </summary>
        public gim_envio_mail GetById(int id)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                return dc.gim_envio_mail.FirstOrDefault(m => m.send_mailId == id);
            }
        }

        /// <summary>
        /// Marks the record inactive, so its link cannot be used again.
        /// </summary>
        public void changeEstado(int id)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                gim_envio_mail envioMail = dc.gim_envio_mail.FirstOrDefault(m => m.send_mailId == id);
                if (envioMail != null)
                {
                    envioMail.activo = false;
                    dc.SubmitChanges();
                }
            }
        }
    }
}
