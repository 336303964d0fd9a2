/*
 * Builds accounting export files from invoice data and stores the per-gym parameters those exports
 * read. getInterfacesContablesxArchivos splits a "provider|file" code and loads invoice rows and
 * parameter rows through stored procedures. It hands them to one of three generators that append
 * text lines to a StringBuilder, and returns the text as Base64 of its UTF-8 bytes. The provider
 * "02" generator also queries several other business classes for each invoice and formats every
 * line through GeneraLineaSONFSIN. The _cdgimnasio field picks the data context each query opens,
 * while cdgimnasio arguments feed filters and procedure parameters.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Data;
using System.Text;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Instances hold no state besides the gym code. Every method opens and disposes its own data
    /// context, so an instance needs no setup beyond the constructor and carries nothing between
    /// calls.
    /// </summary>
    public class InterfacesContablesBll
    {
        /// <summary>
        /// Zero selects the parameterless data context in instanciaOBJCn, and any other value is
        /// passed to the gym-specific context constructor. Only the constructors set it, so every
        /// query made through one instance opens the same kind of context.
        /// </summary>
        private int _cdgimnasio = 0;

        #region Constructores

        /// <summary>
        /// Use this form when queries must open the context built for a specific gym. Passing 0
        /// behaves exactly like the parameterless constructor.
        /// </summary>
        public InterfacesContablesBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Leaves the gym code at zero, so every context comes from the parameterless
        /// AbstractEntityDataContext constructor.
        /// </summary>
        public InterfacesContablesBll()
        {
            _cdgimnasio = 0;
        }

        #endregion Constructores

        #region INSERT_MAESTRO

        /// <summary>
        /// Copies only the four parameter columns from obj into a new entity, so any other values
        /// set on obj are not inserted. The row is submitted at once in its own context. The method
        /// returns true whenever SubmitChanges completes, and a database error surfaces as an
        /// exception, never as a false result.
        /// </summary>
        public bool insertMaestroInterfacesContables(gim_MaestroInterfacesContables obj)
        {
            using (var db = instanciaOBJCn())
            {
                gim_MaestroInterfacesContables entity = new gim_MaestroInterfacesContables();
                entity.CodigoInterfacesContable = obj.CodigoInterfacesContable;
                entity.cdgimnasio = obj.cdgimnasio;
                entity.Parametro = obj.Parametro;
                entity.ValorParametro = obj.ValorParametro;

                db.gim_MaestroInterfacesContables.InsertOnSubmit(entity);
                db.SubmitChanges();
                return true;
            }
        }
        #endregion INSERT_MAESTRO

        #region DELETE_MAESTRO

        /// <summary>
        /// Loads every parameter row of the gym into memory, then deletes them one by one. A gym
        /// with no rows still returns true, and the method never returns false; failures surface as
        /// exceptions.
        /// </summary>
        public bool deleteMaestroInterfacesContablesByGym(int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                List<gim_MaestroInterfacesContables> MaestroInterfacesContables = new List<gim_MaestroInterfacesContables>();
                MaestroInterfacesContables = db.gim_MaestroInterfacesContables.Where(x => x.cdgimnasio == cdgimnasio).ToList();
                //ELIMINAR
                foreach (gim_MaestroInterfacesContables row in MaestroInterfacesContables)
                {
                    db.gim_MaestroInterfacesContables.DeleteOnSubmit(row);
                    // SubmitChanges runs after each deletion, so each row is removed in its own
                    // round trip and a failure partway leaves the earlier rows already gone.
                    db.SubmitChanges();
                }
                return true;
            }
        }

        #endregion DELETE_MAESTRO

        #region CONSULTAS

        /// <summary>
        /// Returns the first interface definition whose Codigo matches, or null when none does. The
        /// entity is read inside the using block and handed back after the context is disposed.
        /// </summary>
        public gim_InterfacesContables getInterfacesContables(string Codigo, int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                return db.gim_InterfacesContables.FirstOrDefault(p => p.Codigo == Codigo); 
            }
        }

        /// <summary>
        /// Groups all interface definitions by Codigo and keeps the first row of each group. A code
        /// stored in several rows, for example one per file name, therefore appears once in the
        /// list.
        /// </summary>
        public List<gim_InterfacesContables> listaInterfacesContables(int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                var list = db.gim_InterfacesContables.Select(i => i).GroupBy(z => z.Codigo).Select(y => y.First()).ToList();
                return list;
            }
        }

        /// <summary>
        /// Passing "0" as codigo returns every interface definition, and any other value returns
        /// only the rows with that code. FuncionesGenerales.LINQToDataTable runs the query while
        /// the context is still open, and the table is named "dtInterfaces".
        /// </summary>
        public DataTable listaInterfacesArchivosContables(string codigo)
        {
            using (var db = instanciaOBJCn())
            {
                // The "0" test is part of the query expression, so the table receives either all
                // rows or the rows of one code, decided by the argument alone.
                var query = db.gim_InterfacesContables.Where(i => codigo == "0" || i.Codigo == codigo);
                DataTable dt = new DataTable();
                FuncionesGenerales fg = new FuncionesGenerales();
                dt = fg.LINQToDataTable(query);

                dt.TableName = "dtInterfaces";
                return dt;
            }
        }

        /// <summary>
        /// Runs spInterfacesContables on its own SqlConnection built from the data context's
        /// connection string; the context is only used to obtain that string. The filled table,
        /// named "tblInterfacesContables", is the row source for all three generators.
        /// </summary>
        private DataTable getInterfaces(DateTime fechadesde, DateTime fechahasta, int cdSucursal, string codProveedor, string codArchivo, int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                String strconn = db.Connection.ConnectionString;
                using (SqlConnection cn = new SqlConnection(strconn))
                {
                    using (SqlCommand cmd = new SqlCommand("spInterfacesContables", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // A CommandTimeout of zero lets the procedure run without a time limit.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@fechadesde", fechadesde);
                        cmd.Parameters.AddWithValue("@fechahasta", fechahasta);
                        cmd.Parameters.AddWithValue("@codProveedor", codProveedor);
                        cmd.Parameters.AddWithValue("@codArchivo", codArchivo);
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        // The branch parameter is added only when a branch is given, so a zero
                        // branch means the call carries no @cdSucursal at all.
                        if (cdSucursal != 0)
                            cmd.Parameters.AddWithValue("@cdSucursal", cdSucursal);

                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        // SqlDataAdapter.Fill opens the closed connection itself and closes it
                        // again when done, so no explicit Open is needed before it.
                        da.Fill(dt);
                        cn.Close();
                        dt.TableName = "tblInterfacesContables";
                        return dt;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the gym's configured parameter rows for one provider. The provider "01"
        /// generators read this table strictly by position, rows 0 to 8, with the parameter name in
        /// the first column and its value in the second, so the order in which the procedure
        /// returns rows matters.
        /// </summary>
        private DataTable getParametros(string codProveedor, int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                String strconn = db.Connection.ConnectionString;
                using (SqlConnection cn = new SqlConnection(strconn))
                {
                    using (SqlCommand cmd = new SqlCommand("spMaestroInterfacesContables", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@codProveedor", codProveedor);
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);

                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        da.Fill(dt);
                        cn.Close();
                        dt.TableName = "tblMaestroInterfacesContables";
                        return dt;
                    }
                }
            }
        }
        #endregion CONSULTAS

        /// <summary>
        /// Every call creates a new data context, and callers wrap it in using so it is disposed
        /// when their query ends. Which constructor runs depends only on _cdgimnasio.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if(_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// Entry point for an export. archivo must hold a provider code and a file name separated
        /// by '|': "01|Contabilidad" gives codProveedor "01" and codArchivo "Contabilidad". Both
        /// datasets are fetched before the provider is checked, so an unknown provider still runs
        /// both procedures and then returns an empty string. The result is Base64 of the UTF-8
        /// bytes of the file, and the caller must undo both steps to get the text back.
        /// </summary>
        public string getInterfacesContablesxArchivos(DateTime fechadesde, DateTime fechahasta, int cdSucursal, string archivo, int cdgimnasio)
        {
            // Without a '|' the split yields a single element and the [1] index on the next line
            // throws IndexOutOfRangeException. Text after a second '|' is ignored.
            string codProveedor = archivo.Split('|')[0];
            string codArchivo = archivo.Split('|')[1];

            StringBuilder sb = new StringBuilder();

            DataTable dt = getInterfaces(fechadesde, fechahasta, cdSucursal, codProveedor, codArchivo, cdgimnasio);
            DataTable dtParametros = getParametros(codProveedor, cdgimnasio);

            byte[] strPlano;
            string myString = "";

            // Provider "01" knows two file names. Any other file name under "01" falls through the
            // inner if chain and leaves myString empty.
            switch (codProveedor)
            {
                case "01":
                    if(codArchivo == "Contabilidad")
                    {
                        sb = GenerarArchivoPlano01_Contabilidad(dt, dtParametros);
                        // UTF-8 encoding keeps the accented characters that survive the generators
                        // intact before the Base64 step turns the bytes into a plain string.
                        strPlano = System.Text.Encoding.UTF8.GetBytes(sb.ToString());
                        myString = Convert.ToBase64String(strPlano);

                    }
                    else if(codArchivo == "Terceros")
                    {
                        sb = GenerarArchivoPlano01_Terceros(dt, dtParametros);
                        strPlano = System.Text.Encoding.UTF8.GetBytes(sb.ToString());
                        myString = Convert.ToBase64String(strPlano);
                    }
                    break;
                case "02": // SONFSIN
                    // The check compares only the four-digit years as text. A range crossing a
                    // year boundary is rejected with an exception before any file is built, while
                    // any span inside one calendar year is accepted.
                    if(fechadesde.ToString("yyyy") != fechahasta.ToString("yyyy"))
                    {
                        throw new Exception("La fecha de inicio y fin deben estar dentro del mismo año!");
                    }
                    sb = generarArchivoPlano02_SONFSIN(dt, cdgimnasio);
                    strPlano = System.Text.Encoding.UTF8.GetBytes(sb.ToString());
                    myString = Convert.ToBase64String(strPlano);
                    break;
                // Unknown providers return an empty string instead of raising an error.
                default:
                    break;
            }

            return myString;
        }

        #region ALEGRA

        /// <summary>
        /// Writes fixed-width entry lines. Each invoice row yields one, two or three lines
        /// depending on whether it is annulled and whether it carries tax. Each line is a run of
        /// padded fields ending in '\n'. Parameter values come from dtParametros by row position,
        /// with a literal default when the name in that row does not match. Rows without an invoice
        /// number produce nothing, and a missing or over-long branch code ends the whole file
        /// early.
        /// </summary>
        private StringBuilder GenerarArchivoPlano01_Contabilidad(DataTable dt, DataTable dtParametros)
        {
            StringBuilder sb = new StringBuilder();
            bool bConIva;
            string lineaArchivo = "", dNit = "";
            double numLinea = 0;
            
            // nNum is the position of a line within one invoice, from 1 to totalFilas, and decides
            // which account, description, type and amount that line takes.
            int nNum = 0;
            int totalFilas = 0;
            // Each parameter is looked up at a fixed position: row 0 must be named
            // TIPO_DE_COMPROBANTE, row 1 CUENTA_CONTABLE_IVA, and so on. A table with fewer than
            // nine rows throws IndexOutOfRangeException in these lines. A parameter stored at a
            // different position is not found and falls back to its literal default.
            string TipoComprob = dtParametros.Rows[0].ItemArray[0].ToString() == "TIPO_DE_COMPROBANTE" ? dtParametros.Rows[0].ItemArray[1].ToString() : "F";
            string CtaIvaVenta = dtParametros.Rows[1].ItemArray[0].ToString() == "CUENTA_CONTABLE_IVA" ? dtParametros.Rows[1].ItemArray[1].ToString() : "24080501";
            string CodigoCentroCosto = dtParametros.Rows[2].ItemArray[0].ToString() == "CENTRO_DE_COSTOS" ? dtParametros.Rows[2].ItemArray[1].ToString() : "0000";
            string tipoCuentaIvaVenta = dtParametros.Rows[3].ItemArray[0].ToString() == "TIPO_DEBITO_O_CREDITO" ? dtParametros.Rows[3].ItemArray[1].ToString() : "C"; //CUENTA IVA 
            // When the due-date parameter is absent, the field becomes eight spaces, so the width
            // of the line is kept.
            string FechaVcto = dtParametros.Rows[4].ItemArray[0].ToString() == "FECHA_VTO_DOC_CRUCE" ? dtParametros.Rows[4].ItemArray[1].ToString() : "".PadRight(8, ' ');
            string CodigoBodegaMultiple = dtParametros.Rows[5].ItemArray[0].ToString() == "CODIGO_BODEGA" ? dtParametros.Rows[5].ItemArray[1].ToString() : "0";

            string TIPO_DE_CLIENTE = dtParametros.Rows[6].ItemArray[0].ToString() == "TIPO_DE_CLIENTE" ? dtParametros.Rows[6].ItemArray[1].ToString() : "";
            string SUCURSAL = dtParametros.Rows[7].ItemArray[0].ToString() == "SUCURSAL" ? dtParametros.Rows[7].ItemArray[1].ToString() : "";
            string ESTADO = dtParametros.Rows[8].ItemArray[0].ToString() == "ESTADO" ? dtParametros.Rows[8].ItemArray[1].ToString() : "";
        

            try
            {
                // Rows are processed in the order the procedure returns them, and their lines are
                // appended in that same order.
                foreach (DataRow row in dt.Rows)
                {
                    //Verificar si la factura fue anullada
                    //si fue anulada crear 1 fila con valor 0 

                    if (Convert.ToBoolean(row["plusu_est_anulada"]))
                    {
                        // An annulled invoice gets one debit line and is treated as untaxed, so
                        // that single line carries the rounded TOTAL.
                        totalFilas = 1;
                        bConIva = false;
                    }
                    else
                    {
                        //Verificar si tiene o no tiene iva !
                        if (Convert.ToDouble(row["plusu_valor_iva"]) <= 0)
                        {
                            // Without tax an invoice is booked as a debit line and a credit line.
                            // With tax a third line is added: the tax sits at nNum 2 and the
                            // credit moves to nNum 3.
                            bConIva = false;
                            totalFilas = 2;
                        }
                        else
                        {
                            bConIva = true;
                            totalFilas = 3;
                        }
                    }


                    // Rows whose invoice number is DBNull are skipped entirely and write nothing.
                    if (!Convert.IsDBNull(row["plusu_numero_fact"]))
                    {
                        /* LINEA PARA CREAR NRO FACTURA 
                         * plusu_numero_fact
                         */

                        for(nNum = 1; nNum <= totalFilas; nNum++ )
                        {
                            numLinea++;
                            lineaArchivo += TipoComprob;//#3.1
                            // The branch voucher code must be one to three characters: "7" becomes
                            // "007" and "123" is kept. A missing or longer code returns a new
                            // empty builder at once, discarding every line already written, so the
                            // caller gets an empty Base64 string. The DataRow indexer yields
                            // DBNull rather than null, and DBNull reads as empty text, so the
                            // second test is the one that catches a missing value.
                            if (row["suc_strCodCompInterfazCont"] != null && row["suc_strCodCompInterfazCont"].ToString() != "")
                            {
                                if (row["suc_strCodCompInterfazCont"].ToString().Length == 1 || row["suc_strCodCompInterfazCont"].ToString().Length == 2)
                                    lineaArchivo += row["suc_strCodCompInterfazCont"].ToString().PadLeft(3, '0');
                                else if (row["suc_strCodCompInterfazCont"].ToString().Length == 3)
                                    lineaArchivo += row["suc_strCodCompInterfazCont"].ToString();
                                else
                                {
                                    return new System.Text.StringBuilder();
                                }
                            }
                            else
                            {
                                return new System.Text.StringBuilder();
                            }
                            // The invoice number is zero-filled to 11 characters, 4521 becoming
                            // "00000004521". nNum follows as five digits, "00001" to "00003",
                            // numbering the lines of one invoice.
                            lineaArchivo += Convert.ToString(row["plusu_numero_fact"]).PadLeft(11, '0');//#3.3
                            lineaArchivo += Convert.ToString(nNum).PadLeft(5, '0');//#4
                    
                            //NIT 
                            dNit = Convert.ToString(row["plusu_identifi_cliente"]).Trim();
                            //#6.1.1
                            if (dNit.IndexOf("-") > 0)
                                dNit = dNit.Substring(0, dNit.IndexOf("-"));
                            // Before padding, only the part ahead of the first hyphen is kept,
                            // unless the hyphen is the first character: "900123456-7" becomes
                            // "900123456", then "0000900123456". PadLeft never cuts, so a NIT
                            // longer than 13 characters is written whole and widens the line.
                            lineaArchivo += dNit.PadLeft(13, '0');//#6.1
                            // Three zero characters follow the NIT as a fixed sub-field.
                            lineaArchivo += "".PadRight(3, '0');//#6.2

                            //CUENTA DEBITO
                            string sCuenta = Convert.ToString(row["pla_cuenta_contab"]).Trim();
                            // The debit account is forced to exactly ten characters, longer codes
                            // cut and shorter ones space-filled, so the columns after it stay
                            // aligned.
                            if (sCuenta.Length >= 10)//opcional
                                sCuenta = sCuenta.Substring(0, 10);
                            else
                                sCuenta = sCuenta.PadRight(10, ' ');


                            //CUENTA CREDITO
                            string ctCre = Convert.ToString(row["pag_CtaContable"]).Trim();
                            // The credit account from pag_CtaContable follows the same
                            // ten-character rule.
                            if (ctCre.Length >= 10)//opcional
                                ctCre = ctCre.Substring(0, 10);
                            else
                                ctCre = ctCre.PadRight(10, ' ');

                            if (!bConIva)
                            {
                                if (nNum == 1)
                                    lineaArchivo += sCuenta;
                                else if (nNum == 2)
                                    lineaArchivo += ctCre;

                            }
                            else
                            {
                                if (nNum == 1)
                                    lineaArchivo += sCuenta;
                                else if (nNum == 2)
                                    lineaArchivo += CtaIvaVenta;
                                else
                                    lineaArchivo += ctCre;
                            }
                            
                            // The product code is zero-filled on the left to 13 characters but
                            // never cut.
                            lineaArchivo += row["pla_codigo_producto_interfaz_contable"].ToString().PadLeft(13, '0');//OPCIONAL #7.1
                            // The purchase date is written as year, month and day with no
                            // separators. Month and day are zero-filled to two digits, and the
                            // year is written as is, which is four digits for ordinary dates.
                            DateTime fechavencimiento = Convert.ToDateTime(row["plusu_fecha_compra_f"]);//#8
                            lineaArchivo += Convert.ToString(fechavencimiento.Year) + Convert.ToString(fechavencimiento.Month).PadLeft(2, '0') + Convert.ToString(fechavencimiento.Day).PadLeft(2, '0');
                            lineaArchivo += CodigoCentroCosto;//#9 - CC
                            lineaArchivo += "".PadRight(3, '0');//#53

                            // The product description is upper-cased first, so replacing only the
                            // accented capitals and Ñ covers every accented vowel. It is then
                            // fitted to exactly 50 characters.
                            string dDebito = Convert.ToString(row["pla_descripc"]).Trim().ToUpper();//#10

                            dDebito = dDebito.Replace("Ñ", "N");
                            dDebito = dDebito.Replace("Á", "A");
                            dDebito = dDebito.Replace("É", "E");
                            dDebito = dDebito.Replace("Í", "I");
                            dDebito = dDebito.Replace("Ó", "O");
                            dDebito = dDebito.Replace("Ú", "U");


                            if (dDebito.Length >= 50)
                                dDebito = dDebito.Substring(0, 50);
                            else
                                dDebito = dDebito.PadRight(50, ' ');

                            // The payment description is not upper-cased, so lowercase accented
                            // letters pass through unchanged. Only the capital forms listed are
                            // replaced before fitting to 50 characters.
                            string dCredito = Convert.ToString(row["pag_descrip"]).Trim();

                            dCredito = dCredito.Replace("Ñ", "N");
                            dCredito = dCredito.Replace("Á", "A");
                            dCredito = dCredito.Replace("É", "E");
                            dCredito = dCredito.Replace("Í", "I");
                            dCredito = dCredito.Replace("Ó", "O");
                            dCredito = dCredito.Replace("Ú", "U");

                            if (dCredito.Length >= 50)
                                dCredito = dCredito.Substring(0, 50);
                            else
                                dCredito = dCredito.PadRight(50, ' ');

                            // Descriptions follow the same line positions as the accounts. On the
                            // tax line the literal "IVA", padded to 50, stands in place of a
                            // description.
                            if (!bConIva)
                            {
                                if (nNum == 1)
                                    lineaArchivo += dDebito;
                                else if (nNum == 2)
                                    lineaArchivo += dCredito;

                            }
                            else
                            {
                                if (nNum == 1)
                                    lineaArchivo += dDebito;
                                else if (nNum == 2)
                                    lineaArchivo += "IVA".PadRight(50, ' ');
                                else
                                    lineaArchivo += dCredito;
                            }


                            //Tipo de Cuenta.
                            string TipoCta = Convert.ToString(row["pla_tipo_ctacontable"]).Trim().PadRight(1, ' ');//#12
                            // The PadRight(1) above guarantees at least one character, so the
                            // first branch always runs and keeps only the first letter. An empty
                            // type ends as a single space.
                            if (TipoCta.Length >= 1)
                                TipoCta = TipoCta.Substring(0, 1);
                            else
                                dDebito = dDebito.PadRight(1, ' ');

                            string cuenta_Credito = Convert.ToString(row["pag_tipo"]).Trim().PadRight(1, ' ');//#12.1
                            // The letter for the credit line comes from the length of the trimmed
                            // pag_tipo text, not from its content. One or three characters give
                            // "D" and two give "C". An empty value, padded to one space, also
                            // gives "D". Four or more characters are written unchanged.
                            if (cuenta_Credito.Length == 1)//debito
                                cuenta_Credito = "D";
                            else if (cuenta_Credito.Length == 2)//credito
                                cuenta_Credito = "C";
                            else if (cuenta_Credito.Length == 3)//debito
                                cuenta_Credito = "D";

                            if (!bConIva)
                            {
                                
                                
                                if (nNum == 1)
                                    lineaArchivo += TipoCta;
                                else if (nNum == 2)
                                    lineaArchivo += cuenta_Credito;

                            }
                            else
                            {
                                if (nNum == 1)
                                    lineaArchivo += TipoCta;
                                else if (nNum == 2)
                                    lineaArchivo += tipoCuentaIvaVenta;
                                else
                                    lineaArchivo += cuenta_Credito;
                            }


                            //NUMEROS DEL TOTAL 
                            string totalNumeros = Convert.ToString(row["TOTAL"]);
                            // Amounts are rounded to whole units with Math.Round on decimal, which
                            // sends halves to the even neighbour: 2.5 becomes 2 and 3.5 becomes 4.
                            // The integer part is zero-filled to 13 digits and the literal "00" is
                            // appended as cents, so 125000.6 is written "000000012500100".
                            string totaltNumerosRound = Convert.ToString(Math.Round(Convert.ToDecimal(row["TOTAL"])));
                            string extraValores = "00";

                            if (!bConIva)
                            {
                                // Untaxed and annulled invoices write the same rounded TOTAL on
                                // every line, debit and credit alike.
                                lineaArchivo += Convert.ToString(totaltNumerosRound).PadLeft(13, '0') + extraValores.PadLeft(2, '0');//#13
                            }//SI NO TIENE XLO
                            else
                            {
                                //SACAR PRIMER VALOR DE FILA => VALOR TOTAL 
                                string ivaNumeros = Convert.ToString(Math.Round(Convert.ToDecimal(row["plusu_valor_iva"]), 2));
                                // The tax is rounded to whole units for the tax line.
                                string ivaNumerosRound = Convert.ToString(Math.Round(Convert.ToDecimal(row["plusu_valor_iva"])));

                                string ivaextraValores = "00";
                              
                                //SACAR PRIMER VALOR > VALOR TOTAL - IVA 
                                if (nNum == 1)
                                {
                                    // The debit line of a taxed invoice carries TOTAL minus tax:
                                    // TOTAL 119000 with tax 19000 writes 100000. This difference
                                    // is rounded as a double, while tax and total use decimal
                                    // rounding, and both round halves to even.
                                    string sinIvaNumeros = Convert.ToString(Convert.ToDouble(row["TOTAL"]) - Convert.ToDouble(row["plusu_valor_iva"]));
                                    string sinIvaNumerosRound = Convert.ToString(Math.Round(Convert.ToDouble(row["TOTAL"]) - Convert.ToDouble(row["plusu_valor_iva"])));
                                    string sinIvaExtraValores = "00";

                                    lineaArchivo += Convert.ToString(sinIvaNumerosRound).PadLeft(13, '0') + sinIvaExtraValores.PadLeft(2, '0'); //#13.1
                                }
                                else if (nNum == 2)//SACAR SEGUNDO VALOR > VALOR DE IVA
                                {
                                    // The tax line writes the rounded tax and the credit line
                                    // repeats the full TOTAL, so the first two lines add up to the
                                    // third apart from rounding.
                                    lineaArchivo += Convert.ToString(ivaNumerosRound).PadLeft(13, '0') + ivaextraValores.PadLeft(2, '0');
                                }
                                else //SACAR SEGUNDO VALOR > VALOR TOTAL 
                                {
                                    lineaArchivo += Convert.ToString(totaltNumerosRound).PadLeft(13, '0') + extraValores.PadLeft(2, '0');//#13
                                }


                            }


                            // The remaining fields are zero fillers of fixed width, with two
                            // exceptions: the warehouse code, zero-filled on the left to four, and
                            // the configured due date. Changing any width shifts every later
                            // column.
                            lineaArchivo += "".PadRight(15, '0');//#14
                            lineaArchivo += "".PadRight(4, '0');//#15
                            lineaArchivo += "".PadRight(4, '0');//#15.1
                            lineaArchivo += "".PadRight(3, '0');//#16
                            lineaArchivo += CodigoBodegaMultiple.PadLeft(4, '0');//#17
                            lineaArchivo += "".PadRight(3, '0');//#17.1
                            lineaArchivo += "".PadRight(15, '0');//#18
                            lineaArchivo += "".PadRight(1, '0');//#19
                            lineaArchivo += "".PadRight(3, '0');//#20
                            lineaArchivo += "".PadRight(11, '0');//#21
                            lineaArchivo += "".PadRight(3, '0');//#22
                            lineaArchivo += FechaVcto;//#23
                            lineaArchivo += "".PadRight(4, '0');//#24
                            lineaArchivo += "".PadRight(2, '0');//#25
                            // Lines end with a bare '\n', and the buffer is cleared so the next
                            // pass starts a fresh line.
                            lineaArchivo += "\n";
                            sb.Append(lineaArchivo);
                            lineaArchivo = "";

                        }
                    }
                }
                // An empty dt returns an empty builder, which the caller turns into an empty
                // Base64 string.
                return sb;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Writes one fixed-width third-party record for each invoice row that has a number. Each
        /// record takes its identification, names, address, phones, email, city, country and birth
        /// date from dt, interleaved with constant filler fields. Most text fields follow one
        /// fit-to-width rule: shorter values are padded, equal ones kept and longer ones cut. A
        /// client appears once for each of their invoice rows.
        /// </summary>
        private StringBuilder GenerarArchivoPlano01_Terceros(DataTable dt, DataTable dtParametros)
        {
            StringBuilder sb = new StringBuilder();
            string lineaArchivo = "", nit = "";
            // Parameters are read at the same positions as in the accounting file, but the last
            // three defaults differ: client type "C", branch "000" and state "A". A table with
            // fewer than nine rows throws IndexOutOfRangeException.
            string TipoComprob = dtParametros.Rows[0].ItemArray[0].ToString() == "TIPO_DE_COMPROBANTE" ? dtParametros.Rows[0].ItemArray[1].ToString() : "F";
            string CtaIvaVenta = dtParametros.Rows[1].ItemArray[0].ToString() == "CUENTA_CONTABLE_IVA" ? dtParametros.Rows[1].ItemArray[1].ToString() : "24080501";
            string CodigoCentroCosto = dtParametros.Rows[2].ItemArray[0].ToString() == "CENTRO_DE_COSTOS" ? dtParametros.Rows[2].ItemArray[1].ToString() : "0000";
            string tipoCuentaIvaVenta = dtParametros.Rows[3].ItemArray[0].ToString() == "TIPO_DEBITO_O_CREDITO" ? dtParametros.Rows[3].ItemArray[1].ToString() : "C";
            string FechaVcto = dtParametros.Rows[4].ItemArray[0].ToString() == "FECHA_VTO_DOC_CRUCE" ? dtParametros.Rows[4].ItemArray[1].ToString() : "".PadRight(8, ' ');
            string CodigoBodegaMultiple = dtParametros.Rows[5].ItemArray[0].ToString() == "CODIGO_BODEGA" ? dtParametros.Rows[5].ItemArray[1].ToString() : "0";

            string TIPO_DE_CLIENTE = dtParametros.Rows[6].ItemArray[0].ToString() == "TIPO_DE_CLIENTE" ? dtParametros.Rows[6].ItemArray[1].ToString() : "C";
            string SUCURSAL = dtParametros.Rows[7].ItemArray[0].ToString() == "SUCURSAL" ? dtParametros.Rows[7].ItemArray[1].ToString() : "000";
            string ESTADO = dtParametros.Rows[8].ItemArray[0].ToString() == "ESTADO" ? dtParametros.Rows[8].ItemArray[1].ToString() : "A";

            try
            {
                // Rows without an invoice number are skipped, as in the accounting file.
                foreach (DataRow row in dt.Rows)
                {
                    if (!Convert.IsDBNull(row["plusu_numero_fact"]))
                    {
                    
                        // ValidarNit strips separators, so "900.123.456-7" becomes "9001234567".
                        // The result is then zero-filled or cut to 13 characters.
                        nit = ValidarNit(row["Nit"].ToString().Trim());
                        if (nit.Length < 13)
                            lineaArchivo += nit.PadLeft(13, '0');
                        else if (nit.Length == 13)
                            lineaArchivo += nit;
                        else
                            lineaArchivo += nit.Substring(0, 13);

                        // SUCURSAL and TIPO_DE_CLIENTE are written as configured, with no width
                        // check.
                        lineaArchivo += SUCURSAL;
                        lineaArchivo += TIPO_DE_CLIENTE;
                        // Names shorter than 60 characters are space-filled and longer ones cut at
                        // 60. The middle test measures the untrimmed name, but a trimmed
                        // 60-character name with extra blanks falls to the cut branch, which
                        // writes the same 60 characters.
                        if (row["NombreCliente"].ToString().Trim().Length < 60)
                            lineaArchivo += row["NombreCliente"].ToString().Trim().PadRight(60, ' ');
                        else if (row["NombreCliente"].ToString().Length == 60)
                            lineaArchivo += row["NombreCliente"].ToString().Trim();
                        else
                            lineaArchivo += row["NombreCliente"].ToString().Trim().Substring(0, 60);

                        // A 50-character blank field sits between the name and the address, and
                        // the address is then fitted to 100 characters.
                        lineaArchivo += "".PadRight(50, ' ');
                        if (row["Direccion"].ToString().Trim().Length < 100)
                            lineaArchivo += row["Direccion"].ToString().Trim().PadRight(100, ' ');
                        else if (row["Direccion"].ToString().Trim().Length == 100)
                            lineaArchivo += row["Direccion"].ToString().Trim();
                        else
                            lineaArchivo += row["Direccion"].ToString().Trim().Substring(0, 100);
                        // Phone and mobile numbers are zero-filled on the left to 11 characters
                        // and cut to 11 when longer.
                        if (row["Telefono"].ToString().Trim().Length < 11)
                            lineaArchivo += row["Telefono"].ToString().Trim().PadLeft(11, '0');
                        else if (row["Telefono"].ToString().Trim().Length == 11)
                            lineaArchivo += row["Telefono"].ToString().Trim();
                        else
                            lineaArchivo += row["Telefono"].ToString().Trim().Substring(0, 11);

                        if (row["Celular"].ToString().Trim().Length < 11)
                            lineaArchivo += row["Celular"].ToString().Trim().PadLeft(11, '0');
                        else if (row["Celular"].ToString().Trim().Length == 11)
                            lineaArchivo += row["Celular"].ToString().Trim();
                        else
                            lineaArchivo += row["Celular"].ToString().Trim().Substring(0, 11);

                        lineaArchivo += "0".PadLeft(11, '0');//FAX = OPCIONAL
                        lineaArchivo += "0".PadLeft(11, '0');//INFORMACION TRIBUTARIA = OPCIONAL
                        lineaArchivo += "0".PadLeft(11, '0');//CUENTA HABIENTE = OPCIONAL
                        lineaArchivo += "0".PadLeft(6, '0');//CODIGO DE PRECIO = OPCIONAL
                        // The email is written here in a 100-character field and again near the
                        // end of the record in a 90-character field.
                        if (row["Email"].ToString().Trim().Length < 100)
                            lineaArchivo += row["Email"].ToString().Trim().PadRight(100, ' ');
                        else if (row["Email"].ToString().Trim().Length == 100)
                            lineaArchivo += row["Email"].ToString().Trim();
                        else
                            lineaArchivo += row["Email"].ToString().Trim().Substring(0, 100);

                        // Sexo, TipoPersona and EsRazonSocial are written trimmed, as stored,
                        // without padding or cutting.
                        lineaArchivo += row["Sexo"].ToString().Trim();
                        lineaArchivo += "0";
                        // Only the first character of the identification type is kept. An empty
                        // type becomes one space, so the field keeps its width of one.
                        if (row["TipoIdentifi"].ToString().Trim().Length == 1)
                            lineaArchivo += row["TipoIdentifi"].ToString().Trim();
                        else if (row["TipoIdentifi"].ToString().Trim().Length > 1)
                            lineaArchivo += row["TipoIdentifi"].ToString().Trim().Substring(0, 1);
                        else
                            lineaArchivo += " ";

                        lineaArchivo += "0".PadLeft(11, '0');//VALOR CUPO CREDITO = OPCIONAL
                        lineaArchivo += "0".PadLeft(2, '0');//DIAS DE MORA = OPCIONAL
                        lineaArchivo += "0".PadLeft(4, '0');//BARRIO = OPCIONAL
                        // City and country codes are zero-filled on the left, to 4 and 3
                        // characters respectively.
                        if (row["Ciudad"].ToString().Trim().Length < 4)
                            lineaArchivo += row["Ciudad"].ToString().Trim().PadLeft(4, '0');
                        else if (row["Ciudad"].ToString().Trim().Length == 4)
                            lineaArchivo += row["Ciudad"].ToString().Trim();
                        else
                            lineaArchivo += row["Ciudad"].ToString().Trim().Substring(0, 4);

                        lineaArchivo += "0".PadLeft(11, '0');//SALDO INTERNO = OPCIONAL
                        lineaArchivo += "0".PadLeft(3, '0');//CODIGO DE LA DIRECCION = OPCIONAL
                        lineaArchivo += " ".PadRight(30, ' ');//OPCIONAL
                        if (row["Pais"].ToString().Trim().Length < 3)
                            lineaArchivo += row["Pais"].ToString().Trim().PadLeft(3, '0');
                        else if (row["Pais"].ToString().Trim().Length == 3)
                            lineaArchivo += row["Pais"].ToString().Trim();
                        else
                            lineaArchivo += row["Pais"].ToString().Trim().Substring(0, 3);

                        lineaArchivo += " "; //OPCIONAL
                        lineaArchivo += " ".PadRight(3, ' '); //OPCIONAL
                        lineaArchivo += "0".PadLeft(5, '0');//OPCIONAL
                        lineaArchivo += "0".PadLeft(4, '0');//OPCIONAL
                        lineaArchivo += "0".PadLeft(4, '0');//OPCIONAL
                        lineaArchivo += row["TipoPersona"].ToString().Trim();
                        lineaArchivo += " ";
                        lineaArchivo += " ";
                        lineaArchivo += " ";
                        lineaArchivo += " ";
                        lineaArchivo += " ";

                        lineaArchivo += ((ESTADO)); //ESTADO - OPCIONAL
                        lineaArchivo += " "; //PROVINCIA - OPCIONAL
                        lineaArchivo += "0".PadLeft(10, '0');//RETENCION INTERNA - OPCIONAL
                        lineaArchivo += row["EsRazonSocial"].ToString().Trim();//OPCIONAL

                        // Nombre is split on single spaces. The first word goes to the first-name
                        // field, and all remaining words are joined without spaces into the
                        // second, so "Ana Maria Luisa" gives "Ana" and "MariaLuisa". Each part is
                        // then fitted to 15 characters.
                        string[] Nombre = row["Nombre"].ToString().Trim().Split(' ');
                        string pNombre = "";
                        string pdNombre = "";


                        if (Nombre.Length > 1)
                        {
                            pNombre = Nombre[0].ToString();

                            for (int i = 1; i < Nombre.Length; i++)
                            {
                                pdNombre += Nombre[i].ToString();
                            }
                        }
                        else if (Nombre.Length == 1)
                        {
                            pNombre = Nombre[0].ToString();
                        }



                        if (pNombre.Length < 15)
                            lineaArchivo += pNombre.PadRight(15, ' ');
                        else if (pNombre.Length == 15)
                            lineaArchivo += pNombre;
                        else
                            lineaArchivo += pNombre.Substring(0, 15);

                        if (pdNombre.Length < 15)
                            lineaArchivo += pdNombre.PadRight(15, ' ');
                        else if (pdNombre.Length == 15)
                            lineaArchivo += pdNombre;
                        else
                            lineaArchivo += pdNombre.Substring(0, 15);


                        // Both surnames are fitted to 15 characters, space-filled on the right.
                        if (row["PrimerApellido"].ToString().Trim().Length < 15)
                            lineaArchivo += row["PrimerApellido"].ToString().Trim().PadRight(15, ' ');
                        else if (row["PrimerApellido"].ToString().Trim().Length == 15)
                            lineaArchivo += row["PrimerApellido"].ToString().Trim();
                        else
                            lineaArchivo += row["PrimerApellido"].ToString().Trim().Substring(0, 15);

                        if (row["SegundoApellido"].ToString().Trim().Length < 15)
                            lineaArchivo += row["SegundoApellido"].ToString().Trim().PadRight(15, ' ');
                        else if (row["SegundoApellido"].ToString().Trim().Length == 15)
                            lineaArchivo += row["SegundoApellido"].ToString().Trim();
                        else
                            lineaArchivo += row["SegundoApellido"].ToString().Trim().Substring(0, 15);

                        // Fixed blank fields follow the surnames: 20 characters for a second name,
                        // 3 for a prefix and 10 for a position, then eight zeros.
                        lineaArchivo += " ".PadRight(20, ' ');//SEG. NOMBRE
                        lineaArchivo += " ".PadRight(3, ' ');//PREFIJO
                        lineaArchivo += " ".PadRight(10, ' ');//CARGO
                        lineaArchivo += "0".PadLeft(8, '0');//OPCIONAL
                        string sFecha = "";
                        // The birth date is written as yyyyMMdd. A DBNull value reads as empty
                        // text, so the field becomes eight zeros. Text that does not parse as a
                        // date throws FormatException and stops the file.
                        if (row["cli_fecha_nacimien"] != null && row["cli_fecha_nacimien"].ToString() != "")
                        {
                            DateTime Fecha = Convert.ToDateTime(row["cli_fecha_nacimien"].ToString());
                            sFecha = Fecha.ToString("yyyyMMdd");
                        }
                        if (sFecha == "")
                            lineaArchivo += "0".PadLeft(8, '0'); //OPCIONAL
                        else
                            lineaArchivo += sFecha;
                        //Nro Empleados
                        lineaArchivo += " ";//OPCIONAL
                        lineaArchivo += " ".PadRight(10, ' ');//RETEICA
                        lineaArchivo += " ".PadRight(11, ' ');//ID GLN
                        lineaArchivo += "0".PadLeft(4, '0');
                        lineaArchivo += " ".PadRight(50, ' ');
                        // The second copy of the email uses a 90-character field.
                        if (row["Email"].ToString().Trim().Length < 90)
                            lineaArchivo += row["Email"].ToString().Trim().PadRight(90, ' ');
                        else if (row["Email"].ToString().Trim().Length == 90)
                            lineaArchivo += row["Email"].ToString().Trim();
                        else
                            lineaArchivo += row["Email"].ToString().Trim().Substring(0, 90);

                        lineaArchivo += "\n";
                        sb.Append(lineaArchivo);
                        lineaArchivo = "";
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return sb;
        }

        /// <summary>
        /// Returns the text identification when cli_identifiString is non-empty and the numeric
        /// cli_identifi otherwise, whichever way the flag is set. A DBNull string column reads as
        /// empty text and falls back to cli_identifi.
        /// </summary>
        private string ObtenerIdentificacion(DataRow row, bool cli_IdentificacionString)
        {
            string identificacion;
            if (cli_IdentificacionString)
            {
                if (row["cli_identifiString"].ToString() != null && row["cli_identifiString"].ToString() != "")
                    identificacion = row["cli_identifiString"].ToString();
                else
                    identificacion = row["cli_identifi"].ToString();
            }
            else
            {
                if (row["cli_identifiString"].ToString() == null || row["cli_identifiString"].ToString() == "")
                    identificacion = row["cli_identifi"].ToString();
                else
                {
                    identificacion = row["cli_identifiString"].ToString();
                }
            }
            return identificacion;
        }

        /// <summary>
        /// Runs spSubTotalCobrosFacturasCobro for one invoice, identified by number, DIAN code and
        /// branch, on a separate connection. It returns the first column of the first row rounded
        /// to two decimals by formatting with "F2" and parsing back, so 1234.567 becomes 1234.57.
        /// </summary>
        private double GetSubTotalCobrosPorFactura(int Factura, int Dian, int Sucursal, int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                String strconn = db.Connection.ConnectionString;
                using (SqlConnection cn = new SqlConnection(strconn))
                {
                    using (SqlCommand cmd = new SqlCommand("spSubTotalCobrosFacturasCobro", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@numero_fact_cobro", Factura);
                        cmd.Parameters.AddWithValue("@cobro_fkdia_codigo", Dian);
                        cmd.Parameters.AddWithValue("@cobro_sucursal", Sucursal);
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);

                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        da.Fill(dt);
                        cn.Close();
                        dt.TableName = "tblCobrosPorFactura";
                        double retorno = 0;

                        // An empty result table gives 0, and the plan line then subtracts nothing
                        // for charges.
                        if (dt.Rows.Count > 0)
                        {
                            retorno = Convert.ToDouble(Convert.ToDouble(dt.Rows[0][0]).ToString("F2"));
                        }

                        return retorno;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a separator-delimited file: one header line per invoice row followed by a
        /// variable number of detail lines. For each row it resolves the client identity, the DIAN
        /// prefix and the branch cost center. It then writes lines for plan or charge amounts, tax
        /// by rate range, payment forms with their tax and counterpart accounts, and discounts,
        /// each through GeneraLineaSONFSIN with a running line number i. Annulled and active
        /// invoices take two branches with different line sets.
        /// </summary>
        private StringBuilder generarArchivoPlano02_SONFSIN(DataTable dt, int cdgimnasio)
        {
            try
            {

                // Cliente is reassigned for every invoice row before its first use. lineaArchivo
                // is overwritten by each GeneraLineaSONFSIN call.
                StringBuilder sb = new StringBuilder();
                string lineaArchivo = "", Cliente = string.Empty;
                int FPType = 0;
                string numComprobante = string.Empty;
                // One AccountingAccountBLL serves every account lookup in the loop. Each lookup is
                // keyed by branch, a PaymentFormAccountsType and an item code, and returns null
                // when nothing is configured.
                AccountingAccountBLL AccAccount = new AccountingAccountBLL();
                ConfiguracionBll configuracionBll = new ConfiguracionBll();
                // The gym configuration, read once, fixes the identification mode, the guardian
                // rule, the age of majority, the separator and the origin value for the whole
                // file. Null flags default to false and a null age to 0. No computed age is below
                // 0, so a null age turns the guardian substitution off.
                tblConfiguracion configuracion = configuracionBll.GetConfiguration(cdgimnasio);
                bool cli_IdentificacionString = configuracion.bitIdentificacionString ?? false;
                bool cli_exigirAcudiente = configuracion.bitExigirAcudiente ?? false;
                int cli_edadesMayoria = configuracion.intAnosMayoriaEdad ?? 0;
                // A tab separates fields unless the gym configures a non-empty separator. A
                // separator of several characters is used whole.
                string SeparadorCampos = "\t";
                if (configuracion.strCaracterSeparaArchivoSOFSIN != null)
                {
                    if (configuracion.strCaracterSeparaArchivoSOFSIN != "" && configuracion.strCaracterSeparaArchivoSOFSIN.Length >= 1)
                    {
                        SeparadorCampos = configuracion.strCaracterSeparaArchivoSOFSIN;
                    }
                }
                // A missing origin becomes an empty string. GeneraLineaSONFSIN replaces its
                // default activity text whenever this argument is not null, so an unset origin
                // writes 30 spaces in that field.
                string OrigenArchivo = configuracion.strOrigenArchivoSOFSIN == null ? "" : configuracion.strOrigenArchivoSOFSIN;

                foreach (DataRow row in dt.Rows)
                {
                    // Row values are taken as text and converted where needed. A numeric
                    // conversion of a DBNull, read as empty text, throws FormatException.
                    string sFactura = row["plusu_numero_fact"].ToString();
                    string sDian = row["plusu_fkdia_codigo"].ToString();
                    string sSucursal = row["plusu_sucursal"].ToString();
                    string Account = "";
                    string planId = row["plusu_codigo_plan"].ToString();
                    string TipoCuenta = "";
                    string sRegOnline = row["plusu_bitregistroonline"].ToString();
                    string sFechaCompra = row["plusu_fecha_compra"].ToString();
                    string sFechaInicio = row["plusu_fecha_inicio"].ToString();

                    // The guardian replaces the client only when the gym requires guardians and
                    // the client is below the configured age of majority at the purchase date.
                    // Otherwise ObtenerIdentificacion supplies the client's own identification.
                    if (cli_exigirAcudiente)
                    {
                        DateTime fechaCompra = Convert.ToDateTime(row["plusu_fecha_compra"].ToString());
                        string sFechaNac = row["cli_fecha_nacimien"].ToString();
                        DateTime fechaNac = sFechaNac == "" ? DateTime.MinValue : Convert.ToDateTime(sFechaNac);
                        // Subtracting the birth ticks from the purchase date gives a DateTime
                        // whose year is the count of full years elapsed plus one, so one is taken
                        // off: a span just under 18 years gives year 18 and an age of 17. A
                        // missing birth date uses DateTime.MinValue, whose ticks are zero, so the
                        // age is the purchase year minus one. A birth date after the purchase
                        // makes AddTicks throw ArgumentOutOfRangeException.
                        int edad = (fechaCompra.AddTicks(-fechaNac.Ticks).Year - 1);
                        if (edad < cli_edadesMayoria)
                        {
                            // A guardian value that is empty or "0" counts as none, and the
                            // client's own identification is used.
                            if (row["cli_acudiente"] != null && row["cli_acudiente"].ToString() != "" && row["cli_acudiente"].ToString() != "0")
                            {
                                if (cli_IdentificacionString)
                                {
                                    // With text identifications, a guardian value of five
                                    // characters or fewer is resolved through
                                    // GetClienteByIdentificacionGym, and that client's
                                    // cli_identifiString is exported. Longer values are exported
                                    // directly as the identification.
                                    if (row["cli_acudiente"].ToString().Trim().Length <= 5)
                                    {
                                        gim_clientes acudiente = new gim_clientes();
                                        ClientesBll objClientes = new ClientesBll();
                                        acudiente = objClientes.GetClienteByIdentificacionGym(row["cli_acudiente"].ToString().Trim(), cdgimnasio);
                                        if (acudiente != null)
                                        {
                                            Cliente = acudiente.cli_identifiString;
                                        }
                                        else
                                        {
                                            // A guardian that cannot be found aborts the whole
                                            // export with a message naming both identifications,
                                            // so no partial file is returned.
                                            throw new Exception("Error al generar el archivo de interfaz." + "\nEl cliente con identificación: " + row["cli_acudiente"].ToString().Trim() +
                                                ", no se encontró registrado en NorriVo; por lo tanto se debe verificar el Acudiente del cliente: " + row["cli_identifi"].ToString().Trim()
                                                 + ", el cual corresponde al no encontrado."
                                                 + "\nLuego de validar, se podrá generar la interfaz sin problema.");
                                        }
                                    }
                                    else
                                    {
                                        Cliente = row["cli_acudiente"].ToString().Trim();
                                    }
                                }
                                else
                                {
                                    Cliente = row["cli_acudiente"].ToString();
                                }

                            }
                            else
                            {
                                // A minor without a recorded guardian is exported under the
                                // client's own identification.
                                Cliente = ObtenerIdentificacion(row, cli_IdentificacionString);
                            }
                        }
                        else
                        {
                            Cliente = ObtenerIdentificacion(row, cli_IdentificacionString);
                        }
                    }
                    else
                    {
                        Cliente = ObtenerIdentificacion(row, cli_IdentificacionString);
                    }



                    // Dates stay in the text form DataRow gives them, and GeneraLineaSONFSIN
                    // parses them with the current culture. A DBNull due date becomes empty text,
                    // which Convert.ToDateTime rejects on detail lines.
                    string fechaVcto = row["plusu_fecha_vcto"].ToString();

                    // The tax is parsed from the row's text, so a DBNull value throws
                    // FormatException here.
                    double valorIva = Convert.ToDouble(row["plusu_valor_iva"].ToString());
                    double valorIvaVenta = Convert.ToDouble(row["plusu_valor_iva"].ToString());
                    double dValor = 0;
                    string sPrefijoDian = "";
                    // The annulment description becomes the observations field of every line of
                    // this invoice, whether the invoice is annulled or not.
                    string sObservaciones = row["plusu_descripc_anulada"].ToString();
                    //NUMERO DIAN - sDian
                    DianBll objDian = new DianBll();
                    gim_dian dianFac = new gim_dian();
                    // A missing DIAN record leaves the prefix empty. A code that is not numeric
                    // makes Convert.ToInt32 throw FormatException.
                    dianFac = objDian.GetDianByIdDian(Convert.ToInt32(sDian), cdgimnasio);
                    if (dianFac != null)
                    {
                        sPrefijoDian = dianFac.dia_prefijo;
                    }
                    string sCodCentro = "";
                    SucursalesBll objSuc = new SucursalesBll();
                    gim_sucursales Sucursal = new gim_sucursales();
                    // The branch supplies the cost center written in field 13 of each detail line.
                    // When the branch is not found, that field is blank.
                    Sucursal = objSuc.GetSucursalById(Convert.ToInt32(sSucursal), cdgimnasio);
                    if (Sucursal != null)
                    {
                        sCodCentro = Sucursal.suc_strCodCentroCostos.ToString();
                    }

                    bool bPlan = false;
                    // Any plan code other than "999" sets bPlan, which makes GeneraLineaSONFSIN
                    // write the number of days between the start date and the due date. Rows with
                    // "999" take the per-charge path below and write "00000" as the term.
                    if (planId != "999")
                    {
                        bPlan = true;
                    }

                    // i numbers the lines of one invoice. The header gets 0, and every detail line
                    // increments i before it is written, so details run 1, 2, 3 in field 8.
                    int i = 0;

                    // Header line: Encabezado true blanks the cross document, due date and value
                    // fields. Account, type, cost center, client and prefix are passed as single
                    // spaces, and the space passed as type becomes a blank debit/credit flag.
                    lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, " ", " ", i, " ", " ", " ", fechaVcto, 0, 0, bPlan, sObservaciones, true, 0, "",
                        sFechaInicio, SeparadorCampos, OrigenArchivo);



                    //AGREGAR UNA LINEA A LA LISTA
                    sb.Append(lineaArchivo);
                    sb.Append("\n");

                    lineaArchivo = "";

                    // True for annulled invoices; a DBNull flag counts as not annulled. Active
                    // invoices take the first branch, with complementary, payment and discount
                    // lines. Annulled ones take the else branch, which adds a sale-account line
                    // for the gross value and uses the full payment amounts.
                    bool bDetallesFacturas = !Convert.IsDBNull(row["plusu_est_anulada"]) && (Convert.ToBoolean(row["plusu_est_anulada"]));
                    //SI LA FACTURA NO ESTA ANULADA SE CREAN LOS RESPECTIVOS DETALLES 
                    // SI ES AFILIACIÓN NO SE CREA EL DETALLE COBRO FACTURA
                    if (!(bDetallesFacturas))
                    {
                        List<gim_detalle_factura> objFormasPagoByFactura = new List<gim_detalle_factura>();
                        DetalleFacturaBll objDetFac = new DetalleFacturaBll();
                        // Payment forms are loaded once here and reused for the complementary
                        // lines further down.
                        objFormasPagoByFactura = objDetFac.GetFormasPagoPorFactura(Convert.ToInt32(sFactura), Convert.ToInt32(sSucursal), Convert.ToInt32(sDian), cdgimnasio);
                        string bckAccount = string.Empty;
                        double ValorLinea = 0;
                        // ValorLinea sums the tax share of each payment form whose tax
                        // configuration has a counterpart account: a form at 10 percent paying
                        // 50000 adds 5000. The total is subtracted once, from the first amount
                        // line that follows.
                        foreach (gim_detalle_factura formPago in objFormasPagoByFactura)
                        {
                            gim_ConfigCuentasContables cuentasFP = new gim_ConfigCuentasContables();
                            // The PaymentFormAssociatedTax configuration is keyed by payment form
                            // code, and a null det_codigo_pago is looked up as 0.
                            cuentasFP = AccAccount.GetTipoAndPlan(Convert.ToInt32(sSucursal), (int)PaymentFormAccountsType.PaymentFormAssociatedTax, formPago.det_codigo_pago ?? 0, cdgimnasio);
                            if (cuentasFP != null)
                            {
                                double dPorcIva = (double)(cuentasFP.cuecont_porcentaje ?? 0);
                                double dValorPago = Convert.ToDouble(formPago.det_valor_pago);
                                Account = cuentasFP.cuecont_strCounterpartAccount;
                                TipoCuenta = cuentasFP.cuecont_strCounterpartAccountType == "Débito" ? "D" : "C";
                                if (Account != null && Account != "" && TipoCuenta != null && TipoCuenta != "")
                                {
                                    ValorLinea = ValorLinea + Convert.ToDouble(Convert.ToDouble(dPorcIva / 100 * dValorPago));
                                }
                            }
                        }

                        // Per-charge path: one line per charge. Only the first charge is reduced
                        // by ValorLinea, which is reset after use, so charges of 30000 and 20000
                        // with ValorLinea 5000 write 25000 and 20000.
                        if (planId == "999")
                        {
                            List<gim_cobro_factura> objCobroFactPorFactura = new List<gim_cobro_factura>();
                            CobroFacturaBll objCobFac = new CobroFacturaBll();
                            objCobroFactPorFactura = objCobFac.GetCobrosPorFactura(Convert.ToInt32(sFactura), Convert.ToInt32(sDian), Convert.ToInt32(sSucursal), cdgimnasio);

                            foreach (gim_cobro_factura cobrofact in objCobroFactPorFactura)
                            {
                                i++;
                                // The reduced amount is rounded to two decimals through an "F2"
                                // text round trip.
                                dValor = Convert.ToDouble((Convert.ToDouble(cobrofact.cobro_valor) - ValorLinea).ToString("F2"));
                                ValorLinea = 0;

                                string itemId = Convert.ToString(cobrofact.nro_cobro_factura);
                                gim_ConfigCuentasContables cuentasFP = new gim_ConfigCuentasContables();
                                // The charge's nro_cobro_factura selects the ProductDetailAccount
                                // configuration. With none found, the line is still written, with
                                // blank account and type.
                                cuentasFP = AccAccount.GetTipoAndPlan(Convert.ToInt32(sSucursal), (int)PaymentFormAccountsType.ProductDetailAccount, Convert.ToInt32(itemId), cdgimnasio);
                                if (cuentasFP != null)
                                {
                                    Account = cuentasFP.cuecont_strCuentaContable;
                                    TipoCuenta = cuentasFP.cuecont_strTipoCD == "Débito" ? "D" : "C";
                                }
                                else
                                {
                                    Account = string.Empty;
                                    TipoCuenta = string.Empty;
                                }

                                lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, dValor, 0, bPlan,
                                    sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);

                                //AGREGAR UNA LINEA A LA LISTA
                                sb.Append(lineaArchivo);
                                sb.Append("\n");

                                Account = "";
                                TipoCuenta = ""; ;
                                dValor = 0;
                            }

                        }
                        else
                        {
                            // Plan path: the first line books the plan's StockKeepingUnitAccount
                            // with the invoice value minus the charges subtotal and minus
                            // ValorLinea, so 120000 - 20000 - 5000 gives 95000.
                            gim_ConfigCuentasContables cuentasPlanes = new gim_ConfigCuentasContables();
                            cuentasPlanes = AccAccount.GetTipoAndPlan(Convert.ToInt32(sSucursal), (int)PaymentFormAccountsType.StockKeepingUnitAccount, Convert.ToInt32(planId), cdgimnasio);
                            if (cuentasPlanes != null)
                            {
                                Account = cuentasPlanes.cuecont_strCuentaContable;
                                TipoCuenta = cuentasPlanes.cuecont_strTipoCD == "Débito" ? "D" : "C";
                            }
                            else
                            {
                                Account = string.Empty;
                                TipoCuenta = string.Empty;
                            }


                            // GetSubTotalCobrosPorFactura receives the DIAN code read again from
                            // the row, the same value held in sDian.
                            dValor = Convert.ToDouble(Convert.ToDouble(row["plusu_valor"]).ToString("F2")) - GetSubTotalCobrosPorFactura(Convert.ToInt32(sFactura), Convert.ToInt32(row["plusu_fkdia_codigo"]), Convert.ToInt32(sSucursal), cdgimnasio) - ValorLinea;
                            ValorLinea = 0;
                            i++;
                            lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, dValor, 0, bPlan,
                                sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);

                            //AGREGAR UNA LINEA A LA LISTA
                            sb.Append(lineaArchivo);
                            sb.Append("\n");

                            Account = "";
                            TipoCuenta = ""; ;
                            dValor = 0;

                            List<gim_cobro_factura> lstCobrosPorFactura = new List<gim_cobro_factura>();
                            CobroFacturaBll objCobrofact = new CobroFacturaBll();
                            lstCobrosPorFactura = objCobrofact.GetCobrosPorFactura(Convert.ToInt32(sFactura), Convert.ToInt32(sDian), Convert.ToInt32(sSucursal), cdgimnasio);
                            // Under a plan invoice each charge gets its own line at its full
                            // value, rounded to two decimals, without the ValorLinea reduction.
                            foreach (gim_cobro_factura cfacturas in lstCobrosPorFactura)
                            {
                                string itemId = Convert.ToString(cfacturas.nro_cobro_factura);
                                gim_ConfigCuentasContables cuentaCxC = new gim_ConfigCuentasContables();
                                cuentaCxC = AccAccount.GetTipoAndPlan(Convert.ToInt32(sSucursal), (int)PaymentFormAccountsType.ProductDetailAccount, Convert.ToInt32(itemId), cdgimnasio);
                                if (cuentaCxC != null)
                                {
                                    Account = cuentaCxC.cuecont_strCuentaContable;
                                    TipoCuenta = cuentaCxC.cuecont_strTipoCD == "Débito" ? "D" : "C";
                                }
                                else
                                {
                                    Account = string.Empty;
                                    TipoCuenta = string.Empty;
                                }

                                i++;
                                dValor = Convert.ToDouble(Convert.ToDouble(cfacturas.cobro_valor).ToString("F2"));

                                lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, dValor, 0, bPlan,
                                    sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);

                                //AGREGAR UNA LINEA A LA LISTA
                                sb.Append(lineaArchivo);
                                sb.Append("\n");

                                Account = "";
                                TipoCuenta = "";
                                dValor = 0;

                            }

                        }






                        // Tax lines are written only when the invoice carries tax. Each goes
                        // through the rate ranges from GetPorRangosIva: the first range whose
                        // bounds include the computed percentage, both ends inclusive, gets one
                        // line, and a rate outside every range writes nothing.
                        if (valorIva > 0)
                        {
                            if (planId == "999")
                            {
                                //Busca el iva de cada producto
                                List<gim_cobro_factura> lstCobrosPorFactura = new List<gim_cobro_factura>();
                                CobroFacturaBll objCobrofact = new CobroFacturaBll();
                                lstCobrosPorFactura = objCobrofact.GetCobrosPorFactura(Convert.ToInt32(sFactura), Convert.ToInt32(sDian), Convert.ToInt32(sSucursal), cdgimnasio);
                                foreach (gim_cobro_factura cFactura in lstCobrosPorFactura)
                                {
                                    // The rate of a charge is tax times quantity over value times
                                    // quantity, so quantity cancels: Iva_venta 1900 on cobro_valor
                                    // 10000 gives 19. A charge with zero value divides by zero and
                                    // yields a rate no finite range holds.
                                    if (Convert.ToDouble(cFactura.Iva_venta) > 0)
                                    {
                                        double iva_venta = (Convert.ToDouble(cFactura.Iva_venta) * Convert.ToDouble(cFactura.cantidad_venta));
                                        double ValorCobro = (Convert.ToDouble(cFactura.cobro_valor) * Convert.ToDouble(cFactura.cantidad_venta));
                                        double porcIva = (iva_venta / ValorCobro) * 100;

                                        List<gim_ConfigCuentasContables> lstCuentamultiple = new List<gim_ConfigCuentasContables>();
                                        // The rate ranges are fetched again for every taxed
                                        // charge.
                                        lstCuentamultiple = AccAccount.GetPorRangosIva(Convert.ToInt32(sSucursal), cdgimnasio);

                                        foreach (gim_ConfigCuentasContables cuentascontamultiple in lstCuentamultiple)
                                        {
                                            if (porcIva >= Convert.ToDouble(cuentascontamultiple.cuecont_valorinicial)
                                                && porcIva <= Convert.ToDouble(cuentascontamultiple.cuecont_valorfinal))
                                            {
                                                i++;

                                                Account = cuentascontamultiple.cuecont_strCuentaContable;
                                                TipoCuenta = cuentascontamultiple.cuecont_strTipoCD == "Débito" ? "D" : "C";
                                                dValor = Convert.ToDouble(Convert.ToDouble(valorIva).ToString("F2"));


                                                // Argument order matters here: Valor is passed as 0
                                                // and iva_venta as ReteIva, so the tax amount fills
                                                // field 23 and field 19 is written as zeros.
                                                lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, 0, iva_venta, bPlan,
                                                    sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);

                                                //AGREGAR UNA LINEA A LA LISTA
                                                sb.Append(lineaArchivo);
                                                sb.Append("\n");

                                                Account = "";
                                                TipoCuenta = "";
                                                dValor = 0;
                                                // break stops at the first matching range, so
                                                // overlapping ranges never produce two tax lines for
                                                // one charge.
                                                break;
                                            }

                                        }
                                    }
                                }
                            }
                            else
                            {
                                //saber si algun producto tiene iva y restarselo al valor del iva
                                List<gim_cobro_factura> lstCobrosPorFactura = new List<gim_cobro_factura>();
                                CobroFacturaBll objCobrofact = new CobroFacturaBll();
                                lstCobrosPorFactura = objCobrofact.GetCobrosPorFactura(Convert.ToInt32(sFactura), Convert.ToInt32(sDian), Convert.ToInt32(sSucursal), cdgimnasio);
                                // For a plan invoice, taxed charges are taken out of both the
                                // invoice tax and the invoice value, which leaves the plan's own
                                // rate. Invoice tax 23800 with charges taxed 3800 on 20000, and
                                // plusu_valor 120000, gives totalIva 20000 over 100000, which is
                                // 20 percent.
                                double iva_venta_all = 0;
                                double ValorCobroall = 0;
                                foreach (gim_cobro_factura cFactura in lstCobrosPorFactura)
                                {
                                    if (Convert.ToDouble(cFactura.Iva_venta) > 0)
                                    {
                                        iva_venta_all = iva_venta_all + (Convert.ToDouble(cFactura.Iva_venta) * Convert.ToDouble(cFactura.cantidad_venta));
                                        ValorCobroall = ValorCobroall + (Convert.ToDouble(cFactura.cobro_valor) * Convert.ToDouble(cFactura.cantidad_venta));

                                    }
                                }

                                double totalIva = (double)(valorIva - iva_venta_all);

                                double ValorCobroList = (double)(Convert.ToDouble(row["plusu_valor"]) - ValorCobroall);

                                // When ValorCobroList is zero and totalIva is positive, the
                                // division yields infinity, which no finite range contains, so no
                                // plan tax line is written.
                                double porcIva = (double)(totalIva / ValorCobroList) * 100;

                                // When the taxed charges cover all of the invoice tax, totalIva is
                                // zero or negative and no plan tax line is written.
                                if (totalIva > 0)
                                {
                                    List<gim_ConfigCuentasContables> lstCuentamultiple = new List<gim_ConfigCuentasContables>();
                                    lstCuentamultiple = AccAccount.GetPorRangosIva(Convert.ToInt32(sSucursal), cdgimnasio);

                                    foreach (gim_ConfigCuentasContables cuentascontamultiple in lstCuentamultiple)
                                    {
                                        if (porcIva >= Convert.ToDouble(cuentascontamultiple.cuecont_valorinicial)
                                            && porcIva <= Convert.ToDouble(cuentascontamultiple.cuecont_valorfinal))
                                        {
                                            i++;

                                            Account = cuentascontamultiple.cuecont_strCuentaContable;
                                            TipoCuenta = cuentascontamultiple.cuecont_strTipoCD == "Débito" ? "D" : "C";
                                            dValor = Convert.ToDouble(Convert.ToDouble(valorIva).ToString("F2"));


                                            // The plan tax line carries totalIva, not the full
                                            // invoice tax, in field 23.
                                            lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, 0, totalIva, bPlan,
                                                sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);

                                            //AGREGAR UNA LINEA A LA LISTA
                                            sb.Append(lineaArchivo);
                                            sb.Append("\n");

                                            Account = "";
                                            TipoCuenta = "";
                                            dValor = 0;
                                            break;
                                        }
                                    }
                                }


                                // After the plan tax line, the charges are fetched again, and each
                                // taxed charge gets its own tax line under the same rate-range
                                // rule as the per-charge path.
                                List<gim_cobro_factura> lstCobrosPorFactura2 = new List<gim_cobro_factura>();

                                lstCobrosPorFactura2 = objCobrofact.GetCobrosPorFactura(Convert.ToInt32(sFactura), Convert.ToInt32(sDian), Convert.ToInt32(sSucursal), cdgimnasio);
                                foreach (gim_cobro_factura cFactura in lstCobrosPorFactura2)
                                {
                                    if (Convert.ToDouble(cFactura.Iva_venta) > 0)
                                    {
                                        double iva_venta = (Convert.ToDouble(cFactura.Iva_venta) * Convert.ToDouble(cFactura.cantidad_venta));
                                        double ValorCobro = (Convert.ToDouble(cFactura.cobro_valor) * Convert.ToDouble(cFactura.cantidad_venta));
                                        double porcIva2 = (iva_venta / ValorCobro) * 100;

                                        List<gim_ConfigCuentasContables> lstCuentamultiple = new List<gim_ConfigCuentasContables>();
                                        lstCuentamultiple = AccAccount.GetPorRangosIva(Convert.ToInt32(sSucursal), cdgimnasio);

                                        foreach (gim_ConfigCuentasContables cuentascontamultiple in lstCuentamultiple)
                                        {
                                            if (porcIva2 >= Convert.ToDouble(cuentascontamultiple.cuecont_valorinicial)
                                                && porcIva2 <= Convert.ToDouble(cuentascontamultiple.cuecont_valorfinal))
                                            {
                                                i++;

                                                Account = cuentascontamultiple.cuecont_strCuentaContable;
                                                TipoCuenta = cuentascontamultiple.cuecont_strTipoCD == "Débito" ? "D" : "C";
                                                dValor = Convert.ToDouble(Convert.ToDouble(valorIva).ToString("F2"));


                                                lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, 0, iva_venta, bPlan,
                                                    sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);

                                                //AGREGAR UNA LINEA A LA LISTA
                                                sb.Append(lineaArchivo);
                                                sb.Append("\n");

                                                Account = "";
                                                TipoCuenta = "";
                                                dValor = 0;
                                                break;
                                            }

                                        }
                                    }
                                }
                            }






                        }

                        //ES NECESARIO CREAR UNA FILA POR COMPLEMENTARIO
                        //DOBLOE CONTABILIDAD - Extraer Detalle en forma de pagos para sacar Cuenta de Detalle
                        foreach (gim_detalle_factura formPago in objFormasPagoByFactura)
                        {
                            // One complementary line per payment form, on the account from its
                            // EntityAccount configuration. The value is the payment minus its tax
                            // share, so 50000 with a 10 percent tax writes 45000. Without a tax
                            // configuration, the full payment is used.
                            double dValorComplementario = 0;
                            gim_ConfigCuentasContables cuentasFP = new gim_ConfigCuentasContables();
                            cuentasFP = AccAccount.GetTipoAndPlan(Convert.ToInt32(sSucursal), (int)PaymentFormAccountsType.PaymentFormAssociatedTax, formPago.det_codigo_pago ?? 0, cdgimnasio);
                            if (cuentasFP != null)
                            {
                                double dPorcIva = (double)(cuentasFP.cuecont_porcentaje ?? 0);
                                double dValorPago = Convert.ToDouble(formPago.det_valor_pago);
                                dValorComplementario = dPorcIva / 100 * dValorPago;
                            }
                            //EXTRAER GIM_ConfigCuentasContables UTILIZANDO (PaymentFormAccountsType.EntityAccount) Y PASANDO COMO PARAMETRO EL ID DE LA FORMA DE PAGO DESDE DETALLE 
                            gim_ConfigCuentasContables itemComplementario = new gim_ConfigCuentasContables();
                            // When no EntityAccount configuration exists, the line is still
                            // written, with blank account and type.
                            itemComplementario = AccAccount.GetTipoAndPlan(Convert.ToInt32(sSucursal), (int)PaymentFormAccountsType.EntityAccount, formPago.det_codigo_pago ?? 0, cdgimnasio);
                            if (itemComplementario != null)
                            {
                                Account = itemComplementario.cuecont_strCuentaContable;
                                TipoCuenta = itemComplementario.cuecont_strTipoCD == "Débito" ? "D" : "C";
                            }
                            else
                            {
                                Account = string.Empty;
                                TipoCuenta = string.Empty;
                            }
                            i++;
                            // The complementary amount is rounded to two decimals through an "F2"
                            // text round trip.
                            dValor = Convert.ToDouble(Convert.ToDouble(Convert.ToDouble(formPago.det_valor_pago) - dValorComplementario).ToString("F2"));

                            //SE REQUIERE SABER SI LA FORMA DE PAGO ES UN CHEQUE, PARA ENVIAR EL PARAMETRO FPTYPE 2 Y NUMERO DE COMPROBANTE
                            FormasPagoBll objFormaPago = new FormasPagoBll();
                            gim_formas_pago objFP = new gim_formas_pago();
                            // The payment form's pag_tipo sets FPType. Type 2 makes
                            // GeneraLineaSONFSIN write the voucher from det_comprobante_fp as the
                            // cross document, falling back to the invoice number when the voucher
                            // is empty. Other types write the invoice number.
                            objFP = objFormaPago.getFormaPago(Convert.ToInt32(formPago.det_codigo_pago), cdgimnasio);
                            if (objFP != null)
                            {
                                if (objFP.pag_tipo != null)
                                {
                                    if (objFP.pag_tipo.ToString() != "")
                                    {
                                        FPType = Convert.ToInt32(objFP.pag_tipo.ToString());
                                    }
                                    else
                                    {
                                        FPType = 0;
                                    }
                                }
                                else
                                {
                                    FPType = 0;
                                }
                            }
                            if (FPType > 0)
                            {
                                if (FPType == 2)//es cheque
                                {
                                    numComprobante = formPago.det_comprobante_fp.ToString().Trim();
                                }
                            }

                            lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, dValor, 0, bPlan,
                                    sObservaciones, false, FPType, numComprobante, sFechaInicio, SeparadorCampos, OrigenArchivo);//Cuenta de Detalle

                            //AGREGAR UNA LINEA A LA LISTA
                            sb.Append(lineaArchivo);
                            sb.Append("\n");

                            Account = "";
                            TipoCuenta = "";
                            // numComprobante is cleared after each line, so a voucher does not
                            // carry over to the next form.
                            numComprobante = "";
                            dValor = 0;


                        }

                        //SOLO UNA FILA POR CADA UNA DE LAS FORMAS DE PAGO
                        List<gim_detalle_factura> lstFormasPago = new List<gim_detalle_factura>();
                        // Second pass over the payment forms, reloaded, covering only those with a
                        // tax configuration. Each writes a line on the tax account for percentage
                        // times payment. When a counterpart account is configured, a second line
                        // on that account follows with the same value.
                        lstFormasPago = objDetFac.GetFormasPagoPorFactura(Convert.ToInt32(sFactura), Convert.ToInt32(sSucursal), Convert.ToInt32(sDian), cdgimnasio);
                        foreach (gim_detalle_factura formPago in lstFormasPago)
                        {
                            gim_ConfigCuentasContables cuentasFP = new gim_ConfigCuentasContables();
                            cuentasFP = AccAccount.GetTipoAndPlan(Convert.ToInt32(sSucursal), (int)PaymentFormAccountsType.PaymentFormAssociatedTax, formPago.det_codigo_pago ?? 0, cdgimnasio);
                            if (cuentasFP != null)
                            {


                                i++;
                                Account = cuentasFP.cuecont_strCuentaContable;
                                TipoCuenta = cuentasFP.cuecont_strTipoCD == "Débito" ? "D" : "C";
                                //De la forma de pago se extrae el porcentaje, y se basa en lo que se muestre en la tabla InterfacesContables

                                double dPorcIva = (double)(cuentasFP.cuecont_porcentaje ?? 0);
                                double dValorPago = Convert.ToDouble(formPago.det_valor_pago);
                                // The tax line value is the percentage share rounded to two
                                // decimals: 10 percent of 50000 gives 5000.00.
                                dValor = Convert.ToDouble(Convert.ToDouble(dPorcIva / 100 * dValorPago).ToString("F2"));

                                //OBTENER CUENTA BANCARIA PARA EL PAYMENT ID TIPO COLECTIVO MAPEADO ARRIBA!
                                string sCuentaBancaria = string.Empty;
                                // Cliente is saved here and replaced by the payment form's trimmed
                                // bank account code for the tax line only. It is restored before
                                // the counterpart line, so later lines of the invoice use the
                                // client again.
                                sCuentaBancaria = Cliente;
                                FormasPagoBll objFormaPago = new FormasPagoBll();
                                gim_formas_pago objFP = new gim_formas_pago();
                                objFP = objFormaPago.getFormaPago(Convert.ToInt32(formPago.det_codigo_pago), cdgimnasio);
                                if (objFP != null)
                                {
                                    Cliente = objFP.pag_CodigoCtaBancaria == null ? "" : objFP.pag_CodigoCtaBancaria.ToString().Trim();
                                }
                                else
                                {
                                    Cliente = "";
                                }
                                lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, dValor, 0, bPlan,
                                    sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);//Cuenta de Detalle

                                //AGREGAR UNA LINEA A LA LISTA
                                sb.Append(lineaArchivo);
                                sb.Append("\n");

                                Account = "";
                                TipoCuenta = "";

                                // The counterpart line reuses the same dValor. It is skipped when
                                // no counterpart account is configured, and i advances only when
                                // it is written.
                                Account = cuentasFP.cuecont_strCounterpartAccount;
                                TipoCuenta = cuentasFP.cuecont_strCounterpartAccountType == "Débito" ? "D" : "C";
                                //ID CLIENTE - De esta se extrae el valor de la fila    
                                Cliente = sCuentaBancaria;
                                if (Account != null && Account != "" && TipoCuenta != null && TipoCuenta != "")
                                {
                                    i++;
                                    lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, dValor, 0, bPlan,
                                    sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);//Cuenta de Detalle

                                    //AGREGAR UNA LINEA A LA LISTA
                                    sb.Append(lineaArchivo);
                                    sb.Append("\n");
                                }
                                dValor = 0;
                            }
                        }

                        //AGREGA FILA DE DESCUENTO
                        if (planId != "999")
                        {
                            // Convert.ToInt32 rounds the discount to the nearest integer, halves
                            // to even, so 0.4 becomes 0 and writes no discount line. A configured
                            // Plan_Subtraction account yields two lines with the same rounded
                            // discount, one on its main account and one on its counterpart.
                            if (Convert.ToInt32(row["plusu_descuento"]) > 0)
                            {
                                gim_ConfigCuentasContables cuenta = new gim_ConfigCuentasContables();
                                cuenta = AccAccount.GetTipoAndPlan(Convert.ToInt32(sSucursal), (int)PaymentFormAccountsType.Plan_Subtraction, Convert.ToInt32(planId), cdgimnasio);
                                if (cuenta != null)
                                {
                                    i++;
                                    Account = cuenta.cuecont_strCuentaContable;
                                    TipoCuenta = cuenta.cuecont_strTipoCD == "Débito" ? "D" : "C";
                                    dValor = Convert.ToDouble(Convert.ToDouble(row["plusu_descuento"]).ToString("F2"));

                                    lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, dValor, 0, bPlan,
                                        sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);

                                    //AGREGAR UNA LINEA A LA LISTA
                                    sb.Append(lineaArchivo);
                                    sb.Append("\n");

                                    Account = "";
                                    TipoCuenta = "";


                                    // The counterpart discount line is written even when no
                                    // counterpart account is set, in which case it carries a blank
                                    // account.
                                    Account = cuenta.cuecont_strCounterpartAccount;
                                    TipoCuenta = cuenta.cuecont_strCounterpartAccountType == "Débito" ? "D" : "C";

                                    i++;
                                    lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, dValor, 0, bPlan,
                                        sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);

                                    //AGREGAR UNA LINEA A LA LISTA
                                    sb.Append(lineaArchivo);
                                    sb.Append("\n");

                                    dValor = 0;
                                }
                            }
                        }

                    }
                    else
                    {
                        // Annulled invoices repeat the amount and tax lines of the active branch.
                        // They then add a sale-account line, discount lines, and one or two
                        // full-payment lines for each payment form. No complementary EntityAccount
                        // lines are written.
                        List<gim_detalle_factura> objFormasPagoByFactura = new List<gim_detalle_factura>();
                        DetalleFacturaBll objDetFac = new DetalleFacturaBll();
                        objFormasPagoByFactura = objDetFac.GetFormasPagoPorFactura(Convert.ToInt32(sFactura), Convert.ToInt32(sSucursal), Convert.ToInt32(sDian), cdgimnasio);
                        string bckAccount = string.Empty;
                        double ValorLinea = 0;
                        foreach (gim_detalle_factura formPago in objFormasPagoByFactura)
                        {
                            gim_ConfigCuentasContables cuentasFP = new gim_ConfigCuentasContables();
                            cuentasFP = AccAccount.GetTipoAndPlan(Convert.ToInt32(sSucursal), (int)PaymentFormAccountsType.PaymentFormAssociatedTax, formPago.det_codigo_pago ?? 0, cdgimnasio);
                            if (cuentasFP != null)
                            {
                                double dPorcIva = (double)(cuentasFP.cuecont_porcentaje ?? 0);
                                double dValorPago = Convert.ToDouble(formPago.det_valor_pago);
                                Account = cuentasFP.cuecont_strCounterpartAccount;
                                TipoCuenta = cuentasFP.cuecont_strCounterpartAccountType == "Débito" ? "D" : "C";
                                if (Account != null && Account != "" && TipoCuenta != null && TipoCuenta != "")
                                {
                                    ValorLinea = ValorLinea + Convert.ToDouble(Convert.ToDouble(dPorcIva / 100 * dValorPago));
                                }
                            }
                        }

                        if (planId == "999")
                        {
                            List<gim_cobro_factura> objCobroFactPorFactura = new List<gim_cobro_factura>();
                            CobroFacturaBll objCobFac = new CobroFacturaBll();
                            objCobroFactPorFactura = objCobFac.GetCobrosPorFactura(Convert.ToInt32(sFactura), Convert.ToInt32(sDian), Convert.ToInt32(sSucursal), cdgimnasio);

                            foreach (gim_cobro_factura cobrofact in objCobroFactPorFactura)
                            {
                                i++;
                                // Here the charge is rounded first and ValorLinea is subtracted
                                // afterwards; the line builder then formats the result with two
                                // decimals.
                                dValor = Convert.ToDouble(Convert.ToDouble(cobrofact.cobro_valor).ToString("F2")) - ValorLinea;
                                ValorLinea = 0;

                                string itemId = Convert.ToString(cobrofact.nro_cobro_factura);
                                gim_ConfigCuentasContables cuentasFP = new gim_ConfigCuentasContables();
                                cuentasFP = AccAccount.GetTipoAndPlan(Convert.ToInt32(sSucursal), (int)PaymentFormAccountsType.ProductDetailAccount, Convert.ToInt32(itemId), cdgimnasio);
                                if (cuentasFP != null)
                                {
                                    Account = cuentasFP.cuecont_strCuentaContable;
                                    TipoCuenta = cuentasFP.cuecont_strTipoCD == "Débito" ? "D" : "C";
                                }
                                else
                                {
                                    Account = string.Empty;
                                    TipoCuenta = string.Empty;
                                }

                                lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, dValor, 0, bPlan,
                                    sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);

                                //AGREGAR UNA LINEA A LA LISTA
                                sb.Append(lineaArchivo);
                                sb.Append("\n");

                                Account = "";
                                TipoCuenta = ""; ;
                                dValor = 0;
                            }

                        }
                        else
                        {
                            // The plan line is computed as in the active branch: invoice value
                            // minus charges subtotal minus ValorLinea.
                            gim_ConfigCuentasContables cuentasPlanes = new gim_ConfigCuentasContables();
                            cuentasPlanes = AccAccount.GetTipoAndPlan(Convert.ToInt32(sSucursal), (int)PaymentFormAccountsType.StockKeepingUnitAccount, Convert.ToInt32(planId), cdgimnasio);
                            if (cuentasPlanes != null)
                            {
                                Account = cuentasPlanes.cuecont_strCuentaContable;
                                TipoCuenta = cuentasPlanes.cuecont_strTipoCD == "Débito" ? "D" : "C";
                            }
                            else
                            {
                                Account = string.Empty;
                                TipoCuenta = string.Empty;
                            }


                            dValor = Convert.ToDouble(Convert.ToDouble(row["plusu_valor"]).ToString("F2")) - GetSubTotalCobrosPorFactura(Convert.ToInt32(sFactura), Convert.ToInt32(row["plusu_fkdia_codigo"]), Convert.ToInt32(sSucursal), cdgimnasio) - ValorLinea;
                            ValorLinea = 0;
                            i++;
                            lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, dValor, 0, bPlan,
                                sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);

                            //AGREGAR UNA LINEA A LA LISTA
                            sb.Append(lineaArchivo);
                            sb.Append("\n");

                            Account = "";
                            TipoCuenta = ""; ;
                            dValor = 0;

                            List<gim_cobro_factura> lstCobrosPorFactura = new List<gim_cobro_factura>();
                            CobroFacturaBll objCobrofact = new CobroFacturaBll();
                            lstCobrosPorFactura = objCobrofact.GetCobrosPorFactura(Convert.ToInt32(sFactura), Convert.ToInt32(sDian), Convert.ToInt32(sSucursal), cdgimnasio);
                            foreach (gim_cobro_factura cfacturas in lstCobrosPorFactura)
                            {
                                string itemId = Convert.ToString(cfacturas.nro_cobro_factura);
                                gim_ConfigCuentasContables cuentaCxC = new gim_ConfigCuentasContables();
                                cuentaCxC = AccAccount.GetTipoAndPlan(Convert.ToInt32(sSucursal), (int)PaymentFormAccountsType.ProductDetailAccount, Convert.ToInt32(itemId), cdgimnasio);
                                if (cuentaCxC != null)
                                {
                                    Account = cuentaCxC.cuecont_strCuentaContable;
                                    TipoCuenta = cuentaCxC.cuecont_strTipoCD == "Débito" ? "D" : "C";
                                }
                                else
                                {
                                    Account = string.Empty;
                                    TipoCuenta = string.Empty;
                                }

                                i++;
                                dValor = Convert.ToDouble(Convert.ToDouble(cfacturas.cobro_valor).ToString("F2"));

                                lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, dValor, 0, bPlan,
                                    sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);

                                //AGREGAR UNA LINEA A LA LISTA
                                sb.Append(lineaArchivo);
                                sb.Append("\n");

                                Account = "";
                                TipoCuenta = "";
                                dValor = 0;

                            }
                        }






                        // Tax lines for annulled invoices follow exactly the same rate-range rules
                        // as for active ones.
                        if (valorIva > 0)
                        {
                            if (planId == "999")
                            {
                                //Busca el iva de cada producto
                                List<gim_cobro_factura> lstCobrosPorFactura = new List<gim_cobro_factura>();
                                CobroFacturaBll objCobrofact = new CobroFacturaBll();
                                lstCobrosPorFactura = objCobrofact.GetCobrosPorFactura(Convert.ToInt32(sFactura), Convert.ToInt32(sDian), Convert.ToInt32(sSucursal), cdgimnasio);
                                foreach (gim_cobro_factura cFactura in lstCobrosPorFactura)
                                {
                                    if (Convert.ToDouble(cFactura.Iva_venta) > 0)
                                    {
                                        double iva_venta = (Convert.ToDouble(cFactura.Iva_venta) * Convert.ToDouble(cFactura.cantidad_venta));
                                        double ValorCobro = (Convert.ToDouble(cFactura.cobro_valor) * Convert.ToDouble(cFactura.cantidad_venta));
                                        double porcIva = (iva_venta / ValorCobro) * 100;

                                        List<gim_ConfigCuentasContables> lstCuentamultiple = new List<gim_ConfigCuentasContables>();
                                        lstCuentamultiple = AccAccount.GetPorRangosIva(Convert.ToInt32(sSucursal), cdgimnasio);

                                        foreach (gim_ConfigCuentasContables cuentascontamultiple in lstCuentamultiple)
                                        {
                                            if (porcIva >= Convert.ToDouble(cuentascontamultiple.cuecont_valorinicial)
                                                && porcIva <= Convert.ToDouble(cuentascontamultiple.cuecont_valorfinal))
                                            {
                                                i++;

                                                Account = cuentascontamultiple.cuecont_strCuentaContable;
                                                TipoCuenta = cuentascontamultiple.cuecont_strTipoCD == "Débito" ? "D" : "C";
                                                dValor = Convert.ToDouble(Convert.ToDouble(valorIva).ToString("F2"));


                                                lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, 0, iva_venta, bPlan,
                                                    sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);

                                                //AGREGAR UNA LINEA A LA LISTA
                                                sb.Append(lineaArchivo);
                                                sb.Append("\n");

                                                Account = "";
                                                TipoCuenta = "";
                                                dValor = 0;
                                                break;
                                            }

                                        }
                                    }
                                }
                            }
                            else
                            {
                                //saber si algun producto tiene iva y restarselo al valor del iva
                                List<gim_cobro_factura> lstCobrosPorFactura = new List<gim_cobro_factura>();
                                CobroFacturaBll objCobrofact = new CobroFacturaBll();
                                lstCobrosPorFactura = objCobrofact.GetCobrosPorFactura(Convert.ToInt32(sFactura), Convert.ToInt32(sDian), Convert.ToInt32(sSucursal), cdgimnasio);
                                double iva_venta_all = 0;
                                double ValorCobroall = 0;
                                foreach (gim_cobro_factura cFactura in lstCobrosPorFactura)
                                {
                                    if (Convert.ToDouble(cFactura.Iva_venta) > 0)
                                    {
                                        iva_venta_all = iva_venta_all + (Convert.ToDouble(cFactura.Iva_venta) * Convert.ToDouble(cFactura.cantidad_venta));
                                        ValorCobroall = ValorCobroall + (Convert.ToDouble(cFactura.cobro_valor) * Convert.ToDouble(cFactura.cantidad_venta));

                                    }
                                }

                                double totalIva = (double)(valorIva - iva_venta_all);

                                double ValorCobroList = (double)(Convert.ToDouble(row["plusu_valor"]) - ValorCobroall);

                                double porcIva = (double)(totalIva / ValorCobroList) * 100;

                                if (totalIva > 0)
                                {
                                    List<gim_ConfigCuentasContables> lstCuentamultiple = new List<gim_ConfigCuentasContables>();
                                    lstCuentamultiple = AccAccount.GetPorRangosIva(Convert.ToInt32(sSucursal), cdgimnasio);

                                    foreach (gim_ConfigCuentasContables cuentascontamultiple in lstCuentamultiple)
                                    {
                                        if (porcIva >= Convert.ToDouble(cuentascontamultiple.cuecont_valorinicial)
                                            && porcIva <= Convert.ToDouble(cuentascontamultiple.cuecont_valorfinal))
                                        {
                                            i++;

                                            Account = cuentascontamultiple.cuecont_strCuentaContable;
                                            TipoCuenta = cuentascontamultiple.cuecont_strTipoCD == "Débito" ? "D" : "C";
                                            dValor = Convert.ToDouble(Convert.ToDouble(valorIva).ToString("F2"));


                                            lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, 0, totalIva, bPlan,
                                                sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);

                                            //AGREGAR UNA LINEA A LA LISTA
                                            sb.Append(lineaArchivo);
                                            sb.Append("\n");

                                            Account = "";
                                            TipoCuenta = "";
                                            dValor = 0;
                                            break;
                                        }
                                    }
                                }


                                List<gim_cobro_factura> lstCobrosPorFactura2 = new List<gim_cobro_factura>();

                                lstCobrosPorFactura2 = objCobrofact.GetCobrosPorFactura(Convert.ToInt32(sFactura), Convert.ToInt32(sDian), Convert.ToInt32(sSucursal), cdgimnasio);
                                foreach (gim_cobro_factura cFactura in lstCobrosPorFactura2)
                                {
                                    if (Convert.ToDouble(cFactura.Iva_venta) > 0)
                                    {
                                        double iva_venta = (Convert.ToDouble(cFactura.Iva_venta) * Convert.ToDouble(cFactura.cantidad_venta));
                                        double ValorCobro = (Convert.ToDouble(cFactura.cobro_valor) * Convert.ToDouble(cFactura.cantidad_venta));
                                        double porcIva2 = (iva_venta / ValorCobro) * 100;

                                        List<gim_ConfigCuentasContables> lstCuentamultiple = new List<gim_ConfigCuentasContables>();
                                        lstCuentamultiple = AccAccount.GetPorRangosIva(Convert.ToInt32(sSucursal), cdgimnasio);

                                        foreach (gim_ConfigCuentasContables cuentascontamultiple in lstCuentamultiple)
                                        {
                                            if (porcIva2 >= Convert.ToDouble(cuentascontamultiple.cuecont_valorinicial)
                                                && porcIva2 <= Convert.ToDouble(cuentascontamultiple.cuecont_valorfinal))
                                            {
                                                i++;

                                                Account = cuentascontamultiple.cuecont_strCuentaContable;
                                                TipoCuenta = cuentascontamultiple.cuecont_strTipoCD == "Débito" ? "D" : "C";
                                                dValor = Convert.ToDouble(Convert.ToDouble(valorIva).ToString("F2"));


                                                lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, 0, iva_venta, bPlan,
                                                    sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);

                                                //AGREGAR UNA LINEA A LA LISTA
                                                sb.Append(lineaArchivo);
                                                sb.Append("\n");

                                                Account = "";
                                                TipoCuenta = "";
                                                dValor = 0;
                                                break;
                                            }

                                        }
                                    }
                                }
                            }






                        }

                        gim_ConfigCuentasContables cuenVenta = new gim_ConfigCuentasContables();
                        // The sale line books the Sell_Account configured for the plan code with
                        // the value plus tax plus discount, so 100000 + 19000 + 5000 writes
                        // 124000, rounded to two decimals. With planId "999" the lookup uses 999
                        // as the item code.
                        cuenVenta = AccAccount.GetTipoAndPlan(Convert.ToInt32(sSucursal), (int)PaymentFormAccountsType.Sell_Account, Convert.ToInt32(planId), cdgimnasio);
                        if (cuenVenta != null)
                        {
                            Account = cuenVenta.cuecont_strCuentaContable;
                            TipoCuenta = cuenVenta.cuecont_strTipoCD == "Débito" ? "D" : "C";
                        }
                        else
                        {
                            Account = string.Empty;
                            TipoCuenta = string.Empty;
                        }
                        i++;
                        dValor = Convert.ToDouble(row["plusu_valor"]) + Convert.ToDouble(row["plusu_valor_iva"]) + Convert.ToDouble(row["plusu_descuento"]);
                        dValor = Convert.ToDouble(dValor.ToString("F2"));

                        lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, dValor, 0, bPlan,
                            sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);



                        //AGREGAR UNA LINEA A LA LISTA
                        sb.Append(lineaArchivo);
                        sb.Append("\n");

                        Account = "";
                        TipoCuenta = "";
                        dValor = 0;

                        //AGREGA FILA DE DESCUENTO
                        if (planId != "999")
                        {
                            // The discount lines of annulled invoices use the same
                            // Plan_Subtraction pair and the same integer-rounding test as active
                            // ones.
                            if (Convert.ToInt32(row["plusu_descuento"]) > 0)
                            {
                                gim_ConfigCuentasContables cuenta = new gim_ConfigCuentasContables();
                                cuenta = AccAccount.GetTipoAndPlan(Convert.ToInt32(sSucursal), (int)PaymentFormAccountsType.Plan_Subtraction, Convert.ToInt32(planId), cdgimnasio);
                                if (cuenta != null)
                                {
                                    i++;
                                    Account = cuenta.cuecont_strCuentaContable;
                                    TipoCuenta = cuenta.cuecont_strTipoCD == "Débito" ? "D" : "C";
                                    dValor = Convert.ToDouble(Convert.ToDouble(row["plusu_descuento"]).ToString("F2"));

                                    lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, dValor, 0, bPlan,
                                        sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);

                                    //AGREGAR UNA LINEA A LA LISTA
                                    sb.Append(lineaArchivo);
                                    sb.Append("\n");

                                    Account = "";
                                    TipoCuenta = "";


                                    Account = cuenta.cuecont_strCounterpartAccount;
                                    TipoCuenta = cuenta.cuecont_strCounterpartAccountType == "Débito" ? "D" : "C";

                                    i++;
                                    lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, dValor, 0, bPlan,
                                        sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);

                                    //AGREGAR UNA LINEA A LA LISTA
                                    sb.Append(lineaArchivo);
                                    sb.Append("\n");

                                    dValor = 0;
                                }
                            }
                        }


                        //SOLO UNA FILA POR CADA UNA DE LAS FORMAS DE PAGO
                        List<gim_detalle_factura> lstFormasPago = new List<gim_detalle_factura>();
                        lstFormasPago = objDetFac.GetFormasPagoPorFactura(Convert.ToInt32(sFactura), Convert.ToInt32(sSucursal), Convert.ToInt32(sDian), cdgimnasio);
                        foreach (gim_detalle_factura formPago in lstFormasPago)
                        {
                            gim_ConfigCuentasContables cuentasFP = new gim_ConfigCuentasContables();
                            // For each payment form with a tax configuration, this line carries
                            // the full payment, not its tax share, on the main account, with the
                            // bank account code as client. The same amount then goes on the
                            // counterpart account when one is configured.
                            cuentasFP = AccAccount.GetTipoAndPlan(Convert.ToInt32(sSucursal), (int)PaymentFormAccountsType.PaymentFormAssociatedTax, formPago.det_codigo_pago ?? 0, cdgimnasio);
                            if (cuentasFP != null)
                            {

                                Account = cuentasFP.cuecont_strCuentaContable;
                                TipoCuenta = cuentasFP.cuecont_strTipoCD == "Débito" ? "D" : "C";
                                i++;
                                double dValorPago = Convert.ToDouble(formPago.det_valor_pago);
                                dValor = Convert.ToDouble(Convert.ToDouble(dValorPago).ToString("F2"));

                                FormasPagoBll objFormaPago = new FormasPagoBll();
                                gim_formas_pago objFP = new gim_formas_pago();
                                objFP = objFormaPago.getFormaPago(Convert.ToInt32(formPago.det_codigo_pago), cdgimnasio);
                                //OBTENER CUENTA BANCARIA PARA EL PAYMENT ID TIPO COLECTIVO MAPEADO ARRIBA!
                                string sCuentaBancaria = string.Empty;
                                sCuentaBancaria = Cliente;
                                if (objFP != null)
                                {
                                    // In this branch the bank account code is written without
                                    // trimming.
                                    Cliente = objFP.pag_CodigoCtaBancaria == null ? "" : objFP.pag_CodigoCtaBancaria.ToString();
                                }
                                else
                                {
                                    Cliente = "";
                                }
                                lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, dValor, 0, bPlan,
                                    sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);

                                //AGREGAR UNA LINEA A LA LISTA
                                sb.Append(lineaArchivo);
                                sb.Append("\n");

                                Account = "";
                                TipoCuenta = "";
                                //ID CLIENTE - De esta se extrae el valor de la fila    
                                Cliente = sCuentaBancaria;

                                Account = cuentasFP.cuecont_strCounterpartAccount;
                                TipoCuenta = cuentasFP.cuecont_strCounterpartAccountType == "Débito" ? "D" : "C";

                                if (Account != null && Account != "" && TipoCuenta != null && TipoCuenta != "")
                                {
                                    i++;
                                    lineaArchivo = GeneraLineaSONFSIN(sFactura, sFechaCompra, sRegOnline, Account, TipoCuenta, i, sCodCentro, Cliente, sPrefijoDian, fechaVcto, dValor, 0, bPlan,
                                        sObservaciones, false, 0, "", sFechaInicio, SeparadorCampos, OrigenArchivo);

                                    //AGREGAR UNA LINEA A LA LISTA
                                    sb.Append(lineaArchivo);
                                    sb.Append("\n");
                                }
                                dValor = 0;

                            }


                        }
                    }

                }



                // The whole file is built in memory; an exception on any row propagates and no
                // partial text is returned.
                return sb;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Assembles one line of 38 fixed-width fields, each followed by the separator, the last
        /// one included. Fields hold constants, dates parsed with the current culture from
        /// FechaCompra, FechaVence or initialDate, or arguments fitted to width. Encabezado blanks
        /// the cross document, due date and value fields and zeroes the tax field. The finished
        /// line is upper-cased as a whole.
        /// </summary>
        private string GeneraLineaSONFSIN(string Factura, string FechaCompra, string RegistroOnline, string CuentaContable, string DebCred, int i, string CodCentro,
                                        string IdCliente, string Dian, string FechaVence, double Valor, double ReteIva, bool bPlan, string Observaciones,
                                        bool Encabezado, int FPType, string numComprobante, string initialDate, string separadorCampos, string campoOrigenConf)
        {
            try
            {
                // Fields 1, 2, 5, 20 to 22, 27 and 28 come from the constants defined here. Their
                // length checks keep the widths if a constant is edited.
                string lineaArchivo = "";
                string tipoConsecutivo = "01";
                string TipoDocumento = "01";
                string Consecutivo = "000000";
                string tipoTransaccion = "057FE";
                string claseTransaccion = "057";
                string MonedaOperacion = "PESOC";
                string TasaCambio = "000000000000.00";
                string Naturaleza = "124";
                string Sucursal = "L";
                string VerificaInfYaExiste = "N";
                // campoOrigenConf replaces the default activity text whenever it is not null, even
                // when it is empty, in which case field 26 becomes 30 spaces.
                if (campoOrigenConf != null)
                {
                    Naturaleza = campoOrigenConf;
                }


                ////////////#1
                if (tipoConsecutivo.Length > 2)
                {
                    tipoConsecutivo = tipoConsecutivo.Substring(0, 2);
                }
                lineaArchivo += tipoConsecutivo.ToString().PadRight(2, ' ');
                lineaArchivo += separadorCampos;
                ////////////#2
                if (TipoDocumento.Length > 30)
                {
                    TipoDocumento = TipoDocumento.Substring(0, 30);
                }
                lineaArchivo += TipoDocumento.ToString().PadRight(30, ' ');
                lineaArchivo += separadorCampos;
                ////////////#3
                string sAnio = Convert.ToDateTime(FechaCompra).Year.ToString();
                if (sAnio.Length > 4)
                {
                    sAnio = sAnio.Substring(0, 4);
                }
                lineaArchivo += sAnio.ToString().PadLeft(4, '0');
                lineaArchivo += separadorCampos;
                ////////////#4
                string sMes = Convert.ToString(Convert.ToDateTime(FechaCompra).Month);
                if (sMes.Length > 2)
                {
                    sMes = sMes.Substring(0, 2);
                }
                lineaArchivo += sMes.ToString().PadLeft(2, '0');
                lineaArchivo += separadorCampos;
                ////////////#5
                if (Consecutivo.Length > 6)
                {
                    Consecutivo = Consecutivo.Substring(0, 6);
                }
                lineaArchivo += Consecutivo.ToString().PadLeft(6, '0');
                lineaArchivo += separadorCampos;
                ////////////#6
                bool bOnline = false;
                // Blank text counts as not online. "1" and "0" are rewritten to "True" and "False"
                // before Convert.ToBoolean, and the words are compared case-insensitively, so "1",
                // "true" and "TRUE" all select the online transaction type. Any other text counts
                // as offline.
                if (RegistroOnline == null || RegistroOnline == "" || RegistroOnline == " ")
                {
                    bOnline = false;
                }
                else
                {

                    RegistroOnline = RegistroOnline.Trim();
                    if (RegistroOnline.ToUpper() == "TRUE" || RegistroOnline.ToUpper() == "FALSE" || RegistroOnline == "1" || RegistroOnline == "0")
                    {
                        RegistroOnline = RegistroOnline.Replace("1", "True").Replace("0", "False");
                        bOnline = Convert.ToBoolean(RegistroOnline);
                    }

                    else
                    {
                        bOnline = false;
                    }
                }
                // Online records get the transaction type "057FE" and others get "057", each
                // space-filled to six characters.
                if (bOnline)
                {
                    if (tipoTransaccion.Length > 6)
                    {
                        tipoTransaccion = tipoTransaccion.Substring(0, 6);
                    }
                    lineaArchivo += tipoTransaccion.ToString().PadRight(6, ' ');

                }
                else
                {
                    if (claseTransaccion.Length > 6)
                    {
                        claseTransaccion = claseTransaccion.Substring(0, 6);
                    }
                    lineaArchivo += claseTransaccion.ToString().PadRight(6, ' ');
                }
                lineaArchivo += separadorCampos;
                ////////////#7
                if (Factura.Length > 10)
                {
                    Factura = Factura.Substring(0, 10);
                }
                lineaArchivo += Factura.ToString().PadLeft(10, '0');
                lineaArchivo += separadorCampos;
                ////////////#8
                string sDian = i.ToString();
                if (sDian.Length > 8)
                {
                    sDian = sDian.Substring(0, 8);
                }
                lineaArchivo += sDian.ToString().PadLeft(8, '0');
                lineaArchivo += separadorCampos;
                ////////////#9
                if (FechaCompra.Length > 10)
                {
                    FechaCompra = FechaCompra.Substring(0, 10);
                }
                lineaArchivo += Convert.ToDateTime(FechaCompra).ToString("dd/MM/yyyy");
                lineaArchivo += separadorCampos;
                ////////////#10
                if (FechaCompra.Length > 10)
                {
                    FechaCompra = FechaCompra.Substring(0, 10);
                }
                lineaArchivo += Convert.ToDateTime(FechaCompra).ToString("dd/MM/yyyy");
                lineaArchivo += separadorCampos;
                ////////////#11
                if (DebCred == "D")
                {
                    DebCred = "1";
                }
                else if (DebCred == "C")
                {
                    DebCred = "2";
                }
                else
                {
                    DebCred = " ";
                }
                if (DebCred.Length > 1)
                {
                    DebCred = DebCred.Substring(0, 1);
                }
                lineaArchivo += DebCred;
                lineaArchivo += separadorCampos;
                ////////////#12
                CuentaContable = CuentaContable.ToUpper();
                if (CuentaContable.Length > 16)
                {
                    CuentaContable = CuentaContable.Substring(0, 16);
                }
                // Accounts are upper-cased and fitted to 16 characters, so the header's single
                // space becomes 16 spaces.
                lineaArchivo += CuentaContable.PadRight(16, ' ');
                lineaArchivo += separadorCampos;
                ////////////#13
                CodCentro = CodCentro.ToUpper();
                if (CodCentro.Length > 10)
                {
                    CodCentro = CodCentro.Substring(0, 10);
                }
                // The cost center is upper-cased and fitted to ten characters.
                lineaArchivo += CodCentro.PadRight(10, ' ');
                lineaArchivo += separadorCampos;
                ////////////#14 Documento de Comprobante
                string sDocComprobante = "";
                lineaArchivo += sDocComprobante.PadRight(10, ' ');
                lineaArchivo += separadorCampos;
                ////////////#15 Código del Cliente
                if (IdCliente.Length > 15)
                {
                    IdCliente = IdCliente.Substring(0, 15);
                }
                // The client identification, or the bank account code on payment tax lines, is cut
                // or space-filled to 15 characters.
                lineaArchivo += IdCliente.PadRight(15, ' ');
                lineaArchivo += separadorCampos;
                ////////////#16 Número del Documento Cruce
                if (Encabezado)
                {
                    lineaArchivo += " ".PadRight(10, ' ');
                    lineaArchivo += separadorCampos;
                }
                else
                {
                    if (FPType == 1)
                    {
                        if (Factura.Length > 10)
                        {
                            Factura = Factura.Substring(0, 10);
                        }
                        lineaArchivo += Factura.PadRight(10, ' ');
                        lineaArchivo += separadorCampos;
                    }
                    else if (FPType == 2)
                    {
                        if (string.IsNullOrEmpty(numComprobante))
                        {
                            if (Factura.Length > 10)
                            {
                                Factura = Factura.Substring(0, 10);
                            }
                            lineaArchivo += Factura.PadRight(10, ' ');
                        }
                        else
                        {
                            if (numComprobante.Length > 10)
                            {
                                numComprobante = numComprobante.Substring(0, 10);
                            }
                            lineaArchivo += numComprobante.PadRight(10, ' ');
                        }

                        lineaArchivo += separadorCampos;

                    }
                    else //no es cheque ni es efectivo se manda la factura
                    {
                        if (Factura.Length > 10)
                        {
                            Factura = Factura.Substring(0, 10);
                        }
                        lineaArchivo += Factura.PadRight(10, ' ');
                        lineaArchivo += separadorCampos;
                    }

                }
                ////////////#17 Documento Interno
                if (Dian.Length > 10)
                {
                    Dian = Dian.Substring(0, 10);
                }
                // Field 17 carries the DIAN prefix, fitted to ten characters.
                lineaArchivo += Dian.PadRight(10, ' ');
                lineaArchivo += separadorCampos;
                ////////////#18 Fecha de Vcto
                string sFechaVcto = "";
                // Detail lines need a parsable due date. Texts longer than ten characters keep
                // their first ten before parsing, and the header writes ten spaces instead.
                if (!Encabezado)
                {
                    if (FechaVence.Length > 10)
                    {
                        sFechaVcto = Convert.ToDateTime(FechaVence.Substring(0, 10)).ToString("dd/MM/yyyy");
                    }
                    else
                    {
                        sFechaVcto = Convert.ToDateTime(FechaVence).ToString("dd/MM/yyyy");
                    }
                }
                else
                {
                    sFechaVcto = "          "; //ESPACIOS EN BLANCO
                }
                lineaArchivo += sFechaVcto;
                lineaArchivo += separadorCampos;
                ////////////#19 Valor 
                string sValor = "";
                // Non-zero values use two decimals, with any comma turned into a point, then are
                // zero-filled on the left to 15 characters: 25000 becomes "000000025000.00". A
                // negative amount keeps its minus sign after the fill, so -5000 gives
                // "0000000-5000.00". The header writes 15 spaces, which the padding leaves as they
                // are.
                if (!Encabezado)
                {
                    if (Valor == 0)
                    {
                        sValor = "000000000000.00";
                    }
                    else
                    {
                        sValor = Convert.ToString((Valor).ToString("F2")).Replace(',', '.');
                    }
                }
                else
                {
                    sValor = "               "; //ESPACIOS EN BLANCO
                }
                if (sValor.Length > 15)
                {
                    sValor = sValor.Substring(0, 15);
                }
                lineaArchivo += Convert.ToString(sValor).PadLeft(15, '0');
                lineaArchivo += separadorCampos;
                ////////////#20 moneda-Operación a utilizar
                if (MonedaOperacion.Length > 5)
                {
                    MonedaOperacion = MonedaOperacion.Substring(0, 5);
                }
                lineaArchivo += MonedaOperacion.PadRight(5, ' ');
                lineaArchivo += separadorCampos;
                ////////////#21 - Tasa de Cambio
                if (TasaCambio.Length > 15)
                {
                    TasaCambio = TasaCambio.Substring(0, 15);
                }
                lineaArchivo += TasaCambio.PadLeft(15, '0');
                lineaArchivo += separadorCampos;
                ////////////#22 Valor de Retención
                string sReteIva = "0000000.00";
                if (sReteIva.Length > 10)
                {
                    sReteIva = sReteIva.Substring(0, 10);
                }
                lineaArchivo += sReteIva.PadLeft(10, '0');
                lineaArchivo += separadorCampos;
                ////////////#23 - Valor Impuesto
                string sRete = "";
                // Field 23 carries the tax amount passed as ReteIva, formatted like field 19. The
                // header and zero amounts write "000000000000.00".
                if (!Encabezado)
                {
                    if (ReteIva == 0)
                    {
                        sRete = "000000000000.00";
                    }
                    else
                    {
                        sRete = Convert.ToString((ReteIva).ToString("F2")).Replace(',', '.');
                    }
                }
                else
                {
                    sRete = "000000000000.00";
                }
                if (sRete.Length > 15)
                {
                    sRete = sRete.Substring(0, 15);
                }
                lineaArchivo += sRete.PadLeft(15, '0');
                lineaArchivo += separadorCampos;
                ////////////#24 - Plazo-Días
                if (bPlan)
                {
                    TimeSpan difFechas = Convert.ToDateTime(FechaVence) - Convert.ToDateTime(initialDate);
                    int totalDias = difFechas.Days;
                    string dias = totalDias.ToString();
                    if (dias.Length > 5)
                    {
                        dias = dias.Substring(0, 5);
                    }
                    lineaArchivo += dias.ToString().PadLeft(5, '0');
                }
                else
                {
                    lineaArchivo += "00000";
                }
                lineaArchivo += separadorCampos;
                ////////////#25 - Fecha Llegada
                if (initialDate.Length > 10)
                {
                    initialDate = initialDate.Substring(0, 10);
                }
                // Field 25 writes the start date as dd/MM/yyyy, parsed from its first ten
                // characters.
                lineaArchivo += Convert.ToDateTime(initialDate).ToString("dd/MM/yyyy");
                lineaArchivo += separadorCampos;
                ////////////#26 - Actividad econ
                if (Naturaleza.Length > 30)
                {
                    Naturaleza = Naturaleza.Substring(0, 30);
                }
                // The activity text, either the default or the configured origin, is fitted to 30
                // characters.
                lineaArchivo += Naturaleza.PadRight(30, ' ');
                lineaArchivo += separadorCampos;
                ////////////#27 - Sucursal
                if (Sucursal.Length > 1)
                {
                    Sucursal = Sucursal.Substring(0, 1);
                }
                // Fields 27 and 28 are the one-character constants "L" and "N".
                lineaArchivo += Sucursal;
                lineaArchivo += separadorCampos;
                ////////////#28 - Verifica si los datos ya han sido importados Y o N
                if (VerificaInfYaExiste.Length > 1)
                {
                    VerificaInfYaExiste = VerificaInfYaExiste.Substring(0, 1);
                }
                lineaArchivo += VerificaInfYaExiste;
                lineaArchivo += separadorCampos;
                ///// 29.NIT ADICIONAL
                lineaArchivo += "000000000000000000";
                lineaArchivo += separadorCampos;
                //////////////////30: OBSERVACIONES
                Observaciones = Observaciones.ToUpper();
                Observaciones = Observaciones.Replace('Ñ', 'N');//Remplaza Ñ
                Observaciones = Observaciones.Replace('Á', 'A');//Remplaza a
                Observaciones = Observaciones.Replace('É', 'E');//Remplaza E
                Observaciones = Observaciones.Replace('Í', 'I');//Remplaza I
                Observaciones = Observaciones.Replace('Ó', 'O');//Remplaza O
                Observaciones = Observaciones.Replace('Ú', 'U');//Remplaza U
                if (Observaciones.Length > 256)
                {
                    Observaciones = Observaciones.Substring(0, 256);
                }
                lineaArchivo += Observaciones.PadRight(256, ' ');
                lineaArchivo += separadorCampos;
                ////////////#31: Código de Negocio
                lineaArchivo += " ".PadRight(15, ' ');
                lineaArchivo += separadorCampos;
                ////////////#32: Id Cuenta_Bancarias - :Número Chequera
                lineaArchivo += " ".PadRight(16, ' ');
                lineaArchivo += separadorCampos;
                ////////////#33: Fecha Transacción
                lineaArchivo += " ".PadRight(10, ' ');
                lineaArchivo += separadorCampos;
                ////////////#34: Vencimiento del Cheque
                lineaArchivo += " ".PadRight(10, ' ');
                lineaArchivo += separadorCampos;
                ////////////#35: Id del Grupo de Importación
                lineaArchivo += " ".PadRight(15, ' ');
                lineaArchivo += separadorCampos;
                ////////////#36: Estructura Detalle - Atributo 1
                lineaArchivo += " ".PadRight(10, ' ');
                lineaArchivo += separadorCampos;
                ////////////#37: Estructura Detalle - Atributo 2
                lineaArchivo += " ".PadRight(10, ' ');
                lineaArchivo += separadorCampos;
                ////////////#38: No. Producto Referencia
                lineaArchivo += " ".PadRight(10, ' ');
                lineaArchivo += separadorCampos;

                // The final upper-casing applies to every field, including client identifications
                // and any letters in the configured separator.
                lineaArchivo = lineaArchivo.ToUpper();
                return lineaArchivo;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region METODOS_AUXILIARES

        /// <summary>
        /// Projects each interface definition to a description and value pair for drop-down lists.
        /// Distinct is applied to the projected pairs before the list is materialized.
        /// </summary>
        public List<DropDownInfoEntityString> getlstInterfacesContables()
        {
            using (var db = instanciaOBJCn())
            {
                var query = db.gim_InterfacesContables.Select(m => new
                                                            DropDownInfoEntityString
                                                            {
                                                                Description = m.NombreInterfaz,
                                                                Value = m.Codigo
                                                            }).Distinct().ToList();
                return query;
            }
        }

        /// <summary>
        /// Removes separator characters from an identification by splitting on one character and
        /// joining the pieces, in the order dot, hyphen, comma, space, each step only when that
        /// character occurs: "900.123.456-7" becomes "9001234567". When no step runs,
        /// Identificacion stays empty and the original text is returned.
        /// </summary>
        private string ValidarNit(string nit)
        {
            string Identificacion = "";
            try
            {
                string[] IdentificacionArray = nit.Split('.');
                // Each split-and-join pass starts from the result of the previous one. Resetting
                // Identificacion at i == 0 makes each join overwrite the earlier value rather than
                // append to it.
                if (IdentificacionArray.Length > 1)
                {
                    for (int i = 0; i < IdentificacionArray.Length; i++)
                    {
                        if (i == 0)
                        {
                            Identificacion = "";
                        }
                        Identificacion += IdentificacionArray[i].ToString();
                    }
                    // Hyphens are removed next, from the text that is already free of dots.
                    string[] IdentificacionArray2 = Identificacion.Split('-');
                    if (IdentificacionArray2.Length > 1)
                    {
                        for (int i = 0; i < IdentificacionArray2.Length; i++)
                        {
                            if (i == 0)
                            {
                                Identificacion = "";
                            }
                            Identificacion += IdentificacionArray2[i].ToString();
                        }
                        string[] IdentificacionArray3 = Identificacion.Split(',');
                        if (IdentificacionArray3.Length > 1)
                        {
                            for (int i = 0; i < IdentificacionArray3.Length; i++)
                            {
                                if (i == 0)
                                {
                                    Identificacion = "";
                                }
                                Identificacion += IdentificacionArray3[i].ToString();
                            }
                            string[] IdentificacionArray4 = Identificacion.Split(' ');
                            if (IdentificacionArray4.Length > 1)
                            {
                                for (int i = 0; i < IdentificacionArray4.Length; i++)
                                {
                                    if (i == 0)
                                    {
                                        Identificacion = "";
                                    }
                                    Identificacion += IdentificacionArray4[i].ToString();
                                }
                            }
                        }
                        else
                        {
                            string[] IdentificacionArray4 = Identificacion.Split(' ');
                            if (IdentificacionArray4.Length > 1)
                            {
                                for (int i = 0; i < IdentificacionArray4.Length; i++)
                                {
                                    if (i == 0)
                                    {
                                        Identificacion = "";
                                    }
                                    Identificacion += IdentificacionArray4[i].ToString();
                                }
                            }
                        }
                    }
                    else
                    {
                        string[] IdentificacionArray3 = Identificacion.Split(',');
                        if (IdentificacionArray3.Length > 1)
                        {
                            for (int i = 0; i < IdentificacionArray3.Length; i++)
                            {
                                if (i == 0)
                                {
                                    Identificacion = "";
                                }
                                Identificacion += IdentificacionArray3[i].ToString();
                            }
                            string[] IdentificacionArray4 = Identificacion.Split(' ');
                            if (IdentificacionArray4.Length > 1)
                            {
                                for (int i = 0; i < IdentificacionArray4.Length; i++)
                                {
                                    if (i == 0)
                                    {
                                        Identificacion = "";
                                    }
                                    Identificacion += IdentificacionArray4[i].ToString();
                                }
                            }
                        }
                        else
                        {
                            string[] IdentificacionArray4 = Identificacion.Split(' ');
                            if (IdentificacionArray4.Length > 1)
                            {
                                for (int i = 0; i < IdentificacionArray4.Length; i++)
                                {
                                    if (i == 0)
                                    {
                                        Identificacion = "";
                                    }
                                    Identificacion += IdentificacionArray4[i].ToString();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without dots, the hyphen pass starts from the original text.
                    string[] IdentificacionArray2 = nit.Split('-');
                    if (IdentificacionArray2.Length > 1)
                    {
                        for (int i = 0; i < IdentificacionArray2.Length; i++)
                        {
                            if (i == 0)
                            {
                                Identificacion = "";
                            }
                            Identificacion += IdentificacionArray2[i].ToString();
                        }
                        string[] IdentificacionArray3 = Identificacion.Split(',');
                        if (IdentificacionArray3.Length > 1)
                        {
                            for (int i = 0; i < IdentificacionArray3.Length; i++)
                            {
                                if (i == 0)
                                {
                                    Identificacion = "";
                                }
                                Identificacion += IdentificacionArray3[i].ToString();
                            }
                            string[] IdentificacionArray4 = Identificacion.Split(' ');
                            if (IdentificacionArray4.Length > 1)
                            {
                                for (int i = 0; i < IdentificacionArray4.Length; i++)
                                {
                                    if (i == 0)
                                    {
                                        Identificacion = "";
                                    }
                                    Identificacion += IdentificacionArray4[i].ToString();
                                }
                            }
                        }
                        else
                        {
                            string[] IdentificacionArray4 = Identificacion.Split(' ');
                            if (IdentificacionArray4.Length > 1)
                            {
                                for (int i = 0; i < IdentificacionArray4.Length; i++)
                                {
                                    if (i == 0)
                                    {
                                        Identificacion = "";
                                    }
                                    Identificacion += IdentificacionArray4[i].ToString();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without dots or hyphens, commas are joined out when present, and spaces
                        // are joined out only when there are no commas.
                        string[] IdentificacionArray3 = nit.Split(',');
                        if (IdentificacionArray3.Length > 1)
                        {
                            for (int i = 0; i < IdentificacionArray3.Length; i++)
                            {
                                if (i == 0)
                                {
                                    Identificacion = "";
                                }
                                Identificacion += IdentificacionArray3[i].ToString();
                            }
                        }
                        else
                        {
                            string[] IdentificacionArray4 = nit.Split(' ');
                            if (IdentificacionArray4.Length > 1)
                            {
                                for (int i = 0; i < IdentificacionArray4.Length; i++)
                                {
                                    if (i == 0)
                                    {
                                        Identificacion = "";
                                    }
                                    Identificacion += IdentificacionArray4[i].ToString();
                                }
                            }
                        }
                    }
                }

                // Input made only of separators joins to an empty string, so "-" is returned
                // unchanged as "-".
                if (Identificacion != "" && Identificacion != null)
                {
                    return Identificacion;
                }
                else
                {
                    return nit;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion METODOS_AUXILIARES

        #region TABLET_CONFIG
        /// <summary>
        /// Joins the gym's parameter rows to interface definitions on the interface code and keeps
        /// only definitions whose file name is "Contabilidad". Each entry fills its name and id
        /// properties from the same columns: form and formId from Parametro, tablet and tabletId
        /// from ValorParametro.
        /// </summary>
        public List<eTabletConfigMaestroInterfacesContables> GetTabletConfigurationMaestroInterfacesContables(int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                var result = db.gim_MaestroInterfacesContables.Join(db.gim_InterfacesContables, ma => ma.CodigoInterfacesContable, iC => iC.Codigo, (ma, iC) => new { ma, iC })
                    .Where(m => m.ma.cdgimnasio == cdgimnasio && m.iC.NombreArchivo == "Contabilidad")
                    .Select(s => new eTabletConfigMaestroInterfacesContables
                    {
                        cdgimnasio = s.ma.cdgimnasio,
                        interContable = s.iC.NombreInterfaz,
                        interContableId = s.iC.Codigo,
                        form = s.ma.Parametro,
                        formId = s.ma.Parametro,
                        tablet = s.ma.ValorParametro,
                        tabletId = s.ma.ValorParametro,
                        id = s.ma.MaestroInterfacesContablesID
                    }).OrderBy(x => x.interContable).OrderBy(x => x.form).OrderBy(x => x.tablet).ToList();
                return result;
            }
        }

        /// <summary>
        /// Replaces the gym's parameter rows. All existing rows are deleted first, then each entry
        /// is inserted through insertMaestroInterfacesContables, which opens its own context. No
        /// transaction spans these steps, so an exception partway leaves the old rows deleted and
        /// only the earlier entries stored. Only interContableId, formId and tabletId are read from
        /// each entry, and an empty list leaves the gym with no parameters.
        /// </summary>
        public void saveTabletConfigMaestroInterfacesContables(List<eTabletConfigMaestroInterfacesContables> list, int cdgimnasio)
        {
            deleteMaestroInterfacesContablesByGym(cdgimnasio);
            foreach (eTabletConfigMaestroInterfacesContables mc in list)
            {
                gim_MaestroInterfacesContables gCC = new gim_MaestroInterfacesContables();
                gCC.CodigoInterfacesContable = mc.interContableId;
                gCC.cdgimnasio = cdgimnasio;
                gCC.Parametro = mc.formId;
                gCC.ValorParametro = mc.tabletId;
                insertMaestroInterfacesContables(gCC);
            }
        }
        #endregion TABLET_CONFIG
    }
}
