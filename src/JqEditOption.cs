/*
 * Carries a column's edit options as nullable strings and an event list; JqColumn's editoptions
 * property is typed object, so it accepts this class or anonymous objects.
 */
using System.Collections.Generic;

namespace Evrerel.JqGrid
{
    public class JqEditOption
    {
        public string value { get; set; }
        public string dataUrl { get; set; }
        public string buildSelect { get; set; }
        public string dataInit { get; set; }
        public List<JqDataEvent> dataEvents { get; set; }
        public string defaultValue { get; set; }
        public bool? NullIfEmpty { get; set; }
        public string custom_element { get; set; }
        public string custom_value { get; set; }
    }
}
