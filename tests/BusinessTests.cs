/*
 * Each fact runs the business logic directly against a database that TestDb.Fresh rebuilds in the
 * constructor, which xUnit calls anew for every fact. A fact takes a logic object from
 * TestDb.Logic for a logon id, calls one action, and checks the returned entity's fields or its
 * Exceptions. Errors flattens those exceptions into comma-joined "Name:Logistic" pairs, so their
 * order is part of each assertion. Add saves a line, requires that nothing was reported, and
 * commits, so later reads and raw TestDb.Scalar queries see the row. Retrieve packs navigation and
 * lookup requests into XEventArgs.
 */
using System;
using System.Linq;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Xunit;

/// <summary>What UID02814BM does, on a fresh database made from the shipped schema.</summary>
public class BusinessTests
{
    public BusinessTests() { TestDb.Fresh(); }

    /// <summary>
    /// The order of Exceptions is kept, so an expected string also fixes the order in which
    /// problems are reported; an empty list gives "".
    /// </summary>
    static string Errors(UID02814BE e)
    {
        return string.Join(",", e.Exceptions.Select(x => x.Name + ":" + x.Logistic));
    }

    /// <summary>
    /// Asserting no exceptions before the commit makes a failed save fail here rather than at a
    /// later query. The returned entity, not the one passed in, is what tests read the generated
    /// UDT_DT and SERIAL_NO from.
    /// </summary>
    static UID02814BE Add(UID02814BM m, UID02814BE e)
    {
        UID02814BE r = m.AddNew(e);
        Assert.Empty(r.Exceptions);
        m.Trans.Commit();
        return r;
    }

    /// <summary>
    /// UDEF_CODE names the move, such as FIRST, NEXT, PREV, LAST, CANCEL, ACTIVETAB, LOOKUP or "".
    /// Only when a lookup text is given are LOOKUP_DATA and LOOKUP_COLUMN_NAME put in Data.
    /// </summary>
    static UID02814BE Retrieve(UID02814BM m, string cCode, UID02814BE e, string cLookup = null, string cColumn = null)
    {
        XEventArgs a = new XEventArgs { UDEF_CODE = cCode };
        if (cLookup != null) { a.Data["LOOKUP_DATA"] = cLookup; a.Data["LOOKUP_COLUMN_NAME"] = cColumn; }
        return m.Retrieves(a, e);
    }

    [Fact]
    public void Verify_reports_missing_and_unknown_values()
    {
        UID02814BM m = TestDb.Logic("ADMIN");
        // An empty entity is expected to report only ITEM_NO and TRANS_UDFX3 as missing, in that
        // order.
        Assert.Equal("ITEM_NO:DataMiss,TRANS_UDFX3:DataMiss", Errors(m.Verify(new UID02814BE())));
        UID02814BE e = m.Verify(new UID02814BE { UDT_NO = "D009", ITEM_NO = "P9", UOM_CODE = "KG", TRANS_UDFX3 = "PINK" });
        // ITEM_NO is expected twice, so dropping or merging one of the two checks that report the
        // item breaks this assertion.
        Assert.Equal("UDT_NO:DataNotFd,ITEM_NO:DataNotFd,ITEM_NO:DataNotFd,UOM_CODE:DataNotFd,TRANS_UDFX3:DataNotFd", Errors(e));
        // D001, P1, PCS and RED are values the schema's seed data must know, so this entity
        // verifies with no exceptions.
        Assert.Empty(m.Verify(new UID02814BE { UDT_NO = "D001", ITEM_NO = "P1", UOM_CODE = "PCS", TRANS_UDFX3 = "RED" }).Exceptions);
    }

