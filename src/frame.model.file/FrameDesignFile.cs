/*
 * Defines the saved form of a frame design: a header with version, revision links, timestamps,
 * title and design method, then the frame's nodes, the connections between them and the report
 * formatting. The header's JSON keys are fixed by JsonProperty attributes. FrameViewModel looks
 * nodes and connections up by id and pairs each connection with a beam by its position in
 * connections.
 */
using ixtaro.numerics;
using Newtonsoft.Json;
using ixsavo.model;
using ixsavo.model.design;
using static frame.model.file.FrameDesignFile;

namespace frame.model.file;

[PersistenceModel]
record FrameDesignFile : PersistedModel
{
    public const string currentVersion = "1.0";
    [JsonProperty(PropertyName = "version")] public string? version { get; set; }
    [JsonProperty(PropertyName = "id")] public string? id { get; set; }
    [JsonProperty(PropertyName = "revision")] public string? revision { get; set; }
    [JsonProperty(PropertyName = "previous")] public string? previous { get; set; }
    [JsonProperty(PropertyName = "createdOn")] public long createdOn { get; set; }
    [JsonProperty(PropertyName = "updatedOn")] public long updatedOn { get; set; }
    [JsonProperty(PropertyName = "title")] public string? title { get; set; }
    [JsonProperty(PropertyName = "description")] public string? description { get; set; }
    [JsonProperty(PropertyName = "designMethod")] public string? designMethod { get; set; }
    /// <summary>
    /// Required: an object initializer that leaves out nodes, connections or format does not
    /// compile.
    /// </summary>
    [JsonProperty(PropertyName = "nodes")] public required frame_node[] nodes { get; init; }
    [JsonProperty(PropertyName = "connections")] public required frame_connection[] connections { get; init; }
    [JsonProperty(PropertyName = "format")] public required report_formatting format { get; init; }
}

record frame_node
{
    /// <summary>
    /// FrameViewModel.next_node_id parses this as an integer, and a non-numeric id counts as 0
    /// there.
    /// </summary>
    public string? id { get; init; }
    public vector_with_units position { get; init; }
    public double constrainX { get; init; }
    public double constrainY { get; init; }
    public double constrainRotationZ { get; init; }
    public double? forceX { get; init; }
    public double? forceY { get; init; }
    public double? momentZ { get; init; }
}

record frame_connection
{
    /// <summary>
    /// Keys FrameViewModel.connectionDict, where a null or duplicate id makes ToDictionary throw.
    /// </summary>
    public string? id { get; init; }
    public string? revision { get; init; }
    public string? start { get; init; }
    public string? end { get; init; }
    public bool start_hinged { get; init; }
    public bool end_hinged { get; init; }
}
