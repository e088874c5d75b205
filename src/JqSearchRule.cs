/*
 * Lists validation flags for search input, mirroring JqEditRule except that custom_func is typed
 * object, so any value can be serialized there.
 */
namespace Evrerel.JqGrid
{
    public class JqSearchRule
    {
        public bool? required { get; set; }
        public bool? number { get; set; }
        public bool? integer { get; set; }
        public int? minValue { get; set; }
        public int? maxValue { get; set; }
        public bool? email { get; set; }
        public bool? url { get; set; }
        public bool? date { get; set; }
        public bool? time { get; set; }
        public bool? custom { get; set; }
        public object custom_func { get; set; }
    }
}
