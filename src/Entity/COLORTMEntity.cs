/*
 * A data class holding one COLOR_CODE string, which its attribute maps to the COLOR_CODE column of
 * COLORTM.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity{
/// <summary>
/// One colour of COLORTM.
/// </summary>
public class COLORTMEntity : Dot.StreamObject.EntityObject{
	private string _COLOR_CODE="";
	[AttributeMapping(TableName="COLORTM", ColumnName="COLOR_CODE")]
	public string COLOR_CODE{
		get{ return _COLOR_CODE;}
		set{_COLOR_CODE=value;}
	}
}
}
