/*
 * Holds one detail row as a plain property bag. Each property reads and writes its own backing
 * field, and the AttributeMapping attributes tell the framework which table and column the
 * property binds to. Besides the mapped values, the row carries what the business rules report
 * back: an exception list and a status string, which the controller checks before it replaces the
 * view's entity. It also carries security and audit values that have no mapping attribute.
 */
using System;
using Dot.StreamObject;
using System.Collections.Generic;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel{
/// <summary>
/// One detail line of UDTDTLM. Properties mapped to table VARIABLE are not UDTDTLM columns: the
/// business rules fill them from the document header (UDTHDTM) and the item (PARTBLM) for display.
/// </summary>
public class UID02814BE : Dot.StreamObject.EntityObject{
	private string _UDT_NO="";
	private string _UDT_DT="";
	private int _SERIAL_NO=0;
	private string _TRANS_CODE="";
	/// <summary>
	/// With no initializer this stays at default(DateTime), 0001-01-01 00:00, on a new entity until
	/// something assigns it.
	/// </summary>
	private DateTime _TRANS_DATE;
	private string _WH_CODE="";
	private string _REFX_NO="";
	private string _ITEM_NO="";
	private string _UOM_CODE="";
	private string _ITEM_NAME01="";
	private string _TRANS_UDFX3="";
	/// <summary>
	/// The quantity and the nine numeric user fields start at zero, so an unfilled line reads as 0
	/// rather than as missing.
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
    /// Holds the errors that the business rules report for this row. The controller treats an empty
    /// list as success and only then commits. It hands this same list object to the view whichever
    /// way the call ended.
    /// </summary>
    public List<LogisticException> Exceptions = new List<LogisticException>();
    private string _DATA_ATVT_CODE = "";
    /// <summary>
    /// Starts as "Unproven". The controller's retrieve path accepts a returned entity only when its
    /// status is "Verified", so a retrieval that leaves this value alone keeps the view's previous
    /// entity.
    /// </summary>
    private string _DATA_STATUS_CODE = "Unproven" ;
    private string _ATVT_CODE = "";
    private string _P_DATA = "";
    /// <summary>
    /// Created up front so the Wxf property is not null on a new entity, though the setter can
    /// still replace it with anything, null included.
    /// </summary>
    private Wxf _Wxf = new Wxf();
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
	[AttributeMapping(TableName="VARIABLE", ColumnName="TRANS_CODE")]
	public string TRANS_CODE{
		get{ return _TRANS_CODE;}
		set{_TRANS_CODE=value;}
	}
	[AttributeMapping(TableName="VARIABLE", ColumnName="TRANS_DATE")]
	public DateTime TRANS_DATE{
		get{ return _TRANS_DATE;}
		set{_TRANS_DATE=value;}
	}
	[AttributeMapping(TableName="VARIABLE", ColumnName="WH_CODE")]
	public string WH_CODE{
		get{ return _WH_CODE;}
		set{_WH_CODE=value;}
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
	[AttributeMapping(TableName="VARIABLE", ColumnName="ITEM_NAME01")]
	public string ITEM_NAME01{
		get{ return _ITEM_NAME01;}
		set{_ITEM_NAME01=value;}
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
     /// <summary>
     /// From here down, the properties carry no AttributeMapping, so unlike the ones above they
     /// name no table or column for the framework's mapping.
     /// </summary>
     public string DATA_STATUS_CODE
    {
        get { return _DATA_STATUS_CODE; }
        set { _DATA_STATUS_CODE = value; }
    }
    public string DATA_ATVT_CODE 
    {
        get { return _DATA_ATVT_CODE;}
        set {_DATA_ATVT_CODE = value;}
    }
    public string ATVT_CODE 
    {
        get { return _ATVT_CODE;}
        set {_ATVT_CODE = value;}
    }
    public string P_DATA 
    {
        get { return _P_DATA;}
        set {_P_DATA = value;}
    }

    public Wxf Wxf
    {
        get { return _Wxf; }
        set { _Wxf = value; }
    }

    /// <summary>
    /// Builds the string UDT_DT=&lt;value&gt; and returns it as passed through
    /// ZZGeneral.Base64Encoder. The same UDT_DT= key name is what the controller's PICKUP branch
    /// reads back after splitting its event options on '|' and '='. An empty UDT_DT still yields
    /// the string UDT_DT= before encoding.
    /// </summary>
    public string PK_DATA
    {
        get
        {
            return ZZGeneral.Base64Encoder("UDT_DT=" + UDT_DT);
        }
    }

    string _USECURITY_CODE1 ="";
    string _USECURITY_CODE2 ="";
    string _USECURITY_CODE3 ="";
    string _USECURITY_CODE4 ="";
    string _USECURITY_CODE5 ="";
    string _USECURITY_CODE6 ="";
    /// <summary>
    /// The access level starts at 50 on every new entity unless a caller or a rule overwrites it.
    /// </summary>
    int    _USECURITY_RIGHT = 50 ;
    /// <summary>
    /// The audit stamps are plain strings rather than DateTime values, so their format is whatever
    /// the code that fills them writes.
    /// </summary>
    string _UZADD_DATE ="";
    string _UZADD_USER ="";
    string _UZCHG_DATE ="";
    string _UZCHG_USER ="";

    public string USECURITY_CODE1
    {
        get { return _USECURITY_CODE1; }
        set { _USECURITY_CODE1 = value; }
    }
    public string USECURITY_CODE2
    {
        get { return _USECURITY_CODE2; }
        set { _USECURITY_CODE2 = value; }
    }
    public string USECURITY_CODE3
    {
        get { return _USECURITY_CODE3; }
        set { _USECURITY_CODE3 = value; }
    }
    public string USECURITY_CODE4
    {
        get { return _USECURITY_CODE4; }
        set { _USECURITY_CODE4 = value; }
    }
    public string USECURITY_CODE5
    {
        get { return _USECURITY_CODE5; }
        set { _USECURITY_CODE5 = value; }
    }
    public string USECURITY_CODE6
    {
        get { return _USECURITY_CODE6; }
        set { _USECURITY_CODE6 = value; }
    }
    public int USECURITY_RIGHT
    {
        get { return _USECURITY_RIGHT; }
        set { _USECURITY_RIGHT = value; }
    }
    public string UZADD_DATE
    {
        get { return _UZADD_DATE; }
        set { _UZADD_DATE = value; }
    }

    public string UZADD_USER
    {
        get { return _UZADD_USER; }
        set { _UZADD_USER = value; }
    }
    public string UZCHG_DATE
    {
        get { return _UZCHG_DATE; }
        set { _UZCHG_DATE = value; }
    }
    public string UZCHG_USER
    {
        get { return _UZCHG_USER; }
        set { _UZCHG_USER = value; }
    }

    /// <summary>
    /// Does nothing, because every field gets its starting value from its initializer above.
    /// </summary>
    public UID02814BE()
    {

    }
}
}
