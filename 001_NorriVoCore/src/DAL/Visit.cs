/*
 * Maps one row of dbo.Visit, a flat set of identifiers, text fields, dates and audit stamps with
 * no associations to other tables. The row is identified by Id together with cdgimnasio, neither
 * generated by the database. Each setter compares with the stored value and, only on a difference,
 * raises PropertyChanging, writes the field and raises PropertyChanged with the property name. The
 * constructor does no work, so a new instance holds nulls, zeros and false until set.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Visit")]
	public class Visit : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by every PropertyChanging raise; its property name is empty, so a listener cannot
		/// tell from it which column is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _VisitorId;
		
		/// <summary>
		/// Nullable fields map columns declared without NOT NULL, so null here stands for a
		/// database null rather than a default such as zero.
		/// </summary>
		private System.Nullable<int> _Branch;
		
		private string _VisitedPerson;
		
		private string _WhoAuthorized;
		
		private System.Nullable<System.DateTime> _DateVisit;
		
		private string _CreatedUser;
		
		private System.Nullable<System.DateTime> _CreatedDate;
		
		private string _ModifiedUser;
		
		private System.Nullable<System.DateTime> _ModifiedDate;
		
		private System.Nullable<System.DateTime> _DateFinalizeVisit;
		
		private System.Nullable<int> _VisitTime;
		
		private string _VisitReason;
		
		private string _ElementsIn;
		
		private string _ElementsOut;
		
		private string _Observations;
		
		private string _bits_replica;
		
		private int _cdgimnasio;
		
		private bool _bitModified;
		
		public Visit()
		{
		}
		
		/// <summary>
		/// Id is only half of the primary key, since cdgimnasio is also marked IsPrimaryKey; under
		/// this mapping two visits may share an Id if their cdgimnasio values differ, and the
		/// caller must set both before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// VisitorId is one of two required text columns, with bits_replica; it starts as null in a
		/// new instance and needs a value before the row is saved. No length check against
		/// VarChar(50) happens here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisitorId", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string VisitorId
		{
			get
			{
				return this._VisitorId;
			}
			set
			{
				if ((this._VisitorId != value))
				{
					this.SendPropertyChanging();
					this._VisitorId = value;
					this.SendPropertyChanged("VisitorId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Branch", DbType="Int")]
		public System.Nullable<int> Branch
		{
			get
			{
				return this._Branch;
			}
			set
			{
				// The comparison is lifted over Nullable<int>: null against null counts as equal
				// and raises nothing, while null to 3 or 3 to null counts as a change and raises
				// both events.
				if ((this._Branch != value))
				{
					this.SendPropertyChanging();
					this._Branch = value;
					this.SendPropertyChanged("Branch");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisitedPerson", DbType="VarChar(50)")]
		public string VisitedPerson
		{
			get
			{
				return this._VisitedPerson;
			}
			set
			{
				if ((this._VisitedPerson != value))
				{
					this.SendPropertyChanging();
					this._VisitedPerson = value;
					this.SendPropertyChanged("VisitedPerson");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WhoAuthorized", DbType="VarChar(50)")]
		public string WhoAuthorized
		{
			get
			{
				return this._WhoAuthorized;
			}
			set
			{
				if ((this._WhoAuthorized != value))
				{
					this.SendPropertyChanging();
					this._WhoAuthorized = value;
					this.SendPropertyChanged("WhoAuthorized");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateVisit", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateVisit
		{
			get
			{
				return this._DateVisit;
			}
			set
			{
				// Nullable DateTime values compare the same way, and two non-null values must
				// match to the tick to count as equal, so a value differing only by milliseconds
				// still raises both events.
				if ((this._DateVisit != value))
				{
					this.SendPropertyChanging();
					this._DateVisit = value;
					this.SendPropertyChanged("DateVisit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedUser", DbType="VarChar(50)")]
		public string CreatedUser
		{
			get
			{
				return this._CreatedUser;
			}
			set
			{
				if ((this._CreatedUser != value))
				{
					this.SendPropertyChanging();
					this._CreatedUser = value;
					this.SendPropertyChanged("CreatedUser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> CreatedDate
		{
			get
			{
				return this._CreatedDate;
			}
			set
			{
				if ((this._CreatedDate != value))
				{
					this.SendPropertyChanging();
					this._CreatedDate = value;
					this.SendPropertyChanged("CreatedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedUser", DbType="VarChar(50)")]
		public string ModifiedUser
		{
			get
			{
				return this._ModifiedUser;
			}
			set
			{
				if ((this._ModifiedUser != value))
				{
					this.SendPropertyChanging();
					this._ModifiedUser = value;
					this.SendPropertyChanged("ModifiedUser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ModifiedDate
		{
			get
			{
				return this._ModifiedDate;
			}
			set
			{
				if ((this._ModifiedDate != value))
				{
					this.SendPropertyChanging();
					this._ModifiedDate = value;
					this.SendPropertyChanged("ModifiedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFinalizeVisit", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateFinalizeVisit
		{
			get
			{
				return this._DateFinalizeVisit;
			}
			set
			{
				if ((this._DateFinalizeVisit != value))
				{
					this.SendPropertyChanging();
					this._DateFinalizeVisit = value;
					this.SendPropertyChanged("DateFinalizeVisit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisitTime", DbType="Int")]
		public System.Nullable<int> VisitTime
		{
			get
			{
				return this._VisitTime;
			}
			set
			{
				if ((this._VisitTime != value))
				{
					this.SendPropertyChanging();
					this._VisitTime = value;
					this.SendPropertyChanged("VisitTime");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) columns such as this one, ElementsIn, ElementsOut and Observations take
		/// text beyond the 50-character limit of the shorter columns and accept null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisitReason", DbType="VarChar(MAX)")]
		public string VisitReason
		{
			get
			{
				return this._VisitReason;
			}
			set
			{
				if ((this._VisitReason != value))
				{
					this.SendPropertyChanging();
					this._VisitReason = value;
					this.SendPropertyChanged("VisitReason");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ElementsIn", DbType="VarChar(MAX)")]
		public string ElementsIn
		{
			get
			{
				return this._ElementsIn;
			}
			set
			{
				if ((this._ElementsIn != value))
				{
					this.SendPropertyChanging();
					this._ElementsIn = value;
					this.SendPropertyChanged("ElementsIn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ElementsOut", DbType="VarChar(MAX)")]
		public string ElementsOut
		{
			get
			{
				return this._ElementsOut;
			}
			set
			{
				if ((this._ElementsOut != value))
				{
					this.SendPropertyChanging();
					this._ElementsOut = value;
					this.SendPropertyChanged("ElementsOut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Observations", DbType="VarChar(MAX)")]
		public string Observations
		{
			get
			{
				return this._Observations;
			}
			set
			{
				if ((this._Observations != value))
				{
					this.SendPropertyChanging();
					this._Observations = value;
					this.SendPropertyChanged("Observations");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
				}
			}
		}
		
		/// <summary>
		/// cdgimnasio defaults to 0 in a new instance; being part of the key, it should be set
		/// before the entity is attached, since LINQ to SQL refuses to submit a change to a key
		/// member of a tracked entity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a plain bool, so a new instance reports false until set; the setter
		/// raises events only when the flag actually flips.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitModified", DbType="Bit NOT NULL")]
		public bool bitModified
		{
			get
			{
				return this._bitModified;
			}
			set
			{
				if ((this._bitModified != value))
				{
					this.SendPropertyChanging();
					this._bitModified = value;
					this.SendPropertyChanged("bitModified");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Both raise helpers are virtual, so a subclass can intercept notifications; every setter
		/// calls them in the order changing, write, changed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