    [Fact]
    public void Default_fills_column_defaults_then_header_and_item()
    {
        // WH_CODE's column default W9 is expected to give way to W1, which fills in after the
        // column defaults, as the test name orders it.
        TestDb.Exec("INSERT INTO ZZDEFAULT VALUES ('UID02814B', 'TRANS_RMK', 'urgent'), ('UID02814B', 'TRANS_UDFS01', '2'), ('UID02814B', 'WH_CODE', 'W9')");
        // TRANS_UDFS02 is set by the caller and must survive the defaults. Item P2 is expected to
        // bring its name Cap and unit BOX.
        UID02814BE e = TestDb.Logic("ADMIN").Default(new UID02814BE { UDT_NO = "D001", ITEM_NO = "P2", TRANS_UDFS02 = 3 });
        Assert.Equal("urgent", e.TRANS_RMK);
        // The stored default text '2' arrives as the decimal 2.
        Assert.Equal(2m, e.TRANS_UDFS01);
        Assert.Equal(3m, e.TRANS_UDFS02);
        Assert.Equal(new[] { "R-1", "IN", "W1", "Cap", "BOX" }, new[] { e.REFX_NO, e.TRANS_CODE, e.WH_CODE, e.ITEM_NAME01, e.UOM_CODE });
        Assert.Equal(new DateTime(2026, 12, 1), e.TRANS_DATE);
    }

    [Fact]
    public void AddNew_saves_a_line_with_serial_key_audit_security_and_sum()
    {
        // CLERK is used so that the audit user and the security code HK recorded on the line are
        // the clerk's.
        UID02814BM m = TestDb.Logic("CLERK");
        // The trailing numbers fill the sizes. The first line's 1 and 2 must sum to the stored
        // TRANS_QTY of 3, which the query below checks.
        UID02814BE first = Add(m, TestDb.Line("D001", "P1", "RED", 1, 2));
        UID02814BE second = Add(m, TestDb.Line("D001", "P2", "BLU", 0, 0, 0, 0, 0, 0, 0, 0, 4));
        Assert.Equal(1, first.SERIAL_NO);
        Assert.Equal(2, second.SERIAL_NO);
        // Keys compare ordinally, so each new key must sort after the one before. They must fit in
        // 16 characters, the length of UID02814B0000001 used below.
        Assert.True(string.CompareOrdinal(second.UDT_DT, first.UDT_DT) > 0);
        Assert.True(second.UDT_DT.Length <= 16);
        Assert.Equal("Verified", second.DATA_STATUS_CODE);
        Assert.Equal(new[] { "Cap", "BOX", "R-1", "W1" }, new[] { second.ITEM_NAME01, second.UOM_CODE, second.REFX_NO, second.WH_CODE });
        Assert.Equal("CLERK", second.UZADD_USER);
        Assert.Equal("HK", second.USECURITY_CODE1);
        // SQLite's || joins the columns into one text. CAST AS INTEGER makes the quantity read as
        // 3 rather than a decimal text, and ZSECURITY_RIGHT is expected as 10.
        Assert.Equal("1|3|CLERK|HK|10", TestDb.Scalar("SELECT SERIAL_NO || '|' || CAST(TRANS_QTY AS INTEGER) || '|' || ZADD_USER || '|' || ZSECURITY_CODE1 || '|' || ZSECURITY_RIGHT FROM UDTDTLM WHERE UDT_DT = '" + first.UDT_DT + "'"));
    }

    [Fact]
    public void AddNew_with_sizes_summing_to_zero_throws()
    {
        // Sizes that sum to 0 are not reported in Exceptions but thrown, with TRANS_QTY as the
        // exception's Name.
        LogisticException ex = Assert.Throws<LogisticException>(() => TestDb.Logic("ADMIN").AddNew(TestDb.Line("D001", "P1", "RED")));
        Assert.Equal("TRANS_QTY", ex.Name);
    }

    [Fact]
    public void AddNew_finds_an_existing_key()
    {
        // Inserting the first key the logic is expected to generate makes AddNew meet an existing
        // key and report DataExist.
        TestDb.Exec("INSERT INTO UDTDTLM (UDT_DT, UDT_NO) VALUES ('UID02814B0000001', 'D002')");
        UID02814BM m = TestDb.Logic("ADMIN");
        Assert.Equal("UDT_DT:DataExist", Errors(m.AddNew(TestDb.Line("D001", "P1", "RED", 1))));
    }

