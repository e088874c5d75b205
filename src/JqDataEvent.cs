/*
 * Holds one event binding as type, fn and data strings.
 */
namespace Evrerel.JqGrid
{
    public class JqDataEvent
    {
        public string type { get; set; }
        public string fn { get; set; }
        public string data { get; set; }
    }
}
