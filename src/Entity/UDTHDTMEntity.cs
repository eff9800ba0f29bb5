/*
 * A data class for one UDTHDTM row, with each property mapped by its attribute to the UDTHDTM
 * column of its name. Strings start as "", while TRANS_DATE has no initializer and so starts at
 * DateTime.MinValue. The setters store any value, null included.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity{
/// <summary>
/// One stock document header of UDTHDTM; its lines are kept on UDTDTLM.
/// </summary>
public class UDTHDTMEntity : Dot.StreamObject.EntityObject{
	private string _UDT_NO="";
	private string _REFX_NO="";
	private string _TRANS_CODE="";
	private DateTime _TRANS_DATE;
	private string _WH_CODE="";
	[AttributeMapping(TableName="UDTHDTM", ColumnName="UDT_NO")]
	public string UDT_NO{
		get{ return _UDT_NO;}
		set{_UDT_NO=value;}
	}
	[AttributeMapping(TableName="UDTHDTM", ColumnName="REFX_NO")]
	public string REFX_NO{
		get{ return _REFX_NO;}
		set{_REFX_NO=value;}
	}
	[AttributeMapping(TableName="UDTHDTM", ColumnName="TRANS_CODE")]
	public string TRANS_CODE{
		get{ return _TRANS_CODE;}
		set{_TRANS_CODE=value;}
	}
	[AttributeMapping(TableName="UDTHDTM", ColumnName="TRANS_DATE")]
	public DateTime TRANS_DATE{
		get{ return _TRANS_DATE;}
		set{_TRANS_DATE=value;}
	}
	[AttributeMapping(TableName="UDTHDTM", ColumnName="WH_CODE")]
	public string WH_CODE{
		get{ return _WH_CODE;}
		set{_WH_CODE=value;}
	}
}
}
