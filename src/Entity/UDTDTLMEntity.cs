/*
 * A data class for one UDTDTLM row. Each property wraps a private field and carries an
 * AttributeMapping that names UDTDTLM and the column of the same name. Strings start as "" and the
 * int and decimal fields as 0. The two DateTime fields have no initializer, so they hold
 * DateTime.MinValue until set. The setters store whatever they are given, null included, so these
 * defaults hold only for values nobody assigns.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity{
/// <summary>
/// One detail line of UDTDTLM, as stored, with its audit and security columns.
/// </summary>
public class UDTDTLMEntity : Dot.StreamObject.EntityObject{
	/// <summary>
	/// UDTHDTMEntity also has UDT_NO and REFX_NO columns, under the same names and also as strings.
	/// </summary>
	private string _UDT_NO="";
	/// <summary>
	/// This row's date is kept as a string, not a DateTime, so no parsing or format check happens
	/// when it is assigned. UDTHDTMEntity keeps its TRANS_DATE as a DateTime.
	/// </summary>
	private string _UDT_DT="";
	/// <summary>
	/// SERIAL_NO starts at 0 on a new instance, and nothing in this class numbers the rows.
	/// </summary>
	private int _SERIAL_NO=0;
	private string _REFX_NO="";
	private string _ITEM_NO="";
	private string _UOM_CODE="";
	private string _TRANS_UDFX3="";
	/// <summary>
	/// The quantity and the nine TRANS_UDFS columns are decimals that start at 0, so an unset value
	/// cannot be told apart from a stored zero.
	/// </summary>
	private decimal _TRANS_QTY=0;
	private decimal _TRANS_UDFS01=0;
	private decimal _TRANS_UDFS02=0;
	private decimal _TRANS_UDFS03=0;
	private decimal _TRANS_UDFS04=0;
	private decimal _TRANS_UDFS05=0;
	private decimal _TRANS_UDFS06=0;
	private decimal _TRANS_UDFS07=0;
	private decimal _TRANS_UDFS08=0;
	private decimal _TRANS_UDFS09=0;
	private string _TRANS_RMK="";
	/// <summary>
	/// This field and _ZCHG_DATE have no initializer, so a new instance holds DateTime.MinValue in
	/// both, not the current time. Nothing in this class fills them.
	/// </summary>
	private DateTime _ZADD_DATE;
	private string _ZADD_USER="";
	private DateTime _ZCHG_DATE;
	private string _ZCHG_USER="";
	/// <summary>
	/// There are six separate string columns, ZSECURITY_CODE1 to ZSECURITY_CODE6. Each starts at ""
	/// and is set on its own.
	/// </summary>
	private string _ZSECURITY_CODE1="";
	private string _ZSECURITY_CODE2="";
	private string _ZSECURITY_CODE3="";
	private string _ZSECURITY_CODE4="";
	private string _ZSECURITY_CODE5="";
	private string _ZSECURITY_CODE6="";
	/// <summary>
	/// This is an int that starts at 0, unlike the string code columns above it.
	/// </summary>
	private int _ZSECURITY_RIGHT=0;
	/// <summary>
	/// Each property below only reads and writes its field. No validation, trimming or conversion
	/// happens on get or set.
	/// </summary>
	[AttributeMapping(TableName="UDTDTLM", ColumnName="UDT_NO")]
	public string UDT_NO{
		get{ return _UDT_NO;}
		set{_UDT_NO=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="UDT_DT")]
	public string UDT_DT{
		get{ return _UDT_DT;}
		set{_UDT_DT=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="SERIAL_NO")]
	public int SERIAL_NO{
		get{ return _SERIAL_NO;}
		set{_SERIAL_NO=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="REFX_NO")]
	public string REFX_NO{
		get{ return _REFX_NO;}
		set{_REFX_NO=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="ITEM_NO")]
	public string ITEM_NO{
		get{ return _ITEM_NO;}
		set{_ITEM_NO=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="UOM_CODE")]
	public string UOM_CODE{
		get{ return _UOM_CODE;}
		set{_UOM_CODE=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="TRANS_UDFX3")]
	public string TRANS_UDFX3{
		get{ return _TRANS_UDFX3;}
		set{_TRANS_UDFX3=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="TRANS_QTY")]
	public decimal TRANS_QTY{
		get{ return _TRANS_QTY;}
		set{_TRANS_QTY=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="TRANS_UDFS01")]
	public decimal TRANS_UDFS01{
		get{ return _TRANS_UDFS01;}
		set{_TRANS_UDFS01=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="TRANS_UDFS02")]
	public decimal TRANS_UDFS02{
		get{ return _TRANS_UDFS02;}
		set{_TRANS_UDFS02=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="TRANS_UDFS03")]
	public decimal TRANS_UDFS03{
		get{ return _TRANS_UDFS03;}
		set{_TRANS_UDFS03=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="TRANS_UDFS04")]
	public decimal TRANS_UDFS04{
		get{ return _TRANS_UDFS04;}
		set{_TRANS_UDFS04=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="TRANS_UDFS05")]
	public decimal TRANS_UDFS05{
		get{ return _TRANS_UDFS05;}
		set{_TRANS_UDFS05=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="TRANS_UDFS06")]
	public decimal TRANS_UDFS06{
		get{ return _TRANS_UDFS06;}
		set{_TRANS_UDFS06=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="TRANS_UDFS07")]
	public decimal TRANS_UDFS07{
		get{ return _TRANS_UDFS07;}
		set{_TRANS_UDFS07=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="TRANS_UDFS08")]
	public decimal TRANS_UDFS08{
		get{ return _TRANS_UDFS08;}
		set{_TRANS_UDFS08=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="TRANS_UDFS09")]
	public decimal TRANS_UDFS09{
		get{ return _TRANS_UDFS09;}
		set{_TRANS_UDFS09=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="TRANS_RMK")]
	public string TRANS_RMK{
		get{ return _TRANS_RMK;}
		set{_TRANS_RMK=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="ZADD_DATE")]
	public DateTime ZADD_DATE{
		get{ return _ZADD_DATE;}
		set{_ZADD_DATE=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="ZADD_USER")]
	public string ZADD_USER{
		get{ return _ZADD_USER;}
		set{_ZADD_USER=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="ZCHG_DATE")]
	public DateTime ZCHG_DATE{
		get{ return _ZCHG_DATE;}
		set{_ZCHG_DATE=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="ZCHG_USER")]
	public string ZCHG_USER{
		get{ return _ZCHG_USER;}
		set{_ZCHG_USER=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="ZSECURITY_CODE1")]
	public string ZSECURITY_CODE1{
		get{ return _ZSECURITY_CODE1;}
		set{_ZSECURITY_CODE1=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="ZSECURITY_CODE2")]
	public string ZSECURITY_CODE2{
		get{ return _ZSECURITY_CODE2;}
		set{_ZSECURITY_CODE2=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="ZSECURITY_CODE3")]
	public string ZSECURITY_CODE3{
		get{ return _ZSECURITY_CODE3;}
		set{_ZSECURITY_CODE3=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="ZSECURITY_CODE4")]
	public string ZSECURITY_CODE4{
		get{ return _ZSECURITY_CODE4;}
		set{_ZSECURITY_CODE4=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="ZSECURITY_CODE5")]
	public string ZSECURITY_CODE5{
		get{ return _ZSECURITY_CODE5;}
		set{_ZSECURITY_CODE5=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="ZSECURITY_CODE6")]
	public string ZSECURITY_CODE6{
		get{ return _ZSECURITY_CODE6;}
		set{_ZSECURITY_CODE6=value;}
	}
	[AttributeMapping(TableName="UDTDTLM", ColumnName="ZSECURITY_RIGHT")]
	public int ZSECURITY_RIGHT{
		get{ return _ZSECURITY_RIGHT;}
		set{_ZSECURITY_RIGHT=value;}
	}
}
}