    [Fact]
    public void Update_needs_a_key_then_saves_the_sum_and_change_audit()
    {
        UID02814BM m = TestDb.Logic("ADMIN");
        // Both failures come back as exceptions, not throws: DataMiss without a UDT_DT, DataNotFd
        // with a key that matches no row.
        Assert.Equal("UDT_DT:DataMiss", Errors(m.Update(TestDb.Line("D001", "P1", "RED", 1))));
        UID02814BE missing = TestDb.Line("D001", "P1", "RED", 1);
        missing.UDT_DT = "NOPE";
        Assert.Equal("UDT_DT:DataNotFd", Errors(m.Update(missing)));

        UID02814BE e = Add(m, TestDb.Line("D001", "P1", "RED", 1));
        // Adding 5 to the size 1 set by Line must make the stored TRANS_QTY 6, and must record the
        // logon in ZCHG_USER.
        e.TRANS_UDFS03 = 5;
        e.TRANS_RMK = "changed";
        UID02814BE r = m.Update(e);
        Assert.Empty(r.Exceptions);
        m.Trans.Commit();
        Assert.Equal("ADMIN", r.UZCHG_USER);
        Assert.Equal("6|changed|ADMIN", TestDb.Scalar("SELECT CAST(TRANS_QTY AS INTEGER) || '|' || TRANS_RMK || '|' || ZCHG_USER FROM UDTDTLM"));
        // With both sizes at 0 the sum is 0, which Update throws on, as AddNew does.
        e.TRANS_UDFS01 = e.TRANS_UDFS03 = 0;
        Assert.Throws<LogisticException>(() => m.Update(e));
    }

    [Fact]
    public void Delete_needs_an_existing_key()
    {
        UID02814BM m = TestDb.Logic("ADMIN");
        Assert.Equal("UDT_DT:DataMiss", Errors(m.Delete(new UID02814BE())));
        Assert.Equal("UDT_DT:DataNotFd", Errors(m.Delete(new UID02814BE { UDT_DT = "NOPE" })));
        UID02814BE e = Add(m, TestDb.Line("D001", "P1", "RED", 1));
        Assert.Empty(m.Delete(new UID02814BE { UDT_DT = e.UDT_DT }).Exceptions);
        m.Trans.Commit();
        // The count after the commit must be 0, so the delete removed the only row.
        Assert.Equal("0", TestDb.Scalar("SELECT COUNT(*) FROM UDTDTLM"));
    }

    [Fact]
    public void Retrieves_walks_the_lines_of_the_header()
    {
        UID02814BM m = TestDb.Logic("ADMIN");
        // Before any line exists, FIRST reports DataBlank rather than an empty entity.
        Assert.Equal("UDT_DT:DataBlank", Errors(Retrieve(m, "FIRST", new UID02814BE { UDT_NO = "D001" })));
        // The lines are added in key order, so keys[0] and keys[2] belong to D001 and keys[1] to
        // D002.
        string[] keys = { Add(m, TestDb.Line("D001", "P1", "RED", 1)).UDT_DT, Add(m, TestDb.Line("D002", "P1", "RED", 1)).UDT_DT,
                          Add(m, TestDb.Line("D001", "P2", "BLU", 1)).UDT_DT };
        UID02814BE first = Retrieve(m, "FIRST", new UID02814BE { UDT_NO = "D001" });
        Assert.Equal(keys[0], first.UDT_DT);
        Assert.Equal(new[] { "Verified", "Shirt", "IN" }, new[] { first.DATA_STATUS_CODE, first.ITEM_NAME01, first.TRANS_CODE });
        // NEXT from keys[0] skips keys[1], so moves stay within the UDT_NO given.
        Assert.Equal(keys[2], Retrieve(m, "NEXT", new UID02814BE { UDT_NO = "D001", UDT_DT = keys[0] }).UDT_DT);
        Assert.Equal("UDT_DT:DataEOF", Errors(Retrieve(m, "NEXT", new UID02814BE { UDT_NO = "D001", UDT_DT = keys[2] })));
        Assert.Equal(keys[0], Retrieve(m, "PREV", new UID02814BE { UDT_NO = "D001", UDT_DT = keys[2] }).UDT_DT);
        Assert.Equal("UDT_DT:DataBOF", Errors(Retrieve(m, "PREV", new UID02814BE { UDT_NO = "D001", UDT_DT = keys[0] })));
        Assert.Equal(keys[2], Retrieve(m, "LAST", new UID02814BE { UDT_NO = "D001" }).UDT_DT);
        Assert.Equal(keys[1], Retrieve(m, "LAST", new UID02814BE { UDT_NO = "D002" }).UDT_DT);
        // CANCEL goes back to the document's first line. An empty code with only UDT_DT fetches
        // that key with no document number.
        Assert.Equal(keys[0], Retrieve(m, "CANCEL", new UID02814BE { UDT_NO = "D001" }).UDT_DT);
        Assert.Equal(keys[2], Retrieve(m, "ACTIVETAB", new UID02814BE { UDT_NO = "D001", UDT_DT = keys[2] }).UDT_DT);
        Assert.Equal(keys[2], Retrieve(m, "", new UID02814BE { UDT_DT = keys[2] }).UDT_DT);
        // An unknown key gives the status Unproven.
        Assert.Equal("Unproven", Retrieve(m, "ACTIVETAB", new UID02814BE { UDT_NO = "D001", UDT_DT = "NOPE" }).DATA_STATUS_CODE);

        // The logic object is rebuilt after ZZOrderByAsc is set to NO. Keys then run descending:
        // FIRST is the newest, and NEXT and PREV swap direction.
        TestDb.Exec("INSERT INTO ZZSETTING VALUES ('ZZOrderByAsc', 'NO')");
        m = TestDb.Logic("ADMIN");
        Assert.Equal(keys[2], Retrieve(m, "FIRST", new UID02814BE { UDT_NO = "D001" }).UDT_DT);
        Assert.Equal(keys[0], Retrieve(m, "NEXT", new UID02814BE { UDT_NO = "D001", UDT_DT = keys[2] }).UDT_DT);
        Assert.Equal(keys[2], Retrieve(m, "PREV", new UID02814BE { UDT_NO = "D001", UDT_DT = keys[0] }).UDT_DT);
    }

