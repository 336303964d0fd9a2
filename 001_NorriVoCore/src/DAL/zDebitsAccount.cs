/*
 * Maps rows of dbo.zDebitsAccount to objects for LINQ to SQL queries. No column is marked
 * IsPrimaryKey, so a DataContext can read these rows but cannot update or delete them through
 * SubmitChanges. Each Storage setting names the private field, so loaded values go straight into
 * the fields without running the setters.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.zDebitsAccount")]
	public class zDebitsAccount
	{
		
		/// <summary>
		/// The VarChar lengths in the mappings are not checked here, so a string of any length is
		/// accepted in memory.
		/// </summary>
		private string _holderId;
		
		private string _holderName;
		
		private string _bank;
		
		private string _account;
		
		private string _accountType;
		
		private string _clientId;
		
		/// <summary>
		/// Int columns without NOT NULL map to Nullable&lt;int&gt;, so a missing value is null
		/// rather than 0.
		/// </summary>
		private System.Nullable<int> _branchId;
		
		private System.Nullable<int> _cashingDay;
		
		public zDebitsAccount()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_holderId", DbType="VarChar(50)")]
		public string holderId
		{
			get
			{
				return this._holderId;
			}
			set
			{
				// String != compares contents, so assigning an equal string leaves the field
				// unchanged, and null to null counts as equal.
				if ((this._holderId != value))
				{
					this._holderId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_holderName", DbType="VarChar(MAX)")]
		public string holderName
		{
			get
			{
				return this._holderName;
			}
			set
			{
				if ((this._holderName != value))
				{
					this._holderName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bank", DbType="VarChar(100)")]
		public string bank
		{
			get
			{
				return this._bank;
			}
			set
			{
				if ((this._bank != value))
				{
					this._bank = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_account", DbType="VarChar(MAX)")]
		public string account
		{
			get
			{
				return this._account;
			}
			set
			{
				if ((this._account != value))
				{
					this._account = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_accountType", DbType="VarChar(MAX)")]
		public string accountType
		{
			get
			{
				return this._accountType;
			}
			set
			{
				if ((this._accountType != value))
				{
					this._accountType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clientId", DbType="VarChar(50)")]
		public string clientId
		{
			get
			{
				return this._clientId;
			}
			set
			{
				if ((this._clientId != value))
				{
					this._clientId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_branchId", DbType="Int")]
		public System.Nullable<int> branchId
		{
			get
			{
				return this._branchId;
			}
			set
			{
				if ((this._branchId != value))
				{
					this._branchId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cashingDay", DbType="Int")]
		public System.Nullable<int> cashingDay
		{
			get
			{
				return this._cashingDay;
			}
			set
			{
				// Lifted != on Nullable<int>: null to null or 5 to 5 skips the assignment, while
				// null to 5 or 5 to 7 stores the new value; no range is enforced.
				if ((this._cashingDay != value))
				{
					this._cashingDay = value;
				}
			}
		}
	}
}
