using System;
using Dot.StreamObject;

namespace Ixlelin.Entity{
/// <summary>
/// One unit of measure of UOMTBLM.
/// </summary>
public class UOMTBLMEntity : Dot.StreamObject.EntityObject{
	private string _UOM_CODE="";
	[AttributeMapping(TableName="UOMTBLM", ColumnName="UOM_CODE")]
	public string UOM_CODE{
		get{ return _UOM_CODE;}
		set{_UOM_CODE=value;}
	}
}
}
