/*
 * Holds a column's search settings; JqColumn's constructor fills sopt with operator codes,
 * searchhidden for hidden columns, and dataInit for dates.
 */
using System.Collections.Generic;

namespace Evrerel.JqGrid;

public class JqSearchOption
{
    public string value { get; set; }
    public string dataUrl { get; set; }
    public string buildSelect { get; set; }
    public string dataInit { get; set; }
    public List<JqDataEvent> dataEvents { get; set; }
    public string attr { get; set; }
    public bool? searchhidden { get; set; }
    public string[] sopt { get; set; }
    public string defaultValue { get; set; }
    public bool? clearSearch { get; set; }
}
