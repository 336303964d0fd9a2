/*
 * Reads and writes gim_formas_pago rows and their gim_metodos_formas_pago links, always filtered
 * by a gym code cdgimnasio. Each public method opens its own data context through instanciaOBJCn,
 * runs one query or change, and disposes the context when it returns. The dropdown methods project
 * active rows into small display entities, and getFormaPagoAllGym returns every row of a gym as a
 * DataTable. Insert, Update and InsertMetodos save first and then write a MovementsTables audit
 * row through MovementsBll, with JSON snapshots taken before and after the change. Insert takes
 * its new code from getIdConsecutivo, which reads the current maximum code for the gym.
 */
using System.Data;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using System.Data.Linq.SqlClient;
using System;
using System.Data.Linq;
using NorriVo.Core.Helpers;
using NorriVo.Core.Entidades;


namespace NorriVo.Core.BLL
{
public class FormasPagoBll
{
    /// <summary>
    /// Picks which data context constructor is used and nothing else. Queries still filter by the
    /// cdgimnasio passed to each method, so this value and that parameter may differ.
    /// </summary>
    private int _cdgimnasio = 0;


    public FormasPagoBll(int cdgimnasio)
    {
        this._cdgimnasio = cdgimnasio;
    }

    public FormasPagoBll()
    {
        this._cdgimnasio = 0;
    }


    /// <summary>
    /// Zero selects the parameterless context, and any other value is passed to the gym-specific
    /// constructor. A new context is returned on every call, and each caller here disposes it with
    /// a using block.
    /// </summary>
    private AbstractEntityDataContext instanciaOBJCn()
    {
        if (this._cdgimnasio == 0)
        {
            return new AbstractEntityDataContext();
        }
        else
        {
            return new AbstractEntityDataContext(this._cdgimnasio);
        }
    }

    public gim_formas_pago getFormaPago(int Codigo, int cdgimnasio)
    {
        using (AbstractEntityDataContext objCn = instanciaOBJCn())
        {
            // Matches on both code and gym, because the same pag_codigo can exist in several gyms.
            // Returns null when nothing matches.
            return (from p in objCn.gim_formas_pago where p.pag_codigo.Equals(Codigo) && p.cdgimnasio.Equals(cdgimnasio) select p).FirstOrDefault();
        }
    }    

    public gim_formas_pago GetFormaPagoByCodigoWeb(string CodigoWeb, int cdgimnasio)
    {
        using (AbstractEntityDataContext objCn = instanciaOBJCn())
        {
            // Both sides are trimmed, so a stored "ABC " matches a requested "ABC".
            return (from p in objCn.gim_formas_pago where p.pag_codigo_web.Trim().Equals(CodigoWeb.Trim()) && p.cdgimnasio.Equals(cdgimnasio) select p).FirstOrDefault();
        }
    }  

    public List<gim_formas_pago> listadoFormasPago(int cdgimnasio)
    {
        using (AbstractEntityDataContext objCn = instanciaOBJCn())
        {
            // Returns active and inactive rows alike; getIdConsecutivo depends on this so inactive
            // codes are never reused.
            return (from fp in objCn.gim_formas_pago where fp.cdgimnasio == cdgimnasio select fp).ToList();
        }
    }

    public List<gim_formas_pago> listadoFormasPagoMetodoPago(int cdgimnasio, int intmetodo)
    {
        using (AbstractEntityDataContext objCn = instanciaOBJCn())
        {
            // Keeps only active forms that have a link to intmetodo in the same gym. Because there
            // is no Distinct, a form appears once for each matching link row.
            return (from fp in objCn.gim_formas_pago
                    join mt in objCn.gim_metodos_formas_pago on fp.pag_codigo equals mt.mfp_fkintPagCodigo

                    where fp.cdgimnasio == cdgimnasio
                    && mt.cdgimnasio == fp.cdgimnasio
                    && mt.mfp_fkintMetodoPago == intmetodo
                    && fp.pag_estado == true
                    select fp).ToList();
        }
    }

