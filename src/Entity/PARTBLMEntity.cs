/*
 * A data class for one PARTBLM row. Each of its three string properties is mapped by its attribute
 * to the PARTBLM column of the same name. Each backing field starts as "", so an unset value reads
 * empty rather than null.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity{
/// <summary>
/// One item of PARTBLM.
/// </summary>
public class PARTBLMEntity : Dot.StreamObject.EntityObject{
	private string _ITEM_NO="";
	private string _ITEM_NAME01="";
	private string _UOM_CODE="";
	[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_NO")]
	public string ITEM_NO{
		get{ return _ITEM_NO;}
		set{_ITEM_NO=value;}
	}
	[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_NAME01")]
	public string ITEM_NAME01{
		get{ return _ITEM_NAME01;}
		set{_ITEM_NAME01=value;}
	}
	[AttributeMapping(TableName="PARTBLM", ColumnName="UOM_CODE")]
	public string UOM_CODE{
		get{ return _UOM_CODE;}
		set{_UOM_CODE=value;}
	}
}
}
