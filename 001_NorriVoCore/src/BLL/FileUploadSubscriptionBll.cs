using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.IO;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Business logic for the bank enrolment files: stores them, checks their layout per bank, and
    /// applies each response line to the member's debit account and payment transaction.
    /// </summary>
    public class FileUploadSubscriptionBll
    {
        /// <summary>
        /// Returns null when no file has this id, or when its bankID has no matching Bank row,
        /// because of the inner join. The file bytes are returned as Base64 text.
        /// </summary>
        public eFileUploadSubscription get(int id)
        {
            using (AbstractEntityDataContext dataContext = new AbstractEntityDataContext())
            {
                eFileUploadSubscription eFileUploadSubscription = (

                    from f in dataContext.FileUploadSubscription
                    join b in dataContext.Bank on f.bankID equals b.BankID
                    where f.FileUploadSubscriptionID == id
                    select new eFileUploadSubscription
                    {
                        fileUploadSubscriptionID = f.FileUploadSubscriptionID,
                        bankID = b.BankID,
                        name = f.Name,
                        cdgimnasio = f.cdgimnasio,
                        fileSubscription = Convert.ToBase64String(f.FileSubscription.ToArray())

                    }).FirstOrDefault<eFileUploadSubscription>();

                return eFileUploadSubscription;
            }
        }

        private FileUploadSubscription getFileUploadSubscription(int id)
        {
            using (AbstractEntityDataContext dataContext = new AbstractEntityDataContext())
            {
                FileUploadSubscription eFileUploadSubscription = dataContext.FileUploadSubscription.Where(b => b.FileUploadSubscriptionID == id)
                                                             .FirstOrDefault<FileUploadSubscription>();


                return eFileUploadSubscription;
            }
        }

        public List<eFileUploadSubscription> get()
        {
            using (AbstractEntityDataContext dataContext = new AbstractEntityDataContext())
            {
                // Files whose bankID has no row in Bank are left out of this list because of the
                // inner join.
                List<eFileUploadSubscription> eFileUploadSubscription = dataContext.FileUploadSubscription.Join(
                    dataContext.Bank,
                    f => f.bankID,
                    b => b.BankID,

                    (f, b) => new eFileUploadSubscription
                    {
                        fileUploadSubscriptionID = f.FileUploadSubscriptionID,
                        bankID = b.BankID,
                        name = f.Name,
                        cdgimnasio = f.cdgimnasio,
                        fileSubscription = Convert.ToBase64String(f.FileSubscription.ToArray())
                    }).ToList<eFileUploadSubscription>();

                return eFileUploadSubscription;
            }
        }

        /// <summary>
        /// The stored file must already exist, or this throws. fileSubscription must be valid
        /// Base64, or Convert throws before anything is saved.
        /// </summary>
        public void Update(eFileUploadSubscription fileUploadSubscription)
        {
            using (AbstractEntityDataContext dataContext = new AbstractEntityDataContext())
            {
                FileUploadSubscription eFileUploadSubscription = new FileUploadSubscription();

                eFileUploadSubscription = dataContext.FileUploadSubscription.Where(b => b.FileUploadSubscriptionID == fileUploadSubscription.fileUploadSubscriptionID)
                                                                .FirstOrDefault<FileUploadSubscription>();

                if (eFileUploadSubscription == null)
                {
                    throw new Exception("No se encontro archivo para actualizar");
                }

                eFileUploadSubscription.bankID = fileUploadSubscription.bankID;
                eFileUploadSubscription.cdgimnasio = fileUploadSubscription.cdgimnasio;
                // The whole stored file is replaced by the decoded bytes, and nothing is merged.
                eFileUploadSubscription.FileSubscription = Convert.FromBase64String(fileUploadSubscription.fileSubscription);
                eFileUploadSubscription.Name = fileUploadSubscription.name;


                dataContext.SubmitChanges();
            }
        }

        public void Insert(eFileUploadSubscription fileUploadSubscription)
        {
            using (AbstractEntityDataContext dataContext = new AbstractEntityDataContext())
            {
                FileUploadSubscription eFileUploadSubscription = new FileUploadSubscription();
                eFileUploadSubscription.bankID = fileUploadSubscription.bankID;
                eFileUploadSubscription.cdgimnasio = fileUploadSubscription.cdgimnasio;
                // Invalid Base64 throws here, before InsertOnSubmit, so no row is added.
                eFileUploadSubscription.FileSubscription = Convert.FromBase64String(fileUploadSubscription.fileSubscription);
                eFileUploadSubscription.Name = fileUploadSubscription.name;
                dataContext.FileUploadSubscription.InsertOnSubmit(eFileUploadSubscription);

                dataContext.SubmitChanges();
            }
        }

        /// <summary>
        /// permite validar que el archivo cumpla la estructura
        /// </summary>
        /// <param name="pathFile"></param>
        /// <param name="bankCode"></param>
        /// <returns></returns>
        public bool validateFileSubscription(string pathFile, string bankCode)
        {
            // Returns true or throws. The exception message names the failing field and the
            // zero-based line number.
            bool response = false;

            switch (bankCode)
            {
                case "07":
                    response = validateFileSubscriptionBancolombia(pathFile);
                    break;
                case "51":
                    response = validateFileSubscriptionDavivienda(pathFile);
                    break;
                default:
                    throw new Exception("Actualmente el sitema no soporta este banco");

            }

            return response;

        }

        /// <summary>
        /// permite validar que un archivo cumpla la estructura definida de bancolombia
        /// </summary>
        /// <param name="pathFile"></param>
        /// <returns></returns>
        private bool validateFileSubscriptionBancolombia(string pathFile)
        {
            using (StreamReader reader = new StreamReader(pathFile))
            {
                string line = "";

                int cont = 0;

                while ((line = reader.ReadLine()) != null)
                {
                    // cont is never negative, so every line, the first one included, is checked as
                    // a body line. No separate header line is expected.
                    if (cont >= 0)
                    {
                        validateBodySubscription(line, cont);
                    }
                    cont++;
                }
                return true;
            }

        }

        /// <summary>
        /// permite validar que un archivo cumpla la estructura definida de davivienda
        /// </summary>
        /// <param name="pathFile"></param>
        /// <returns></returns>
        private bool validateFileSubscriptionDavivienda(string pathFile)
        {
            using (StreamReader reader = new StreamReader(pathFile))
            {
                string line = "";

                int cont = 0;

                while ((line = reader.ReadLine()) != null)
                {
                    if (cont >= 0)
                    {
                        validateBodySubscriptionDavivienda(line, cont);
                    }
                    cont++;
                }
                return true;
            }

        }

        /// <summary>
        /// permite validar que el cuerpo del archivo cumpla la estructura
        /// </summary>
        /// <param name="line"></param>
        /// <param name="cont"></param>
        private void validateBodySubscription(string line, int cont)
        {
            // A Bancolombia line must split on commas into exactly 22 fields. Only the first 21
            // are length-checked. The 22nd holds the bank result code, which processing looks up
            // later. A comma inside a value changes the count, and the line fails.
            string[] lineResult = line.Split(',');

            if (lineResult.Count() == 22)
            {
                string row_1 = lineResult[0].ToString();
                string row_2 = lineResult[1].ToString();
                string row_3 = lineResult[2].ToString();
                string row_4 = lineResult[3].ToString();
                string row_5 = lineResult[4].ToString();
                string row_6 = lineResult[5].ToString();
                string row_7 = lineResult[6].ToString();
                string row_8 = lineResult[7].ToString();
                string row_9 = lineResult[8].ToString();
                string row_10 = lineResult[9].ToString();
                string row_11 = lineResult[10].ToString();
                string row_12 = lineResult[11].ToString();
                string row_13 = lineResult[12].ToString();
                string row_14 = lineResult[13].ToString();
                string row_15 = lineResult[14].ToString();
                string row_16 = lineResult[15].ToString();
                string row_17 = lineResult[16].ToString();
                string row_18 = lineResult[17].ToString();
                string row_19 = lineResult[18].ToString();
                string row_20 = lineResult[19].ToString();
                string row_21 = lineResult[20].ToString();

                // Each limit is the maximum width of the field. Empty fields pass.
                if (row_1.Length > 15)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Convenio) línea " + cont + ".");
                }

                if (row_2.Length > 25)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Nombre convenio) línea " + cont + ".");
                }

                if (row_3.Length > 2)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Tipo de identificación del pagador) línea " + cont + ".");
                }

                if (row_4.Length > 16)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Identificacion). línea " + cont + ".");
                }

                if (row_5.Length > 50)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Nombre del pagador). línea " + cont + ".");
                }

                if (row_6.Length > 17)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Cuenta a debitar). línea " + cont + ".");
                }

                if (row_7.Length > 2)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Tipo de cuenta). línea " + cont + ".");
                }

                if (row_8.Length > 8)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Código de banco). línea " + cont + ".");
                }

                if (row_9.Length > 35)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Referencia 1). línea " + cont + ".");
                }
                if (row_10.Length > 35)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Referencia 2). línea " + cont + ".");
                }
                if (row_11.Length > 35)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Referencia 3). línea " + cont + ".");
                }
                if (row_12.Length > 17)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Valor a debitar). línea " + cont + ".");
                }
                if (row_13.Length > 8)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Fecha inicio de programación de los débitos). línea " + cont + ".");
                }
                if (row_14.Length > 8)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Fecha fin de programación de los débitos). línea " + cont + ".");
                }

                if (row_15.Length > 3)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Tipo de novedad). línea " + cont + ".");
                }
                if (row_16.Length > 1)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Número de días de reintento). línea " + cont + ".");
                }
                if (row_17.Length > 2)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Criterios para la aplicación del débito). línea " + cont + ".");
                }
                if (row_18.Length > 2)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Frecuencia de pago). línea " + cont + ".");
                }
                if (row_19.Length > 2)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Número de días). línea " + cont + ".");
                }
                if (row_20.Length > 2)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Día de pago). línea " + cont + ".");
                }
                if (row_21.Length > 2)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Débito parcial). línea " + cont + ".");
                }
            }
            else
            {
                throw new Exception("La estructura del archivo es incorrecta");
            }


        }

        /// <summary>
        /// permite validar que el cuerpo del archivo cumpla la estructura
        /// </summary>
        /// <param name="line"></param>
        /// <param name="cont"></param>
        private void validateBodySubscriptionDavivienda(string line, int cont)
        {
            // Davivienda lines are checked only by their total length of 261. The fixed Substring
            // widths never yield an empty field.
            if (line.Length == 261)
            {
                string row_1 = line.Substring(0, 4); //Nit del Banco
                string row_2 = line.Substring(4, 2); //Tipo Id Destino
                string row_3 = line.Substring(6, 16); //Identificación
                string row_4 = line.Substring(22, 2); //Tipo Cuenta
                string row_5 = line.Substring(24, 16); //Número de Cuenta
                string row_6 = line.Substring(40, 30); //Nombre
                string row_7 = line.Substring(70, 18); //Valor Registro
                string row_8 = line.Substring(88, 3); //Tipo Referencia
                string row_9 = line.Substring(91, 13); //Código Cliente (EAN o Nit)
                string row_10 = line.Substring(104, 30); //Referencia
                string row_11 = line.Substring(134, 15);//Referencia
                string row_12 = line.Substring(149, 40);//Correo Electrónico
                string row_13 = line.Substring(189, 8);//Fecha de Caducidad
                string row_14 = line.Substring(197, 4); //Código estado
                string row_15 = line.Substring(201, 30);//Estado
                string row_16 = line.Substring(231, 30);//Motivo rechazo


                if (row_1.Length == 0)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Código del Banco). línea " + cont + ".");
                }
                if (row_2.Length == 0)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Tipo Id Destino). línea " + cont + ".");
                }
                if (row_3.Length == 0)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Identificación). línea " + cont + ".");
                }
                if (row_4.Length == 0)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Tipo Cuenta). línea " + cont + ".");
                }
                if (row_5.Length == 0)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Número de Cuenta). línea " + cont + ".");
                }
                if (row_6.Length == 0)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Nombre). línea " + cont + ".");
                }
                if (row_7.Length == 0)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Valor Registro). línea " + cont + ".");
                }
                if (row_8.Length == 0)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Tipo Referencia). línea " + cont + ".");
                }
                if (row_9.Length == 0)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Código Cliente (EAN o Nit)). línea " + cont + ".");
                }
                if (row_10.Length == 0)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Referencia). línea " + cont + ".");
                }
                if (row_11.Length == 0)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Referencia). línea " + cont + ".");
                }
                if (row_12.Length == 0)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Correo Electrónico). línea " + cont + ".");
                }
                if (row_13.Length == 0)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Fecha de Caducidad). línea " + cont + ".");
                }
                if (row_14.Length == 0)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Código estado). línea " + cont + ".");
                }
                if (row_15.Length == 0)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Estado). línea " + cont + ".");
                }
                if (row_16.Length == 0)
                {
                    throw new Exception("La estructura del archivo es incorrecto (Motivo rechazo). línea " + cont + ".");
                }
            }
            else
            {
                throw new Exception("La estructura del archivo es incorrecta");
            }
        }

        /// <summary>
        /// permite validar que el encabezado del archivo cumpla la estructura
        /// </summary>
        /// <param name="line"></param>
        /// <param name="cont"></param>
        private void validateHeaderSubscription(string line, int cont)
        {
            string[] lineResult = line.Split(',');
            if (lineResult.Count() == 10)
            {
                string row_1 = lineResult[0].ToString();
                string row_2 = lineResult[1].ToString();
                string row_3 = lineResult[2].ToString();
                string row_4 = lineResult[3].ToString();
                string row_5 = lineResult[4].ToString();
                string row_6 = lineResult[5].ToString();
                string row_7 = lineResult[6].ToString();
                string row_8 = lineResult[7].ToString();
                string row_9 = lineResult[8].ToString();
                string row_10 = lineResult[9].ToString();

                // Header columns must be padded to an exact width and hold a fixed label. For
                // example, "Convenio" must be padded with spaces to 15 characters, so a header
                // without the padding fails.
                if (row_1.Length != 15 || row_1.Trim() != "Convenio")
                {
                    throw new Exception("La estructura del archivo es incorrecto (Convenio) linea " + cont + ".");
                }

                if (row_2.Length != 40 || row_2.Trim() != "Nombre convenio")
                {
                    throw new Exception("La estructura del archivo es incorrecto (Nombre convenio) linea " + cont + ".");
                }

                if (row_3.Length != 13 || row_3.Trim() != "Identificacio")
                {
                    throw new Exception("La estructura del archivo es incorrecto (Identificacio) linea " + cont + ".");
                }

                if (row_4.Length != 40 || row_4.Trim() != "Nombre")
                {
                    throw new Exception("La estructura del archivo es incorrecto (Nombre) linea " + cont + ".");
                }

                if (row_5.Length != 17 || row_5.Trim() != "Cuenta")
                {
                    throw new Exception("La estructura del archivo es incorrecto (Cuenta) linea " + cont + ".");
                }

                if (row_6.Length != 1 || row_6.Trim() != "T")
                {
                    throw new Exception("La estructura del archivo es incorrecto (T) linea " + cont + ".");
                }

                if (row_7.Length != 30 || row_7.Trim() != "Referencia 1")
                {
                    throw new Exception("La estructura del archivo es incorrecto (Cuenta) linea " + cont + ".");
                }
                if (row_8.Length != 20 || row_8.Trim() != "Referencia 2")
                {
                    throw new Exception("La estructura del archivo es incorrecto (Referencia 2) linea " + cont + ".");
                }
                if (row_9.Length != 8 || row_9.Trim() != "Fecha")
                {
                    throw new Exception("La estructura del archivo es incorrecto (Fecha) linea " + cont + ".");
                }
                if (row_10.Length != 3 || row_10.Trim() != "nov")
                {
                    throw new Exception("La estructura del archivo es incorrecto (Cuenta) linea " + cont + ".");
                }

            }
            else
            {
                throw new Exception("La estructura del archivo es incorrecto");
            }


        }

        /// <summary>
        /// se encarga de consultar el archivo que cumpla la estructura y sepa quien es para retornar el debito, bancos habilitados:
        /// 07 => Bancolombia
        /// 51 => Davivienda
        /// </summary>
        /// <param name="pathFile"></param>
        /// <param name="bankCode"></param>
        /// <returns></returns>
        public List<eResponseUploadFile> processFileSubscription(string pathFile, string bankCode, int cdgimnasio, string user)
        {
            // Only bank codes "07" and "51" are handled. Any other code throws before the file is
            // opened, so nothing is read or deleted.
            switch (bankCode)
            {
                case "07":
                    return processFileSubscriptionBancolombia(pathFile, cdgimnasio, user);
                case "51":
                    return processFileSubscriptionDavivienda(pathFile, cdgimnasio, user);
                default:
                    throw new Exception("Actualmente el sitema no soporta este banco");

            }
        }


        /// <summary>
        /// Proceso de lectura de archivo bancolombia
        /// </summary>
        /// <param name="pathFile">ruta del archivo</param>
        /// <param name="cdgimnasio">nit del gimnasio</param>
        /// <param name="user">usuario que sube el archivo</param>
        /// <returns></returns>
        private List<eResponseUploadFile> processFileSubscriptionBancolombia(string pathFile, int cdgimnasio, string user)
        {
            using (StreamReader reader = new StreamReader(pathFile, System.Text.Encoding.UTF8))
            {
                List<eResponseUploadFile> eResponseUploadsFile = new List<eResponseUploadFile>();

                ConfiguracionBll configurationBll = new ConfiguracionBll(cdgimnasio);
                eConfiguration configuration = new eConfiguration();

                configuration = configurationBll.getConfiguration(cdgimnasio);

                if (configuration == null)
                {
                    throw new Exception("No se encontró configuración para el gimnasio");
                }
                if (configuration.debitAccount == false)
                {
                    throw new Exception("El gimnasio no tiene configurado débito a tu cuenta");
                }
                string line = "";
                int cont = 0;
                while ((line = reader.ReadLine()) != null)
                {
                    eResponseUploadFile eResponseUploadFile = new eResponseUploadFile();
                    // Every line is handled inside its own try. A failing line becomes one result
                    // row holding the exception message, and the lines after it are still
                    // processed. One bad record therefore never stops the file.
                    try
                    {
                        EquivalenciasBLL equivalenciasBLL = new EquivalenciasBLL();
                        gim_Equivalencias response = new gim_Equivalencias();

                        //partir la línea en un arreglo para obtener el string por coma
                        string[] lineResult = line.Split(',');
                        string identificationType = string.Empty;
                        string accountType = string.Empty;

                        if (lineResult.Count() == 22)
                        {
                            if (cont >= 0)
                            {

                                //obtener cada posición del arreglo y se convierte en string
                                string row_1 = lineResult[0].ToString();    //Convenio
                                string row_2 = lineResult[1].ToString();    //Nombre convenio
                                string row_3 = lineResult[2].ToString();    //Tipo de identificación
                                string row_4 = lineResult[3].ToString();    //Identificación
                                string row_5 = lineResult[4].ToString();    // Nombre
                                string row_6 = lineResult[5].ToString();    //Cuenta
                                string row_7 = lineResult[6].ToString();    //Tipo de cuenta
                                string row_8 = lineResult[7].ToString();    //Banco
                                string row_9 = lineResult[8].ToString();    //Referencia 1
                                string row_10 = lineResult[9].ToString();   //Referencia 2
                                string row_11 = lineResult[10].ToString();  //Referencia 3 
                                string row_12 = lineResult[11].ToString();  //Valor del débito
                                string row_13 = lineResult[12].ToString();  //Inicio de programación del débito
                                string row_14 = lineResult[13].ToString();  //Fin de programación del débito
                                string row_15 = lineResult[14].ToString();  //Tipo de novedad
                                string row_16 = lineResult[15].ToString();  //Número de días de reintento
                                string row_17 = lineResult[16].ToString();  //Criterió para la aplicación del débito
                                string row_18 = lineResult[17].ToString();  //Frecuencia de pago
                                string row_19 = lineResult[18].ToString();  //Número de días
                                string row_20 = lineResult[19].ToString();  //Día de pago
                                string row_21 = lineResult[20].ToString();  //débito parcial
                                string row_22 = lineResult[21].ToString();  //resultado


                                eAccountDebitAccount account = new eAccountDebitAccount();
                                AccountDebitAccountBll accounBll = new AccountDebitAccountBll(cdgimnasio);
                                // The account is found by the account number and reference 1 from
                                // the line. The holder data checked below must then agree with
                                // that record.
                                account = accounBll.getAccountDebitClienteActivo(row_6, row_9);
                                if (account == null)
                                {
                                    throw new Exception("No se encontró debito en la referenca " + row_10);
                                }
                                account.user = user;

                                // Configured values longer than the file field are cut to the
                                // field width: 15 for the agreement code, 25 for the name. This
                                // matches the limits enforced in validateBodySubscription. For
                                // example, a 30-character agreement name is compared by its first
                                // 25 characters. Shorter values only lose trailing spaces, so the
                                // file field must match them exactly.
                                if ((configuration.agreementCode.ToString().Length > 15 ? configuration.agreementCode.ToString().Substring(0, 15) : configuration.agreementCode.ToString().TrimEnd()) != row_1.ToString())
                                {
                                    throw new Exception("Código de convenio no es válido");
                                }
                                if ((configuration.agreementName.ToString().Length > 25 ? configuration.agreementName.ToString().Substring(0, 25) : configuration.agreementName.ToString().TrimEnd()) != row_2.ToString())
                                {
                                    throw new Exception("Nombre de convenio no es válido");
                                }

                                if (account == null)
                                {
                                    throw new Exception("Cuenta no encontrada");
                                }

                                if (!account.active)
                                {
                                    throw new Exception("La cuenta se encuentra inactiva");
                                }

                                if (account.active)
                                {
                                    response = equivalenciasBLL.GetIdReal("gim_tipo_identificacion", row_3.Trim(), cdgimnasio, 5, 0);
                                    if (response != null)
                                    {
                                        identificationType = response.equi_intIdTabla.ToString();
                                    }

                                    // Each stored value is cut to its file field width before
                                    // comparing: 2 for the id type, 16 for the id, 17 for the
                                    // account, and 35 for reference 1. If the equivalence lookup
                                    // returned null, identificationType stays empty, and the line
                                    // passes only when the stored id type is also empty.
                                    if ((account.holderIdType.ToString().Length > 2 ? account.holderIdType.ToString().Substring(0, 2) : account.holderIdType.ToString().TrimEnd()) != identificationType)
                                    {
                                        throw new Exception("El tipo de identificación del pagador no coincide con el registrado para la cuenta en el sistema.");
                                    }

                                    if ((account.holderID.ToString().Length > 16 ? account.holderID.ToString().Substring(0, 16) : account.holderID.ToString().TrimEnd()) != row_4)
                                    {
                                        throw new Exception("La identificación del pagador no coincide con el registrado para la cuenta en el sistema.");
                                    }

                                    if ((account.accountNumber.Length > 17 ? account.accountNumber.Substring(0, 17) : account.accountNumber.TrimEnd()) != row_6)
                                    {
                                        throw new Exception("La cuenta no coincide con la registrada para el sistema.");
                                    }

                                    response = equivalenciasBLL.GetIdReal("AccountTypes", row_7.Trim(), cdgimnasio, 5, 0);
                                    if (response != null)
                                    {
                                        accountType = response.equi_intIdTabla.ToString();
                                    }

                                    if ((account.clientID.Length > 35 ? account.clientID.Substring(0, 35) : account.clientID.TrimEnd()) != row_9)
                                    {
                                        throw new Exception("La identificación del cliente(Referencia 1) no coincide con la registrada para la cuenta en el sistema.");
                                    }

                                    ResponseCodeDebitAccountBll responseCodeDebitAccountBll = new ResponseCodeDebitAccountBll();
                                    eResponseCodeDebitAccount responseCodeDebitAccount = new eResponseCodeDebitAccount();

                                    //validar suscripción                                

                                    responseCodeDebitAccount = responseCodeDebitAccountBll.getByCode(row_22);
                                    // The code in the file must exist in the response-code table
                                    // before any state change, so an unknown code leaves the
                                    // account untouched.
                                    if (responseCodeDebitAccount == null)
                                    {
                                        throw new Exception("No se encontró respuesta con el código" + row_22);
                                    }
                                    // Only accounts still waiting for a bank answer are updated.
                                    // Every other state throws, so feeding the same response file
                                    // twice reports the already-processed lines instead of
                                    // changing them again.
                                    if (account.state == "IN SUBSCRIPTION")
                                    {
                                        //actualizar estado con respuesta de la cuenta (bancolombia)
                                        updateAccountBancolombia(responseCodeDebitAccount, account, cdgimnasio);
                                        eResponseUploadFile.row = cont;
                                        eResponseUploadFile.response = responseCodeDebitAccount.description;
                                    }
                                    else
                                    {
                                        switch (account.state)
                                        {
                                            case "PENDING":
                                                throw new Exception("La cuenta se encuentra pendiente");
                                            case "APPROVED":
                                                throw new Exception("La cuenta ya se encuentra aprobada");
                                            case "PREAPERTURA":
                                                throw new Exception("La sucursal se encuentra en preapertura");
                                            default:
                                                throw new Exception("La cuenta se encuentra " + account.state);
                                        }
                                    }
                                }


                            }

                        }
                        else
                        {
                            if (lineResult.Count() != 22)
                            {
                                throw new Exception("Error en estructura");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        eResponseUploadFile.row = cont;
                        eResponseUploadFile.response = ex.Message;
                    }
                    // cont starts at 0 and only grows, so every line is added, the first one
                    // included. Row numbers in the result are zero-based.
                    if (cont >= 0)
                    {
                        eResponseUploadsFile.Add(eResponseUploadFile);
                    }
                    cont++;
                }
                // The reader is closed before the delete loop so the file is no longer held open
                // when Delete runs.
                reader.Close();

                // The uploaded file is deleted only when pathFile is the full name of a file
                // directly inside the configured upload folder. A path outside that folder is left
                // on disk.
                System.IO.DirectoryInfo di = new DirectoryInfo(System.Configuration.ConfigurationManager.AppSettings["pathSaveFileUploadSubscription"].ToString());

                foreach (FileInfo file in di.GetFiles())
                {
                    if (file.FullName == pathFile)
                        file.Delete();

                }
                return eResponseUploadsFile;
            }
        }

        /// <summary>
        /// Proceso de lectura de archivo davivienda
        /// </summary>
        /// <param name="pathFile">ruta del archivo</param>
        /// <param name="cdgimnasio">nit del gimnasio</param>
        /// <param name="user">usuario que sube el archivo</param>
        /// <returns></returns>
        private List<eResponseUploadFile> processFileSubscriptionDavivienda(string pathFile, int cdgimnasio, string user)
        {
            using (StreamReader reader = new StreamReader(pathFile, System.Text.Encoding.UTF8))
            {
                List<eResponseUploadFile> eResponseUploadsFile = new List<eResponseUploadFile>();

                ConfiguracionBll configurationBll = new ConfiguracionBll(cdgimnasio);
                eConfiguration configuration = new eConfiguration();

                configuration = configurationBll.getConfiguration(cdgimnasio);

                if (configuration == null)
                {
                    throw new Exception("No se encontró configuración para el gimnasio");
                }
                if (configuration.debitAccount == false)
                {
                    throw new Exception("El gimnasio no tiene configurado débito a tu cuenta");
                }
                string line = "";
                int cont = 0;
                // These two values are declared outside the loop. If a lookup returns null, the
                // value set by an earlier line is kept and used in the comparison for this line.
                string identificationType = string.Empty;
                string accountType = string.Empty;
                while ((line = reader.ReadLine()) != null)
                {
                    eResponseUploadFile eResponseUploadFile = new eResponseUploadFile();
                    // Errors are caught per line here as well. The returned list has one entry per
                    // line read, in file order, whether the line succeeded or failed.
                    try
                    {
                        EquivalenciasBLL equivalenciasBLL = new EquivalenciasBLL();
                        gim_Equivalencias response = new gim_Equivalencias();

                        // Davivienda response lines are fixed-width. The field widths
                        // 4+2+16+2+16+30+18+3+13+30+15+40+8+4+30+30 add up to exactly 261, so with
                        // this length check no Substring below can run past the end of the line.
                        if (line.Length == 261)
                        {
                            if (cont >= 0)
                            {

                                string row_1 = line.Substring(0, 4); //Nit del Banco
                                string row_2 = line.Substring(4, 2); //Tipo Id Destino
                                string row_3 = line.Substring(6, 16); //Identificación
                                string row_4 = line.Substring(22, 2); //Tipo Cuenta
                                string row_5 = line.Substring(24, 16); //Número de Cuenta
                                string row_6 = line.Substring(40, 30); //Nombre
                                string row_7 = line.Substring(70, 18); //Valor Registro
                                string row_8 = line.Substring(88, 3); //Tipo Referencia
                                string row_9 = line.Substring(91, 13); //Código Cliente (EAN o Nit)
                                string row_10 = line.Substring(104, 30); //Referencia
                                string row_11 = line.Substring(134, 15);//Referencia
                                string row_12 = line.Substring(149, 40);//Correo Electrónico
                                string row_13 = line.Substring(189, 8);//Fecha de Caducidad
                                string row_14 = line.Substring(197, 4); //Código estado
                                string row_15 = line.Substring(201, 30);//Estado
                                string row_16 = line.Substring(231, 30);//Motivo rechazo


                                eAccountDebitAccount account = new eAccountDebitAccount();
                                AccountDebitAccountBll accounBll = new AccountDebitAccountBll(cdgimnasio);
                                // Reference field row_10 is read as the account id.
                                // Convert.ToInt32 accepts surrounding spaces, but non-numeric text
                                // throws a FormatException, which is caught and reported for this
                                // line.
                                account = accounBll.get(Convert.ToInt32(row_10));
                                if (account == null)
                                {
                                    throw new Exception("No se encontró debito en la referenca " + row_10);
                                }
                                account.user = user;

                                if (account == null)
                                {
                                    throw new Exception("Cuenta no encontrada");
                                }

                                if (!account.active)
                                {
                                    throw new Exception("La cuenta se encuentra inactiva");
                                }

                                if (account.active)
                                {
                                    response = equivalenciasBLL.GetIdReal("gim_tipo_identificacion", row_2.Trim(), cdgimnasio, 5, 0);
                                    if (response != null)
                                    {
                                        identificationType = response.equi_intIdTabla.ToString();
                                    }

                                    if ((account.holderIdType.ToString().Length > 2 ? account.holderIdType.ToString().Substring(0, 2) : account.holderIdType.ToString().TrimEnd()) != identificationType)
                                    {
                                        throw new Exception("El tipo de identificación del pagador no coincide con el registrado para la cuenta en el sistema.");
                                    }

                                    if ((account.holderID.ToString().Length > 16 ? account.holderID.ToString().Substring(0, 16) : account.holderID.ToString().TrimEnd()) != row_3.Trim())
                                    {
                                        throw new Exception("La identificación del pagador no coincide con el registrado para la cuenta en el sistema.");
                                    }

                                    // Hyphens are removed from the stored account number before
                                    // comparing, so "123-456" matches "123456" in the file. The
                                    // file field is trimmed because Davivienda pads it to 16
                                    // characters.
                                    if ((account.accountNumber.Replace("-", "").Length > 17 ? account.accountNumber.Replace("-", "").Substring(0, 17) : account.accountNumber.Replace("-", "").TrimEnd()) != row_5.Trim())
                                    {
                                        throw new Exception("La cuenta no coincide con la registrada para el sistema.");
                                    }

                                    response = equivalenciasBLL.GetIdReal("AccountTypes", row_4.Trim(), cdgimnasio, 5, 0);
                                    if (response != null)
                                    {
                                        accountType = response.equi_intIdTabla.ToString();
                                    }

                                    // The account type must map, through the equivalence table, to
                                    // the stored type. The Bancolombia path looks up the type but
                                    // does not compare it.
                                    if ((account.accountType.ToString().Length > 2 ? account.accountType.ToString().Substring(0, 2) : account.accountType.ToString().TrimEnd()) != accountType)
                                    {
                                       throw new Exception("El tipo de cuenta no coincide con el registrado para la cuenta en el sistema.");
                                    }

                                    ResponseCodeDebitAccountBll responseCodeDebitAccountBll = new ResponseCodeDebitAccountBll();
                                    eResponseCodeDebitAccount responseCodeDebitAccount = new eResponseCodeDebitAccount();

                                    //validar suscripción                                

                                    responseCodeDebitAccount = responseCodeDebitAccountBll.getByCode(row_14);
                                    if (responseCodeDebitAccount == null)
                                    {
                                        throw new Exception("No se encontró respuesta con el código" + row_14);
                                    }
                                    // Same rule as for Bancolombia: only "IN SUBSCRIPTION"
                                    // accounts are changed, and other states are reported per
                                    // line.
                                    if (account.state == "IN SUBSCRIPTION")
                                    {
                                        //actualizar estado con respuesta de la cuenta (davivienda)
                                        updateAccountDavivienda(responseCodeDebitAccount, account, cdgimnasio);
                                        eResponseUploadFile.row = cont;
                                        eResponseUploadFile.response = responseCodeDebitAccount.description;
                                    }
                                    else
                                    {
                                        switch (account.state)
                                        {
                                            case "PENDING":
                                                throw new Exception("La cuenta se encuentra pendiente");
                                            case "APPROVED":
                                                throw new Exception("La cuenta ya se encuentra aprobada");
                                            case "PREAPERTURA":
                                                throw new Exception("La sucursal se encuentra en preapertura");
                                            default:
                                                throw new Exception("La cuenta se encuentra " + account.state);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            throw new Exception("Error en estructura, el archivo debe contener 261 caracteres");
                   
                        }
                    }
                    catch (Exception ex)
                    {
                        eResponseUploadFile.row = cont;
                        eResponseUploadFile.response = ex.Message;
                    }
                    if (cont >= 0)
                    {
                        eResponseUploadsFile.Add(eResponseUploadFile);
                    }
                    cont++;
                }
                reader.Close();

                DirectoryInfo di = new DirectoryInfo(System.Configuration.ConfigurationManager.AppSettings["pathSaveFileUploadSubscription"].ToString());

                foreach (FileInfo file in di.GetFiles())
                {
                    if (file.FullName == pathFile)
                        file.Delete();

                }
                return eResponseUploadsFile;
            }
        }

        /// <summary>
        /// actualiza estado de la cuenta a débito (bancolombia)
        /// </summary>
        /// <param name="responseCodeDebitAccount">respuesta</param>
        /// <param name="account">cuenta del cliente</param>
        /// <param name="cdgimnasio">nit del gimnasio</param>
        private void updateAccountBancolombia(eResponseCodeDebitAccount responseCodeDebitAccount, eAccountDebitAccount account, int cdgimnasio)
        {
            // Bancolombia codes fall into three outcomes. The empty code, D65, D66, OK0, OK1, OK2,
            // OK4 and R00 approve. The long C, D and R list rejects. OK3 leaves the account
            // pending. Any other code throws, and the caller records that error for the line.
            switch (responseCodeDebitAccount.code)
            {
                case "":
                case "D65":
                case "D66":
                case "OK0":
                case "OK1":
                case "OK2":
                case "OK4":
                case "R00":
                    // The account is updated before the transaction. If updateTransaction then
                    // throws because no transaction exists, the account change is already saved.
                    updateAccount("APPROVED", account, responseCodeDebitAccount.description, cdgimnasio);
                    updateTransaction("APPROVED", account, cdgimnasio, responseCodeDebitAccount.description);
                    break;
                case "C01"://El número de la cuenta no existe.
                case "C02"://Tipo o número de identificación de la persona no coinciden con el registro en el Banco.
                case "C03"://El tipo de cuenta no coincide con el registro en el Banco.
                case "C04"://La cuenta no pertenece a la persona responsable del débito.
                case "C06"://Nombre del débitado incorrecto.
                case "C07"://Nombre del Débitado como Causante no coincide con el registro.
                case "C08"://Campo no numérico
                case "C09"://Otros Cancelaciones realizadas por el cliente
                case "C12"://Se espera doble afirmación por parte del dueño de la cuenta.
                case "C13"://La cuenta no acepta débitos.
                case "C14"://Error de longitud.
                case "C15"://La cuenta se encuentra cerrada
                case "C16"://Cuenta inactiva
                case "C90"://Número de cuenta invalido.
                case "C91"://Número de cuenta incorrecto.
                case "C92"://No existe la cuenta para el tipo de trámite.
                case "C93"://La Cuenta está en estado bloqueado
                case "C94"://Cuenta no existe en sucursal virtual
                case "C95"://Cuenta no existe para orden permanente
                case "C96"://La cuenta no se encontro por error en tabla limite
                case "C97"://Cuenta cerrada o bloqueada
                case "C98"://Cuenta no existe por error en tabla limite
                case "C99"://Cuenta no registrada
                case "D01"://Fondos Insuficientes, disponible menor al monto a debitar, y el campo 76 del Registro tipo 6 = N
                case "D02"://Cuenta Inactiva, Obedece a convenios donde la Empresa ya NO trabaja, Número de cuenta incorrecto
                case "D03"://Cuenta Embargada, Cuenta cerrada, Cuenta Embargada
                case "D04"://El último movimiento no permite débito (Cuenta inactiva)
                case "D05"://Producto no permite el débito
                case "D06"://Débito supera el límite diario por cuenta asociada a clave débito/crédito
                case "D07"://Cuenta bloqueada por Back Office, Número de cuenta no corresponde a la Persona
                case "D08"://Tercero no registrado en el convenio
                case "D09"://El tercero se encuentra inactivo en el convenio
                case "D10"://Error en los datos que componen la llave del mandato (Número de cedula errado, Código de convenio no incluido para débito automático)
                case "D11"://Mandato inactivo, Mandato del cliente ya no está activo
                case "D12"://Inconvenientes presentados en Línea (Sucursal Virtual)
                case "D13"://Codigo de Verificación Inválido
                case "D14"://Fondos insuficientes en la cuenta(ATH)
                case "D15"://Tope excedido en la cuenta asociada a la clave de débito
                case "D16"://La cuenta no se encuentra habilitada para retiros débitos
                case "D18"://El tercero tiene débitos bloqueados, máximo número de reintentos para causante
                case "D19"://Hubo un error al obtener la información del Clte/Tcro,  por tal motivo no pudo ser registrado.
                case "D20"://Codigo del Ramo Inválido
                case "D21"://Código de Producto Inválido
                case "D22"://Código de Moneda Inválido
                case "D23"://Estado Inválido
                case "D24"://El producto ya existe
                case "D25"://El producto con el número de cuenta no existe(Para el caso de la actualización de estado).
                case "D26"://Referencia al cliente inválida.
                case "D27"://El documento no está cargado de forma completa, espere mientras el documento es puesto en línea.  
                case "D29"://No se ha podido actualizar el estado del producto.
                case "D30"://Fecha máxima recaudo no pude ser mayor que la fecha primer recaudo
                case "D31"://Para estados bloqueado-reversible, es requerido el campo Tipo de Bloqueo
                case "D32"://No existe pendiente 78 Cod. de Ramo y producto
                case "D33"://No existe pendiente 58 No. de cuenta de débito
                case "D34"://No existe pendiente 74 No. de Referencia
                case "D35"://El estado del pendiente es diferente de Pendiente
                case "D36"://Fecha mínima recaudo no puede ser mayor que la fecha fin de recaudo.
                case "D37"://No existe pendiente 75 Nitdel Convenio
                case "D38"://Reintentos agotados e informar CU
                case "D39"://El débito supera el límite máximo permitido                              
                case "D40"://Parámetro m0
                case "D41"://Tipo de orden en mora
                case "D42"://Número de autorización en mora
                case "D43"://Estado de la solicitud
                case "D44"://Fecha del pago

                case "D45"://Estado orden no permitido
                case "D46"://Id Beneficiario no permitido
                case "D47"://El código de la clave no existe
                case "D48"://Orden Permanente no existe
                case "D49"://Lectura Informacion Adicional
                case "D50"://Inquilino no existe
                case "D51"://No existe información del beneficiario
                case "D52"://No existe Número de Telefono
                case "D53"://No existe Email
                case "D54"://Orden Permanente Débito tiene registrada una solicitud pendiente para cancelar
                case "D55"://Orden Permanente Débito Agenda
                case "D56"://Orden Permanente Débito Deshabilitada
                case "D57"://Actualización de E-Mail
                case "D58"://Actualización Telefonica
                case "D59"://Actualización Variable
                case "D60"://Actualización Variable Multiple
                case "D61"://Actualización de Variables
                case "D62"://Valor a debitar no corresponde con el fijo definido en tabla
                case "D63"://Cuenta fiduciaria, cuenta origen del doble pago.
                case "D64"://Incongruencia cuenta fiduciaria - cuenta pagoplus, en el débito no activa la funcionalidad, pero en el arbol de excepciones si tiene la palalabra fiducia para el sub código causal.

                case "D67"://El NIT ingresado no coincide con la cuenta
                case "D68"://Estado no válido para la atpc suscrita actual
                case "D69"://No se puede reversar un D00, cuando tiene este mismo código en la fecha de radicación de la instrucción permanente, o la fecha actual.
                case "D70"://Cuenta Fiduciaria no acepta información adicional.
                case "D71"://Cuenta Fiduciaria necesita información adicional.
                case "D72"://Entidad Bancaria no Activa
                case "D73"://Débitos Bloqueados para el producto.
                case "D74"://Correo electrónico distinto al del cliente.
                case "D75"://Identificación del Cliente distinta al del producto.
                case "D76"://Se canceló o suspendió el Débito Automático debido a que cuenta posee cese de lista OFAC.
                case "D77"://Se canceló o suspendió el Débito Automático debido a que cuenta posee cese de lista PARAISO.
                case "D78"://Se  canceló o suspendió el Débito Automático debido a que cuenta posee cese de embargo.
                case "D79"://Se  canceló o suspendió el Débito Automático debido a que cuenta posee cese de reporte.
                case "D80"://Se  canceló o suspendió el Débito Automático debido a que Persona posee cese OFAC.
                case "D81"://Se  canceló o suspendió el Débito Automático debido a que Persona posee cese PARAISO.
                case "D82"://Se canceló o suspendió el Débito Automático debido a que Persona posee cese de embargo.
                case "D83"://Se canceló o suspendió el Débito Automático debido a que Persona posee cese de reporte.
                case "D84"://Se canceló o suspendió el Débito Automático debido a que la persona no cumple segmento requerido para Débito Automático.
                case "D85"://Se canceló o suspendió el Débito Automático debido a que la persona posee mensajes M30 – CI/Sagrilaft y M32 – OFAC/Paraiso desde hace más o igual a 30 días.
                case "D86"://Se canceló o suspendió debido a que cuenta posee mensaje M30 CI/Sagrilaft desde hace más o igual a 30 días.
                case "D87"://Se canceló o suspendió debido a que cuenta posee mensaje M32 OFAC/Paraiso desde hace más o igual a 30 días.
                case "D88"://Se canceló o suspendió debido a que cuenta posee Embargo Plus, Activo o Genérico desde hace más o igual a 30 días
                case "D89"://Se canceló o suspendió debido a que cuenta posee mensaje M50Fraudes, desde hace más o igual a 30 días.
                case "D90"://Se canceló o suspendió debido a la activación de un embargo Plus, activo o genérico en la cuenta
                case "D91"://Se canceló o suspendió debido a la activación de un mensaje M30 CI/Sagrilaft en la cuenta
                case "D92"://Se canceló o suspendió debido a la activación del mensaje M32 OFAC/Paraiso en la cuenta
                case "D93"://Se canceló o suspendió debido a la activación del mensaje M50 Fraudes en la cuenta
                case "D94"://Se canceló o suspendió el D.A. debido a la activación de un embargo Plus, activo o genérico en la persona
                case "D95"://Referencia inválida para débitos automáticos en la cuenta
                case "D96"://La cuenta asociada esta inactiva
                case "D97"://Error MQ 2009 contactar responsable AppPagos
                case "D98"://No se puede activar un Débito Automático bajo custodia del IEF sin evidenciar en verde el % de validación de imagen en las validaciones del Sistema o enviarnos un formulario nuevo con las firmas actualizadas
                case "D99"://Cuenta y producto no coinciden
                case "R01":// Error en número de cuenta bancaria (Cambio de entidad bancaria)
                case "R02":// Error en Tipo de cuenta bancaria (Cta. AHORROS modificado por CTA.CORRIENTE errado) 
                case "R03":// Cuenta bancaria saldo insuficiente
                case "R04":// Error en número de identificación
                case "R06":// Error en la autorización otorgada por incorrecta Cancelación por parte del cliente.
                case "R07":// Error en número de autorización. 
                case "R08":// Fecha de pago fuera del plazo (No aplica al ACH)
                case "R09":// Cuenta bancaria con orden de embargo Cuenta embargada
                case "R10":// Cuenta bancaria inactiva
                case "R12"://Mandato inactivo.
                case "R13"://El débito supera el límite máximo permitido.
                case "R14":// Error en la cuenta de débito bancaria (Cta. CORRIENTE modificado a Cta. AHORROS) 
                case "R15":// Empresa con Cta. Bancaria bloqueada por orden de Back Office.
                case "R16":// Cuenta bancaria cerrada (NO SOLICITÓ)
                case "R17":// Error aprobación del débito por el Cliente.
                case "R18":// Cuenta bancaria bloqueada por razones administrativas
                case "R19":// No existe Cuenta Bancaria.
                case "R20":// Error Nit / CC Empresa
                case "R26":// Error No. Núm De Autorización De Débito
                case "R27":// Tipo de Cuenta diferente a AH o CC
                case "R29":// Empresa desconocida.
                case "R32":// Cambiar número de cuenta
                case "R34":// Reintentos agotados
                case "R98":// Rechazado por Cámara, Se rechaza porque la Cámara de Recaudo(ACH) presenta inconvenientes 
                    updateAccount("REJECTED", account, responseCodeDebitAccount.description, cdgimnasio);
                    updateTransaction("REJECTED", account, cdgimnasio, responseCodeDebitAccount.description);
                    break;
                case "OK3":
                    updateAccount("PENDING", account, responseCodeDebitAccount.description, cdgimnasio);
                    updateTransaction("PENDING", account, cdgimnasio, responseCodeDebitAccount.description);
                    break;
                default:
                    throw new Exception("Código de respuesta invalido");

            }

        }

        /// <summary>
        /// actualiza estado de la cuenta a débito (davivienda)
        /// </summary>
        /// <param name="responseCodeDebitAccount">respuesta</param>
        /// <param name="account">cuenta del cliente</param>
        /// <param name="cdgimnasio">nit del gimnasio</param>
        private void updateAccountDavivienda(eResponseCodeDebitAccount responseCodeDebitAccount, eAccountDebitAccount account, int cdgimnasio)
        {
            switch (responseCodeDebitAccount.code)
            {
                // Davivienda approves only on "0000". Any other code found in the response table
                // rejects the account.
                case "0000":
                    updateAccount("APPROVED", account, responseCodeDebitAccount.description, cdgimnasio);
                    updateTransaction("APPROVED", account, cdgimnasio, responseCodeDebitAccount.description);
                    break;
                default:
                    updateAccount("REJECTED", account, responseCodeDebitAccount.description, cdgimnasio);
                    updateTransaction("REJECTED", account, cdgimnasio, responseCodeDebitAccount.description);
                    break;
            }

        }

        /// <summary>
        /// actualiza la transacción
        /// </summary>
        /// <param name="state">estado de la cuenta</param>
        /// <param name="account">cuenta del cliente</param>
        /// <param name="cdgimnasio">nit del gimnasio</param>
        /// <param name="reason">motivo</param>
        private void updateTransaction(string state, eAccountDebitAccount account, int cdgimnasio, string reason)
        {

            // Marks the payment transaction found by the account reference with the Spanish state
            // matching the account outcome, and stores the bank's description as the reason.
            PEL_Transaccion eTransaccion = new PEL_Transaccion();
            PEL_TransaccionDetalle eTransaccionDetale = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll transaccionesBll = new PEL_TransaccionesBll(cdgimnasio);

            eTransaccion = transaccionesBll.Get(account.reference, cdgimnasio);
            eTransaccionDetale = transaccionesBll.GetTransactionDetalleByReferencia(account.reference, cdgimnasio);

            eDebitAccount debitAccount = new eDebitAccount();
            DebitAccountBll debitAccountBll = new DebitAccountBll(cdgimnasio);
            debitAccount = debitAccountBll.getByAccount(account.accountDebitAccountID);

            // The debit account is read before these checks, but it is used only after the
            // transaction update. When it is missing, the detail and promo update is skipped,
            // while the transaction state is still saved.
            if (eTransaccion == null)
                throw new Exception("No se encontró transacción para esta cuenta");
            if (eTransaccionDetale == null)
            {
                throw new Exception("No se encontró la transacción de detalle para esta cuenta");
            }



            switch (state)
            {
                case "APPROVED":
                    eTransaccion.tran_strEstado = "APROBADA";
                    eTransaccion.tran_strReasonText = reason;
                    break;
                case "REJECTED":
                    eTransaccion.tran_strEstado = "RECHAZADA";
                    eTransaccion.tran_strReasonText = reason;
                    break;
                case "PENDING":
                    // A pending bank answer is stored as "PENDIENTE DC", not as a plain pending
                    // state.
                    eTransaccion.tran_strEstado = "PENDIENTE DC";
                    eTransaccion.tran_strReasonText = reason;
                    break;
                default:
                    throw new Exception("Estado Invalido");
            }
            transaccionesBll.UpdateTransaccion(eTransaccion);
            if (debitAccount != null)
            {
                transaccionesBll.updateTransaccionDet_DA_CodigosPromo(eTransaccionDetale, debitAccount);

            }
        }

        /// <summary>
        /// actualiza el estado de la cuenta
        /// </summary>
        /// <param name="state">estado de la cuenta</param>
        /// <param name="account">cuenta del cliente</param>
        /// <param name="reason">motivo</param>
        /// <param name="cdgimnasio">nit del gimnasio</param>
        private void updateAccount(string state, eAccountDebitAccount account, string reason, int cdgimnasio)
        {
            // Applies the bank outcome to the member's account and to its linked debit account,
            // then always saves the member account. The saved state is "REJECTED" or "APPROVED",
            // or "IN SUBSCRIPTION" when the answer is pending.
            AccountDebitAccountBll accountDebitAccountBll = new AccountDebitAccountBll(cdgimnasio);

            eDebitAccount debitAccount = new eDebitAccount();
            DebitAccountBll debitAccountBll = new DebitAccountBll(cdgimnasio);

            switch (state)
            {
                case "REJECTED":
                    account.state = state;
                    // Unlike the approved branch, this branch has no null check. A missing debit
                    // account throws here, before the member account is saved at the end.
                    debitAccount = debitAccountBll.getByAccount(account.accountDebitAccountID);
                    debitAccount.state = "REJECTED";
                    // A rejected debit account is kept active with state "REJECTED", so a
                    // rejection does not deactivate the record.
                    debitAccount.active = true;
                    debitAccount.modifyUser = account.user;
                    debitAccountBll.Update(debitAccount);

                    break;
                case "APPROVED":
                    account.state = state;

                    debitAccount = debitAccountBll.getByAccount(account.accountDebitAccountID);
                    if (debitAccount != null)
                    {
                        // A branch in "PREAPERTURA" keeps its state. Its recurring charges are
                        // kept too, even though the member account itself is marked approved.
                        if (debitAccount.state != "PREAPERTURA")
                        {
                            debitAccount.state = "APPROVED";
                            debitAccount.modifyUser = account.user;
                            debitAccountBll.Update(debitAccount);


                            //cobros recurrentes

                            desactiveRecurringCharge(account.clientID, cdgimnasio);

                        }

                    }
                    break;
                case "PENDING":
                    // A pending answer puts the account back to "IN SUBSCRIPTION", so a later
                    // response file can still resolve it.
                    account.state = "IN SUBSCRIPTION";
                    break;
            }

            accountDebitAccountBll.Update(account);

        }

        /// <summary>
        /// Deletes, one by one by id, every recurring charge listed for the client. The fixed text
        /// is passed as the reason. An empty list does nothing.
        /// </summary>
        private void desactiveRecurringCharge(string clientID, int cdgimnasio)
        {
            PEL_CobrosRecurrentesBll cobrosRecurrentesBll = new PEL_CobrosRecurrentesBll(cdgimnasio);

            List<PEL_CobrosRecurrentes> listCobrosRecurrentes = new List<PEL_CobrosRecurrentes>();

            listCobrosRecurrentes = cobrosRecurrentesBll.GetListCobrosByCliente(clientID, cdgimnasio);


            foreach (PEL_CobrosRecurrentes item in listCobrosRecurrentes)
            {

                cobrosRecurrentesBll.DeleteCobroRecurrenteClienteCredito(clientID, cdgimnasio, "INSCRIPCIÓN DÉBITO A TU CUENTA", item.cr_Id);
            }


        }
    }
}
