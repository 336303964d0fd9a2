/*
 * Reads and writes two tables: the debit accounts registered per gym (PEL_AccountInfo) and the
 * charges made against them (PEL_CobroCuenta). Each method opens a fresh data context in a using
 * block, runs one LINQ query or one change, and disposes it, so no context is shared between
 * calls. AccountInfoBll gets every context from instanciaOBJCn, which chooses the gym-specific
 * constructor only when a nonzero gym code was given at construction. CobroCuentaBll always uses
 * the parameterless context and filters by gym only through the cdgimnasio arguments. The update
 * methods reload the stored row by key, copy a fixed set of fields from the argument and submit,
 * so any other field set on the argument is not saved.
 */
namespace NorriVo.Core.BLL
{
    using DAL;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    public class AccountInfoBll
    {
        /// <summary>
        /// Gym code fixed at construction. It only chooses which context constructor is used; the
        /// cdgimnasio parameters of the query methods separately filter the rows.
        /// </summary>
        int _cdgimnasio = 0;
        /// <summary>
        /// Passing 0 here gives the same behaviour as the parameterless constructor, because
        /// instanciaOBJCn treats 0 as "no gym".
        /// </summary>
        public AccountInfoBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        public AccountInfoBll()
        {
            _cdgimnasio = 0;
        }
        /// <summary>
        /// Builds the context for each call: with _cdgimnasio 0 it calls new
        /// AbstractEntityDataContext(); with, say, 15 it calls new AbstractEntityDataContext(15).
        /// The caller owns the returned context and must dispose it, which every method here does
        /// with using.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else {
                return new AbstractEntityDataContext(_cdgimnasio);
            }            
        }

        /// <summary>
        /// Consulta de la Cuenta de Info
        /// </summary>
        /// <param name="Identificacion"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public PEL_AccountInfo GetAccountInfo(string Identificacion, int cdgimnasio)
        {
            // All four conditions must hold: same identification, same gym, active and selected.
            // Returns the first such row, or null when none; no order is given, so if several rows
            // match, which one comes back is not fixed by this query.
            using (AbstractEntityDataContext objEntyti = instanciaOBJCn())
            {
                return (from p in objEntyti.PEL_AccountInfo
                        where p.aci_strIdentificacion == Identificacion
                        && p.aci_cdgimnasio == cdgimnasio
                        && p.aci_bitActivo == true
                        && p.aci_seleccionada == true
                        select p).FirstOrDefault();
            }
        }

        /// <summary>
        /// Consulta si hay una cuenta notificada con ese numero de cuenta,banco y gimnasio
        /// </summary>
        /// <param name="Banco"></param>
        /// <param name="cuenta"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public bool GetAccountInfoNotificada(string Banco, string cuenta, int cdgimnasio)
        {
            // The new instance is overwritten by the query result. The method answers true only
            // when a row with this number, bank and gym has state code 7.
            PEL_AccountInfo Datos = new PEL_AccountInfo();
            using (AbstractEntityDataContext objEntyti = instanciaOBJCn())
            {
                Datos = (from p in objEntyti.PEL_AccountInfo
                         where p.aci_strNumero == cuenta
                         && p.aci_intBanco == Banco
                         && p.aci_cdgimnasio == cdgimnasio
                         && p.aci_intEstado == 7
                         select p).FirstOrDefault();
                if (Datos == null)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Consulta si la cuenta info esta activa y Aprobada
        /// </summary>
        /// <param name="Banco"></param>
        /// <param name="cuenta"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public bool GetAccountInfoInscrita(string Banco, string cuenta, int cdgimnasio)
        {
            // Same lookup as GetAccountInfoNotificada but for state code 3; the active flag is not
            // checked, so an inactive row in state 3 still yields true.
            PEL_AccountInfo Datos = new PEL_AccountInfo();
            using (AbstractEntityDataContext objEntyti = instanciaOBJCn())
            {
                Datos = (from p in objEntyti.PEL_AccountInfo
                         where p.aci_strNumero == cuenta
                         && p.aci_intBanco == Banco
                         && p.aci_cdgimnasio == cdgimnasio
                         && p.aci_intEstado == 3
                         select p).FirstOrDefault();
                if (Datos == null)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Consulta una lista de las Cuentas info ha inscritas y aprobadas por identificacion
        /// </summary>
        /// <param name="Identificacion"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public List<PEL_AccountInfo> GetListAccountInfoInscrita(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext objEntyti = instanciaOBJCn())
            {
                // Unlike GetAccountInfo, this ignores the active and selected flags and keeps
                // every row of the holder in the gym with state code 3. An empty list comes back
                // when there are none.
                return objEntyti.PEL_AccountInfo
                    .Where(aci => aci.aci_strIdentificacion == Identificacion
                        && aci.aci_cdgimnasio == cdgimnasio
                        && aci.aci_intEstado == 3).ToList();
            }
        }

        /// <summary>
        /// Consulta de la Cuenta de Info por el IdCuenta
        /// </summary>
        /// <param name="IdCuenta"></param>
        /// <returns></returns>
        public PEL_AccountInfo GetAccountInfobyid(int IdCuenta)
        {
            using (AbstractEntityDataContext objEntyti = instanciaOBJCn())
            {
                // Matches on the id and the active flag only, with no gym filter; an inactive
                // account returns null.
                return (from p in objEntyti.PEL_AccountInfo
                        where p.aci_IdCuenta == IdCuenta
                        && p.aci_bitActivo == true
                        select p).FirstOrDefault();
            }
        }
        /// <summary>
        /// Finds an account by number and bank alone: no gym, state or active filter. Returns the
        /// first match or null.
        /// </summary>
        public PEL_AccountInfo GetAccountInfobynumerobanco(string numero, string banco)
        {
            using (AbstractEntityDataContext objEntyti = instanciaOBJCn())
            {
                return (from p in objEntyti.PEL_AccountInfo
                        where p.aci_strNumero == numero
                        && p.aci_intBanco == banco
                        select p).FirstOrDefault();
            }
        }

        /// <summary>
        /// Consulta de la Cuenta de Info por el IdCuenta y estado Aprobado
        /// </summary>
        /// <param name="IdCuenta"></param>
        /// <returns></returns>
        public PEL_AccountInfo GetAccountInfobyidAprobado(int IdCuenta)
        {
            using (AbstractEntityDataContext objEntyti = instanciaOBJCn())
            {
                // Same as GetAccountInfobyid with the extra state code 3 condition, so an active
                // account in any other state returns null.
                return (from p in objEntyti.PEL_AccountInfo
                        where p.aci_IdCuenta == IdCuenta
                        && p.aci_bitActivo == true
                        && p.aci_intEstado == 3
                        select p).FirstOrDefault();
            }
        }

        /// <summary>
        /// The gym's debit accounts, newest first, as text rows: number, type, holder, date sent
        /// for enrolment, bank, answer state code, active or not, selected or not, date of the
        /// answer and its description.
        /// </summary>
        public List<ListCuentas> listaCuentasbygym(int cdgimnasio)
        {
            using (AbstractEntityDataContext objEntyti = instanciaOBJCn())
            {
                // The filter and ordering run in the query; ToList loads the rows and the Select
                // then runs in memory, where the formatted ToString calls and the ?? operator are
                // evaluated. The "yyyy-MM-dd HH:mm" format gives a 24-hour time with minutes and
                // no seconds. A null selected flag shows as "NO", and a missing notification date
                // leaves FechaRespuesta empty.
                return objEntyti.PEL_AccountInfo.Where(aci => aci.aci_cdgimnasio == cdgimnasio)
                    .OrderByDescending(aci => aci.aci_Fecha).ToList()
                    .Select(aci => new ListCuentas
                    {
                        NumeroCuenta = aci.aci_strNumero,
                        Tipo = aci.aci_strTipo,
                        Identificacion = aci.aci_strIdentificacion,
                        FechaEnvioInscri = aci.aci_Fecha.ToString("yyyy-MM-dd HH:mm"),
                        Banco = aci.aci_intBanco,
                        EstadoRespuesta = aci.aci_intEstado.ToString(),
                        Estado = aci.aci_bitActivo ? "ACTIVA" : "INACTIVA",
                        Seleccionada = (aci.aci_seleccionada ?? false) ? "SI" : "NO",
                        FechaRespuesta = aci.aci_FechaNotificacion.HasValue ? aci.aci_FechaNotificacion.Value.ToString("yyyy-MM-dd HH:mm") : "",
                        Descripcion = aci.aci_Descripcion
                    }).ToList();
            }
        }

        /// <summary>
        /// Consulta de Cuentas Info por gimnasio
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public List<PEL_AccountInfo> listaPEL_Lote(int cdgimnasio)
        {
            using (AbstractEntityDataContext objEntyti = instanciaOBJCn())
            {
                // Returns every account of the gym, whatever its state or flags, in no particular
                // order.
                return objEntyti.PEL_AccountInfo
                    .Where(aci => aci.aci_cdgimnasio == cdgimnasio).ToList();
            }
        }

        /// <summary>
        /// Actualiza los Seleccionados
        /// </summary>
        /// <param name="Cuenta"></param>
        /// <param name="Banco"></param>
        /// <param name="cdgimnasio"></param>
        public void UpdateSeleccionados(string Cuenta, string Banco, int cdgimnasio)
        {
            using (AbstractEntityDataContext objEntyti = instanciaOBJCn())
            {
                PEL_AccountInfo PEL_AccountInfo = new PEL_AccountInfo();
                // Looks up the account by number and bank within cdgimnasio; the first match
                // supplies the member identification, and that row is the one that ends up
                // selected.
                PEL_AccountInfo = objEntyti.PEL_AccountInfo.FirstOrDefault(p => p.aci_strNumero == Cuenta && p.aci_intBanco == Banco && p.aci_cdgimnasio == cdgimnasio);
                // Throws when no account in this gym has this number and bank; nothing has been
                // changed by then.
                if (PEL_AccountInfo == null)
                    throw new Exception("No se encontró la cuenta a editar.");

                // The holder's identification comes from the account just found, so the clearing
                // below covers that holder's accounts in the same gym.
                string identificacion = PEL_AccountInfo.aci_strIdentificacion;
                // ToList loads the matching rows before the loop changes them. Each cleared row is
                // written by its own SubmitChanges, so an error partway leaves the rows already
                // submitted cleared.
                foreach (PEL_AccountInfo aci in objEntyti.PEL_AccountInfo
                    .Where(a => a.aci_strIdentificacion == identificacion
                        && a.aci_cdgimnasio == cdgimnasio
                        && a.aci_intEstado == 3).ToList())
                {
                    aci.aci_seleccionada = false;
                    objEntyti.SubmitChanges();
                }

                // Set after the loop. If the chosen account is itself in state 3 it was cleared
                // above; it is the same tracked object, so it is set back to selected here. The
                // result: it is selected and the holder's other state-3 accounts in the gym are
                // not.
                PEL_AccountInfo.aci_seleccionada = true;
                objEntyti.SubmitChanges();
            }
        }

        /// <summary>
        /// Actualiza el estado de la Cuenta Info
        /// </summary>
        /// <param name="Cuenta"></param>
        public void Update(PEL_AccountInfo Cuenta)
        {
            using (AbstractEntityDataContext objEntyti = instanciaOBJCn())
            {
                PEL_AccountInfo PEL_AccountInfo = new PEL_AccountInfo();
                // Looks up the stored row by the argument's id among active rows only, so an
                // account already inactive cannot be changed here and throws below.
                PEL_AccountInfo = objEntyti.PEL_AccountInfo.FirstOrDefault(p => p.aci_IdCuenta == Cuenta.aci_IdCuenta && p.aci_bitActivo == true);
                if (PEL_AccountInfo == null)
                    throw new Exception("No se encontró la cuenta a editar.");
                // Only state, active flag, description and notification date are copied. Setting
                // aci_bitActivo to false makes later calls to Update for the same id throw, since
                // the lookup above requires an active row.
                PEL_AccountInfo.aci_intEstado = Cuenta.aci_intEstado;
                PEL_AccountInfo.aci_bitActivo = Cuenta.aci_bitActivo;
                PEL_AccountInfo.aci_Descripcion = Cuenta.aci_Descripcion;
                PEL_AccountInfo.aci_FechaNotificacion = Cuenta.aci_FechaNotificacion;
                objEntyti.SubmitChanges();
            }
        }

        /// <summary>
        /// Guardar La cuenta de Info
        /// </summary>
        /// <param name="Cuenta"></param>
        public void Insert(PEL_AccountInfo Cuenta)
        {
            using (AbstractEntityDataContext objEntyti = instanciaOBJCn())
            {
                // The passed entity itself is queued and written on SubmitChanges; its fields must
                // already hold the gym, number, bank and state the queries above filter on.
                objEntyti.PEL_AccountInfo.InsertOnSubmit(Cuenta);
                objEntyti.SubmitChanges();
            }
        }

        /// <summary>
        /// Text-only row shape filled by listaCuentasbygym. Every field is a string already
        /// formatted for display, so callers get no typed dates or flags back.
        /// </summary>
        public class ListCuentas
        {
            public string NumeroCuenta { get; set; }
            public string Tipo { get; set; }
            public string Identificacion { get; set; }
            public string FechaEnvioInscri { get; set; }
            public string Banco { get; set; }
            public string EstadoRespuesta { get; set; }
            public string Estado { get; set; }
            public string Seleccionada { get; set; }
            public string FechaRespuesta { get; set; }
            public string Descripcion { get; set; }
        }
    }

    /// <summary>
    /// Text-only row shape filled by CobroCuentaBll.listaCobrosbygym; all values are preformatted
    /// strings.
    /// </summary>
    public class ListCobros
    {
        public string Identificacion { get; set; }
        public string Cuenta { get; set; }
        public string Estado { get; set; }
        public string Fecha { get; set; }
        public string Valor { get; set; }
        public string Factura { get; set; }
        public string Plan { get; set; }
        public string Sucursal { get; set; }
        public string Descripcion { get; set; }
    }

    /// <summary>
    /// Unlike AccountInfoBll, this class keeps no gym code. Every method builds a parameterless
    /// context, and gym filtering depends on the cdgimnasio argument or, in Update, the argument's
    /// own cdgimnasio.
    /// </summary>
    public class CobroCuentaBll
    {

        /// <summary>
        /// The gym's account charges, newest first, as text rows: holder, account number, state
        /// code, date, the plan and branch of the recurring debit (PEL_CobroRecuDebito), the
        /// charge's reference (Factura) and description. The charge rows hold no amount, so Valor
        /// stays empty.
        /// </summary>
        public List<ListCobros> listaCobrosbygym(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
            {
                // Both joins are left joins (into plus DefaultIfEmpty), so a charge with no
                // matching account or no matching recurring debit is still listed. Only the
                // charge's gym is filtered. The plan and branch subqueries each take the first
                // name within the same gym, or null when there is none.
                var lista = (from cc in dc.PEL_CobroCuenta
                             join aci in dc.PEL_AccountInfo on cc.Id_cuenta equals aci.aci_IdCuenta into acij
                             from aci in acij.DefaultIfEmpty()
                             join crd in dc.PEL_CobroRecuDebito on cc.Id_CobroRecDebito equals crd.crd_intId into crdj
                             from crd in crdj.DefaultIfEmpty()
                             where cc.cdgimnasio == cdgimnasio
                             orderby cc.cc_fecha descending
                             select new
                             {
                                 // When no account joins, the holder's identification falls back
                                 // to the one stored on the recurring debit.
                                 identificacion = aci != null ? aci.aci_strIdentificacion : crd.crd_strIdentificacion,
                                 cuenta = aci.aci_strNumero,
                                 cc.Id_Estado,
                                 cc.cc_fecha,
                                 cc.cc_strReferencia,
                                 cc.cc_descripcion,
                                 plan = (from p in dc.gim_planes
                                         where p.cdgimnasio == cdgimnasio && p.pla_codigo == crd.crd_intPlan
                                         select p.pla_descripc).FirstOrDefault(),
                                 sucursal = (from s in dc.gim_sucursales
                                             where s.cdgimnasio == cdgimnasio && s.suc_intpkIdentificacion == crd.crd_intSucursal
                                             select s.suc_strNombre).FirstOrDefault()
                             }).ToList();

                // Runs in memory after the rows are loaded, turning the state code and date into
                // display text with the same "yyyy-MM-dd HH:mm" format used for accounts.
                return lista.Select(x => new ListCobros
                {
                    Identificacion = x.identificacion,
                    Cuenta = x.cuenta,
                    Estado = x.Id_Estado.ToString(),
                    Fecha = x.cc_fecha.ToString("yyyy-MM-dd HH:mm"),
                    Valor = "",
                    Factura = x.cc_strReferencia,
                    Plan = x.plan,
                    Sucursal = x.sucursal,
                    Descripcion = x.cc_descripcion
                }).ToList();
            }
        }

        public PEL_CobroCuenta GetCobroCuenta(string Referencia, int cdgimnasio)
        {
            using (AbstractEntityDataContext objEntyti = new AbstractEntityDataContext())
            {
                // First charge with this reference in the gym, or null. If a reference repeats
                // within a gym, which row is returned is not fixed.
                return (objEntyti.PEL_CobroCuenta.FirstOrDefault(p => p.cc_strReferencia == Referencia && p.cdgimnasio == cdgimnasio));
            }
        }
        public PEL_CobroCuenta GetCobroCuentabycuenta(int idCuenta, int cdgimnasio)
        {
            using (AbstractEntityDataContext objEntyti = new AbstractEntityDataContext())
            {
                // Among the charges of this account in the gym, the one with the highest cc_intId
                // is returned; null when the account has none.
                return (from cc in objEntyti.PEL_CobroCuenta
                        where cc.cdgimnasio == cdgimnasio
                        && cc.Id_cuenta == idCuenta
                        select cc).Distinct().OrderByDescending(cc => cc.cc_intId).FirstOrDefault();
            }
        }
        public PEL_CobroCuenta GetLotebyIdChek(int idCobro, string checkSum)
        {
            using (AbstractEntityDataContext objEntyti = new AbstractEntityDataContext())
            {
                // Both the id and the checksum must match; there is no gym filter, so a wrong
                // checksum returns null even for an existing id.
                return (objEntyti.PEL_CobroCuenta.FirstOrDefault(p => p.cc_intId == idCobro && p.cc_checksum == checkSum));
            }
        }
        
        public PEL_CobroCuenta GetCobroCuentabyId(int idCobroc, int cdgimnasio)
        {
            using (AbstractEntityDataContext objEntyti = new AbstractEntityDataContext())
            {
                PEL_CobroCuenta pel_CobroCuenta = new PEL_CobroCuenta();
                // Charge by its own id, restricted to the gym; null when the id belongs to another
                // gym.
                pel_CobroCuenta = (from p in objEntyti.PEL_CobroCuenta
                        where p.cc_intId == idCobroc && p.cdgimnasio == cdgimnasio
                        select p).FirstOrDefault();
                return pel_CobroCuenta;
            }
        }
        public PEL_CobroCuenta GetCobroCuentabyIdAct(int idCobroc, int cdgimnasio)
        {
            using (AbstractEntityDataContext objEntyti = new AbstractEntityDataContext())
            {
                PEL_CobroCuenta pel_CobroCuenta = new PEL_CobroCuenta();
                // Runs the same query as GetCobroCuentabyId and returns the same result.
                pel_CobroCuenta = (from p in objEntyti.PEL_CobroCuenta
                                   where p.cc_intId == idCobroc && p.cdgimnasio == cdgimnasio
                                   select p).FirstOrDefault();
                return pel_CobroCuenta;
            }
        }
        public PEL_CobroCuenta GetCobroCuentaIdCobro(int IdCobro, int cdgimnasio)
        {
            using (AbstractEntityDataContext objEntyti = new AbstractEntityDataContext())
            {
                // Matches on the recurring-debit id (Id_CobroRecDebito), not on the charge's own
                // id, and returns the first such charge in the gym.
                return (objEntyti.PEL_CobroCuenta.FirstOrDefault(p => p.Id_CobroRecDebito == IdCobro && p.cdgimnasio == cdgimnasio));
            }
        }


        /// <summary>
        /// Consulta de cobros cuenta por gimnasio
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public List<PEL_CobroCuenta> listaPEL_Lote(int cdgimnasio)
        {
            using (AbstractEntityDataContext objEntyti = new AbstractEntityDataContext())
            {
                // All charges of the gym, in any state, with no ordering.
                return objEntyti.PEL_CobroCuenta
                    .Where(cc => cc.cdgimnasio == cdgimnasio).ToList();
            }
        }

        /// <summary>
        /// Actualizar el estado del cobro cuenta
        /// </summary>
        /// <param name="CobroCuenta"></param>
        public void Update(PEL_CobroCuenta CobroCuenta)
        {
            using (AbstractEntityDataContext objEntyti = new AbstractEntityDataContext())
            {
                PEL_CobroCuenta PEL_CobroCuenta = new PEL_CobroCuenta();
                // The stored row must match both the id and the gym carried by the argument; a
                // charge from another gym throws below. Only Id_Estado and cc_bitUsada are then
                // copied over.
                PEL_CobroCuenta = objEntyti.PEL_CobroCuenta.Where(p => p.cc_intId == CobroCuenta.cc_intId && p.cdgimnasio == CobroCuenta.cdgimnasio).FirstOrDefault();
                if (PEL_CobroCuenta == null)
                    throw new Exception("No se encontró el cobro cuenta a editar.");
                PEL_CobroCuenta.Id_Estado = CobroCuenta.Id_Estado;
                PEL_CobroCuenta.cc_bitUsada = CobroCuenta.cc_bitUsada;
                objEntyti.SubmitChanges();
            }
        }

        /// <summary>
        /// Guardar
        /// </summary>
        /// <param name="CobroCuenta"></param>
        public void Insert(PEL_CobroCuenta CobroCuenta)
        {
            using (AbstractEntityDataContext objEntyti = new AbstractEntityDataContext())
            {
                // The passed entity is written as given, so it must already carry its gym code;
                // the lookups above match charges on that gym code.
                objEntyti.PEL_CobroCuenta.InsertOnSubmit(CobroCuenta);
                objEntyti.SubmitChanges();
            }
        }
    }
}
