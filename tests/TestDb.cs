/*
 * Builds and resets the SQLite database that tests of UID02814BM share. Fresh closes every context
 * handed out so far, deletes the database file, and rebuilds it from schema.sql plus the seed
 * rows. Logic opens a writeable StreamContext on each call and records it, so later resets or
 * direct writes can close or roll back those contexts first. Exec and Scalar work through
 * short-lived connections of their own. Parallel tests are disabled because they all share one
 * file and one static list.
 */
using System.IO;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Dot.StreamObject;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh database from the shipped schema, with a few users, documents, items, units and colours.</summary>
static class TestDb
{
    /// <summary>
    /// ADMIN gets the same four rights as CLERK plus SECURITY_CODE, so tests can tell the two
    /// logons apart.
    /// </summary>
    const string Seed = @"
INSERT INTO ZZUSER (LOGON_ID, SECURITY_CODE1, SECURITY_RIGHT) VALUES ('ADMIN', '', 90), ('CLERK', 'HK', 10);
INSERT INTO ZZDOCSRIGHT SELECT 'UID02814B', 'ADMIN', r FROM (SELECT 'ACCESS' r UNION SELECT 'ADDNEW' UNION SELECT 'UPDATE' UNION SELECT 'DELETE' UNION SELECT 'SECURITY_CODE');
INSERT INTO ZZDOCSRIGHT SELECT 'UID02814B', 'CLERK', r FROM (SELECT 'ACCESS' r UNION SELECT 'ADDNEW' UNION SELECT 'UPDATE' UNION SELECT 'DELETE');
INSERT INTO ZZLIVEBLOCK VALUES ('LB-ADMIN', 'ADMIN', 'EN'), ('LB-CLERK', 'CLERK', 'EN');
INSERT INTO UDTHDTM VALUES ('D001', 'R-1', 'IN', '2026-12-01 00:00:00', 'W1'), ('D002', 'R-2', 'OUT', '2026-12-02 00:00:00', 'W2');
INSERT INTO PARTBLM VALUES ('P1', 'Shirt', 'PCS'), ('P2', 'Cap', 'BOX');
INSERT INTO UOMTBLM VALUES ('PCS'), ('BOX');
INSERT INTO COLORTM VALUES ('RED'), ('BLU');";

    /// <summary>
    /// Every context Logic has created since the last Fresh. Exec rolls them back and Fresh closes
    /// them.
    /// </summary>
    static readonly System.Collections.Generic.List<StreamContext> Opened = new System.Collections.Generic.List<StreamContext>();

    public static void Fresh()
    {
        // Closing the contexts first means none of them still holds the file when it is deleted.
        foreach (StreamContext t in Opened) t.Close();
        Opened.Clear();
        string cPath = ZZGeneral.DbName();
        if (File.Exists(cPath)) File.Delete(cPath);
        // schema.sql is read from the database file's own directory, and the seed is appended so
        // both run as one batch.
        Exec(File.ReadAllText(Path.Combine(Path.GetDirectoryName(cPath), "schema.sql")) + Seed);
    }

    /// <summary>Runs SQL beside the logics, once their open transactions are rolled back.</summary>
    public static void Exec(string cSQL)
    {
        // Any pending writes from the logic contexts are discarded before this separate connection
        // writes.
        foreach (StreamContext t in Opened) t.RollBack();
        using (SqliteConnection c = Connect())
        using (SqliteCommand cmd = c.CreateCommand()) { cmd.CommandText = cSQL; cmd.ExecuteNonQuery(); }
    }

    /// <summary>
    /// A null or DBNull result comes back as an empty string.
    /// </summary>
    public static string Scalar(string cSQL)
    {
        using (SqliteConnection c = Connect())
        using (SqliteCommand cmd = c.CreateCommand()) { cmd.CommandText = cSQL; return System.Convert.ToString(cmd.ExecuteScalar()); }
    }

    /// <summary>An open connection of its own to the test database, beside the logics' contexts.</summary>
    public static SqliteConnection Connect()
    {
        SqliteConnection c = new SqliteConnection("Data Source=" + ZZGeneral.DbName());
        c.Open();
        return c;
    }

    /// <summary>The business rules as the action joins them: a writeable context, the logon, Initialize.</summary>
    public static UID02814BM Logic(string cLogon)
    {
        StreamContext objTrans = new StreamContext(ZZGeneral.DbName());
        objTrans.Writeable = true;
        Opened.Add(objTrans);
        UID02814BM objLogic = new UID02814BM();
        objLogic.Trans = objTrans;
        objLogic.ZZLiveBlock = "";
        objLogic.ZZLOGON_ID = cLogon;
        objLogic.Initialize();
        return objLogic;
    }

    public static UID02814BE Line(string cUDT_NO, string cITEM_NO, string cColour, params decimal[] aSizes)
    {
        UID02814BE e = new UID02814BE { UDT_NO = cUDT_NO, ITEM_NO = cITEM_NO, TRANS_UDFX3 = cColour };
        // Sizes fill TRANS_UDFS01 onward in order. For example, passing 2 and 3 sets TRANS_UDFS01
        // to 2 and TRANS_UDFS02 to 3.
        for (int i = 0; i < aSizes.Length; i++) typeof(UID02814BE).GetProperty("TRANS_UDFS0" + (i + 1)).SetValue(e, aSizes[i], null);
        return e;
    }
}
