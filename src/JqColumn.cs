/*
 * Describes one grid column as a set of nullable settings that serialize to a JSON column-model
 * object. The typed constructor sets the basic fields and marks hidden columns as still editable
 * or searchable when asked. It then applies a preset per JqDataType that fills in formatting,
 * editing and search settings. ToJson drops every null property, so only assigned settings reach
 * the output, and JqOption.ToJson serializes these same objects when they sit in its colModel
 * list.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Evrerel.JqGrid;

public class JqColumn
{
    public string align { get; set; }
    public string classes { get; set; }
    public string datefmt { get; set; }
    public string defval { get; set; }
    public bool? editable { get; set; }
    public object editoptions { get; set; }
    public JqEditRule editrules { get; set; }
    public string edittype { get; set; }
    public string firstsortorder { get; set; }

    /// <summary>
    /// Written as fixed in JSON because fixed is a C# keyword; the attribute makes the serializer
    /// use that key instead of _fixed.
    /// </summary>
    [JsonPropertyName("fixed")] public bool? _fixed { get; set; }

    public JqFormOption formoptions { get; set; }
    public JqFormatOption formatoptions { get; set; }
    public object formatter { get; set; }
    public bool? frozen { get; set; }
    public bool? hidedlg { get; set; }
    public bool? hidden { get; set; }
    public string index { get; set; }
    public string jsonmap { get; set; }
    public bool? key { get; set; }
    public string label { get; set; }
    public string name { get; set; }
    public bool? resizable { get; set; }
    public bool? search { get; set; }
    public JqSearchOption searchoptions { get; set; }
    public JqSearchRule searchrules { get; set; }
    public bool? sortable { get; set; }
    public object sortfunc { get; set; }
    public string sorttype { get; set; }
    public string stype { get; set; }
    public string surl { get; set; }
    public object template { get; set; }
    public bool? title { get; set; }
    public int? width { get; set; }
    public string xmlmap { get; set; }
    public object unformat { get; set; }
    public bool? viewable { get; set; }

    /// <summary>
    /// Sets only width to 150; every other setting stays null and is left out of the JSON.
    /// </summary>
    public JqColumn()
    {
        width = 150;
    }

    /// <summary>
    /// The hidden block runs first, so the type presets below reuse its editrules and searchoptions
    /// through ??= instead of replacing them; for example a hidden, searchable Date column ends
    /// with searchhidden true plus the six comparison operators.
    /// </summary>
    public JqColumn(JqDataType dataType, string colTitle, string colName, string indexName, int width, bool searchable,
        bool editable, bool hidden)
    {
        label = colTitle;
        name = colName;
        index = indexName;
        this.width = width;
        search = searchable;
        this.editable = editable;
        this.hidden = hidden;
        if (hidden)
        {
            if (editable)
                editrules = new JqEditRule { edithidden = true };
            if (searchable)
                searchoptions = new JqSearchOption { searchhidden = true };
        }

        // Text, Other and any value outside the enum, such as default(JqDataType) which is 0, fall
        // through to the default branch.
        switch (dataType)
        {
            case JqDataType.Date:
                formatoptions = new JqDateFormatOption("Y-m-d", "Y-m-d", null);
                // The dateInit value is emitted here as a quoted string; JqOption.ToJson later
                // unquotes every "dateInit" so it becomes a bare script identifier.
                editoptions = new { dataInit = "dateInit", size = "35", maxlength = "300" };
                sorttype = "date";
                formatter = "date";
                searchoptions ??= new JqSearchOption();
                searchoptions.sopt = new[] { "eq", "ne", "lt", "le", "gt", "ge" };
                searchoptions.dataInit = "dateInit";
                break;
            case JqDataType.Time:
                formatoptions = new JqDateFormatOption("Y-m-d H:i:s", "Y-m-d H:i:s", null);
                editoptions = new { size = "35", maxlength = "300" };
                sorttype = "date";
                formatter = "date";
                searchoptions ??= new JqSearchOption();
                searchoptions.sopt = new[] { "eq", "ne", "lt", "le", "gt", "ge" };
                break;
            case JqDataType.Id:
                key = true;
                // Forces the column hidden whatever the hidden argument was; the hidden block
                // above read the argument, so editrules is still null here unless the caller
                // passed hidden and editable, in which case edithidden is turned back off.
                this.hidden = true;
                editoptions = new { dataInit = 35, size = 300, defaultValue = true };
                searchoptions ??= new JqSearchOption();
                searchoptions.searchhidden = true;
                if (editrules != null)
                    editrules.edithidden = false;
                break;
            case JqDataType.Int:
                align = "right";
                editoptions = new { size = "35", maxlength = "300" };
                searchoptions ??= new JqSearchOption();
                searchoptions.sopt = new[] { "eq", "ne", "lt", "le", "gt", "ge" };
                formatter = "integer";
                editrules ??= new JqEditRule();
                editrules.integer = true;
                break;
            case JqDataType.Number:
                align = "right";
                editoptions = new { size = "35", maxlength = "300" };
                searchoptions ??= new JqSearchOption();
                searchoptions.sopt = new[] { "eq", "ne", "lt", "le", "gt", "ge" };
                editrules ??= new JqEditRule();
                editrules.number = true;
                break;
            case JqDataType.Action:
                sortable = false;
                _fixed = true;
                resizable = false;
                align = "center";
                title = false;
                // Overrides the searchable argument, so action columns are left out of search
                // whatever was passed.
                search = false;
                hidedlg = true;
                break;
            case JqDataType.Select:
                edittype = "select";
                stype = "select";
                searchoptions ??= new JqSearchOption();
                searchoptions.sopt = new[] { "eq", "ne" };
                break;
            case JqDataType.TextArea:
                editoptions = new { size = "35", maxlength = "300" };
                edittype = "textarea";
                break;
            default:
                editoptions = new { size = "35", maxlength = "300" };
                break;
        }
    }

    /// <summary>
    /// Returns indented JSON without null properties; unlike JqOption.ToJson it does no unquoting,
    /// so values like dateInit stay strings.
    /// </summary>
    public string ToJson()
    {
        return JsonSerializer.Serialize(this,
            new JsonSerializerOptions { WriteIndented = true, DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull });
    }
}

/// <summary>
/// Values start at 1, so the zero default is not a named member and maps to the constructor's
/// default preset.
/// </summary>
public enum JqDataType
{
    Text = 1,
    Date = 2,
    Id = 3,
    Int = 4,
    Number = 5,
    Action = 6,
    Select = 7,
    Time = 8,
    TextArea = 9,
    Other=10,
}
