/*
 * Keeps uploaded bank collection files in the FileUploadCollect table, with the binary content
 * carried as base64 text. It also reads fixed-width response files from two banks to settle
 * debit-to-account charges. validateFileCollect and processFileCollect both dispatch on a bank
 * code: the first only checks each line's layout and throws on the first bad line, while the
 * second turns each line into a per-row result as it applies the bank's answer. Applying an answer
 * moves the linked payment transaction to approved, rejected or pending; approval also issues the
 * invoice, reactivates the client, logs the payment, records promotional codes and clears the
 * debit account's pending reference. The gym code given to the constructor selects the data
 * context for the direct queries, and the processed file is then deleted from the folder named in
 * the app settings.
 */
using ClosedXML.Excel;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Holds only the gym code, so its methods need no call order. Every direct database operation
    /// opens and disposes its own context.
    /// </summary>
    public class FileUploadCollectBll
    {
        /// <summary>
        /// Gym code that picks the data context; zero means the context's parameterless constructor
        /// is used.
        /// </summary>
        private int _cdgimnasio = 0;

        /// <summary>
        /// Binds the contexts opened by instanciaOBJCn to the given gym; the validation and
        /// processing methods still take their gym code as a separate parameter.
        /// </summary>
        public FileUploadCollectBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Leaves the gym code at zero, so instanciaOBJCn falls back to the default context.
        /// </summary>
        public FileUploadCollectBll() { _cdgimnasio = 0; }

        /// <summary>
        /// Returns a new context on every call, and callers wrap it in using, so no context
        /// outlives one method. A gym code of 0 selects the parameterless constructor and any other
        /// value the gym-specific one.
        /// </summary>
        private DAL.AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new DAL.AbstractEntityDataContext();
            }
            else
            {
                return new DAL.AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// Looks up one stored file by ID, joined to its bank. The join is inner, so a file whose
        /// bankID has no Bank row yields null just like an unknown ID. The binary content comes
        /// back as a base64 string, which Update and Insert decode again with
        /// Convert.FromBase64String.
        /// </summary>
        public Entidades.eFileUploadCollect get(int id)
        {
            using (var oDbContext = instanciaOBJCn())
            {
                var q = from f in oDbContext.FileUploadCollect
                        join b in oDbContext.Bank on f.bankID equals b.BankID
                        where f.FileUploadCollectID == id
                        select new Entidades.eFileUploadCollect()
                        {
                            bankID = b.BankID,
                            cdgimnasio = f.cdgimnasio,
                            fileCollect = Convert.ToBase64String(f.FileCollect.ToArray()),
                            fileUploadCollectID = f.FileUploadCollectID,
                            name = f.Name
                        };
                var result = q.FirstOrDefault();
                return result;
            }
        }

        /// <summary>
        /// Returns the raw table row for an ID without the bank join, or null if there is none; the
        /// context is disposed before the caller receives the row.
        /// </summary>
        private DAL.FileUploadCollect getFileUploadCollect(int id)
        {
            using (var oDbContext = instanciaOBJCn())
            {
                var q = oDbContext.FileUploadCollect.Where(b => b.FileUploadCollectID == id).FirstOrDefault();
                return q;
            }
        }

        /// <summary>
        /// Lists every stored file that has a matching bank, each with its whole content encoded as
        /// base64, so the result grows with the combined size of all stored files.
        /// </summary>
        public List<Entidades.eFileUploadCollect> get()
        {
            using (var oDbContext = instanciaOBJCn())
            {
                var q = from f in oDbContext.FileUploadCollect
                        join b in oDbContext.Bank on f.bankID equals b.BankID
                        select new Entidades.eFileUploadCollect()
                        {
                            bankID = b.BankID,
                            cdgimnasio = f.cdgimnasio,
                            fileCollect = Convert.ToBase64String(f.FileCollect.ToArray()),
                            fileUploadCollectID = f.FileUploadCollectID,
                            name = f.Name
                        };
                return q.ToList();
            }
        }

        /// <summary>
        /// Overwrites the bank, gym, content and name of an existing row found by
        /// fileUploadCollectID, and throws for an unknown ID. The content string must be valid
        /// base64 because Convert.FromBase64String throws on anything else; that throw happens
        /// before SubmitChanges, so nothing is saved.
        /// </summary>
        public void Update(Entidades.eFileUploadCollect fileUploadCollect)
        {
            using (var oDbContext = instanciaOBJCn())
            {
                // The empty instance is discarded at once: the query result replaces it, and null
                // there means no row has that ID.
                var fileCollect = new DAL.FileUploadCollect();
                fileCollect = oDbContext.FileUploadCollect.Where(b => b.FileUploadCollectID == fileUploadCollect.fileUploadCollectID).FirstOrDefault();

                if (fileCollect == null)
                {
                    throw new Exception("No se encontro archivo para actualizar");
                }

                fileCollect.bankID = fileUploadCollect.bankID;
                fileCollect.cdgimnasio = fileUploadCollect.cdgimnasio;
                fileCollect.FileCollect = Convert.FromBase64String(fileUploadCollect.fileCollect);
                fileCollect.Name = fileUploadCollect.name;

                // The row is tracked by this same context, so SubmitChanges writes the four
                // assignments above in one call.
                oDbContext.SubmitChanges();
            }
        }

        /// <summary>
        /// Adds a new row built from the entity. Its fileUploadCollectID is not copied, and the
        /// content must be base64, or Convert.FromBase64String throws before anything is queued.
        /// </summary>
        public void Insert(Entidades.eFileUploadCollect fileUploadCollect)
        {
            using (var oDbContext = instanciaOBJCn())
            {
                var fileCollect = new DAL.FileUploadCollect();
                fileCollect.bankID = fileUploadCollect.bankID;
                fileCollect.cdgimnasio = fileUploadCollect.cdgimnasio;
                fileCollect.FileCollect = Convert.FromBase64String(fileUploadCollect.fileCollect);
                fileCollect.Name = fileUploadCollect.name;
                oDbContext.FileUploadCollect.InsertOnSubmit(fileCollect);
                oDbContext.SubmitChanges();
            }
        }

        /// <summary>
        /// Checks a file's layout for bank code "07" or "51", and throws for any other code. The
        /// bank validators either return true or throw on the first bad line, so callers should
        /// treat an exception as the failure signal rather than wait for false.
        /// </summary>
        public bool validateFileCollect(string pathFile, string bankCode, int cdgimnasio)
        {
            bool response = false;
            switch (bankCode)
            {
                case "07":
                    response = validateFileCollectBancolombia(pathFile, cdgimnasio);
                    break;
                case "51":
                    response = validateFileCollectDavivienda(pathFile, cdgimnasio);
                    break;
                default:
                    throw new Exception("Actualmente el sitema no soporta este banco");
            }
            return response;
        }

        private bool validateFileCollectBancolombia(string pathFile, int cdgimnasio)
        {
            using (StreamReader streamReader = new StreamReader(pathFile))
            {
                string line = "";
                int cont = 0;
                while ((line = streamReader.ReadLine()) != null)
                {
                    if (cont == 0)
                    {
                        // The header check compares values against the gym's stored NIT, name and
                        // agreement code, so it needs the gym code and database access, unlike the
                        // detail checks.
                        validateHeaderCollectBancolombia(line, 0, cdgimnasio);
                    }
                    else
                    {
                        validateBodyCollectBancolombia(line, cont);
                    }
                    cont++;
                }
                return true;
            }
        }

        /// <summary>
        /// This layout has no header, so every line, including the first, must be a 261-character
        /// detail record. An empty file passes.
        /// </summary>
        private bool validateFileCollectDavivienda(string pathFile, int cdgimnasio)
        {
            using (StreamReader streamReader = new StreamReader(pathFile))
            {
                string line = "";
                int cont = 0;
                while ((line = streamReader.ReadLine()) != null)
                {
                    if (cont >= 0)
                    {
                        validateBodyCollectDavivienda(line, cont);
                    }
                    cont++;
                }
                return true;
            }
        }

        /// <summary>
        /// Checks one detail line field by field, left to right, and throws at the first failure.
        /// Error messages use 1-based character ranges: Substring(14, 20) covers zero-based
        /// positions 14 to 33, reported as characters 15 to 34. The numeric and alphanumeric rules
        /// come from FuncionesVarias.IsNumeric2 and IsAlphaNumeric1.
        /// </summary>
        private void validateBodyCollectBancolombia(string line, int cont)
        {
            FuncionesVarias funcionesVarias = new FuncionesVarias();
            // The length check must come first: every later Substring assumes the full 210
            // characters and would otherwise throw an ArgumentOutOfRangeException instead of this
            // message.
            if (line.Length != 210)
            {
                throw new Exception("La estructura del archivo es incorrecto (debe contener 210 caracteres por linea) linea " + cont + ".");
            }
            // A detail record starts with the literal 6, whereas the header starts with 1.
            if (line.Substring(0, 1) != "6")
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 1) linea " + cont + ".");
            }
            if (!funcionesVarias.IsAlphaNumeric1(line.Substring(1, 13)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 2 al 14) linea " + cont + ".");
            }
            if (!funcionesVarias.IsAlphaNumeric1(line.Substring(14, 20)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 15 al 34) linea " + cont + ".");
            }
            // Characters 35 to 43 are checked only as numeric here, while the header compares a
            // 15-character agreement code that starts at the same position.
            if (!funcionesVarias.IsNumeric2(line.Substring(34, 9)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 35 al 43) linea " + cont + ".");
            }
            if (!funcionesVarias.IsNumeric2(line.Substring(43, 17)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 44 al 60) linea " + cont + ".");
            }
            if (!funcionesVarias.IsNumeric2(line.Substring(60, 2)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 61 al 62) linea " + cont + ".");
            }
            if (!funcionesVarias.IsNumeric2(line.Substring(62, 17)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 63 al 79) linea " + cont + ".");
            }
            // Character 80 is a one-character flag that must be N or S.
            if (line.Substring(79, 1) != "N" && line.Substring(79, 1) != "S")
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 80 ) linea " + cont + ".");
            }
            if (!funcionesVarias.IsAlphaNumeric1(line.Substring(80, 30)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 81 al 110 ) linea " + cont + ".");
            }
            if (!funcionesVarias.IsAlphaNumeric1(line.Substring(110, 30)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 111 al 140 ) linea " + cont + ".");
            }
            if (!funcionesVarias.IsNumeric2(line.Substring(140, 17)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 141 al 157 ) linea " + cont + ".");
            }
            if (!funcionesVarias.IsNumeric2(line.Substring(157, 14)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 158 al 171 ) linea " + cont + ".");
            }
            if (!funcionesVarias.IsAlphaNumeric1(line.Substring(171, 3)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 172 al 174 ) linea " + cont + ".");
            }
            if (!funcionesVarias.IsNumeric2(line.Substring(174, 8)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 175 al 182 ) linea " + cont + ".");
            }
            if (!funcionesVarias.IsNumeric2(line.Substring(182, 2)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 183 al 184 ) linea " + cont + ".");
            }
            // Characters 185 to 187 must pass the alphanumeric check and also be blank once
            // trimmed, so any non-space content fails.
            if (!funcionesVarias.IsAlphaNumeric1(line.Substring(184, 3)) || line.Substring(184, 3).Trim() != "")
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 185 al 187 ) linea " + cont + ".");
            }
            if (!funcionesVarias.IsNumeric2(line.Substring(187, 2)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 188 al 189 ) linea " + cont + ".");
            }
            if (!funcionesVarias.IsNumeric2(line.Substring(189, 3)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 190 al 192 ) linea " + cont + ".");
            }
            if (!funcionesVarias.IsNumeric2(line.Substring(192, 2)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 193 al 194 ) linea " + cont + ".");
            }
            if (!funcionesVarias.IsNumeric2(line.Substring(194, 8)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 195 al 202 ) linea " + cont + ".");
            }
            // Character 203 must be the literal A.
            if (line.Substring(202, 1) != "A")
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 203 ) linea " + cont + ".");
            }
            // Trim removes spaces on both sides, so the last seven characters must hold a single
            // period and otherwise only spaces. For example, six spaces followed by a period pass,
            // but a period followed by other text fails.
            if (line.Substring(203, 7).Trim() != ".")
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 204 al 210 ) linea " + cont + ".");
            }
        }

        /// <summary>
        /// Checks the first line against the gym record and its debit-account configuration, then
        /// checks the remaining header fields. The database lookups run only after the length and
        /// record-type checks pass, and a missing gym throws before any field is compared.
        /// </summary>
        private void validateHeaderCollectBancolombia(string line, int cont, int cdgimnasio)
        {
            if (line.Length != 210)
            {
                throw new Exception("La estructura del archivo es incorrecto (debe contener 210 caracteres por línea) línea " + cont + ".");
            }
            if (line.Substring(0, 1) != "1")
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 1) línea " + cont + ".");
            }

            gim_gimnasio gym = new gim_gimnasio();
            GimnasioBll gymbll = new GimnasioBll(cdgimnasio);
            gym = gymbll.GetGymById(cdgimnasio);
            if (gym == null)
            {
                throw new Exception("No se encontro gimnasio");
            }
            // The stored NIT is left-padded with zeros to 13 characters and cut to 13, then
            // compared exactly with characters 2 to 14. For example, NIT 9001234567 must appear as
            // 0009001234567, and a NIT longer than 13 characters keeps only its first 13.
            string nit = gym.gim_nit.PadLeft(13, '0').Substring(0, 13);
            if (nit != line.Substring(1, 13))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 2 al 14) línea " + cont + ".");
            }

            // The gym name is right-padded with spaces to 20 characters and cut to 20, and the
            // comparison is exact and case-sensitive. A 10-character name must therefore be
            // followed by 10 spaces in the file.
            string gymName = gym.gim_nombre_gimnasio.PadRight(20, ' ').Substring(0, 20);
            if (gymName != line.Substring(14, 20))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 15 al 34) línea " + cont + ".");
            }

            Entidades.eConfiguration configuration = new Entidades.eConfiguration();
            ConfiguracionBll configurationbll = new ConfiguracionBll(cdgimnasio);
            // The configuration returned here must carry an agreementCode, because the padding
            // below reads it directly.
            configuration = configurationbll.getConfigurationDebitAccount(cdgimnasio);
            // The agreement code is zero-padded on the left to 15 characters, so code 12345 must
            // appear as 000000000012345 in characters 35 to 49.
            string agreementCode = configuration.agreementCode.PadLeft(15, '0').Substring(0, 15);
            if (agreementCode != line.Substring(34, 15))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 35 al 49) línea " + cont + ".");
            }

            FuncionesVarias funcionesVarias = new FuncionesVarias();
            if (!funcionesVarias.IsNumeric2(line.Substring(49, 8)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 50 al 57) línea " + cont + ".");
            }
            // Character 58 must be the literal A.
            if (line.Substring(57, 1) != "A")
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 58 ) línea " + cont + ".");
            }
            if (!funcionesVarias.IsNumeric2(line.Substring(58, 8)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 59 al 66) línea " + cont + ".");
            }
            if (!funcionesVarias.IsNumeric2(line.Substring(66, 17)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 67 al 83) línea " + cont + ".");
            }
            if (!funcionesVarias.IsAlphaNumeric1(line.Substring(83, 17)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 84 al 100) línea " + cont + ".");
            }
            if (!funcionesVarias.IsNumeric2(line.Substring(100, 2)))
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 101 al 102) línea " + cont + ".");
            }
            // Substring(102, 108) runs to position 209, the end of a 210-character line, so the
            // whole tail must be blank apart from one period.
            if (line.Substring(102, 108).Trim() != ".")
            {
                throw new Exception("La estructura del archivo es incorrecto (caracter 103 al 210) línea " + cont + ".");
            }
        }

        /// <summary>
        /// Checks one detail line of the layout used by processFileCollectDavivienda. The line must
        /// be exactly 261 characters long, and the same sixteen slices taken there are taken here.
        /// </summary>
        private void validateBodyCollectDavivienda(string line, int cont)
        {
            FuncionesVarias funcionesVarias = new FuncionesVarias();
            if (line.Length != 261) throw new Exception("La estructura del archivo es incorrecto (debe contener 261 caracteres por linea) linea " + cont + ".");

            // The slices are contiguous: 0+4=4, 4+2=6, 6+16=22 and so on up to 231+30=261, so
            // together they cover the whole line with no gaps.
            string bank = line.Substring(0, 4);
            string identificationType = line.Substring(4, 2);
            string identification = line.Substring(6, 16);
            string accountType = line.Substring(22, 2);
            string accountNumber = line.Substring(24, 16);
            string name = line.Substring(40, 30);
            string valueCollected = line.Substring(70, 18);
            string codeType = line.Substring(88, 3);
            string nitGym = line.Substring(91, 13);
            string referencia1 = line.Substring(104, 30);
            string referencia2 = line.Substring(134, 15);
            string email = line.Substring(149, 40);
            string exirationDate = line.Substring(189, 8);
            string responseCode = line.Substring(197, 4);
            string statusText = line.Substring(201, 30);
            string responseText = line.Substring(231, 30);

            if (bank.Length == 0) throw new Exception("La estructura del archivo es incorrecto (Código del Banco). línea " + cont + ".");
            if (identificationType.Length == 0) throw new Exception("La estructura del archivo es incorrecto (Tipo Id Destino). línea " + cont + ".");
            if (identification.Length == 0) throw new Exception("La estructura del archivo es incorrecto (Identificación). línea " + cont + ".");
            if (accountType.Length == 0) throw new Exception("La estructura del archivo es incorrecto (Tipo Cuenta). línea " + cont + ".");
            if (accountNumber.Length == 0) throw new Exception("La estructura del archivo es incorrecto (Número de Cuenta). línea " + cont + ".");
            if (name.Length == 0) throw new Exception("La estructura del archivo es incorrecto (Nombre). línea " + cont + ".");
            if (valueCollected.Length == 0) throw new Exception("La estructura del archivo es incorrecto (Valor Registro). línea " + cont + ".");
            if (codeType.Length == 0) throw new Exception("La estructura del archivo es incorrecto (Tipo Referencia). línea " + cont + ".");
            if (nitGym.Length == 0) throw new Exception("La estructura del archivo es incorrecto (Código Cliente (EAN o Nit)). línea " + cont + ".");
            if (referencia1.Length == 0) throw new Exception("La estructura del archivo es incorrecto (Referencia). línea " + cont + ".");
            if (referencia2.Length == 0) throw new Exception("La estructura del archivo es incorrecto (Referencia). línea " + cont + ".");
            if (email.Length == 0) throw new Exception("La estructura del archivo es incorrecto (Correo Electrónico). línea " + cont + ".");
            if (exirationDate.Length == 0) throw new Exception("La estructura del archivo es incorrecto (Fecha de Caducidad). línea " + cont + ".");
            if (responseCode.Length == 0) throw new Exception("La estructura del archivo es incorrecto (Código estado). línea " + cont + ".");
            if (statusText.Length == 0) throw new Exception("La estructura del archivo es incorrecto (Estado). línea " + cont + ".");
            if (responseText.Length == 0) throw new Exception("La estructura del archivo es incorrecto (Motivo rechazo). línea " + cont + ".");
        }

        /// <summary>
        /// Applies a response file for bank code "07" or "51" and returns one result per processed
        /// line. An unknown code throws before the file is opened.
        /// </summary>
        public List<eResponseUploadFile> processFileCollect(string pathFile, string bankCode, int cdgimnasio, string user)
        {
            switch (bankCode)
            {
                case "07":
                    return processFileCollectBancolombia(pathFile, cdgimnasio, user);
                case "51":
                    return processFileCollectDavivienda(pathFile, cdgimnasio, user);
                default:
                    throw new Exception("Actualmente el sitema no soporta este banco");
            }
        }

        /// <summary>
        /// Applies every detail line of a file whose first line is a header. The gym must have a
        /// configuration with debitAccount enabled, otherwise the call throws before reading. Each
        /// detail line yields one eResponseUploadFile holding its zero-based line index and either
        /// the response code's description or the message of the exception that stopped that line.
        /// One bad line does not stop the rest.
        /// </summary>
        private List<Entidades.eResponseUploadFile> processFileCollectBancolombia(string pathFile, int cdgimnasio, string user)
        {
            List<Entidades.eResponseUploadFile> lstUploadFiled = new List<Entidades.eResponseUploadFile>();
            ConfiguracionBll configurationbll = new ConfiguracionBll(cdgimnasio);
            Entidades.eConfiguration configuration = new Entidades.eConfiguration();
            configuration = configurationbll.getConfiguration(cdgimnasio);

            if (configuration == null)
            {
                throw new Exception("No se encontró configuración para el gimnasio");
            }

            if (!configuration.debitAccount)
            {
                throw new Exception("El gimnasio no tiene configurado el débito a tu cuenta");
            }
            string line = "";
            int cont = 0;
            // The reader is closed explicitly after the loop. It must be closed before the
            // deletion step, which removes this same file.
            StreamReader streamReader = new StreamReader(pathFile, Encoding.UTF8);
            while ((line = streamReader.ReadLine()) != null)
            {
                Entidades.eResponseUploadFile response = new Entidades.eResponseUploadFile();
                try
                {
                    if (cont != 0)
                    {
                        // Fields are cut at fixed offsets of the detail layout, and only
                        // referenceName2 and processCodeCollect drive the processing. A line
                        // shorter than 203 characters makes Substring throw, and that exception's
                        // message becomes the row's result.
                        string nit = line.Substring(1, 13);
                        string nameGym = line.Substring(14, 20);
                        string agreementCode = line.Substring(34, 9);
                        string accountNumber = line.Substring(43, 17);
                        string acountType = line.Substring(60, 2);
                        string valueCollected = line.Substring(62, 15);
                        string movementCodeCollect = line.Substring(77, 2);
                        string addValueSuspend = line.Substring(79, 1);
                        string personName = line.Substring(80, 30);
                        string referenceName2 = line.Substring(110, 30);
                        string debitAccountCollectDate = line.Substring(140, 17);
                        string transactionNumberCollect = line.Substring(157, 14);
                        string processCodeCollect = line.Substring(171, 3);
                        string associationCollectDate = line.Substring(174, 8);
                        string movementCodeCenter = line.Substring(182, 2);
                        string numRefundReject = line.Substring(184, 3);
                        string refundReject = line.Substring(187, 2);
                        string returnsReject = line.Substring(189, 3);
                        string returnsReject1 = line.Substring(192, 2);
                        string effectiveDate = line.Substring(194, 8);
                        string adNumber = line.Substring(202, 1);

                        Entidades.eDebitAccount debitAccountEntity = new Entidades.eDebitAccount();
                        DebitAccountBll debitAccountbll = new DebitAccountBll(cdgimnasio);
                        // Reference 2 (characters 111 to 140) carries the numeric ID of the
                        // debit-account record. Blank text, or text that Convert.ToInt32 cannot
                        // parse, fails the line: " 1234 " trims to 1234, while "12A4" throws a
                        // FormatException whose message is reported.
                        if (referenceName2.Trim() == "")
                        {
                            throw new Exception("Campo referencia 2 no es válido");
                        }
                        int id = 0;
                        try
                        {
                            id = Convert.ToInt32(referenceName2.Trim());
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }

                        // getActive2 is called with an empty second argument. A null result means
                        // no debit account matches, and the line fails.
                        debitAccountEntity = debitAccountbll.getActive2(id, "");

                        if (debitAccountEntity == null)
                        {
                            throw new Exception("No se encontró el débito a tu cuenta");
                        }

                        // Cuenta de débito a tu cuenta
                        AccountDebitAccountBll accountbll = new AccountDebitAccountBll(cdgimnasio);
                        // The account record only has to exist; its data is not used further on
                        // this path.
                        Entidades.eAccountDebitAccount accountEntity = new Entidades.eAccountDebitAccount();
                        accountEntity = accountbll.getActive(debitAccountEntity.accountDebitAccountID);
                        if (accountEntity == null)
                        {
                            throw new Exception("No se encontró la cuenta");
                        }

                        // Respuesta de adquiriencia
                        ResponseCodeDebitAccountBll responseCodebll = new ResponseCodeDebitAccountBll();
                        // The bank's process code (characters 172 to 174) is looked up in the
                        // response-code catalog. A code missing from the catalog fails the line
                        // before any state changes.
                        Entidades.eResponseCodeDebitAccount responseCodeEntity = new Entidades.eResponseCodeDebitAccount();
                        responseCodeEntity = responseCodebll.getByCode(processCodeCollect);
                        if (responseCodeEntity == null)
                        {
                            throw new Exception("No se encontró respuesta con el código " + processCodeCollect);
                        }

                        // Applies the answer to the transaction, invoice, client and debit
                        // account. These steps save as they go, so if a later step throws, the
                        // earlier saves stay and the row reports the exception message.
                        updateDebitAccountBancolombia(responseCodeEntity, debitAccountEntity, cdgimnasio);
                        response.row = cont;
                        response.response = responseCodeEntity.description;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception on this line becomes the row's message, whether it comes from
                    // a short line, a missing record or a failed invoice.
                    response.row = cont;
                    response.response = ex.Message;
                }

                if (cont != 0)
                    lstUploadFiled.Add(response);
                cont++;
            }
            streamReader.Close();
            // Deletes the processed file by scanning the folder in the
            // pathSaveFileUploadSubscription app setting and comparing full paths exactly. If
            // pathFile lies outside that folder, or is written in a different form, the file stays
            // in place. The setting must exist, because ToString is called on it.
            DirectoryInfo di = new DirectoryInfo(System.Configuration.ConfigurationManager.AppSettings["pathSaveFileUploadSubscription"].ToString());
            foreach (FileInfo file in di.GetFiles())
            {
                if (file.FullName == pathFile)
                    file.Delete();
            }
            return lstUploadFiled;
        }

        /// <summary>
        /// Same flow as processFileCollectBancolombia but for the 261-character layout and without
        /// a header, so every line, including the first, is processed and reported. The
        /// debit-account ID comes from referencia1 (characters 105 to 134), and the answer from the
        /// four-character responseCode at characters 198 to 201.
        /// </summary>
        private List<Entidades.eResponseUploadFile> processFileCollectDavivienda(string pathFile, int cdgimnasio, string user)
        {
            List<Entidades.eResponseUploadFile> lstUploadFiled = new List<Entidades.eResponseUploadFile>();
            ConfiguracionBll configurationbll = new ConfiguracionBll(cdgimnasio);
            Entidades.eConfiguration configuration = new Entidades.eConfiguration();
            configuration = configurationbll.getConfiguration(cdgimnasio);
            if (configuration == null) throw new Exception("No se encontró configuración para el gimnasio");
            if (!configuration.debitAccount) throw new Exception("El gimnasio no tiene configurado el débito a tu cuenta");
            string line = "";
            int cont = 0;
            StreamReader streamReader = new StreamReader(pathFile, Encoding.UTF8);
            while ((line = streamReader.ReadLine()) != null)
            {
                Entidades.eResponseUploadFile response = new Entidades.eResponseUploadFile();
                try
                {
                    // These slices match validateBodyCollectDavivienda. A line shorter than 261
                    // characters throws here, and that message becomes the row's result.
                    string bank = line.Substring(0, 4);
                    string identificationType = line.Substring(4, 2);
                    string identification = line.Substring(6, 16);
                    string accountType = line.Substring(22, 2);
                    string accountNumber = line.Substring(24, 16);
                    string name = line.Substring(40, 30);
                    string valueCollected = line.Substring(70, 18);
                    string codeType = line.Substring(88, 3);
                    string nitGym = line.Substring(91, 13);
                    string referencia1 = line.Substring(104, 30);
                    string referencia2 = line.Substring(134, 15);
                    string email = line.Substring(149, 40);
                    string exirationDate = line.Substring(189, 8);
                    string responseCode = line.Substring(197, 4);
                    string statusText = line.Substring(201, 30);
                    string responseText = line.Substring(231, 30);

                    Entidades.eDebitAccount debitAccountEntity = new Entidades.eDebitAccount();
                    DebitAccountBll debitAccountbll = new DebitAccountBll(cdgimnasio);
                    if (referencia1.Trim() == "")
                    {
                        throw new Exception("Campo referencia 2 no es válido");
                    }
                    int id = 0;
                    try
                    {
                        id = Convert.ToInt32(referencia1.Trim());
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }

                    // This layout uses the getActive2Davivienda and getActiveDaviviendaADC
                    // lookups, which take only the ID.
                    debitAccountEntity = debitAccountbll.getActive2Davivienda(id);

                    if (debitAccountEntity == null)
                    {
                        throw new Exception("No se encontró el débito a tu cuenta");
                    }

                    // Cuenta de débito a tu cuenta
                    AccountDebitAccountBll accountbll = new AccountDebitAccountBll(cdgimnasio);
                    Entidades.eAccountDebitAccount accountEntity = new Entidades.eAccountDebitAccount();
                    accountEntity = accountbll.getActiveDaviviendaADC(debitAccountEntity.accountDebitAccountID);
                    if (accountEntity == null)
                    {
                        throw new Exception("No se encontró la cuenta");
                    }

                    // Respuesta de adquiriencia
                    ResponseCodeDebitAccountBll responseCodebll = new ResponseCodeDebitAccountBll();
                    Entidades.eResponseCodeDebitAccount responseCodeEntity = new Entidades.eResponseCodeDebitAccount();
                    responseCodeEntity = responseCodebll.getByCode(responseCode);
                    if (responseCodeEntity == null)
                    {
                        throw new Exception("No se encontró respuesta con el código " + responseCode);
                    }

                    updateDebitAccountDavivienda(responseCodeEntity, debitAccountEntity, cdgimnasio);
                    response.row = cont;
                    response.response = responseCodeEntity.description;
                }
                catch (Exception ex)
                {
                    response.row = cont;
                    response.response = ex.Message;
                }

                // Every line, the first included, adds one result.
                lstUploadFiled.Add(response);
                cont++;
            }
            streamReader.Close();
            DirectoryInfo di = new DirectoryInfo(System.Configuration.ConfigurationManager.AppSettings["pathSaveFileUploadSubscription"].ToString());
            foreach (FileInfo file in di.GetFiles())
            {
                if (file.FullName == pathFile)
                    file.Delete();
            }

            return lstUploadFiled;
        }

        /// <summary>
        /// Throws a message naming the field when the two strings differ. The comparison is ordinal
        /// and case-sensitive, and two nulls count as equal.
        /// </summary>
        private void areEquals(string value1, string value2, string description)
        {
            if (value1 != value2)
            {
                throw new Exception("El campo " + description + " no coincide con el registrado en el sistema");
            }
        }

        /// <summary>
        /// Applies a response code to the payment transaction tied to the debit account's
        /// referenceCollect. A null reference means the charge was already settled, because
        /// updateDebitAccount clears it after an approval, so a repeated approval line throws here
        /// instead of invoicing twice. Codes fall into approval, rejection and pending groups, and
        /// a code outside all three throws even when it exists in the catalog.
        /// </summary>
        private void updateDebitAccountBancolombia(Entidades.eResponseCodeDebitAccount responseCodeDebitAccount, Entidades.eDebitAccount debitAccount, int cdgimnasio)
        {
            EnvioMail envioMail = new EnvioMail();
            DAL.gim_clientes client = new DAL.gim_clientes();
            ClientesBll clientbll = new ClientesBll(cdgimnasio);
            LogPagosBll logPagosbll = new LogPagosBll();
            Errores.dLogs erroslogPagosbll = new Errores.dLogs();
            DAL.PEL_TransaccionDetalle empr_trdet = new DAL.PEL_TransaccionDetalle();
            DAL.PEL_Transaccion empr_tran = new DAL.PEL_Transaccion();
            PEL_TransaccionesBll pel_tranbll = new PEL_TransaccionesBll(cdgimnasio);
            if (debitAccount.referenceCollect != null)
            {
                // empr_tran can be null. Only the rejection branch checks it, and the approval
                // branch reloads the transaction on its own.
                empr_tran = pel_tranbll.GetTransactionByReferencia(debitAccount.referenceCollect, cdgimnasio);
            }
            else
            {
                throw new Exception("La transacción ya fue usada");
            }

            empr_trdet = pel_tranbll.GetTransactionDetalleByReferencia(debitAccount.referenceCollect, cdgimnasio);

            DAL.gim_gimnasio gym = new DAL.gim_gimnasio();
            GimnasioBll gymbll = new GimnasioBll(cdgimnasio);
            gym = gymbll.GetGymById(cdgimnasio);
            string estado = "";
            // The client is looked up by the debit account's clientID within the debit account's
            // gym, and both the approval and rejection branches use it.
            client = clientbll.GetClienteByIdentificacionYGym(debitAccount.clientID, debitAccount.cdgimnasio);

            switch (responseCodeDebitAccount.code)
            {
                // APROBADO
                case "D65":
                case "D66":
                case "OK0":
                case "OK1":
                case "OK2":
                case "OK4":
                case "R00":
                    // The transaction is set to APROBADA before the invoice is built, because
                    // insertarFactura refuses transactions in the FALLIDA, RECHAZADA or REJECTED
                    // state. generateInvoice either returns true or throws.
                    updateTransaction("APPROVED", debitAccount, cdgimnasio, responseCodeDebitAccount.description);
                    if (generateInvoice(debitAccount.referenceCollect, debitAccount.cdgimnasio))
                    {
                        DAL.PEL_Transaccion transaccion = new DAL.PEL_Transaccion();
                        PEL_TransaccionesBll transaccionbll = new PEL_TransaccionesBll(cdgimnasio);
                        // The transaction is read again after invoicing so its state and gym code
                        // are current; insertarFactura has already marked it used.
                        transaccion = transaccionbll.Get(debitAccount.referenceCollect, cdgimnasio);

                        DAL.tblConfiguracion configuration = new DAL.tblConfiguracion();
                        ConfiguracionBll configurationbll2 = new ConfiguracionBll(transaccion.cdgimnasio);
                        configuration = configurationbll2.GetConfiguration(transaccion.cdgimnasio);

                        ClientesBll clientBllparams = new ClientesBll(transaccion.cdgimnasio);

                        if (configuration != null)
                        {
                            // When the gym restricts sales from self-registration, an approved
                            // transaction re-enables online purchases for the client. The result
                            // of that update is not checked.
                            if (configuration.bitRestringirDesdeElAutoregistroLasVentas == true)
                            {
                                if (transaccion.tran_strEstado == "APROBADA")
                                {
                                    if (client != null)
                                    {
                                        client.cli_permitirComprasEnLinea = true;
                                        clientBllparams.UpdateCliente(client);
                                    }
                                }
                            }
                        }

                        // The client is then activated and saved through a fresh ClientesBll. A
                        // failed save throws, leaving the transaction approved and the invoice
                        // stored.
                        client.cli_estado = true;
                        clientbll = new ClientesBll(cdgimnasio);
                        if (!clientbll.UpdateCliente(client))
                        {
                            throw new Exception("No se pudo actualizar el cliente");
                        }

                        DAL.gim_detalle_factura detalleFactura = new DAL.gim_detalle_factura();
                        DetalleFacturaBll detalleFacturabll = new DetalleFacturaBll(cdgimnasio);
                        // The invoice number is found through the payment reference and is used in
                        // both the payment log and the promotional-code record.
                        detalleFactura = detalleFacturabll.GetNumeroFactbyComprobante(debitAccount.referenceCollect);

                        // InsertLogPago must return 1; any other value is only written to the
                        // error log, and processing continues.
                        if (!(logPagosbll.InsertLogPago(debitAccount.referenceCollect, debitAccount.cdgimnasio, "APROBADA", "la transacción fue aprobada", detalleFactura.det_factura) == 1))
                        {
                            erroslogPagosbll.EscribirError("No se guardó el log de pago para la transacción" + debitAccount.referenceCollect.ToString());
                        }

                        managmentPromotionalCodes(empr_trdet, detalleFactura.det_factura);
                        // updateDebitAccount clears referenceCollect and removes the client's
                        // recurring charges, so the same line cannot be applied a second time.
                        updateDebitAccount("APPROVED", debitAccount);

                        //Pregunta si la cuenta esta precapertura, se activa el debitaccount.
                        updateDebitAccountPreapertura(client.cli_identifi, cdgimnasio, debitAccount.branchID);
                        // If the sale carried an activity promo code, the code is cleared from the
                        // client's DebitAccount row and the matching activity detail is updated.
                        // validatePromotionalCodePromoUpdate throws when no detail matches, which
                        // fails the row after all the earlier saves.
                        if (empr_trdet != null && empr_trdet.det_strCodigoPromoActividad != null && empr_trdet.det_strCodigoPromoActividad != "")
                        {
                            EliminarCodigoPromoDebitAccount(empr_trdet.det_strIdentificacion, empr_trdet.det_strCodigoPromoActividad);
                        }
                        if (empr_trdet != null && empr_trdet.det_strCodigoPromoActividad != null && empr_trdet.det_strCodigoPromoActividad != "")
                        {
                            validatePromotionalCodePromoUpdate(empr_trdet.cdgimnasio, empr_trdet.det_strCodigoPromoActividad, empr_trdet.det_strIdentificacion);
                        }
                    }
                    else
                    {
                        throw new Exception("Error al generar la factura");
                    }
                    break;
                //Rechazados
                case "C01":
                case "C02":
                case "C03":
                case "C04":
                case "C06":
                case "C07":
                case "C08":
                case "C09":
                case "C12":
                case "C13":
                case "C14":
                case "C15":
                case "C16":
                case "C90":
                case "C91":
                case "C92":
                case "C93":
                case "C94":
                case "C95":
                case "C96":
                case "C97":
                case "C98":
                case "C99":
                case "D01":
                case "D02":
                case "D03":
                case "D04":
                case "D05":
                case "D06":
                case "D07":
                case "D08":
                case "D09":
                case "D10":
                case "D11":
                case "D12":
                case "D13":
                case "D14":
                case "D15":
                case "D16":
                case "D18":
                case "D19":
                case "D20":
                case "D21":
                case "D22":
                case "D23":
                case "D24":
                case "D25":
                case "D26":
                case "D27":
                case "D29":
                case "D30":
                case "D31":
                case "D32":
                case "D41":
                case "D42":
                case "D51":
                case "D52":
                case "D53":
                case "D54":
                case "D55":
                case "D56":
                case "D57":
                case "D63":
                case "D64":
                case "R01":
                case "R02":
                case "R03":
                case "R04":
                case "R06":
                case "R07":
                case "R08":
                case "R09":
                case "R10":
                case "R12":
                case "R13":
                case "R14":
                case "R15":
                case "R16":
                case "R17":
                case "R18":
                case "R19":
                case "R20":
                case "R26":
                case "R27":
                case "R29":
                case "R32":
                case "R34":
                case "R98":
                    // Rejection runs only when the transaction was found. It is saved twice: first
                    // through updateTransaction with the reason text, then through empr_tran
                    // marked RECHAZADA and used.
                    if (empr_tran != null)
                    {
                        updateTransaction("REJECTED", debitAccount, cdgimnasio, responseCodeDebitAccount.description);
                        estado = "RECHAZADA";
                        empr_tran.tran_strEstado = "RECHAZADA";
                        empr_tran.tran_bitUsada = true;
                        pel_tranbll.UpdateTransaccion(empr_tran);


                        // The client is emailed about the declined payment through the gym's mail
                        // settings, with a full name built from the first names and both surnames.
                        envioMail.Enviar_Correo_Desde_Gimnasio(gym.cdgimnasio, client.cli_mail, gym.gim_nombre_gimnasio + " - Pago Rechazado ", envioMail.Cuerpo_Correo_Pago_Declinado(client.cli_nombres + " " + client.cli_primer_apellido + " " + client.cli_segundo_apellido, client.cli_mail, gym.cdgimnasio));


                        // The log entry for a rejection carries no invoice number, and a return
                        // value other than 1 is only written to the error log.
                        if (!(logPagosbll.InsertLogPago(empr_tran.tran_strReferencia, empr_tran.cdgimnasio, empr_tran.tran_strEstado, empr_tran.tran_strReasonText, null) == 1)) erroslogPagosbll.EscribirError("No se guardo el log de pago para la transaccion" + empr_tran.tran_strReferencia.ToString());
                    }
                    else
                    {
                        // With no transaction, only an error-log entry is written and no exception
                        // is raised, so the row still reports the code's description.
                        erroslogPagosbll.EscribirError("La transacción ya fue usada" + debitAccount.referenceCollect.ToString());
                    }

                    break;
                // PENDIENTE
                case "OK3":
                    // A pending code only marks the transaction PENDIENTE DC. The debit account
                    // keeps its reference, so a later file can still settle it.
                    updateTransaction("PENDING", debitAccount, cdgimnasio, responseCodeDebitAccount.description);
                    break;
                default:
                    throw new Exception("Código de respuesta invalido");
            }
        }

        /// <summary>
        /// Has the same effects as updateDebitAccountBancolombia with two differences. Only code
        /// 0000 counts as approved, and every other code is treated as a rejection, so nothing here
        /// throws for an unlisted code. The client is sought first by the debit account's clientID
        /// and, if not found, by the account's ClientID_Autoregistro.
        /// </summary>
        private void updateDebitAccountDavivienda(Entidades.eResponseCodeDebitAccount responseCodeDebitAccount, Entidades.eDebitAccount debitAccount, int cdgimnasio)
        {
            EnvioMail envioMail = new EnvioMail();
            DAL.gim_clientes client = new DAL.gim_clientes();
            ClientesBll clientbll = new ClientesBll(cdgimnasio);
            LogPagosBll logPagosbll = new LogPagosBll();
            Errores.dLogs erroslogPagosbll = new Errores.dLogs();
            DAL.PEL_TransaccionDetalle empr_trdet = new DAL.PEL_TransaccionDetalle();
            DAL.PEL_Transaccion empr_tran = new DAL.PEL_Transaccion();
            PEL_TransaccionesBll pel_tranbll = new PEL_TransaccionesBll(cdgimnasio);
            if (debitAccount.referenceCollect != null)
            {
                empr_tran = pel_tranbll.GetTransactionByReferencia(debitAccount.referenceCollect, cdgimnasio);
            }
            else
            {
                throw new Exception("La transacción ya fue usada");
            }

            empr_trdet = pel_tranbll.GetTransactionDetalleByReferencia(debitAccount.referenceCollect, cdgimnasio);

            DAL.gim_gimnasio gym = new DAL.gim_gimnasio();
            GimnasioBll gymbll = new GimnasioBll(cdgimnasio);

            gym = gymbll.GetGymById(cdgimnasio);
            Entidades.eAccountDebitAccount accountDebitAccount = new Entidades.eAccountDebitAccount();
            AccountDebitAccountBll accountDebitAccountbll = new AccountDebitAccountBll(cdgimnasio);
            // The active account record serves only as the fallback source of the client's
            // identification.
            accountDebitAccount = accountDebitAccountbll.getActive(debitAccount.accountDebitAccountID);
            client = clientbll.GetClienteByIdentificacionYGym(debitAccount.clientID, debitAccount.cdgimnasio);
            if (client == null)
            {
                if (accountDebitAccount != null)
                {
                    client = clientbll.GetClienteByIdentificacionYGym(accountDebitAccount.ClientID_Autoregistro, debitAccount.cdgimnasio);
                }
            }
            switch (responseCodeDebitAccount.code)
            {
                // Aprobada
                case "0000":
                    updateTransaction("APPROVED", debitAccount, cdgimnasio, responseCodeDebitAccount.description);
                    // As in the other bank's path, the state is set to APROBADA first so that
                    // insertarFactura accepts the transaction.
                    if (generateInvoice(debitAccount.referenceCollect, debitAccount.cdgimnasio))
                    {
                        DAL.PEL_Transaccion transaccion = new DAL.PEL_Transaccion();
                        PEL_TransaccionesBll transaccionbll = new PEL_TransaccionesBll(cdgimnasio);
                        transaccion = transaccionbll.Get(debitAccount.referenceCollect, cdgimnasio);

                        DAL.tblConfiguracion configuration = new DAL.tblConfiguracion();
                        ConfiguracionBll configurationbll2 = new ConfiguracionBll(transaccion.cdgimnasio);
                        configuration = configurationbll2.GetConfiguration(transaccion.cdgimnasio);

                        ClientesBll clientBllparams = new ClientesBll(transaccion.cdgimnasio);

                        if (configuration != null)
                        {
                            if (configuration.bitRestringirDesdeElAutoregistroLasVentas == true)
                            {
                                if (transaccion.tran_strEstado == "APROBADA")
                                {
                                    if (client != null)
                                    {
                                        client.cli_permitirComprasEnLinea = true;
                                        clientBllparams.UpdateCliente(client);
                                    }
                                }
                            }
                        }

                        client.cli_estado = true;
                        clientbll = new ClientesBll(cdgimnasio);
                        if (!clientbll.UpdateCliente(client))
                        {
                            throw new Exception("No se pudo actualizar el cliente");
                        }

                        DAL.gim_detalle_factura detalleFactura = new DAL.gim_detalle_factura();
                        DetalleFacturaBll detalleFacturabll = new DetalleFacturaBll(cdgimnasio);
                        detalleFactura = detalleFacturabll.GetNumeroFactbyComprobante(debitAccount.referenceCollect);

                        if (!(logPagosbll.InsertLogPago(debitAccount.referenceCollect, debitAccount.cdgimnasio, "APROBADA", "la transacción fue aprobada", detalleFactura.det_factura) == 1))
                        {
                            erroslogPagosbll.EscribirError("No se guardó el log de pago para la transacción" + debitAccount.referenceCollect.ToString());
                        }

                        managmentPromotionalCodes(empr_trdet, detalleFactura.det_factura);
                        updateDebitAccount("APPROVED", debitAccount);

                        //Pregunta si la cuenta esta precapertura, se activa el debitaccount.
                        updateDebitAccountPreapertura(client.cli_identifi, cdgimnasio, debitAccount.branchID);
                        // Unlike the other bank's path, this one clears the convenio and campaña
                        // codes from the DebitAccount row as well as the actividad code.
                        if (empr_trdet != null && empr_trdet.det_strCodigoPromoActividad != null && empr_trdet.det_strCodigoPromoActividad != "")
                        {
                            EliminarCodigoPromoDebitAccount(empr_trdet.det_strIdentificacion, empr_trdet.det_strCodigoPromoActividad);
                        }
                        if (empr_trdet != null && empr_trdet.det_strCodigoConvenio != null && empr_trdet.det_strCodigoConvenio != "")
                        {
                            EliminarCodigoPromoDebitAccountConvenio(empr_trdet.det_strIdentificacion, empr_trdet.det_strCodigoConvenio);
                        }
                        if (empr_trdet != null && empr_trdet.det_strCodigoPromoCampana != null && empr_trdet.det_strCodigoPromoCampana != "")
                        {
                            EliminarCodigoPromoDebitAccountCampana(empr_trdet.det_strIdentificacion, empr_trdet.det_strCodigoPromoCampana);
                        }
                        if (empr_trdet != null && empr_trdet.det_strCodigoPromoActividad != null && empr_trdet.det_strCodigoPromoActividad != "")
                        {
                            validatePromotionalCodePromoUpdate(empr_trdet.cdgimnasio, empr_trdet.det_strCodigoPromoActividad, empr_trdet.det_strIdentificacion);
                        }
                    }
                    else
                    {
                        throw new Exception("Error al generar la factura");
                    }
                    break;
                default:
                    // As in the other bank's path, a missing transaction leads only to an
                    // error-log entry, and the row reports the code's description.
                    if (empr_tran != null)
                    {
                        updateTransaction("REJECTED", debitAccount, cdgimnasio, responseCodeDebitAccount.description);
                        empr_tran.tran_strEstado = "RECHAZADA";
                        empr_tran.tran_bitUsada = true;
                        pel_tranbll.UpdateTransaccion(empr_tran);

                        envioMail.Enviar_Correo_Desde_Gimnasio(gym.cdgimnasio, client.cli_mail, gym.gim_nombre_gimnasio + " - Pago Rechazado ", envioMail.Cuerpo_Correo_Pago_Declinado(client.cli_nombres + " " + client.cli_primer_apellido + " " + client.cli_segundo_apellido, client.cli_mail, gym.cdgimnasio));

                        if (!(logPagosbll.InsertLogPago(empr_tran.tran_strReferencia, empr_tran.cdgimnasio, empr_tran.tran_strEstado, empr_tran.tran_strReasonText, null) == 1)) erroslogPagosbll.EscribirError("No se guardo el log de pago para la transaccion" + empr_tran.tran_strReferencia.ToString());
                    }
                    else
                    {
                        erroslogPagosbll.EscribirError("La transacción ya fue usada" + debitAccount.referenceCollect.ToString());
                    }
                    break;
            }
        }

        /// <summary>
        /// Records which promotional code a paid sale used. Only one code is recorded, chosen in
        /// the order convenio (type 1), referido (2), actividad (3), campaña (4). For example, a
        /// detail holding both a convenio code and an actividad code records type 1 with the
        /// convenio code. The record stores the untrimmed code, gym, branch, client and invoice
        /// number, and the client's cli_codigosPromocionales is then cleared. Neither save result
        /// is checked, and tranDet must not be null.
        /// </summary>
        private static void managmentPromotionalCodes(DAL.PEL_TransaccionDetalle tranDet, int numFac)
        {
            int codTipo = 0;
            string codigo = "";
            bool entroCod = false;
            if (tranDet.det_strCodigoConvenio != null && tranDet.det_strCodigoConvenio.Trim() != "") //CONVENIO
            {
                codTipo = 1;
                codigo = tranDet.det_strCodigoConvenio;
                entroCod = true;
            }
            else if (tranDet.det_strCodigoReferido != null && tranDet.det_strCodigoReferido.Trim() != "") //REFERIDO
            {
                codTipo = 2;
                codigo = tranDet.det_strCodigoReferido;
                entroCod = true;
                //Actualizar estado de referido
                procesarCampañaReferidos(tranDet.det_strCodigoReferido.Trim(), tranDet.cdgimnasio);
                // procesarCampañaReferidos runs before UpdateEstado because it acts only while the
                // referral's ref_Estado is still false.
                ReferidoBll referidoBll = new ReferidoBll();
                referidoBll.UpdateEstado((tranDet.det_strCodigoReferido.Trim()));
            }
            else if (tranDet.det_strCodigoPromoActividad != null && tranDet.det_strCodigoPromoActividad.Trim() != "") //ACTIVIDAD
            {
                codTipo = 3;
                codigo = tranDet.det_strCodigoPromoActividad;
                entroCod = true;
            }
            else if (tranDet.det_strCodigoPromoCampana != null && tranDet.det_strCodigoPromoCampana.Trim() != "") //CAMPAÑA
            {
                codTipo = 4;
                codigo = tranDet.det_strCodigoPromoCampana;
                entroCod = true;
            }

            if (entroCod)
            {
                //actualizar codigo promocional campaña en gim_clientes

                ClientesBll clientesBll = new ClientesBll();
                // The client is looked up through a ClientesBll built without a gym code, using
                // the detail's gym.
                gim_clientes clientesEntity = new gim_clientes();
                clientesEntity = clientesBll.GetClienteByIdentificacionYGym(tranDet.det_strIdentificacion, tranDet.cdgimnasio);

                tblClientesXCodigopromocional entity = new tblClientesXCodigopromocional();
                entity.DescripcionCodigo = codigo;
                entity.FechaCreacion = DateTime.Now;
                entity.FKCodigopromocionalID = codTipo;
                entity.IdentificacionCliente = tranDet.det_strIdentificacion;
                entity.intEmpresa = tranDet.cdgimnasio;
                entity.intSucursal = tranDet.det_intIdSucursal;
                entity.intNumeroFactura = numFac;
                ClientesXCodigosPromocionalesBll ClientesXCodigosPromobll = new ClientesXCodigosPromocionalesBll();
                if (ClientesXCodigosPromobll.Insert(entity))
                {

                }
                // cli_codigosPromocionales is cleared whatever the insert returned.
                clientesEntity.cli_codigosPromocionales = null;

                if (clientesBll.UpdateCliente(clientesEntity))
                {

                }
            }
        }

        /// <summary>
        /// Rewards whoever referred a new client. When the referral code is found and not yet
        /// marked used, the referrer is found by email and their referrer plan is loaded. The
        /// campaign currently in force for that plan's gym and branch then extends the plan's
        /// expiry. Any missing link along the way ends the method without changes.
        /// </summary>
        private static void procesarCampañaReferidos(string codigo, int cdgimnasio)
        {
            ReferidoBll referidobll = new ReferidoBll();
            DAL.gim_Referido referido = new DAL.gim_Referido();
            referido = referidobll.GetReferidoByCodigoAndGym(codigo, cdgimnasio);
            if (referido != null)
            {
                if (referido.ref_Estado == false)
                {
                    ClientesBll clientesbll = new ClientesBll(cdgimnasio);
                    DAL.gim_clientes cliente = new DAL.gim_clientes();
                    cliente = clientesbll.GetClienteByEmailYGym(referido.ref_Correo_Refente, referido.cdgimnasio);
                    if (cliente != null)
                    {
                        PlanesUsuarioBll planUsuariobll = new PlanesUsuarioBll(cliente.cdgimnasio);
                        DAL.gim_planes_usuario planUsuario = new DAL.gim_planes_usuario();
                        planUsuario = planUsuariobll.GetPlanReferente(cliente.cli_identifi, cliente.cdgimnasio);
                        if (planUsuario != null)
                        {
                            CampañaReferidosBll camapananbll = new CampañaReferidosBll();
                            DAL.gim_CampañaReferidos campanna = new DAL.gim_CampañaReferidos();
                            campanna = camapananbll.GetCampañaVigente(DateTime.Now, planUsuario.cdgimnasio, planUsuario.plusu_sucursal);
                            if (campanna != null)
                            {
                                // The expiry moves forward by cref_intNumeroDias days; for
                                // example, a plan ending on day 10 with a 15-day campaign now ends
                                // on day 25.
                                DateTime fechaVencimiento = Convert.ToDateTime(planUsuario.plusu_fecha_vcto.ToString()).AddDays(campanna.cref_intNumeroDias);
                                planUsuario.plusu_fecha_vcto = fechaVencimiento;
                                // The plan is flagged as modified for replication, with
                                // bits_replica set to a fixed string, before it is saved.
                                planUsuario.bool_modificado_replica = true;
                                planUsuario.plusu_modificado = 1;
                                planUsuario.bits_replica = "111111111111111111111111111111";
                                planUsuariobll.UpdatePlanUsuario(planUsuario);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the transaction and its detail by reference and builds the invoice from them. It
        /// returns true or throws, and never returns false.
        /// </summary>
        private static bool generateInvoice(string referenceCollect, int cdgimnasio)
        {
            DAL.PEL_Transaccion transaccion = new DAL.PEL_Transaccion();
            DAL.PEL_TransaccionDetalle transaccionedet = new DAL.PEL_TransaccionDetalle();
            PEL_TransaccionesBll transaccionbll = new PEL_TransaccionesBll(cdgimnasio);
            transaccion = transaccionbll.Get(referenceCollect, cdgimnasio);
            transaccionedet = transaccionbll.GetTransactionDetalleByReferencia(referenceCollect, cdgimnasio);

            if (generarFactura(transaccion, transaccionedet))
            {
                return true;
            }
            else
            {
                throw new Exception("Su pago fue aprobado pero ocurrio un error al generra la factura");
            }
        }

        /// <summary>
        /// Stores the invoice, then handles the follow-ups a paid registration needs. It records
        /// registration step 6 with a link to the client home page, works out the client ID and the
        /// latest invoice number, reads the contract data and emails the client a success message
        /// with a link to the contract PDF. A failed invoice insert throws, but a failed email only
        /// skips the email log, and the method still returns true.
        /// </summary>
        private static bool generarFactura(DAL.PEL_Transaccion Tran, DAL.PEL_TransaccionDetalle TranDet)
        {
            EnvioMail envioMail = new EnvioMail();
            PasosRegistroBll pasosRegistrobll = new PasosRegistroBll();
            Entidades.eDataToDownloadContract data = new Entidades.eDataToDownloadContract();
            PlanesUsuarioBll planuserbll = new PlanesUsuarioBll(Tran.cdgimnasio);
            DetalleFacturaBll facaturabll = new DetalleFacturaBll();
            DAL.gim_clientes cliente = new DAL.gim_clientes();
            ClientesBll clientebll = new ClientesBll();
            cliente = clientebll.GetClienteByIdentificacionYGym(TranDet.det_strIdentificacion, Tran.cdgimnasio);
            DAL.gim_gimnasio gym = new DAL.gim_gimnasio();
            GimnasioBll gymbll = new GimnasioBll();
            gym = gymbll.GetGymById(TranDet.cdgimnasio);

            if (insertarFactura(Tran, TranDet, cliente.cli_mail))
            {
                pasosRegistrobll.InsertarPaso1(cliente.cli_mail, Tran.cdgimnasio, 6, "~/Cliente/Principal/Principal.aspx?id=" + Tran.cdgimnasio);

                // GetIdClient normalizes the identification, so the invoice lookup, the contract
                // data and the contract link all use the same form of client ID.
                string clientId = GetIdClient(TranDet.det_strIdentificacion, Tran.cdgimnasio);

                int numInvoice = facaturabll.GetLastInvoice(TranDet.FK_strReferencia, Tran.cdgimnasio, clientId);
                string numContrato = String.Empty;
                string TipoPlan = String.Empty;
                // These are the email defaults when no contract data exists: an empty contract
                // number and plan type, and an inscription value of 0.
                string iValor = "0";

                data = planuserbll.GetDataContract(Tran.cdgimnasio, TranDet.det_intIdSucursal, numInvoice, clientId);

                if (data != null)
                {
                    if (data.contract != null)
                    {
                        numContrato = data.contract;
                    }

                    if (data.planType != null)
                    {
                        TipoPlan = data.planType;
                    }

                    if (data.inscriptionValue.ToString() != "")
                    {
                        iValor = data.inscriptionValue.ToString();
                    }
                }

                var serverName = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + System.Web.HttpContext.Current.Request.ApplicationPath.ToString();

                // The query string passes the gym, branch, normalized client ID and invoice number
                // to the contract download page.
                var urlPath = serverName + "/Cliente/HistoriaClinica/DownloadContract.aspx?id=" + Tran.cdgimnasio + "&branchId=" + TranDet.det_intIdSucursal + "&clientId=" + clientId + "&invoiceId=" + numInvoice;

                var href = "<a href=\"" + urlPath.ToString().Trim() + "\">Contrato PDF</a>";

                if (envioMail.Enviar_Correo_Desde_Gimnasio(Tran.cdgimnasio, cliente.cli_mail, gym.gim_nombre_gimnasio + " - Pago Exitoso ",
                    envioMail.Body_Mail_Web_Successfull_Pay(cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido,
                    cliente.cli_mail, TranDet.det_strNombreSucursal, TranDet.det_strNombrePlan, TranDet.det_dtmFechaInicio.ToString("yyyy/MM/dd"), numContrato, TipoPlan, iValor, cliente.cli_mail, clientId, href, Tran.cdgimnasio, clientId)))
                {
                    // The email send is logged only when Enviar_Correo_Desde_Gimnasio returns
                    // true.
                    LogEmailSendingHelper log = new LogEmailSendingHelper();
                    log.InsertLogEmailSending(TranDet.cdgimnasio, TranDet.det_intIdSucursal, numInvoice, cliente.cli_identifi, "Pago Exitoso Web", TranDet.det_intIdPlan, cliente.cli_mail);
                }
            }
            else
            {
                throw new Exception("Su pago fue exitoso pero ocurrió un error al guardar su factura, Por favor cierre sesión e inténtelo más tarde.");
            }
            return true;
        }

        /// <summary>
        /// Builds the invoice entity from the transaction and its detail, sets the term flags
        /// through GetFirstInvoice and refuses failed or rejected transactions. It then inserts the
        /// invoice and marks the transaction used. It returns true or throws, and callers pass the
        /// client's email as Usuario.
        /// </summary>
        private static bool insertarFactura(DAL.PEL_Transaccion Tran, DAL.PEL_TransaccionDetalle TranDet, string Usuario)
        {
            PlanesUsuarioBll planUserbll = new PlanesUsuarioBll(Tran.cdgimnasio);
            PEL_TransaccionesBll transaccionbll = new PEL_TransaccionesBll();
            Entidades.eFactura fac = new Entidades.eFactura();
            Entidades.eFactura fac2 = new Entidades.eFactura();
            fac.cdgimnasio = Tran.cdgimnasio;
            fac.IdPlan = TranDet.det_intIdPlan;
            fac.IdSucursal = TranDet.det_intIdSucursal;
            fac.Identificacion = TranDet.det_strIdentificacion;
            fac.FormaPago = Tran.tran_strMedioPago;
            fac.Valor_SI = TranDet.det_dcmValor_SI;
            fac.Valor_CI = TranDet.det_dcmValor_CI;
            fac.ValorAdi_SI = TranDet.det_dcmValorAdi_SI;
            fac.ValorAdi_CI = TranDet.det_dcmValorAdi_CI;
            fac.FechaInicio = TranDet.det_dtmFechaInicio;
            fac.ReferenciaPagoWeb = Tran.tran_strReferencia;
            // This second assignment wins, so the invoice takes the detail's gym code rather than
            // the transaction's.
            fac.cdgimnasio = TranDet.cdgimnasio;
            // Nullable admin and commission fields fall back to 0 before conversion, so a missing
            // value never reaches the invoice as null.
            fac.cashingAdminId = Convert.ToInt32(TranDet.det_intAdminCashingId == null ? 0 : TranDet.det_intAdminCashingId);
            fac.cashingAdminCI = Convert.ToDecimal(TranDet.det_dcmValorAdmin_CI == null ? 0 : TranDet.det_dcmValorAdmin_CI);
            fac.cashingAdminSI = Convert.ToDecimal(TranDet.det_dcmValorAdmin_SI == null ? 0 : TranDet.det_dcmValorAdmin_SI);
            fac.commissionDAValueCI = Convert.ToDecimal(TranDet.det_dcmCommissionValueDA_CI == null ? 0 : TranDet.det_dcmCommissionValueDA_CI);
            fac.commissionDAValueSI = Convert.ToDecimal(TranDet.det_dcmCommissionValueDA_SI == null ? 0 : TranDet.det_dcmCommissionValueDA_SI);

            if (fac != null)
            {
                fac2 = GetFirstInvoice(TranDet, fac);
                fac = fac2;
            }

            // The state check comes after the entity is built but before anything is saved, so a
            // refused transaction leaves no invoice behind.
            if (Tran.tran_strEstado == "FALLIDA" || Tran.tran_strEstado == "RECHAZADA" || Tran.tran_strEstado == "REJECTED")
            {
                throw new Exception("No se pude crear la factura ya que la transaccion se encuentra en el estado: " + Tran.tran_strEstado);
            }

            if (planUserbll.InsertFacturaEntity(fac))
            {
                // The transaction is marked used only after the invoice insert succeeds.
                Tran.tran_bitUsada = true;
                transaccionbll.UpdateTransaccion(Tran);
                return true;
            }
            else
            {
                throw new Exception("Su pago fue exitoso pero ocurrió un error al guardar su factura, Por favor cierre sesión e inténtelo más tarde.");
            }
        }

        /// <summary>
        /// Sets the term flags on the invoice. Both stay false unless the gym configuration has
        /// applyTermPlan true and the plan has pla_bitPermanencia true. In that case the client's
        /// existing invoice count for the plan is compared with the plan's required months. With no
        /// invoices this is marked as the first invoice. A count that reaches the months marks it
        /// first again and asks to update previous invoices, and a smaller count leaves both flags
        /// false.
        /// </summary>
        private static Entidades.eFactura GetFirstInvoice(DAL.PEL_TransaccionDetalle TranDet, Entidades.eFactura fac)
        {
            PlanesUsuarioBll planUserbll = new PlanesUsuarioBll(TranDet.cdgimnasio);

            ConfiguracionBll congbll = new ConfiguracionBll();
            DAL.tblConfiguracion conf = new DAL.tblConfiguracion();

            PlanesBll planesBll = new PlanesBll();
            DAL.gim_planes planEntity = new DAL.gim_planes();

            bool permanencia = false;
            bool updatePreviousInvoice = false;
            int numFacturas = 0;
            int numfacturasPermanencia = 0;
            conf = congbll.GetConfiguration(TranDet.cdgimnasio);
            if (conf != null)
            {
                if (conf.applyTermPlan != null)
                {
                    if (Convert.ToBoolean(conf.applyTermPlan))
                    {
                        planEntity = planesBll.GetPlanByIdPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);
                        if (planEntity != null)
                        {
                            if (planEntity.pla_bitPermanencia != null)
                            {
                                if (Convert.ToBoolean(planEntity.pla_bitPermanencia))
                                {
                                    numfacturasPermanencia = Convert.ToInt32(planEntity.pla_intMesesPermanencia == null ? 0 : planEntity.pla_intMesesPermanencia);
                                    numFacturas = planUserbll.GetQuantityInvoices("Quantity", TranDet.det_strIdentificacion, TranDet.det_intIdPlan, TranDet.cdgimnasio);
                                    // Worked example with 12 months: 0 invoices give firstInvoice
                                    // true, while 5 invoices leave 12-5=7 above zero, so both
                                    // flags stay false. 12 or more invoices set firstInvoice and
                                    // updatePreviousInvoices to true. A null month count is taken
                                    // as 0, so any existing invoice sets both flags.
                                    if (numFacturas <= 0)
                                    {
                                        permanencia = true;
                                    }
                                    else
                                    {
                                        if ((numfacturasPermanencia - numFacturas) <= 0)
                                        {
                                            permanencia = true;
                                            updatePreviousInvoice = true;
                                        }
                                        else
                                        {
                                            permanencia = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            fac.firstInvoice = permanencia;
            fac.updatePreviousInvoices = updatePreviousInvoice;

            return fac;
        }

        /// <summary>
        /// Returns the identification in the form used for invoices. When FuncionesVarias.IsNumeric
        /// accepts it, the trimmed input is returned as is. Otherwise the method returns the
        /// cli_identifi of the client found by that string, or the trimmed input when no client
        /// matches. Any exception also falls back to the trimmed input.
        /// </summary>
        private static string GetIdClient(string clientId, int gymId)
        {
            try
            {
                FuncionesVarias funcionesVarias = new FuncionesVarias();
                if (funcionesVarias.IsNumeric(clientId.Trim()))
                {
                    return clientId.Trim();
                }
                else
                {
                    DAL.gim_clientes cliente = new DAL.gim_clientes();
                    ClientesBll clientebll = new ClientesBll(gymId);
                    cliente = clientebll.GetClienteByIdentifiString(clientId.Trim(), gymId);

                    if (cliente != null)
                    {
                        return cliente.cli_identifi.ToString().Trim();
                    }
                    else
                    {
                        return clientId = clientId.Trim();
                    }
                }
            }
            catch (Exception)
            {
                return clientId.Trim();
            }
        }

        /// <summary>
        /// Loads the transaction by the debit account's referenceCollect and stores the state that
        /// matches the requested one. APPROVED becomes APROBADA, REJECTED becomes RECHAZADA and
        /// PENDING becomes PENDIENTE DC, each with the bank's reason text. A missing transaction or
        /// an unknown state throws before anything is saved.
        /// </summary>
        private void updateTransaction(string state, Entidades.eDebitAccount debitAccount, int cdgimnasio, string reason)
        {
            DAL.PEL_Transaccion transaccion = new DAL.PEL_Transaccion();
            PEL_TransaccionesBll transaccionbll = new PEL_TransaccionesBll(cdgimnasio);
            transaccion = transaccionbll.Get(debitAccount.referenceCollect, cdgimnasio);
            if (transaccion == null) throw new Exception("No se encontró transacción para esta cuenta");

            switch (state)
            {
                case "APPROVED":
                    transaccion.tran_strEstado = "APROBADA";
                    transaccion.tran_strReasonText = reason;
                    break;

                case "REJECTED":
                    transaccion.tran_strEstado = "RECHAZADA";
                    transaccion.tran_strReasonText = reason;
                    break;

                case "PENDING":
                    transaccion.tran_strEstado = "PENDIENTE DC";
                    transaccion.tran_strReasonText = reason;
                    break;

                default:
                    throw new Exception("Estado Invalido");
            }
            transaccionbll.UpdateTransaccion(transaccion);
        }

        /// <summary>
        /// Only APPROVED has an effect. The debit account's referenceCollect is set to null and
        /// saved, which is what makes a repeated approval line fail in the update methods. The
        /// outcome, either success or the exception message, goes to LogDebitAccount with the old
        /// reference. A failed save does not stop the method, and the client's recurring charges
        /// are removed either way.
        /// </summary>
        private void updateDebitAccount(string state, Entidades.eDebitAccount debitAccount)
        {
            switch (state)
            {
                case "APPROVED":
                    DebitAccountBll debitAccountBll = new DebitAccountBll();
                    // The old reference is kept for the log because the entity's copy is cleared
                    // before saving.
                    string referenceCollect = debitAccount.referenceCollect;
                    debitAccount.referenceCollect = null;
                    LogDebitAccountBLL logDebitAccount = new LogDebitAccountBLL(debitAccount.cdgimnasio);
                    DAL.LogDebitAccount log = new DAL.LogDebitAccount();
                    try
                    {
                        debitAccountBll.Update(debitAccount);
                        log.cdgimnasio = debitAccount.cdgimnasio;
                        log.clientId = debitAccount.clientID;
                        log.debitAccountID = debitAccount.debitAccountID;
                        log.referenceCollect = referenceCollect;
                        log.error = "Actualizó reference collect a null de manera correcta";
                        logDebitAccount.Insert(log);
                    }
                    catch (Exception ex)
                    {
                        log.cdgimnasio = debitAccount.cdgimnasio;
                        log.clientId = debitAccount.clientID;
                        log.debitAccountID = debitAccount.debitAccountID;
                        log.referenceCollect = referenceCollect;
                        log.error = "Algo salió mal actualizando referenceCollect. " + ex.Message;
                        logDebitAccount.Insert(log);
                    }
                    desactiveRecurringCharge(debitAccount.clientID, debitAccount.cdgimnasio);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Removes every recurring charge listed for the client in the gym, passing the same fixed
        /// reason text with each deletion.
        /// </summary>
        private void desactiveRecurringCharge(string clientID, int cdgimnasio)
        {
            PEL_CobrosRecurrentesBll cobrorecurrentebll = new PEL_CobrosRecurrentesBll(cdgimnasio);
            List<DAL.PEL_CobrosRecurrentes> cobrosRecurrentes = new List<DAL.PEL_CobrosRecurrentes>();
            cobrosRecurrentes = cobrorecurrentebll.GetListCobrosByCliente(clientID, cdgimnasio);
            foreach (DAL.PEL_CobrosRecurrentes item in cobrosRecurrentes)
            {
                cobrorecurrentebll.DeleteCobroRecurrenteClienteCredito(clientID, cdgimnasio, "INSCRIPCIÓN DÉBITO A TU CUENTA", item.cr_Id);
            }
        }

        /// <summary>
        /// If sucursalEnPreapertura reports the branch as in preapertura, the client's debit
        /// account is set to state PREAPERTURA and active, then saved. Otherwise nothing changes.
        /// </summary>
        private static void updateDebitAccountPreapertura(string clientID, int cdgimnasio, int branchID)
        {
            // Validar si es en precapertura
            FuncionesGenerales funcionesGenerales = new FuncionesGenerales();
            if (funcionesGenerales.sucursalEnPreapertura(branchID, cdgimnasio) == true)
            {
                Entidades.eDebitAccount debitAccount = new Entidades.eDebitAccount();
                DebitAccountBll debitAccountbll = new DebitAccountBll(cdgimnasio);
                debitAccount = debitAccountbll.getByClient(clientID, cdgimnasio);
                debitAccount.state = "PREAPERTURA";
                debitAccount.active = true;
                debitAccountbll.Update(debitAccount);
            }
        }

        /// <summary>
        /// Finds the activity promotion detail that matches the client's identification and the
        /// trimmed code, then updates it through ModComProgramActividadBll. No match throws. The
        /// method returns the update's result, which the callers here ignore.
        /// </summary>
        private static bool validatePromotionalCodePromoUpdate(int cdgimnasio, string code, string strIdentifiClient)
        {
            ModComProgramActividadBll procomotional = new ModComProgramActividadBll(cdgimnasio);
            DAL.gim_ModCom_Det detprcom = new DAL.gim_ModCom_Det();
            detprcom = procomotional.Getgim_ModCom_Det_CodigoPromocion(strIdentifiClient, code.Trim());
            if (detprcom == null)
            {
                throw new Exception("El código ingresado no es válido. No corresponde a la identificación ingresada");
            }
            else
            {
                return procomotional.UpdateActividadDet_CodigoPromociona(detprcom);
            }
        }

        /// <summary>
        /// Clears the activity promo code on the first DebitAccount row of the client that holds
        /// exactly this code by setting it to an empty string. With no matching row nothing is
        /// saved. It returns true whenever it finishes, and it uses the context selected by the
        /// constructor's gym code.
        /// </summary>
        public bool EliminarCodigoPromoDebitAccount(string identificacion, string codigoPromocion)
        {
            using (var oDbContext = instanciaOBJCn())
            {
                DAL.DebitAccount prom = new DAL.DebitAccount();
                prom = oDbContext.DebitAccount.Where(z => z.ClientID == identificacion
                && z.strCodigoPromoActividad == codigoPromocion).FirstOrDefault();
                if (prom != null)
                {
                    prom.strCodigoPromoActividad = "";
                    oDbContext.SubmitChanges();
                }
            }
            return true;
        }

        /// <summary>
        /// Same as EliminarCodigoPromoDebitAccount, but for the convenio column
        /// strCodigoPromoConvenio.
        /// </summary>
        public bool EliminarCodigoPromoDebitAccountConvenio(string identificacion, string codigoPromocion)
        {
            using (var oDbContext = instanciaOBJCn())
            {
                DAL.DebitAccount prom = new DAL.DebitAccount();
                prom = oDbContext.DebitAccount.Where(z => z.ClientID == identificacion
                && z.strCodigoPromoConvenio == codigoPromocion).FirstOrDefault();
                if (prom != null)
                {
                    prom.strCodigoPromoConvenio = "";
                    oDbContext.SubmitChanges();
                }
            }
            return true;
        }

        /// <summary>
        /// Same as EliminarCodigoPromoDebitAccount, but for the campaña column
        /// strCodigoPromoCampana.
        /// </summary>
        public bool EliminarCodigoPromoDebitAccountCampana(string identificacion, string codigoPromocion)
        {
            using (var oDbContext = instanciaOBJCn())
            {
                DAL.DebitAccount prom = new DAL.DebitAccount();
                prom = oDbContext.DebitAccount.Where(z => z.ClientID == identificacion
                && z.strCodigoPromoCampana == codigoPromocion).FirstOrDefault();
                if (prom != null)
                {
                    prom.strCodigoPromoCampana = "";
                    oDbContext.SubmitChanges();
                }
            }
            return true;
        }
    }
}
