/*
 * Builds, fills and renders one data-entry window for detail rows of table UDTDTLM, together with
 * a paged grid of the same rows. OnInit runs first because Trans, the panels and the grid used
 * later are set there. It reads the request status, opens the stream context, resolves logon id
 * and language from the live session block, and builds the tab panels, quick-lookup option list,
 * form controls, custom fields, audit captions and grid. setValue copies control text into the
 * entity and getValue copies it back. Render builds the toolbar, writes view codes back into the
 * status data, limits the grid to the UDT_NO published under UID02814A plus any quick-lookup text,
 * and writes the window.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// The view of the detail lines of a stock document. OnInit builds the form, lookup
	/// and paged grid. setValue and getValue copy between the form controls and the entity. Render
	/// adds the toolbars, applies the filters and writes the window.
	/// </summary>
	public class UID02814BV
	{
        //-------------------------------------------------
        // Important Members
        //-------------------------------------------------
        private const string ZFILE_NAME = "UID02814BV";
        /// <summary>
        /// Passed to the grid panel as ZZMUKI_EDITION in OnInit; nothing else in this class reads
        /// it.
        /// </summary>
        private const string IXLELIN_EDITION = "MIN";
        /// <summary>
        /// Form holding every field control; created in OnInit and handed to the window there, so
        /// it is null until OnInit has run.
        /// </summary>
        private XForm oXForm;
        /// <summary>
        /// Stream context opened on DbName in OnInit and given to the converter, permissions, tab,
        /// lookup, toolbar and grid objects, so they all work through this one instance.
        /// </summary>
        private StreamContext Trans;

        /// <summary>
        /// Replaced in OnInit by the panels of the dbTab for UID_CODE, so a value set through
        /// ZZPanels before OnInit is discarded; getValue and Render publish keys into it.
        /// </summary>
        private WebPanels objWebPanels = new WebPanels();
        private XEventArgs objXEventArgs = new XEventArgs();
        /// <summary>
        /// Decides in OnInit whether the security and audit captions are added to the form at all.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Request status values keyed by name: OnInit loads it from the HttpContext and reads the
        /// event and view codes from it, and Render writes the view codes back and hands it to the
        /// window as WindowsStatus.
        /// </summary>
        private XStatus _STATUS_DATA = new XStatus();

        /// <summary>
        /// Quick-lookup box whose Text, exposed as ZZLookup, is the search value Render applies to
        /// the grid.
        /// </summary>
        WebLookup _WebLookup = new WebLookup();
        /// <summary>
        /// Column chooser for the quick lookup; its Text, exposed as ZZWebOption, selects which
        /// column or column list Render searches.
        /// </summary>
        WebOption _WebOption = new WebOption();
        Window oWindow = new Window();
        WebBTNS objWebBTNS = new WebBTNS();
        /// <summary>
        /// Paged grid of rows driven by query QID02814B; configured in OnInit, then filtered and
        /// processed in Render.
        /// </summary>
        WebCellsPanel _WebCellsPanel = new WebCellsPanel();
        /// <summary>
        /// Read-only captions that getValue fills from the entity's security and audit values; they
        /// are placed on the form only when the access check in OnInit passes.
        /// </summary>
        WebCaption objUDTDTLM_USECURITY_CODE1 = new WebCaption();
        WebCaption objUDTDTLM_USECURITY_CODE2 = new WebCaption();
        WebCaption objUDTDTLM_USECURITY_CODE3 = new WebCaption();
        WebCaption objUDTDTLM_USECURITY_CODE4 = new WebCaption();
        WebCaption objUDTDTLM_USECURITY_CODE5 = new WebCaption();
        WebCaption objUDTDTLM_USECURITY_CODE6 = new WebCaption();
        WebCaption objUDTDTLM_UZADD_DATE = new WebCaption();
        WebCaption objUDTDTLM_UZADD_USER = new WebCaption();
        WebCaption objUDTDTLM_UZCHG_DATE = new WebCaption();
        WebCaption objUDTDTLM_UZCHG_USER = new WebCaption();
        WebCaption objUDTDTLM_USECURITY_RIGHT = new WebCaption();
        WebCaption objUDTDTLM_USTAGE_CODE = new WebCaption();
        /// <summary>
        /// Hidden box named Txt_DATA_VFS_UXDIR_CODE; OnInit gives it no text, and neither setValue
        /// nor getValue touches it.
        /// </summary>
        WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
        /// <summary>
        /// Caption that shows UID_CODE; OnInit adds it whatever the access check returns.
        /// </summary>
        WebCaption objUDTDTLM_XUID_CODE = new WebCaption();

        /// <summary>
        /// Collects the custom field controls built in OnInit, in the order ZZCDFS yields them;
        /// each one is also added to the form.
        /// </summary>
        private List<AComponent> _ZZCDFElect = new List<AComponent>();
        /// <summary>
        /// Handed to the window as its Exceptions in Render, so entries added by callers before
        /// Render are rendered with it.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();

        string _ATVT_CODE = "";
        /// <summary>
        /// Screen code used as the key for captions, permissions, the tab, dependencies and custom
        /// fields; OnInit assigns the same value again, and Render uses the literal UID02814B in
        /// its place.
        /// </summary>
        string UID_CODE = "UID02814B";
        string _DbName = "";
        /// <summary>
        /// Backing value of the DATA_STATUS_CODE property; Render takes the toolbar data status
        /// from the entity instead.
        /// </summary>
        string _DATA_STATUS_CODE = "NONE";
        string _LOGON_LANG = "";

        /// <summary>
        /// Key of the live session block, read from the status data in OnInit and used to look up
        /// LOGON_ID and, when needed, LOGON_LANG.
        /// </summary>
        string _ZZLiveBlock = "";
        string _ZZEventOpts = "";
        string _ZZVIEW_STATUS_CODE = "";
        string _ZZVIEW_STAGEU_CODE = "";
        string _ZZEventStatus = "";
        string _ZZEventStage = "";
        string _ZZEventArgs = "";
        string _ZZLOGON_ID = "";

        /// <summary>
        /// Converter used for every text-to-value copy; OnInit gives it the session block and Trans
        /// before setValue or getValue can use it.
        /// </summary>
        XConvert _Convert = new XConvert();
        ZZCaptions _Captions = new ZZCaptions();
        //-------------------------------------------------
        private UID02814BE _UID02814BEntity = new UID02814BE();

        /// <summary>
        /// Editable controls, one per entity field; setValue and getValue pair each control with
        /// exactly one entity property, and OnInit gives each its Txt_ name.
        /// </summary>
        WebTextBox objUDTDTLM_UDT_NO = new WebTextBox();
        /// <summary>
        /// Browser popups attached in OnInit to UDT_NO, ITEM_NO, UOM_CODE and TRANS_UDFX3, each
        /// with its own UGET_CODE source.
        /// </summary>
        WebBrowser objUDTDTLM_UDT_NOBrw = new WebBrowser();
        WebTextBox objUDTDTLM_UDT_DT = new WebTextBox();
        WebDigitBox objUDTDTLM_SERIAL_NO = new WebDigitBox();
        WebTextBox objVARIABLE_TRANS_CODE = new WebTextBox();
        WebDateBox objVARIABLE_TRANS_DATE = new WebDateBox();
        WebTextBox objVARIABLE_WH_CODE = new WebTextBox();
        WebTextBox objUDTDTLM_REFX_NO = new WebTextBox();
        WebTextBox objUDTDTLM_ITEM_NO = new WebTextBox();
        WebBrowser objUDTDTLM_ITEM_NOBrw = new WebBrowser();
        WebTextBox objUDTDTLM_UOM_CODE = new WebTextBox();
        WebBrowser objUDTDTLM_UOM_CODEBrw = new WebBrowser();
        WebTextBox objVARIABLE_ITEM_NAME01 = new WebTextBox();
        WebTextBox objUDTDTLM_TRANS_UDFX3 = new WebTextBox();
        WebBrowser objUDTDTLM_TRANS_UDFX3Brw = new WebBrowser();
        /// <summary>
        /// Float boxes for the quantity and nine UDFS amounts; setValue reads them with ToDecimal.
        /// </summary>
        WebFloatBox objUDTDTLM_TRANS_QTY = new WebFloatBox();
        WebFloatBox objUDTDTLM_TRANS_UDFS01 = new WebFloatBox();
        WebFloatBox objUDTDTLM_TRANS_UDFS02 = new WebFloatBox();
        WebFloatBox objUDTDTLM_TRANS_UDFS03 = new WebFloatBox();
        WebFloatBox objUDTDTLM_TRANS_UDFS04 = new WebFloatBox();
        WebFloatBox objUDTDTLM_TRANS_UDFS05 = new WebFloatBox();
        WebFloatBox objUDTDTLM_TRANS_UDFS06 = new WebFloatBox();
        WebFloatBox objUDTDTLM_TRANS_UDFS07 = new WebFloatBox();
        WebFloatBox objUDTDTLM_TRANS_UDFS08 = new WebFloatBox();
        WebFloatBox objUDTDTLM_TRANS_UDFS09 = new WebFloatBox();
        WebMemoBox objUDTDTLM_TRANS_RMK = new WebMemoBox();

//-------------------------------------------------
		public void setValue() {
			// Reads the screen into the entity, converting each editable control to its property
			// type. The security and audit captions are not read back; they only flow from entity
			// to screen in getValue.
			_UID02814BEntity.UDT_NO = _Convert.ToString(objUDTDTLM_UDT_NO.Text);
			_UID02814BEntity.UDT_DT = _Convert.ToString(objUDTDTLM_UDT_DT.Text);
            // On the first request only, when IsPostBack is empty, a non-empty lnk_UDTDTLM_UDT_DT
            // request value replaces the line key taken from the hidden key box. On postbacks the
            // box value is kept.
            if(_STATUS_DATA["IsPostBack"] == ""){
               if(ZZGeneral.XRequest("lnk_UDTDTLM_UDT_DT") != ""){
                 _UID02814BEntity.UDT_DT = ZZGeneral.XRequest("lnk_UDTDTLM_UDT_DT");
               }
            }
			// The serial number is converted to an integer from the digit box text.
			_UID02814BEntity.SERIAL_NO = _Convert.ToInt(objUDTDTLM_SERIAL_NO.Text);
			_UID02814BEntity.TRANS_CODE = _Convert.ToString(objVARIABLE_TRANS_CODE.Text);
			// The transaction date is parsed from the date box text by the converter.
			_UID02814BEntity.TRANS_DATE = _Convert.ToDateTime(objVARIABLE_TRANS_DATE.Text);
			_UID02814BEntity.WH_CODE = _Convert.ToString(objVARIABLE_WH_CODE.Text);
			_UID02814BEntity.REFX_NO = _Convert.ToString(objUDTDTLM_REFX_NO.Text);
			_UID02814BEntity.ITEM_NO = _Convert.ToString(objUDTDTLM_ITEM_NO.Text);
			_UID02814BEntity.UOM_CODE = _Convert.ToString(objUDTDTLM_UOM_CODE.Text);
			_UID02814BEntity.ITEM_NAME01 = _Convert.ToString(objVARIABLE_ITEM_NAME01.Text);
			_UID02814BEntity.TRANS_UDFX3 = _Convert.ToString(objUDTDTLM_TRANS_UDFX3.Text);
			// Quantity and the nine UDFS amounts become decimals even though their boxes are float
			// boxes.
			_UID02814BEntity.TRANS_QTY = _Convert.ToDecimal(objUDTDTLM_TRANS_QTY.Text);
			_UID02814BEntity.TRANS_UDFS01 = _Convert.ToDecimal(objUDTDTLM_TRANS_UDFS01.Text);
			_UID02814BEntity.TRANS_UDFS02 = _Convert.ToDecimal(objUDTDTLM_TRANS_UDFS02.Text);
			_UID02814BEntity.TRANS_UDFS03 = _Convert.ToDecimal(objUDTDTLM_TRANS_UDFS03.Text);
			_UID02814BEntity.TRANS_UDFS04 = _Convert.ToDecimal(objUDTDTLM_TRANS_UDFS04.Text);
			_UID02814BEntity.TRANS_UDFS05 = _Convert.ToDecimal(objUDTDTLM_TRANS_UDFS05.Text);
			_UID02814BEntity.TRANS_UDFS06 = _Convert.ToDecimal(objUDTDTLM_TRANS_UDFS06.Text);
			_UID02814BEntity.TRANS_UDFS07 = _Convert.ToDecimal(objUDTDTLM_TRANS_UDFS07.Text);
			_UID02814BEntity.TRANS_UDFS08 = _Convert.ToDecimal(objUDTDTLM_TRANS_UDFS08.Text);
			_UID02814BEntity.TRANS_UDFS09 = _Convert.ToDecimal(objUDTDTLM_TRANS_UDFS09.Text);
			_UID02814BEntity.TRANS_RMK = _Convert.ToString(objUDTDTLM_TRANS_RMK.Text);
		}

		/// <summary>
		/// Writes the entity back to the screen, the reverse of setValue, and adds the security,
		/// right and audit values into read-only captions. Run it after OnInit, because the panel
		/// key goes into the panels OnInit creates.
		/// </summary>
		public void getValue() {
			// The line key is also published to the shared tab panels under XUDT_DT, so other tabs
			// of the document can read it.
			objWebPanels["UID02814B", "XUDT_DT"] = _Convert.ToString(_UID02814BEntity.UDT_DT);
			objUDTDTLM_UDT_NO.Text = _Convert.ToString(_UID02814BEntity.UDT_NO);
			objUDTDTLM_UDT_DT.Text = _Convert.ToString(_UID02814BEntity.UDT_DT);
			objUDTDTLM_SERIAL_NO.Text = _Convert.ToString(_UID02814BEntity.SERIAL_NO);
			objVARIABLE_TRANS_CODE.Text = _Convert.ToString(_UID02814BEntity.TRANS_CODE);
			objVARIABLE_TRANS_DATE.Text = _Convert.ToString(_UID02814BEntity.TRANS_DATE);
			objVARIABLE_WH_CODE.Text = _Convert.ToString(_UID02814BEntity.WH_CODE);
			objUDTDTLM_REFX_NO.Text = _Convert.ToString(_UID02814BEntity.REFX_NO);
			objUDTDTLM_ITEM_NO.Text = _Convert.ToString(_UID02814BEntity.ITEM_NO);
			objUDTDTLM_UOM_CODE.Text = _Convert.ToString(_UID02814BEntity.UOM_CODE);
			objVARIABLE_ITEM_NAME01.Text = _Convert.ToString(_UID02814BEntity.ITEM_NAME01);
			objUDTDTLM_TRANS_UDFX3.Text = _Convert.ToString(_UID02814BEntity.TRANS_UDFX3);
			objUDTDTLM_TRANS_QTY.Text = _Convert.ToString(_UID02814BEntity.TRANS_QTY);
			objUDTDTLM_TRANS_UDFS01.Text = _Convert.ToString(_UID02814BEntity.TRANS_UDFS01);
			objUDTDTLM_TRANS_UDFS02.Text = _Convert.ToString(_UID02814BEntity.TRANS_UDFS02);
			objUDTDTLM_TRANS_UDFS03.Text = _Convert.ToString(_UID02814BEntity.TRANS_UDFS03);
			objUDTDTLM_TRANS_UDFS04.Text = _Convert.ToString(_UID02814BEntity.TRANS_UDFS04);
			objUDTDTLM_TRANS_UDFS05.Text = _Convert.ToString(_UID02814BEntity.TRANS_UDFS05);
			objUDTDTLM_TRANS_UDFS06.Text = _Convert.ToString(_UID02814BEntity.TRANS_UDFS06);
			objUDTDTLM_TRANS_UDFS07.Text = _Convert.ToString(_UID02814BEntity.TRANS_UDFS07);
			objUDTDTLM_TRANS_UDFS08.Text = _Convert.ToString(_UID02814BEntity.TRANS_UDFS08);
			objUDTDTLM_TRANS_UDFS09.Text = _Convert.ToString(_UID02814BEntity.TRANS_UDFS09);
			objUDTDTLM_TRANS_RMK.Text = _Convert.ToString(_UID02814BEntity.TRANS_RMK);
			// Security codes and audit fields are copied as raw strings without the converter, and
			// USECURITY_RIGHT is turned into text with ToString; these captions are filled even
			// when the access check kept them off the form.
			objUDTDTLM_USECURITY_CODE1.Text = _UID02814BEntity.USECURITY_CODE1;
			objUDTDTLM_USECURITY_CODE2.Text = _UID02814BEntity.USECURITY_CODE2;
			objUDTDTLM_USECURITY_CODE3.Text = _UID02814BEntity.USECURITY_CODE3;
			objUDTDTLM_USECURITY_CODE4.Text = _UID02814BEntity.USECURITY_CODE4;
			objUDTDTLM_USECURITY_CODE5.Text = _UID02814BEntity.USECURITY_CODE5;
			objUDTDTLM_USECURITY_CODE6.Text = _UID02814BEntity.USECURITY_CODE6;
			objUDTDTLM_USECURITY_RIGHT.Text = _UID02814BEntity.USECURITY_RIGHT.ToString();
			objUDTDTLM_UZADD_DATE.Text = _UID02814BEntity.UZADD_DATE;
            objUDTDTLM_UZADD_USER.Text = _UID02814BEntity.UZADD_USER;
			objUDTDTLM_UZCHG_DATE.Text = _UID02814BEntity.UZCHG_DATE;
            objUDTDTLM_UZCHG_USER.Text = _UID02814BEntity.UZCHG_USER;
		}


		/// <summary>
		/// Sets up the whole window for one request. Order matters: status data is read before the
		/// session block can be looked up, Trans exists before any helper receives it, captions
		/// load before controls take their captions, and the form is complete before it goes to the
		/// window.
		/// </summary>
		public void OnInit(HttpContext objHttpContext){
		    UID_CODE = "UID02814B";
            // Any DbName set through the property beforehand is replaced by the configured
            // database name.
            DbName = ZZGeneral.DbName();
            // Loads the request status from the HttpContext; the two keys set next record this
            // screen's code and its query code QID02814B in that status.
            _STATUS_DATA.OnInit(objHttpContext);
            _STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
            _STATUS_DATA["ZZUSQL_CODE"] = "QID02814B";

            // Each of these properties is overwritten from the status data, so values set on them
            // before OnInit do not survive it.
            ZZEventOpts   = _STATUS_DATA["ZZEventOpts"];
            ZZLiveBlock   = _STATUS_DATA["ZZLiveBlock"];
            LOGON_LANG    = _STATUS_DATA["LOGON_LANG"];
            ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
            ZZEventStage  = _STATUS_DATA["ZZEventStage"];
            ZZEventArgs   = _STATUS_DATA["ZZEventArgs"];

            ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
            ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];

            // One stream context for the whole request, opened on the resolved database name.
            Trans = new Dot.StreamObject.StreamContext(DbName);

            ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);

            // Session data comes from the shared XLiveManagement instance, indexed by the
            // ZZLiveBlock key taken from the status data.
            XLiveManagement oXLiveManagement = XLiveManagement.getInstance();
            oXLiveManagement.DbName = DbName;
            ZZLOGON_ID = oXLiveManagement[ZZLiveBlock].getValue("LOGON_ID");
            // The language from the request status wins; only an empty value falls back to the
            // session's LOGON_LANG.
            if(LOGON_LANG == "") {
               LOGON_LANG = oXLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");
            }

            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans       = Trans;
            _Captions            = new ZZCaptions();
            _Captions.DbName     = DbName;

            // Trans is set here so the SECURITY_CODE access check further down can query
            // permissions.
            _DocsPermission.Trans = Trans;
			
			// The tab object builds the shared WebPanels for this screen; they replace the field's
			// initial panels and are registered with the window.
			dbTab objTab = new dbTab();
            objTab.UID_CODE=UID_CODE;
			objTab.Trans=Trans;
			objTab.Create();
			objWebPanels = objTab.Panels;
            oWindow.AddPanels(objWebPanels);
            
			oWindow.Trans = Trans;
            oWindow.ZZLiveBlock = ZZLiveBlock;
            oWindow.LOGON_LANG = LOGON_LANG;

            // Settings object read once below for the ZZLOOKUP_ANY_COLUMN switch.
            ZZSetting objSetting  = new ZZSetting();
            objSetting.Trans    = Trans;
            // Captions must be loaded before the first Caption lookup in this method.
            _Captions.LoadCaption();

            // Builds the quick-lookup column list; each entry pairs a column key with its caption,
            // and Render turns the chosen key into a where clause.
            _WebOption.Name   = "Txt_Quick_Field";
            _WebOption.STATUS_CODE = "VIEW";
            _WebOption.VIEW_STATUS_CODE = "VIEW";

            bool LOOKUP_ANY_COLUMN = objSetting.getBoolean("ZZLOOKUP_ANY_COLUMN","YES");
            // When the setting reads true, the any-column entry is listed first, the option list's
            // STATUS_CODE becomes HIDDEN and its VIEW_STAGEU_CODE is set to HIDDEN; otherwise both
            // status codes stay VIEW.
            if(LOOKUP_ANY_COLUMN == true){
               _WebOption.Add("ZZLOOKUP_ANY_COLUMN",_Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
               _WebOption.STATUS_CODE = "HIDDEN";
               _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
            }
            // Seven searchable columns; Render builds the same seven into its any-column list.
            _WebOption.Add("UDTDTLM.UDT_NO",_Captions.Caption(UID_CODE, "lbl_UDT_NO"));
            _WebOption.Add("UDTDTLM.UDT_DT",_Captions.Caption(UID_CODE, "lbl_UDT_DT"));
            _WebOption.Add("UDTDTLM.REFX_NO",_Captions.Caption(UID_CODE, "lbl_REFX_NO"));
            _WebOption.Add("UDTDTLM.ITEM_NO",_Captions.Caption(UID_CODE, "lbl_ITEM_NO"));
            _WebOption.Add("UDTDTLM.UOM_CODE",_Captions.Caption(UID_CODE, "lbl_UOM_CODE"));
            _WebOption.Add("UDTDTLM.TRANS_UDFX3",_Captions.Caption(UID_CODE, "lbl_TRANS_UDFX3"));
            _WebOption.Add("UDTDTLM.TRANS_RMK",_Captions.Caption(UID_CODE, "lbl_TRANS_RMK"));


            // Lookup box fed by source QDD02814B and tied to the option list, then registered with
            // the window.
            _WebLookup.UGET_CODE= "QDD02814B";
            _WebLookup.Trans = Trans;
            _WebLookup.DbName = DbName;
            _WebLookup.XWebOption = _WebOption;
            oWindow.AddLookUp(_WebLookup);

            XOption objOption = new XOption();
            objOption.UID_CODE = UID_CODE;
            objOption.Trans = Trans;

            // Field dependencies for this screen; processed and attached to the form only after
            // all controls exist.
            XDepend objDepend = new XDepend();
            objDepend.UID_CODE = UID_CODE;
            objDepend.Trans = Trans;

            // Custom field definitions, loaded by Process once the fixed controls are on the form.
            ZZCDF objZZCDF = new ZZCDF();
            objZZCDF.UID_CODE = UID_CODE;
            objZZCDF.Trans = Trans;

            // Each control below follows one pattern: name, length, status code, compulsory flag,
            // translated caption, spans, Index, the NEW_LINE and NEW_CELL layout flags, then
            // AddObject. Index values rise in steps of 1000 from 102000.
            oXForm = new XForm();
            oXForm.UID_CODE = UID_CODE;
            oXForm.DbName = DbName;
			objUDTDTLM_UDT_NO.Name = "Txt_UDTDTLM_UDT_NO";
			objUDTDTLM_UDT_NO.OnBlurEvents = "";
			objUDTDTLM_UDT_NO.Length = 12;
			objUDTDTLM_UDT_NO.Height = 0;
			objUDTDTLM_UDT_NO.Decimal_Point = 0;
			objUDTDTLM_UDT_NO.STATUS_CODE = "";
			objUDTDTLM_UDT_NO.Compulsory = false;
			objUDTDTLM_UDT_NO.Caption = _Captions.Caption(UID_CODE, "lbl_UDT_NO");
			objUDTDTLM_UDT_NO.COLSPAN = 1;
			objUDTDTLM_UDT_NO.ROWSPAN = 1;
			objUDTDTLM_UDT_NO.Index = 102000;
			objUDTDTLM_UDT_NO.NEW_LINE = true;
			objUDTDTLM_UDT_NO.NEW_CELL = true;
			objUDTDTLM_UDT_NO.LINE_REVEAL = false;
			oXForm.AddObject(objUDTDTLM_UDT_NO);
		    // The browser is attached after AddObject, and its source UGET0036A and ACTIVE_FIELD
		    // UDTHDTM.UDT_NO are set on that same object afterwards.
		    objUDTDTLM_UDT_NO.Browser = objUDTDTLM_UDT_NOBrw;
			objUDTDTLM_UDT_NOBrw.UGET_CODE = "UGET0036A";
			objUDTDTLM_UDT_NOBrw.Data_Viewer = "";
			objUDTDTLM_UDT_NOBrw.ACTIVE_FIELD = "UDTHDTM.UDT_NO";
			objUDTDTLM_UDT_NO.OnBlurEvents = "RefreshData('UGET0036A','XREF','Txt_UDTDTLM_UDT_NO');";


			
            // This second assignment replaces the XREF blur handler set above, so leaving the box
            // runs RefreshData with VIEW; the third argument repeats the control's Name, so a
            // rename must change both.
            objUDTDTLM_UDT_NO.OnBlurEvents = "RefreshData('UGET0036A','VIEW','Txt_UDTDTLM_UDT_NO');";
			objUDTDTLM_UDT_NO.UGET_CODE = "UGET0036A";
			objUDTDTLM_UDT_DT.Name = "Txt_UDTDTLM_UDT_DT";
			objUDTDTLM_UDT_DT.OnBlurEvents = "";
			objUDTDTLM_UDT_DT.Length = 16;
			objUDTDTLM_UDT_DT.Height = 0;
			objUDTDTLM_UDT_DT.Decimal_Point = 0;
			// The line key box is HIDDEN, yet its value still goes through setValue and getValue
			// like any other field.
			objUDTDTLM_UDT_DT.STATUS_CODE = "HIDDEN";
			objUDTDTLM_UDT_DT.Compulsory = false;
			objUDTDTLM_UDT_DT.Caption = _Captions.Caption(UID_CODE, "lbl_UDT_DT");
			objUDTDTLM_UDT_DT.COLSPAN = 1;
			objUDTDTLM_UDT_DT.ROWSPAN = 1;
			objUDTDTLM_UDT_DT.Index = 103000;
			objUDTDTLM_UDT_DT.NEW_LINE = true;
			objUDTDTLM_UDT_DT.NEW_CELL = true;
			objUDTDTLM_UDT_DT.LINE_REVEAL = false;
			oXForm.AddObject(objUDTDTLM_UDT_DT);


			objUDTDTLM_SERIAL_NO.Name = "Txt_UDTDTLM_SERIAL_NO";
			objUDTDTLM_SERIAL_NO.OnBlurEvents = "";
			objUDTDTLM_SERIAL_NO.Length = 5;
			objUDTDTLM_SERIAL_NO.Height = 0;
			objUDTDTLM_SERIAL_NO.Decimal_Point = 0;
			objUDTDTLM_SERIAL_NO.STATUS_CODE = "";
			objUDTDTLM_SERIAL_NO.Compulsory = false;
			objUDTDTLM_SERIAL_NO.Caption = _Captions.Caption(UID_CODE, "lbl_SERIAL_NO");
			objUDTDTLM_SERIAL_NO.COLSPAN = 1;
			objUDTDTLM_SERIAL_NO.ROWSPAN = 1;
			objUDTDTLM_SERIAL_NO.Index = 104000;
			// NEW_LINE false keeps this control on the row begun by the control before it, while
			// NEW_CELL true still gives it a cell of its own.
			objUDTDTLM_SERIAL_NO.NEW_LINE = false;
			objUDTDTLM_SERIAL_NO.NEW_CELL = true;
			objUDTDTLM_SERIAL_NO.LINE_REVEAL = false;
			oXForm.AddObject(objUDTDTLM_SERIAL_NO);


			objVARIABLE_TRANS_CODE.Name = "Txt_VARIABLE_TRANS_CODE";
			objVARIABLE_TRANS_CODE.OnBlurEvents = "";
			objVARIABLE_TRANS_CODE.Length = 10;
			objVARIABLE_TRANS_CODE.Height = 0;
			objVARIABLE_TRANS_CODE.Decimal_Point = 0;
			objVARIABLE_TRANS_CODE.STATUS_CODE = "";
			objVARIABLE_TRANS_CODE.Compulsory = false;
			objVARIABLE_TRANS_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_CODE");
			objVARIABLE_TRANS_CODE.COLSPAN = 1;
			objVARIABLE_TRANS_CODE.ROWSPAN = 1;
			objVARIABLE_TRANS_CODE.Index = 106000;
			objVARIABLE_TRANS_CODE.NEW_LINE = true;
			objVARIABLE_TRANS_CODE.NEW_CELL = true;
			objVARIABLE_TRANS_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_TRANS_CODE);


			objVARIABLE_TRANS_DATE.Name = "Txt_VARIABLE_TRANS_DATE";
			objVARIABLE_TRANS_DATE.OnBlurEvents = "";
			objVARIABLE_TRANS_DATE.Length = 10;
			objVARIABLE_TRANS_DATE.Height = 0;
			objVARIABLE_TRANS_DATE.Decimal_Point = 0;
			objVARIABLE_TRANS_DATE.STATUS_CODE = "";
			objVARIABLE_TRANS_DATE.Compulsory = false;
			objVARIABLE_TRANS_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_DATE");
			objVARIABLE_TRANS_DATE.COLSPAN = 1;
			objVARIABLE_TRANS_DATE.ROWSPAN = 1;
			objVARIABLE_TRANS_DATE.Index = 108000;
			objVARIABLE_TRANS_DATE.NEW_LINE = true;
			objVARIABLE_TRANS_DATE.NEW_CELL = true;
			objVARIABLE_TRANS_DATE.LINE_REVEAL = false;
			// Only the date box gets a Title, taken from the shared caption lbl_Date_Column_Title
			// without the screen code.
			objVARIABLE_TRANS_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
			oXForm.AddObject(objVARIABLE_TRANS_DATE);


			objVARIABLE_WH_CODE.Name = "Txt_VARIABLE_WH_CODE";
			objVARIABLE_WH_CODE.OnBlurEvents = "";
			objVARIABLE_WH_CODE.Length = 10;
			objVARIABLE_WH_CODE.Height = 0;
			objVARIABLE_WH_CODE.Decimal_Point = 0;
			objVARIABLE_WH_CODE.STATUS_CODE = "";
			objVARIABLE_WH_CODE.Compulsory = false;
			objVARIABLE_WH_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_WH_CODE");
			objVARIABLE_WH_CODE.COLSPAN = 1;
			objVARIABLE_WH_CODE.ROWSPAN = 1;
			objVARIABLE_WH_CODE.Index = 110000;
			objVARIABLE_WH_CODE.NEW_LINE = true;
			objVARIABLE_WH_CODE.NEW_CELL = true;
			objVARIABLE_WH_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_WH_CODE);


			objUDTDTLM_REFX_NO.Name = "Txt_UDTDTLM_REFX_NO";
			objUDTDTLM_REFX_NO.OnBlurEvents = "";
			objUDTDTLM_REFX_NO.Length = 15;
			objUDTDTLM_REFX_NO.Height = 0;
			objUDTDTLM_REFX_NO.Decimal_Point = 0;
			objUDTDTLM_REFX_NO.STATUS_CODE = "";
			objUDTDTLM_REFX_NO.Compulsory = false;
			objUDTDTLM_REFX_NO.Caption = _Captions.Caption(UID_CODE, "lbl_REFX_NO");
			objUDTDTLM_REFX_NO.COLSPAN = 1;
			objUDTDTLM_REFX_NO.ROWSPAN = 1;
			objUDTDTLM_REFX_NO.Index = 111000;
			objUDTDTLM_REFX_NO.NEW_LINE = false;
			objUDTDTLM_REFX_NO.NEW_CELL = true;
			objUDTDTLM_REFX_NO.LINE_REVEAL = false;
			oXForm.AddObject(objUDTDTLM_REFX_NO);


			objUDTDTLM_ITEM_NO.Name = "Txt_UDTDTLM_ITEM_NO";
			objUDTDTLM_ITEM_NO.OnBlurEvents = "";
			objUDTDTLM_ITEM_NO.Length = 8;
			objUDTDTLM_ITEM_NO.Height = 0;
			objUDTDTLM_ITEM_NO.Decimal_Point = 0;
			// Item number and TRANS_UDFX3 are the only fixed controls marked Compulsory, and both
			// carry STATUS_CODE ADDNEW,UPDATE.
			objUDTDTLM_ITEM_NO.STATUS_CODE = "ADDNEW,UPDATE";
			objUDTDTLM_ITEM_NO.Compulsory = true;
			objUDTDTLM_ITEM_NO.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_NO");
			objUDTDTLM_ITEM_NO.COLSPAN = 1;
			objUDTDTLM_ITEM_NO.ROWSPAN = 1;
			objUDTDTLM_ITEM_NO.Index = 112000;
			objUDTDTLM_ITEM_NO.NEW_LINE = true;
			objUDTDTLM_ITEM_NO.NEW_CELL = true;
			objUDTDTLM_ITEM_NO.LINE_REVEAL = false;
			oXForm.AddObject(objUDTDTLM_ITEM_NO);
		    objUDTDTLM_ITEM_NO.Browser = objUDTDTLM_ITEM_NOBrw;
			objUDTDTLM_ITEM_NOBrw.UGET_CODE = "UGET0037A";
			objUDTDTLM_ITEM_NOBrw.Data_Viewer = "";
			objUDTDTLM_ITEM_NOBrw.ACTIVE_FIELD = "PARTBLM.ITEM_NO";
			objUDTDTLM_ITEM_NO.OnBlurEvents = "RefreshData('UGET0037A','XREF','Txt_UDTDTLM_ITEM_NO');";


			
            // As with UDT_NO, this VIEW handler replaces the XREF handler assigned just above.
            objUDTDTLM_ITEM_NO.OnBlurEvents = "RefreshData('UGET0037A','VIEW','Txt_UDTDTLM_ITEM_NO');";
			objUDTDTLM_ITEM_NO.UGET_CODE = "UGET0037A";
			objUDTDTLM_UOM_CODE.Name = "Txt_UDTDTLM_UOM_CODE";
			objUDTDTLM_UOM_CODE.OnBlurEvents = "";
			objUDTDTLM_UOM_CODE.Length = 6;
			objUDTDTLM_UOM_CODE.Height = 0;
			objUDTDTLM_UOM_CODE.Decimal_Point = 0;
			objUDTDTLM_UOM_CODE.STATUS_CODE = "";
			objUDTDTLM_UOM_CODE.Compulsory = false;
			objUDTDTLM_UOM_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UOM_CODE");
			objUDTDTLM_UOM_CODE.COLSPAN = 1;
			objUDTDTLM_UOM_CODE.ROWSPAN = 1;
			objUDTDTLM_UOM_CODE.Index = 113000;
			objUDTDTLM_UOM_CODE.NEW_LINE = false;
			objUDTDTLM_UOM_CODE.NEW_CELL = true;
			objUDTDTLM_UOM_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objUDTDTLM_UOM_CODE);
		    objUDTDTLM_UOM_CODE.Browser = objUDTDTLM_UOM_CODEBrw;
			// Browser source UOM_CODE with active field UOMTBLM.UOM_CODE; the control's own
			// UGET_CODE below names the same source.
			objUDTDTLM_UOM_CODEBrw.UGET_CODE = "UOM_CODE";
			objUDTDTLM_UOM_CODEBrw.Data_Viewer = "";
			objUDTDTLM_UOM_CODEBrw.ACTIVE_FIELD = "UOMTBLM.UOM_CODE";
			// UOM_CODE and TRANS_UDFX3 keep their XREF blur handler; only UDT_NO and ITEM_NO end
			// up with VIEW.
			objUDTDTLM_UOM_CODE.OnBlurEvents = "RefreshData('UOM_CODE','XREF','Txt_UDTDTLM_UOM_CODE');";

			objUDTDTLM_UOM_CODE.UGET_CODE = "UOM_CODE";
			objVARIABLE_ITEM_NAME01.Name = "Txt_VARIABLE_ITEM_NAME01";
			objVARIABLE_ITEM_NAME01.OnBlurEvents = "";
			objVARIABLE_ITEM_NAME01.Length = 40;
			objVARIABLE_ITEM_NAME01.Height = 0;
			objVARIABLE_ITEM_NAME01.Decimal_Point = 0;
			objVARIABLE_ITEM_NAME01.STATUS_CODE = "";
			objVARIABLE_ITEM_NAME01.Compulsory = false;
			objVARIABLE_ITEM_NAME01.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_NAME01");
			// COLSPAN 6 makes the item name span six cells instead of one; the remark memo uses
			// the same span.
			objVARIABLE_ITEM_NAME01.COLSPAN = 6;
			objVARIABLE_ITEM_NAME01.ROWSPAN = 1;
			objVARIABLE_ITEM_NAME01.Index = 114000;
			objVARIABLE_ITEM_NAME01.NEW_LINE = true;
			objVARIABLE_ITEM_NAME01.NEW_CELL = true;
			objVARIABLE_ITEM_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ITEM_NAME01);


			objUDTDTLM_TRANS_UDFX3.Name = "Txt_UDTDTLM_TRANS_UDFX3";
			objUDTDTLM_TRANS_UDFX3.OnBlurEvents = "";
			objUDTDTLM_TRANS_UDFX3.Length = 6;
			objUDTDTLM_TRANS_UDFX3.Height = 0;
			objUDTDTLM_TRANS_UDFX3.Decimal_Point = 0;
			objUDTDTLM_TRANS_UDFX3.STATUS_CODE = "ADDNEW,UPDATE";
			objUDTDTLM_TRANS_UDFX3.Compulsory = true;
			objUDTDTLM_TRANS_UDFX3.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_UDFX3");
			objUDTDTLM_TRANS_UDFX3.COLSPAN = 1;
			objUDTDTLM_TRANS_UDFX3.ROWSPAN = 1;
			objUDTDTLM_TRANS_UDFX3.Index = 115000;
			objUDTDTLM_TRANS_UDFX3.NEW_LINE = true;
			objUDTDTLM_TRANS_UDFX3.NEW_CELL = true;
			objUDTDTLM_TRANS_UDFX3.LINE_REVEAL = false;
			oXForm.AddObject(objUDTDTLM_TRANS_UDFX3);
		    objUDTDTLM_TRANS_UDFX3.Browser = objUDTDTLM_TRANS_UDFX3Brw;
			// TRANS_UDFX3 is looked up from source COLOR_CODE with active field
			// COLORTM.COLOR_CODE.
			objUDTDTLM_TRANS_UDFX3Brw.UGET_CODE = "COLOR_CODE";
			objUDTDTLM_TRANS_UDFX3Brw.Data_Viewer = "";
			objUDTDTLM_TRANS_UDFX3Brw.ACTIVE_FIELD = "COLORTM.COLOR_CODE";
			objUDTDTLM_TRANS_UDFX3.OnBlurEvents = "RefreshData('COLOR_CODE','XREF','Txt_UDTDTLM_TRANS_UDFX3');";

			objUDTDTLM_TRANS_UDFX3.UGET_CODE = "COLOR_CODE";
			objUDTDTLM_TRANS_QTY.Name = "Txt_UDTDTLM_TRANS_QTY";
			objUDTDTLM_TRANS_QTY.OnBlurEvents = "";
			objUDTDTLM_TRANS_QTY.Length = 8;
			objUDTDTLM_TRANS_QTY.Height = 0;
			objUDTDTLM_TRANS_QTY.Decimal_Point = 0;
			objUDTDTLM_TRANS_QTY.STATUS_CODE = "";
			objUDTDTLM_TRANS_QTY.Compulsory = false;
			objUDTDTLM_TRANS_QTY.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_QTY");
			objUDTDTLM_TRANS_QTY.COLSPAN = 1;
			objUDTDTLM_TRANS_QTY.ROWSPAN = 1;
			objUDTDTLM_TRANS_QTY.Index = 116000;
			objUDTDTLM_TRANS_QTY.NEW_LINE = false;
			objUDTDTLM_TRANS_QTY.NEW_CELL = true;
			objUDTDTLM_TRANS_QTY.LINE_REVEAL = false;
			oXForm.AddObject(objUDTDTLM_TRANS_QTY);


			objUDTDTLM_TRANS_UDFS01.Name = "Txt_UDTDTLM_TRANS_UDFS01";
			objUDTDTLM_TRANS_UDFS01.OnBlurEvents = "";
			objUDTDTLM_TRANS_UDFS01.Length = 6;
			objUDTDTLM_TRANS_UDFS01.Height = 0;
			objUDTDTLM_TRANS_UDFS01.Decimal_Point = 0;
			// The nine UDFS boxes set NEW_LINE true, false, false in turn, so they sit three to a
			// row: 01 to 03, 04 to 06, 07 to 09.
			objUDTDTLM_TRANS_UDFS01.STATUS_CODE = "ADDNEW,UPDATE";
			objUDTDTLM_TRANS_UDFS01.Compulsory = false;
			objUDTDTLM_TRANS_UDFS01.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_UDFS01");
			objUDTDTLM_TRANS_UDFS01.COLSPAN = 1;
			objUDTDTLM_TRANS_UDFS01.ROWSPAN = 1;
			objUDTDTLM_TRANS_UDFS01.Index = 117000;
			objUDTDTLM_TRANS_UDFS01.NEW_LINE = true;
			objUDTDTLM_TRANS_UDFS01.NEW_CELL = true;
			objUDTDTLM_TRANS_UDFS01.LINE_REVEAL = false;
			oXForm.AddObject(objUDTDTLM_TRANS_UDFS01);


			objUDTDTLM_TRANS_UDFS02.Name = "Txt_UDTDTLM_TRANS_UDFS02";
			objUDTDTLM_TRANS_UDFS02.OnBlurEvents = "";
			objUDTDTLM_TRANS_UDFS02.Length = 6;
			objUDTDTLM_TRANS_UDFS02.Height = 0;
			objUDTDTLM_TRANS_UDFS02.Decimal_Point = 0;
			objUDTDTLM_TRANS_UDFS02.STATUS_CODE = "ADDNEW,UPDATE";
			objUDTDTLM_TRANS_UDFS02.Compulsory = false;
			objUDTDTLM_TRANS_UDFS02.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_UDFS02");
			objUDTDTLM_TRANS_UDFS02.COLSPAN = 1;
			objUDTDTLM_TRANS_UDFS02.ROWSPAN = 1;
			objUDTDTLM_TRANS_UDFS02.Index = 118000;
			objUDTDTLM_TRANS_UDFS02.NEW_LINE = false;
			objUDTDTLM_TRANS_UDFS02.NEW_CELL = true;
			objUDTDTLM_TRANS_UDFS02.LINE_REVEAL = false;
			oXForm.AddObject(objUDTDTLM_TRANS_UDFS02);


			objUDTDTLM_TRANS_UDFS03.Name = "Txt_UDTDTLM_TRANS_UDFS03";
			objUDTDTLM_TRANS_UDFS03.OnBlurEvents = "";
			objUDTDTLM_TRANS_UDFS03.Length = 6;
			objUDTDTLM_TRANS_UDFS03.Height = 0;
			objUDTDTLM_TRANS_UDFS03.Decimal_Point = 0;
			objUDTDTLM_TRANS_UDFS03.STATUS_CODE = "ADDNEW,UPDATE";
			objUDTDTLM_TRANS_UDFS03.Compulsory = false;
			objUDTDTLM_TRANS_UDFS03.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_UDFS03");
			objUDTDTLM_TRANS_UDFS03.COLSPAN = 1;
			objUDTDTLM_TRANS_UDFS03.ROWSPAN = 1;
			objUDTDTLM_TRANS_UDFS03.Index = 119000;
			objUDTDTLM_TRANS_UDFS03.NEW_LINE = false;
			objUDTDTLM_TRANS_UDFS03.NEW_CELL = true;
			objUDTDTLM_TRANS_UDFS03.LINE_REVEAL = false;
			oXForm.AddObject(objUDTDTLM_TRANS_UDFS03);


			objUDTDTLM_TRANS_UDFS04.Name = "Txt_UDTDTLM_TRANS_UDFS04";
			objUDTDTLM_TRANS_UDFS04.OnBlurEvents = "";
			objUDTDTLM_TRANS_UDFS04.Length = 6;
			objUDTDTLM_TRANS_UDFS04.Height = 0;
			objUDTDTLM_TRANS_UDFS04.Decimal_Point = 0;
			objUDTDTLM_TRANS_UDFS04.STATUS_CODE = "ADDNEW,UPDATE";
			objUDTDTLM_TRANS_UDFS04.Compulsory = false;
			objUDTDTLM_TRANS_UDFS04.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_UDFS04");
			objUDTDTLM_TRANS_UDFS04.COLSPAN = 1;
			objUDTDTLM_TRANS_UDFS04.ROWSPAN = 1;
			objUDTDTLM_TRANS_UDFS04.Index = 120000;
			objUDTDTLM_TRANS_UDFS04.NEW_LINE = true;
			objUDTDTLM_TRANS_UDFS04.NEW_CELL = true;
			objUDTDTLM_TRANS_UDFS04.LINE_REVEAL = false;
			oXForm.AddObject(objUDTDTLM_TRANS_UDFS04);


			objUDTDTLM_TRANS_UDFS05.Name = "Txt_UDTDTLM_TRANS_UDFS05";
			objUDTDTLM_TRANS_UDFS05.OnBlurEvents = "";
			objUDTDTLM_TRANS_UDFS05.Length = 6;
			objUDTDTLM_TRANS_UDFS05.Height = 0;
			objUDTDTLM_TRANS_UDFS05.Decimal_Point = 0;
			objUDTDTLM_TRANS_UDFS05.STATUS_CODE = "ADDNEW,UPDATE";
			objUDTDTLM_TRANS_UDFS05.Compulsory = false;
			objUDTDTLM_TRANS_UDFS05.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_UDFS05");
			objUDTDTLM_TRANS_UDFS05.COLSPAN = 1;
			objUDTDTLM_TRANS_UDFS05.ROWSPAN = 1;
			objUDTDTLM_TRANS_UDFS05.Index = 121000;
			objUDTDTLM_TRANS_UDFS05.NEW_LINE = false;
			objUDTDTLM_TRANS_UDFS05.NEW_CELL = true;
			objUDTDTLM_TRANS_UDFS05.LINE_REVEAL = false;
			oXForm.AddObject(objUDTDTLM_TRANS_UDFS05);


			objUDTDTLM_TRANS_UDFS06.Name = "Txt_UDTDTLM_TRANS_UDFS06";
			objUDTDTLM_TRANS_UDFS06.OnBlurEvents = "";
			objUDTDTLM_TRANS_UDFS06.Length = 6;
			objUDTDTLM_TRANS_UDFS06.Height = 0;
			objUDTDTLM_TRANS_UDFS06.Decimal_Point = 0;
			objUDTDTLM_TRANS_UDFS06.STATUS_CODE = "ADDNEW,UPDATE";
			objUDTDTLM_TRANS_UDFS06.Compulsory = false;
			objUDTDTLM_TRANS_UDFS06.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_UDFS06");
			objUDTDTLM_TRANS_UDFS06.COLSPAN = 1;
			objUDTDTLM_TRANS_UDFS06.ROWSPAN = 1;
			objUDTDTLM_TRANS_UDFS06.Index = 122000;
			objUDTDTLM_TRANS_UDFS06.NEW_LINE = false;
			objUDTDTLM_TRANS_UDFS06.NEW_CELL = true;
			objUDTDTLM_TRANS_UDFS06.LINE_REVEAL = false;
			oXForm.AddObject(objUDTDTLM_TRANS_UDFS06);


			objUDTDTLM_TRANS_UDFS07.Name = "Txt_UDTDTLM_TRANS_UDFS07";
			objUDTDTLM_TRANS_UDFS07.OnBlurEvents = "";
			objUDTDTLM_TRANS_UDFS07.Length = 6;
			objUDTDTLM_TRANS_UDFS07.Height = 0;
			objUDTDTLM_TRANS_UDFS07.Decimal_Point = 0;
			objUDTDTLM_TRANS_UDFS07.STATUS_CODE = "ADDNEW,UPDATE";
			objUDTDTLM_TRANS_UDFS07.Compulsory = false;
			objUDTDTLM_TRANS_UDFS07.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_UDFS07");
			objUDTDTLM_TRANS_UDFS07.COLSPAN = 1;
			objUDTDTLM_TRANS_UDFS07.ROWSPAN = 1;
			objUDTDTLM_TRANS_UDFS07.Index = 123000;
			objUDTDTLM_TRANS_UDFS07.NEW_LINE = true;
			objUDTDTLM_TRANS_UDFS07.NEW_CELL = true;
			objUDTDTLM_TRANS_UDFS07.LINE_REVEAL = false;
			oXForm.AddObject(objUDTDTLM_TRANS_UDFS07);


			objUDTDTLM_TRANS_UDFS08.Name = "Txt_UDTDTLM_TRANS_UDFS08";
			objUDTDTLM_TRANS_UDFS08.OnBlurEvents = "";
			objUDTDTLM_TRANS_UDFS08.Length = 6;
			objUDTDTLM_TRANS_UDFS08.Height = 0;
			objUDTDTLM_TRANS_UDFS08.Decimal_Point = 0;
			objUDTDTLM_TRANS_UDFS08.STATUS_CODE = "ADDNEW,UPDATE";
			objUDTDTLM_TRANS_UDFS08.Compulsory = false;
			objUDTDTLM_TRANS_UDFS08.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_UDFS08");
			objUDTDTLM_TRANS_UDFS08.COLSPAN = 1;
			objUDTDTLM_TRANS_UDFS08.ROWSPAN = 1;
			objUDTDTLM_TRANS_UDFS08.Index = 124000;
			objUDTDTLM_TRANS_UDFS08.NEW_LINE = false;
			objUDTDTLM_TRANS_UDFS08.NEW_CELL = true;
			objUDTDTLM_TRANS_UDFS08.LINE_REVEAL = false;
			oXForm.AddObject(objUDTDTLM_TRANS_UDFS08);


			objUDTDTLM_TRANS_UDFS09.Name = "Txt_UDTDTLM_TRANS_UDFS09";
			objUDTDTLM_TRANS_UDFS09.OnBlurEvents = "";
			objUDTDTLM_TRANS_UDFS09.Length = 6;
			objUDTDTLM_TRANS_UDFS09.Height = 0;
			objUDTDTLM_TRANS_UDFS09.Decimal_Point = 0;
			objUDTDTLM_TRANS_UDFS09.STATUS_CODE = "ADDNEW,UPDATE";
			objUDTDTLM_TRANS_UDFS09.Compulsory = false;
			objUDTDTLM_TRANS_UDFS09.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_UDFS09");
			objUDTDTLM_TRANS_UDFS09.COLSPAN = 1;
			objUDTDTLM_TRANS_UDFS09.ROWSPAN = 1;
			objUDTDTLM_TRANS_UDFS09.Index = 125000;
			objUDTDTLM_TRANS_UDFS09.NEW_LINE = false;
			objUDTDTLM_TRANS_UDFS09.NEW_CELL = true;
			objUDTDTLM_TRANS_UDFS09.LINE_REVEAL = false;
			oXForm.AddObject(objUDTDTLM_TRANS_UDFS09);


			objUDTDTLM_TRANS_RMK.Name = "Txt_UDTDTLM_TRANS_RMK";
			objUDTDTLM_TRANS_RMK.OnBlurEvents = "";
			// The remark is a memo box with Length 80, spanning six cells on its own row.
			objUDTDTLM_TRANS_RMK.Length = 80;
			objUDTDTLM_TRANS_RMK.Height = 0;
			objUDTDTLM_TRANS_RMK.Decimal_Point = 0;
			objUDTDTLM_TRANS_RMK.STATUS_CODE = "ADDNEW,UPDATE";
			objUDTDTLM_TRANS_RMK.Compulsory = false;
			objUDTDTLM_TRANS_RMK.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_RMK");
			objUDTDTLM_TRANS_RMK.COLSPAN = 6;
			objUDTDTLM_TRANS_RMK.ROWSPAN = 1;
			objUDTDTLM_TRANS_RMK.Index = 126000;
			objUDTDTLM_TRANS_RMK.NEW_LINE = true;
			objUDTDTLM_TRANS_RMK.NEW_CELL = true;
			objUDTDTLM_TRANS_RMK.LINE_REVEAL = false;
			oXForm.AddObject(objUDTDTLM_TRANS_RMK);
            


            
            
			// Loads the custom field definitions into ZZCDFS; the loop below turns each definition
			// into a control.
			objZZCDF.Process();
            

            AComponent oCDFObject;
            // One control per definition, typed by CDF_TP_CODE: D gives a date box, L a check box,
            // N a float box, and any other code, empty included, a text box.
            foreach (Dot.StreamObject.VContexts oCDFControlLoop in objZZCDF.ZZCDFS){
                if(oCDFControlLoop.getValue("CDF_TP_CODE") == "D"){
                    oCDFObject = new WebDateBox();
                    
                }else if(oCDFControlLoop.getValue("CDF_TP_CODE") == "L")   {
                    oCDFObject = new WebCheckBox();
                    
                }else if(oCDFControlLoop.getValue("CDF_TP_CODE") == "N") {
                    oCDFObject = new WebFloatBox();

                }else{
                    oCDFObject = new WebTextBox();
                }
                
                // Names follow Txt_CDF_ plus CDF_CODE; for example a CDF_CODE of X01 gives
                // Txt_CDF_X01.
                oCDFObject.Name = "Txt_CDF_" + oCDFControlLoop.getValue("CDF_CODE");
                // Length, decimal places, status and order come from the definition; Height is 1
                // here, where the fixed controls use 0.
                oCDFObject.Length = oCDFControlLoop.getInteger("CDF_LENGTH");
                oCDFObject.Height = 1;
                oCDFObject.Decimal_Point = oCDFControlLoop.getInteger("DECIMAL_POINT");
                oCDFObject.STATUS_CODE= oCDFControlLoop.getValue("STATUS_CODE");
                // Compulsory is the negation of COLUMN_NULLABLE: a nullable column gives an
                // optional control, a non-nullable column a compulsory one.
                oCDFObject.Compulsory =! oCDFControlLoop.getBoolean("COLUMN_NULLABLE");
                // A non-empty LABEL_ID is translated through the screen captions; otherwise the
                // raw CDF_NAME01 text is shown.
                if(oCDFControlLoop.getValue("LABEL_ID") != ""){
                   oCDFObject.Caption   = _Captions.Caption(UID_CODE, oCDFControlLoop.getValue("LABEL_ID"));
                }else{
                   oCDFObject.Caption   = oCDFControlLoop.getValue("CDF_NAME01");
                }
                oCDFObject.COLSPAN=1;
                oCDFObject.ROWSPAN=1;
                // ORDINAL becomes the Index, so a custom field is placed among the fixed controls
                // by that number; ordinal 113500 would fall between UOM_CODE at 113000 and the
                // item name at 114000.
                oCDFObject.Index = oCDFControlLoop.getInteger("ORDINAL");
                oCDFObject.NEW_LINE =true;
                oCDFObject.NEW_CELL =true;
                oCDFObject.LINE_REVEAL =false;
                
                // Each custom control lands both in the list and on the form, so later code can
                // reach it either way.
                _ZZCDFElect.Add(oCDFObject);
                oXForm.AddObject(oCDFObject);
            }

            // Security and audit captions are added only when the logon id holds the SECURITY_CODE
            // right for this screen, and they go through AuthObject rather than AddObject.
            if(_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE")){
               // NEW_LINE is set true on codes 1, 3 and 5, the right, the add date and the change
               // date, so each of those starts a row; the stage caption is set false to follow the
               // right.
               objUDTDTLM_USECURITY_CODE1.NEW_LINE = true;
               objUDTDTLM_USECURITY_CODE1.Name = "Txt_UDTDTLM_USECURITY_CODE1";
               objUDTDTLM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
               oXForm.AuthObject(objUDTDTLM_USECURITY_CODE1);
             
               objUDTDTLM_USECURITY_CODE2.Name = "Txt_UDTDTLM_USECURITY_CODE2";
               objUDTDTLM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
               oXForm.AuthObject(objUDTDTLM_USECURITY_CODE2);
             
               objUDTDTLM_USECURITY_CODE3.NEW_LINE = true;
               objUDTDTLM_USECURITY_CODE3.Name = "Txt_UDTDTLM_USECURITY_CODE3";
               objUDTDTLM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
               oXForm.AuthObject(objUDTDTLM_USECURITY_CODE3);
             
               objUDTDTLM_USECURITY_CODE4.Name = "Txt_UDTDTLM_USECURITY_CODE4";
               objUDTDTLM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
               oXForm.AuthObject(objUDTDTLM_USECURITY_CODE4);
             
               objUDTDTLM_USECURITY_CODE5.NEW_LINE = true;
               objUDTDTLM_USECURITY_CODE5.Name = "Txt_UDTDTLM_USECURITY_CODE5";
               objUDTDTLM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
               oXForm.AuthObject(objUDTDTLM_USECURITY_CODE5);
             
               objUDTDTLM_USECURITY_CODE6.Name = "Txt_UDTDTLM_USECURITY_CODE6";
               objUDTDTLM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
               oXForm.AuthObject(objUDTDTLM_USECURITY_CODE6);
             
               objUDTDTLM_USECURITY_RIGHT.NEW_LINE = true;
               objUDTDTLM_USECURITY_RIGHT.Name = "Txt_UDTDTLM_USECURITY_RIGHT";
               objUDTDTLM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
               oXForm.AuthObject(objUDTDTLM_USECURITY_RIGHT);
             
               objUDTDTLM_USTAGE_CODE.NEW_LINE = false;
               objUDTDTLM_USTAGE_CODE.Name = "Txt_UDTDTLM_USTAGE_CODE";
               objUDTDTLM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
               oXForm.AuthObject(objUDTDTLM_USTAGE_CODE);
             
               objUDTDTLM_UZADD_DATE.NEW_LINE = true;
               objUDTDTLM_UZADD_DATE.Name = "Txt_UDTDTLM_UZADD_DATE";
               objUDTDTLM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
               oXForm.AuthObject(objUDTDTLM_UZADD_DATE);
             
               objUDTDTLM_UZADD_USER.Name = "Txt_UDTDTLM_UZADD_USER";
               objUDTDTLM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
               oXForm.AuthObject(objUDTDTLM_UZADD_USER);             
             
               objUDTDTLM_UZCHG_DATE.NEW_LINE = true;
               objUDTDTLM_UZCHG_DATE.Name = "Txt_UDTDTLM_UZCHG_DATE";
               objUDTDTLM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
               oXForm.AuthObject(objUDTDTLM_UZCHG_DATE);             
             
               objUDTDTLM_UZCHG_USER.Name = "Txt_UDTDTLM_UZCHG_USER";
               objUDTDTLM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
               oXForm.AuthObject(objUDTDTLM_UZCHG_USER);
               
            }
            // The hidden directory code box is added on every request, outside the access check.
            objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
            objDATA_VFS_UXDIR_CODE.Caption   = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
            objDATA_VFS_UXDIR_CODE.NEW_CELL  = true;
            objDATA_VFS_UXDIR_CODE.NEW_LINE  = true;
            // Index 102002 places the hidden directory code right after UDT_NO (102000) and before
            // the line key UDT_DT (103000).
            objDATA_VFS_UXDIR_CODE.Index     = 102002;
            objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
            oXForm.AddObject(objDATA_VFS_UXDIR_CODE); 
            
            objUDTDTLM_XUID_CODE.NEW_LINE = true;
            objUDTDTLM_XUID_CODE.Name = "Txt_UDTDTLM_XUID_CODE";
            objUDTDTLM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
            // Its text is fixed to UID_CODE here, and like the directory box it is added whatever
            // the access check returns.
            objUDTDTLM_XUID_CODE.Text = UID_CODE;
            oXForm.AuthObject(objUDTDTLM_XUID_CODE);
            
			// Dependencies are attached only after every control, fixed, custom and caption, is on
			// the form; then the finished form goes to the window.
			objDepend.Process();
			oXForm.AddXDepend(objDepend.Depends);
			oWindow.AddWebForm(oXForm);

            //Optional Form
            _WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
            // Grid panel named Wxf, bound to query QID02814B, starting in VIEW status with 15 rows
            // per page.
            _WebCellsPanel.Name = "Wxf";
            _WebCellsPanel.UID_CODE = UID_CODE;
            _WebCellsPanel.USQL_CODE = "QID02814B";
            _WebCellsPanel.STATUS_CODE = "VIEW";
            _WebCellsPanel.IsRender    = true;
            _WebCellsPanel.DbName = DbName;
            _WebCellsPanel.PageSize = 15;
            // The panel's own OnInit runs before WxfLook_Up is set, and the panel is added to the
            // window only when its USQL_CODE is still non-empty afterwards.
            _WebCellsPanel.OnInit(objHttpContext);
            _WebCellsPanel.WxfLook_Up = true;

            if (_WebCellsPanel.USQL_CODE != ""){
                oWindow.AddWxfPanel(_WebCellsPanel);
            }

            // The window gets DbName and its own OnInit last, after the panels, lookup, form and
            // grid are registered.
            oWindow.DbName = DbName;
			oWindow.OnInit(objHttpContext);
		}

        /// <summary>
        /// Builds the toolbar, syncs the view codes, filters and processes the grid, and writes the
        /// window. It relies on Trans, the panels and the grid from OnInit, and on the entity's
        /// DATA_STATUS_CODE and PK_DATA, so the entity should be loaded before this runs.
        /// </summary>
        public void Render(HtmlTextWriter objTextWriter){
            //Tab
            objWebPanels.setValue("UID02814B", "view_status", _WebCellsPanel.VIEW_STATUS);
            // Besides the grid's view status just above, the current view stage is published in
            // the panels under UID02814B.
            objWebPanels["UID02814B", "stage"] = ZZVIEW_STAGEU_CODE;
            
            
            // Basic toolbar chosen by the entity's data status; its buttons become objWebBTNS.
            dbToolbar oBar = new dbToolbar();
            oBar.BTNS_CODE = "BASIC;";
            oBar.UID_CODE = UID_CODE;
            oBar.Trans = Trans;
            oBar.DATA_STATUS_CODE = _UID02814BEntity.DATA_STATUS_CODE;
            oBar.Process();
            objWebBTNS = oBar.XWebBTNS;

            // Function and print button sets are resolved with the same data status, and the print
            // set also takes the view stage.
            ZZBTNS objFunBTNS=new ZZBTNS();
            objFunBTNS.BTNS_CODE = "UID02814B_FUNS;Basic_VFS";
            objFunBTNS.UID_CODE = UID_CODE;
            objFunBTNS.BTN_CLASS_CODE = "FUNS";
            objFunBTNS.Trans = Trans;
            objFunBTNS.DATA_STATUS_CODE = _UID02814BEntity.DATA_STATUS_CODE; 
            objFunBTNS.Process();
            if(objFunBTNS.BTNS != null){
            }
            
            ZZBTNS objPrBTNS=new ZZBTNS();
            objPrBTNS.BTNS_CODE = "ADVANCE;UID02814B";
            objPrBTNS.UID_CODE = UID_CODE;
            objPrBTNS.BTN_CLASS_CODE = "PRINT";
            objPrBTNS.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            objPrBTNS.Trans = Trans;
            objPrBTNS.DATA_STATUS_CODE = _UID02814BEntity.DATA_STATUS_CODE;
            objPrBTNS.Process();
            if(objPrBTNS.BTNS != null){
            }
            // The window receives the buttons of the basic toolbar held in objWebBTNS.
            oWindow.AddToolBar(objWebBTNS);


			// The stage caption shows the current view stage; getValue does not set it.
			objUDTDTLM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;

            //WXF PANEL
            _STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
            // View codes are written back into the status data that becomes the window's
            // WindowsStatus below.
            _STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
            oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            // The grid gets the same view codes, the event arguments and the entity's PK_DATA as
            // its pointer value.
            _WebCellsPanel.Trans = Trans;
            _WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            _WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.ZZEventArgs = ZZEventArgs;
            _WebCellsPanel.Pointer_Value = _UID02814BEntity.PK_DATA;
            // Where clauses are added only for a grid that has a query code.
            if (_WebCellsPanel.USQL_CODE != ""){
                // Adds a where clause on UDTDTLM.UDT_NO with the value another tab published in
                // the panels under UID02814A, key XUDT_NO.
                _WebCellsPanel.AddSimpleWhereClause("UDTDTLM", "UDT_NO",objWebPanels["UID02814A", "XUDT_NO"]);
                // The quick lookup applies only when both the chosen column text and the search
                // text are non-empty.
                if(_WebOption.Text != "" && _WebLookup.Text != ""){
                  // The any-column list starts with a semicolon, ;UDTDTLM.UDT_NO;UDTDTLM.UDT_DT
                  // and so on through ;UDTDTLM.TRANS_RMK, the same seven columns the option list
                  // offers.
                  string ZZLOOKUP_ANY_COLUMN = "";
                  ZZLOOKUP_ANY_COLUMN += ";UDTDTLM.UDT_NO";
                  ZZLOOKUP_ANY_COLUMN += ";UDTDTLM.UDT_DT";
                  ZZLOOKUP_ANY_COLUMN += ";UDTDTLM.REFX_NO";
                  ZZLOOKUP_ANY_COLUMN += ";UDTDTLM.ITEM_NO";
                  ZZLOOKUP_ANY_COLUMN += ";UDTDTLM.UOM_CODE";
                  ZZLOOKUP_ANY_COLUMN += ";UDTDTLM.TRANS_UDFX3";
                  ZZLOOKUP_ANY_COLUMN += ";UDTDTLM.TRANS_RMK";
                  ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
                  // Three cases: option text holding a semicolon is passed on as a column list
                  // under the ZZLOOKUP_ANY_COLUMN tag; the exact value ZZLOOKUP_ANY_COLUMN expands
                  // to the seven-column list; anything else, such as UDTDTLM.ITEM_NO with search
                  // A1, becomes a one-column clause with an empty tag.
                  if(_WebOption.Text.IndexOf(";") >= 0){
                      _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",_WebOption.Text, _WebLookup.Text);
                  }else if(_WebOption.Text == "ZZLOOKUP_ANY_COLUMN"){
                      _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",ZZLOOKUP_ANY_COLUMN, _WebLookup.Text);
                  }else{
                      _WebCellsPanel.AddXWhereClause("",_WebOption.Text, _WebLookup.Text);
                  }
                }
            }

            // Called only after every where clause above has been attached.
            _WebCellsPanel.Process();
            // Final window settings; exceptions collected by callers are rendered along with the
            // window.
            oWindow.WindowsStatus = _STATUS_DATA;
            oWindow.UID_CODE = "UID02814B";
            oWindow.Template = "";
            oWindow.Trans = Trans;
            oWindow.Exceptions = Exceptions;
            oWindow.Render(objTextWriter);
        }

		/// <summary>
		/// Returns or replaces the entity that setValue fills, getValue reads, and Render uses for
		/// toolbar status and the grid pointer.
		/// </summary>
		public UID02814BE Entity {
			get{ return _UID02814BEntity;}
			set{ _UID02814BEntity=value;}
		}

        /// <summary>
        /// Search text for the grid's quick lookup, used by Render.
        /// </summary>
        public string ZZLookup {
			get{ return _WebLookup.Text;}
			set{ _WebLookup.Text=value;}
		}

        /// <summary>
        /// Lookup column key read by Render: a single column, ZZLOOKUP_ANY_COLUMN, or a semicolon
        /// list.
        /// </summary>
        public string ZZWebOption {
			get{ return _WebOption.Text;}
			set{ _WebOption.Text=value;}
		}

        /// <summary>
        /// Setting this before OnInit has no lasting effect, since OnInit replaces the panels.
        /// </summary>
        public WebPanels ZZPanels {
			get{ return objWebPanels;}
			set{ objWebPanels=value;}
		}

        /// <summary>
        /// Read-only access to the grid panel built in OnInit.
        /// </summary>
        public WebCellsPanel ZZWxfPanel {
			get{ return _WebCellsPanel;}
		}

        /// <summary>
        /// Overwritten at the start of OnInit with ZZGeneral.DbName().
        /// </summary>
        public string DbName {
			get{ return _DbName;}
			set{ _DbName=value;}
		}

        /// <summary>
        /// Overwritten from the status data in OnInit just before the session lookup uses it.
        /// </summary>
        public string ZZLiveBlock {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }

        /// <summary>
        /// Filled from the session block in OnInit and used for the SECURITY_CODE access check
        /// there.
        /// </summary>
        public string ZZLOGON_ID {
            get { return _ZZLOGON_ID; }
            set { _ZZLOGON_ID = value; }
        }

        public string ZZEventOpts {
            get { return _ZZEventOpts; }
            set { _ZZEventOpts = value; }
        }

        /// <summary>
        /// Render writes this and the stage code into the status data, the window and the grid, so
        /// a value set between OnInit and Render is the one rendered.
        /// </summary>
        public string ZZVIEW_STATUS_CODE {
            get { return _ZZVIEW_STATUS_CODE; }
            set { _ZZVIEW_STATUS_CODE = value; }
        }

        public string ZZVIEW_STAGEU_CODE {
            get { return _ZZVIEW_STAGEU_CODE; }
            set { _ZZVIEW_STAGEU_CODE = value; }
        }

        public string ZZEventStatus {
            get { return _ZZEventStatus; }
            set { _ZZEventStatus = value; }
        }

        public string ZZEventStage {
            get { return _ZZEventStage; }
            set { _ZZEventStage = value; }
        }

        /// <summary>
        /// Passed to the grid in Render.
        /// </summary>
        public string ZZEventArgs {
            get { return _ZZEventArgs; }
            set { _ZZEventArgs = value; }
        }

        /// <summary>
        /// Request status value, or the session language when that is empty; handed to the window
        /// in OnInit.
        /// </summary>
        public string LOGON_LANG
        {
            get { return _LOGON_LANG; }
            set { _LOGON_LANG = value; }
        }

        public string ATVT_CODE {
			get{ return _ATVT_CODE;}
			set{ _ATVT_CODE=value;}
		}

        /// <summary>
        /// Render takes the toolbar data status from the entity, not from this property.
        /// </summary>
        public string DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }
	}
}
