// Stand-in for ZalveraCloudEntity.FontItem, an entry of the client's font catalogue: only the
// fields that the comparers of src/ read.
namespace ZalveraCloudEntity
{
    public class FontItem
    {
        public int Ordinal { get; set; }

        public int AppendOrdinal { get; set; }

        public int UserOrdinal { get; set; }

        public int ApplyHot { get; set; }

        public string ProductName { get; set; }
    }
}
