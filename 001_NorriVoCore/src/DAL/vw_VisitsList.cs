/*
 * Maps each row of the database view dbo.vw_VisitsList onto a plain LINQ to SQL entity, using the
 * same field-plus-property pattern as the visitors view mapping. Several ids are stored next to a
 * readable text column, such as VisitedPersonId with visitedPerson and CreatedUserId with
 * createdUser, so callers can display a row without a second query. The mapper fills the private
 * Storage fields directly, and every setter only skips assignments that would not change the
 * stored value. The class holds no other logic, and warning 1591 is suppressed for the whole file.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	/// <summary>
	/// Binds the class to the view by name. Id is not declared IsPrimaryKey, so LINQ to SQL can
	/// read rows from this table but will not insert, update or delete them.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vw_VisitsList")]
	public class vw_VisitsList
	{
		
		/// <summary>
		/// A non-nullable int because its column is Int NOT NULL.
		/// </summary>
		private int _Id;
		
		private string _VisitorId;
		
		private string _name;
		
		/// <summary>
		/// Nullable to match the Int column, which allows NULL; a row can therefore have no Branch
		/// value at all.
		/// </summary>
		private System.Nullable<int> _Branch;
		
		private string _suc_strNombre;
		
		private string _VisitedPersonId;
		
		private string _visitedPerson;
		
		private string _WhoAuthorizedId;
		
		private string _whoAuthorized;
		
		/// <summary>
		/// All DateTime columns in this view allow NULL, so each backing field is a
		/// Nullable&lt;DateTime&gt; and can be empty.
		/// </summary>
		private System.Nullable<System.DateTime> _DateVisit;
		
		private System.Nullable<System.DateTime> _enusu_fecha_entrada;
		
		private System.Nullable<System.DateTime> _enusu_fecha_salida;
		
		private string _CreatedUserId;
		
		private string _createdUser;
		
		private System.Nullable<System.DateTime> _CreatedDate;
		
		private string _ModifiedUserId;
		
		private string _modifiedUser;
		
		private System.Nullable<System.DateTime> _ModifiedDate;
		
		private System.Nullable<System.DateTime> _DateFinalizeVisit;
		
		private System.Nullable<int> _VisitTime;
		
		private System.Nullable<int> _realTime;
		
		private string _VisitReason;
		
		private string _ElementsIn;
		
		private string _ElementsOut;
		
		private string _Observations;
		
		private string _visitState;
		
		private int _cdgimnasio;

		/// <summary>
		/// Used by LINQ to SQL to create one object per returned row before it fills the fields.
		/// </summary>
		public vw_VisitsList()
		{
		}

		/// <summary>
		/// Id is an ordinary column mapping here; nothing in this class enforces that its values
		/// are unique.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="Int NOT NULL")]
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
					this._Id = value;
				}
			}
		}

		/// <summary>
		/// CanBeNull=false matches the NOT NULL column, unlike the other id columns in this view,
		/// which accept null.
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
					this._VisitorId = value;
				}
			}
		}

		/// <summary>
		/// A VarChar(MAX) column, so the length of the value is not limited by the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="VarChar(MAX)")]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				if ((this._name != value))
				{
					this._name = value;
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
				if ((this._Branch != value))
				{
					this._Branch = value;
				}
			}
		}

		/// <summary>
		/// Nullable here, whereas the column of the same name in the visitors view is declared NOT
		/// NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strNombre", DbType="VarChar(100)")]
		public string suc_strNombre
		{
			get
			{
				return this._suc_strNombre;
			}
			set
			{
				if ((this._suc_strNombre != value))
				{
					this._suc_strNombre = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisitedPersonId", DbType="VarChar(50)")]
		public string VisitedPersonId
		{
			get
			{
				return this._VisitedPersonId;
			}
			set
			{
				if ((this._VisitedPersonId != value))
				{
					this._VisitedPersonId = value;
				}
			}
		}

		/// <summary>
		/// Shares the VarChar(152) width used by the other readable name columns in this view.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_visitedPerson", DbType="VarChar(152)")]
		public string visitedPerson
		{
			get
			{
				return this._visitedPerson;
			}
			set
			{
				if ((this._visitedPerson != value))
				{
					this._visitedPerson = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WhoAuthorizedId", DbType="VarChar(50)")]
		public string WhoAuthorizedId
		{
			get
			{
				return this._WhoAuthorizedId;
			}
			set
			{
				if ((this._WhoAuthorizedId != value))
				{
					this._WhoAuthorizedId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_whoAuthorized", DbType="VarChar(152)")]
		public string whoAuthorized
		{
			get
			{
				return this._whoAuthorized;
			}
			set
			{
				if ((this._whoAuthorized != value))
				{
					this._whoAuthorized = value;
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
				// The lifted != on Nullable<DateTime> is true when exactly one side is null, so
				// assigning a date over a null value, or clearing a date to null, both store the
				// new value.
				if ((this._DateVisit != value))
				{
					this._DateVisit = value;
				}
			}
		}

		/// <summary>
		/// This column and the next one are separate DateTime columns from the visit date, and they
		/// are mapped and filled independently.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_fecha_entrada", DbType="DateTime")]
		public System.Nullable<System.DateTime> enusu_fecha_entrada
		{
			get
			{
				return this._enusu_fecha_entrada;
			}
			set
			{
				if ((this._enusu_fecha_entrada != value))
				{
					this._enusu_fecha_entrada = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_enusu_fecha_salida", DbType="DateTime")]
		public System.Nullable<System.DateTime> enusu_fecha_salida
		{
			get
			{
				return this._enusu_fecha_salida;
			}
			set
			{
				if ((this._enusu_fecha_salida != value))
				{
					this._enusu_fecha_salida = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedUserId", DbType="VarChar(50)")]
		public string CreatedUserId
		{
			get
			{
				return this._CreatedUserId;
			}
			set
			{
				if ((this._CreatedUserId != value))
				{
					this._CreatedUserId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_createdUser", DbType="VarChar(152)")]
		public string createdUser
		{
			get
			{
				return this._createdUser;
			}
			set
			{
				if ((this._createdUser != value))
				{
					this._createdUser = value;
				}
			}
		}

		/// <summary>
		/// No default is applied to this field; a row without a value in the view arrives here as
		/// null.
		/// </summary>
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
					this._CreatedDate = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedUserId", DbType="VarChar(50)")]
		public string ModifiedUserId
		{
			get
			{
				return this._ModifiedUserId;
			}
			set
			{
				if ((this._ModifiedUserId != value))
				{
					this._ModifiedUserId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_modifiedUser", DbType="VarChar(152)")]
		public string modifiedUser
		{
			get
			{
				return this._modifiedUser;
			}
			set
			{
				if ((this._modifiedUser != value))
				{
					this._modifiedUser = value;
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
					this._ModifiedDate = value;
				}
			}
		}

		/// <summary>
		/// Nullable, so this stays null while the view returns no value for the row.
		/// </summary>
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
					this._DateFinalizeVisit = value;
				}
			}
		}

		/// <summary>
		/// The view supplies a nullable integer. The class does no arithmetic on it and does not
		/// relate it to any of the dates.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisitTime", DbType="Int")]
		public System.Nullable<int> VisitTime
		{
			get
			{
				return this._VisitTime;
			}
			set
			{
				// Null and 0 are distinct values here. Assigning 0 over a stored null passes the
				// check and stores 0.
				if ((this._VisitTime != value))
				{
					this._VisitTime = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_realTime", DbType="Int")]
		public System.Nullable<int> realTime
		{
			get
			{
				return this._realTime;
			}
			set
			{
				if ((this._realTime != value))
				{
					this._realTime = value;
				}
			}
		}

		/// <summary>
		/// This and the following text columns are VarChar(MAX) strings that are stored exactly as
		/// the view returns them.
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
					this._VisitReason = value;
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
					this._ElementsIn = value;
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
					this._ElementsOut = value;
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
					this._Observations = value;
				}
			}
		}

		/// <summary>
		/// Held as free text of up to thirty characters. The class does not check it against any
		/// fixed set of values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_visitState", DbType="VarChar(30)")]
		public string visitState
		{
			get
			{
				return this._visitState;
			}
			set
			{
				if ((this._visitState != value))
				{
					this._visitState = value;
				}
			}
		}

		/// <summary>
		/// A non-nullable int that matches the Int NOT NULL column, in the same way as the column
		/// of this name in the visitors view.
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
					this._cdgimnasio = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
