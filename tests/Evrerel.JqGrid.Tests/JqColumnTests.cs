/*
 * Checks the JSON that a JqColumn writes through ToJson by parsing that text and comparing single
 * properties, or compact re-serialized sub-objects, with expected strings. Typed gives every
 * type-driven test the same label, name, index and width, so only the JqDataType and the three
 * flags change between cases. Parse and Compact are internal so the other test classes reuse them.
 * Compact keeps the written key order and Keys lists names in that order, so both kinds of
 * assertion also pin the order in which keys are written.
 */
using System.Linq;
using System.Text.Json;
using Evrerel.JqGrid;
using Xunit;

namespace Evrerel.JqGrid.Tests;

public class JqColumnTests
{
    /// <summary>
    /// Reads ToJson's text rather than the object's fields, so tests see the written key names
    /// (fixed, not _fixed) and which null members are left out.
    /// </summary>
    internal static JsonElement Parse(JqColumn column) => JsonDocument.Parse(column.ToJson()).RootElement;

    internal static string Compact(JsonElement element) => JsonSerializer.Serialize(element);

    /// <summary>
    /// Defaults are searchable, editable and shown; the width of 80 is checked against the default
    /// of 150 below.
    /// </summary>
    static JsonElement Typed(JqDataType type, bool searchable = true, bool editable = true, bool hidden = false) =>
        Parse(new JqColumn(type, "Title", "name", "idx", 80, searchable, editable, hidden));

    static string[] Keys(JsonElement element) => element.EnumerateObject().Select(p => p.Name).ToArray();

    /// <summary>
    /// Shared expected fragments: the six comparison operators that Int, Number, Date and Time
    /// columns all offer for search, and the size and maxlength pair, written as strings, that
    /// text-like columns get for editing.
    /// </summary>
    const string ComparisonOperators = "[\"eq\",\"ne\",\"lt\",\"le\",\"gt\",\"ge\"]";
    const string SizeAndMaxLength = "{\"size\":\"35\",\"maxlength\":\"300\"}";

    [Fact]
    public void TypedColumn_SetsCommonValuesAndTheTypesSettings()
    {
        var col = Typed(JqDataType.Int);

        Assert.Equal("Title", col.GetProperty("label").GetString());
        Assert.Equal("name", col.GetProperty("name").GetString());
        Assert.Equal("idx", col.GetProperty("index").GetString());
        Assert.Equal(80, col.GetProperty("width").GetInt32());
        Assert.True(col.GetProperty("search").GetBoolean());
        Assert.True(col.GetProperty("editable").GetBoolean());
        Assert.False(col.GetProperty("hidden").GetBoolean());
        Assert.Equal("right", col.GetProperty("align").GetString());
        Assert.Equal("integer", col.GetProperty("formatter").GetString());
        // Int adds an integer edit rule on top of its right alignment and integer formatter.
        Assert.Equal("{\"integer\":true}", Compact(col.GetProperty("editrules")));
        Assert.Equal("{\"sopt\":" + ComparisonOperators + "}", Compact(col.GetProperty("searchoptions")));
        Assert.Equal(SizeAndMaxLength, Compact(col.GetProperty("editoptions")));
    }

    [Fact]
    public void PlainColumn_CarriesOnlyWidthAndWritesFixedAsIndentedJson()
    {
        // The parameterless constructor leaves every member unset except width, which starts at
        // 150.
        var plain = new JqColumn();
        var parsed = Parse(plain);
        Assert.Equal(new[] { "width" }, Keys(parsed));
        Assert.Equal(150, parsed.GetProperty("width").GetInt32());

        // The C# member carries an underscore, but the JSON key is plain fixed. The newline and
        // two-space prefix in the expected text show that ToJson writes indented output.
        plain._fixed = true;
        var json = plain.ToJson();
        Assert.Contains("\n  \"fixed\": true", json);
        Assert.DoesNotContain("_fixed", json);
    }

    [Fact]
    public void DateAndTimeColumns_FormatAsDatesAndOnlyDateGetsThePicker()
    {
        var date = Typed(JqDataType.Date);
        Assert.Equal("{\"srcformat\":\"Y-m-d\",\"newformat\":\"Y-m-d\"}", Compact(date.GetProperty("formatoptions")));
        // The column writes dataInit as the quoted name "dateInit"; JqOption.ToJson later writes
        // it bare as a function reference.
        Assert.Equal("{\"dataInit\":\"dateInit\",\"size\":\"35\",\"maxlength\":\"300\"}", Compact(date.GetProperty("editoptions")));
        Assert.Equal("{\"dataInit\":\"dateInit\",\"sopt\":" + ComparisonOperators + "}", Compact(date.GetProperty("searchoptions")));

        // Time shares Date's sort type and formatter but uses a format that includes the time of
        // day, and gets no dataInit picker in either edit or search options.
        var time = Typed(JqDataType.Time);
        Assert.Equal("{\"srcformat\":\"Y-m-d H:i:s\",\"newformat\":\"Y-m-d H:i:s\"}", Compact(time.GetProperty("formatoptions")));
        Assert.Equal(SizeAndMaxLength, Compact(time.GetProperty("editoptions")));
        Assert.Equal("{\"sopt\":" + ComparisonOperators + "}", Compact(time.GetProperty("searchoptions")));

        foreach (var col in new[] { date, time })
        {
            Assert.Equal("date", col.GetProperty("sorttype").GetString());
            Assert.Equal("date", col.GetProperty("formatter").GetString());
        }
    }

