/*
 * Holds one row of string values for a process: TAT, WT and RT.
 */
namespace Tool
{
    public class DataObject
    {
        public string Process { get; set; }
        public string TAT { get; set; }
        public string WT { get; set; }
        public string RT { get; set; }
    }
}
