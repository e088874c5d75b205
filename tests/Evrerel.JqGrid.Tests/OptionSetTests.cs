/*
 * Checks that each format, edit and search option class writes only the values it was given. Each
 * option is attached to an otherwise plain JqColumn, and the matching sub-object is read back.
 * Expected strings fix the key names and their order exactly as the classes write them. For format
 * options, that order differs from the order of the constructor arguments.
 */
using System.Collections.Generic;
using Evrerel.JqGrid;
using Xunit;

namespace Evrerel.JqGrid.Tests;

public class OptionSetTests
{
    /// <summary>
    /// A parameterless column contributes only width, so formatoptions holds nothing but the option
    /// under test.
    /// </summary>
    static string Formatted(JqFormatOption option) =>
        JqColumnTests.Compact(JqColumnTests.Parse(new JqColumn { formatoptions = option }).GetProperty("formatoptions"));

    [Fact]
    public void FormatterOptions_CarryOnlyTheirConstructorsNonNullValues()
    {
        Assert.Equal("{\"thousandsSeparator\":\",\",\"defaulValue\":\"0\"}", Formatted(new JqIntergerFormatOption(",", "0")));
        // The first argument is the decimal separator and the second the thousands separator, yet
        // thousandsSeparator and defaulValue are written first.
        Assert.Equal("{\"thousandsSeparator\":\" \",\"defaulValue\":\"0,00\",\"decimalSeparator\":\",\",\"decimalPlaces\":2}",
            Formatted(new JqNumberFormatOption(",", " ", 2, "0,00")));
        // The null places and default value are left out; only the separators, prefix and suffix
        // remain.
        Assert.Equal("{\"thousandsSeparator\":\",\",\"decimalSeparator\":\".\",\"prefix\":\"$\",\"suffix\":\" USD\"}",
            Formatted(new JqCurrencyFormatOption(".", ",", null, null, "$", " USD")));
        Assert.Equal("{\"srcformat\":\"Y-m-d\",\"newformat\":\"d/m/Y\",\"parseRe\":\"[-/]\"}",
            Formatted(new JqDateFormatOption("Y-m-d", "d/m/Y", "[-/]")));
        Assert.Equal("{\"target\":\"_blank\"}", Formatted(new JqLinkFormatOption("_blank")));
        Assert.Equal("{\"target\":\"_self\",\"baseLinkUrl\":\"/orders\",\"showAction\":\"show\",\"addParam\":\"\\u0026a=1\",\"idName\":\"orderId\"}",
            Formatted(new JqShowlinkFormatOption("/orders", "show", "&a=1", "_self", "orderId")));
        Assert.Equal("{\"disabled\":false}", Formatted(new JqCheckboxFormatOption(false)));
        // false is written as a value, while null leaves the object empty.
        Assert.Equal("{}", Formatted(new JqCheckboxFormatOption(null)));
    }

    [Fact]
    public void EditAndSearchSettings_WriteOnlyTheKeysThatWereSet()
    {
        // Sets a few members on each settable class; every member left unset must be missing from
        // the output.
        var col = JqColumnTests.Parse(new JqColumn
        {
            editoptions = new JqEditOption
            {
                dataInit = "pickColour",
                dataEvents = new List<JqDataEvent> { new JqDataEvent { type = "change", fn = "colourChanged" } }
            },
            editrules = new JqEditRule { required = true, minValue = 1 },
            formoptions = new JqFormOption { rowpos = 2, colpos = 1 },
            searchoptions = new JqSearchOption { sopt = new[] { "eq" }, clearSearch = false },
            searchrules = new JqSearchRule { integer = true, custom_func = "checkQty" }
        });

        // dataEvents is written as an array of objects, each with its event type and handler name.
        Assert.Equal("{\"dataInit\":\"pickColour\",\"dataEvents\":[{\"type\":\"change\",\"fn\":\"colourChanged\"}]}",
            JqColumnTests.Compact(col.GetProperty("editoptions")));
        Assert.Equal("{\"required\":true,\"minValue\":1}", JqColumnTests.Compact(col.GetProperty("editrules")));
        Assert.Equal("{\"rowpos\":2,\"colpos\":1}", JqColumnTests.Compact(col.GetProperty("formoptions")));
        // clearSearch false is kept, which shows that only null members are dropped.
        Assert.Equal("{\"sopt\":[\"eq\"],\"clearSearch\":false}", JqColumnTests.Compact(col.GetProperty("searchoptions")));
        Assert.Equal("{\"integer\":true,\"custom_func\":\"checkQty\"}", JqColumnTests.Compact(col.GetProperty("searchrules")));
    }
}
