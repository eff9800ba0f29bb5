/*
 * Tests the page end to end. Each fact rebuilds the database, enters the tab through PageDriver as
 * a user signed in by a live block, and clicks or posts the returned HTML. Each response is fed
 * into the next request, as a browser keeps its page. Assertions read field values, editability,
 * grid keys and error text from the markup, and some query the database directly through TestDb.
 * Seed writes lines with raw SQL, so navigation and paging start from known keys.
 */
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;
using Xunit;

/// <summary>What the page does, run through UID02814BUI as the web host runs it, posted as a browser posts.</summary>
public class PageTests
{
    public PageTests() { TestDb.Fresh(); }

    static Dictionary<string, string> Fields(params string[] a)
    {
        Dictionary<string, string> d = new Dictionary<string, string>();
        // Arguments alternate name and value; an odd count throws on the last index.
        for (int i = 0; i < a.Length; i += 2) d[a[i]] = a[i + 1];
        return d;
    }

    /// <summary>Adds lines to D001 through the page: New, the item and colour, a size, Save New.</summary>
    static string AddLine(string cHtml, string cItem, string cColour, string cSize)
    {
        // Both clicks start from cHtml, so the page returned is the one after the save.
        string cNew = PageDriver.Click(cHtml, "NEW");
        return PageDriver.Click(cNew, "ADDNEW", Fields("Txt_UDTDTLM_ITEM_NO", cItem, "Txt_UDTDTLM_TRANS_UDFX3", cColour, "Txt_UDTDTLM_TRANS_UDFS01", cSize));
    }

    static void Seed(int nLines)
    {
        // Line i gets key K001 upward, with serial, quantity and size all equal to i and the
        // remark 'line i'. The item is i % 2 + 1: P2 for odd i and P1 for even, so K001 holds P2.
        TestDb.Exec(string.Concat(Enumerable.Range(1, nLines).Select(i => string.Format(
            "INSERT INTO UDTDTLM (UDT_DT, UDT_NO, SERIAL_NO, ITEM_NO, UOM_CODE, TRANS_UDFX3, TRANS_QTY, TRANS_UDFS01, TRANS_RMK, ZSECURITY_RIGHT) VALUES ('K{0:000}', 'D001', {0}, 'P{1}', 'PCS', 'RED', {0}, {0}, 'line {0}', 0);", i, i % 2 + 1))));
    }

    [Fact]
    public void Entering_the_tab_shows_the_fields_lookup_toolbar_and_grid()
    {
        Seed(16);
        // A custom field labelled Grade, which the order below expects between Colour and
        // Quantity.
        TestDb.Exec("INSERT INTO ZZCDF VALUES ('UID02814B', 'GRADE', 'T', 4, 0, 'ADDNEW,UPDATE', 'NO', '', 'Grade', 115500)");
        string html = PageDriver.Enter("LB-ADMIN", "D001");
        Assert.Equal("K001", PageDriver.Value(html, "Txt_UDTDTLM_UDT_DT"));
        // K001 holds P2, whose name is Cap.
        Assert.Equal(new[] { "Cap", "R-1", "IN", "W1" }, new[] { "Txt_VARIABLE_ITEM_NAME01", "Txt_UDTDTLM_REFX_NO", "Txt_VARIABLE_TRANS_CODE", "Txt_VARIABLE_WH_CODE" }.Select(n => PageDriver.Value(html, n)));
        string[] order = { "Document No.", "Line", "Item *", "Colour *", "Grade *", "Quantity", "Size 9", "Remark" };
        // Sorting the captions by where they appear must leave them unchanged, which checks their
        // order. A missing caption would sort first with IndexOf -1, hence the check that follows.
        Assert.Equal(order, order.OrderBy(c => html.IndexOf(">" + c + "<")).ToArray());
        Assert.True(order.All(c => html.Contains(">" + c + "<")));
        // A saved line's item is read-only in view.
        Assert.False(PageDriver.Editable(html, "Txt_UDTDTLM_ITEM_NO"));
        Assert.Contains("Txt_UDTDTLM_USECURITY_CODE1", html);
        // The security code field is shown to ADMIN but not to CLERK.
        Assert.DoesNotContain("Txt_UDTDTLM_USECURITY_CODE1", PageDriver.Enter("LB-CLERK", "D001"));
        Assert.Equal("ZZLOOKUP_ANY_COLUMN", PageDriver.Value(html, "Txt_Quick_Field"));
        Assert.Contains("name=\"Btn_NEXT\"", html);
        Assert.DoesNotContain("name=\"Btn_ADDNEW\"", html);
        string pointer;
        List<string> keys = PageDriver.GridKeys(html, out pointer);
        // Of the sixteen lines, 15 fill the first grid page with the pointer on its first row, and
        // the pager reads 1 / 2.
        Assert.Equal(15, keys.Count);
        Assert.Equal(keys[0], pointer);
        Assert.Contains(" 1 / 2 ", html);
        string page2 = PageDriver.Post(html, "", "VIEW", "", Fields("Wxf_PAGE", "2"));
        // Page 2 holds the one remaining line. Posting ACTIVETAB with Wxf_PAGE emptied is still
        // expected to show one row.
        Assert.Single(PageDriver.GridKeys(page2, out pointer));
        Assert.Single(PageDriver.GridKeys(PageDriver.Post(page2, "RETRIEVE:ACTIVETAB", "VIEW", "", Fields("Wxf_PAGE", "")), out pointer));
    }