    /// <summary>
    /// Next code is the gym's highest pag_codigo plus one. For example, stored codes 1, 2 and 5
    /// give 6, and a gym with no rows gives 1. Gaps are never filled.
    /// </summary>
    private int getIdConsecutivo(int cdgimnasio)
    {
        List<gim_formas_pago> listadoFormasPago = new List<gim_formas_pago>();
        listadoFormasPago = this.listadoFormasPago(cdgimnasio);

        int nuevoConsecutivo = 1;

        if (listadoFormasPago != null && listadoFormasPago.Count > 0)
            nuevoConsecutivo = listadoFormasPago.Max(p => p.pag_codigo) + 1;

        return nuevoConsecutivo;
    }

    /// <summary>
    /// Converts all of the gym's rows, including inactive ones, through Tools.LINQToDataTable and
    /// names the resulting table "FormasdePagos".
    /// </summary>
    public DataTable getFormaPagoAllGym(int cdgimnasio)
    {
        using (AbstractEntityDataContext objCn = instanciaOBJCn())
        {
            DataTable baseTipoDoc = new DataTable("XD");
            List<gim_formas_pago> listTipoDoc = (from t in objCn.gim_formas_pago where t.cdgimnasio == cdgimnasio select t).ToList();
            if (listTipoDoc != null)
            {
                baseTipoDoc = Tools.LINQToDataTable(listTipoDoc);
                baseTipoDoc.TableName = "FormasdePagos";
                return baseTipoDoc;
            }
            else
            {
                return new DataTable();
            }
        }
    }

    /// <summary>
    /// Looks up the single link between a form and a method within one gym. Returns null when that
    /// pair is not linked.
    /// </summary>
    public gim_metodos_formas_pago GetMetodoFormaid(int codigoformadepago, int idmetodopago, int cdgimnasio)
    {
        using (AbstractEntityDataContext objCn = instanciaOBJCn())
        {
            return (from p in objCn.gim_metodos_formas_pago where p.mfp_fkintMetodoPago.Equals(idmetodopago) && p.mfp_fkintPagCodigo.Equals(codigoformadepago) && p.cdgimnasio.Equals(cdgimnasio) select p).FirstOrDefault();
        }
    }

    public List<NorriVo.Core.Entidades.DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
    {
        using (AbstractEntityDataContext objCn = instanciaOBJCn())
        {
            // Only active rows are included, and Value carries the numeric code as text for the
            // dropdown.
            return (from P in objCn.gim_formas_pago
                    where
                    P.cdgimnasio == cdgimnasio &&
                    P.pag_estado == true
                    orderby P.pag_descrip
                    select new DropDownInfoEntityString
                    {
                        Description = P.pag_descrip,
                        Value = P.pag_codigo.ToString()
                    }).Distinct().ToList();
        }
    }

    public List<NorriVo.Core.Entidades.DropDownInfoEntityString3> GetDropDownListInfo3(int cdgimnasio)
    {
        using (AbstractEntityDataContext objCn = instanciaOBJCn())
        {
            return (from P in objCn.gim_formas_pago
                    where
                    P.cdgimnasio == cdgimnasio &&
                    P.pag_estado == true
                    orderby P.pag_descrip
                    select new DropDownInfoEntityString3
                    {
                        // Value1 carries intProveedorDatafonos as text, alongside the same
                        // description and code as GetDropDownListInfo.
                        Description = P.pag_descrip,
                        Value = P.pag_codigo.ToString(),
                        Value1 = P.intProveedorDatafonos.ToString()
                    }).Distinct().ToList();
        }
    }

    public List<NorriVo.Core.Entidades.DropDownInfoEntityStringValues> GetDropDownListInfoValues(int cdgimnasio)
    {
        using (AbstractEntityDataContext objCn = instanciaOBJCn())
        {
            return (from P in objCn.gim_formas_pago
                    where
                    P.cdgimnasio == cdgimnasio &&
                    P.pag_estado == true
                    orderby P.pag_descrip
                    select new DropDownInfoEntityStringValues
                    {
                        // Value2 joins the names of the flags that are true, each name preceded by
                        // a comma, in the order lote, detalle, banco, cheque. A flag that is null
                        // or false adds nothing. For example, lote true and cheque true give
                        // ",bitSolicitaNumerodeLote,bit_Solicita_numero_del_cheque", and no true
                        // flags give "".
                        Description = P.pag_descrip,
                        Value = P.pag_codigo.ToString(),
                        Value1 = P.intProveedorDatafonos.ToString(),
                        Value2 = ((P.bitSolicitaNumerodeLote == null)?"": ((bool)P.bitSolicitaNumerodeLote == true) ? ",bitSolicitaNumerodeLote" : "" ) +
                        ((P.bit_Solicita_detalle == null)?"": ((bool)P.bit_Solicita_detalle == true) ? ",bit_Solicita_detalle" : "" ) +
                        ((P.bit_Solicita_nombre_del_banco == null)?"": ((bool)P.bit_Solicita_nombre_del_banco == true) ? ",bit_Solicita_nombre_del_banco" : "" ) +
                        ((P.bit_Solicita_numero_del_cheque == null)?"": ((bool)P.bit_Solicita_numero_del_cheque == true) ? ",bit_Solicita_numero_del_cheque" : "" ) 


                    }).Distinct().ToList();
        }
    }

