/*
 * Maps each dbo.Visitors row to one object holding identity text, names, contact data, dates,
 * several integer codes, bit flags and two binary images. Every setter compares the new value with
 * the stored field and acts only when they differ: it runs its OnXChanging hook, raises
 * PropertyChanging, writes the field, raises PropertyChanged with the property's name, and runs
 * its OnXChanged hook. The DataContext relies on PropertyChanging to snapshot original values, so
 * writing the private fields directly bypasses change tracking. The key vis_intPK is not
 * database-generated, so callers must assign it before an insert.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Visitors")]
	public partial class Visitors : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// This instance is allocated once and reused by every setter. Its empty property name
		/// means a PropertyChanging listener must treat the whole object as about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private bool _bitCarnetCOVID19;
		
		private bool _bitCortesia;
		
		private string _bits_replica;
		
		private int _cdgimnasio;
		
		/// <summary>
		/// The setter stores the array it receives as is, so this field shares the caller's array
		/// instead of holding a copy.
		/// </summary>
		private byte[] _imgCarnetCOVID19;
		
		private bool _vis_bitModified;
		
		private string _vis_CreatedUser;
		
		/// <summary>
		/// A new Visitors object starts at DateTime.MinValue, which is below the smallest value SQL
		/// Server's datetime type accepts, so an insert fails unless this is set first.
		/// </summary>
		private System.DateTime _vis_dtmDateBorn;
		
		private System.DateTime _vis_dtmRegisterDate;
		
		private bool _vis_EntryFingerprint;
		
		private byte[] _vis_imgPhoto;
		
		private int _vis_intBranch;
		
		private int _vis_intEPS;
		
		private int _vis_intGenre;
		
		private int _vis_intPK;
		
		private int _vis_intTypeId;
		
		/// <summary>
		/// Null means no modification date and is written as SQL NULL.
		/// </summary>
		private System.Nullable<System.DateTime> _vis_ModifiedDate;
		
		private string _vis_ModifiedUser;
		
		private string _vis_strAddress;
		
		private string _vis_strEmail;
		
		private string _vis_strFirstLastName;
		
		private string _vis_strName;
		
		private string _vis_strPhone;
		
		private string _vis_strSecondLastName;
		
		private string _vis_strVisitorId;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// A partial hook without a body is removed together with every call to it, so the setters pay
    /// nothing for hooks that are never implemented.
    /// </summary>
    partial void OnCreated();
    partial void OnbitCarnetCOVID19Changing(bool value);
    partial void OnbitCarnetCOVID19Changed();
    partial void OnbitCortesiaChanging(bool value);
    partial void OnbitCortesiaChanged();
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnimgCarnetCOVID19Changing(byte[] value);
    partial void OnimgCarnetCOVID19Changed();
    partial void Onvis_bitModifiedChanging(bool value);
    partial void Onvis_bitModifiedChanged();
    partial void Onvis_CreatedUserChanging(string value);
    partial void Onvis_CreatedUserChanged();
    partial void Onvis_dtmDateBornChanging(System.DateTime value);
    partial void Onvis_dtmDateBornChanged();
    partial void Onvis_dtmRegisterDateChanging(System.DateTime value);
    partial void Onvis_dtmRegisterDateChanged();
    partial void Onvis_EntryFingerprintChanging(bool value);
    partial void Onvis_EntryFingerprintChanged();
    partial void Onvis_imgPhotoChanging(byte[] value);
    partial void Onvis_imgPhotoChanged();
    partial void Onvis_intBranchChanging(int value);
    partial void Onvis_intBranchChanged();
    partial void Onvis_intEPSChanging(int value);
    partial void Onvis_intEPSChanged();
    partial void Onvis_intGenreChanging(int value);
    partial void Onvis_intGenreChanged();
    partial void Onvis_intPKChanging(int value);
    partial void Onvis_intPKChanged();
    partial void Onvis_intTypeIdChanging(int value);
    partial void Onvis_intTypeIdChanged();
    partial void Onvis_ModifiedDateChanging(System.Nullable<System.DateTime> value);
    partial void Onvis_ModifiedDateChanged();
    partial void Onvis_ModifiedUserChanging(string value);
    partial void Onvis_ModifiedUserChanged();
    partial void Onvis_strAddressChanging(string value);
    partial void Onvis_strAddressChanged();
    partial void Onvis_strEmailChanging(string value);
    partial void Onvis_strEmailChanged();
    partial void Onvis_strFirstLastNameChanging(string value);
    partial void Onvis_strFirstLastNameChanged();
    partial void Onvis_strNameChanging(string value);
    partial void Onvis_strNameChanged();
    partial void Onvis_strPhoneChanging(string value);
    partial void Onvis_strPhoneChanged();
    partial void Onvis_strSecondLastNameChanging(string value);
    partial void Onvis_strSecondLastNameChanged();
    partial void Onvis_strVisitorIdChanging(string value);
    partial void Onvis_strVisitorIdChanged();
    #endregion
		
		/// <summary>
		/// The constructor only runs the OnCreated hook. Every field keeps its default (false, 0,
		/// null, DateTime.MinValue) until it is set or LINQ to SQL fills it from a row.
		/// </summary>
		public Visitors()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Storage names the backing field, so when LINQ to SQL materializes a row it writes
		/// _bitCarnetCOVID19 directly, and no change events fire for loaded values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCarnetCOVID19", DbType="Bit NOT NULL")]
		public bool bitCarnetCOVID19
		{
			get
			{
				return this._bitCarnetCOVID19;
			}
			set
			{
				// Assigning the value the field already holds raises nothing and leaves the object
				// unmodified in the tracker.
				if ((this._bitCarnetCOVID19 != value))
				{
					// The hook runs before PropertyChanging and before the write, so it receives
					// the proposed value while the field still holds the old one. An exception
					// thrown here leaves the object untouched.
					this.OnbitCarnetCOVID19Changing(value);
					this.SendPropertyChanging();
					this._bitCarnetCOVID19 = value;
					this.SendPropertyChanged("bitCarnetCOVID19");
					// This runs last, after listeners have been notified, when the field already
					// holds the new value.
					this.OnbitCarnetCOVID19Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCortesia", DbType="Bit NOT NULL")]
		public bool bitCortesia
		{
			get
			{
				return this._bitCortesia;
			}
			set
			{
				if ((this._bitCortesia != value))
				{
					this.OnbitCortesiaChanging(value);
					this.SendPropertyChanging();
					this._bitCortesia = value;
					this.SendPropertyChanged("bitCortesia");
					this.OnbitCortesiaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="NVarChar(MAX)")]
		public string bits_replica
		{
			get
			{
				return this._bits_replica;
			}
			set
			{
				if ((this._bits_replica != value))
				{
					this.Onbits_replicaChanging(value);
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
					this.Onbits_replicaChanged();
				}
			}
		}
		
		/// <summary>
		/// As with the other NOT NULL ints, 0 is saved if this is never assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
		public int cdgimnasio
		{
			get
			{
				return this._cdgimnasio;
			}
			set
			{
				if ((this._cdgimnasio != value))
				{
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this image out of the optimistic concurrency check, so the
		/// UPDATE's WHERE clause never compares it. Columns without this setting are compared
		/// against their loaded values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_imgCarnetCOVID19", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public byte[] imgCarnetCOVID19
		{
			get
			{
				return this._imgCarnetCOVID19;
			}
			set
			{
				// For byte[], != compares references, not contents. Assigning a different array
				// with identical bytes still raises both events, while editing bytes inside the
				// current array never reaches this setter and raises nothing.
				if ((this._imgCarnetCOVID19 != value))
				{
					this.OnimgCarnetCOVID19Changing(value);
					this.SendPropertyChanging();
					this._imgCarnetCOVID19 = value;
					this.SendPropertyChanged("imgCarnetCOVID19");
					this.OnimgCarnetCOVID19Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vis_bitModified", DbType="Bit NOT NULL")]
		public bool vis_bitModified
		{
			get
			{
				return this._vis_bitModified;
			}
			set
			{
				if ((this._vis_bitModified != value))
				{
					this.Onvis_bitModifiedChanging(value);
					this.SendPropertyChanging();
					this._vis_bitModified = value;
					this.SendPropertyChanged("vis_bitModified");
					this.Onvis_bitModifiedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vis_CreatedUser", DbType="NVarChar(MAX)")]
		public string vis_CreatedUser
		{
			get
			{
				return this._vis_CreatedUser;
			}
			set
			{
				if ((this._vis_CreatedUser != value))
				{
					this.Onvis_CreatedUserChanging(value);
					this.SendPropertyChanging();
					this._vis_CreatedUser = value;
					this.SendPropertyChanged("vis_CreatedUser");
					this.Onvis_CreatedUserChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vis_dtmDateBorn", DbType="DateTime NOT NULL")]
		public System.DateTime vis_dtmDateBorn
		{
			get
			{
				return this._vis_dtmDateBorn;
			}
			set
			{
				// DateTime != compares ticks only, so assigning the same instant with a different
				// Kind is treated as no change.
				if ((this._vis_dtmDateBorn != value))
				{
					this.Onvis_dtmDateBornChanging(value);
					this.SendPropertyChanging();
					this._vis_dtmDateBorn = value;
					this.SendPropertyChanged("vis_dtmDateBorn");
					this.Onvis_dtmDateBornChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vis_dtmRegisterDate", DbType="DateTime NOT NULL")]
		public System.DateTime vis_dtmRegisterDate
		{
			get
			{
				return this._vis_dtmRegisterDate;
			}
			set
			{
				// This has the same default as vis_dtmDateBorn, so it must also be set before an
				// insert.
				if ((this._vis_dtmRegisterDate != value))
				{
					this.Onvis_dtmRegisterDateChanging(value);
					this.SendPropertyChanging();
					this._vis_dtmRegisterDate = value;
					this.SendPropertyChanged("vis_dtmRegisterDate");
					this.Onvis_dtmRegisterDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vis_EntryFingerprint", DbType="Bit NOT NULL")]
		public bool vis_EntryFingerprint
		{
			get
			{
				return this._vis_EntryFingerprint;
			}
			set
			{
				if ((this._vis_EntryFingerprint != value))
				{
					this.Onvis_EntryFingerprintChanging(value);
					this.SendPropertyChanging();
					this._vis_EntryFingerprint = value;
					this.SendPropertyChanged("vis_EntryFingerprint");
					this.Onvis_EntryFingerprintChanged();
				}
			}
		}
		
		/// <summary>
		/// This follows the same rules as imgCarnetCOVID19: it is excluded from concurrency checks,
		/// and the setter compares it by array reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vis_imgPhoto", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public byte[] vis_imgPhoto
		{
			get
			{
				return this._vis_imgPhoto;
			}
			set
			{
				if ((this._vis_imgPhoto != value))
				{
					this.Onvis_imgPhotoChanging(value);
					this.SendPropertyChanging();
					this._vis_imgPhoto = value;
					this.SendPropertyChanged("vis_imgPhoto");
					this.Onvis_imgPhotoChanged();
				}
			}
		}
		
		/// <summary>
		/// vis_intBranch, vis_intEPS, vis_intGenre and vis_intTypeId are plain NOT NULL ints with
		/// no association mapped in this class, so any value, 0 by default, is saved as is.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vis_intBranch", DbType="Int NOT NULL")]
		public int vis_intBranch
		{
			get
			{
				return this._vis_intBranch;
			}
			set
			{
				if ((this._vis_intBranch != value))
				{
					this.Onvis_intBranchChanging(value);
					this.SendPropertyChanging();
					this._vis_intBranch = value;
					this.SendPropertyChanged("vis_intBranch");
					this.Onvis_intBranchChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vis_intEPS", DbType="Int NOT NULL")]
		public int vis_intEPS
		{
			get
			{
				return this._vis_intEPS;
			}
			set
			{
				if ((this._vis_intEPS != value))
				{
					this.Onvis_intEPSChanging(value);
					this.SendPropertyChanging();
					this._vis_intEPS = value;
					this.SendPropertyChanged("vis_intEPS");
					this.Onvis_intEPSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vis_intGenre", DbType="Int NOT NULL")]
		public int vis_intGenre
		{
			get
			{
				return this._vis_intGenre;
			}
			set
			{
				if ((this._vis_intGenre != value))
				{
					this.Onvis_intGenreChanging(value);
					this.SendPropertyChanging();
					this._vis_intGenre = value;
					this.SendPropertyChanged("vis_intGenre");
					this.Onvis_intGenreChanged();
				}
			}
		}
		
		/// <summary>
		/// This is the only key column, and unlike the keys of the other tables it is not
		/// database-generated, so the caller must set it before InsertOnSubmit. The DataContext
		/// identifies tracked objects by it and refuses to submit a change to it on an object it
		/// already tracks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vis_intPK", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int vis_intPK
		{
			get
			{
				return this._vis_intPK;
			}
			set
			{
				if ((this._vis_intPK != value))
				{
					this.Onvis_intPKChanging(value);
					this.SendPropertyChanging();
					this._vis_intPK = value;
					this.SendPropertyChanged("vis_intPK");
					this.Onvis_intPKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vis_intTypeId", DbType="Int NOT NULL")]
		public int vis_intTypeId
		{
			get
			{
				return this._vis_intTypeId;
			}
			set
			{
				if ((this._vis_intTypeId != value))
				{
					this.Onvis_intTypeIdChanging(value);
					this.SendPropertyChanging();
					this._vis_intTypeId = value;
					this.SendPropertyChanged("vis_intTypeId");
					this.Onvis_intTypeIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vis_ModifiedDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> vis_ModifiedDate
		{
			get
			{
				return this._vis_ModifiedDate;
			}
			set
			{
				// This is the lifted != on Nullable<DateTime>. Going from null to null is no
				// change, going from null to a date or from a date to null is a change, and two
				// dates are compared by ticks.
				if ((this._vis_ModifiedDate != value))
				{
					this.Onvis_ModifiedDateChanging(value);
					this.SendPropertyChanging();
					this._vis_ModifiedDate = value;
					this.SendPropertyChanged("vis_ModifiedDate");
					this.Onvis_ModifiedDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vis_ModifiedUser", DbType="NVarChar(MAX)")]
		public string vis_ModifiedUser
		{
			get
			{
				return this._vis_ModifiedUser;
			}
			set
			{
				if ((this._vis_ModifiedUser != value))
				{
					this.Onvis_ModifiedUserChanging(value);
					this.SendPropertyChanging();
					this._vis_ModifiedUser = value;
					this.SendPropertyChanged("vis_ModifiedUser");
					this.Onvis_ModifiedUserChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vis_strAddress", DbType="NVarChar(MAX)")]
		public string vis_strAddress
		{
			get
			{
				return this._vis_strAddress;
			}
			set
			{
				if ((this._vis_strAddress != value))
				{
					this.Onvis_strAddressChanging(value);
					this.SendPropertyChanging();
					this._vis_strAddress = value;
					this.SendPropertyChanged("vis_strAddress");
					this.Onvis_strAddressChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vis_strEmail", DbType="NVarChar(MAX)")]
		public string vis_strEmail
		{
			get
			{
				return this._vis_strEmail;
			}
			set
			{
				if ((this._vis_strEmail != value))
				{
					this.Onvis_strEmailChanging(value);
					this.SendPropertyChanging();
					this._vis_strEmail = value;
					this.SendPropertyChanged("vis_strEmail");
					this.Onvis_strEmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vis_strFirstLastName", DbType="NVarChar(MAX)")]
		public string vis_strFirstLastName
		{
			get
			{
				return this._vis_strFirstLastName;
			}
			set
			{
				if ((this._vis_strFirstLastName != value))
				{
					this.Onvis_strFirstLastNameChanging(value);
					this.SendPropertyChanging();
					this._vis_strFirstLastName = value;
					this.SendPropertyChanged("vis_strFirstLastName");
					this.Onvis_strFirstLastNameChanged();
				}
			}
		}
		
		/// <summary>
		/// As with every nvarchar(max) column here, null is stored as SQL NULL, and the setter
		/// treats null and an empty string as different values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vis_strName", DbType="NVarChar(MAX)")]
		public string vis_strName
		{
			get
			{
				return this._vis_strName;
			}
			set
			{
				if ((this._vis_strName != value))
				{
					this.Onvis_strNameChanging(value);
					this.SendPropertyChanging();
					this._vis_strName = value;
					this.SendPropertyChanged("vis_strName");
					this.Onvis_strNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vis_strPhone", DbType="NVarChar(MAX)")]
		public string vis_strPhone
		{
			get
			{
				return this._vis_strPhone;
			}
			set
			{
				if ((this._vis_strPhone != value))
				{
					this.Onvis_strPhoneChanging(value);
					this.SendPropertyChanging();
					this._vis_strPhone = value;
					this.SendPropertyChanged("vis_strPhone");
					this.Onvis_strPhoneChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vis_strSecondLastName", DbType="NVarChar(MAX)")]
		public string vis_strSecondLastName
		{
			get
			{
				return this._vis_strSecondLastName;
			}
			set
			{
				if ((this._vis_strSecondLastName != value))
				{
					this.Onvis_strSecondLastNameChanging(value);
					this.SendPropertyChanging();
					this._vis_strSecondLastName = value;
					this.SendPropertyChanged("vis_strSecondLastName");
					this.Onvis_strSecondLastNameChanged();
				}
			}
		}
		
		/// <summary>
		/// This column is not part of the key. The identity of a Visitors object is vis_intPK
		/// alone, so as far as this class is concerned two objects may carry the same
		/// vis_strVisitorId.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vis_strVisitorId", DbType="NVarChar(MAX)")]
		public string vis_strVisitorId
		{
			get
			{
				return this._vis_strVisitorId;
			}
			set
			{
				if ((this._vis_strVisitorId != value))
				{
					this.Onvis_strVisitorIdChanging(value);
					this.SendPropertyChanging();
					this._vis_strVisitorId = value;
					this.SendPropertyChanged("vis_strVisitorId");
					this.Onvis_strVisitorIdChanged();
				}
			}
		}
		
		/// <summary>
		/// The DataContext subscribes here when it starts tracking the object, and it always
		/// receives the shared empty-name args.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This runs before every field write so a listening DataContext can copy the original
		/// values first. With no subscriber it does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// This runs after the field write, so handlers that read the property see the new value. A
		/// fresh args object carries the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
