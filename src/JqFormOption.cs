/*
 * Holds form layout settings for a column: prefix, suffix, label, row and column position.
 */
namespace Evrerel.JqGrid
{
    public class JqFormOption
    {
        public string elmprefix { get; set; }
        public string elmsuffix { get; set; }
        public string label { get; set; }
        public int? rowpos { get; set; }
        public int? colpos { get; set; }
    }
}