    [Fact]
    public void Lookup_searches_one_column_any_listed_column_or_the_key()
    {
        UID02814BM m = TestDb.Logic("ADMIN");
        UID02814BE shirt = TestDb.Line("D001", "P1", "RED", 1);
        shirt.TRANS_RMK = "gift wrap";
        string[] keys = { Add(m, shirt).UDT_DT, Add(m, TestDb.Line("D001", "P2", "BLU", 1)).UDT_DT };
        // A single qualified column searches that column only.
        Assert.Equal(keys[1], Retrieve(m, "LOOKUP", new UID02814BE(), "P2", "UDTDTLM.ITEM_NO").UDT_DT);
        // A list starting with ';' names several columns, and a match in any one is enough. 'wrap'
        // finds the line whose TRANS_RMK is 'gift wrap', so part of a text matches.
        string any = ";UDTDTLM.UDT_NO;UDTDTLM.UDT_DT;UDTDTLM.REFX_NO;UDTDTLM.ITEM_NO;UDTDTLM.UOM_CODE;UDTDTLM.TRANS_UDFX3;UDTDTLM.TRANS_RMK";
        Assert.Equal(keys[0], Retrieve(m, "LOOKUP", new UID02814BE(), "wrap", any).UDT_DT);
        Assert.Equal(keys[1], Retrieve(m, "LOOKUP", new UID02814BE(), "BLU", any).UDT_DT);
        // UDT_DT unqualified searches the key itself; part of keys[1], from index 9 on, finds it.
        Assert.Equal(keys[1], Retrieve(m, "LOOKUP", new UID02814BE(), keys[1].Substring(9), "UDT_DT").UDT_DT);
        UID02814BE none = Retrieve(m, "LOOKUP", new UID02814BE(), "nothing", any);
        // No match gives Unproven with no exception.
        Assert.Equal("Unproven", none.DATA_STATUS_CODE);
        Assert.Empty(none.Exceptions);
        // An unknown column is expected to give keys[0], the first line.
        Assert.Equal(keys[0], Retrieve(m, "LOOKUP", new UID02814BE(), "P2", "NO_SUCH_COLUMN").UDT_DT);
    }