    public List<NorriVo.Core.Entidades.DropDownInfoEntityStringWithState> GetDropDownListInfoWithState(int cdgimnasio)
    {
        using (AbstractEntityDataContext objCn = instanciaOBJCn())
        {
            return (from P in objCn.gim_formas_pago
                    where
                    P.cdgimnasio == cdgimnasio &&
                    P.pag_estado == true
                    orderby P.pag_descrip
                    select new DropDownInfoEntityStringWithState
                    {
                        // activo is always true, because the where clause already keeps only rows
                        // with pag_estado true.
                        Description = P.pag_descrip,
                        Value = P.pag_codigo.ToString(),
                        activo = (bool)P.pag_estado
                    }).Distinct().ToList();
        }
    }

    /// <summary>
    /// Uses the parameterless context whatever _cdgimnasio holds, and matches idEmpresa against
    /// cdgimnasio. bitEstado is a constant 1 because only active rows are selected.
    /// </summary>
    public List<eGenericaMaestros> obtenerTodosSelect(int idEmpresa)
    {
        using (var bd = new AbstractEntityDataContext())
        {
            var lista_maestro = (from x in bd.gim_formas_pago
                                  where x.pag_estado == true && x.cdgimnasio == idEmpresa
                                  select new eGenericaMaestros
                                  {
                                      intId = x.pag_codigo,
                                      strDescripcion = x.pag_descrip,
                                      bitEstado = 1
                                  }).ToList();
            return lista_maestro;
        }
    }

    /// <summary>
    /// Saves a new row and returns its assigned code. The audit movement is written only after
    /// SubmitChanges succeeds.
    /// </summary>
    public int Insert(gim_formas_pago formapago)
    {
        using (AbstractEntityDataContext objCn = instanciaOBJCn())
        {
            // Overwrites any pag_codigo the caller set. The maximum is read through a separate
            // context from getIdConsecutivo.
            formapago.pag_codigo = this.getIdConsecutivo(formapago.cdgimnasio);

            objCn.gim_formas_pago.InsertOnSubmit(formapago);
            objCn.SubmitChanges();

            MovementsBll mb = new MovementsBll(formapago.cdgimnasio);

            // A null identification becomes empty, and an empty value is what suppresses the audit
            // row further down.
            var loginModify = mb.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

            var jsonSerializer = new ConvertEntityToJSON<gim_formas_pago>();

            MovementsTables movement = new MovementsTables
            {
                Date = DateTime.Now,
                LoginModify = loginModify,
                TableName = "gim_formas_pago",
                TableNameShow = "Formas de pago",
                TypeMovemnt = "I",
                cdgimnasio = formapago.cdgimnasio,
                RegisterBefore = string.Empty,
                RegisterAfter = jsonSerializer.GetJSONFromEntity(formapago)
            };

            // When no session login is available, the row stays inserted but no movement is
            // recorded.
            if (!String.IsNullOrEmpty(loginModify))
            {
                mb.Insert(movement);
            }
            return formapago.pag_codigo;
        }
    }

