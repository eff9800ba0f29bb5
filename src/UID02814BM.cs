/*
 * Provides the create, read, update and delete logic for one kind of detail record, keyed by
 * UDT_DT, that links a header number, an item, a unit and a colour code to nine partial quantities
 * and their total. Initialize copies the caller's transaction, live block and logon id into the
 * helper objects, so it must run before any other method. Verify checks required fields and
 * confirms foreign codes against their master tables. Default fills blanks and then overwrites
 * fields from the header and item records. AddNew, Update and Delete check document rights, run
 * Verify and save through Trans, while Search and Retrieves read rows back for display or
 * navigation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Keeps query state in instance fields that every lookup overwrites, so one instance handles
    /// one call at a time. Each public method returns the same entity object it was given, with
    /// errors collected in its Exceptions list rather than thrown. The two exceptions to that are
    /// the quantity checks in AddNew and Update.
    /// </summary>
    public class UID02814BM : BLogic
    {
        /// <summary>
        /// Tag passed to every ZZTrace.Debug call in this class.
        /// </summary>
        const string ZFILE_NAME = "UID02814BM";
        const string IXLELIN_EDITION = "MIN";
        /// <summary>
        /// Scratch query reused by every lookup. Each block assigns a new CriteriaRetrieve before
        /// using it, so its value after a call reflects only the last query that ran.
        /// </summary>
        CriteriaRetrieve objRetrieveEntity;
        /// <summary>
        /// Result list of the most recent untyped lookup, read only by the block that filled it.
        /// </summary>
        List<EntityObject> objEntityContainer;
        /// <summary>
        /// Root condition of objRetrieveEntity. Filters and permission clauses are added to it in
        /// place, so they must be applied before the query runs.
        /// </summary>
        Condition objCondition;
        /// <summary>
        /// Supplies the per-field default values that Default reads. Its UID_CODE is set in the
        /// constructor.
        /// </summary>
        ZZDefault objDefault = new ZZDefault();

        /// <summary>
        /// Adds row-level access clauses to conditions for whichever table TABLE_NAME currently
        /// names. Every lookup resets TABLE_NAME before calling AccessCondition.
        /// </summary>
        ZZDataPermission _DataPermission = new ZZDataPermission();
        /// <summary>
        /// Answers document-level rights (ACCESS, ADDNEW, UPDATE, DELETE) for the logon id.
        /// </summary>
        ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Reads configuration flags. Retrieves uses it to decide the sort direction of UDT_DT.
        /// </summary>
        ZZSetting _Setting = new ZZSetting();
        /// <summary>
        /// Turns the stored audit timestamps into strings for the returned entity.
        /// </summary>
        XConvert _Convert = new XConvert();

        /// <summary>
        /// Sets only the screen code on the default helper. Trans and the other context values are
        /// not available to the helpers until Initialize runs.
        /// </summary>
        public UID02814BM()
        {
            this.objDefault.UID_CODE = "UID02814B";
        }//constructor
        /// <summary>
        /// Must be called after this object's ZZLiveBlock, Trans and ZZLOGON_ID are set and before
        /// any other method. Without it, the helpers have no transaction to query through.
        /// </summary>
        public void Initialize()
        {
            // Gives the default helper the same live block, transaction and user as this object,
            // so any defaults it looks up come from the same session.
            this.objDefault.ZZLiveBlock = this.ZZLiveBlock;
            this.objDefault.Trans = this.Trans;
            this.objDefault.ZZLOGON_ID = this.ZZLOGON_ID;
            this._Convert.ZZLiveBlock = this.ZZLiveBlock;
            this._Convert.Trans = this.Trans;

            // Starts the permission helper on the detail table and loads its access rights once.
            // AddNew calls DataAccessRight again after resetting TABLE_NAME, because the lookups
            // in between change it.
            this._DataPermission.ZZLiveBlock = this.ZZLiveBlock;
            this._DataPermission.Trans = this.Trans;
            this._DataPermission.TABLE_NAME = "UDTDTLM";
            this._DataPermission.ZZLOGON_ID = this.ZZLOGON_ID;
            this._DataPermission.DataAccessRight();

            // The document-rights helper needs only the live block and transaction. The logon id
            // is passed on each AccessRight call instead.
            this._DocsPermission.ZZLiveBlock = this.ZZLiveBlock;
            this._DocsPermission.Trans = this.Trans;

            // The settings helper is given the user and transaction only, with no live block.
            this._Setting.ZZLOGON_ID = this.ZZLOGON_ID;
            this._Setting.Trans = this.Trans;
        }//Initial - 必要 - New
        /// <summary>
        /// Validates one entity in place and returns it. Missing required fields add DataMiss, and
        /// codes absent from their master table, or whose master row is not Verified, add
        /// DataNotFd. When a match is found, the field is replaced with the code exactly as stored
        /// in the master row. All checks run even after an earlier one fails, so one call can
        /// collect several exceptions for the caller to inspect.
        /// </summary>
        public UID02814BE Verify(UID02814BE _Entity)
        {


            // UDT_DT must not be null when Verify is called, because Trim is invoked on it
            // directly.
            _Entity.UDT_DT = _Entity.UDT_DT.Trim();

            // ITEM_NO and TRANS_UDFX3 are the only fields that are mandatory here. The other codes
            // are checked against their masters only when present.
            if (Util.IsNullOrEmpty(_Entity.ITEM_NO)) {
                _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.TRANS_UDFX3)) {
                _Entity.Exceptions.Add(new LogisticException("TRANS_UDFX3", "DataMiss", ""));
            }

            // An optional header number is confirmed against UDTHDTM, limited to one row and
            // filtered by the user's row permissions on that table.
            if (!Util.IsNullOrEmpty(_Entity.UDT_NO))
            {
                this.objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.UDTHDTMEntity));
                this.objRetrieveEntity.Top = 1;
                this.objCondition = this.objRetrieveEntity.NewCondition() as Condition;
                this.objCondition.Equals("UDT_NO", _Entity.UDT_NO);

                this._DataPermission.TABLE_NAME = "UDTHDTM";
                // The permission clause is attached to the same condition as the key filter, so a
                // header the user may not see counts as not found.
                this._DataPermission.AccessCondition(this.objCondition);

                this.objEntityContainer = this.Trans.RetrieveEntitys(this.objRetrieveEntity);

                // Both an empty result and a row whose Verified flag is false produce the same
                // DataNotFd error, with the entered value as the message.
                if(this.objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("UDT_NO", "DataNotFd", _Entity.UDT_NO));
                }
                else
                {
                    Ixlelin.Entity.UDTHDTMEntity objUDTHDTMEntity = this.objEntityContainer[0] as Ixlelin.Entity.UDTHDTMEntity;
                    if(objUDTHDTMEntity.Verified)
                    {
                        _Entity.UDT_NO = objUDTHDTMEntity.UDT_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("UDT_NO", "DataNotFd", _Entity.UDT_NO));
                    }
                }
            }

            // Confirms the item number against PARTBLM under PARTBLM permissions. On success
            // ITEM_NO takes the stored value, which the next block then queries again.
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                this.objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PARTBLMEntity));
                this.objRetrieveEntity.Top = 1;
                this.objCondition = this.objRetrieveEntity.NewCondition() as Condition;
                this.objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

                this._DataPermission.TABLE_NAME = "PARTBLM";
                this._DataPermission.AccessCondition(this.objCondition);

                this.objEntityContainer = this.Trans.RetrieveEntitys(this.objRetrieveEntity);

                if(this.objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                }
                else
                {
                    Ixlelin.Entity.PARTBLMEntity objPARTBLMEntity = this.objEntityContainer[0] as Ixlelin.Entity.PARTBLMEntity;
                    if(objPARTBLMEntity.Verified)
                    {
                        _Entity.ITEM_NO = objPARTBLMEntity.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                    }
                }
            }

            // Repeats the PARTBLM lookup with the value the previous block may have replaced. If
            // the item is missing, a second DataNotFd for ITEM_NO is added to the list.
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                this.objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PARTBLMEntity));
                this.objRetrieveEntity.Top = 1;
                this.objCondition = this.objRetrieveEntity.NewCondition() as Condition;
                this.objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

                this._DataPermission.TABLE_NAME = "PARTBLM";
                this._DataPermission.AccessCondition(this.objCondition);

                this.objEntityContainer = this.Trans.RetrieveEntitys(this.objRetrieveEntity);

                if (this.objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                }
                else
                {
                    Ixlelin.Entity.PARTBLMEntity objPARTBLMEntity = this.objEntityContainer[0] as Ixlelin.Entity.PARTBLMEntity;
                    if (objPARTBLMEntity.Verified)
                    {
                        _Entity.ITEM_NO = objPARTBLMEntity.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                    }
                }
            }

            // The unit code is optional and is checked against UOMTBLM only when supplied.
            if (!Util.IsNullOrEmpty(_Entity.UOM_CODE))
            {
                this.objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.UOMTBLMEntity));
                this.objRetrieveEntity.Top = 1;
                this.objCondition = this.objRetrieveEntity.NewCondition() as Condition;
                this.objCondition.Equals("UOM_CODE", _Entity.UOM_CODE);

                this._DataPermission.TABLE_NAME = "UOMTBLM";
                this._DataPermission.AccessCondition(this.objCondition);

                this.objEntityContainer = this.Trans.RetrieveEntitys(this.objRetrieveEntity);

                if(this.objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("UOM_CODE", "DataNotFd", _Entity.UOM_CODE));
                }
                else
                {
                    Ixlelin.Entity.UOMTBLMEntity objUOMTBLMEntity = this.objEntityContainer[0] as Ixlelin.Entity.UOMTBLMEntity;
                    if(objUOMTBLMEntity.Verified)
                    {
                        _Entity.UOM_CODE = objUOMTBLMEntity.UOM_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("UOM_CODE", "DataNotFd", _Entity.UOM_CODE));
                    }
                }
            }
            // TRANS_UDFX3 is matched against COLOR_CODE in COLORTM, so the field holds a colour
            // code even though its name does not say so.
            if (!Util.IsNullOrEmpty(_Entity.TRANS_UDFX3))
            {
                this.objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.COLORTMEntity));
                this.objRetrieveEntity.Top = 1;
                this.objCondition = this.objRetrieveEntity.NewCondition() as Condition;
                this.objCondition.Equals("COLOR_CODE", _Entity.TRANS_UDFX3);

                this._DataPermission.TABLE_NAME = "COLORTM";
                this._DataPermission.AccessCondition(this.objCondition);

                this.objEntityContainer = this.Trans.RetrieveEntitys(this.objRetrieveEntity);

                if(this.objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("TRANS_UDFX3", "DataNotFd", _Entity.TRANS_UDFX3));
                }
                else
                {
                    Ixlelin.Entity.COLORTMEntity objCOLORTMEntity = this.objEntityContainer[0] as Ixlelin.Entity.COLORTMEntity;
                    if(objCOLORTMEntity.Verified)
                    {
                        _Entity.TRANS_UDFX3 = objCOLORTMEntity.COLOR_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("TRANS_UDFX3", "DataNotFd", _Entity.TRANS_UDFX3));
                    }
                }
            }

            // The returned object is the argument itself. Callers such as AddNew reassign it only
            // for readability.
            return _Entity;
        }//Verify Entity
        /// <summary>
        /// Runs Verify on each element in order. The new list holds the same instances, now
        /// modified in place, so the input list sees the changes too.
        /// </summary>
        public List<UID02814BE> Verify(List<UID02814BE> _Entitys)
        {
            List<UID02814BE> _EntitysAlias = new List<UID02814BE>();
            foreach (UID02814BE _Entity in _Entitys)
            {
                _EntitysAlias.Add(this.Verify(_Entity));
            }
            return _EntitysAlias;
        }//Verify Entitys
        /// <summary>
        /// Fills fields through the default helper and then overwrites some of them from the header
        /// and item masters. The master values win whenever a Verified record is found. Unlike
        /// Verify, a missing master row adds no exception and leaves the defaulted values in place.
        /// </summary>
        public UID02814BE Default(UID02814BE _Entity)
        {
            // getDefault receives the field name and the current value, and its result always
            // replaces the field, whether or not a default exists.
            _Entity.UDT_DT = this.objDefault.getDefault("UDT_DT", _Entity.UDT_DT);
            _Entity.SERIAL_NO = this.objDefault.getDefault("SERIAL_NO", _Entity.SERIAL_NO);
            _Entity.TRANS_CODE = this.objDefault.getDefault("TRANS_CODE", _Entity.TRANS_CODE);
            _Entity.TRANS_DATE = this.objDefault.getDefault("TRANS_DATE", _Entity.TRANS_DATE);
            _Entity.WH_CODE = this.objDefault.getDefault("WH_CODE", _Entity.WH_CODE);
            _Entity.REFX_NO = this.objDefault.getDefault("REFX_NO", _Entity.REFX_NO);
            _Entity.ITEM_NO = this.objDefault.getDefault("ITEM_NO", _Entity.ITEM_NO);
            _Entity.UOM_CODE = this.objDefault.getDefault("UOM_CODE", _Entity.UOM_CODE);
            _Entity.ITEM_NAME01 = this.objDefault.getDefault("ITEM_NAME01", _Entity.ITEM_NAME01);
            _Entity.TRANS_UDFX3 = this.objDefault.getDefault("TRANS_UDFX3", _Entity.TRANS_UDFX3);
            _Entity.TRANS_QTY = this.objDefault.getDefault("TRANS_QTY", _Entity.TRANS_QTY);
            _Entity.TRANS_UDFS01 = this.objDefault.getDefault("TRANS_UDFS01", _Entity.TRANS_UDFS01);
            _Entity.TRANS_UDFS02 = this.objDefault.getDefault("TRANS_UDFS02", _Entity.TRANS_UDFS02);
            _Entity.TRANS_UDFS03 = this.objDefault.getDefault("TRANS_UDFS03", _Entity.TRANS_UDFS03);
            _Entity.TRANS_UDFS04 = this.objDefault.getDefault("TRANS_UDFS04", _Entity.TRANS_UDFS04);
            _Entity.TRANS_UDFS05 = this.objDefault.getDefault("TRANS_UDFS05", _Entity.TRANS_UDFS05);
            _Entity.TRANS_UDFS06 = this.objDefault.getDefault("TRANS_UDFS06", _Entity.TRANS_UDFS06);
            _Entity.TRANS_UDFS07 = this.objDefault.getDefault("TRANS_UDFS07", _Entity.TRANS_UDFS07);
            _Entity.TRANS_UDFS08 = this.objDefault.getDefault("TRANS_UDFS08", _Entity.TRANS_UDFS08);
            _Entity.TRANS_UDFS09 = this.objDefault.getDefault("TRANS_UDFS09", _Entity.TRANS_UDFS09);
            _Entity.TRANS_RMK = this.objDefault.getDefault("TRANS_RMK", _Entity.TRANS_RMK);
                // The header lookup runs after defaulting, so a UDT_NO that came only from a
                // default still pulls REFX_NO, TRANS_CODE, TRANS_DATE and WH_CODE.
                ZZTrace.Debug(ZFILE_NAME, "_Entity.UDT_NO=" + _Entity.UDT_NO);
                if (!Util.IsNullOrEmpty(_Entity.UDT_NO)) {
                    this.objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.UDTHDTMEntity));
                    this.objRetrieveEntity.Top = 1;
                    this.objCondition = this.objRetrieveEntity.NewCondition() as Condition;
                    this.objCondition.Equals("UDT_NO", _Entity.UDT_NO);

                    this._DataPermission.TABLE_NAME = "UDTHDTM";
                    this._DataPermission.AccessCondition(this.objCondition);

                    this.objEntityContainer = this.Trans.RetrieveEntitys(this.objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "UDTHDTM" + this.objEntityContainer.Count);
                    // Nothing is changed when no header is found or the row is not Verified.
                    if (this.objEntityContainer.Count > 0) {
                        Ixlelin.Entity.UDTHDTMEntity objUDTHDTMEntity = this.objEntityContainer[0] as Ixlelin.Entity.UDTHDTMEntity;
                        if (objUDTHDTMEntity.Verified) {
                            _Entity.UDT_NO = objUDTHDTMEntity.UDT_NO;
                            // These four header fields replace any defaults set above for the same
                            // fields.
                            _Entity.REFX_NO = objUDTHDTMEntity.REFX_NO;
                            _Entity.TRANS_CODE = objUDTHDTMEntity.TRANS_CODE;
                            _Entity.TRANS_DATE = objUDTHDTMEntity.TRANS_DATE;
                            _Entity.WH_CODE = objUDTHDTMEntity.WH_CODE;
                        }
                    }
                }

                // The item lookup fills ITEM_NAME01 and UOM_CODE from the item master, overriding
                // both defaults and a unit code the user typed.
                ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
                if (!Util.IsNullOrEmpty(_Entity.ITEM_NO)) {
                    this.objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PARTBLMEntity));
                    this.objRetrieveEntity.Top = 1;
                    this.objCondition = this.objRetrieveEntity.NewCondition() as Condition;
                    this.objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

                    this._DataPermission.TABLE_NAME = "PARTBLM";
                    this._DataPermission.AccessCondition(this.objCondition);

                    this.objEntityContainer = this.Trans.RetrieveEntitys(this.objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + this.objEntityContainer.Count);
                    if (this.objEntityContainer.Count > 0) {
                        Ixlelin.Entity.PARTBLMEntity objPARTBLMEntity = this.objEntityContainer[0] as Ixlelin.Entity.PARTBLMEntity;
                        if (objPARTBLMEntity.Verified) {
                            _Entity.ITEM_NO = objPARTBLMEntity.ITEM_NO;
                            _Entity.ITEM_NAME01 = objPARTBLMEntity.ITEM_NAME01;
                            _Entity.UOM_CODE = objPARTBLMEntity.UOM_CODE;
                        }
                    }
                }


            return _Entity;
        }//Default Entity
        /// <summary>
        /// Applies Default to each element. The returned list holds the same, now modified,
        /// instances.
        /// </summary>
        public List<UID02814BE> Default(List<UID02814BE> _Entitys)
        {
            List<UID02814BE> _EntitysAlias = new List<UID02814BE>();
            foreach (UID02814BE _Entity in _Entitys)
            {
                _EntitysAlias.Add(this.Default(_Entity));
            }
            return _EntitysAlias;
        }//Default Entitys
        /// <summary>
        /// Builds a result grid from the query definition QID02814B, filtered by up to three
        /// type/value pairs from the event data. Each row is tagged with a PK_DATA string built
        /// from its primary-key columns. Without the ACCESS right, the method adds NotAccessRight
        /// and returns without querying.
        /// </summary>
        public UID02814BE Search(XEventArgs objEventArgs, UID02814BE _Entity)
        {
            if (!this._DocsPermission.AccessRight("UID02814B", this.ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02814B", "NotAccessRight", ""));
                return _Entity;
			    }

            ZZSQLStatement objSQL = new ZZSQLStatement();
            // Restrict is one more than the requested Top, and the same limit is passed on to
            // qryRows below.
            objSQL.Trans = this.Trans; objSQL.UID_CODE = "UID02814B"; objSQL.ZZLiveBlock = this.ZZLiveBlock; objSQL.Restrict = objEventArgs.Top + 1;
            objSQL.Process("QID02814B");
            ZZQLite objQL = objSQL.oZZQLite;

            // Each pair T1/V1 to T3/V3 is handed to the query builder as a where clause. Make must
            // follow the last AddXWhereClause so the SQL text includes them.
            objQL.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            objQL.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            objQL.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
            objQL.Make();

            QueryRows qryRows = new QueryRows(this.Trans);
            qryRows.CommandText = objQL.SQLStatement;
            // Row limit for the reader, copied from Restrict. For a Top of 20, at most 21 rows are
            // read.
            qryRows.Top = objSQL.Restrict;
            qryRows.Open();

            Wxf objWxf = new Wxf();
            objWxf.XDeclareStart();
            // The grid's columns are declared in the order of AttributeMappings. That same order
            // is relied on below when reading values by position.
            foreach (AttributeMapping objAttributeMap in objQL.AttributeMappings)
            {
                objWxf.XDeclare(objAttributeMap);
            }
            objWxf.XDeclareFinal();

String PK_DATA = "";
            ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
            objZZCOLUMN.Trans = this.Trans;
            // Reads rows until EOF, adding one grid row per database row. The reader is closed
            // after the loop.
            while (!qryRows.EOF)
            {
                PK_DATA = "";
                objWxf.AddNew();
                int i = 0;
                foreach (AttributeMapping objAttributeMap in objQL.AttributeMappings)
                {
                    // Column values are read by index i, which advances with AttributeMappings.
                    // The SQL's select list must therefore match the mapping order.
                    Object objData = qryRows[i];
                    objWxf[objAttributeMap.Name] = objData;

                    // The column helper loads metadata for the mapped table and column, and
                    // PK_COLUMN_BIT then tells whether that column is part of the key.
                    objZZCOLUMN.getDefault(objAttributeMap.TableName, objAttributeMap.ColumnName);
                    if (objZZCOLUMN.PK_COLUMN_BIT)
                    {
                        // Key parts are joined with a pipe, and each part is the Base64 of
                        // "column=value". A row with key columns A=1 and B=X yields
                        // Base64("A=1")|Base64("B=X"), and a row with no key columns yields an
                        // empty string.
                        if (PK_DATA != "") PK_DATA += "|";
                        PK_DATA += ZZGeneral.Base64Encoder(objAttributeMap.ColumnName + "=" + objData);
                    }


                    i++;
                }
                // PK_DATA must be set before Update so it is stored with the current grid row. It
                // is reset to empty at the top of each loop pass.
                objWxf.PK_DATA = PK_DATA;
                objWxf.Update();
                qryRows.MoveNext();
            }
            // The filled grid is returned on the entity's Wxf property. No other entity field is
            // changed.
            qryRows.Close();
            _Entity.Wxf = objWxf;

            return _Entity;
        }//Search Entity
        /// <summary>
        /// Loads one detail record chosen by the navigation code in UDEF_CODE, ordered by UDT_DT,
        /// and copies it into the entity with header and item details. When no row is found, the
        /// outcome depends on the code: NEXT, PREV, FIRST and LAST add an EOF, BOF or blank
        /// exception, ACTIVETAB returns unchanged, and CANCEL marks the entity Verified. Only the
        /// first returned row is used.
        /// </summary>
        public UID02814BE Retrieves(XEventArgs objEventArgs, UID02814BE _Entity)
        {
            if (!this._DocsPermission.AccessRight("UID02814B", this.ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02814B", "NotAccessRight", ""));
				            return _Entity;
			        }

            // This list is never filled, since the query below returns its own typed list.
            List<UID02814BE> _Entitys = new List<UID02814BE>();
            //此部分為各別Module客制化                        
            this.objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.UDTDTLMEntity));
            // The requested Top limits the query, but only element 0 of the result is read.
            this.objRetrieveEntity.Top = objEventArgs.Top;
            this.objCondition = this.objRetrieveEntity.NewCondition() as Condition;

            // Reads the ZZOrderByAsc setting, with "YES" passed as the default argument. When the
            // flag is true, UDT_DT sorts ascending, and every direction below is derived from it.
            bool ZZOrderByAsc = this._Setting.getBoolean("ZZOrderByAsc", "YES");

            // Each case sets the sort and, for relative moves, a comparison against the current
            // key. Because of the ordering, the first row returned is the wanted neighbour.
            switch (objEventArgs.UDEF_CODE)
            {
                case "FIRST":
                    this.objRetrieveEntity.OrderBy("UDT_DT", ZZOrderByAsc); break;
                // LAST uses the opposite order, so the first row returned is the final one in the
                // configured order.
                case "LAST":
                    this.objRetrieveEntity.OrderBy("UDT_DT", !ZZOrderByAsc); break;                    
                // NEXT compares against P_DATA when it is non-empty and falls back to UDT_DT. An
                // empty P_DATA is tested with == "", so a null P_DATA takes the P_DATA branch.
                case "NEXT":
                    if (_Entity.P_DATA == "")
                    {
                        if (ZZOrderByAsc) this.objCondition.GreaterThan("UDT_DT", _Entity.UDT_DT);
                        else this.objCondition.LessThan("UDT_DT", _Entity.UDT_DT);
                    }
                    else
                    {
                        if (ZZOrderByAsc)  this.objCondition.GreaterThan("UDT_DT", _Entity.P_DATA);
                        else this.objCondition.LessThan("UDT_DT", _Entity.P_DATA);
                    }
                    this.objRetrieveEntity.OrderBy("UDT_DT", ZZOrderByAsc); break;
                // PREV flips both the comparison and the order. With ascending order and current
                // key K, it asks for UDT_DT < K sorted descending, so row 0 is the closest earlier
                // key.
                case "PREV":
                    if (ZZOrderByAsc)
                    {
                        this.objCondition.LessThan("UDT_DT", _Entity.UDT_DT);
                        this.objRetrieveEntity.OrderBy("UDT_DT", !ZZOrderByAsc);
                    }
                    else
                    {
                        this.objCondition.GreaterThan("UDT_DT", _Entity.UDT_DT);
                        this.objRetrieveEntity.OrderBy("UDT_DT", !ZZOrderByAsc);
                    }
                    break;
                case "CANCEL":
                    this.objRetrieveEntity.OrderBy("UDT_DT", ZZOrderByAsc); break;
                // LOOKUP adds one expression per semicolon-separated column name, each matched
                // against the same LOOKUP_DATA value.
                case "LOOKUP":
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...["+objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...["+objEventArgs.Data["LOOKUP_DATA"]);

					        string LOOKUP_COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
					        string LOOKUP_DATA = objEventArgs.Data["LOOKUP_DATA"];
					
                    // A trailing semicolon is appended before splitting. "A;B" becomes "A;B;",
                    // which splits into A, B and an empty last entry, and the loop visits all
                    // three.
                    LOOKUP_COLUMN_NAME += ";";
                    String [] aLOOKUP_COLUMN_NAME = LOOKUP_COLUMN_NAME.Split(';');
                    for(int j = 0;j < aLOOKUP_COLUMN_NAME.Length; j++){
                        String COLUMN_NAME = aLOOKUP_COLUMN_NAME[j];
					              // When the event data holds more than one entry, each expression
					              // goes into a new sub-condition of objCondition. Otherwise it is
					              // added to objCondition directly.
					              if(objEventArgs.Data.Count > 1){
                            Condition oCondition = this.objCondition.NewCondition() as Condition;
					                  oCondition.Expression(COLUMN_NAME, LOOKUP_DATA);
                        }else{
                  				  this.objCondition.Expression(COLUMN_NAME, LOOKUP_DATA);
				                }
                    }
                    this.objRetrieveEntity.OrderBy("UDT_DT", ZZOrderByAsc); break;
                // ACTIVETAB and the default case both filter to the exact current UDT_DT when one
                // is given. Otherwise they return the first row in the configured order.
                case "ACTIVETAB":
                    if (_Entity.UDT_DT != "")
                    {
                        this.objCondition.Equals("UDT_DT", _Entity.UDT_DT);
                    }
                    this.objRetrieveEntity.OrderBy("UDT_DT", ZZOrderByAsc); break;
                default:
                    if (_Entity.UDT_DT != "")
                    {
                        this.objCondition.Equals("UDT_DT", _Entity.UDT_DT);
                    }
                    this.objRetrieveEntity.OrderBy("UDT_DT", ZZOrderByAsc); break;
            }

            // Row permissions for whatever table TABLE_NAME was last set to are added after the
            // navigation filters. An optional UDT_NO filter then narrows the search to one
            // header's details.
            this._DataPermission.AccessCondition(this.objCondition);                
            if (!Util.IsNullOrEmpty(_Entity.UDT_NO))
            {
               this.objCondition.Equals("UDT_NO", _Entity.UDT_NO);
            }
            //此部分為各別Module客制化                        
            List<Ixlelin.Entity.UDTDTLMEntity> objUDTDTLMEntitys = Trans.RetrieveEntitys<Ixlelin.Entity.UDTDTLMEntity>(this.objRetrieveEntity);

            ZZTrace.Debug(ZFILE_NAME, "...123456...[" + objUDTDTLMEntitys.Count);

             // A NEXT or PREV with no result reports the end or start of data and leaves the
             // entity's fields as they were.
             if (objUDTDTLMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT") {
                _Entity.Exceptions.Add(new LogisticException("UDT_DT", "DataEOF", "DataEOF"));
                return _Entity;
             } else if (objUDTDTLMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV") {
                _Entity.Exceptions.Add(new LogisticException("UDT_DT", "DataBOF", "DataBOF"));
                return _Entity;
             } else if (objUDTDTLMEntitys.Count == 0 && ( objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST")) {
                _Entity.Exceptions.Add(new LogisticException("UDT_DT", "DataBlank", "DataBlank"));
                return _Entity;
             } else if (objUDTDTLMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP") {
             } else if (objUDTDTLMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB") {
                return _Entity;
             } else if (objUDTDTLMEntitys.Count == 0){
                if(objEventArgs.UDEF_CODE == "CANCEL") _Entity.DATA_STATUS_CODE = "Verified";
             } else {
                // The first row is the target of the navigation, given the ordering chosen above.
                Ixlelin.Entity.UDTDTLMEntity objUDTDTLMEntity = objUDTDTLMEntitys[0];
		
//此部分為各別Module客制化 

                ZZTrace.IXLELIN_DEBUG_LOG = true;
                    // All stored fields, audit values and the six security codes are copied into
                    // the entity, replacing what the caller sent.
                    _Entity.UDT_NO = objUDTDTLMEntity.UDT_NO;
                _Entity.UDT_DT = objUDTDTLMEntity.UDT_DT;
                _Entity.SERIAL_NO = objUDTDTLMEntity.SERIAL_NO;
                    _Entity.REFX_NO = objUDTDTLMEntity.REFX_NO;
                    _Entity.ITEM_NO = objUDTDTLMEntity.ITEM_NO;
                    _Entity.UOM_CODE = objUDTDTLMEntity.UOM_CODE;
                    _Entity.TRANS_UDFX3 = objUDTDTLMEntity.TRANS_UDFX3;
                    _Entity.TRANS_QTY = objUDTDTLMEntity.TRANS_QTY;
                    _Entity.TRANS_UDFS01 = objUDTDTLMEntity.TRANS_UDFS01;
                    _Entity.TRANS_UDFS02 = objUDTDTLMEntity.TRANS_UDFS02;
                    _Entity.TRANS_UDFS03 = objUDTDTLMEntity.TRANS_UDFS03;
                    _Entity.TRANS_UDFS04 = objUDTDTLMEntity.TRANS_UDFS04;
                    _Entity.TRANS_UDFS05 = objUDTDTLMEntity.TRANS_UDFS05;
                    _Entity.TRANS_UDFS06 = objUDTDTLMEntity.TRANS_UDFS06;
                    _Entity.TRANS_UDFS07 = objUDTDTLMEntity.TRANS_UDFS07;
                    _Entity.TRANS_UDFS08 = objUDTDTLMEntity.TRANS_UDFS08;
                    _Entity.TRANS_UDFS09 = objUDTDTLMEntity.TRANS_UDFS09;
                    _Entity.TRANS_RMK = objUDTDTLMEntity.TRANS_RMK;
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(objUDTDTLMEntity.ZADD_DATE);
                    _Entity.UZADD_USER = objUDTDTLMEntity.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objUDTDTLMEntity.ZCHG_DATE);
                    _Entity.UZCHG_USER = objUDTDTLMEntity.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = objUDTDTLMEntity.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = objUDTDTLMEntity.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = objUDTDTLMEntity.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = objUDTDTLMEntity.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = objUDTDTLMEntity.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = objUDTDTLMEntity.ZSECURITY_CODE6;
                // The header and item masters are read again after the copy. REFX_NO taken from
                // the detail row is replaced by the header's value when a Verified header exists.
                ZZTrace.Debug(ZFILE_NAME, "_Entity.UDT_NO=" + _Entity.UDT_NO);
                if (!Util.IsNullOrEmpty(_Entity.UDT_NO)) {
                     this.objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.UDTHDTMEntity));
                    this.objRetrieveEntity.Top = 1;
                     this.objCondition = this.objRetrieveEntity.NewCondition() as Condition;
                     this.objCondition.Equals("UDT_NO", _Entity.UDT_NO);

                    this._DataPermission.TABLE_NAME = "UDTHDTM";
                    this._DataPermission.AccessCondition(this.objCondition);

                     this.objEntityContainer = this.Trans.RetrieveEntitys(this.objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "UDTHDTM" + this.objEntityContainer.Count);
                    if (this.objEntityContainer.Count > 0) {
                        Ixlelin.Entity.UDTHDTMEntity objUDTHDTMEntity = this.objEntityContainer[0] as Ixlelin.Entity.UDTHDTMEntity;
                        if (objUDTHDTMEntity.Verified) {
                            _Entity.UDT_NO = objUDTHDTMEntity.UDT_NO;
                            _Entity.REFX_NO = objUDTHDTMEntity.REFX_NO;
                            _Entity.TRANS_CODE = objUDTHDTMEntity.TRANS_CODE;
                            _Entity.TRANS_DATE = objUDTHDTMEntity.TRANS_DATE;
                            _Entity.WH_CODE = objUDTHDTMEntity.WH_CODE;
                        }
                    }
                }

                ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
                if (!Util.IsNullOrEmpty(_Entity.ITEM_NO)) {
                     this.objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PARTBLMEntity));
                    this.objRetrieveEntity.Top = 1;
                     this.objCondition = this.objRetrieveEntity.NewCondition() as Condition;
                     this.objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

                    this._DataPermission.TABLE_NAME = "PARTBLM";
                    this._DataPermission.AccessCondition(this.objCondition);

                     this.objEntityContainer = this.Trans.RetrieveEntitys(this.objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + this.objEntityContainer.Count);
                    if (this.objEntityContainer.Count > 0) {
                        Ixlelin.Entity.PARTBLMEntity objPARTBLMEntity = this.objEntityContainer[0] as Ixlelin.Entity.PARTBLMEntity;
                        if (objPARTBLMEntity.Verified) {
                            _Entity.ITEM_NO = objPARTBLMEntity.ITEM_NO;
                            _Entity.ITEM_NAME01 = objPARTBLMEntity.ITEM_NAME01;
                            _Entity.UOM_CODE = objPARTBLMEntity.UOM_CODE;
                        }
                    }
                }

                // Verified is set only on this found-row path, whether or not the header and item
                // lookups succeeded.
                _Entity.DATA_STATUS_CODE = "Verified";
            }

            return _Entity;
        }//Retrieves Entity
        /// <summary>
        /// Inserts a new detail record. The order is: ADDNEW right check, Verify, key and serial
        /// generation, existence check, audit and security stamping, quantity total, save, then
        /// header and item enrichment of the returned entity. Any Verify error returns before a key
        /// is generated. A non-positive total throws instead of being collected.
        /// </summary>
        public UID02814BE AddNew(UID02814BE _Entity)
        {
            if (!this._DocsPermission.AccessRight("UID02814B", this.ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02814B", "NotAddnewRight", ""));
                return _Entity;
			    }

            // ATVT_CODE records the action on the entity before Verify runs.
            _Entity.ATVT_CODE = "ADDNEW";

            // Verify is run first so that no serial number is drawn for an entity that will be
            // rejected.
            _Entity = this.Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

			      //此部分為各別Module客制化        
            Ixlelin.Entity.UDTDTLMEntity objUDTDTLMEntity = new Ixlelin.Entity.UDTDTLMEntity();
			
            // The key generator is linked to the header number, so the serial it returns is drawn
            // per UDT_NO under the prefix UID02814B for table UDTDTLM.
            ZZHDKeyLib oHDKeyLib = new ZZHDKeyLib();
            oHDKeyLib.Trans = this.Trans;
            oHDKeyLib.LNK_COLUMN("UDT_NO", _Entity.UDT_NO);

            oHDKeyLib.LNK_COLUMN_VALUE = _Entity.UDT_NO;
            oHDKeyLib.PREFIX_CODE = "UID02814B";
            // getSerial fills both LAST_NO and DT_NO. Any UDT_DT the caller sent is replaced by
            // the generated DT_NO.
            oHDKeyLib.getSerial("UDTDTLM");

            int LAST_NO = oHDKeyLib.LAST_NO;
            _Entity.UDT_DT = oHDKeyLib.DT_NO;

            objUDTDTLMEntity.UDT_DT = _Entity.UDT_DT;

            // Loads by the generated key. A Verified result means a row already has that UDT_DT,
            // so the insert stops with DataExist.
            this.Trans.RetrieveEntity(objUDTDTLMEntity);
            if (objUDTDTLMEntity.Verified)
            {
                _Entity.Exceptions.Add(new LogisticException("UDT_DT", "DataExist", _Entity.UDT_DT));
                return _Entity;
            }            
			
            // Creation time and user are stamped on the new row. The change fields are not set
            // here.
            objUDTDTLMEntity.ZADD_DATE = DateTime.Now;
            objUDTDTLMEntity.ZADD_USER = this.ZZLOGON_ID;

            // TABLE_NAME is set back to the detail table and rights are reloaded before reading
            // ACCESS_AUTH, since the Verify lookups left it pointing at another table.
            _DataPermission.TABLE_NAME = "UDTDTLM";
            _DataPermission.DataAccessRight();
            // The six security codes and the security right come from the current user's access
            // profile for UDTDTLM.
            objUDTDTLMEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            objUDTDTLMEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            objUDTDTLMEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            objUDTDTLMEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            objUDTDTLMEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");		        
            objUDTDTLMEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            objUDTDTLMEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");			

            // Audit and security values are echoed to the entity before the save.
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objUDTDTLMEntity.ZADD_DATE);
            _Entity.UZADD_USER = objUDTDTLMEntity.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objUDTDTLMEntity.ZCHG_DATE);
            _Entity.UZCHG_USER = objUDTDTLMEntity.ZCHG_USER;
            _Entity.USECURITY_CODE1 = objUDTDTLMEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = objUDTDTLMEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = objUDTDTLMEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = objUDTDTLMEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = objUDTDTLMEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = objUDTDTLMEntity.ZSECURITY_CODE6;
            // TRANS_QTY is always recomputed as the sum of the nine partial quantities, so a
            // caller-supplied total is ignored. For example, 2, 3 and seven zeros give 5.
            _Entity.TRANS_QTY = _Entity.TRANS_UDFS01 + _Entity.TRANS_UDFS02 + _Entity.TRANS_UDFS03 + _Entity.TRANS_UDFS04 + _Entity.TRANS_UDFS05 + _Entity.TRANS_UDFS06 + _Entity.TRANS_UDFS07 + _Entity.TRANS_UDFS08 + _Entity.TRANS_UDFS09;
            // A total of zero or less throws a LogisticException. Nothing has been saved at this
            // point, because SaveChanges comes later.
            if (_Entity.TRANS_QTY <= 0) {
                throw new LogisticException("TRANS_QTY", "DataMiss", "Validate");
            }
            // All entity fields are copied onto the new row. SERIAL_NO is copied here and then
            // overwritten just below.
            objUDTDTLMEntity.UDT_NO = _Entity.UDT_NO;
                    objUDTDTLMEntity.UDT_DT = _Entity.UDT_DT;
                    objUDTDTLMEntity.SERIAL_NO = _Entity.SERIAL_NO;
                    objUDTDTLMEntity.REFX_NO = _Entity.REFX_NO;
                    objUDTDTLMEntity.ITEM_NO = _Entity.ITEM_NO;
                    objUDTDTLMEntity.UOM_CODE = _Entity.UOM_CODE;
                    objUDTDTLMEntity.TRANS_UDFX3 = _Entity.TRANS_UDFX3;
                    objUDTDTLMEntity.TRANS_QTY = _Entity.TRANS_QTY;
                    objUDTDTLMEntity.TRANS_UDFS01 = _Entity.TRANS_UDFS01;
                    objUDTDTLMEntity.TRANS_UDFS02 = _Entity.TRANS_UDFS02;
                    objUDTDTLMEntity.TRANS_UDFS03 = _Entity.TRANS_UDFS03;
                    objUDTDTLMEntity.TRANS_UDFS04 = _Entity.TRANS_UDFS04;
                    objUDTDTLMEntity.TRANS_UDFS05 = _Entity.TRANS_UDFS05;
                    objUDTDTLMEntity.TRANS_UDFS06 = _Entity.TRANS_UDFS06;
                    objUDTDTLMEntity.TRANS_UDFS07 = _Entity.TRANS_UDFS07;
                    objUDTDTLMEntity.TRANS_UDFS08 = _Entity.TRANS_UDFS08;
                    objUDTDTLMEntity.TRANS_UDFS09 = _Entity.TRANS_UDFS09;
                    objUDTDTLMEntity.TRANS_RMK = _Entity.TRANS_RMK;
            // The stored and returned serial number is always the generated LAST_NO, never the
            // value the caller sent.
            objUDTDTLMEntity.SERIAL_NO = LAST_NO;
            _Entity.SERIAL_NO = LAST_NO;

            // The row is saved before the master lookups, so header and item values read
            // afterwards change only the returned entity, not the stored record.
            this.Trans.SaveChanges(objUDTDTLMEntity);

            ZZTrace.Debug(ZFILE_NAME, "_Entity.UDT_NO=" + _Entity.UDT_NO);
            // Fills header fields (REFX_NO, TRANS_CODE, TRANS_DATE, WH_CODE) on the returned
            // entity from a Verified UDTHDTM row.
            if (!Util.IsNullOrEmpty(_Entity.UDT_NO)) {
                 this.objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.UDTHDTMEntity));
                this.objRetrieveEntity.Top = 1;
                 this.objCondition = this.objRetrieveEntity.NewCondition() as Condition;
                 this.objCondition.Equals("UDT_NO", _Entity.UDT_NO);

                this._DataPermission.TABLE_NAME = "UDTHDTM";
                this._DataPermission.AccessCondition(this.objCondition);

                 this.objEntityContainer = this.Trans.RetrieveEntitys(this.objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "UDTHDTM" + this.objEntityContainer.Count);
                if (this.objEntityContainer.Count > 0) {
                    Ixlelin.Entity.UDTHDTMEntity objUDTHDTMEntity = this.objEntityContainer[0] as Ixlelin.Entity.UDTHDTMEntity;
                    if (objUDTHDTMEntity.Verified) {
                        _Entity.UDT_NO = objUDTHDTMEntity.UDT_NO;
                        _Entity.REFX_NO = objUDTHDTMEntity.REFX_NO;
                        _Entity.TRANS_CODE = objUDTHDTMEntity.TRANS_CODE;
                        _Entity.TRANS_DATE = objUDTHDTMEntity.TRANS_DATE;
                        _Entity.WH_CODE = objUDTHDTMEntity.WH_CODE;
                    }
                }
            }

            ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO)) {
                 this.objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PARTBLMEntity));
                this.objRetrieveEntity.Top = 1;
                 this.objCondition = this.objRetrieveEntity.NewCondition() as Condition;
                 this.objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

                this._DataPermission.TABLE_NAME = "PARTBLM";
                this._DataPermission.AccessCondition(this.objCondition);

                 this.objEntityContainer = this.Trans.RetrieveEntitys(this.objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + this.objEntityContainer.Count);
                if (this.objEntityContainer.Count > 0) {
                    Ixlelin.Entity.PARTBLMEntity objPARTBLMEntity = this.objEntityContainer[0] as Ixlelin.Entity.PARTBLMEntity;
                    if (objPARTBLMEntity.Verified) {
                        _Entity.ITEM_NO = objPARTBLMEntity.ITEM_NO;
                        _Entity.ITEM_NAME01 = objPARTBLMEntity.ITEM_NAME01;
                        _Entity.UOM_CODE = objPARTBLMEntity.UOM_CODE;
                    }
                }
            }

            // Marks the entity Verified only after a successful save.
            _Entity.DATA_STATUS_CODE = "Verified";

            return _Entity;
        }//Addnew Entity

        /// <summary>
        /// Changes an existing detail record found by UDT_DT under the user's update permissions.
        /// It recomputes the total, saves, and returns the entity with master and audit fields
        /// refreshed. A missing right, validation errors, or a record that is absent or not
        /// Verified all return with exceptions. A non-positive total throws.
        /// </summary>
        public UID02814BE Update(UID02814BE _Entity)
        {
            if (!this._DocsPermission.AccessRight("UID02814B", this.ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02814B", "NotUpdateRight", ""));
				            return _Entity;
			        }

            _Entity.ATVT_CODE = "UPDATE";

            // An empty UDT_DT is recorded but does not stop Verify, so every validation error is
            // reported together before the early return.
            if (_Entity.UDT_DT == "")
            {
                _Entity.Exceptions.Add(new LogisticException("UDT_DT", "DataMiss", ""));
            }
            // Verify may normalise code fields, and those normalised values are what get saved
            // below.
            _Entity = this.Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }
                        
			//此部分為各別Module客制化 
            this.objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.UDTDTLMEntity));
            this.objCondition = this.objRetrieveEntity.NewCondition() as Condition;
            // Looks up the row by UDT_DT alone, with the update permission clause for UDTDTLM
            // attached.
            this.objCondition.Equals("UDT_DT", _Entity.UDT_DT);

            this._DataPermission.TABLE_NAME = "UDTDTLM";
            this._DataPermission.UpdateCondition(this.objCondition);                
			
            // RetrieveEntity may return null or an unverified object, and both cases end as
            // DataNotFd.
            EntityObject objEntity = this.Trans.RetrieveEntity(this.objRetrieveEntity);
            if (objEntity != null)
            {
                Ixlelin.Entity.UDTDTLMEntity objUDTDTLMEntity = (Ixlelin.Entity.UDTDTLMEntity)objEntity;
                if (objUDTDTLMEntity.Verified)
                {                    
			              // Change time and user are stamped while the original creation fields
			              // are kept.
			              objUDTDTLMEntity.ZCHG_DATE = DateTime.Now;
                    objUDTDTLMEntity.ZCHG_USER = this.ZZLOGON_ID;
                    // Same total rule as AddNew: the sum of the nine parts must be above zero, or
                    // a LogisticException is thrown before saving.
                    _Entity.TRANS_QTY = _Entity.TRANS_UDFS01 + _Entity.TRANS_UDFS02 + _Entity.TRANS_UDFS03 + _Entity.TRANS_UDFS04 + _Entity.TRANS_UDFS05 + _Entity.TRANS_UDFS06 + _Entity.TRANS_UDFS07 + _Entity.TRANS_UDFS08 + _Entity.TRANS_UDFS09;
                    if (_Entity.TRANS_QTY <= 0) {
                        throw new LogisticException("TRANS_QTY", "DataMiss", "Validate");
                    }
                    objUDTDTLMEntity.UDT_NO = _Entity.UDT_NO;
                    objUDTDTLMEntity.UDT_DT = _Entity.UDT_DT;
                    objUDTDTLMEntity.SERIAL_NO = _Entity.SERIAL_NO;
                    objUDTDTLMEntity.REFX_NO = _Entity.REFX_NO;
                    objUDTDTLMEntity.ITEM_NO = _Entity.ITEM_NO;
                    objUDTDTLMEntity.UOM_CODE = _Entity.UOM_CODE;
                    objUDTDTLMEntity.TRANS_UDFX3 = _Entity.TRANS_UDFX3;
                    objUDTDTLMEntity.TRANS_QTY = _Entity.TRANS_QTY;
                    objUDTDTLMEntity.TRANS_UDFS01 = _Entity.TRANS_UDFS01;
                    objUDTDTLMEntity.TRANS_UDFS02 = _Entity.TRANS_UDFS02;
                    objUDTDTLMEntity.TRANS_UDFS03 = _Entity.TRANS_UDFS03;
                    objUDTDTLMEntity.TRANS_UDFS04 = _Entity.TRANS_UDFS04;
                    objUDTDTLMEntity.TRANS_UDFS05 = _Entity.TRANS_UDFS05;
                    objUDTDTLMEntity.TRANS_UDFS06 = _Entity.TRANS_UDFS06;
                    objUDTDTLMEntity.TRANS_UDFS07 = _Entity.TRANS_UDFS07;
                    objUDTDTLMEntity.TRANS_UDFS08 = _Entity.TRANS_UDFS08;
                    objUDTDTLMEntity.TRANS_UDFS09 = _Entity.TRANS_UDFS09;
                    objUDTDTLMEntity.TRANS_RMK = _Entity.TRANS_RMK;
			
                    // Only the fields copied above, plus the change stamp, are written. Creation
                    // audit and security codes stay as loaded.
                    this.Trans.SaveChanges(objUDTDTLMEntity);

                // Header and item enrichment after the save affects only the returned entity.
                ZZTrace.Debug(ZFILE_NAME, "_Entity.UDT_NO=" + _Entity.UDT_NO);
                if (!Util.IsNullOrEmpty(_Entity.UDT_NO)) {
                     this.objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.UDTHDTMEntity));
                    this.objRetrieveEntity.Top = 1;
                     this.objCondition = this.objRetrieveEntity.NewCondition() as Condition;
                     this.objCondition.Equals("UDT_NO", _Entity.UDT_NO);

                    this._DataPermission.TABLE_NAME = "UDTHDTM";
                    this._DataPermission.AccessCondition(this.objCondition);

                     this.objEntityContainer = this.Trans.RetrieveEntitys(this.objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "UDTHDTM" + this.objEntityContainer.Count);
                    if (this.objEntityContainer.Count > 0) {
                        Ixlelin.Entity.UDTHDTMEntity objUDTHDTMEntity = this.objEntityContainer[0] as Ixlelin.Entity.UDTHDTMEntity;
                        if (objUDTHDTMEntity.Verified) {
                            _Entity.UDT_NO = objUDTHDTMEntity.UDT_NO;
                            _Entity.REFX_NO = objUDTHDTMEntity.REFX_NO;
                            _Entity.TRANS_CODE = objUDTHDTMEntity.TRANS_CODE;
                            _Entity.TRANS_DATE = objUDTHDTMEntity.TRANS_DATE;
                            _Entity.WH_CODE = objUDTHDTMEntity.WH_CODE;
                        }
                    }
                }

                ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
                if (!Util.IsNullOrEmpty(_Entity.ITEM_NO)) {
                     this.objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PARTBLMEntity));
                    this.objRetrieveEntity.Top = 1;
                     this.objCondition = this.objRetrieveEntity.NewCondition() as Condition;
                     this.objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);

                    this._DataPermission.TABLE_NAME = "PARTBLM";
                    this._DataPermission.AccessCondition(this.objCondition);

                     this.objEntityContainer = this.Trans.RetrieveEntitys(this.objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + this.objEntityContainer.Count);
                    if (this.objEntityContainer.Count > 0) {
                        Ixlelin.Entity.PARTBLMEntity objPARTBLMEntity = this.objEntityContainer[0] as Ixlelin.Entity.PARTBLMEntity;
                        if (objPARTBLMEntity.Verified) {
                            _Entity.ITEM_NO = objPARTBLMEntity.ITEM_NO;
                            _Entity.ITEM_NAME01 = objPARTBLMEntity.ITEM_NAME01;
                            _Entity.UOM_CODE = objPARTBLMEntity.UOM_CODE;
                        }
                    }
                }

			            // Audit and security values are taken from the loaded row, so the caller
			            // sees the stored creation data and the new change stamp.
			            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objUDTDTLMEntity.ZADD_DATE);
                _Entity.UZADD_USER = objUDTDTLMEntity.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objUDTDTLMEntity.ZCHG_DATE);
                _Entity.UZCHG_USER = objUDTDTLMEntity.ZCHG_USER;
                _Entity.USECURITY_CODE1 = objUDTDTLMEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = objUDTDTLMEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = objUDTDTLMEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = objUDTDTLMEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = objUDTDTLMEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = objUDTDTLMEntity.ZSECURITY_CODE6;

                    // Verified is set only when the save path completes.
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
                else
                {
                    // The row exists but is not Verified, so it is reported as not found.
                    _Entity.Exceptions.Add(new LogisticException("UDT_DT", "DataNotFd", ""));
                }
            }
            else
            {
                // No row matched the UDT_DT under the update permission clause.
                _Entity.Exceptions.Add(new LogisticException("UDT_DT", "DataNotFd", ""));
            }
            return _Entity; 
        }//Update Entity
        /// <summary>
        /// Removes one detail record by UDT_DT after the DELETE right check. An empty key or a
        /// missing or unverified row returns with an exception. On success, no status is set on the
        /// entity.
        /// </summary>
        public UID02814BE Delete(UID02814BE _Entity)
        {
            if (!this._DocsPermission.AccessRight("UID02814B", this.ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02814B", "NotDeleteRight", ""));
				            return _Entity;
			        }

            _Entity.ATVT_CODE = "DELETE";
            // An empty key returns immediately, so no query runs.
            if (_Entity.UDT_DT == "")
            {
                _Entity.Exceptions.Add(new LogisticException("UDT_DT", "DataMiss", ""));
                return _Entity;
            }
            //此部分為各別Module客制化 
            this.objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.UDTDTLMEntity));
            this.objCondition = this.objRetrieveEntity.NewCondition() as Condition;
            // The lookup is by UDT_DT alone, with the delete permission clause attached below.
            this.objCondition.Equals("UDT_DT", _Entity.UDT_DT);

            // DeleteCondition is applied with whatever TABLE_NAME the permission helper currently
            // holds.
            this._DataPermission.DeleteCondition(this.objCondition);                
            EntityObject objEntity = this.Trans.RetrieveEntity(this.objRetrieveEntity);
            if (objEntity != null)
            {
                // Only a Verified row is passed to DeleteEntity.
                if (objEntity.Verified)
                {
                    this.Trans.DeleteEntity(objEntity);
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("UDT_DT", "DataNotFd", ""));
                    return _Entity;
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("UDT_DT", "DataNotFd", ""));
            }

            return _Entity;
        }//Delete Entity
        /// <summary>
        /// Hook for screen-specific actions. It returns the entity unchanged and ignores cMethod.
        /// </summary>
        public UID02814BE UserDefine(XEventArgs cMethod, UID02814BE _Entity)
        {
            return _Entity;
        }//UserDefine Method
    }//Business
}
