namespace MxGateway.Client;

/// <summary>
/// Filters applied to <see cref="MxGatewaySession.DiscoverHierarchyAsync"/>.
/// Unset filters leave the corresponding part of the hierarchy unrestricted.
/// </summary>
public sealed record DiscoverHierarchyOptions
{
    /// <summary>Optional BFS root filter — galaxy <c>gobject_id</c>.</summary>
    public int? RootGobjectId { get; init; }

    /// <summary>Optional BFS root filter — case-insensitive tag name.</summary>
    public string? RootTagName { get; init; }

    /// <summary>Optional BFS root filter on <c>(contained_name, tag_name)</c> pair.</summary>
    public string? RootContainedPath { get; init; }

    /// <summary>Maximum BFS depth below the root before traversal stops.</summary>
    public int? MaxDepth { get; init; }

    /// <summary>Optional category-id whitelist (e.g. <c>1</c> = AppEngine, <c>10</c> = UserDefined, <c>13</c> = AnalogDevice).</summary>
    public IReadOnlyList<int> CategoryIds { get; init; } = Array.Empty<int>();

    /// <summary>
    /// Optional template-chain filter — only objects whose
    /// <c>template_chain</c> contains AT LEAST ONE of these names
    /// (case-insensitive) are returned. Example: pass <c>["$Alarm"]</c> to
    /// return only objects derived from the galaxy's standard alarm
    /// template. Empty (default) = no chain filtering.
    /// </summary>
    public IReadOnlyList<string> TemplateChainContains { get; init; } = Array.Empty<string>();

    /// <summary>
    /// Optional case-insensitive SQL LIKE glob on tag_name
    /// (e.g. <c>"VTScada.%"</c>).
    /// </summary>
    public string? TagNameGlob { get; init; }

    /// <summary>
    /// Whether to include per-attribute metadata (data type, security classification).
    /// </summary>
    public bool? IncludeAttributes { get; init; }

    /// <summary>
    /// Restrict to alarm-bearing objects only (objects whose template
    /// chain contains <c>$Area</c>, <c>$Alarm*</c>, or <c>$UserDefined</c>,
    /// or whose category is 10/13/17/18).
    /// </summary>
    public bool AlarmBearingOnly { get; init; }

    /// <summary>
    /// Restrict to historized objects only (objects whose template chain
    /// contains <c>$Historized*</c>, or whose <c>attribute_definitions</c> flag
    /// any attribute with <c>is_historized=true</c>).
    /// </summary>
    public bool HistorizedOnly { get; init; }
}