    /// <summary>
    /// Loads the stored row by code and gym and throws if it is missing. It then snapshots the row,
    /// copies the caller's values onto the tracked entity, submits, and records the after snapshot.
    /// </summary>
    public void Update(gim_formas_pago formapago)
    {
        using (AbstractEntityDataContext objCn = instanciaOBJCn())
        {
            gim_formas_pago formapagobefor = new gim_formas_pago();
            formapagobefor = (from p in objCn.gim_formas_pago where p.pag_codigo == formapago.pag_codigo && p.cdgimnasio == formapago.cdgimnasio select p).FirstOrDefault();
            if (formapagobefor == null)
                throw new Exception("No se encontró la forma de pago a modificar.");

            MovementsBll mb = new MovementsBll(formapago.cdgimnasio);

            var loginModify = mb.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

            var jsonSerializer = new ConvertEntityToJSON<gim_formas_pago>();

            // RegisterBefore is serialized here, before any field is copied, so it holds the
            // values as stored.
            MovementsTables movement = new MovementsTables
            {
                Date = DateTime.Now,
                LoginModify = loginModify,
                TableName = "gim_formas_pago",
                TableNameShow = "Formas de pago",
                TypeMovemnt = "U",
                cdgimnasio = formapago.cdgimnasio,
                RegisterBefore = jsonSerializer.GetJSONFromEntity(formapagobefor)
            };

            // Only the fields listed below are copied. pag_codigo and cdgimnasio keep their loaded
            // values, and any other column keeps what is stored.
            formapagobefor.bits_replica = formapago.bits_replica;
            formapagobefor.bool_modificado_replica = formapago.bool_modificado_replica;
            formapagobefor.pag_CodCondPago = formapago.pag_CodCondPago;
            formapagobefor.pag_CodigoCaja = formapago.pag_CodigoCaja;
            formapagobefor.pag_CodigoCtaBancaria = formapago.pag_CodigoCtaBancaria;
            formapagobefor.pag_codigo_web = formapago.pag_codigo_web;
            formapagobefor.pag_ConceptoFlujoCaja = formapago.pag_ConceptoFlujoCaja;
            formapagobefor.pag_CtaContable = formapago.pag_CtaContable;
            formapagobefor.pag_descrip = formapago.pag_descrip;
            formapagobefor.pag_estado = formapago.pag_estado;
            formapagobefor.pag_generacredito = formapago.pag_generacredito;
            formapagobefor.pag_IndicadorMvto = formapago.pag_IndicadorMvto;
            formapagobefor.pag_modificado = formapago.pag_modificado;
            formapagobefor.pagorecurrente = formapago.pagorecurrente;
            formapagobefor.pagounico = formapago.pagounico;
            formapagobefor.pag_NaturalezaTccion = formapago.pag_NaturalezaTccion;
            formapagobefor.pag_solic_comprobante = formapago.pag_solic_comprobante;
            formapagobefor.pag_tipo = formapago.pag_tipo;
            formapagobefor.pag_TipoDoctoPago = formapago.pag_TipoDoctoPago;
            formapagobefor.pag_TipoMvto = formapago.pag_TipoMvto;
            formapagobefor.pag_ventaennet = formapago.pag_ventaennet;
            formapagobefor.pag_ventaenweb = formapago.pag_ventaenweb;
            formapagobefor.bitSolicitarProveedorDatafonos = formapago.bitSolicitarProveedorDatafonos;
            formapagobefor.intProveedorDatafonos = formapago.intProveedorDatafonos;
            formapagobefor.bitSolicitaNumerodeLote = formapago.bitSolicitaNumerodeLote;
            formapagobefor.PlataformaExterna = formapago.PlataformaExterna;
            formapagobefor.bit_Solicita_numero_del_cheque = formapago.bit_Solicita_numero_del_cheque;
            formapagobefor.bit_Solicita_nombre_del_banco = formapago.bit_Solicita_nombre_del_banco;
            formapagobefor.bit_Solicita_detalle = formapago.bit_Solicita_detalle;
            // Changes are saved through the tracked entity loaded above, not through the caller's
            // object.
            objCn.SubmitChanges();

            // Serialized after SubmitChanges, so RegisterAfter reflects what was saved.
            movement.RegisterAfter = jsonSerializer.GetJSONFromEntity(formapagobefor);

            // As in Insert, the update is kept even when no movement is written.
            if (!String.IsNullOrEmpty(loginModify))
            {
                mb.Insert(movement);
            }
        }

    }