    [Fact]
    public void Data_permission_hides_and_protects_rows_outside_the_security_codes()
    {
        // Raw SQL moves the admin's line to security code TW, outside the HK the clerk's save
        // records.
        string hidden = Add(TestDb.Logic("ADMIN"), TestDb.Line("D001", "P1", "RED", 1)).UDT_DT;
        TestDb.Exec("UPDATE UDTDTLM SET ZSECURITY_CODE1 = 'TW'");
        string mine = Add(TestDb.Logic("CLERK"), TestDb.Line("D001", "P2", "BLU", 1)).UDT_DT;
        UID02814BM admin = TestDb.Logic("ADMIN");
        Assert.Equal(hidden, Retrieve(admin, "FIRST", new UID02814BE { UDT_NO = "D001" }).UDT_DT);
        // Committing closes the admin's transaction before the clerk's logic object works on the
        // same database.
        admin.Trans.Commit();
        UID02814BM clerk = TestDb.Logic("CLERK");
        Assert.Equal(mine, Retrieve(clerk, "FIRST", new UID02814BE { UDT_NO = "D001" }).UDT_DT);
        // The line outside the clerk's code is reported DataNotFd, as if it did not exist.
        Assert.Equal("UDT_DT:DataNotFd", Errors(clerk.Delete(new UID02814BE { UDT_DT = hidden })));
        // Raising ZSECURITY_RIGHT to 50, above the 10 recorded by the clerk's save, makes even the
        // clerk's own line not found for delete.
        TestDb.Exec("UPDATE UDTDTLM SET ZSECURITY_RIGHT = 50 WHERE UDT_DT = '" + mine + "'");
        Assert.Equal("UDT_DT:DataNotFd", Errors(TestDb.Logic("CLERK").Delete(new UID02814BE { UDT_DT = mine })));
    }

    [Fact]
    public void Search_filters_the_query_rows_and_keys_each_row()
    {
        UID02814BM m = TestDb.Logic("ADMIN");
        // Twelve lines alternate between D001 and D002, six each.
        for (int i = 0; i < 12; i++) Add(m, TestDb.Line(i % 2 == 0 ? "D001" : "D002", "P1", "RED", 1));
        XEventArgs a = new XEventArgs { Top = 100 };
        // T1 names the column and V1 the value each returned row must hold.
        a.Data["T1"] = "UDTDTLM.UDT_NO";
        a.Data["V1"] = "D002";
        Wxf w = m.Search(a, new UID02814BE()).Wxf;
        Assert.Equal(6, w.Rows.Count);
        Assert.All(w.Rows, r => Assert.Equal("D002", r.getValue("UDT_NO")));
        // PK_DATA is the Base64 of "UDT_DT=" followed by the row's key, the form Spliter splits
        // back into name and value.
        Assert.Equal(ZZGeneral.Base64Encoder("UDT_DT=" + w.Rows[0].getValue("UDT_DT")), w.Rows[0].getValue("PK_DATA"));
        Assert.Equal(12, m.Search(new XEventArgs { Top = 100 }, new UID02814BE()).Wxf.Rows.Count);
        // Top 2 gives three rows, one more than asked, as the test pins.
        Assert.Equal(3, m.Search(new XEventArgs { Top = 2 }, new UID02814BE()).Wxf.Rows.Count);
    }

    [Fact]
    public void Each_action_needs_its_right()
    {
        // NOBODY holds no rights, so each action reports the right it lacks under the program id
        // UID02814B. UserDefine returns the very entity it was given.
        UID02814BM m = TestDb.Logic("NOBODY");
        Assert.Equal("UID02814B:NotAccessRight", Errors(m.Search(new XEventArgs(), new UID02814BE())));
        Assert.Equal("UID02814B:NotAccessRight", Errors(Retrieve(m, "FIRST", new UID02814BE())));
        Assert.Equal("UID02814B:NotAddnewRight", Errors(m.AddNew(TestDb.Line("D001", "P1", "RED", 1))));
        Assert.Equal("UID02814B:NotUpdateRight", Errors(m.Update(TestDb.Line("D001", "P1", "RED", 1))));
        Assert.Equal("UID02814B:NotDeleteRight", Errors(m.Delete(new UID02814BE())));
        UID02814BE e = new UID02814BE();
        Assert.Same(e, m.UserDefine(new XEventArgs(), e));
    }
}
