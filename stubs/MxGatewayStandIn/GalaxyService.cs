// Part of the MXAccess gateway stand-in: a small galaxy of plant objects in memory, served
// through the GalaxyRepository service with the hierarchy filters applied.
using System.Text.RegularExpressions;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using MxGateway.Contracts.Proto.Galaxy;

namespace MxGateway.StandIn;

public sealed class Galaxy
{
    public const string Name = "StandInGalaxy";

    public Galaxy()
    {
        var now = DateTime.UtcNow;
        Deploys = [Timestamp.FromDateTime(now.AddDays(-1)), Timestamp.FromDateTime(now)];
        Add(1, 0, "AppEngine1", "AppEngine1", 1, ["$AppEngine"]);
        Add(2, 1, "Area1", "Area1", 10, ["$Area"]);
        Add(3, 2, "Motor101", "Motor", 10, ["$Motor", "$UserDefined"],
            Attribute("Motor101.Speed", 6, "Double", historized: true), Attribute("Motor101.Fault", 3, "Boolean", alarm: true));
        Add(4, 2, "Tank1", "Tank", 13, ["$Tank", "$AnalogDevice"],
            Attribute("Tank1.Level", 6, "Double", historized: true, alarm: true));
        Add(5, 1, "Reporter", "Reporter", 26, ["$ViewApp"], Attribute("Reporter.Title", 7, "String"));
    }

    public List<Timestamp> Deploys { get; }

    /// <summary>Objects by id, with their parent's id (0 at the top).</summary>
    public Dictionary<int, (int Parent, GalaxyObject Object)> Objects { get; } = [];

    private void Add(int id, int parent, string tagName, string containedName, int category, string[] chain, params GalaxyAttribute[] attributes)
    {
        var galaxyObject = new GalaxyObject { GobjectId = id, TagName = tagName, ContainedName = containedName, CategoryId = category };
        galaxyObject.TemplateChain.Add(chain);
        galaxyObject.Attributes.Add(attributes);
        Objects[id] = (parent, galaxyObject);
    }

    private static GalaxyAttribute Attribute(string reference, int dataType, string dataTypeName, bool historized = false, bool alarm = false) => new()
    {
        AttributeName = reference[(reference.IndexOf('.') + 1)..],
        FullTagReference = reference,
        MxDataType = dataType,
        DataTypeName = dataTypeName,
        IsHistorized = historized,
        IsAlarm = alarm
    };
}

public sealed class GalaxyService(Galaxy galaxy) : GalaxyRepository.GalaxyRepositoryBase
{
    private static readonly int[] AlarmCategories = [10, 13, 17, 18];

    public override Task<TestConnectionReply> TestConnection(TestConnectionRequest request, ServerCallContext context)
        => Task.FromResult(new TestConnectionReply { Connected = true, GalaxyName = Galaxy.Name });

    public override Task<GetLastDeployTimeReply> GetLastDeployTime(GetLastDeployTimeRequest request, ServerCallContext context)
        => Task.FromResult(new GetLastDeployTimeReply { LastDeployTime = galaxy.Deploys[^1] });

    /// <summary>Sends the deploys after the request's time; the stand-in's galaxy is not deployed again.</summary>
    public override async Task WatchDeployEvents(WatchDeployEventsRequest request, IServerStreamWriter<DeployEvent> responseStream, ServerCallContext context)
    {
        foreach (var deploy in galaxy.Deploys.Where(deploy => request.After is null || deploy > request.After))
        {
            await responseStream.WriteAsync(new DeployEvent { DeployTime = deploy });
        }
    }

    /// <summary>
    /// Walks the hierarchy breadth-first from the root (or from the top), down to MaxDepth, and keeps
    /// the objects that pass every filter that is set.
    /// </summary>
    public override Task<DiscoverHierarchyReply> DiscoverHierarchy(DiscoverHierarchyRequest request, ServerCallContext context)
    {
        var ignoreCase = StringComparer.OrdinalIgnoreCase;
        var roots = galaxy.Objects.Values.Where(entry =>
                (!request.HasRootGobjectId || entry.Object.GobjectId == request.RootGobjectId)
                && (!request.HasRootTagName || ignoreCase.Equals(entry.Object.TagName, request.RootTagName))
                && (!request.HasRootContainedPath || ignoreCase.Equals(entry.Object.ContainedName, request.RootContainedPath) || ignoreCase.Equals(entry.Object.TagName, request.RootContainedPath))
                && (request.HasRootGobjectId || request.HasRootTagName || request.HasRootContainedPath || entry.Parent == 0))
            .Select(entry => entry.Object);
        var glob = request.HasTagNameGlob
            ? new Regex("^" + Regex.Escape(request.TagNameGlob).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase)
            : null;

        var reply = new DiscoverHierarchyReply();
        var level = roots.ToList();
        for (var depth = 0; level.Count > 0 && (!request.HasMaxDepth || depth <= request.MaxDepth); depth++)
        {
            foreach (var galaxyObject in level)
            {
                var chain = galaxyObject.TemplateChain;
                var keep = (request.CategoryIds.Count == 0 || request.CategoryIds.Contains(galaxyObject.CategoryId))
                    && (request.TemplateChainContains.Count == 0 || chain.Any(name => request.TemplateChainContains.Contains(name, ignoreCase)))
                    && (glob is null || glob.IsMatch(galaxyObject.TagName))
                    && (!request.AlarmBearingOnly || AlarmCategories.Contains(galaxyObject.CategoryId)
                        || chain.Any(name => ignoreCase.Equals(name, "$Area") || ignoreCase.Equals(name, "$UserDefined") || name.StartsWith("$Alarm", StringComparison.OrdinalIgnoreCase)))
                    && (!request.HistorizedOnly || galaxyObject.Attributes.Any(attribute => attribute.IsHistorized)
                        || chain.Any(name => name.StartsWith("$Historized", StringComparison.OrdinalIgnoreCase)));
                if (!keep)
                {
                    continue;
                }

                var copy = galaxyObject.Clone();
                if (request.HasIncludeAttributes && !request.IncludeAttributes)
                {
                    copy.Attributes.Clear();
                }
                reply.Objects.Add(copy);
            }

            var ids = level.Select(galaxyObject => galaxyObject.GobjectId).ToHashSet();
            level = galaxy.Objects.Values.Where(entry => ids.Contains(entry.Parent)).Select(entry => entry.Object).ToList();
        }

        return Task.FromResult(reply);
    }
}