    [Fact]
    public void IdColumn_IsAlwaysHiddenKeySearchableWhileHiddenAndClearsEditHidden()
    {
        // An Id column is hidden and marked as key even when hidden is false. It gets searchhidden
        // even though searchable is false.
        var shown = Typed(JqDataType.Id, searchable: false, hidden: false);
        Assert.True(shown.GetProperty("hidden").GetBoolean());
        Assert.True(shown.GetProperty("key").GetBoolean());
        Assert.Equal("{\"dataInit\":35,\"size\":300,\"defaultValue\":true}", Compact(shown.GetProperty("editoptions")));
        Assert.Equal("{\"searchhidden\":true}", Compact(shown.GetProperty("searchoptions")));
        // With hidden false, no editrules are written, although editable is true.
        Assert.False(shown.TryGetProperty("editrules", out _));

        // When hidden is true, Id writes edithidden false; an Int column in the same case writes
        // true.
        var hidden = Typed(JqDataType.Id, hidden: true);
        Assert.Equal("{\"edithidden\":false}", Compact(hidden.GetProperty("editrules")));
    }

    [Fact]
    public void NumberSelectTextAreaAndActionColumns_GetTheirOwnSettings()
    {
        var number = Typed(JqDataType.Number);
        Assert.Equal("right", number.GetProperty("align").GetString());
        Assert.Equal("{\"number\":true}", Compact(number.GetProperty("editrules")));
        Assert.Equal("{\"sopt\":" + ComparisonOperators + "}", Compact(number.GetProperty("searchoptions")));
        // Unlike Int, Number keeps the right alignment but gets no formatter.
        Assert.False(number.TryGetProperty("formatter", out _));

        var select = Typed(JqDataType.Select);
        Assert.Equal("select", select.GetProperty("edittype").GetString());
        Assert.Equal("select", select.GetProperty("stype").GetString());
        Assert.Equal("{\"sopt\":[\"eq\",\"ne\"]}", Compact(select.GetProperty("searchoptions")));
        // Select is the one typed column here that writes no editoptions, and its search offers
        // only eq and ne.
        Assert.False(select.TryGetProperty("editoptions", out _));

        var textArea = Typed(JqDataType.TextArea);
        Assert.Equal("textarea", textArea.GetProperty("edittype").GetString());
        Assert.Equal(SizeAndMaxLength, Compact(textArea.GetProperty("editoptions")));

        // searchable is passed as true to show that Action overrides it to false.
        var action = Typed(JqDataType.Action, searchable: true);
        Assert.False(action.GetProperty("search").GetBoolean());
        Assert.False(action.GetProperty("sortable").GetBoolean());
        Assert.True(action.GetProperty("fixed").GetBoolean());
        Assert.False(action.GetProperty("resizable").GetBoolean());
        Assert.Equal("center", action.GetProperty("align").GetString());
        Assert.False(action.GetProperty("title").GetBoolean());
        Assert.True(action.GetProperty("hidedlg").GetBoolean());
        Assert.False(action.TryGetProperty("editoptions", out _));
    }

    [Fact]
    public void TextOtherAndUnsetTypes_FallToTheDefaultCase()
    {
        var text = Typed(JqDataType.Text);
        // Text writes only the common values plus the size and maxlength edit options, with no
        // align, formatter, editrules or searchoptions.
        Assert.Equal(new[] { "editable", "editoptions", "hidden", "index", "label", "name", "search", "width" }, Keys(text));
        Assert.Equal(SizeAndMaxLength, Compact(text.GetProperty("editoptions")));
        Assert.Equal(Compact(text), Compact(Typed(JqDataType.Other)));
        // The enum's zero value produces exactly the same JSON as Text and Other.
        Assert.Equal(Compact(text), Compact(Typed(default(JqDataType))));
    }

    [Fact]
    public void HiddenColumn_KeepsEditAndSearchHiddenOnlyWhereAllowed()
    {
        // When hidden is combined with editable and searchable, edithidden and searchhidden come
        // first in their objects, ahead of the type's own rule and operators.
        var open = Typed(JqDataType.Int, searchable: true, editable: true, hidden: true);
        Assert.Equal("{\"edithidden\":true,\"integer\":true}", Compact(open.GetProperty("editrules")));
        Assert.Equal("{\"searchhidden\":true,\"sopt\":" + ComparisonOperators + "}", Compact(open.GetProperty("searchoptions")));

        // When a column is hidden but neither searchable nor editable, both objects are left out,
        // not written empty.
        var closed = Typed(JqDataType.Text, searchable: false, editable: false, hidden: true);
        Assert.False(closed.TryGetProperty("editrules", out _));
        Assert.False(closed.TryGetProperty("searchoptions", out _));
    }
}
