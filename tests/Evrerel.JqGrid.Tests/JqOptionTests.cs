/*
 * Checks the grid options that JqOption writes: the settings that CreateJqGridOptionWithPager
 * fills in, and the script literal from ToJson, in which chosen function names are written
 * unquoted. Paged builds a one-column Int grid with autoWidth toggled. WithDateColumn builds
 * options by hand around a Date column, whose dataInit names a function. Script assertions match
 * indented text with ": " spacing, so they pin the layout as well as the values.
 */
using System.Collections.Generic;
using System.Text.Json;
using Evrerel.JqGrid;
using Xunit;

namespace Evrerel.JqGrid.Tests;

public class JqOptionTests
{
    static JqOption Paged(bool autoWidth) => JqOption.CreateJqGridOptionWithPager("grid", "#pager", "/get", "/edit",
        new List<JqColumn> { new JqColumn(JqDataType.Int, "Qty", "qty", "qty", 80, true, true, false) }, "Orders", autoWidth);

    static JqOption WithDateColumn() => new JqOption
    {
        colModel = new List<JqColumn> { new JqColumn(JqDataType.Date, "Day", "day", "day", 80, true, true, false) },
        onSelectRow = "rowSelected"
    };

    [Fact]
    public void PagedGrid_SetsPagingSelectionAndUrls()
    {
        // The only column is Int, which has no dataInit, so ToJson's output is still valid JSON
        // and can be parsed.
        var grid = JsonDocument.Parse(Paged(true).ToJson()).RootElement;

        Assert.Equal("Orders", grid.GetProperty("caption").GetString());
        Assert.Equal("POST", grid.GetProperty("mtype").GetString());
        Assert.Equal("/get", grid.GetProperty("url").GetString());
        Assert.Equal("/edit", grid.GetProperty("editurl").GetString());
        Assert.Equal(470, grid.GetProperty("height").GetInt32());
        Assert.Equal("qty", grid.GetProperty("colModel")[0].GetProperty("name").GetString());
        // Renames the id and oper request parameters that jqGrid sends with each edit.
        Assert.Equal("{\"id\":\"RowId\",\"oper\":\"Oper\"}", JqColumnTests.Compact(grid.GetProperty("prmNames")));
        Assert.True(grid.GetProperty("viewrecords").GetBoolean());
        Assert.Equal(15, grid.GetProperty("rowNum").GetInt32());
        Assert.Equal("[15,30,50,100]", JqColumnTests.Compact(grid.GetProperty("rowList")));
        Assert.Equal("#pager", grid.GetProperty("pager").GetString());
        Assert.True(grid.GetProperty("altRows").GetBoolean());
        Assert.True(grid.GetProperty("multiselect").GetBoolean());
        Assert.True(grid.GetProperty("multiboxonly").GetBoolean());
        Assert.True(grid.GetProperty("autowidth").GetBoolean());
        // With autowidth on, the factory leaves shrinkToFit unset, so it is not written at all.
        Assert.False(grid.TryGetProperty("shrinkToFit", out _));
    }

    [Fact]
    public void PagedGridWithoutAutoWidth_ShrinksToFit()
    {
        var grid = JsonDocument.Parse(Paged(false).ToJson()).RootElement;

        Assert.False(grid.GetProperty("autowidth").GetBoolean());
        Assert.True(grid.GetProperty("shrinkToFit").GetBoolean());
    }

    [Fact]
    public void ScriptLiteral_UnquotesDateInitAndListedFunctionsAndLeavesOutNulls()
    {
        var options = WithDateColumn();
        options.loadComplete = "loaded";

        // Names in the list are written bare, so the result is a script literal, not strict JSON,
        // and is checked by substring.
        var script = options.ToJson(new[] { "rowSelected" });

        Assert.Contains("\"datatype\": \"json\"", script);
        Assert.Contains("\"mtype\": \"POST\"", script);
        // The trailing comma shows that the unquoted dataInit still has another key after it in
        // editoptions.
        Assert.Contains("\"dataInit\": dateInit,", script);
        Assert.DoesNotContain("\"dateInit\"", script);
        // No comma follows, so onSelectRow is the last key written; without the list it would stay
        // quoted.
        Assert.Contains("\"onSelectRow\": rowSelected\n", script);
        // loadComplete is not in the list, so it stays a quoted string even though it names a
        // function.
        Assert.Contains("\"loadComplete\": \"loaded\"", script);
        Assert.DoesNotContain("caption", script);
        // Null members such as caption are left out, not written as null.
        Assert.DoesNotContain("null", script);
    }

    [Fact]
    public void ScriptLiteralWithoutList_UnquotesOnlyDateInit()
    {
        var options = WithDateColumn();

        var script = options.ToJson();

        // Calling with no argument behaves the same as passing a null list.
        Assert.Equal(options.ToJson(null), script);
        Assert.Contains("\"dataInit\": dateInit,", script);
        Assert.Contains("\"onSelectRow\": \"rowSelected\"", script);
    }
}
