using System.Buffers.Binary;
using System.Formats.Asn1;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http;
using Grpc.Core;
using Grpc.Net.Client;
using Microsoft.Extensions.Logging;
using MxGateway.Contracts.Proto;
using MxGateway.Contracts.Proto.Galaxy;
using Polly;

namespace MxGateway.Client;

/// <summary>
/// Wraps the generated gateway client so each call takes explicit CallOptions, with streams exposed
/// as async sequences.
/// </summary>
internal interface IMxGatewayClientTransport
{
    MxGatewayClientOptions Options { get; }
    MxAccessGateway.MxAccessGatewayClient RawClient { get; }
    Task<OpenSessionReply> OpenSessionAsync(OpenSessionRequest request, CallOptions callOptions);
    Task<CloseSessionReply> CloseSessionAsync(CloseSessionRequest request, CallOptions callOptions);
    Task<MxCommandReply> InvokeAsync(MxCommandRequest request, CallOptions callOptions);
    IAsyncEnumerable<MxEvent> StreamEventsAsync(StreamEventsRequest request, CallOptions callOptions);
    Task<AcknowledgeAlarmReply> AcknowledgeAlarmAsync(AcknowledgeAlarmRequest request, CallOptions callOptions);
    IAsyncEnumerable<AlarmFeedMessage> StreamAlarmsAsync(StreamAlarmsRequest request, CallOptions callOptions);
}

/// <summary>
/// Same wrapping for the repository service that reports connection, deploy time, hierarchy and
/// deploy events.
/// </summary>
internal interface IGalaxyRepositoryClientTransport
{
    MxGatewayClientOptions Options { get; }
    GalaxyRepository.GalaxyRepositoryClient RawClient { get; }
    Task<TestConnectionReply> TestConnectionAsync(TestConnectionRequest request, CallOptions callOptions);
    Task<GetLastDeployTimeReply> GetLastDeployTimeAsync(GetLastDeployTimeRequest request, CallOptions callOptions);
    Task<DiscoverHierarchyReply> DiscoverHierarchyAsync(DiscoverHierarchyRequest request, CallOptions callOptions);
    IAsyncEnumerable<DeployEvent> WatchDeployEventsAsync(WatchDeployEventsRequest request, CallOptions callOptions);
}