    [Fact]
    public void A_new_line_is_defaulted_saved_edited_and_deleted()
    {
        string html = PageDriver.Enter("LB-ADMIN", "D001");
        string added = PageDriver.Click(html, "NEW");
        // NEW fills TRANS_CODE, unlocks the item, and lists items P1 and P2 in a datalist for the
        // item field.
        Assert.Equal("IN", PageDriver.Value(added, "Txt_VARIABLE_TRANS_CODE"));
        Assert.True(PageDriver.Editable(added, "Txt_UDTDTLM_ITEM_NO"));
        Assert.Contains("<datalist id=\"lst_Txt_UDTDTLM_ITEM_NO\"><option value=\"P1\"><option value=\"P2\"></datalist>", added);
        // DEFAULT, posted with the status kept at ADDNEW, fills P2's name Cap and unit BOX.
        added = PageDriver.Post(added, "DEFAULT", "ADDNEW", "", Fields("Txt_UDTDTLM_ITEM_NO", "P2"));
        Assert.Equal(new[] { "Cap", "BOX" }, new[] { PageDriver.Value(added, "Txt_VARIABLE_ITEM_NAME01"), PageDriver.Value(added, "Txt_UDTDTLM_UOM_CODE") });
        // Saving with VIEW asked for: size 4 in TRANS_UDFS02 gives TRANS_QTY 4, and the item
        // locks.
        added = PageDriver.Post(added, "ADDNEW", "VIEW", "", Fields("Txt_UDTDTLM_TRANS_UDFX3", "BLU", "Txt_UDTDTLM_TRANS_UDFS02", "4"));
        Assert.Equal("4", PageDriver.Value(added, "Txt_UDTDTLM_TRANS_QTY"));
        Assert.False(PageDriver.Editable(added, "Txt_UDTDTLM_ITEM_NO"));
        string pointer;
        Assert.Single(PageDriver.GridKeys(added, out pointer));
        Assert.NotNull(pointer);
        string second = AddLine(added, "P1", "RED", "2");
        Assert.Equal("2", PageDriver.Value(second, "Txt_UDTDTLM_SERIAL_NO"));

        // Editing from added, the first line's page, makes the update apply to serial 1.
        string edit = PageDriver.Post(added, "RETRIEVE", "UPDATE");
        Assert.True(PageDriver.Editable(edit, "Txt_UDTDTLM_TRANS_RMK"));
        string saved = PageDriver.Post(edit, "UPDATE", "VIEW", "", Fields("Txt_UDTDTLM_TRANS_RMK", "rush", "Txt_UDTDTLM_TRANS_UDFS03", "1"));
        // Size 4 plus 1 in TRANS_UDFS03 gives 5.
        Assert.Equal("5", PageDriver.Value(saved, "Txt_UDTDTLM_TRANS_QTY"));
        Assert.Equal("rush", TestDb.Scalar("SELECT TRANS_RMK FROM UDTDTLM WHERE SERIAL_NO = 1"));

        string next = PageDriver.Post(saved, "DELETE", "VIEW");
        // Deleting serial 1 shows the remaining line, serial 2.
        Assert.Equal("2", PageDriver.Value(next, "Txt_UDTDTLM_SERIAL_NO"));
        Assert.Single(PageDriver.GridKeys(next, out pointer));
    }

