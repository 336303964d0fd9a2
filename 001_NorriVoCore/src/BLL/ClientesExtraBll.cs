/*
 * Saves extra client rows for a gym database, either one at a time or as a batch that updates rows
 * already present and inserts the rest. Every public method opens its own data context through
 * instanciaOBJCn, so calls share no context or tracked entity. Each call commits its changes
 * before it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class ClientesExtraBll
    {
        /// <summary>
        /// Zero makes instanciaOBJCn use the parameterless context constructor; any other value is
        /// passed to the gym-specific constructor.
        /// </summary>
        int _cdgimnasio = 0; 
        public ClientesExtraBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }
        public ClientesExtraBll()
        {
            this._cdgimnasio = 0;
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

        public bool InsertClienteExtra(gim_cliente_extra clienteExtra)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                // The context already exists when this check runs, but a null argument throws
                // before anything is queued or submitted.
                if (clienteExtra == null)
                {
                    throw new Exception("No se puede guardar");
                }
                cn.gim_cliente_extra.InsertOnSubmit(clienteExtra);
                cn.SubmitChanges();
                return true;
            }
        }

        public bool mGuardarClienteExtra(List<gim_cliente_extra> listaClientesExtra)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                List<gim_cliente_extra> lscliente = new List<gim_cliente_extra>();
                // A null list throws in this foreach. Each item is matched on the pair
                // cli_e_concecutivo and cli_e_sucursal, and only the first match found is used.
                foreach(var item in listaClientesExtra)
                {
                    gim_cliente_extra cte = new gim_cliente_extra();
                    cte = cn.gim_cliente_extra.Where(p => p.cli_e_concecutivo == item.cli_e_concecutivo && p.cli_e_sucursal == item.cli_e_sucursal).FirstOrDefault();

                    if (cte != null)
                    {
                        // Existing rows are changed by a direct SQL command rather than through
                        // the tracked entity. The command writes the item's four data columns,
                        // sets cli_e_modificado to 0 and sets bool_modificado_replica to an empty
                        // string. ExecuteCommand sends {0} to {5} as parameters.
                        cn.ExecuteCommand("UPDATE gim_cliente_extra " +
                            "SET cli_e_numero_fact={0}, " +
                            "cli_e_identifi={1}, " +
                            "cli_e_num_especial={2}, " +
                            "cli_e_modificado='" + 0 + "', " +
                            "cli_e_sede={3}, " +
                            "bool_modificado_replica='" + "'" +
                        "WHERE cli_e_concecutivo={4} AND cli_e_sucursal={5}",
                            item.cli_e_numero_fact, item.cli_e_identifi, item.cli_e_num_especial,
                            item.cli_e_sede, item.cli_e_concecutivo, item.cli_e_sucursal);
                    }
                    else lscliente.Add(item);
                }
                // Rows not found are inserted together in one SubmitChanges, which is skipped when
                // the list is empty. The updates above have already run one by one, so a failure
                // here leaves them applied.
                if(lscliente.Count>0)
                {
                    cn.gim_cliente_extra.InsertAllOnSubmit(lscliente);
                    cn.SubmitChanges();
                }
                
                return true;
            }
        }
    }
}
