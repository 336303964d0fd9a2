/*
 * Builds a LINQ to SQL context that picks its connection string when it is constructed, then
 * exposes one Table<T> accessor per mapped entity type and one typed wrapper per stored procedure
 * or function. The two constructors driven by config start from the "strConexionSYLATO" entry and
 * read the "bitAmbienteDLLO" app setting. When that flag is not true, they replace the string with
 * the decrypted result of ConnectionBll.getConnection, which the second of them keys by a gym
 * code. The remaining constructors take a caller's connection or string and skip that selection.
 * Accessors and wrappers alike resolve through the one static AttributeMappingSource, so the
 * attributes on entity types and method parameters decide the SQL the context sends.
 */
namespace NorriVo.Core.DAL
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Configuration;
    using System.Reflection;
    using NorriVo.Core.BLL;
	using System;
    /// <summary>
    /// Maps this context to the database named SYLATO_92. Entity classes and stored procedure wrappers
    /// below resolve against it through attribute mapping.
    /// </summary>
    [global::System.Data.Linq.Mapping.DatabaseAttribute(Name="SYLATO_92")]
	[Serializable]
	public class AbstractEntityDataContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// The base call needs a connection before the body runs, so it opens with the plain
		/// "strConexionSYLATO" entry. The body then swaps in the chosen string. If that entry is
		/// missing from config, the base call throws before the try block, so the catch below never
		/// covers that case.
		/// </summary>
		public AbstractEntityDataContext():
				base(System.Configuration.ConfigurationManager.ConnectionStrings
				["strConexionSYLATO"].ToString(), mappingSource)
		{
     
            string sConn = this.Connection.ConnectionString;
            // Every step from reading the flag to assigning the final string sits inside this try.
            // An exception from the settings, IsBool, ConnectionBll or decrypt therefore falls
            // through to the catch below, and the catch puts the context back on the plain config
            // entry.
            try
            {
                // The ConnectionBll instance is created before the flag is checked, so it exists
                // even when the flag later picks the config entry. If creating it throws, control
                // goes straight to the catch fallback.
                ConnectionBll objConnectionNet = new ConnectionBll();
                string sConnection = "";
                // The flag starts as false. False means the decrypted string is tried first. True
                // means the plain config entry is used directly and ConnectionBll is never asked
                // for a string.
                bool bAmbientePruebaDLLO = false;
                // The null test covers a missing key and the empty-string test covers a key with
                // no value. In both cases the flag stays false and Convert.ToBoolean is never
                // reached. ConfigurationSettings.AppSettings and ConfigurationManager.AppSettings
                // both read the same appSettings section.
                if (ConfigurationSettings.AppSettings["bitAmbienteDLLO"] != null && ConfigurationSettings.AppSettings["bitAmbienteDLLO"].ToString() != "")
                {                    
                    FuncionesVarias objFunciones = new FuncionesVarias();
                    // IsBool is consulted before parsing, so only a value it accepts reaches
                    // Convert.ToBoolean. A value it rejects leaves the flag false instead of
                    // throwing, which sends the context down the decrypted-string path.
                    if (objFunciones.IsBool(ConfigurationManager.AppSettings["bitAmbienteDLLO"]))
                    {
                        // Convert.ToBoolean ignores letter case and surrounding whitespace, so
                        // "TRUE", "true" and " True " all switch to the config entry below. A
                        // value that IsBool accepted but Convert.ToBoolean cannot parse would
                        // throw FormatException and end in the catch.
                        bAmbientePruebaDLLO = Convert.ToBoolean(ConfigurationSettings.AppSettings["bitAmbienteDLLO"]);

                    }
                    else
                    {
                        bAmbientePruebaDLLO = false;
                    }                    
                }
                else
                {
                    bAmbientePruebaDLLO = false;
                }

                // Example trace: with bitAmbienteDLLO set to "true" the context uses the config
                // entry. With the key absent, empty or false, it uses the decrypted string, unless
                // that string is blank.
                if (bAmbientePruebaDLLO == false)
                {
                    // Here getConnection is called without a gym code, unlike in the int
                    // constructor. Its result goes straight into decrypt, and the returned text
                    // becomes the candidate connection string.
                    sConnection = objConnectionNet.decrypt(objConnectionNet.getConnection());
                    // An empty or whitespace-only result falls back to the config entry. A null
                    // result makes Trim throw before the null test is reached, and the catch then
                    // applies the same config entry, so both cases end on that entry.
                    if (sConnection.Trim() == string.Empty || sConnection == null)
                    {
                        sConnection = ConfigurationManager.ConnectionStrings["strConexionSYLATO"].ToString();
                    }
                }
                else
                {
                    sConnection = ConfigurationManager.ConnectionStrings["strConexionSYLATO"].ToString();
                }
                sConn = sConnection;
                // Changing ConnectionString works at this point because the base constructor does
                // not open the connection. LINQ to SQL opens it on the first query, stored
                // procedure call or SubmitChanges, and that first use is when the chosen string
                // takes effect.
                Connection.ConnectionString = sConn;
                // A CommandTimeout of 0 removes the time limit for every query, stored procedure
                // call and SubmitChanges on this context. It is set only when the try block
                // completes; when the catch runs instead, the context keeps the default command
                // timeout.
                this.CommandTimeout = 0;
            }
            catch
            {
                // Any failure inside the try ends here and restores the plain config entry. This
                // line reads the same key that the base call already read successfully a moment
                // earlier.
                Connection.ConnectionString = ConfigurationManager.ConnectionStrings["strConexionSYLATO"].ToString();
            }
            
		}

        /// <summary>
        /// Makes the same connection choice as the parameterless constructor, with two differences:
        /// the gym code is passed to getConnection, and a failure is rethrown instead of falling
        /// back. Example: cdgimnasio = 5 with the flag unset calls getConnection(5), decrypts the
        /// result and uses it, unless the result is blank.
        /// </summary>
        public AbstractEntityDataContext(int cdgimnasio) :
            base(System.Configuration.ConfigurationManager.ConnectionStrings
            ["strConexionSYLATO"].ToString(), mappingSource)
        {

            string sConn = this.Connection.ConnectionString;
            // This try only routes exceptions to the rethrow below. The base call before it still
            // throws on its own if the "strConexionSYLATO" entry is missing.
            try
            {
                // A fresh ConnectionBll is created for each context, so the lookup for a gym's
                // string runs again every time this constructor is called.
                ConnectionBll objConnectionNet = new ConnectionBll();
                string sConnection = "";
                bool bAmbientePruebaDLLO = false;
                // The same guard as in the parameterless constructor: a missing or empty setting
                // keeps the flag false, so by default the string for this gym code is tried.
                if (ConfigurationSettings.AppSettings["bitAmbienteDLLO"] != null && ConfigurationSettings.AppSettings["bitAmbienteDLLO"].ToString() != "")
                {
                    FuncionesVarias objFunciones = new FuncionesVarias();
                    // When IsBool rejects the value, the flag stays false. An unreadable setting
                    // therefore sends this constructor to the lookup for this gym code, not to the
                    // shared entry.
                    if (objFunciones.IsBool(ConfigurationManager.AppSettings["bitAmbienteDLLO"]))
                    {
                        bAmbientePruebaDLLO = Convert.ToBoolean(ConfigurationSettings.AppSettings["bitAmbienteDLLO"]);

                    }
                    else
                    {
                        bAmbientePruebaDLLO = false;
                    }
                }
                else
                {
                    bAmbientePruebaDLLO = false;
                }

                // Only a true flag bypasses the gym code. In that case cdgimnasio has no effect,
                // and every gym code yields a context on the same shared entry.
                if (bAmbientePruebaDLLO == false)
                {
                    // The gym code is the only input that differs from the parameterless path. The
                    // decrypted value becomes this context's connection string.
                    sConnection = objConnectionNet.decrypt(objConnectionNet.getConnection(cdgimnasio));
                    // A blank decrypted value still falls back to the shared entry here, without
                    // throwing. Only a null value, which fails on Trim, or an exception from the
                    // lookup reaches the rethrow.
                    if (sConnection.Trim() == string.Empty || sConnection == null)
                    {
                        sConnection = ConfigurationManager.ConnectionStrings["strConexionSYLATO"].ToString();
                    }
                }
                else
                {
                    sConnection = ConfigurationManager.ConnectionStrings["strConexionSYLATO"].ToString();
                }
                sConn = sConnection;
                // Once this assignment runs, every table accessor and stored procedure wrapper
                // below sends its commands to the string chosen for this gym code.
                Connection.ConnectionString = sConn;
                // Unlike the parameterless constructor, this one never hands back a usable context
                // with the default timeout: either this line runs or the constructor throws.
                this.CommandTimeout = 0;
            }
            catch
            {
                // Any exception, including a failed lookup for this gym code, is passed on to the
                // caller so the context never runs on the shared config entry instead of the gym's
                // own database.
                throw;
            }

        }

		
		/// <summary>
		/// Uses the caller's connection as it is: no config lookup, no decryption and no
		/// CommandTimeout change, so the default command timeout applies. The shared static mapping
		/// source is still passed to the base.
		/// </summary>
		public AbstractEntityDataContext(System.Data.IDbConnection connection) : base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// The parameter named mappingSource hides the static field of the same name. The base
		/// therefore receives the caller's mapping source rather than the shared
		/// AttributeMappingSource, and a different source can map the entity types below
		/// differently.
		/// </summary>
		public AbstractEntityDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Combines a connection and a mapping source, both supplied by the caller. Here too the
		/// parameter hides the static field, and neither the connection string nor the timeout is
		/// changed.
		/// </summary>
		public AbstractEntityDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}

        /// <summary>
        /// Every accessor from here on has the same shape: a get-only property that returns
        /// GetTable&lt;T&gt; for one entity type. The DataContext keeps one Table&lt;T&gt; per
        /// type, so reading this property twice on one context returns the same instance.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.AdminFeeConfiguration> AdminFeeConfiguration
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.AdminFeeConfiguration>();
          }
        }
        
        /// <summary>
        /// GetTable throws InvalidOperationException if AgeMeasureUnit carries no Table attribute
        /// in the attribute mapping. A missing mapping therefore shows up on the first read of this
        /// property, not when the context is constructed.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.AgeMeasureUnit> AgeMeasureUnit
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.AgeMeasureUnit>();
          }
        }
        
        /// <summary>
        /// Returning the table does not touch the database. SQL runs only when a query built on it
        /// is enumerated, or when an operator such as Count or First forces it to execute.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.Anthropometry> Anthropometry
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Anthropometry>();
          }
        }
        
        /// <summary>
        /// Rows read through this table are tracked by primary key in the context's identity cache.
        /// Two queries that return the same key give back the same Application object within one
        /// context.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.Application> Application
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Application>();
          }
        }
        
        /// <summary>
        /// New rows are queued with InsertOnSubmit on this table and removals with DeleteOnSubmit.
        /// Neither reaches the database until SubmitChanges runs on the same context.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.BackRisk> BackRisk
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.BackRisk>();
          }
        }
        
        /// <summary>
        /// SubmitChanges sends the pending changes for every table of this context together. When
        /// no ambient transaction exists it wraps them in one local transaction, so a failure rolls
        /// back all changes from that call.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.BankDebitAccount> BankDebitAccount
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.BankDebitAccount>();
          }
        }
        
        /// <summary>
        /// The context that returned this table must not be disposed while queries built on the
        /// table are still being enumerated. Disposing it first makes the enumeration throw
        /// ObjectDisposedException.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.Beneficios> Beneficios
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Beneficios>();
          }
        }
        
        /// <summary>
        /// Deleting an entity loaded by a different context fails unless the entity is first
        /// attached to this one. LINQ to SQL has no Detach, so objects cannot simply move between
        /// contexts.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.BeneficioSucursal> BeneficioSucursal
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.BeneficioSucursal>();
          }
        }
        
        /// <summary>
        /// Predicates written against this table are translated to SQL. A call that LINQ to SQL
        /// cannot translate, such as a custom method on the entity, throws NotSupportedException
        /// when the query runs, not when it is composed.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.BodySegment> BodySegment
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.BodySegment>();
          }
        }
        
        /// <summary>
        /// Contains over a local list becomes an SQL IN clause with one parameter per element. SQL
        /// Server accepts about 2100 parameters per command, so a list of, for example, 3000 codes
        /// fails when the query is sent.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.City> City
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.City>();
          }
        }
        
        /// <summary>
        /// Enumerating the same query twice sends its SQL twice. Callers that need the rows more
        /// than once should materialize them once with ToList.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.CityArea> CityArea
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.CityArea>();
          }
        }
        
        /// <summary>
        /// Edits to tracked ClinicHistory objects are found at SubmitChanges by comparing each
        /// object with its original values. Setting a property on its own sends nothing to the
        /// database.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ClinicHistory> ClinicHistory
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ClinicHistory>();
          }
        }
        
        /// <summary>
        /// At SubmitChanges, conflict checks use the UpdateCheck settings in the entity's column
        /// mappings. A row that another writer changed after it was read raises
        /// ChangeConflictException.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ClinicHistoryFile> ClinicHistoryFile
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ClinicHistoryFile>();
          }
        }
        
        /// <summary>
        /// A DataContext is not thread-safe, so this table and every other accessor on one instance
        /// should be used by one thread at a time.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConfigDetailAdditionalCashingToAdmin> ConfigDetailAdditionalCashingToAdmin
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConfigDetailAdditionalCashingToAdmin>();
          }
        }
        
        /// <summary>
        /// Queries against this table use the connection string picked in the constructor. A
        /// context built with a gym code therefore reads this table from the database chosen for
        /// that code.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConfigurationMedicalModule> ConfigurationMedicalModule
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConfigurationMedicalModule>();
          }
        }
        
        /// <summary>
        /// Commands against this table take the context's CommandTimeout. Contexts from the two
        /// constructors that read config run them with no time limit when their try block
        /// completed.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConsultationAMA> ConsultationAMA
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConsultationAMA>();
          }
        }
        
        /// <summary>
        /// String comparisons in queries on this table are evaluated by SQL Server. Their case
        /// sensitivity follows the column's collation, not .NET string comparison rules.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConsultationBackRisk> ConsultationBackRisk
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConsultationBackRisk>();
          }
        }
        
        /// <summary>
        /// When deferred loading is enabled, association members declared on the entity load on
        /// first access. Navigating them row by row issues one extra query per object visited.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConsultationBodySegment> ConsultationBodySegment
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConsultationBodySegment>();
          }
        }
        
        /// <summary>
        /// DataLoadOptions that prefetch related rows must be assigned to LoadOptions before the
        /// first query on any table of this context. Assigning them later throws
        /// InvalidOperationException.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConsultationDiagnostic> ConsultationDiagnostic
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConsultationDiagnostic>();
          }
        }
        
        /// <summary>
        /// Skip and Take on this table are translated into paged SQL. Without an OrderBy, what each
        /// page contains follows whatever order the server happens to return.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConsultationEvaluationBySystem> ConsultationEvaluationBySystem
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConsultationEvaluationBySystem>();
          }
        }
        
        /// <summary>
        /// Setting the context's Log to a TextWriter prints the SQL that queries on this table
        /// produce, which shows how a predicate was translated.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConsultationFamilyBackground> ConsultationFamilyBackground
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConsultationFamilyBackground>();
          }
        }
        
        /// <summary>
        /// Refresh on the context reloads given objects from this table. The RefreshMode passed
        /// decides whether local edits are kept or overwritten by the database values.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConsultationFeedingSchedule> ConsultationFeedingSchedule
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConsultationFeedingSchedule>();
          }
        }
        
        /// <summary>
        /// GetChangeSet lists the pending inserts, updates and deletes for this table together with
        /// those of every other table, before SubmitChanges sends them.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConsultationFile> ConsultationFile
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConsultationFile>();
          }
        }
        
        /// <summary>
        /// Setting ObjectTrackingEnabled to false before the first query makes reads from this
        /// table cheaper. After that, no object read through the context can be inserted, updated
        /// or deleted.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConsultationFlexibility> ConsultationFlexibility
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConsultationFlexibility>();
          }
        }
        
        /// <summary>
        /// The property has no setter. Callers can only query or change rows through the
        /// Table&lt;T&gt; it returns; they cannot replace the table the context holds.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConsultationHipRiskHigherKinetics> ConsultationHipRiskHigherKinetics
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConsultationHipRiskHigherKinetics>();
          }
        }
        
        /// <summary>
        /// If the entity mapping marks no member IsPrimaryKey, LINQ to SQL refuses inserts, updates
        /// and deletes on the table and allows only reads.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConsultationLowerKineticHipRisk> ConsultationLowerKineticHipRisk
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConsultationLowerKineticHipRisk>();
          }
        }
        
        /// <summary>
        /// Attaching an object whose key is already held in this context's identity cache throws
        /// DuplicateKeyException instead of replacing the cached object.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConsultationMedicine> ConsultationMedicine
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConsultationMedicine>();
          }
        }
        
        /// <summary>
        /// ExecuteQuery&lt;T&gt; on the context can also load raw SQL results into this entity
        /// type. While tracking is on, those objects are tracked just like rows read through the
        /// table.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConsultationNutritionalSupplement> ConsultationNutritionalSupplement
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConsultationNutritionalSupplement>();
          }
        }
        
        /// <summary>
        /// First throws InvalidOperationException when the query on this table returns no rows,
        /// while FirstOrDefault returns null. Choose between them by whether an empty result is an
        /// expected case.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConsultationObjetive> ConsultationObjetive
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConsultationObjetive>();
          }
        }
        
        /// <summary>
        /// Single also throws when more than one row matches. A filter on a non-key column of this
        /// table can match several rows, so Single there fails as soon as a second row exists.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConsultationOccupationalHistory> ConsultationOccupationalHistory
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConsultationOccupationalHistory>();
          }
        }
        
        /// <summary>
        /// Count and Any on this table run as aggregate queries in SQL and return a value at once.
        /// They do not load entity objects into the identity cache.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConsultationPersonalHistory> ConsultationPersonalHistory
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConsultationPersonalHistory>();
          }
        }
        
        /// <summary>
        /// Projections into anonymous or other non-entity types are not tracked, so changes made to
        /// them are never sent by SubmitChanges.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConsultationPurpose> ConsultationPurpose
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConsultationPurpose>();
          }
        }
        
        /// <summary>
        /// A local variable captured in a query on this table becomes an SQL parameter. Its value
        /// is read when the query is enumerated, so changing the variable between building the
        /// query and enumerating it changes the result.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConsultationSportsBackground> ConsultationSportsBackground
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConsultationSportsBackground>();
          }
        }
        
        /// <summary>
        /// Each accessor is cheap after the first read, because the context caches the table per
        /// type. The metadata behind that first read comes from the shared static mapping source.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.CUP> CUP
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.CUP>();
          }
        }
        
        /// <summary>
        /// DeleteAllOnSubmit queues a whole sequence of rows for removal, but at SubmitChanges each
        /// row is still deleted by its own command. Deleting 500 rows therefore sends 500
        /// statements.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.DataCommerce> DataCommerce
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.DataCommerce>();
          }
        }
        
        /// <summary>
        /// InsertAllOnSubmit queues a sequence of new objects. Each one is inserted by a separate
        /// command when SubmitChanges runs.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.DependenceSection> DependenceSection
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.DependenceSection>();
          }
        }
        
        /// <summary>
        /// Members mapped with IsDbGenerated, such as identity keys, are filled in on the inserted
        /// object after SubmitChanges. Their values are not available before that call.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.Diagnostic> Diagnostic
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Diagnostic>();
          }
        }
        
        /// <summary>
        /// Timeouts, lost connections and constraint violations on this table surface as
        /// SqlException from enumeration or from SubmitChanges, never from reading this property.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.DiagnosticType> DiagnosticType
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.DiagnosticType>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.ErroresPAYU> ErroresPAYU
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ErroresPAYU>();
          }
        }
        
        /// <summary>
        /// While tracking is on, every row read through this context stays in memory until the
        /// context is disposed. A long-lived context that reads many rows from this table keeps
        /// growing.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ErrorLog> ErrorLog
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ErrorLog>();
          }
        }
        
        /// <summary>
        /// A query that joins this table with another table of the same context becomes one SQL
        /// statement. Mixing in a table from a different context throws when the query runs.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.EvaluationBySystem> EvaluationBySystem
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.EvaluationBySystem>();
          }
        }
        
        /// <summary>
        /// Local in-memory collections can join a query only through Contains or as constant
        /// values. Joining this table against a local list is not translated and throws
        /// NotSupportedException.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ExternalCause> ExternalCause
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ExternalCause>();
          }
        }
        
        /// <summary>
        /// GroupBy on this table can send one extra query per group when each group's elements are
        /// enumerated, not only when the keys are.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.FeedingSchedule> FeedingSchedule
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.FeedingSchedule>();
          }
        }
        
        /// <summary>
        /// Every mapped column of the entity is selected for each row unless a projection picks
        /// fewer. Projecting only the needed members keeps large column values out of the transfer.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.FileUploadCollect> FileUploadCollect
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.FileUploadCollect>();
          }
        }
        
        /// <summary>
        /// ExecuteCommand on the context can change many rows of this table in a single statement.
        /// It bypasses tracking, so objects already read keep their old values until refreshed.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.FileUploadSubscription> FileUploadSubscription
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.FileUploadSubscription>();
          }
        }
        
        /// <summary>
        /// Translate on the context maps an already open DbDataReader onto this entity type, for
        /// rows that come from outside a LINQ query.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.Franquise> Franquise
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Franquise>();
          }
        }
        
        /// <summary>
        /// The accessor name matches its entity type name exactly. Renaming one only changes the C#
        /// side, because the table mapping lives in the attributes of the entity class.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_BeneficiariosEmpresaCliente> gim_BeneficiariosEmpresaCliente
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_BeneficiariosEmpresaCliente>();
          }
        }
        
        /// <summary>
        /// CompiledQuery.Compile can keep the translation of a frequently run query on this table
        /// and reuse it across contexts of this type, instead of translating on every call.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_cambio_fecha> gim_cambio_fecha
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_cambio_fecha>();
          }
        }
        
        /// <summary>
        /// Reading a row again after another process changed it returns the cached object with its
        /// old values, because the identity cache wins over fresh data unless Refresh is called.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_cambio_id> gim_cambio_id
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_cambio_id>();
          }
        }
        
        /// <summary>
        /// The entity type name contains a non-ASCII letter. C# accepts it, but the source must
        /// stay in an encoding that preserves that letter, or this accessor no longer compiles.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_CampañaReferidos> gim_CampañaReferidos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_CampañaReferidos>();
          }
        }
        
        /// <summary>
        /// Table&lt;T&gt; also implements ITable. Code that picks a type at run time can call
        /// GetTable(Type) on the context and gets the same instance this property returns.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_cancela_recurrencia> gim_cancela_recurrencia
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_cancela_recurrencia>();
          }
        }
        
        /// <summary>
        /// Sum or Max over an empty set on this table yields SQL NULL, which throws when projected
        /// into a non-nullable number. Casting the member to a nullable type inside the query
        /// avoids that.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_CancelacionPlan> gim_CancelacionPlan
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_CancelacionPlan>();
          }
        }
        
        /// <summary>
        /// Changing a primary key member of a tracked object from this table throws
        /// InvalidOperationException, because the key is that object's identity in the cache.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_cargos> gim_cargos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_cargos>();
          }
        }
        
        /// <summary>
        /// Distinct, Union and Concat on queries from this table become SQL set operators, so
        /// duplicate removal follows the server's comparison rules and collation.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_clases_cupo> gim_clases_cupo
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_clases_cupo>();
          }
        }
        
        /// <summary>
        /// ToList or ToArray fixes the results at that moment. Later changes to the table do not
        /// appear in the list already built.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_clases_net> gim_clases_net
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_clases_net>();
          }
        }
        
        /// <summary>
        /// AsEnumerable moves the rest of a query on this table into memory. Filters after it run
        /// on every row already fetched from the server.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_clases_spinning> gim_clases_spinning
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_clases_spinning>();
          }
        }
        
        /// <summary>
        /// Rows queued through InsertOnSubmit on this table do not show up in queries on the same
        /// context until SubmitChanges runs, because queries always go to the database.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_clasificacion_plan> gim_clasificacion_plan
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_clasificacion_plan>();
          }
        }
        
        /// <summary>
        /// Objects queued for deletion still come back from queries on this table until
        /// SubmitChanges removes them, for the same reason.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_cliente_extra> gim_cliente_extra
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_cliente_extra>();
          }
        }
        
        /// <summary>
        /// When several pending inserts depend on each other through associations, SubmitChanges
        /// orders its commands by those associations, not by the order of the InsertOnSubmit calls.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_ClientesConsecutivo> gim_ClientesConsecutivo
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_ClientesConsecutivo>();
          }
        }
        
        /// <summary>
        /// After a SubmitChanges that fails, the pending changes stay queued. A later SubmitChanges
        /// on the same context tries them again unless the context is discarded.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_clientesDebAutom> gim_clientesDebAutom
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_clientesDebAutom>();
          }
        }
        
        /// <summary>
        /// After a conflict, the context's ChangeConflicts lists the affected rows of this table.
        /// Each one can be resolved with a RefreshMode before SubmitChanges is called again.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_codigo_cliente> gim_codigo_cliente
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_codigo_cliente>();
          }
        }

        /// <summary>
        /// Passing ConflictMode.ContinueOnConflict lets SubmitChanges try every change before
        /// reporting conflicts. The default, FailOnFirstConflict, stops at the first one.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_como_supo> gim_como_supo
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_como_supo>();
          }
        }
        
        /// <summary>
        /// Take(n) on a query from this table becomes TOP n in SQL, so the server sends only that
        /// many rows.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_con_fac> gim_con_fac
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_con_fac>();
          }
        }
        
        /// <summary>
        /// A predicate held in a Func variable rather than an Expression makes the compiler choose
        /// Enumerable.Where. Every row of this table is then fetched and filtered in memory.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_con_fac_esp> gim_con_fac_esp
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_con_fac_esp>();
          }
        }
        
        /// <summary>
        /// StartsWith on a string member becomes LIKE 'text%' in the SQL for this table. Contains
        /// becomes LIKE '%text%', which generally cannot use an index seek.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_contrato> gim_contrato
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_contrato>();
          }
        }
        
        /// <summary>
        /// Parts of a query that do not depend on the row, such as a local value's Trim(), are
        /// evaluated on the client before the SQL is built. Only the result is sent as a parameter.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_correo_config> gim_correo_config
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_correo_config>();
          }
        }
        
        /// <summary>
        /// Deleting a parent row through this table does not remove related child rows unless the
        /// database itself cascades. LINQ to SQL sends only the delete that was queued.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_creditos> gim_creditos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_creditos>();
          }
        }
        
        /// <summary>
        /// Values used in queries and updates on this table are sent as SQL parameters, not written
        /// into the SQL text.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_cuenta_iva> gim_cuenta_iva
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_cuenta_iva>();
          }
        }
        
        /// <summary>
        /// Attach(entity, true) marks an object as modified without its original values. It works
        /// only if the mapping declares a version member or sets no update checks.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_cupo_horario> gim_cupo_horario
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_cupo_horario>();
          }
        }
        
        /// <summary>
        /// Two different contexts keep separate identity caches. Each can hold its own copy of the
        /// same row from this table, and the two copies can drift apart.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_datos_regbiometrico> gim_datos_regbiometrico
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_datos_regbiometrico>();
          }
        }
        
        /// <summary>
        /// A subquery or collection projected inside Select can run as a separate query for each
        /// outer row. Large results from this table then multiply the round trips.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_detalle_cobro> gim_detalle_cobro
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_detalle_cobro>();
          }
        }
        
        /// <summary>
        /// OrderBy on a nullable member sorts NULL first in ascending order on SQL Server, so rows
        /// from this table with no value lead the results.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_detalle_contrato> gim_detalle_contrato
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_detalle_contrato>();
          }
        }
        
        /// <summary>
        /// Comparing an entity to another entity in a query on this table is translated into a
        /// comparison of their primary keys.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_detalle_pago_credito> gim_detalle_pago_credito
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_detalle_pago_credito>();
          }
        }
        
        /// <summary>
        /// Enumeration streams rows from an open data reader. The connection stays busy until the
        /// loop finishes or the enumerator is disposed.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_detalle_pantalla> gim_detalle_pantalla
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_detalle_pantalla>();
          }
        }
        
        /// <summary>
        /// Setting an association member to a parent object also fills the foreign key member when
        /// SubmitChanges runs. The key does not need to be copied by hand.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_detalle_perfil> gim_detalle_perfil
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_detalle_perfil>();
          }
        }
        
        /// <summary>
        /// SubmitChanges can be called many times on one context. Each call sends only the changes
        /// queued since the previous successful call.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_detalle_preguntas> gim_detalle_preguntas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_detalle_preguntas>();
          }
        }
        
        /// <summary>
        /// Code that needs several SubmitChanges calls, or plain ADO.NET commands, to commit or
        /// fail together can wrap them in a TransactionScope or share the context's Transaction
        /// property.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_DetallePlanesMetodosPago> gim_DetallePlanesMetodosPago
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_DetallePlanesMetodosPago>();
          }
        }
        
        /// <summary>
        /// SqlMethods.Like gives direct LIKE patterns in queries on this table when StartsWith and
        /// Contains are not enough.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_divisas> gim_divisas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_divisas>();
          }
        }
        
        /// <summary>
        /// Rows come back as fully populated entity objects, so selecting whole rows from this
        /// table carries every mapped column even when only one is needed.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_empresasclientes_DetallePlanes> gim_empresasclientes_DetallePlanes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_empresasclientes_DetallePlanes>();
          }
        }
        
        /// <summary>
        /// Table&lt;T&gt; is IQueryable&lt;T&gt;, so any method that accepts IQueryable can add
        /// filters to this table. Those filters still become SQL as long as they use expressions
        /// LINQ to SQL can translate.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_entMedicinaPrepa> gim_entMedicinaPrepa
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_entMedicinaPrepa>();
          }
        }
        
        /// <summary>
        /// An anonymous projection that contains a whole entity from this table still tracks that
        /// entity. Only its non-entity parts are untracked.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_entradas_adicionales> gim_entradas_adicionales
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_entradas_adicionales>();
          }
        }
        
        /// <summary>
        /// Any is usually cheaper than Count() &gt; 0 on this table, because it becomes an EXISTS
        /// test that can stop at the first matching row.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_entradas_usuarios_Historico> gim_entradas_usuarios_Historico
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_entradas_usuarios_Historico>();
          }
        }
        
        /// <summary>
        /// Queries on this table are translated again on every execution unless they are compiled,
        /// so a tight loop of identical queries repeats the translation work.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_envio_mail> gim_envio_mail
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_envio_mail>();
          }
        }
        
        /// <summary>
        /// Joins written with the join keyword and joins through association members both become
        /// SQL JOINs when both sides come from this context.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_eps> gim_eps
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_eps>();
          }
        }
        
        /// <summary>
        /// InsertOnSubmit on an object that is already tracked, or already inserted, throws rather
        /// than queuing a second insert.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_Equivalencias> gim_Equivalencias
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_Equivalencias>();
          }
        }
        
        /// <summary>
        /// Reading this property does not open the connection. The first query on any table opens
        /// it with the string set in the constructor.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_estratos> gim_estratos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_estratos>();
          }
        }
        
        /// <summary>
        /// DeleteOnSubmit on an object this context has not tracked or attached throws
        /// InvalidOperationException before anything is sent.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_fecha_cupo> gim_fecha_cupo
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_fecha_cupo>();
          }
        }
        
        /// <summary>
        /// DateTime values compared in queries on this table are sent as parameters typed by the
        /// member's column mapping. SQL DateTime columns reject years before 1753.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_festivos> gim_festivos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_festivos>();
          }
        }

        /// <summary>
        /// gim_Formato_Correo_tipo is a different entity type from gim_Formato_Correo further
        /// below, and each accessor returns only its own type's table.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_Formato_Correo_tipo> gim_Formato_Correo_tipo
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_Formato_Correo_tipo>();
          }
        }
        
        /// <summary>
        /// Changes to objects read from this table are kept per context. A second context created
        /// for the same gym code does not see them until they are submitted.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_grupoFamiliar> gim_grupoFamiliar
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_grupoFamiliar>();
          }
        }
        
        /// <summary>
        /// The entity types of the accessors are resolved at compile time, so removing or renaming
        /// one entity class breaks its accessor here at build time rather than at run time.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_grupoFamiliar_Maestro> gim_grupoFamiliar_Maestro
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_grupoFamiliar_Maestro>();
          }
        }
        
        /// <summary>
        /// Bulk reads are quicker with ObjectTrackingEnabled off, but that setting covers every
        /// table of the context at once, not just this one.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_grupos> gim_grupos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_grupos>();
          }
        }
        
        /// <summary>
        /// Where clauses chained on this table combine with AND in one SQL statement. Chaining them
        /// does not produce several round trips.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_hobbies> gim_hobbies
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_hobbies>();
          }
        }
        
        /// <summary>
        /// A query on this table that returns a single aggregate, such as Max, executes at once and
        /// does not wait for enumeration.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_horarios_clase> gim_horarios_clase
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_horarios_clase>();
          }
        }
        
        /// <summary>
        /// Exceptions thrown while a query on this table is being translated leave the context
        /// usable. Only that query fails.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_Interacciones_Entrenador> gim_Interacciones_Entrenador
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_Interacciones_Entrenador>();
          }
        }
        
        /// <summary>
        /// Entities from this table can be sent to SubmitChanges mixed with entities from any other
        /// table of the same context in one call.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_mediostransporte> gim_mediostransporte
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_mediostransporte>();
          }
        }
        
        /// <summary>
        /// The Table&lt;T&gt; instance cached per context is tied to that context. Keeping a
        /// reference to it after disposing the context leaves every later query on it failing.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_megas> gim_megas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_megas>();
          }
        }
        
        /// <summary>
        /// The generated SQL for queries on this table names the schema and table from the entity's
        /// Table attribute, not this property's name.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_menus> gim_menus
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_menus>();
          }
        }
        
        /// <summary>
        /// gim_metodos_formas_pago and gim_metodos_pago are separate entity types. A query on one
        /// does not include rows of the other unless it joins them explicitly.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_metodos_formas_pago> gim_metodos_formas_pago
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_metodos_formas_pago>();
          }
        }
        
        /// <summary>
        /// The identity cache lookup by primary key happens after the SQL returns. Fetching a row
        /// already in the cache still costs one round trip unless the query is a lookup by key
        /// alone.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_metodos_pago> gim_metodos_pago
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_metodos_pago>();
          }
        }
        
        /// <summary>
        /// Changes to a tracked object are compared per member at SubmitChanges. Only the members
        /// that actually changed appear in the UPDATE's SET list.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_ModCom_campana> gim_ModCom_campana
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_ModCom_campana>();
          }
        }
        
        /// <summary>
        /// Reading this property inside a loop is fine, since the context returns its cached table
        /// each time.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_ModCom_estados> gim_ModCom_estados
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_ModCom_estados>();
          }
        }
        
        /// <summary>
        /// Long text members of the entity travel with every row selected from this table.
        /// Projecting them away matters when many rows are listed.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_ModCom_plantillasMsg> gim_ModCom_plantillasMsg
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_ModCom_plantillasMsg>();
          }
        }
        
        /// <summary>
        /// A query on this table that returns no rows yields an empty sequence, not null, so
        /// enumerating it needs no null check.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_ModCom_prioridades> gim_ModCom_prioridades
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_ModCom_prioridades>();
          }
        }
        
        /// <summary>
        /// Ordering by a computed expression is translated when every part of it maps to SQL.
        /// Otherwise the query throws NotSupportedException when it runs.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_ModCom_tipoActividades> gim_ModCom_tipoActividades
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_ModCom_tipoActividades>();
          }
        }
        
        /// <summary>
        /// gim_motivos_cancel_det and gim_motivoscancel are separate entity types. Their names
        /// differ by a suffix and an underscore, so choosing the wrong accessor still compiles.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_motivos_cancel_det> gim_motivos_cancel_det
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_motivos_cancel_det>();
          }
        }
        
        /// <summary>
        /// Filters on bool members of this entity are translated into comparisons on the mapped
        /// column. A nullable bool compared with true leaves out rows holding NULL.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_motivoscancel> gim_motivoscancel
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_motivoscancel>();
          }
        }
        
        /// <summary>
        /// Inserting through this table and then querying by the generated key works only after
        /// SubmitChanges, because the key is assigned by the database.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_MvtoDebAutom> gim_MvtoDebAutom
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_MvtoDebAutom>();
          }
        }
        
        /// <summary>
        /// Reads from this table run inside whatever ambient transaction is active, so under a
        /// TransactionScope they may wait on locks held by other writers.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_MvtoTelemercadeo> gim_MvtoTelemercadeo
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_MvtoTelemercadeo>();
          }
        }
        
        /// <summary>
        /// Objects created with new are untracked until InsertOnSubmit or Attach. Setting members
        /// on them before that has no effect on the database.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_nivel_ingresos> gim_nivel_ingresos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_nivel_ingresos>();
          }
        }
        
        /// <summary>
        /// Queries on this table can return large result sets. Paging with Skip and Take after an
        /// OrderBy keeps each request bounded.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_OtrosMaestros> gim_OtrosMaestros
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_OtrosMaestros>();
          }
        }
        
        /// <summary>
        /// Several pending updates to rows of this table become separate UPDATE statements, sent in
        /// one batch of round trips during SubmitChanges.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_pago_creditos> gim_pago_creditos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_pago_creditos>();
          }
        }
        
        /// <summary>
        /// The accessor gives no filtering of its own. Every restriction, such as gym code or
        /// branch, has to be added by the caller's query.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_PagosXbeneficiario> gim_PagosXbeneficiario
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_PagosXbeneficiario>();
          }
        }
        
        /// <summary>
        /// A query on this table passed to a method that takes IEnumerable&lt;T&gt; runs its SQL
        /// when that method enumerates it, not where it was built.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_Pasos_Registro> gim_Pasos_Registro
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_Pasos_Registro>();
          }
        }
        
        /// <summary>
        /// ChangeConflictException leaves the changed objects as they were in memory. Resolving and
        /// resubmitting is up to the caller.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_perfiles> gim_perfiles
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_perfiles>();
          }
        }
        
        /// <summary>
        /// Concurrent writers to this table are detected only through the UpdateCheck members. If
        /// every member has UpdateCheck.Never, the last write wins without an exception.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_planes_adicionales> gim_planes_adicionales
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_planes_adicionales>();
          }
        }
        
        /// <summary>
        /// Reading the same query's results twice through ToList gives two separate lists, but for
        /// tracked rows both lists hold the same object instances.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_planes_clase> gim_planes_clase
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_planes_clase>();
          }
        }
        
        /// <summary>
        /// The type argument passed to GetTable must match the entity class exactly. A subclass in
        /// an inheritance mapping comes through the root type's table.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_preguntas> gim_preguntas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_preguntas>();
          }
        }
        
        /// <summary>
        /// Rows loaded here keep references to their context through their association members,
        /// which can keep the context alive longer than expected.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_profesiones> gim_profesiones
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_profesiones>();
          }
        }
        
        /// <summary>
        /// Applying Where after Select moves the filter onto the projected shape. LINQ to SQL still
        /// puts the filter into SQL when that shape is built from mapped members.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_programa_comf> gim_programa_comf
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_programa_comf>();
          }
        }
        
        /// <summary>
        /// Bulk changes can also go through stored procedure wrappers like those at the end of this
        /// class. Those calls bypass the change tracking of this table.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_proveedores> gim_proveedores
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_proveedores>();
          }
        }
        
        /// <summary>
        /// Expressions built dynamically with System.Linq.Expressions can be applied to this table
        /// the same way as literal lambdas, as long as they use translatable members.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_rango_edad_comf> gim_rango_edad_comf
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_rango_edad_comf>();
          }
        }
        
        /// <summary>
        /// gim_Referido and gim_referidos below are different types whose names differ in case and
        /// ending. Choosing the wrong accessor compiles fine and queries the other entity's table.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_Referido> gim_Referido
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_Referido>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_referidos> gim_referidos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_referidos>();
          }
        }
        
        /// <summary>
        /// Queries on this table run with the isolation level of the connection or of the ambient
        /// transaction. No hint is added by this accessor.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_reserva_telefonica> gim_reserva_telefonica
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_reserva_telefonica>();
          }
        }
        
        /// <summary>
        /// Accessors are independent of each other. Using one table does not load or lock any other
        /// table of the context.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_reservar_spinning> gim_reservar_spinning
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_reservar_spinning>();
          }
        }
        
        /// <summary>
        /// Numeric members of this entity follow their mapped SQL types. Arithmetic inside a query
        /// is done by SQL Server with its own overflow and rounding rules.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_saldos> gim_saldos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_saldos>();
          }
        }
        
        /// <summary>
        /// A query on this table held in a field and enumerated later still reflects the database
        /// at that later time, not when the query was created.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_seguimiento> gim_seguimiento
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_seguimiento>();
          }
        }
        
        /// <summary>
        /// Rows read from this table can be shown to a user and sent back later. Updating them then
        /// requires Attach on a new context, together with the original values or a version member.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_seguridad> gim_seguridad
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_seguridad>();
          }
        }
        
        /// <summary>
        /// An empty Contains list on this table is translated into a condition that matches
        /// nothing, so an empty filter list returns no rows.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_servicio_comf> gim_servicio_comf
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_servicio_comf>();
          }
        }
        
        /// <summary>
        /// Small lookup tables like this one are often read in full. With tracking on, each of
        /// those rows joins the identity cache for the context's lifetime.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_sexos> gim_sexos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_sexos>();
          }
        }
        
        /// <summary>
        /// Related tables are not filled automatically when this one is read, unless association
        /// members are accessed or LoadWith options are set.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_sub_tipo_gasto> gim_sub_tipo_gasto
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_sub_tipo_gasto>();
          }
        }
        
        /// <summary>
        /// gim_subgru_adicionales and gim_subgrupos are separate entity types and separate
        /// accessors, with no shared rows through this context.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_subgru_adicionales> gim_subgru_adicionales
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_subgru_adicionales>();
          }
        }
        
        /// <summary>
        /// Filtering on a member that holds null in most rows gives fewer results than expected if
        /// the filter compares against a non-null value.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_subgrupos> gim_subgrupos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_subgrupos>();
          }
        }
        
        /// <summary>
        /// This accessor is used like the others. The context has no per-table settings, so
        /// tracking, timeout and load options come from the context as a whole.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_Tema> gim_Tema
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_Tema>();
          }
        }
        
        /// <summary>
        /// Each SubmitChanges checks every tracked object from every table for changes, so a
        /// context that has read many rows from this table takes longer to submit.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_tipo_contrato> gim_tipo_contrato
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_tipo_contrato>();
          }
        }
        
        /// <summary>
        /// Rows from this table bound to UI controls stay tracked. Edits made through the control
        /// are sent at the next SubmitChanges on the same context.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_tipo_empleado> gim_tipo_empleado
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_tipo_empleado>();
          }
        }
        
        /// <summary>
        /// An object queued with InsertOnSubmit and then removed with DeleteOnSubmit before
        /// submitting is simply dropped, so no SQL is sent for it.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_tipo_gasto> gim_tipo_gasto
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_tipo_gasto>();
          }
        }
        
        /// <summary>
        /// Values in this table can be cached by callers, but the context itself only caches row
        /// objects, not query results.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_tipo_identificacion> gim_tipo_identificacion
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_tipo_identificacion>();
          }
        }
        
        /// <summary>
        /// Query results from this table depend on the connection string chosen at construction. A
        /// context built without a gym code reads from the string that the parameterless
        /// constructor picked.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_TiposDeUsoEquivalencias> gim_TiposDeUsoEquivalencias
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_TiposDeUsoEquivalencias>();
          }
        }
        
        /// <summary>
        /// Linking two tables by navigation property needs an Association attribute on the entity.
        /// Without one, queries must join this table explicitly on its key members.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_TransferenciasPlan> gim_TransferenciasPlan
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_TransferenciasPlan>();
          }
        }
        
        /// <summary>
        /// A context reused across many requests keeps every row it read from this table in its
        /// cache. Short-lived contexts avoid both stale data and memory growth.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_usuarios_net> gim_usuarios_net
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_usuarios_net>();
          }
        }
        
        /// <summary>
        /// Image or binary members of this entity come back as System.Data.Linq.Binary or byte
        /// arrays and are loaded in full with each selected row.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ImagenesSucursal> ImagenesSucursal
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ImagenesSucursal>();
          }
        }
        
        /// <summary>
        /// Queries on this table and on its Spanish-named relatives further below run in separate
        /// SQL statements unless they are joined in one query.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.Joint> Joint
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Joint>();
          }
        }
        
        /// <summary>
        /// The entity class behind this accessor decides column names and types. The accessor
        /// cannot rename or hide columns.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.LocalIPOnlineSale> LocalIPOnlineSale
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.LocalIPOnlineSale>();
          }
        }
        
        /// <summary>
        /// Log-style tables like this one usually only receive inserts. An InsertOnSubmit per entry
        /// is sent as one INSERT each at SubmitChanges.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.LogAdminFeeConfig> LogAdminFeeConfig
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.LogAdminFeeConfig>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.LogApiPAYU> LogApiPAYU
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.LogApiPAYU>();
          }
        }
        
        /// <summary>
        /// Reading this table through a context whose connection fell back to the config entry
        /// returns that entry's rows, not the rows of the string for a gym code.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.LogConfigurationMedicalModule> LogConfigurationMedicalModule
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.LogConfigurationMedicalModule>();
          }
        }
        
        /// <summary>
        /// Inserting many rows here through one context and one SubmitChanges keeps them in one
        /// transaction, so a single failure rolls all of them back.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.LogEmailSending> LogEmailSending
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.LogEmailSending>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.LogFailedResponseTransaction> LogFailedResponseTransaction
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.LogFailedResponseTransaction>();
          }
        }
        
        /// <summary>
        /// Every row inserted here stays tracked after SubmitChanges. Inserting thousands through
        /// one long-lived context grows its memory use accordingly.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.LogMovement> LogMovement
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.LogMovement>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.LogMovimientoDebitoAutomatico> LogMovimientoDebitoAutomatico
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.LogMovimientoDebitoAutomatico>();
          }
        }
        
        /// <summary>
        /// LogPagos and LogPagosDetalle are separate entity types. Inserting both in one
        /// SubmitChanges orders their commands by any declared association between them.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.LogPagos> LogPagos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.LogPagos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.LogPagosDetalle> LogPagosDetalle
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.LogPagosDetalle>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.LogPostPAYU> LogPostPAYU
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.LogPostPAYU>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.LogPostPlaceToPay> LogPostPlaceToPay
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.LogPostPlaceToPay>();
          }
        }
        
        /// <summary>
        /// When only new rows are added to this table, reusing a context for reads afterwards still
        /// returns the cached objects for rows it inserted.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.LogPrintClinicHistory> LogPrintClinicHistory
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.LogPrintClinicHistory>();
          }
        }
        
        /// <summary>
        /// Query failures on this table show up at enumeration. Wrapping only the property read in
        /// try/catch catches nothing from the SQL.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.LogTransaction> LogTransaction
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.LogTransaction>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.LowerHipKineticRisk> LowerHipKineticRisk
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.LowerHipKineticRisk>();
          }
        }
        
        /// <summary>
        /// Medicine here and tblMedicamento further below are distinct entity types with their own
        /// accessors. Changes to one are not mirrored into the other by this context.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.Medicine> Medicine
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Medicine>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.ModuleMedicalModule> ModuleMedicalModule
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ModuleMedicalModule>();
          }
        }
        
        /// <summary>
        /// Names with underscores are kept as declared in the entity type. The accessor simply
        /// repeats the type name.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.Not_Saved_Clients_WS> Not_Saved_Clients_WS
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Not_Saved_Clients_WS>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.Notificacion_Generica> Notificacion_Generica
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Notificacion_Generica>();
          }
        }
        
        /// <summary>
        /// Count of rows on this table translates to COUNT(*) in SQL and does not fetch the rows
        /// themselves.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.NoveltyByVersion> NoveltyByVersion
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.NoveltyByVersion>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.NutritionalSupplement> NutritionalSupplement
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.NutritionalSupplement>();
          }
        }
        
        /// <summary>
        /// Configuration rows read from this table stay fixed for the context's lifetime unless
        /// Refresh is called, even if they change in the database meanwhile.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.PaymentGateway> PaymentGateway
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.PaymentGateway>();
          }
        }
        
        /// <summary>
        /// Rows read here carry every mapped member, including any sensitive columns the entity
        /// maps. A projection limits what is pulled into memory.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.PEL_AccountInfo> PEL_AccountInfo
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.PEL_AccountInfo>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.PEL_CobroCuenta> PEL_CobroCuenta
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.PEL_CobroCuenta>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.PEL_CobroRecuDebito> PEL_CobroRecuDebito
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.PEL_CobroRecuDebito>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.PEL_CobrosRecurrentes> PEL_CobrosRecurrentes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.PEL_CobrosRecurrentes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.PEL_ConfiguracionRecurrencia> PEL_ConfiguracionRecurrencia
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.PEL_ConfiguracionRecurrencia>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.PEL_Lista_Bancos> PEL_Lista_Bancos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.PEL_Lista_Bancos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.PEL_LogErrores> PEL_LogErrores
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.PEL_LogErrores>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.PEL_LogProcesos> PEL_LogProcesos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.PEL_LogProcesos>();
          }
        }
        
        /// <summary>
        /// Objects from this table placed in session or cache storage keep their association
        /// references. Serializing them depends on how the entity classes are marked.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.PEL_Lote> PEL_Lote
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.PEL_Lote>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.PeriodDetailBuy> PeriodDetailBuy
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.PeriodDetailBuy>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.Periodicity> Periodicity
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Periodicity>();
          }
        }
        
        /// <summary>
        /// The accessor is generated like the rest and exposes the table under the type's own name
        /// without any extra behavior.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.prueba> prueba
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.prueba>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.recurrenciasStark> recurrenciasStark
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.recurrenciasStark>();
          }
        }
        
        /// <summary>
        /// Lookups by a string key on this table compare with the database collation, so two keys
        /// that differ only in case may match depending on that collation.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.RefreshToken> RefreshToken
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.RefreshToken>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.ResponseCodeDebitAccount> ResponseCodeDebitAccount
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ResponseCodeDebitAccount>();
          }
        }
        
        /// <summary>
        /// Schedules or configurations read here are read once per query. Changing them through
        /// another context does not update objects already loaded here.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.SchedulePEL> SchedulePEL
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.SchedulePEL>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.SectionMedicalModule> SectionMedicalModule
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.SectionMedicalModule>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.SuperiorHipKineticRisk> SuperiorHipKineticRisk
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.SuperiorHipKineticRisk>();
          }
        }
        
        /// <summary>
        /// Queries joining this table with tbl_Caja_Movimientos or other tables of this context run
        /// as one SQL statement when written as a single query.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_MvtoActividad> tbl_MvtoActividad
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_MvtoActividad>();
          }
        }
        
        /// <summary>
        /// tblAgenda and tblAgendaProfesional are separate entity types. A query on one does not
        /// include rows from the other.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblAgenda> tblAgenda
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblAgenda>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblAgendaProfesional> tblAgendaProfesional
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblAgendaProfesional>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblAnamnesis> tblAnamnesis
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblAnamnesis>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblAntecedentesDeportivos> tblAntecedentesDeportivos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblAntecedentesDeportivos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblAntecedentesFamiliares> tblAntecedentesFamiliares
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblAntecedentesFamiliares>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblAntecedentesOcupacionales> tblAntecedentesOcupacionales
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblAntecedentesOcupacionales>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblAntecedentesPersonales> tblAntecedentesPersonales
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblAntecedentesPersonales>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblArticulaciones> tblArticulaciones
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblArticulaciones>();
          }
        }
        
        /// <summary>
        /// Reading many rows from this table to count them in memory costs far more than a Count on
        /// the query, which SQL Server computes.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblClientesActivos> tblClientesActivos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblClientesActivos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblClientesXCodigopromocional> tblClientesXCodigopromocional
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblClientesXCodigopromocional>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblComplementoNutricional> tblComplementoNutricional
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblComplementoNutricional>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblConfiguracionCampos> tblConfiguracionCampos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblConfiguracionCampos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblConfReplica> tblConfReplica
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblConfReplica>();
          }
        }
        
        /// <summary>
        /// tblConsulta and the tblConsultaX tables after it are separate types. Joining them needs
        /// explicit join clauses or association members.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblConsulta> tblConsulta
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblConsulta>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblConsultaXArticulaciones> tblConsultaXArticulaciones
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblConsultaXArticulaciones>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblConsultaXGrupoMuscularXRetracciones> tblConsultaXGrupoMuscularXRetracciones
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblConsultaXGrupoMuscularXRetracciones>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblConsultaXSegmentosXVistas> tblConsultaXSegmentosXVistas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblConsultaXSegmentosXVistas>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblCumplimientoMetas> tblCumplimientoMetas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblCumplimientoMetas>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblDanza_salon> tblDanza_salon
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblDanza_salon>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblDanza_Sede> tblDanza_Sede
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblDanza_Sede>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblDatosModComerGraficos> tblDatosModComerGraficos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblDatosModComerGraficos>();
          }
        }
        
        /// <summary>
        /// Diagnostic, DiagnosticType and tblDiagnosticos are separate entity types, each with its
        /// own table and its own identity cache entries.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblDiagnosticos> tblDiagnosticos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblDiagnosticos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblEjercicios> tblEjercicios
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblEjercicios>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblEjerciciosContraindicados> tblEjerciciosContraindicados
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblEjerciciosContraindicados>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblEjerciciosRecomendados> tblEjerciciosRecomendados
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblEjerciciosRecomendados>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblEncuestaInicial> tblEncuestaInicial
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblEncuestaInicial>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblEncuestaObjetivo> tblEncuestaObjetivo
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblEncuestaObjetivo>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblErroresFacturacion> tblErroresFacturacion
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblErroresFacturacion>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblEspecialidadEmpleado> tblEspecialidadEmpleado
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblEspecialidadEmpleado>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblEspecialidades> tblEspecialidades
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblEspecialidades>();
          }
        }
        
        /// <summary>
        /// tblMantenimiento sits between tblEspecialidades and TblEstado rather than in
        /// alphabetical order. Accessor order has no effect on mapping or behavior.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMantenimiento> tblMantenimiento
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMantenimiento>();
          }
        }
        
        /// <summary>
        /// TblEstado begins with a capital T, unlike the tbl accessors around it. The C# name must
        /// be written exactly, since identifiers are case-sensitive.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.TblEstado> TblEstado
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.TblEstado>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblEvaluacionPorSistemas> tblEvaluacionPorSistemas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblEvaluacionPorSistemas>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblExamenFisico> tblExamenFisico
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblExamenFisico>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblFechasEspeciales> tblFechasEspeciales
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblFechasEspeciales>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblFechasEspecialesProfesion> tblFechasEspecialesProfesion
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblFechasEspecialesProfesion>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblFuentes> tblFuentes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblFuentes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblGraficas> tblGraficas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblGraficas>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblGraficasEmpresa> tblGraficasEmpresa
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblGraficasEmpresa>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblGruposMusculares> tblGruposMusculares
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblGruposMusculares>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblHoraAlimentacion> tblHoraAlimentacion
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblHoraAlimentacion>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblImagenEjercicio> tblImagenEjercicio
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblImagenEjercicio>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblImagenModuloComercial> tblImagenModuloComercial
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblImagenModuloComercial>();
          }
        }
        
        /// <summary>
        /// Rows written here through InsertOnSubmit are sent only at SubmitChanges. An exception
        /// before that call loses the queued rows along with the context.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblLogCambioCedula> tblLogCambioCedula
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblLogCambioCedula>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblLogReplica> tblLogReplica
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblLogReplica>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMaestroAntropometria> tblMaestroAntropometria
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMaestroAntropometria>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMaestroCodigosPromocionales> tblMaestroCodigosPromocionales
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMaestroCodigosPromocionales>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMaestroPerimetros> tblMaestroPerimetros
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMaestroPerimetros>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMaestroPliegues> tblMaestroPliegues
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMaestroPliegues>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMaestroVariablePresupuesto> tblMaestroVariablePresupuesto
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMaestroVariablePresupuesto>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMaquinas> tblMaquinas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMaquinas>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMedicamento> tblMedicamento
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMedicamento>();
          }
        }
        
        /// <summary>
        /// The tblMovimiento tables from here on are separate entity types. Changes to several of
        /// them in one SubmitChanges share one transaction.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMovimientoAntecedentesDeportivos> tblMovimientoAntecedentesDeportivos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMovimientoAntecedentesDeportivos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMovimientoAntecedentesFamiliares> tblMovimientoAntecedentesFamiliares
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMovimientoAntecedentesFamiliares>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMovimientoAntecedentesOcupacionales> tblMovimientoAntecedentesOcupacionales
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMovimientoAntecedentesOcupacionales>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMovimientoAntecedentesPersonales> tblMovimientoAntecedentesPersonales
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMovimientoAntecedentesPersonales>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMovimientoComplementoNutricional> tblMovimientoComplementoNutricional
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMovimientoComplementoNutricional>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMovimientoDiagnosticos> tblMovimientoDiagnosticos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMovimientoDiagnosticos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMovimientoEvaluacionPorSistemas> tblMovimientoEvaluacionPorSistemas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMovimientoEvaluacionPorSistemas>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMovimientoHoraAlimentacion> tblMovimientoHoraAlimentacion
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMovimientoHoraAlimentacion>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMovimientoMedicamento> tblMovimientoMedicamento
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMovimientoMedicamento>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMovimientoObjetivos> tblMovimientoObjetivos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMovimientoObjetivos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMovimientoPerimetros> tblMovimientoPerimetros
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMovimientoPerimetros>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMovimientoPliegues> tblMovimientoPliegues
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMovimientoPliegues>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMovimientoRiesgoCaderaInferior> tblMovimientoRiesgoCaderaInferior
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMovimientoRiesgoCaderaInferior>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMovimientoRiesgoCaderaSuperior> tblMovimientoRiesgoCaderaSuperior
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMovimientoRiesgoCaderaSuperior>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMovimientoRiesgoEspalda> tblMovimientoRiesgoEspalda
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMovimientoRiesgoEspalda>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblMovimientoSignosVitales> tblMovimientoSignosVitales
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblMovimientoSignosVitales>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblObjetivos> tblObjetivos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblObjetivos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblObjetivosPreferencia> tblObjetivosPreferencia
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblObjetivosPreferencia>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblPerimetros> tblPerimetros
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblPerimetros>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblPliegues> tblPliegues
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblPliegues>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblPreferencias> tblPreferencias
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblPreferencias>();
          }
        }
        
        /// <summary>
        /// Numeric budget-like members of this entity follow their SQL types. Summing them in a
        /// query is done by SQL Server and returns NULL for an empty set.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblPresupuestoEmpleado> tblPresupuestoEmpleado
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblPresupuestoEmpleado>();
          }
        }
        
        /// <summary>
        /// Queries that filter this table by date ranges send the bounds as parameters, so the same
        /// query text can be reused with different dates.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblProspectosClientes> tblProspectosClientes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblProspectosClientes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblRegistroEntrenamiento> tblRegistroEntrenamiento
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblRegistroEntrenamiento>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblRespuestaAnamnesis> tblRespuestaAnamnesis
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblRespuestaAnamnesis>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblRetracciones> tblRetracciones
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblRetracciones>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblRiesgoCaderaInferior> tblRiesgoCaderaInferior
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblRiesgoCaderaInferior>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblRiesgoCaderaSuperior> tblRiesgoCaderaSuperior
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblRiesgoCaderaSuperior>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblRiesgoEspalda> tblRiesgoEspalda
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblRiesgoEspalda>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblRutinaEjercicio> tblRutinaEjercicio
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblRutinaEjercicio>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblRutinaEjercicioCliente> tblRutinaEjercicioCliente
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblRutinaEjercicioCliente>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblRutinaTipoEjercicio> tblRutinaTipoEjercicio
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblRutinaTipoEjercicio>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblRutinaXObjetivos> tblRutinaXObjetivos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblRutinaXObjetivos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblRutinaXObjetivosClientes> tblRutinaXObjetivosClientes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblRutinaXObjetivosClientes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblSegmentosCorporales> tblSegmentosCorporales
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblSegmentosCorporales>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblSignosVitales> tblSignosVitales
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblSignosVitales>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblSomatotipo> tblSomatotipo
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblSomatotipo>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblTipoConsultas> tblTipoConsultas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblTipoConsultas>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblVariablePresupuesto> tblVariablePresupuesto
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblVariablePresupuesto>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblVentasPorAno> tblVentasPorAno
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblVentasPorAno>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblVentasPorMes> tblVentasPorMes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblVentasPorMes>();
          }
        }
        
        /// <summary>
        /// tblversionBD_ and tblVersion further below are different entity types with their own
        /// tables. The trailing underscore is part of the type name.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblversionBD_> tblversionBD_
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblversionBD_>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblVideoModuloComercial> tblVideoModuloComercial
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblVideoModuloComercial>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblVideosEjercicios> tblVideosEjercicios
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblVideosEjercicios>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblVistas> tblVistas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblVistas>();
          }
        }
        
        /// <summary>
        /// tmpConsolidadoCorrigeEjercicios and tmpCorrigeEjercicios are mapped like any other
        /// entity. Their prefix does not change how this accessor behaves.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.tmpConsolidadoCorrigeEjercicios> tmpConsolidadoCorrigeEjercicios
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tmpConsolidadoCorrigeEjercicios>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tmpCorrigeEjercicios> tmpCorrigeEjercicios
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tmpCorrigeEjercicios>();
          }
        }
        
        /// <summary>
        /// The upper-case TMPTBL accessors keep their type names exactly, digits included, and
        /// behave like every other table accessor.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.TMPTBLEJERCICIOE28_2> TMPTBLEJERCICIOE28_2
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.TMPTBLEJERCICIOE28_2>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.TMPTBLRUTINAEJERCICIO28_2> TMPTBLRUTINAEJERCICIO28_2
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.TMPTBLRUTINAEJERCICIO28_2>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.TMPTBLRUTINAEJERCICIOCLIENT28_2> TMPTBLRUTINAEJERCICIOCLIENT28_2
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.TMPTBLRUTINAEJERCICIOCLIENT28_2>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.TypeConsultation> TypeConsultation
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.TypeConsultation>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.TypeFieldMedicalModule> TypeFieldMedicalModule
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.TypeFieldMedicalModule>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.TypeResidenceArea> TypeResidenceArea
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.TypeResidenceArea>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.UserTypeHealthSector> UserTypeHealthSector
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.UserTypeHealthSector>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.VersionByUser> VersionByUser
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.VersionByUser>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.Visit> Visit
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Visit>();
          }
        }
        
        /// <summary>
        /// zDebitsAccount, DebitAccount and AccountDebitAccount are three distinct entity types
        /// with three separate accessors.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.zDebitsAccount> zDebitsAccount
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.zDebitsAccount>();
          }
        }
        
        /// <summary>
        /// The vw_ accessors from here on return tables like the others. Whether writes through
        /// them succeed depends on the entity's primary key mapping and on what the database allows
        /// for that object.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_ClientesPlanesaVenc> vw_ClientesPlanesaVenc
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_ClientesPlanesaVenc>();
          }
        }
        
        /// <summary>
        /// Filtering a vw_ table by a member still goes into the WHERE clause sent to SQL Server,
        /// so the database evaluates the object's definition together with that filter.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_ClientesPlanVencido> vw_ClientesPlanVencido
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_ClientesPlanVencido>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_ClientesPlanVigente> vw_ClientesPlanVigente
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_ClientesPlanVigente>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_ClientesReservaEmpleado> vw_ClientesReservaEmpleado
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_ClientesReservaEmpleado>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_ClientesYVisitantes> vw_ClientesYVisitantes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_ClientesYVisitantes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_consultaclientemigracionnetaweb> vw_consultaclientemigracionnetaweb
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_consultaclientemigracionnetaweb>();
          }
        }
        
        /// <summary>
        /// vw_consultadeCortesia and vw_consultadeCortesia2 are separate types, as are
        /// vw_consultafactura and vw_consultafactura2. Each accessor reads only its own object.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_consultadeCortesia> vw_consultadeCortesia
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_consultadeCortesia>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_consultadeCortesia2> vw_consultadeCortesia2
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_consultadeCortesia2>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_consultafactura> vw_consultafactura
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_consultafactura>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_consultafactura2> vw_consultafactura2
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_consultafactura2>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_DatosPlanReserva> vw_DatosPlanReserva
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_DatosPlanReserva>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_DatosRecibo> vw_DatosRecibo
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_DatosRecibo>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_DatosReserva> vw_DatosReserva
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_DatosReserva>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_ListaActividadesModCom> vw_ListaActividadesModCom
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_ListaActividadesModCom>();
          }
        }
        
        /// <summary>
        /// Rows read through a vw_ table are tracked like entity rows when the type maps a primary
        /// key, so two reads of the same key return the same object.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_ListaClase> vw_ListaClase
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_ListaClase>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_ListaClientesModCom> vw_ListaClientesModCom
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_ListaClientesModCom>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_ListaPlanesClase> vw_ListaPlanesClase
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_ListaPlanesClase>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_ListaProfesores> vw_ListaProfesores
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_ListaProfesores>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_ListaReservas> vw_ListaReservas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_ListaReservas>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_VisitorsList> vw_VisitorsList
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_VisitorsList>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_VisitsList> vw_VisitsList
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_VisitsList>();
          }
        }
        
        /// <summary>
        /// The vw-prefixed accessors without an underscore follow the same pattern as the vw_ ones.
        /// Only the type names differ.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.vwClientesConPlanVigente> vwClientesConPlanVigente
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vwClientesConPlanVigente>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vwClientesCortesiasVigentes> vwClientesCortesiasVigentes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vwClientesCortesiasVigentes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vwClientesExtraCortesiasTiqueterasVigentes> vwClientesExtraCortesiasTiqueterasVigentes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vwClientesExtraCortesiasTiqueterasVigentes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vwClientesExtraFacturasTiqueterasVigentes> vwClientesExtraFacturasTiqueterasVigentes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vwClientesExtraFacturasTiqueterasVigentes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vwClientesPlanVigenteGim> vwClientesPlanVigenteGim
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vwClientesPlanVigenteGim>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vwEmpleadosClientes> vwEmpleadosClientes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vwEmpleadosClientes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vwEmpleadosCortesiasVigentes> vwEmpleadosCortesiasVigentes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vwEmpleadosCortesiasVigentes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vwVisitantesVigentes> vwVisitantesVigentes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vwVisitantesVigentes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_HorariosClase> vw_HorariosClase
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_HorariosClase>();
          }
        }
        
        /// <summary>
        /// Entries added to this table become INSERT statements at SubmitChanges, one per queued
        /// object.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.LogAppMobile> LogAppMobile
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.LogAppMobile>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblRutinas> tblRutinas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblRutinas>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_cambio_sucursal> gim_cambio_sucursal
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_cambio_sucursal>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_bloqueo_citas> gim_bloqueo_citas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_bloqueo_citas>();
          }
        }
        
        /// <summary>
        /// tblCitas and gim_bloqueo_citas are separate entity types. Booking checks against both
        /// need a query or a join over both tables.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblCitas> tblCitas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblCitas>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.BoneStructure> BoneStructure
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.BoneStructure>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.vw_ListaMisReservas> vw_ListaMisReservas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.vw_ListaMisReservas>();
          }
        }
        
        /// <summary>
        /// Gym_User_Social_Network and Gym_Social_Networks are separate entity types, usually
        /// combined with an explicit join when both are needed.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.Gym_User_Social_Network> Gym_User_Social_Network
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Gym_User_Social_Network>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.Gym_Social_Networks> Gym_Social_Networks
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Gym_Social_Networks>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblApplications> tblApplications
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblApplications>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblPlatforms> tblPlatforms
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblPlatforms>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.AppCustomMsg> AppCustomMsg
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.AppCustomMsg>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.AppCustomHeaders> AppCustomHeaders
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.AppCustomHeaders>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.AppTemplates> AppTemplates
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.AppTemplates>();
          }
        }
        
        /// <summary>
        /// tblVersion is a different type from tblversionBD_ above. The names differ in case and
        /// suffix, and C# treats them as unrelated.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblVersion> tblVersion
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblVersion>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.ProfilesAllowCourtesies> ProfilesAllowCourtesies
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ProfilesAllowCourtesies>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.Professional_replacement_in_classes> Professional_replacement_in_classes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Professional_replacement_in_classes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.SalesConsolidatedConcepts> SalesConsolidatedConcepts
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.SalesConsolidatedConcepts>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConsultationReferred> ConsultationReferred
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConsultationReferred>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.BeneficioPlan> BeneficioPlan
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.BeneficioPlan>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.ClassificationAditionalPayment> ClassificationAditionalPayment
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ClassificationAditionalPayment>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.TaxCategory> TaxCategory
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.TaxCategory>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.TaxType> TaxType
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.TaxType>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.TypePerson> TypePerson
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.TypePerson>();
          }
        }
        
        /// <summary>
        /// Large text or XML members of this entity are loaded with every selected row. Listing
        /// many rows without projecting those members away moves a lot of data.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.InvoiceXML> InvoiceXML
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.InvoiceXML>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConceptCreditNote> ConceptCreditNote
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConceptCreditNote>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.ElectronicState> ElectronicState
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ElectronicState>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.CreditNoteDetail> CreditNoteDetail
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.CreditNoteDetail>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.Tablets> Tablets
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Tablets>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.TabletForms> TabletForms
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.TabletForms>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.TabletConfiguration> TabletConfiguration
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.TabletConfiguration>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_ConfigCuentasContables> gim_ConfigCuentasContables
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_ConfigCuentasContables>();
          }
        }
        
        /// <summary>
        /// Inserts here go through InsertOnSubmit like every other table. Two contexts inserting at
        /// the same time do not see each other's pending rows.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ClassAttendance> ClassAttendance
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ClassAttendance>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.Configuration_Contracts_Quiosco> Configuration_Contracts_Quiosco
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Configuration_Contracts_Quiosco>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.ContractDetail_PreInvoice> ContractDetail_PreInvoice
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ContractDetail_PreInvoice>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.MovementsTables> MovementsTables
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.MovementsTables>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_planes_paquete> gim_planes_paquete
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_planes_paquete>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.PreInvoice> PreInvoice
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.PreInvoice>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.ReactivatedInvoices> ReactivatedInvoices
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ReactivatedInvoices>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_listanegra> gim_listanegra
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_listanegra>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_ajustar> gim_ajustar
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_ajustar>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.HistoricalRecurringCharges> HistoricalRecurringCharges
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.HistoricalRecurringCharges>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.AccountTypes> AccountTypes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.AccountTypes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.LogDebitAccount> LogDebitAccount
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.LogDebitAccount>();
          }
        }
        
        /// <summary>
        /// The MedicalConsultationDetail accessors from here are four separate entity types. They
        /// share nothing through the context beyond any associations declared on the classes.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.MedicalConsultationDetailDoctor> MedicalConsultationDetailDoctor
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.MedicalConsultationDetailDoctor>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.MedicalConsultationDetailPhysiotherapist> MedicalConsultationDetailPhysiotherapist
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.MedicalConsultationDetailPhysiotherapist>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.MedicalConsultationDetailEvaluator> MedicalConsultationDetailEvaluator
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.MedicalConsultationDetailEvaluator>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.MedicalConsultationDetailNutritionist> MedicalConsultationDetailNutritionist
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.MedicalConsultationDetailNutritionist>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.Dataphone_providers> Dataphone_providers
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Dataphone_providers>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_EmpleadosConsecutivo> gim_EmpleadosConsecutivo
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_EmpleadosConsecutivo>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.User_Branches_Entry> User_Branches_Entry
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.User_Branches_Entry>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.DialTypes> DialTypes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.DialTypes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.TerminalTypes> TerminalTypes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.TerminalTypes>();
          }
        }
        
        /// <summary>
        /// Card-related rows read here are held in the context's cache until the context is
        /// disposed, like rows from any other table.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.ClientCards> ClientCards
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ClientCards>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_MaestroInterfacesContables> gim_MaestroInterfacesContables
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_MaestroInterfacesContables>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_InterfacesContables> gim_InterfacesContables
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_InterfacesContables>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.MedicalConsultation> MedicalConsultation
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.MedicalConsultation>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_mensajes_cliente> gim_mensajes_cliente
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_mensajes_cliente>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.AppLogPushNotifications> AppLogPushNotifications
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.AppLogPushNotifications>();
          }
        }
        
        /// <summary>
        /// The gim_ nutrition-related accessors from here on are independent tables. Loading a
        /// whole plan means querying or joining each table it needs.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_dietDay> gim_dietDay
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_dietDay>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_feedingSessionDetail> gim_feedingSessionDetail
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_feedingSessionDetail>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_feedingSessions> gim_feedingSessions
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_feedingSessions>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_feedingPlan> gim_feedingPlan
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_feedingPlan>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_foodDetail> gim_foodDetail
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_foodDetail>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_foodDetailDiet> gim_foodDetailDiet
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_foodDetailDiet>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_foodMeasurements> gim_foodMeasurements
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_foodMeasurements>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_foods> gim_foods
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_foods>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_foodTypeDetail> gim_foodTypeDetail
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_foodTypeDetail>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_foodTypes> gim_foodTypes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_foodTypes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_menuDetailDiet> gim_menuDetailDiet
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_menuDetailDiet>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_nutritionGuide> gim_nutritionGuide
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_nutritionGuide>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_nutritionMenus> gim_nutritionMenus
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_nutritionMenus>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_nutritionPatientTypes> gim_nutritionPatientTypes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_nutritionPatientTypes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_nutritionRecomendationDetail> gim_nutritionRecomendationDetail
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_nutritionRecomendationDetail>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_nutritionRecomendations> gim_nutritionRecomendations
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_nutritionRecomendations>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_objetivesFeedingPlanDetail> gim_objetivesFeedingPlanDetail
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_objetivesFeedingPlanDetail>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_portionTypes> gim_portionTypes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_portionTypes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_performFields> gim_performFields
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_performFields>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_performFieldDetail> gim_performFieldDetail
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_performFieldDetail>();
          }
        }
        
        /// <summary>
        /// Token rows are compared by their mapped key. A stale token object in a long-lived
        /// context keeps its old values until Refresh is called.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.TokenApp> TokenApp
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.TokenApp>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_canceledForTemperature> gim_canceledForTemperature
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_canceledForTemperature>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_biosecurityQuestions> gim_biosecurityQuestions
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_biosecurityQuestions>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_canceledForPositiveAnswer> gim_canceledForPositiveAnswer
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_canceledForPositiveAnswer>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_biosecuritySurvey> gim_biosecuritySurvey
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_biosecuritySurvey>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_biosecurityQuestionsDetail> gim_biosecurityQuestionsDetail
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_biosecurityQuestionsDetail>();
          }
        }
        
        /// <summary>
        /// gim_codigosQr is queried like any other table. Lookups by code use SQL parameters and
        /// the column's collation.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_codigosQr> gim_codigosQr
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_codigosQr>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_companyResponsabilities> gim_companyResponsabilities
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_companyResponsabilities>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.TechnologicalSupplier> TechnologicalSupplier
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.TechnologicalSupplier>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.CharlasYSesiones> CharlasYSesiones
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.CharlasYSesiones>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.CharlasYSesionesVistas> CharlasYSesionesVistas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.CharlasYSesionesVistas>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.AppConfiguration> AppConfiguration
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.AppConfiguration>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.Aliados> Aliados
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Aliados>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.AliadosCalificacion> AliadosCalificacion
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.AliadosCalificacion>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.AliadosCategoria> AliadosCategoria
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.AliadosCategoria>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.AliadosXCategoria> AliadosXCategoria
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.AliadosXCategoria>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.AliadosXFotos> AliadosXFotos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.AliadosXFotos>();
          }
        }
        
        /// <summary>
        /// Reading configuration rows here once per request keeps them current. Keeping them in a
        /// long-lived context hides later changes.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_dian> gim_dian
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_dian>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.ConfiguracionPTSIIGO> ConfiguracionPTSIIGO
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.ConfiguracionPTSIIGO>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_ConfigCodigo_Nota_Creditos> gim_ConfigCodigo_Nota_Creditos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_ConfigCodigo_Nota_Creditos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_terminos_sistema> gim_terminos_sistema
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_terminos_sistema>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_terminos_sistema_reemplazo> gim_terminos_sistema_reemplazo
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_terminos_sistema_reemplazo>();
          }
        }
        
        /// <summary>
        /// Changes to invoice-like rows through this table and gim_detalle_factura further below
        /// commit together only when both go out in the same SubmitChanges.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_cobro_factura> gim_cobro_factura
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_cobro_factura>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_ModCom_Det> gim_ModCom_Det
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_ModCom_Det>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_plataformasSMS> gim_plataformasSMS
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_plataformasSMS>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_servidor_correo> gim_servidor_correo
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_servidor_correo>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_Formato_Correo> gim_Formato_Correo
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_Formato_Correo>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_zonas_horarias> gim_zonas_horarias
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_zonas_horarias>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_names_ventanas_app> gim_names_ventanas_app
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_names_ventanas_app>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_ventanas_app_reemplazo> gim_ventanas_app_reemplazo
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_ventanas_app_reemplazo>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.PEL_Transaccion> PEL_Transaccion
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.PEL_Transaccion>();
          }
        }
        
        /// <summary>
        /// Notification rows queued with InsertOnSubmit are sent at SubmitChanges. Failing before
        /// that discards them together with the context.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_centro_notificaciones> gim_centro_notificaciones
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_centro_notificaciones>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.PEL_SUSCRIPCION_MERCADO_PAGO> PEL_SUSCRIPCION_MERCADO_PAGO
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.PEL_SUSCRIPCION_MERCADO_PAGO>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_configuracion_ingreso> gim_configuracion_ingreso
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_configuracion_ingreso>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.LogPostWompi> LogPostWompi
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.LogPostWompi>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_clientes_especiales> gim_clientes_especiales
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_clientes_especiales>();
          }
        }
        
        /// <summary>
        /// gim_empleados rows can also be changed by the spEmpleados wrapper below. Objects already
        /// read here do not see those changes until refreshed.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_empleados> gim_empleados
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_empleados>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_huellas> gim_huellas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_huellas>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.PEL_Tokens> PEL_Tokens
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.PEL_Tokens>();
          }
        }
        
        /// <summary>
        /// Every gym code query passes through whichever connection the constructor picked. Rows
        /// read here come from that one database only.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_gimnasio> gim_gimnasio
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_gimnasio>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_Campanas_Det> gim_Campanas_Det
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_Campanas_Det>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.PEL_TransaccionDetalle> PEL_TransaccionDetalle
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.PEL_TransaccionDetalle>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_Campanas> gim_Campanas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_Campanas>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.DebitAccount> DebitAccount
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.DebitAccount>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_empresasclientes_DetalleCobroAdicional> gim_empresasclientes_DetalleCobroAdicional
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_empresasclientes_DetalleCobroAdicional>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_planes_usuario_especiales_Detalle> gim_planes_usuario_especiales_Detalle
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_planes_usuario_especiales_Detalle>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.AccountDebitAccount> AccountDebitAccount
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.AccountDebitAccount>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_ModCom_Categoria_Campanias_CRM> gim_ModCom_Categoria_Campanias_CRM
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_ModCom_Categoria_Campanias_CRM>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_ModCom_Motivos_Seguimiento_CRM> gim_ModCom_Motivos_Seguimiento_CRM
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_ModCom_Motivos_Seguimiento_CRM>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_ModComProgramActividad> gim_ModComProgramActividad
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_ModComProgramActividad>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_ModCom_Enc> gim_ModCom_Enc
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_ModCom_Enc>();
          }
        }
        
        /// <summary>
        /// Bank and PEL_Lista_Bancos are separate entity types, and each accessor reads only its
        /// own table.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.Bank> Bank
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Bank>();
          }
        }
        
        /// <summary>
        /// gim_ciudades and City are separate entity types, as are gim_barrios and CityArea. Each
        /// accessor reads only its own table.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_ciudades> gim_ciudades
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_ciudades>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_barrios> gim_barrios
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_barrios>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Maestro_Zonas_X_Terminal> tbl_Maestro_Zonas_X_Terminal
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Maestro_Zonas_X_Terminal>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Maestro_Zonas> tbl_Maestro_Zonas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Maestro_Zonas>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Maestro_Uso_de_comprobantes> tbl_Maestro_Uso_de_comprobantes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Maestro_Uso_de_comprobantes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Maestro_Impuestos> tbl_Maestro_Impuestos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Maestro_Impuestos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Maestro_Cuentas_de_libro_mayor> tbl_Maestro_Cuentas_de_libro_mayor
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Maestro_Cuentas_de_libro_mayor>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Maestro_Condiciones_de_pago> tbl_Maestro_Condiciones_de_pago
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Maestro_Condiciones_de_pago>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.TaxSystem> TaxSystem
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.TaxSystem>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblPaises> tblPaises
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblPaises>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_motivos> gim_motivos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_motivos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_formas_pago> gim_formas_pago
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_formas_pago>();
          }
        }

        /// <summary>
        /// The indentation of this accessor differs from its neighbors, but it behaves the same:
        /// one GetTable call per read, cached per context.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_detalle_factura> gim_detalle_factura
        {
            get
            {
                return this.GetTable<NorriVo.Core.DAL.gim_detalle_factura>();
            }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_planes_sucursal_ingreso> gim_planes_sucursal_ingreso
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_planes_sucursal_ingreso>();
          }
        }

        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_departamentos> gim_departamentos
        {
            get
            {
                return this.GetTable<NorriVo.Core.DAL.gim_departamentos>();
            }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_planes_sucursal> gim_planes_sucursal
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_planes_sucursal>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.Terminal> Terminal
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Terminal>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Maestro_Localidades> tbl_Maestro_Localidades
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Maestro_Localidades>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_empresasclientes> gim_empresasclientes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_empresasclientes>();
          }
        }
        
        /// <summary>
        /// gim_planes_usuario_Detalle and gim_planes_usuario_especiales_Detalle are separate entity
        /// types. Changes through one accessor do not touch the other's rows.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_planes_usuario_Detalle> gim_planes_usuario_Detalle
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_planes_usuario_Detalle>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_planes_usuario_especiales> gim_planes_usuario_especiales
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_planes_usuario_especiales>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblConfiguracion_Periodos_Prorrateo_Det> tblConfiguracion_Periodos_Prorrateo_Det
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblConfiguracion_Periodos_Prorrateo_Det>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblConfiguracion_Periodos_Prorrateo_Enc> tblConfiguracion_Periodos_Prorrateo_Enc
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblConfiguracion_Periodos_Prorrateo_Enc>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.CreditNote> CreditNote
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.CreditNote>();
          }
        }
        
        /// <summary>
        /// gim_entradas_usuarios and gim_entradas_usuarios_Historico above are separate types, so
        /// reading both means two queries or an explicit union.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_entradas_usuarios> gim_entradas_usuarios
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_entradas_usuarios>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblConfiguracion_Programa_Puntos> tblConfiguracion_Programa_Puntos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblConfiguracion_Programa_Puntos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det> tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblConfiguracion_Programa_Puntos_Sedes_Det> tblConfiguracion_Programa_Puntos_Sedes_Det
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblConfiguracion_Programa_Puntos_Sedes_Det>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblPrograma_Puntos_Encabezado> tblPrograma_Puntos_Encabezado
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblPrograma_Puntos_Encabezado>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblPrograma_Puntos_Detalle> tblPrograma_Puntos_Detalle
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblPrograma_Puntos_Detalle>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblRangoEdades> tblRangoEdades
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblRangoEdades>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblResultadoEvaluacion> tblResultadoEvaluacion
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblResultadoEvaluacion>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblConfiguracionAptitud_Det> tblConfiguracionAptitud_Det
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblConfiguracionAptitud_Det>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblConfiguracionAptitud_Enc> tblConfiguracionAptitud_Enc
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblConfiguracionAptitud_Enc>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblHistorico_EvaluacionAF> tblHistorico_EvaluacionAF
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblHistorico_EvaluacionAF>();
          }
        }
        
        /// <summary>
        /// gim_planes_usuario rows can also be written by the plan stored procedure wrappers below.
        /// Objects already tracked here keep their old values until refreshed.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_planes_usuario> gim_planes_usuario
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_planes_usuario>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Maestro_Unidad_Medida> tbl_Maestro_Unidad_Medida
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Maestro_Unidad_Medida>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Maestro_Denominacion_Moneda> tbl_Maestro_Denominacion_Moneda
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Maestro_Denominacion_Moneda>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Caja_Detalle_Efectivo> tbl_Caja_Detalle_Efectivo
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Caja_Detalle_Efectivo>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Caja_Movimientos> tbl_Caja_Movimientos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Caja_Movimientos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Caja_Detalle_OtrosPagos> tbl_Caja_Detalle_OtrosPagos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Caja_Detalle_OtrosPagos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_gastos> gim_gastos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_gastos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblHistorico_Pesajes> tblHistorico_Pesajes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblHistorico_Pesajes>();
          }
        }
        
        /// <summary>
        /// The tbl_Caja accessors are separate tables. Keeping their totals consistent requires
        /// changing them in one SubmitChanges or one transaction.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Caja_Control> tbl_Caja_Control
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Caja_Control>();
          }
        }
        
        /// <summary>
        /// Visitors, Visit and vw_VisitorsList are three distinct types with their own accessors.
        /// Rows from one do not appear through another.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.Visitors> Visitors
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.Visitors>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Maestro_Regimen_Fiscal> tbl_Maestro_Regimen_Fiscal
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Maestro_Regimen_Fiscal>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Maestro_Procedencia> tbl_Maestro_Procedencia
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Maestro_Procedencia>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Maestro_Proveedor> tbl_Maestro_Proveedor
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Maestro_Proveedor>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Maestro_Tipo_Identificaciones_Productos> tbl_Maestro_Tipo_Identificaciones_Productos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Maestro_Tipo_Identificaciones_Productos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Maestro_Metodos_Pago> tbl_Maestro_Metodos_Pago
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Maestro_Metodos_Pago>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Maestro_Productos_Servicios> tbl_Maestro_Productos_Servicios
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Maestro_Productos_Servicios>();
          }
        }
        
        /// <summary>
        /// gim_sucursales rows read once are reused from the identity cache on later reads by the
        /// same context, even if the database changed.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_sucursales> gim_sucursales
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_sucursales>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_empresas> gim_empresas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_empresas>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblDocumentosSoporte_Configuracion> tblDocumentosSoporte_Configuracion
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblDocumentosSoporte_Configuracion>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblRutinasClientes> tblRutinasClientes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblRutinasClientes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblDocumentosSoporte_DescuentosRecargos> tblDocumentosSoporte_DescuentosRecargos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblDocumentosSoporte_DescuentosRecargos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblDocumentosSoporte_Detalles> tblDocumentosSoporte_Detalles
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblDocumentosSoporte_Detalles>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblDocumentosSoporte> tblDocumentosSoporte
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblDocumentosSoporte>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblDiasSinVigenciaPlan> tblDiasSinVigenciaPlan
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblDiasSinVigenciaPlan>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblConfiguracion_FirmaContratosAcceso> tblConfiguracion_FirmaContratosAcceso
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblConfiguracion_FirmaContratosAcceso>();
          }
        }
        
        /// <summary>
        /// gim_clientes rows can also change through spActualizarClientesDeNetAWeb and
        /// spInsertarClientesRALTEROToSYLATO below. Tracked objects keep their cached values until
        /// refreshed.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_clientes> gim_clientes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_clientes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_cobros_adicionales> gim_cobros_adicionales
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_cobros_adicionales>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Caja_Empleado> tbl_Caja_Empleado
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Caja_Empleado>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblAlertas_Automatizadas_LogErrores> tblAlertas_Automatizadas_LogErrores
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblAlertas_Automatizadas_LogErrores>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblAlertas_Automatizadas_LogProcesos> tblAlertas_Automatizadas_LogProcesos
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblAlertas_Automatizadas_LogProcesos>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblArchivos_HistoriaClinica> tblArchivos_HistoriaClinica
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblArchivos_HistoriaClinica>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblConfiguracionAlertas> tblConfiguracionAlertas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblConfiguracionAlertas>();
          }
        }
        
        /// <summary>
        /// gim_pqrs, gim_pqrs_mensaje and gim_pqrs_tipo_caso are separate entity types, joined
        /// explicitly or through declared associations.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_pqrs> gim_pqrs
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_pqrs>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_pqrs_mensaje> gim_pqrs_mensaje
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_pqrs_mensaje>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_pqrs_tipo_caso> gim_pqrs_tipo_caso
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_pqrs_tipo_caso>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Opciones_APP_Activas> tbl_Opciones_APP_Activas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Opciones_APP_Activas>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Opciones_APP> tbl_Opciones_APP
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Opciones_APP>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Pantallas_APP> tbl_Pantallas_APP
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Pantallas_APP>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Pantallas_APP_Activas> tbl_Pantallas_APP_Activas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Pantallas_APP_Activas>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.tbl_Sedes_APP_Activas> tbl_Sedes_APP_Activas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tbl_Sedes_APP_Activas>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_clases> gim_clases
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_clases>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_reservas> gim_reservas
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_reservas>();
          }
        }
        
        /// <summary>
        /// gim_planes and gim_planes_sucursal are distinct entity types. Filtering plans per branch
        /// requires querying or joining gim_planes_sucursal.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_planes> gim_planes
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_planes>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_usuarios> gim_usuarios
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_usuarios>();
          }
        }
        
        public System.Data.Linq.Table<NorriVo.Core.DAL.AppStreamingClass> AppStreamingClass
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.AppStreamingClass>();
          }
        }
        
        /// <summary>
        /// tblConfiguracion is read like any other table. The context adds no caching beyond the
        /// usual identity cache per row.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.tblConfiguracion> tblConfiguracion
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.tblConfiguracion>();
          }
        }
        
        /// <summary>
        /// This is the last table accessor. The members that follow are stored procedure and
        /// function wrappers, and they do not go through the identity cache.
        /// </summary>
        public System.Data.Linq.Table<NorriVo.Core.DAL.gim_congelacion_solicitud> gim_congelacion_solicitud
        {
          get
          {
            return this.GetTable<NorriVo.Core.DAL.gim_congelacion_solicitud>();
          }
        }
        
        /// <summary>
        /// The Function attribute's Name, dbo.listarPasosRegistroWeb, is the command text.
        /// IsComposable is left false, so the call runs as a stored procedure and cannot be
        /// embedded in a LINQ query.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.listarPasosRegistroWeb")]
        public ISingleResult<listarPasosRegistroWebResult> listarPasosRegistroWeb([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idGimnasio)
        {
            // GetCurrentMethod hands ExecuteMethodCall this wrapper's own MethodInfo, and the
            // Function and Parameter attributes are read from it. The values that follow must line
            // up one for one with the declared parameters, and a null idGimnasio is sent as SQL
            // NULL.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), idGimnasio);
            // The procedure runs inside ExecuteMethodCall, but its rows are read lazily. The
            // result can be enumerated only once and a second pass throws
            // InvalidOperationException, so callers that need the rows twice should copy them with
            // ToList.
            return ((ISingleResult<listarPasosRegistroWebResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// Arguments bind to the declared parameters in order, cdgimnasio then horarioID. Both are
        /// ints, so swapping them at the call site compiles and sends each value to the other SQL
        /// parameter.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Pa_ReservasCorreoCambioHorario")]
        public ISingleResult<Pa_ReservasCorreoCambioHorarioResult> Pa_ReservasCorreoCambioHorario([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdgimnasio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> horarioID)
        {
            // While this result is being read, the open reader keeps the context's connection
            // busy. Without multiple active result sets, starting another command on the same
            // context before finishing fails.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), cdgimnasio, horarioID);
            // ISingleResult also exposes ReturnValue, the procedure's integer RETURN value. It is
            // IDisposable, so disposing it releases the reader when a caller stops early.
            return ((ISingleResult<Pa_ReservasCorreoCambioHorarioResult>)(result.ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_actualizarDocumento")]
        public int sp_actualizarDocumento([global::System.Data.Linq.Mapping.ParameterAttribute(Name="IdentifiAnt", DbType="VarChar(15)")] string identifiAnt, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IdentifiNew", DbType="VarChar(15)")] string identifiNew, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GIMNASIO", DbType="Int")] System.Nullable<int> gIMNASIO)
        {
            // The two identification strings are declared VarChar(15) and the gym code Int. A null
            // for any of them reaches the procedure as NULL.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), identifiAnt, identifiNew, gIMNASIO);
            // With an int return type, ReturnValue holds the procedure's RETURN value, not a count
            // of affected rows. A procedure that ends without a RETURN statement yields 0.
            return ((int)(result.ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_ConsultarEstadosClientesAcademiaDeDanza")]
        public ISingleResult<sp_ConsultarEstadosClientesAcademiaDeDanzaResult> sp_ConsultarEstadosClientesAcademiaDeDanza([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdhorario_clase, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idClase, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdGimnasio)
        {
            // The three ids go in the order cdhorario_clase, idClase, cdGimnasio, each as Int or
            // as NULL.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), cdhorario_clase, idClase, cdGimnasio);
            // ISingleResult exposes only the first result set. Any further result sets the
            // procedure produces are not reachable through this wrapper.
            return ((ISingleResult<sp_ConsultarEstadosClientesAcademiaDeDanzaResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// The only input is cedula as VarChar(15). Passing null sends NULL rather than an empty
        /// string, and the procedure may treat the two differently.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_dias_plan")]
        public ISingleResult<sp_dias_planResult> sp_dias_plan([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string cedula)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), cedula);
            // The command has already run by the time ExecuteMethodCall returns. Only reading the
            // rows is deferred until the caller enumerates.
            return ((ISingleResult<sp_dias_planResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// Every argument here travels as text: the report name as VarChar(50), the gym and branch
        /// codes as VarChar(5), and the dates as VarChar(15). A gym code 12 is passed as "12", and
        /// the date strings arrive in whatever format the caller produced, leaving parsing to the
        /// procedure.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_Informes")]
        public int sp_Informes([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Informe", DbType="VarChar(50)")] string informe, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(5)")] string cdgimnasio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(5)")] string cdsucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FechaDesde", DbType="VarChar(15)")] string fechaDesde, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FechaHasta", DbType="VarChar(15)")] string fechaHasta)
        {
            // Name overrides map informe to @Informe, fechaDesde to @FechaDesde and fechaHasta to
            // @FechaHasta. The codes cdgimnasio and cdsucursal keep their C# names.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), informe, cdgimnasio, cdsucursal, fechaDesde, fechaHasta);
            // Only the integer RETURN value comes back. Rows the procedure selects are not
            // returned through this int-typed wrapper.
            return ((int)(result.ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_ModComActivAutomEnviosMasivos")]
        public ISingleResult<sp_ModComActivAutomEnviosMasivosResult> sp_ModComActivAutomEnviosMasivos([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string strTipoAccion, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IntID", DbType="Int")] System.Nullable<int> intID, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(MAX)")] string strresultado)
        {
            // Arguments go in the order strTipoAccion, intID, strresultado, which is the same
            // order in which the Parameter attributes are declared.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), strTipoAccion, intID, strresultado);
            return ((ISingleResult<sp_ModComActivAutomEnviosMasivosResult>)(result.ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_ModComAlertasActividades")]
        public ISingleResult<sp_ModComAlertasActividadesResult> sp_ModComAlertasActividades([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string strTipoAccion, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IntID", DbType="Int")] System.Nullable<int> intID)
        {
            // The two arguments follow declaration order, and a null intID is sent as NULL.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), strTipoAccion, intID);
            return ((ISingleResult<sp_ModComAlertasActividadesResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// In this wrapper strTipoAccion is declared VarChar(20), narrower than the VarChar(50)
        /// used by the two ModCom wrappers above.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_ModComEjecucionesAutomaticas")]
        public int sp_ModComEjecucionesAutomaticas([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(20)")] string strTipoAccion, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intCodEstadoIncumplido)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), strTipoAccion, intCodEstadoIncumplido);
            // The caller gets only the RETURN value. How many rows changed is not reported unless
            // the procedure encodes it there.
            return ((int)(result.ReturnValue));
        }
        
        /// <summary>
        /// The three ModCom report wrappers share one shape: DateTime start, DateTime end, Int gym
        /// code. SQL DateTime begins in 1753, so DateTime.MinValue as a start date fails with an
        /// overflow before the procedure runs.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_ModComRptClientesRetirados")]
        public ISingleResult<sp_ModComRptClientesRetiradosResult> sp_ModComRptClientesRetirados([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdgimnasio)
        {
            // Both dates are sent as given, time of day included. Whether the end date is
            // inclusive is decided inside the procedure.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), dtmFechaInicial, dtmFechaFinal, cdgimnasio);
            return ((ISingleResult<sp_ModComRptClientesRetiradosResult>)(result.ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_ModComRptCompromIncumplidos")]
        public ISingleResult<sp_ModComRptCompromIncumplidosResult> sp_ModComRptCompromIncumplidos([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdgimnasio)
        {
            // Same three arguments in the same order as sp_ModComRptClientesRetirados above.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), dtmFechaInicial, dtmFechaFinal, cdgimnasio);
            return ((ISingleResult<sp_ModComRptCompromIncumplidosResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// Same parameter shape as the two report wrappers above; only the procedure name and the
        /// row type differ.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_ModComRptPresupuestoVentas")]
        public ISingleResult<sp_ModComRptPresupuestoVentasResult> sp_ModComRptPresupuestoVentas([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdgimnasio)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), dtmFechaInicial, dtmFechaFinal, cdgimnasio);
            return ((ISingleResult<sp_ModComRptPresupuestoVentasResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// One value is forwarded per client field. Several numeric fields, such as faxCliente,
        /// telefonoOficinaCliente, codigoGrupoCliente and documentoViejo, are typed Float and
        /// therefore travel as double.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spActualizarClientesDeNetAWeb")]
        public int spActualizarClientesDeNetAWeb([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idGimnasio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string identificacionCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TipoIdentificacionCliente", DbType="Int")] System.Nullable<int> tipoIdentificacionCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string nombresCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string primerApellidoCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string segundoApellidoCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> fechaNacimientoCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> fechaIngresoCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(500)")] string direccionCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(500)")] string mailCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string telefonoCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string celularCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> faxCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> telefonoOficinaCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(500)")] string nombreALlamarCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string telefonoEmergenciaCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string rhCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> estadoCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> sexoCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> sucursalCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Image")] System.Data.Linq.Binary fotoCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> codigoGrupoCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> sinHuellaCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> diasGraciaCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> codigoComoSupo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> recordarCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> profesionCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> numeroHijosCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(5000)")] string observacionesCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> barrioCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> modificado, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> ultimoVencimiento, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(100)")] string universidadCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(100)")] string epsCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(100)")] string strCampo1, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(100)")] string strCampo2, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(100)")] string strCampo3, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DocumentoViejo", DbType="Float")] System.Nullable<double> documentoViejo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> modificadoReplica, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> hobCodigo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nivingCodigo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> codigoSubgrupo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string fechaLlamada, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> diasGraciaClases, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string ipRegistro, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CodigoPagoLocal", DbType="VarChar(15)")] string codigoPagoLocal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> comercial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> modificadoMedisoft, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NuevoMedisoft", DbType="Bit")] System.Nullable<bool> nuevoMedisoft, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> epsc, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IdReferido", DbType="Float")] System.Nullable<double> idReferido, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string empresasClientes, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Plan", DbType="Int")] System.Nullable<int> plan, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Locker", DbType="Int")] System.Nullable<int> locker, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GrupoFamiliar", DbType="Bit")] System.Nullable<bool> grupoFamiliar, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> envioSMS, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> primeraVezGym, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> entMedicinaPrepa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> medioTransporte, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> estrato, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> registroOnline, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UsoCodigoPagoLocal", DbType="Bit")] System.Nullable<bool> usoCodigoPagoLocal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string identificacionWeb, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> altoRiesgo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> disentimientoVirtual)
        {
            // Values are listed in the same order as the method parameters. A parameter added to
            // the signature must be added at the same position here, or every later value lands on
            // the wrong SQL parameter.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), idGimnasio, identificacionCliente, tipoIdentificacionCliente, nombresCliente, primerApellidoCliente, segundoApellidoCliente, fechaNacimientoCliente, fechaIngresoCliente, direccionCliente, mailCliente, telefonoCliente, celularCliente, faxCliente, telefonoOficinaCliente, nombreALlamarCliente, telefonoEmergenciaCliente, rhCliente, estadoCliente, sexoCliente, sucursalCliente, fotoCliente, codigoGrupoCliente, sinHuellaCliente, diasGraciaCliente, codigoComoSupo, recordarCliente, profesionCliente, numeroHijosCliente, observacionesCliente, barrioCliente, modificado, ultimoVencimiento, universidadCliente, epsCliente, strCampo1, strCampo2, strCampo3, documentoViejo, modificadoReplica, hobCodigo, nivingCodigo, codigoSubgrupo, fechaLlamada, diasGraciaClases, ipRegistro, codigoPagoLocal, comercial, modificadoMedisoft, nuevoMedisoft, epsc, idReferido, empresasClientes, plan, locker, grupoFamiliar, envioSMS, primeraVezGym, entMedicinaPrepa, medioTransporte, estrato, registroOnline, usoCodigoPagoLocal, identificacionWeb, altoRiesgo, disentimientoVirtual);
            // A double represents whole numbers exactly only up to 9,007,199,254,740,992 (2^53). A
            // larger number passed through one of the Float parameters, such as idReferido, loses
            // its low digits.
            return ((int)(result.ReturnValue));
        }
        
        /// <summary>
        /// IsComposable=true marks dbo.spActualizarInformacionGraficos as a function in the mapping
        /// rather than a stored procedure. The wrapper takes no arguments.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spActualizarInformacionGraficos", IsComposable=true)]
        public object spActualizarInformacionGraficos()
        {
            // ReturnValue is returned as a bare object with no cast, so the caller has to know its
            // runtime type and cast it.
            return this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod()))).ReturnValue;
        }
        
        /// <summary>
        /// usuario goes as VarChar(50), and numeroPaso and idGimnasio as Int. The caller gets the
        /// procedure's RETURN value.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spActualizarModificadoNetToWeb")]
        public int spActualizarModificadoNetToWeb([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string usuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> numeroPaso, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idGimnasio)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), usuario, numeroPaso, idGimnasio);
            return ((int)(result.ReturnValue));
        }
        
        /// <summary>
        /// One value is sent per plan column. plusuintturno is SmallInt, so only -32768 to 32767
        /// fit, and plusuformapago is NVarChar(5), the only Unicode text parameter in this list.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spActualizarPlanesUsuarioEspecial")]
        public int spActualizarPlanesUsuarioEspecial([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idgimnasio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> plusuNumeroFact, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> plusuFechaCompra, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string plusuIdentifiCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusuCodigoPlan, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusuTiqDisponible, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> plusuFechaVcto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusudescuento, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> plusuidentifidesc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string plusuusuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> plusuestimpreso, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> plusuestcopia, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> plusuestanulada, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(400)")] string plusudescripcanulada, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> plusufechaanulada, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> plusuusuarioanula, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> plusuavisado, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> plusuvalor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(5)")] string plusuformapago, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> plusuidentifibeca, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plususucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> plusunuevafactura, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> plusuvaloriva, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> plusufechainicio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusucantidad, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusudiascongelados, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusumotivodescuento, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusumodificado, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plususede, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> plusunumerofacttitular, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusuintcantidadtotaltiquetes, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> plusubitEsConvenio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> plusubitCambioPlan, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="SmallInt")] System.Nullable<short> plusuintturno, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusuintfkSucursalPlan, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> boolmodificadoreplica, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusupuntosdisponibles, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusucomnumero, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string plusuempresasclientes, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> plusubitAbonado, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> plusubitBolsaDinero, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> plusucomercial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string plusustrAutorizacion, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> plusubitregistroonline, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> plusufechaautoriza, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> plusuempautoriza, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> plusubitautoriza)
        {
            // boolmodificadoreplica sits between plusuintfkSucursalPlan and plusupuntosdisponibles
            // in both the signature and this argument list. Its different prefix does not change
            // how it binds.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), idgimnasio, plusuNumeroFact, plusuFechaCompra, plusuIdentifiCliente, plusuCodigoPlan, plusuTiqDisponible, plusuFechaVcto, plusudescuento, plusuidentifidesc, plusuusuario, plusuestimpreso, plusuestcopia, plusuestanulada, plusudescripcanulada, plusufechaanulada, plusuusuarioanula, plusuavisado, plusuvalor, plusuformapago, plusuidentifibeca, plususucursal, plusunuevafactura, plusuvaloriva, plusufechainicio, plusucantidad, plusudiascongelados, plusumotivodescuento, plusumodificado, plususede, plusunumerofacttitular, plusuintcantidadtotaltiquetes, plusubitEsConvenio, plusubitCambioPlan, plusuintturno, plusuintfkSucursalPlan, boolmodificadoreplica, plusupuntosdisponibles, plusucomnumero, plusuempresasclientes, plusubitAbonado, plusubitBolsaDinero, plusucomercial, plusustrAutorizacion, plusubitregistroonline, plusufechaautoriza, plusuempautoriza, plusubitautoriza);
            return ((int)(result.ReturnValue));
        }
        
        /// <summary>
        /// Two Int inputs, cdclase then cdgimnasio, and rows typed as
        /// spAsistenciaClientesWebResult.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spAsistenciaClientesWeb")]
        public ISingleResult<spAsistenciaClientesWebResult> spAsistenciaClientesWeb([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdclase, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdgimnasio)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), cdclase, cdgimnasio);
            return ((ISingleResult<spAsistenciaClientesWebResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// The only input is pdet_strIdentificacion as VarChar(15). A null string is sent as NULL.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spCargarClientesTransaccionSinFactura")]
        public ISingleResult<spCargarClientesTransaccionSinFacturaResult> spCargarClientesTransaccionSinFactura([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string pdet_strIdentificacion)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), pdet_strIdentificacion);
            return ((ISingleResult<spCargarClientesTransaccionSinFacturaResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// Every date filter in this wrapper, such as fechainicioinscripcion and
        /// fechafinalactividad, is DbType Date. The time part is dropped, and years from 0001 are
        /// accepted, unlike SQL DateTime.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spCargarDatosModuloComercial")]
        public ISingleResult<spCargarDatosModuloComercialResult> spCargarDatosModuloComercial([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdgimnasio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdsucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> tTipo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> estado, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> sexo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> profesion, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(MAX)")] string empresa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> barrio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> fechainicioinscripcion, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> fechafininscripcion, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> hijosdesde, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> hijohasta, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> hobie, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(MAX)")] string eps, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(MAX)")] string referidos, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> fechanacimientoAno, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> fechanacimientoMes, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> fechanacimientoDia, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(MAX)")] string condicionentrada, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> numeroentradas, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> fechainicialentrada, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> fechafinalentrada, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(MAX)")] string univerisdad, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> planvigente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> grupo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> subgrupo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> diasplanvencido, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> diasplanvencer, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> mensajesdiasatras, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> campana, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> numerofactura, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> fechainicialactividad, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> fechafinalactividad)
        {
            // Any filter can be passed as null to send NULL; what a NULL filter means is decided
            // inside the procedure. The order here must match the declared parameters exactly.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), cdgimnasio, cdsucursal, tTipo, estado, sexo, profesion, empresa, barrio, fechainicioinscripcion, fechafininscripcion, hijosdesde, hijohasta, hobie, eps, referidos, fechanacimientoAno, fechanacimientoMes, fechanacimientoDia, condicionentrada, numeroentradas, fechainicialentrada, fechafinalentrada, univerisdad, planvigente, grupo, subgrupo, diasplanvencido, diasplanvencer, mensajesdiasatras, campana, numerofactura, fechainicialactividad, fechafinalactividad);
            return ((ISingleResult<spCargarDatosModuloComercialResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// intAno, cdGimnasio and intSucursal are all Int. The year comes first here, unlike
        /// spCargarVentasMesGraficos below, which starts with cdGimnasio.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spCargarVentasAnoGrafico")]
        public ISingleResult<spCargarVentasAnoGraficoResult> spCargarVentasAnoGrafico([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intAno, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdGimnasio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intSucursal)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), intAno, cdGimnasio, intSucursal);
            return ((ISingleResult<spCargarVentasAnoGraficoResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// strEmpleado is the only text input, declared VarChar(15), and it comes after the two Int
        /// codes.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spCargarVentasMesGraficos")]
        public ISingleResult<spCargarVentasMesGraficosResult> spCargarVentasMesGraficos([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdGimnasio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intSucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string strEmpleado)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), cdGimnasio, intSucursal, strEmpleado);
            return ((ISingleResult<spCargarVentasMesGraficosResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// idsede is the single Int input. Rows come back as spConsultar_salon_sucuResult.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spConsultar_salon_sucu")]
        public ISingleResult<spConsultar_salon_sucuResult> spConsultar_salon_sucu([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idsede)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), idsede);
            return ((ISingleResult<spConsultar_salon_sucuResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// gim_nit is declared VarChar(50), and the wrapper passes the string through unchanged.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spConsultar_sucursal")]
        public ISingleResult<spConsultar_sucursalResult> spConsultar_sucursal([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string gim_nit)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), gim_nit);
            return ((ISingleResult<spConsultar_sucursalResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// The gym id goes as Int and the client identification as VarChar(15), in that order.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spConsultarClientesSYLATO")]
        public ISingleResult<spConsultarClientesSYLATOResult> spConsultarClientesSYLATO([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idGimnasio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string identificacionCliente)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), idGimnasio, identificacionCliente);
            return ((ISingleResult<spConsultarClientesSYLATOResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// There are no parameters: ExecuteMethodCall receives only the context and this method's
        /// MethodInfo.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spConsultarGimnasios")]
        public ISingleResult<spConsultarGimnasiosResult> spConsultarGimnasios()
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())));
            return ((ISingleResult<spConsultarGimnasiosResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// Four inputs in the order sucursal, plan, cdGimnasio, nit. The first three are Int and
        /// nit is VarChar(20).
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spConsultarValorEmpresaRest")]
        public ISingleResult<spConsultarValorEmpresaRestResult> spConsultarValorEmpresaRest([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> sucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plan, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdGimnasio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(20)")] string nit)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), sucursal, plan, cdGimnasio, nit);
            return ((ISingleResult<spConsultarValorEmpresaRestResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// The same three Int inputs as spConsultarValorEmpresaRest, without nit.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spConsultarValorPlanRest")]
        public ISingleResult<spConsultarValorPlanRestResult> spConsultarValorPlanRest([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> sucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plan, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdGimnasio)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), sucursal, plan, cdGimnasio);
            return ((ISingleResult<spConsultarValorPlanRestResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// Types follow the DbType attributes, not the name prefixes: strFechaNacimiento is
        /// DateTime while strFechaIngreso is VarChar(50). strNroDocumento is VarChar(16) and
        /// bitEstado is Bit.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spEmpleados")]
        public ISingleResult<spEmpleadosResult> spEmpleados([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string strTipoAccion, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(16)")] string strNroDocumento, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intTipoDocumento, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string strNombres, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string strPrimerApellido, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string strSegundoApellido, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> strFechaNacimiento, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string strTelefono, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string strCelular, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string strNroOficina, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string strNroEmergencia, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string strDireccionRecidencia, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intBarrioVive, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string strEmail, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intSexo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string strGrupoSanguineo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intProfesion, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intNroHijos, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intCodigoCargo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> bitEstado, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Image")] System.Data.Linq.Binary imgFoto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string strObservaciones, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string strFechaIngreso, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> dblSueldo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intCodigoContrato, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intModificado, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intSucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string emp_strEmpresa)
        {
            // imgFoto is sent as Image from a Binary, and dblSueldo as Float, so the salary
            // travels as double.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), strTipoAccion, strNroDocumento, intTipoDocumento, strNombres, strPrimerApellido, strSegundoApellido, strFechaNacimiento, strTelefono, strCelular, strNroOficina, strNroEmergencia, strDireccionRecidencia, intBarrioVive, strEmail, intSexo, strGrupoSanguineo, intProfesion, intNroHijos, intCodigoCargo, bitEstado, imgFoto, strObservaciones, strFechaIngreso, dblSueldo, intCodigoContrato, intModificado, intSucursal, emp_strEmpresa);
            return ((ISingleResult<spEmpleadosResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// The argument list below matches spActualizarClientesDeNetAWeb name for name and in the
        /// same order. Only the procedure name differs.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spInsertarClientesRALTEROToSYLATO")]
        public int spInsertarClientesRALTEROToSYLATO([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idGimnasio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string identificacionCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TipoIdentificacionCliente", DbType="Int")] System.Nullable<int> tipoIdentificacionCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string nombresCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string primerApellidoCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string segundoApellidoCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> fechaNacimientoCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> fechaIngresoCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(500)")] string direccionCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(500)")] string mailCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string telefonoCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string celularCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> faxCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> telefonoOficinaCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(500)")] string nombreALlamarCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string telefonoEmergenciaCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string rhCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> estadoCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> sexoCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> sucursalCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Image")] System.Data.Linq.Binary fotoCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> codigoGrupoCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> sinHuellaCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> diasGraciaCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> codigoComoSupo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> recordarCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> profesionCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> numeroHijosCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(5000)")] string observacionesCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> barrioCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> modificado, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> ultimoVencimiento, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(100)")] string universidadCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(100)")] string epsCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(100)")] string strCampo1, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(100)")] string strCampo2, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(100)")] string strCampo3, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DocumentoViejo", DbType="Float")] System.Nullable<double> documentoViejo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> modificadoReplica, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> hobCodigo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> nivingCodigo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> codigoSubgrupo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string fechaLlamada, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> diasGraciaClases, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string ipRegistro, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CodigoPagoLocal", DbType="VarChar(15)")] string codigoPagoLocal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> comercial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> modificadoMedisoft, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NuevoMedisoft", DbType="Bit")] System.Nullable<bool> nuevoMedisoft, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> epsc, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IdReferido", DbType="Float")] System.Nullable<double> idReferido, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string empresasClientes, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Plan", DbType="Int")] System.Nullable<int> plan, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Locker", DbType="Int")] System.Nullable<int> locker, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="GrupoFamiliar", DbType="Bit")] System.Nullable<bool> grupoFamiliar, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> envioSMS, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> primeraVezGym, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> entMedicinaPrepa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> medioTransporte, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> estrato, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> registroOnline, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UsoCodigoPagoLocal", DbType="Bit")] System.Nullable<bool> usoCodigoPagoLocal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string identificacionWeb, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> altoRiesgo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> disentimientoVirtual)
        {
            // sucursalCliente, plan and locker are Int, while codigoGrupoCliente, comercial and
            // idReferido are Float. Moving a value between those groups changes the SQL type sent,
            // not just the value.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), idGimnasio, identificacionCliente, tipoIdentificacionCliente, nombresCliente, primerApellidoCliente, segundoApellidoCliente, fechaNacimientoCliente, fechaIngresoCliente, direccionCliente, mailCliente, telefonoCliente, celularCliente, faxCliente, telefonoOficinaCliente, nombreALlamarCliente, telefonoEmergenciaCliente, rhCliente, estadoCliente, sexoCliente, sucursalCliente, fotoCliente, codigoGrupoCliente, sinHuellaCliente, diasGraciaCliente, codigoComoSupo, recordarCliente, profesionCliente, numeroHijosCliente, observacionesCliente, barrioCliente, modificado, ultimoVencimiento, universidadCliente, epsCliente, strCampo1, strCampo2, strCampo3, documentoViejo, modificadoReplica, hobCodigo, nivingCodigo, codigoSubgrupo, fechaLlamada, diasGraciaClases, ipRegistro, codigoPagoLocal, comercial, modificadoMedisoft, nuevoMedisoft, epsc, idReferido, empresasClientes, plan, locker, grupoFamiliar, envioSMS, primeraVezGym, entMedicinaPrepa, medioTransporte, estrato, registroOnline, usoCodigoPagoLocal, identificacionWeb, altoRiesgo, disentimientoVirtual);
            return ((int)(result.ReturnValue));
        }
        
        /// <summary>
        /// pplusu_numero_fact is declared Int here, while the plan wrappers declare their invoice
        /// number as Float. Values passed here must fit a 32-bit int, at most 2,147,483,647.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spInsertarFacturasCompletas")]
        public int spInsertarFacturasCompletas([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> pintTipoInser, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> pplusu_numero_fact, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> pcdgimnasio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string pplusu_identifi_cliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> pplusu_codigo_plan, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string pplusu_usuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> pplusu_valor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(5)")] string pplusu_forma_pago, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> pplusu_sucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> pplusu_intfkSucursalPlan, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> pplusu_valor_iva, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> pplusu_fecha_inicio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> pplusu_sede, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> pdet_valor_pago, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(32)")] string pdet_comprobante_fp, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> pValorAdi_CI, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string pplusu_empresasclientes)
        {
            // pdet_comprobante_fp is VarChar(32) and pplusu_forma_pago is NVarChar(5).
            // pValorAdi_CI and the value fields travel as double.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), pintTipoInser, pplusu_numero_fact, pcdgimnasio, pplusu_identifi_cliente, pplusu_codigo_plan, pplusu_usuario, pplusu_valor, pplusu_forma_pago, pplusu_sucursal, pplusu_intfkSucursalPlan, pplusu_valor_iva, pplusu_fecha_inicio, pplusu_sede, pdet_valor_pago, pdet_comprobante_fp, pValorAdi_CI, pplusu_empresasclientes);
            return ((int)(result.ReturnValue));
        }
        
        /// <summary>
        /// This list is identical to spActualizarPlanesUsuarioEspecial's except for
        /// plusufkdiacodigo, an Int appended after plusubitautoriza.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spInsertarPlanesEspecialesRALTEROToSYLATO")]
        public int spInsertarPlanesEspecialesRALTEROToSYLATO([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> idgimnasio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> plusuNumeroFact, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> plusuFechaCompra, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string plusuIdentifiCliente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusuCodigoPlan, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusuTiqDisponible, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> plusuFechaVcto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusudescuento, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> plusuidentifidesc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string plusuusuario, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> plusuestimpreso, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> plusuestcopia, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> plusuestanulada, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(400)")] string plusudescripcanulada, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> plusufechaanulada, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> plusuusuarioanula, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> plusuavisado, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> plusuvalor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(5)")] string plusuformapago, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> plusuidentifibeca, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plususucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> plusunuevafactura, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> plusuvaloriva, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> plusufechainicio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusucantidad, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusudiascongelados, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusumotivodescuento, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusumodificado, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plususede, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> plusunumerofacttitular, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusuintcantidadtotaltiquetes, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> plusubitEsConvenio, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> plusubitCambioPlan, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="SmallInt")] System.Nullable<short> plusuintturno, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusuintfkSucursalPlan, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> boolmodificadoreplica, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusupuntosdisponibles, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusucomnumero, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string plusuempresasclientes, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> plusubitAbonado, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> plusubitBolsaDinero, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> plusucomercial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string plusustrAutorizacion, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> plusubitregistroonline, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> plusufechaautoriza, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Float")] System.Nullable<double> plusuempautoriza, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> plusubitautoriza, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> plusufkdiacodigo)
        {
            // plusufkdiacodigo is the last value in both the signature and this list. A call built
            // for the update wrapper has to add it to use this one.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), idgimnasio, plusuNumeroFact, plusuFechaCompra, plusuIdentifiCliente, plusuCodigoPlan, plusuTiqDisponible, plusuFechaVcto, plusudescuento, plusuidentifidesc, plusuusuario, plusuestimpreso, plusuestcopia, plusuestanulada, plusudescripcanulada, plusufechaanulada, plusuusuarioanula, plusuavisado, plusuvalor, plusuformapago, plusuidentifibeca, plususucursal, plusunuevafactura, plusuvaloriva, plusufechainicio, plusucantidad, plusudiascongelados, plusumotivodescuento, plusumodificado, plususede, plusunumerofacttitular, plusuintcantidadtotaltiquetes, plusubitEsConvenio, plusubitCambioPlan, plusuintturno, plusuintfkSucursalPlan, boolmodificadoreplica, plusupuntosdisponibles, plusucomnumero, plusuempresasclientes, plusubitAbonado, plusubitBolsaDinero, plusucomercial, plusustrAutorizacion, plusubitregistroonline, plusufechaautoriza, plusuempautoriza, plusubitautoriza, plusufkdiacodigo);
            return ((int)(result.ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spListaBeneficiarios")]
        public ISingleResult<spListaBeneficiariosResult> spListaBeneficiarios([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdgimnasio, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Nit", DbType="VarChar(50)")] string nit)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), cdgimnasio, nit);
            return ((ISingleResult<spListaBeneficiariosResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// Dates, branch and gym code go in that order. The two DateTime parameters share SQL
        /// DateTime's lower bound of 1753.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spRptCambioFechaVcto")]
        public ISingleResult<spRptCambioFechaVctoResult> spRptCambioFechaVcto([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intSucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdgimnasio)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), dtmFechaInicial, dtmFechaFinal, intSucursal, cdgimnasio);
            return ((ISingleResult<spRptCambioFechaVctoResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// A pair of VarChar(20) user strings, strUsuarioInicial and strUsuarioFinal, sits between
        /// the dates and the branch code.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spRptClientes")]
        public ISingleResult<spRptClientesResult> spRptClientes([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(20)")] string strUsuarioInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(20)")] string strUsuarioFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intSucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdgimnasio)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), dtmFechaInicial, dtmFechaFinal, strUsuarioInicial, strUsuarioFinal, intSucursal, cdgimnasio);
            return ((ISingleResult<spRptClientesResult>)(result.ReturnValue));
        }
        
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spRptClientesConPlan")]
        public ISingleResult<spRptClientesConPlanResult> spRptClientesConPlan([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intSucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> bitIncluirFacturas, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> bitIncluircortesias, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> dcgimnasio)
        {
            // bitIncluirFacturas and bitIncluircortesias are nullable bools sent as Bit. A null is
            // sent as NULL, which is distinct from false.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), dtmFechaInicial, dtmFechaFinal, intSucursal, bitIncluirFacturas, bitIncluircortesias, dcgimnasio);
            return ((ISingleResult<spRptClientesConPlanResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// This wrapper returns int rather than ISingleResult, so the caller sees only the
        /// procedure's RETURN value.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spRptClientesSinPlan")]
        public int spRptClientesSinPlan([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intSucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdgimnasio)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), intSucursal, cdgimnasio);
            return ((int)(result.ReturnValue));
        }
        
        /// <summary>
        /// intPlanInicial and intPlanFinal are a pair of Int values passed between the dates and
        /// the branch and gym codes.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spRptCortesiasXFecha")]
        public ISingleResult<spRptCortesiasXFechaResult> spRptCortesiasXFecha([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intPlanInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intPlanFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intSucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdgimnasio)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), dtmFechaInicial, dtmFechaFinal, intPlanInicial, intPlanFinal, intSucursal, cdgimnasio);
            return ((ISingleResult<spRptCortesiasXFechaResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// Also int-returning: rows the procedure produces do not reach the caller through this
        /// method.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spRptFacturasPorTurnos")]
        public int spRptFacturasPorTurnos([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intSucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdgimnasio)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), dtmFechaInicial, dtmFechaFinal, intSucursal, cdgimnasio);
            return ((int)(result.ReturnValue));
        }
        
        /// <summary>
        /// bitsolonuevos and bitsolorenova are two separate Bit inputs. Each can be true, false or
        /// NULL on its own.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spRptFacturasPorPlanPorGrupo")]
        public ISingleResult<spRptFacturasPorPlanPorGrupoResult> spRptFacturasPorPlanPorGrupo([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intPlanInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intPlanFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> bitsolonuevos, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> bitsolorenova, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intSucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdgimnasio)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), dtmFechaInicial, dtmFechaFinal, intPlanInicial, intPlanFinal, bitsolonuevos, bitsolorenova, intSucursal, cdgimnasio);
            return ((ISingleResult<spRptFacturasPorPlanPorGrupoResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// Four inputs in the common report order: start date, end date, branch, gym code.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spRptFacturasXFecha")]
        public ISingleResult<spRptFacturasXFechaResult> spRptFacturasXFecha([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intSucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdgimnasio)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), dtmFechaInicial, dtmFechaFinal, intSucursal, cdgimnasio);
            return ((ISingleResult<spRptFacturasXFechaResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// Only strUsuarioInicial is taken here, as VarChar(20), with no matching end value.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spRptFacturasXPlanXEmpleado")]
        public ISingleResult<spRptFacturasXPlanXEmpleadoResult> spRptFacturasXPlanXEmpleado([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(20)")] string strUsuarioInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intSucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdgimnasio)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), dtmFechaInicial, dtmFechaFinal, strUsuarioInicial, intSucursal, cdgimnasio);
            return ((ISingleResult<spRptFacturasXPlanXEmpleadoResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// dtmHoraInicial and dtmHoraFinal are SmallDateTime, which holds only 1900-01-01 to
        /// 2079-06-06 and rounds to the minute. A time-only value built on DateTime.MinValue falls
        /// outside that range and fails.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spRptIngresosAdicionales")]
        public ISingleResult<spRptIngresosAdicionalesResult> spRptIngresosAdicionales([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="SmallDateTime")] System.Nullable<System.DateTime> dtmHoraInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="SmallDateTime")] System.Nullable<System.DateTime> dtmHoraFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intSucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdgimnasio)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), dtmFechaInicial, dtmFechaFinal, dtmHoraInicial, dtmHoraFinal, intSucursal, cdgimnasio);
            return ((ISingleResult<spRptIngresosAdicionalesResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// The same four-argument report shape as spRptFacturasXFecha above.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spRptVentasTotalizadoMes")]
        public ISingleResult<spRptVentasTotalizadoMesResult> spRptVentasTotalizadoMes([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intSucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdgimnasio)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), dtmFechaInicial, dtmFechaFinal, intSucursal, cdgimnasio);
            return ((ISingleResult<spRptVentasTotalizadoMesResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// bitIncluirclientes sits between intSucursal and cdgimnasio in the argument order.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spRptVisitantesXFecha")]
        public ISingleResult<spRptVisitantesXFechaResult> spRptVisitantesXFecha([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> dtmFechaFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intSucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> bitIncluirclientes, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> cdgimnasio)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), dtmFechaInicial, dtmFechaFinal, intSucursal, bitIncluirclientes, cdgimnasio);
            return ((ISingleResult<spRptVisitantesXFechaResult>)(result.ReturnValue));
        }
        
        /// <summary>
        /// Both identifications are VarChar(MAX) here, while spReservarCitaMedica below declares a
        /// strIdentificacionPaciente of the same name as VarChar(15). datFechaCita is DbType Date,
        /// so its time part is dropped.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spLimpiarExamenMedicoCliente")]
        public int spLimpiarExamenMedicoCliente([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(MAX)")] string strIdentificacionPaciente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(MAX)")] string strIdentificacionEmpleadoAS, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Date")] System.Nullable<System.DateTime> datFechaCita)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), strIdentificacionPaciente, strIdentificacionEmpleadoAS, datFechaCita);
            return ((int)(result.ReturnValue));
        }
        
        /// <summary>
        /// timHoraInicialCita and timHoraFinalCita are SQL Time values built from TimeSpan, and
        /// they must lie from 00:00:00 up to just under 24:00:00. For example, new TimeSpan(14, 30,
        /// 0) is accepted, but a one-day or negative TimeSpan fails.
        /// </summary>
        [global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.spReservarCitaMedica")]
        public int spReservarCitaMedica([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> bitAtendida, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Bit")] System.Nullable<bool> bitCancelada, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> datFechaCita, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Time")] System.Nullable<System.TimeSpan> timHoraInicialCita, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Time")] System.Nullable<System.TimeSpan> timHoraFinalCita, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intEmpresa, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string strIdentificacionPaciente, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(15)")] string strIdentificacionEmpleado, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> intIdSucursal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> datFechaCreacion, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string strUsuarioCreacion, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string strEstado)
        {
            // bitAtendida and bitCancelada come first, followed by the date, the two times, the
            // company, both identifications, the branch, the creation data and strEstado, exactly
            // as declared.
            IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodBase.GetCurrentMethod())), bitAtendida, bitCancelada, datFechaCita, timHoraInicialCita, timHoraFinalCita, intEmpresa, strIdentificacionPaciente, strIdentificacionEmpleado, intIdSucursal, datFechaCreacion, strUsuarioCreacion, strEstado);
            return ((int)(result.ReturnValue));
        }

        /// <summary>
        /// One AttributeMappingSource is shared by every instance. It caches the model built from
        /// the attributes, so reflecting over the entity types happens once per mapped context
        /// type. Static fields are set before any instance constructor runs, so the base calls
        /// above receive it even though it is declared last.
        /// </summary>
        private static System.Data.Linq.Mapping.MappingSource mappingSource = new System.Data.Linq.Mapping.AttributeMappingSource();
	}
}
