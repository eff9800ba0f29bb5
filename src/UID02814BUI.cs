/*
 * Drives the UID02814B detail panel. OnInit binds the panel to its view, which supplies the
 * database name, event data, view status and logon id. Process opens a writable StreamContext,
 * hands it to the business model and then runs the base action. Each handler passes the view's
 * entity to the matching model call. The result, with the view's event status and stage, goes back
 * to the view only if it passes a check: no exceptions, or a Verified status on retrieval. The
 * exception list is copied back either way, and any exception escaping Process rolls the context
 * back before it is closed.
 */
using System;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel{
public class UID02814BUI : Ixlelin.Framework.Business.BaseAction{
    /// <summary>
    /// Source name passed to every ZZTrace call in this class.
    /// </summary>
    const string ZFILE_NAME = "UID02814BC";
   	const string IXLELIN_EDITION = "MIN";
    private XEventArgs _XEventArgs = new XEventArgs();
    private UID02814BM _UID02814BM = new UID02814BM();
    private Ixlelin.Framework.UI.WebLookup objWebLookup = new Ixlelin.Framework.UI.WebLookup();
    private Ixlelin.Framework.UI.WebOption objWebOption = new Ixlelin.Framework.UI.WebOption();
    private Ixlelin.Framework.UI.WebCellsPanel oWebWxfPanel = new Ixlelin.Framework.UI.WebCellsPanel();
    private Ixlelin.Framework.ZZCaptions _Captions = new Ixlelin.Framework.ZZCaptions();
    private UID02814BV _UID02814BV = new UID02814BV();
	#region UID02814BUI	
    public UID02814BUI()
    {
    }
    #endregion
    #region OnAction		
    public override void OnRetrieve(string cDefined_Code)
    {
        _XEventArgs.UDEF_CODE = cDefined_Code;    
        UID02814BE _UID02814BE = _UID02814BV.Entity ;
        // LOOKUP passes the search text and column to the model and saves both in the panel state
        // under UID02814B, where ACTIVETAB reads them back.
        if (cDefined_Code == "LOOKUP")
        {
            if ( _UID02814BV.ZZWebOption != "")
            {
                if (_UID02814BV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                {
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02814BV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02814BV.ZZWebOption;
                    _UID02814BV.ZZPanels["UID02814B","lookup"] = _UID02814BV.ZZLookup;
                    _UID02814BV.ZZPanels["UID02814B", "column"] = _UID02814BV.ZZWebOption;
                }else
                {
                    // For the any-column option, the model gets a list of the seven UDTDTLM string
                    // columns, each prefixed with ';', as in ;UDTDTLM.UDT_NO;UDTDTLM.UDT_DT;...
                    // through TRANS_RMK. The list has none of the VARIABLE or numeric fields. Only
                    // the marker ZZLOOKUP_ANY_COLUMN is saved, so a later lookup rebuilds the
                    // list.
                    string cLookupColumn = "";
                    cLookupColumn += ";UDTDTLM.UDT_NO";
                    cLookupColumn += ";UDTDTLM.UDT_DT";
                    cLookupColumn += ";UDTDTLM.REFX_NO";
                    cLookupColumn += ";UDTDTLM.ITEM_NO";
                    cLookupColumn += ";UDTDTLM.UOM_CODE";
                    cLookupColumn += ";UDTDTLM.TRANS_UDFX3";
                    cLookupColumn += ";UDTDTLM.TRANS_RMK";
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02814BV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = cLookupColumn;
                    _UID02814BV.ZZPanels["UID02814B","lookup"] = _UID02814BV.ZZLookup;
                    _UID02814BV.ZZPanels["UID02814B", "column"] = "ZZLOOKUP_ANY_COLUMN" ;
                }
            }else
            {
                _XEventArgs.Data["LOOKUP_DATA"] = _UID02814BV.ZZLookup;
                // With no column chosen, the lookup searches UDT_DT; the saved column stays empty.
                _XEventArgs.Data["LOOKUP_COLUMN_NAME"] ="UDT_DT";
                _UID02814BV.ZZPanels["UID02814B","lookup"] = _UID02814BV.ZZLookup;
                _UID02814BV.ZZPanels["UID02814B", "column"] = _UID02814BV.ZZWebOption ;
            }
        }else if (cDefined_Code == "PICKUP")
        {
            // PICKUP splits the event options into pairs on '|' and each pair into name and value
            // on '=', with Base64 decoding switched on. The UDT_DT value becomes the key for the
            // retrieval below.
            Spliter _ZZEventOptions = new Spliter(_UID02814BV.ZZEventOpts);
            _ZZEventOptions.Separator = '|';
            _ZZEventOptions.Separatorb = '=';
            _ZZEventOptions.DecodeBase64 = true;
            _ZZEventOptions.Split();  
            _UID02814BE.UDT_DT             = _ZZEventOptions["UDT_DT"];
        }else if (cDefined_Code == "ACTIVETAB")
        {
            // ACTIVETAB restores the lookup text, column, stage and grid view status that earlier
            // calls saved for this panel.
            _UID02814BV.ZZLookup = _UID02814BV.ZZPanels["UID02814B","lookup"];
            _UID02814BV.ZZWebOption = _UID02814BV.ZZPanels["UID02814B", "column"];
            _UID02814BV.ZZEventStage = _UID02814BV.ZZPanels["UID02814B", "stage"];
            oWebWxfPanel.VIEW_STATUS = _UID02814BV.ZZPanels.getVContexts("UID02814B", "view_status");
            _UID02814BE.UDT_NO          = _UID02814BV.ZZPanels["UID02814A","XUDT_NO"];
        }
        // Runs for every code, including the NEXT code that OnDelete sends. The line is always
        // tied to the header number that the UID02814A panel saved as XUDT_NO, overriding any
        // UDT_NO the view entity held.
        _UID02814BE.UDT_NO          = _UID02814BV.ZZPanels["UID02814A","XUDT_NO"];
        ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
        UID02814BE _UID02814BE2 = _UID02814BM.Retrieves( _XEventArgs, _UID02814BE); 
        ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + _UID02814BE2.DATA_STATUS_CODE);
        foreach (LogisticException objLogisticException in _UID02814BE2.Exceptions)
        {
            ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + objLogisticException.Name +" - "+ objLogisticException.Logistic + " - " + objLogisticException.Refx);
        }
        ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + _UID02814BE2.Exceptions.Count );

        ZZTrace.Debug(ZFILE_NAME, _UID02814BE2.UDT_DT);
        // Both branches apply the same rule: the returned entity replaces the view's entity only
        // when its status is Verified. A result still marked Unproven, the entity default, leaves
        // the previous entity on screen, while its exceptions are still shown.
        if (cDefined_Code == "LOOKUP")
        {
            if (_UID02814BE2.DATA_STATUS_CODE == "Verified")
            {
                _UID02814BV.Entity = _UID02814BE2;
                _UID02814BV.ZZVIEW_STATUS_CODE = _UID02814BV.ZZEventStatus;
                _UID02814BV.ZZVIEW_STAGEU_CODE = _UID02814BV.ZZEventStage;
            }
        }else
        {
            if (_UID02814BE2.DATA_STATUS_CODE == "Verified")
            {
                _UID02814BV.Entity = _UID02814BE2;
                _UID02814BV.ZZVIEW_STATUS_CODE = _UID02814BV.ZZEventStatus;
                _UID02814BV.ZZVIEW_STAGEU_CODE = _UID02814BV.ZZEventStage;
            }
        }
        
        _UID02814BV.Exceptions = _UID02814BE2.Exceptions;
    }

    /// <summary>
    /// Commits before showing the defaulted entity. If the model reports any exception, nothing is
    /// committed and only the errors reach the view, which keeps its entity.
    /// </summary>
    public override void OnDefault()
    {
        UID02814BE iUID02814BE = _UID02814BM.Default(_UID02814BV.Entity);
        if (iUID02814BE.Exceptions.Count  == 0)
        {
            base.Trans.Commit();
            _UID02814BV.Entity = iUID02814BE;
            _UID02814BV.ZZVIEW_STATUS_CODE = _UID02814BV.ZZEventStatus;
            _UID02814BV.ZZVIEW_STAGEU_CODE = _UID02814BV.ZZEventStage;
        }
        _UID02814BV.Exceptions= iUID02814BE.Exceptions;
     }
    /// <summary>
    /// Follows the same pattern as OnDefault and OnAddNew: commit and take the model's entity only
    /// when the exception list is empty, and otherwise keep the view's entity and report the
    /// errors. The trace lines only log the status and the exceptions.
    /// </summary>
    public override void OnUpdate()
    {
         UID02814BE iUID02814BE;
         iUID02814BE = _UID02814BM.Update(_UID02814BV.Entity);
         ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + iUID02814BE.DATA_STATUS_CODE);
         foreach (LogisticException objLogisticException in iUID02814BE.Exceptions)
         {
             ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + objLogisticException.Name +" - "+ objLogisticException.Logistic + " - " + objLogisticException.Refx);
         }
         ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + iUID02814BE.Exceptions.Count );
         if(iUID02814BE.Exceptions.Count == 0)
         {
            base.Trans.Commit();
            _UID02814BV.Entity = iUID02814BE;
            _UID02814BV.ZZVIEW_STATUS_CODE = _UID02814BV.ZZEventStatus;
            _UID02814BV.ZZVIEW_STAGEU_CODE = _UID02814BV.ZZEventStage;
         }
         _UID02814BV.Exceptions= iUID02814BE.Exceptions;
    }
    public override void OnAddNew()
    {
         UID02814BE iUID02814BE;
         iUID02814BE = _UID02814BM.AddNew(_UID02814BV.Entity);
         ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + iUID02814BE.DATA_STATUS_CODE);
         foreach (LogisticException objLogisticException in iUID02814BE.Exceptions)
         {
             ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + objLogisticException.Name +" - "+ objLogisticException.Logistic + " - " + objLogisticException.Refx);
         }
         ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + iUID02814BE.Exceptions.Count );
         if(iUID02814BE.Exceptions.Count == 0)
         {
            base.Trans.Commit();
            _UID02814BV.Entity = iUID02814BE;
            _UID02814BV.ZZVIEW_STATUS_CODE = _UID02814BV.ZZEventStatus;
            _UID02814BV.ZZVIEW_STAGEU_CODE = _UID02814BV.ZZEventStage;
         }
         _UID02814BV.Exceptions= iUID02814BE.Exceptions;
    }
    /// <summary>
    /// After a committed delete, the screen moves on through OnRetrieve("NEXT"), which matches none
    /// of the named branches and goes straight to the shared retrieval. The delete's exception list
    /// is assigned last, so it replaces the list that retrieval set.
    /// </summary>
    public override void OnDelete()
    {
        UID02814BE iUID02814BE = _UID02814BM.Delete(_UID02814BV.Entity);
        if (iUID02814BE.Exceptions.Count  == 0)
        {
            base.Trans.Commit();
            OnRetrieve("NEXT");
            _UID02814BV.ZZVIEW_STATUS_CODE = _UID02814BV.ZZEventStatus;
            _UID02814BV.ZZVIEW_STAGEU_CODE = _UID02814BV.ZZEventStage;
        }
        _UID02814BV.Exceptions= iUID02814BE.Exceptions;
    }

    /// <summary>
    /// Fills the shared event arguments with the action, the user code, the view's current status
    /// and this panel's id before calling the model. Unlike the other writing handlers, it never
    /// calls Commit.
    /// </summary>
    public override void OnUserDef(string cAction_Code, string cDefined_Code)
    {
        _XEventArgs.UDEF_CODE = cDefined_Code;
        _XEventArgs.Events    = cAction_Code;
        _XEventArgs.STATUS_CODE = _UID02814BV.ZZVIEW_STATUS_CODE ;
        _XEventArgs.Sender = "UID02814B";
        UID02814BE iUID02814BE = _UID02814BM.UserDefine( _XEventArgs, _UID02814BV.Entity);
        if (iUID02814BE.Exceptions.Count  == 0)
        {
            _UID02814BV.Entity = iUID02814BE;
            _UID02814BV.ZZVIEW_STATUS_CODE  = _UID02814BV.ZZEventStatus;
            _UID02814BV.ZZVIEW_STAGEU_CODE  = _UID02814BV.ZZEventStage;
            ZZTrace.Debug(ZFILE_NAME, cAction_Code +","+ cDefined_Code);
        }
        _UID02814BV.Exceptions= iUID02814BE.Exceptions;
    }
    /// <summary>
    /// The context is created and given to the model before base.Process runs, so the model and
    /// anything base.Process triggers share one writable context.
    /// </summary>
    public override void Process()
    {
        try
        {
            base.Trans = new StreamContext(base.DbName);
            base.Trans.Writeable = true;
            this._UID02814BM.Trans = this.Trans;
            this._UID02814BM.ZZLiveBlock = _UID02814BV.ZZLiveBlock;
            _UID02814BM.Initialize();
            base.Process();
            ZZTrace.Debug(ZFILE_NAME, "Process");
        }catch (LogisticException ex)
        {
            _UID02814BV.Exceptions.Add(ex);
            ZZTrace.Error(ZFILE_NAME,ex);
            try
            {
                base.Trans.RollBack();
            }catch (Exception ex3)
            {
              ZZTrace.Error(ZFILE_NAME,ex3);
            }
        }
        catch(Exception ex1)
        {
            _UID02814BV.Exceptions.Add(new LogisticException("UID02814B", ex1.Message, ""));
            ZZTrace.Error(ZFILE_NAME,ex1);
            try{
               base.Trans.RollBack();
            }catch(Exception )
            {}
        }finally
        {
            base.Trans.Close();
            ZZTrace.Debug(ZFILE_NAME, "Finally");
        }
    }
	#endregion
    #region OnInit			
    /// <summary>
    /// The view's OnInit must run first, because every following line reads state from the view.
    /// setValue is called last, after the base action and the model have taken their values.
    /// </summary>
    public override void OnInit(System.Web.HttpContext objHttpContext)
    {
       _UID02814BV.OnInit(objHttpContext);
       // ACTIVETAB restores the saved grid state into the grid that the view renders.
       oWebWxfPanel = _UID02814BV.ZZWxfPanel;
       base.DbName  = _UID02814BV.DbName; 
       base.ZZEventArgs      = _UID02814BV.ZZEventArgs;
       base.ZZVIEW_STATUS_CODE = _UID02814BV.ZZVIEW_STATUS_CODE;
       _UID02814BM.ZZLOGON_ID  = _UID02814BV.ZZLOGON_ID;
       _UID02814BV.setValue();
   }
   #endregion				
	#region Render			
	public override void Render(System.Web.UI.HtmlTextWriter objTextWriter)
	{
		_UID02814BV.getValue();
		_UID02814BV.Render(objTextWriter);
    }
    #endregion
}
}
