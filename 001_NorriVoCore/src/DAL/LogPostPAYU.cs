/*
 * Maps one row of the dbo.LogPostPAYU table for LINQ to SQL: an identity key, a DateTime, a long
 * run of VarChar(MAX) text columns and two integer columns. Each public property has a private
 * field named in its Column attribute's Storage setting, so rows read from the database fill the
 * fields directly, while code that assigns a property goes through its setter. Every setter
 * ignores an equal value; otherwise it raises PropertyChanging, stores the value, then raises
 * PropertyChanged with the property's name, which is how a tracking DataContext or a bound view
 * learns of the change. The class holds no other state and does no parsing, so numeric and date
 * text is kept exactly as given.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Binds the class to dbo.LogPostPAYU; when an instance is queued for insert and SubmitChanges
	/// runs, every mapped column except the database-generated LogID goes into the INSERT, so each
	/// NOT NULL column below needs a usable value first.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LogPostPAYU")]
	public class LogPostPAYU : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by every object of this class and reused on every
		/// PropertyChanging call; its PropertyName is String.Empty, so a handler cannot tell from
		/// the arguments which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Stays 0 on a new object until the row is inserted and the generated identity is read
		/// back, or until the row is loaded from the table.
		/// </summary>
		private int _LogID;
		
		/// <summary>
		/// Starts as DateTime.MinValue; if nothing is assigned, that value is sent to a SQL
		/// DateTime column whose range begins in 1753, so the insert fails.
		/// </summary>
		private System.DateTime _Fecha;
		
		/// <summary>
		/// Every string field below starts null, and each maps to a NOT NULL column, so any one
		/// left unset makes the insert fail.
		/// </summary>
		private string _Variable;
		
		private string _Response_code_pol;
		
		private string _Phone;
		
		private string _Additional_value;
		
		private string _Test;
		
		private string _Transaction_date;
		
		private string _Cc_number;
		
		private string _Cc_holder;
		
		private string _Error_code_bank;
		
		private string _Billing_country;
		
		private string _Bank_referenced_name;
		
		private string _Description;
		
		private string _Administrative_fee_tax;
		
		private string _Value;
		
		private string _Administrative_fee;
		
		private string _Payment_method_type;
		
		private string _Office_phone;
		
		private string _Email_buyer;
		
		private string _Response_message_pol;
		
		private string _Error_message_bank;
		
		private string _Shipping_city;
		
		private string _Transaction_id;
		
		private string _Sign;
		
		private string _Tax;
		
		private string _Payment_method;
		
		private string _Billing_address;
		
		private string _Payment_method_name;
		
		private string _Pse_bank;
		
		private string _State_pol;
		
		private string _Date;
		
		private string _Nickname_buyer;
		
		private string _Reference_pol;
		
		private string _Currency;
		
		private string _Risk;
		
		private string _Shipping_address;
		
		private string _Bank_id;
		
		private string _Payment_request_state;
		
		private string _Customer_number;
		
		private string _Administrative_fee_base;
		
		private string _Attempts;
		
		private string _Merchant_id;
		
		private string _Exchange_rate;
		
		private string _Shipping_country;
		
		private string _Installments_number;
		
		private string _Franchise;
		
		private string _Payment_method_id;
		
		private string _Extra1;
		
		private string _Extra2;
		
		private string _AntifraudMerchantId;
		
		private string _Extra3;
		
		private string _Nickname_seller;
		
		private string _Ip;
		
		private string _Airline_code;
		
		private string _Billing_city;
		
		private string _Pse_reference1;
		
		private string _Reference_sale;
		
		private string _Pse_reference3;
		
		private string _Pse_reference2;
		
		/// <summary>
		/// Starts at 0, and 0 is what gets stored when nothing is assigned, since the column is a
		/// non-null Int.
		/// </summary>
		private int _cdgimnasio;
		
		/// <summary>
		/// Same rule as _cdgimnasio: an unassigned value is saved as 0, not as NULL.
		/// </summary>
		private int _SucursalID;
		
		/// <summary>
		/// LINQ to SQL needs a public parameterless constructor to build objects for rows it reads;
		/// no field is initialised here, so each keeps its type default until set or loaded.
		/// </summary>
		public LogPostPAYU()
		{
		}
		
		/// <summary>
		/// IsDbGenerated keeps LogID out of the INSERT, and AutoSync.OnInsert makes the DataContext
		/// copy the new identity back after the row is inserted; e.g. if the table's last key was
		/// 41, LogID becomes 42 (or more, if values were skipped) after SubmitChanges.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LogID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int LogID
		{
			get
			{
				return this._LogID;
			}
			set
			{
				// Assigning the value already held raises no event, so re-setting LogID to its
				// current number leaves the object unchanged for any change tracker.
				if ((this._LogID != value))
				{
					// PropertyChanging is raised before the field changes, so a listener still
					// sees the old value at that moment; a tracking DataContext relies on this to
					// keep the original state before the first edit.
					this.SendPropertyChanging();
					this._LogID = value;
					// The literal must match the property name exactly; a handler that filters on
					// "LogID" stops firing if the property is renamed without changing this
					// string.
					this.SendPropertyChanged("LogID");
				}
			}
		}
		
		/// <summary>
		/// The only typed date column; it is independent of the Date and Transaction_date text
		/// columns, and nothing here keeps them in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fecha", DbType="DateTime NOT NULL")]
		public System.DateTime Fecha
		{
			get
			{
				return this._Fecha;
			}
			set
			{
				// DateTime equality compares ticks only and ignores Kind, so replacing a Local
				// value with a Utc value that has the same ticks raises no event and is not saved
				// as a change.
				if ((this._Fecha != value))
				{
					this.SendPropertyChanging();
					this._Fecha = value;
					this.SendPropertyChanged("Fecha");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false matches the NOT NULL column; null is not a usable value for this or any
		/// string property below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Variable", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Variable
		{
			get
			{
				return this._Variable;
			}
			set
			{
				// String != compares content ordinally, so assigning a different string object
				// with the same text raises nothing, while "abc" versus "ABC", or null versus "",
				// counts as a change.
				if ((this._Variable != value))
				{
					this.SendPropertyChanging();
					this._Variable = value;
					this.SendPropertyChanged("Variable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Response_code_pol", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Response_code_pol
		{
			get
			{
				return this._Response_code_pol;
			}
			set
			{
				if ((this._Response_code_pol != value))
				{
					this.SendPropertyChanging();
					this._Response_code_pol = value;
					this.SendPropertyChanged("Response_code_pol");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Phone", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Phone
		{
			get
			{
				return this._Phone;
			}
			set
			{
				if ((this._Phone != value))
				{
					this.SendPropertyChanging();
					this._Phone = value;
					this.SendPropertyChanged("Phone");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Additional_value", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Additional_value
		{
			get
			{
				return this._Additional_value;
			}
			set
			{
				if ((this._Additional_value != value))
				{
					this.SendPropertyChanging();
					this._Additional_value = value;
					this.SendPropertyChanged("Additional_value");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Test", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Test
		{
			get
			{
				return this._Test;
			}
			set
			{
				if ((this._Test != value))
				{
					this.SendPropertyChanging();
					this._Test = value;
					this.SendPropertyChanged("Test");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Transaction_date", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Transaction_date
		{
			get
			{
				return this._Transaction_date;
			}
			set
			{
				if ((this._Transaction_date != value))
				{
					this.SendPropertyChanging();
					this._Transaction_date = value;
					this.SendPropertyChanged("Transaction_date");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cc_number", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Cc_number
		{
			get
			{
				return this._Cc_number;
			}
			set
			{
				if ((this._Cc_number != value))
				{
					this.SendPropertyChanging();
					this._Cc_number = value;
					this.SendPropertyChanged("Cc_number");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cc_holder", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Cc_holder
		{
			get
			{
				return this._Cc_holder;
			}
			set
			{
				if ((this._Cc_holder != value))
				{
					this.SendPropertyChanging();
					this._Cc_holder = value;
					this.SendPropertyChanged("Cc_holder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Error_code_bank", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Error_code_bank
		{
			get
			{
				return this._Error_code_bank;
			}
			set
			{
				if ((this._Error_code_bank != value))
				{
					this.SendPropertyChanging();
					this._Error_code_bank = value;
					this.SendPropertyChanged("Error_code_bank");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Billing_country", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Billing_country
		{
			get
			{
				return this._Billing_country;
			}
			set
			{
				if ((this._Billing_country != value))
				{
					this.SendPropertyChanging();
					this._Billing_country = value;
					this.SendPropertyChanged("Billing_country");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bank_referenced_name", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Bank_referenced_name
		{
			get
			{
				return this._Bank_referenced_name;
			}
			set
			{
				if ((this._Bank_referenced_name != value))
				{
					this.SendPropertyChanging();
					this._Bank_referenced_name = value;
					this.SendPropertyChanged("Bank_referenced_name");
				}
			}
		}
		
		/// <summary>
		/// VarChar is a non-Unicode SQL type, so characters outside the column's code page may not
		/// survive the round trip; this applies to every text column here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Administrative_fee_tax", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Administrative_fee_tax
		{
			get
			{
				return this._Administrative_fee_tax;
			}
			set
			{
				if ((this._Administrative_fee_tax != value))
				{
					this.SendPropertyChanging();
					this._Administrative_fee_tax = value;
					this.SendPropertyChanged("Administrative_fee_tax");
				}
			}
		}
		
		/// <summary>
		/// Held as text with no numeric parsing; changing "10.00" to "10.0" counts as a change and
		/// raises both events even though the amounts are numerically equal.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				// This comparison is textual, not numeric, following the same rule as every other
				// string setter.
				if ((this._Value != value))
				{
					this.SendPropertyChanging();
					this._Value = value;
					this.SendPropertyChanged("Value");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Administrative_fee", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Administrative_fee
		{
			get
			{
				return this._Administrative_fee;
			}
			set
			{
				if ((this._Administrative_fee != value))
				{
					this.SendPropertyChanging();
					this._Administrative_fee = value;
					this.SendPropertyChanged("Administrative_fee");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Payment_method_type", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Payment_method_type
		{
			get
			{
				return this._Payment_method_type;
			}
			set
			{
				if ((this._Payment_method_type != value))
				{
					this.SendPropertyChanging();
					this._Payment_method_type = value;
					this.SendPropertyChanged("Payment_method_type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Office_phone", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Office_phone
		{
			get
			{
				return this._Office_phone;
			}
			set
			{
				if ((this._Office_phone != value))
				{
					this.SendPropertyChanging();
					this._Office_phone = value;
					this.SendPropertyChanged("Office_phone");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email_buyer", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Email_buyer
		{
			get
			{
				return this._Email_buyer;
			}
			set
			{
				if ((this._Email_buyer != value))
				{
					this.SendPropertyChanging();
					this._Email_buyer = value;
					this.SendPropertyChanged("Email_buyer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Response_message_pol", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Response_message_pol
		{
			get
			{
				return this._Response_message_pol;
			}
			set
			{
				if ((this._Response_message_pol != value))
				{
					this.SendPropertyChanging();
					this._Response_message_pol = value;
					this.SendPropertyChanged("Response_message_pol");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Error_message_bank", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Error_message_bank
		{
			get
			{
				return this._Error_message_bank;
			}
			set
			{
				if ((this._Error_message_bank != value))
				{
					this.SendPropertyChanging();
					this._Error_message_bank = value;
					this.SendPropertyChanged("Error_message_bank");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Shipping_city", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Shipping_city
		{
			get
			{
				return this._Shipping_city;
			}
			set
			{
				if ((this._Shipping_city != value))
				{
					this.SendPropertyChanging();
					this._Shipping_city = value;
					this.SendPropertyChanged("Shipping_city");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Transaction_id", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Transaction_id
		{
			get
			{
				return this._Transaction_id;
			}
			set
			{
				if ((this._Transaction_id != value))
				{
					this.SendPropertyChanging();
					this._Transaction_id = value;
					this.SendPropertyChanged("Transaction_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sign", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Sign
		{
			get
			{
				return this._Sign;
			}
			set
			{
				if ((this._Sign != value))
				{
					this.SendPropertyChanging();
					this._Sign = value;
					this.SendPropertyChanged("Sign");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tax", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Tax
		{
			get
			{
				return this._Tax;
			}
			set
			{
				if ((this._Tax != value))
				{
					this.SendPropertyChanging();
					this._Tax = value;
					this.SendPropertyChanged("Tax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Payment_method", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Payment_method
		{
			get
			{
				return this._Payment_method;
			}
			set
			{
				if ((this._Payment_method != value))
				{
					this.SendPropertyChanging();
					this._Payment_method = value;
					this.SendPropertyChanged("Payment_method");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Billing_address", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Billing_address
		{
			get
			{
				return this._Billing_address;
			}
			set
			{
				if ((this._Billing_address != value))
				{
					this.SendPropertyChanging();
					this._Billing_address = value;
					this.SendPropertyChanged("Billing_address");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Payment_method_name", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Payment_method_name
		{
			get
			{
				return this._Payment_method_name;
			}
			set
			{
				if ((this._Payment_method_name != value))
				{
					this.SendPropertyChanging();
					this._Payment_method_name = value;
					this.SendPropertyChanged("Payment_method_name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pse_bank", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Pse_bank
		{
			get
			{
				return this._Pse_bank;
			}
			set
			{
				if ((this._Pse_bank != value))
				{
					this.SendPropertyChanging();
					this._Pse_bank = value;
					this.SendPropertyChanged("Pse_bank");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_State_pol", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string State_pol
		{
			get
			{
				return this._State_pol;
			}
			set
			{
				if ((this._State_pol != value))
				{
					this.SendPropertyChanging();
					this._State_pol = value;
					this.SendPropertyChanged("State_pol");
				}
			}
		}
		
		/// <summary>
		/// A string column, not a DateTime; its content is stored as given and is never converted
		/// to or checked against Fecha.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Date
		{
			get
			{
				return this._Date;
			}
			set
			{
				if ((this._Date != value))
				{
					this.SendPropertyChanging();
					this._Date = value;
					this.SendPropertyChanged("Date");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nickname_buyer", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Nickname_buyer
		{
			get
			{
				return this._Nickname_buyer;
			}
			set
			{
				if ((this._Nickname_buyer != value))
				{
					this.SendPropertyChanging();
					this._Nickname_buyer = value;
					this.SendPropertyChanged("Nickname_buyer");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reference_pol", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Reference_pol
		{
			get
			{
				return this._Reference_pol;
			}
			set
			{
				if ((this._Reference_pol != value))
				{
					this.SendPropertyChanging();
					this._Reference_pol = value;
					this.SendPropertyChanged("Reference_pol");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Currency", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Currency
		{
			get
			{
				return this._Currency;
			}
			set
			{
				if ((this._Currency != value))
				{
					this.SendPropertyChanging();
					this._Currency = value;
					this.SendPropertyChanged("Currency");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Risk", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Risk
		{
			get
			{
				return this._Risk;
			}
			set
			{
				if ((this._Risk != value))
				{
					this.SendPropertyChanging();
					this._Risk = value;
					this.SendPropertyChanged("Risk");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Shipping_address", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Shipping_address
		{
			get
			{
				return this._Shipping_address;
			}
			set
			{
				if ((this._Shipping_address != value))
				{
					this.SendPropertyChanging();
					this._Shipping_address = value;
					this.SendPropertyChanged("Shipping_address");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bank_id", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Bank_id
		{
			get
			{
				return this._Bank_id;
			}
			set
			{
				if ((this._Bank_id != value))
				{
					this.SendPropertyChanging();
					this._Bank_id = value;
					this.SendPropertyChanged("Bank_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Payment_request_state", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Payment_request_state
		{
			get
			{
				return this._Payment_request_state;
			}
			set
			{
				if ((this._Payment_request_state != value))
				{
					this.SendPropertyChanging();
					this._Payment_request_state = value;
					this.SendPropertyChanged("Payment_request_state");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Customer_number", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Customer_number
		{
			get
			{
				return this._Customer_number;
			}
			set
			{
				if ((this._Customer_number != value))
				{
					this.SendPropertyChanging();
					this._Customer_number = value;
					this.SendPropertyChanged("Customer_number");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Administrative_fee_base", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Administrative_fee_base
		{
			get
			{
				return this._Administrative_fee_base;
			}
			set
			{
				if ((this._Administrative_fee_base != value))
				{
					this.SendPropertyChanging();
					this._Administrative_fee_base = value;
					this.SendPropertyChanged("Administrative_fee_base");
				}
			}
		}
		
		/// <summary>
		/// Text, not an integer; nothing here checks that it holds digits, and "02" and "2" are
		/// treated as different values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Attempts", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Attempts
		{
			get
			{
				return this._Attempts;
			}
			set
			{
				if ((this._Attempts != value))
				{
					this.SendPropertyChanging();
					this._Attempts = value;
					this.SendPropertyChanged("Attempts");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Merchant_id", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Merchant_id
		{
			get
			{
				return this._Merchant_id;
			}
			set
			{
				if ((this._Merchant_id != value))
				{
					this.SendPropertyChanging();
					this._Merchant_id = value;
					this.SendPropertyChanged("Merchant_id");
				}
			}
		}
		
		/// <summary>
		/// Text like Value; no culture-specific parsing happens here, so a comma or a dot as
		/// decimal separator is stored as received.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Exchange_rate", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Exchange_rate
		{
			get
			{
				return this._Exchange_rate;
			}
			set
			{
				if ((this._Exchange_rate != value))
				{
					this.SendPropertyChanging();
					this._Exchange_rate = value;
					this.SendPropertyChanged("Exchange_rate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Shipping_country", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Shipping_country
		{
			get
			{
				return this._Shipping_country;
			}
			set
			{
				if ((this._Shipping_country != value))
				{
					this.SendPropertyChanging();
					this._Shipping_country = value;
					this.SendPropertyChanged("Shipping_country");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Installments_number", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Installments_number
		{
			get
			{
				return this._Installments_number;
			}
			set
			{
				if ((this._Installments_number != value))
				{
					this.SendPropertyChanging();
					this._Installments_number = value;
					this.SendPropertyChanged("Installments_number");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Franchise", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Franchise
		{
			get
			{
				return this._Franchise;
			}
			set
			{
				if ((this._Franchise != value))
				{
					this.SendPropertyChanging();
					this._Franchise = value;
					this.SendPropertyChanged("Franchise");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Payment_method_id", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Payment_method_id
		{
			get
			{
				return this._Payment_method_id;
			}
			set
			{
				if ((this._Payment_method_id != value))
				{
					this.SendPropertyChanging();
					this._Payment_method_id = value;
					this.SendPropertyChanged("Payment_method_id");
				}
			}
		}
		
		/// <summary>
		/// Extra1, Extra2 and Extra3 follow the same NOT NULL text rule as the rest; nothing in
		/// this class gives them any meaning beyond a stored string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Extra1", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Extra1
		{
			get
			{
				return this._Extra1;
			}
			set
			{
				if ((this._Extra1 != value))
				{
					this.SendPropertyChanging();
					this._Extra1 = value;
					this.SendPropertyChanged("Extra1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Extra2", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Extra2
		{
			get
			{
				return this._Extra2;
			}
			set
			{
				if ((this._Extra2 != value))
				{
					this.SendPropertyChanging();
					this._Extra2 = value;
					this.SendPropertyChanged("Extra2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AntifraudMerchantId", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string AntifraudMerchantId
		{
			get
			{
				return this._AntifraudMerchantId;
			}
			set
			{
				if ((this._AntifraudMerchantId != value))
				{
					this.SendPropertyChanging();
					this._AntifraudMerchantId = value;
					this.SendPropertyChanged("AntifraudMerchantId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Extra3", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Extra3
		{
			get
			{
				return this._Extra3;
			}
			set
			{
				if ((this._Extra3 != value))
				{
					this.SendPropertyChanging();
					this._Extra3 = value;
					this.SendPropertyChanged("Extra3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nickname_seller", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Nickname_seller
		{
			get
			{
				return this._Nickname_seller;
			}
			set
			{
				if ((this._Nickname_seller != value))
				{
					this.SendPropertyChanging();
					this._Nickname_seller = value;
					this.SendPropertyChanged("Nickname_seller");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ip", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Ip
		{
			get
			{
				return this._Ip;
			}
			set
			{
				if ((this._Ip != value))
				{
					this.SendPropertyChanging();
					this._Ip = value;
					this.SendPropertyChanged("Ip");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Airline_code", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Airline_code
		{
			get
			{
				return this._Airline_code;
			}
			set
			{
				if ((this._Airline_code != value))
				{
					this.SendPropertyChanging();
					this._Airline_code = value;
					this.SendPropertyChanged("Airline_code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Billing_city", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Billing_city
		{
			get
			{
				return this._Billing_city;
			}
			set
			{
				if ((this._Billing_city != value))
				{
					this.SendPropertyChanging();
					this._Billing_city = value;
					this.SendPropertyChanged("Billing_city");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pse_reference1", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Pse_reference1
		{
			get
			{
				return this._Pse_reference1;
			}
			set
			{
				if ((this._Pse_reference1 != value))
				{
					this.SendPropertyChanging();
					this._Pse_reference1 = value;
					this.SendPropertyChanged("Pse_reference1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reference_sale", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Reference_sale
		{
			get
			{
				return this._Reference_sale;
			}
			set
			{
				if ((this._Reference_sale != value))
				{
					this.SendPropertyChanging();
					this._Reference_sale = value;
					this.SendPropertyChanged("Reference_sale");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pse_reference3", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Pse_reference3
		{
			get
			{
				return this._Pse_reference3;
			}
			set
			{
				if ((this._Pse_reference3 != value))
				{
					this.SendPropertyChanging();
					this._Pse_reference3 = value;
					this.SendPropertyChanged("Pse_reference3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pse_reference2", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Pse_reference2
		{
			get
			{
				return this._Pse_reference2;
			}
			set
			{
				if ((this._Pse_reference2 != value))
				{
					this.SendPropertyChanging();
					this._Pse_reference2 = value;
					this.SendPropertyChanged("Pse_reference2");
				}
			}
		}
		
		/// <summary>
		/// The name is kept exactly as the column is named, since the Storage and Column mapping
		/// and the SendPropertyChanged literal all depend on it.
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
				// Integer comparison; setting 0 on a new object raises no event because the field
				// already starts at 0.
				if ((this._cdgimnasio != value))
				{
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		/// <summary>
		/// A non-null Int like cdgimnasio; no relation between the two numbers is checked in this
		/// class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SucursalID", DbType="Int NOT NULL")]
		public int SucursalID
		{
			get
			{
				return this._SucursalID;
			}
			set
			{
				if ((this._SucursalID != value))
				{
					this.SendPropertyChanging();
					this._SucursalID = value;
					this.SendPropertyChanged("SucursalID");
				}
			}
		}
		
		/// <summary>
		/// Raised before a property's field changes, always with the shared empty-name arguments,
		/// so subscribers learn only that something on this object is about to change.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a field changes, with the exact property name; data binding uses this to
		/// refresh only the affected member.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Protected and virtual so a derived class can add behaviour before each change; every
		/// setter calls it before assigning.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers the call does nothing, so an object used outside any DataContext
			// or binding just stores values.
			if ((this.PropertyChanging != null))
			{
				// Sends the shared empty-name arguments rather than the property name, so this
				// call allocates nothing per change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called by every setter after the field is assigned, so a handler reading the property
		/// sees the new value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Builds new arguments on each call because the property name differs per setter,
				// unlike the shared PropertyChanging arguments.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
