/*
 * Collects grid-wide settings, including the column list, and turns them into a script-ready
 * object literal. Callers build an instance, usually through CreateJqGridOptionWithPager, then
 * call ToJson, optionally naming script functions whose quoted names should become bare
 * references. Serialization drops null properties and writes each JqColumn in colModel with its
 * nested settings. It then edits the text by plain string replacement, so the result is meant to
 * be embedded in a page script rather than parsed as strict JSON.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Evrerel.JqGrid;

public class JqOption
{
    /// <summary>
    /// Properties typed object, such as the event handlers below, take any value; the serializer
    /// writes them by their runtime type, so strings, numbers and anonymous objects all work.
    /// </summary>
    public object ajaxGridOptions { get; set; }
    public object ajaxSelectOptions { get; set; }
    public string altclass { get; set; }
    public bool? altRows { get; set; }
    public bool? autoencode { get; set; }
    public bool? autowidth { get; set; }
    public string caption { get; set; }
    public int? cellLayout { get; set; }
    public bool? cellEdit { get; set; }
    public string cellsubmit { get; set; }
    public string cellurl { get; set; }
    public object cmTemplate { get; set; }
    public List<JqColumn> colModel { get; set; }
    public List<string> colNames { get; set; }
    public object data { get; set; }
    public string datastr { get; set; }
    public string datatype { get; set; }
    public bool? deepempty { get; set; }
    public bool? deselectAfterSort { get; set; }
    public string direction { get; set; }
    public string editurl { get; set; }
    public string emptyrecords { get; set; }
    public bool? ExpandColClick { get; set; }
    public string ExpandColumn { get; set; }
    public bool? footerrow { get; set; }
    public bool? forceFit { get; set; }
    public string gridstate { get; set; }
    public bool? gridview { get; set; }
    public bool? grouping { get; set; }
    public bool? headertitles { get; set; }
    public object height { get; set; }
    public bool? hiddengrid { get; set; }
    public bool? hidegrid { get; set; }
    public bool? hoverrows { get; set; }
    public string idPrefix { get; set; }
    public bool? ignoreCase { get; set; }
    public object inlineData { get; set; }
    public object jsonReader { get; set; }
    public int? lastpage { get; set; }
    public int? lastsort { get; set; }
    public bool? loadonce { get; set; }
    public string loadtext { get; set; }
    public string loadui { get; set; }
    public string mtype { get; set; }
    public string multikey { get; set; }
    public bool? multiboxonly { get; set; }
    public bool? multiselect { get; set; }
    public int? multiselectWidth { get; set; }
    public bool? multiSort { get; set; }
    public int? page { get; set; }
    public string pager { get; set; }
    public string pagerpos { get; set; }
    public bool? pgbuttons { get; set; }
    public bool? pginput { get; set; }
    public string pgtext { get; set; }
    public object prmNames { get; set; }
    public object postData { get; set; }
    public int? reccount { get; set; }
    public string recordpos { get; set; }
    public int? records { get; set; }
    public string recordtext { get; set; }
    public string resizeclass { get; set; }
    public List<int> rowList { get; set; }
    public bool? rownumbers { get; set; }
    public int? rowNum { get; set; }
    public int? rowTotal { get; set; }
    public int? rownumWidth { get; set; }
    public object scroll { get; set; }
    public int? scrollOffset { get; set; }
    public int? scrollTimeout { get; set; }
    public bool? scrollrows { get; set; }
    public object shrinkToFit { get; set; }
    public bool? sortable { get; set; }
    public string sortname { get; set; }
    public string sortorder { get; set; }
    public bool? subGrid { get; set; }
    public object subGridOptions { get; set; }
    public object subGridModel { get; set; }
    public object subGridType { get; set; }
    public string subGridUrl { get; set; }
    public int? subGridWidth { get; set; }
    public object toolbar { get; set; }
    public bool? toppager { get; set; }
    public object treedatatype { get; set; }
    public bool? treeGrid { get; set; }
    public string treeGridModel { get; set; }
    public object treeIcons { get; set; }
    public object treeReader { get; set; }
    public int? tree_root_level { get; set; }
    public string url { get; set; }
    public object userData { get; set; }
    public bool? userDataOnFooter { get; set; }
    public bool? viewrecords { get; set; }
    public object viewsortcols { get; set; }
    public int? width { get; set; }
    public object xmlReader { get; set; }
    public object afterInsertRow { get; set; }
    public object beforeProcessing { get; set; }
    public object beforeRequest { get; set; }
    public object beforeSelectRow { get; set; }
    public object gridComplete { get; set; }
    public object loadBeforeSend { get; set; }
    public object loadComplete { get; set; }
    public object loadError { get; set; }
    public object onCellSelect { get; set; }
    public object ondblClickRow { get; set; }
    public object onHeaderClick { get; set; }
    public object onPaging { get; set; }
    public object onRightClickRow { get; set; }
    public object onSelectAll { get; set; }
    public object onSelectRow { get; set; }
    public object onSortCol { get; set; }
    public object rowattr { get; set; }
    public object resizeStart { get; set; }
    public object resizeStop { get; set; }
    public object serializeGridData { get; set; }

    /// <summary>
    /// Starts with datatype json and POST requests; an object initializer runs after this and may
    /// override either.
    /// </summary>
    public JqOption()
    {
        datatype = "json";
        mtype = "POST";
    }

    public string ToJson(string[] jsFunctions)
    {
        var json = JsonSerializer.Serialize(this,
            new JsonSerializerOptions { WriteIndented = true, DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull });
        // Unquotes the string set by JqColumn's Date preset, so "dataInit": "dateInit" becomes
        // "dataInit": dateInit and refers to a script function by that name.
        json = json.Replace("\"_fixed\"", "\"fixed\"")
            .Replace("\"dateInit\"", "dateInit");

        // A null array skips unquoting; ToJson() relies on this.
        if (jsFunctions != null)
        {
            foreach (var fn in jsFunctions)
            {
                // Each name is matched with its surrounding quotes anywhere in the text, property
                // names included; with jsFunctions { "rowSelected" } and onSelectRow =
                // "rowSelected", the output holds "onSelectRow": rowSelected. A name equal to a
                // property key, such as caption, would lose the key's quotes too.
                json = json.Replace(string.Format("\"{0}\"", fn), fn);
            }
        }

        return json;
    }

    /// <summary>
    /// Serializes with only the built-in dateInit replacement.
    /// </summary>
    public string ToJson()
    {
        return ToJson(null);
    }

    /// <summary>
    /// Builds a paged, multi-select grid; the columns list is stored by reference, so later changes
    /// to it still show in the JSON.
    /// </summary>
    public static JqOption CreateJqGridOptionWithPager(string gridId, string pagerId, string getUrl, string editUrl,
        List<JqColumn> columns, string caption, bool autoWidth = true, int gridHeight=470)
    {
        // prmNames renames the id and oper request parameters to RowId and Oper, and rowNum 15
        // matches the first rowList entry so the default page size is one of the listed choices.
        var option = new JqOption
        {
            caption = caption,
            mtype = "POST",
            url = getUrl,
            editurl = editUrl,
            height = gridHeight,
            colModel = columns,
            prmNames = new { id = "RowId", oper = "Oper" },
            viewrecords = true,
            rowNum = 15,
            rowList = new List<int> { 15, 30, 50, 100 },
            pager = pagerId,
            altRows = true,
            multiselect = true,
            multiboxonly = true,
            autowidth = autoWidth
        };
        // shrinkToFit is set only when autoWidth is false; otherwise it stays null and is omitted.
        if (!autoWidth)
            option.shrinkToFit = true;
        return option;
    }
}
