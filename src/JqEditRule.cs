/*
 * Lists validation flags for editing a column; only non-null values are written, and JqColumn's
 * constructor sets edithidden, integer and number.
 */
namespace Evrerel.JqGrid
{
    public class JqEditRule
    {
        public bool? edithidden { get; set; }
        public bool? number { get; set; }
        public bool? required { get; set; }
        public bool? integer { get; set; }
        public int? minValue { get; set; }
        public int? maxValue { get; set; }
        public bool? email { get; set; }
        public bool? url { get; set; }
        public bool? date { get; set; }
        public bool? time { get; set; }
        public bool? custom { get; set; }
        public string custom_func { get; set; }
    }
}
