/*
 * Splits a single SQL SELECT statement into the text of its column list, tables, where condition,
 * group-by columns and order-by columns. The constructor trims the text and runs the five parse
 * steps in turn. Each step picks a case-insensitive pattern based on which keywords appear and
 * keeps the trimmed text between two keywords. A field stays null when its keyword is absent.
 */
using System;
using System.Text.RegularExpressions;

public class SqlParser
{
    private string sql;
    static string Comma = ",";
    static string FourSpace = "    ";
    static bool isSingleLine = true;
    public string cols;
    public string tables;
    public string condition;
    public string groupCols;
    public string orderCols;

    public SqlParser(string sql)
    {
        this.sql = sql.Trim();
        parseCols();
        parseTables();
        parseConditions();
        parseGroupCols();
        parseOrderCols();
    }

    private void parseCols()
    {
        // The middle group is greedy, so it runs to the last from, and without the Singleline
        // option the dot stops at line breaks. Example: select a, b from t where x = 1 gives cols
        // "a, b".
        string regex = "(select)(.+)(from)";
        cols = getMatchedstring(regex, sql);
    }

    private void parseTables()
    {
        string regex = string.Empty;
        // This check is case-insensitive, so "WHERE" takes the where branch.
        if (isContains(sql, "where"))
        {
            regex = "(from)(.+)(where)";
        }
        else
        {
            regex = "(from)(.+)($)";
        }
        tables = getMatchedstring(regex, sql);
    }

    private void parseConditions()
    {
        string regex = string.Empty;
        if (isContains(sql, "where"))
        {
            // Only the first end keyword found is used: with a group by present, the condition
            // ends there even if an order by follows.
            if (isContains(sql, "group by"))
            {
                regex = "(where)(.+)(group by)";
            }
            else if (isContains(sql, "order by"))
            {
                regex = "(where)(.+)(order by)";
            }
            else
            {
                regex = "(where)(.+)($)";
            }
        }
        else
        { return; }
        condition = getMatchedstring(regex, sql);
    }

    private void parseGroupCols()
    {
        string regex = string.Empty;

        // isContains takes a regex, so \s+ accepts any run of whitespace between the two words.
        if (isContains(sql, "group\\s+by"))
        {
            if (isContains(sql, "order\\s+by"))
            {
                regex = "(group\\s+by)(.+)(order\\s+by)";
            }
            else
            {
                regex = "(group\\s+by)(.+)($)";
            }
        }
        else
        { return; }
        groupCols = getMatchedstring(regex, sql);
    }

    private void parseOrderCols()
    {
        string regex = string.Empty;

        if (isContains(sql, "order\\s+by"))
        {
            regex = "(order\\s+by)(.+)($)";
        }
        else
        { return; }
        orderCols = getMatchedstring(regex, sql);
    }

    /// <summary>
    /// Returns the trimmed second group, the text between the keywords, or null when the match has
    /// fewer groups.
    /// </summary>
    private static String getMatchedstring(string regex, string text)
    {
        Regex rg = new Regex(regex, RegexOptions.IgnoreCase);
        Match m = rg.Match(text);
        if (m.Groups.Count > 2)
        {
            return m.Groups[2].Value.Trim();
        }
        return null;
    }

    /// <summary>
    /// word is a regular expression, matched anywhere in the text, including inside longer words.
    /// </summary>
    private static bool isContains(string lineText, string word)
    {
        return Regex.IsMatch(lineText, word, RegexOptions.IgnoreCase);
    }

    /// <summary>
    /// Static, so the setting applies to every instance.
    /// </summary>
    public static void setSingleLine(bool isSingleLine)
    {
        SqlParser.isSingleLine = isSingleLine;
    }

}
