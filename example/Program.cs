using System;
using System.Collections.Generic;
using Evrerel.JqGrid;

// Builds a paged grid of orders and prints the script literal that a page hands to jqGrid.
var columns = new List<JqColumn>
{
    new JqColumn(JqDataType.Id, "Id", "Id", "Id", 40, true, false, true),
    new JqColumn(JqDataType.Text, "Customer", "Customer", "Customer", 200, true, true, false),
    new JqColumn(JqDataType.Date, "Ordered", "OrderDate", "OrderDate", 120, true, true, false),
    new JqColumn(JqDataType.Number, "Total", "Total", "Total", 90, true, true, false)
    {
        formatter = "currency",
        formatoptions = new JqCurrencyFormatOption(".", ",", 2, "0.00", "$ ", null)
    },
};

var options = JqOption.CreateJqGridOptionWithPager("orders", "#ordersPager", "/Orders/List", "/Orders/Edit",
    columns, "Orders");
options.onSelectRow = "orderSelected";

Console.WriteLine(options.ToJson(new[] { "orderSelected" }));