    [Fact]
    public void The_buttons_lookup_and_grid_move_between_lines()
    {
        Seed(3);
        string html = PageDriver.Enter("LB-ADMIN", "D001");
        string last = PageDriver.Post(html, "RETRIEVE:LAST", "VIEW");
        Assert.Equal("K003", PageDriver.Value(last, "Txt_UDTDTLM_UDT_DT"));
        Assert.Equal("K002", PageDriver.Value(PageDriver.Post(last, "RETRIEVE:PREV", "VIEW"), "Txt_UDTDTLM_UDT_DT"));
        // NEXT past the last line shows DataEOF in the page text.
        Assert.Contains("DataEOF", PageDriver.Post(last, "RETRIEVE:NEXT", "VIEW"));
        Assert.Equal("K002", PageDriver.Value(PageDriver.Post(html, "RETRIEVE:NEXT", "VIEW"), "Txt_UDTDTLM_UDT_DT"));
        Assert.Equal("K001", PageDriver.Value(PageDriver.Post(last, "RETRIEVE:FIRST", "VIEW"), "Txt_UDTDTLM_UDT_DT"));
        Assert.Equal("K001", PageDriver.Value(PageDriver.Post(last, "RETRIEVE:CANCEL", "VIEW"), "Txt_UDTDTLM_UDT_DT"));

        string found = PageDriver.Post(html, "RETRIEVE:LOOKUP", "VIEW", "", Fields("Txt_Lookup", "line 3"));
        Assert.Equal("K003", PageDriver.Value(found, "Txt_UDTDTLM_UDT_DT"));
        string pointer;
        Assert.Single(PageDriver.GridKeys(found, out pointer));
        Assert.Equal("line 3", PageDriver.Value(PageDriver.Post(found, "RETRIEVE:ACTIVETAB", "VIEW", "", Fields("Txt_Lookup", "")), "Txt_Lookup"));
        string plain = PageDriver.Open(Fields("ZZLiveBlock", "LB-ADMIN", "ZZPanel:UID02814A:XUDT_NO", "D001", "ZZEventArgs", "RETRIEVE:LOOKUP", "Txt_Lookup", "K002"));
        // Opening straight into a K002 lookup, leaving through ACTIVETAB, then repeating LOOKUP
        // with no text posted still finds K002.
        string again = PageDriver.Post(PageDriver.Post(plain, "RETRIEVE:ACTIVETAB", "VIEW"), "RETRIEVE:LOOKUP", "VIEW");
        Assert.Equal("K002", PageDriver.Value(again, "Txt_UDTDTLM_UDT_DT"));

        List<string> keys = PageDriver.GridKeys(html, out pointer);
        // PICKUP takes its key from the options, here the second grid row's.
        Assert.Equal("K002", PageDriver.Value(PageDriver.Post(html, "RETRIEVE:PICKUP", "VIEW", keys[1]), "Txt_UDTDTLM_UDT_DT"));
    }

    [Fact]
    public void Errors_show_on_the_page_and_roll_the_change_back()
    {
        string html = PageDriver.Enter("LB-ADMIN", "D001");
        string missing = PageDriver.Click(PageDriver.Click(html, "NEW"), "ADDNEW", Fields("Txt_UDTDTLM_TRANS_UDFS01", "1"));
        Assert.Contains("ITEM_NO: DataMiss", missing);
        Assert.Contains("TRANS_UDFX3: DataMiss", missing);
        // The missing item and colour are shown as errors, and the form stays open for editing.
        Assert.True(PageDriver.Editable(missing, "Txt_UDTDTLM_ITEM_NO"));
        Assert.Contains("TRANS_UDFX3: DataNotFd", AddLine(html, "P1", "PINK", "1"));
        Assert.Contains("TRANS_QTY: DataMiss", AddLine(html, "P1", "RED", "0"));
        Assert.Equal("0", TestDb.Scalar("SELECT COUNT(*) FROM UDTDTLM"));
        // After the failed saves no line exists and ZZKEYSERIAL's LAST_NO reads as "".
        Assert.Equal("", TestDb.Scalar("SELECT LAST_NO FROM ZZKEYSERIAL"));
        using (SqliteConnection other = TestDb.Connect())
        {
            // BEGIN IMMEDIATE on a second connection takes SQLite's write lock, so the page's save
            // cannot write. The error is expected under UID02814B, and disposing the connection
            // ends the lock.
            using (SqliteCommand cmd = other.CreateCommand()) { cmd.CommandText = "BEGIN IMMEDIATE"; cmd.ExecuteNonQuery(); }
            Assert.Contains("<ul class=\"exceptions\"><li>UID02814B: ", PageDriver.Click(missing, "ADDNEW", Fields("Txt_UDTDTLM_ITEM_NO", "P1", "Txt_UDTDTLM_TRANS_UDFX3", "RED")));
        }
        Assert.Equal("0", TestDb.Scalar("SELECT COUNT(*) FROM UDTDTLM"));
        // With ADMIN's ADDNEW right removed, saving reports NotAddnewRight.
        TestDb.Exec("DELETE FROM ZZDOCSRIGHT WHERE LOGON_ID = 'ADMIN' AND RIGHT_CODE = 'ADDNEW'");
        Assert.Contains("UID02814B: NotAddnewRight", AddLine(html, "P1", "RED", "1"));
    }