    /// <summary>
    /// Deletes every link row of form codgforma in gymId; the filter uses only those two values.
    /// Each deletion is submitted separately, so a failure partway leaves the earlier deletions in
    /// place. No audit movement is written.
    /// </summary>
    public void DeleteMetodos(int gymId, int codgforma, int metodo)
    {
        using (AbstractEntityDataContext objCn = instanciaOBJCn())
        {
            List<gim_metodos_formas_pago> objListBp = new List<gim_metodos_formas_pago>();
            objListBp = (from bp in objCn.gim_metodos_formas_pago where bp.cdgimnasio == gymId && bp.mfp_fkintPagCodigo == codgforma select bp).ToList();
            if (objListBp != null && objListBp.Count > 0)
            {
                foreach (var item in objListBp)
                {
                    objCn.gim_metodos_formas_pago.DeleteOnSubmit(item);
                    objCn.SubmitChanges();
                }
            }
        }
    }

    /// <summary>
    /// Inserts the link exactly as given, with no key assignment or duplicate check, and then
    /// audits it under the same login rule as Insert.
    /// </summary>
    public void InsertMetodos(gim_metodos_formas_pago formapago)
    {
        using (AbstractEntityDataContext objCn = instanciaOBJCn())
        {
            objCn.gim_metodos_formas_pago.InsertOnSubmit(formapago);
            objCn.SubmitChanges();

            MovementsBll mb = new MovementsBll(formapago.cdgimnasio);

            var loginModify = mb.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

            var jsonSerializer = new ConvertEntityToJSON<gim_metodos_formas_pago>();

            MovementsTables movement = new MovementsTables
            {
                Date = DateTime.Now,
                LoginModify = loginModify,
                TableName = "gim_metodos_formas_pago",
                TableNameShow = "Métodos formas pago",
                TypeMovemnt = "I",
                cdgimnasio = formapago.cdgimnasio,
                RegisterBefore = string.Empty,
                RegisterAfter = jsonSerializer.GetJSONFromEntity(formapago)
            };

            if (!String.IsNullOrEmpty(loginModify))
            {
                mb.Insert(movement);
            }
        }

    }

    /// <summary>
    /// Upserts each item by code and gym. An existing row gets only description, web code, type and
    /// comprobante updated, while a missing row is inserted with the caller's own pag_codigo rather
    /// than a consecutive one. Returns the codes processed. No audit movements are written.
    /// </summary>
    public List<int> mGuardarFormasDePago(List<gim_formas_pago> listaFormasPago)
    {
        using (AbstractEntityDataContext objCn = instanciaOBJCn())
        {
            List<int> listaIdsFormaspago = new List<int>();
            try
            {
                var formapagoliste = new List<gim_formas_pago>();

                foreach (var item in listaFormasPago)
                {

                    var formapago = (from formaPago in objCn.gim_formas_pago
                                      where
                                          formaPago.pag_codigo == item.pag_codigo
                                          && formaPago.cdgimnasio == item.cdgimnasio
                                      select formaPago).FirstOrDefault();


                    // Each update is submitted on its own, so items earlier in the list stay saved
                    // if a later one fails.
                    if (formapago != null)
                    {
                        formapago.pag_descrip = item.pag_descrip;
                        // Both change markers are reset on every update path.
                        formapago.pag_modificado = 0;
                        formapago.bool_modificado_replica = false;
                        formapago.pag_codigo_web = item.pag_codigo_web;
                        formapago.pag_tipo = item.pag_tipo;
                        formapago.pag_solic_comprobante = item.pag_solic_comprobante;
                        objCn.SubmitChanges();
                        listaIdsFormaspago.Add(item.pag_codigo);
                    }
                    else
                    {
                        // A one-item list is inserted, submitted and cleared, so each insert is
                        // its own submit and never carries earlier items.
                        formapagoliste.Add(item);
                        objCn.gim_formas_pago.InsertAllOnSubmit(formapagoliste);
                        objCn.SubmitChanges();
                        formapagoliste.Clear();
                        listaIdsFormaspago.Add(item.pag_codigo);
                    }
                }

                return listaIdsFormaspago;
            }
            catch (Exception)
            {
                // An exception ends the loop and returns only the codes saved before it. The
                // failing item is not included, so callers can compare counts with the input to
                // detect a partial save.
                return listaIdsFormaspago;
            }
        }
    }
}
}
