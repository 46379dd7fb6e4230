namespace ixsavo.common.dao.design.dto
{
    /// <summary>What the design list shows of a stored design: its headers, title and description.</summary>
    record design_info
    {
        public string id { get; init; }
        public string title { get; init; }
        public string description { get; init; }
        public long updatedOn { get; init; }
    }
}