    [Fact]
    public void New_starts_an_empty_line_of_the_same_document()
    {
        Seed(1);
        TestDb.Exec("INSERT INTO ZZDEFAULT VALUES ('UID02814B', 'TRANS_RMK', 'checked in')");
        string added = PageDriver.Click(PageDriver.Enter("LB-ADMIN", "D001"), "NEW");
        string[] fields = { "Txt_UDTDTLM_UDT_NO", "Txt_VARIABLE_TRANS_CODE", "Txt_UDTDTLM_UDT_DT", "Txt_UDTDTLM_ITEM_NO", "Txt_UDTDTLM_UOM_CODE",
            "Txt_VARIABLE_ITEM_NAME01", "Txt_UDTDTLM_TRANS_UDFX3", "Txt_UDTDTLM_TRANS_UDFS01", "Txt_UDTDTLM_TRANS_RMK" };
        // NEW keeps the document number and TRANS_CODE, clears the line's own fields, shows size
        // 0, and applies the ZZDEFAULT remark.
        Assert.Equal(new[] { "D001", "IN", "", "", "", "", "", "0", "checked in" }, fields.Select(n => PageDriver.Value(added, n)));
        Assert.DoesNotContain("name=\"Btn_UPDATE\"", added);
        // DEFAULT fills the item name while keeping the colour already typed.
        added = PageDriver.Post(added, "DEFAULT", "ADDNEW", "", Fields("Txt_UDTDTLM_ITEM_NO", "P1", "Txt_UDTDTLM_TRANS_UDFX3", "BLU"));
        Assert.Equal(new[] { "Shirt", "BLU" }, new[] { PageDriver.Value(added, "Txt_VARIABLE_ITEM_NAME01"), PageDriver.Value(added, "Txt_UDTDTLM_TRANS_UDFX3") });
    }

    [Fact]
    public void A_failed_save_can_be_corrected_and_saved()
    {
        Seed(1);
        string edit = PageDriver.Click(PageDriver.Enter("LB-ADMIN", "D001"), "EDIT");
        string failed = PageDriver.Click(edit, "UPDATE", Fields("Txt_UDTDTLM_TRANS_UDFX3", "PINK"));
        Assert.Contains("TRANS_UDFX3: DataNotFd", failed);
        // A failed update keeps the page in update mode, with no Save New button.
        Assert.DoesNotContain("name=\"Btn_ADDNEW\"", failed);
        // Clicking UPDATE again on the failure page saves the corrected colour.
        PageDriver.Click(failed, "UPDATE", Fields("Txt_UDTDTLM_TRANS_UDFX3", "BLU"));
        Assert.Equal("BLU", TestDb.Scalar("SELECT TRANS_UDFX3 FROM UDTDTLM"));
    }

    [Fact]
    public void Another_event_goes_to_the_user_defined_action()
    {
        Seed(1);
        string html = PageDriver.Enter("LB-ADMIN", "D001");
        // PRINT:LABEL is not one of the page's own events, so it goes to the user-defined action,
        // and the UPDATE status asked for is kept.
        string user = PageDriver.Post(html, "PRINT:LABEL", "UPDATE");
        Assert.Equal("UPDATE", PageDriver.Value(user, "ZZVIEW_STATUS_CODE"));
        Assert.Equal("K001", PageDriver.Value(user, "Txt_UDTDTLM_UDT_DT"));
        // An empty event posted with VIEW is expected to leave the status at UPDATE.
        Assert.Equal("UPDATE", PageDriver.Value(PageDriver.Post(user, "", "VIEW"), "ZZVIEW_STATUS_CODE"));
    }
}
