/*
 * Maps one row of the dbo.ErrorLog table to an object for LINQ to SQL, with one property per
 * column. Each setter runs only when the value really changes, and then calls a Changing hook
 * before storing and a Changed hook after, so another part of the partial class can watch or veto
 * edits.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;

namespace NorriVo.Core.DAL {
	[Table(Name="dbo.ErrorLog")]
	public partial class ErrorLog
	{
		
		/// <summary>
		/// Each backing field is named in its column's Storage setting, so LINQ to SQL reads and
		/// writes the field directly when loading rows and skips the setter and its hooks.
		/// </summary>
		private int _ErrorLogID;
		
		private System.Nullable<System.DateTime> _ErrorDate;
		
		private string _ErrorMsg;
		
		private System.Nullable<int> _ErrorNumber;
		
		private string _ErrorProc;
		
		private System.Nullable<int> _ErrorLine;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Calls to these partial hooks do nothing unless another part of this partial class gives them
    /// a body.
    /// </summary>
    partial void OnCreated();
    partial void OnErrorLogIDChanging(int value);
    partial void OnErrorLogIDChanged();
    partial void OnErrorDateChanging(System.Nullable<System.DateTime> value);
    partial void OnErrorDateChanged();
    partial void OnErrorMsgChanging(string value);
    partial void OnErrorMsgChanged();
    partial void OnErrorNumberChanging(System.Nullable<int> value);
    partial void OnErrorNumberChanged();
    partial void OnErrorProcChanging(string value);
    partial void OnErrorProcChanged();
    partial void OnErrorLineChanging(System.Nullable<int> value);
    partial void OnErrorLineChanged();
    #endregion
		
		public ErrorLog()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this identity value, so it is left out of inserts. AutoSync.Always
		/// reads it back after each insert or update.
		/// </summary>
		[Column(Storage="_ErrorLogID", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int ErrorLogID
		{
			get
			{
				return this._ErrorLogID;
			}
			set
			{
				// Assigning the current value skips both hooks. For nullable columns, null to null
				// counts as unchanged.
				if ((this._ErrorLogID != value))
				{
					this.OnErrorLogIDChanging(value);
					this._ErrorLogID = value;
					this.OnErrorLogIDChanged();
				}
			}
		}
		
		[Column(Storage="_ErrorDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ErrorDate
		{
			get
			{
				return this._ErrorDate;
			}
			set
			{
				if ((this._ErrorDate != value))
				{
					this.OnErrorDateChanging(value);
					this._ErrorDate = value;
					this.OnErrorDateChanged();
				}
			}
		}
		
		[Column(Storage="_ErrorMsg", DbType="VarChar(MAX)")]
		public string ErrorMsg
		{
			get
			{
				return this._ErrorMsg;
			}
			set
			{
				// String inequality compares contents, so an equal string in a different instance
				// does not fire the hooks.
				if ((this._ErrorMsg != value))
				{
					this.OnErrorMsgChanging(value);
					this._ErrorMsg = value;
					this.OnErrorMsgChanged();
				}
			}
		}
		
		[Column(Storage="_ErrorNumber", DbType="Int")]
		public System.Nullable<int> ErrorNumber
		{
			get
			{
				return this._ErrorNumber;
			}
			set
			{
				if ((this._ErrorNumber != value))
				{
					this.OnErrorNumberChanging(value);
					this._ErrorNumber = value;
					this.OnErrorNumberChanged();
				}
			}
		}
		
		/// <summary>
		/// The 128-character limit is only declared to the database; this setter accepts a longer
		/// string.
		/// </summary>
		[Column(Storage="_ErrorProc", DbType="NVarChar(128)")]
		public string ErrorProc
		{
			get
			{
				return this._ErrorProc;
			}
			set
			{
				if ((this._ErrorProc != value))
				{
					this.OnErrorProcChanging(value);
					this._ErrorProc = value;
					this.OnErrorProcChanged();
				}
			}
		}
		
		[Column(Storage="_ErrorLine", DbType="Int")]
		public System.Nullable<int> ErrorLine
		{
			get
			{
				return this._ErrorLine;
			}
			set
			{
				if ((this._ErrorLine != value))
				{
					this.OnErrorLineChanging(value);
					this._ErrorLine = value;
					this.OnErrorLineChanged();
				}
			}
		}
	}
}
#pragma warning restore 1591
