using System.ServiceModel;

namespace ElleLix.CloudHistorian.Contract
{
    /*
     * Clients call these methods.
     * Storage Internal uses them internally.
     */
    [ServiceContract( Namespace = "NCH", Name = "S" )]
    public interface IProcessHistorianStorage
    {
        /* Test the connection between a client (local or remote) and a storage node. */
        [OperationContract( Name = "A" )]
        OpenConnectionResponse OpenConnection( OpenConnectionRequest request );

        /* Close a connection between a client and a storage node. */
        [OperationContract( Name = "B" )]
        CloseConnectionResponse CloseConnection( CloseConnectionRequest request );

        /* Check for existence of tags in the historian. */
        [OperationContract( Name = "C" )]
        CheckForExistenceOfTagsResponse CheckForExistenceOfTags(
            CheckForExistenceOfTagsRequest request );

        /* Add tags to the historian. */
        [OperationContract( Name = "D" )]
        CreateTagsResponse CreateTags( CreateTagsRequest request );

        /* Retrieve metadata for a tag. */
        [OperationContract( Name = "E" )]
        RetrieveTagMetadataResponse RetrieveTagMetadata( RetrieveTagMetadataRequest request );

        /* Enqueue every tag and all its data for processing. */
        [OperationContract( Name = "F" )]
        AddHistorianValuesResponse AddHistorianValues( AddHistorianValuesRequest request );

        /* Enqueue the tag metadata of a packet containing several tags (called chunk). */
        [OperationContract( Name = "G" )]
        EnqueueTagMetadataPacketResponse EnqueueTagMetadataPacket(
            EnqueueTagMetadataPacketRequest request );

        /* Enqueue the event data of a packet containing several event messages. */
        [OperationContract( Name = "HED" )]
        EnqueueEventDataPacketResponse EnqueueEventDataPacket( EnqueueEventDataPacketRequest request );

        /* OBSOLETE Enqueue the data of a packet containing several tags and their data (called chunk). */
        [OperationContract( Name = "H" )]
        EnqueueTagDataPacketResponse EnqueueTagDataPacket(
            EnqueueTagDataPacketRequest request );

        /* Add the tag data that is included in a snapshot. */
        [OperationContract( Name = "I" )]
        ForwardSnapshotResponse ForwardSnapshot( ForwardSnapshotRequest request );

        /* Indicate the beginning of a snapshot. */
        [OperationContract( Name = "J" )]
        ForwardSnapshotBeginResponse ForwardSnapshotBegin( ForwardSnapshotBeginRequest request );

        /* Indicate the end of a snapshot. */
        [OperationContract( Name = "K" )]
        ForwardSnapshotEndResponse ForwardSnapshotEnd( ForwardSnapshotEndRequest request );

        /* Indicate the beginning of a event snapshot. */
        [OperationContract( Name = "JE" )]
        ForwardEventSnapshotBeginResponse ForwardEventSnapshotBegin( ForwardEventSnapshotBeginRequest request );

        /* Add the event data that is included in a event snapshot. */
        [OperationContract( Name = "IE" )]
        ForwardEventSnapshotResponse ForwardEventSnapshot( ForwardEventSnapshotRequest request );

        /* Indicate the end of a event snapshot. */
        [OperationContract( Name = "KE" )]
        ForwardEventSnapshotEndResponse ForwardEventSnapshotEnd( ForwardEventSnapshotEndRequest request );

        /* Start a query. */
        [OperationContract( Name = "L" )]
        StartQueryResponse StartQuery( StartQueryRequest request );

        /* Start an event query. */
        [OperationContract( Name = "LE" )]
        StartEventQueryResponse StartEventQuery( StartEventQueryRequest request );

        /* Retrieve the next set of tag data for a query from a storage node. */
        [OperationContract( Name = "M" )]
        GetNextQueryResultBufferResponse GetNextQueryResultBuffer(
            GetNextQueryResultBufferRequest request );

        /* Retrieve the next set of event data for a query from a storage node. */
        [OperationContract( Name = "ME" )]
        GetNextEventQueryResultBufferResponse GetNextEventQueryResultBuffer(
            GetNextEventQueryResultBufferRequest request );

        /* End a query. */
        [OperationContract( Name = "N" )]
        EndQueryResponse EndQuery( EndQueryRequest request );

        /* End an event query. */
        [OperationContract( Name = "NE" )]
        EndEventQueryResponse EndEventQuery( EndEventQueryRequest request );

        /* Get the interface version. */
        [OperationContract( Name = "O" )]
        GetInterfaceVersionResponse GetInterfaceVersion();

        /* Start a data transaction. */
        [OperationContract( Name = "P" )]
        StartTransactionResponse StartTransaction( StartTransactionRequest request );

        /* Add revised tag data to a storage node. */
        [OperationContract( Name = "Q" )]
        StoreRevisionValuesResponse StoreRevisionValues( StoreRevisionValuesRequest request );

        /* End a data transaction. */
        [OperationContract( Name = "R" )]
        EndTransactionResponse EndTransaction( EndTransactionRequest request );

        /* Update the status. */
        [OperationContract( Name = "S" )]
        UpdateStatusResponse UpdateStatus( UpdateStatusRequest request );

        /* Update the event status. */
        [OperationContract( Name = "SE" )]
        UpdateEventStatusResponse UpdateEventStatus( UpdateEventStatusRequest request );

        /* Add extended properties for a tag. */
        [OperationContract( Name = "T" )]
        AddTagExtendedPropertyResponse AddTagExtendedProperties(
            AddTagExtendedPropertyRequest request );

        /* Retrieve extended properties for a tag. */
        [OperationContract( Name = "U" )]
        RetrieveTagExtendedPropertyResponse RetrieveTagExtendedProperties(
            RetrieveTagExtendedPropertyRequest request );

        /* Delete extended properties for a tag. */
        [OperationContract( Name = "V" )]
        DeleteTagExtendedPropertyResponse DeleteTagExtendedProperties(
            DeleteTagExtendedPropertyRequest request );

        /* Get the tag ids given the storage node name and list of tag names. */
        [OperationContract( Name = "W" )]
        GetTagidsByTagnameAndSourceResponse GetTagidsByTagnameAndSource(
            GetTagidsByTagnameAndSourceRequest request );

        /* Get the API version */
        [OperationContract( Name = "X" )]
        GetMhcapVersionResponse GetMhcapVersion();

        /// <summary>
        /// Operation names are the wire actions. Renaming a method is harmless, but changing Name
        /// breaks clients. This is the second version of OpenConnection, and both remain callable.
        /// </summary>
        [OperationContract( Name = "Y" )]
        OpenConnectionResponse2 OpenConnection2( OpenConnectionRequest2 request );

        /// <summary>
        /// The event variant of OpenConnection2, exposed as "YE".
        /// </summary>
        [OperationContract( Name = "YE" )]
        OpenEventConnectionResponse2 OpenEventConnection2( OpenEventConnectionRequest2 request );

        /// <summary>
        /// Starts a tag query. Its handle is then used by QueryTag and EndTagQuery.
        /// </summary>
        [OperationContract( Name = "ST" )]
        StartTagQueryResponse StartTagQuery( StartTagQueryRequest request );

        /// <summary>
        /// Ends the tag query that StartTagQuery opened.
        /// </summary>
        [OperationContract( Name = "ET" )]
        EndTagQueryResponse EndTagQuery( EndTagQueryRequest request );

        /// <summary>
        /// Reads tag query results under the action name "QT".
        /// </summary>
        [OperationContract( Name = "QT" )]
        QueryTagResponse QueryTag( QueryTagRequest request );

        /// <summary>
        /// Sends usage statistics. Failures may come back as text in AddStatisticsResponse.
        /// </summary>
        [OperationContract( Name = "STA" )]
        AddStatisticsResponse AddStatistics( AddStatisticsRequest request );

        /// <summary>
        /// Takes the same request type as "G" but returns a different response type, so both
        /// operations must stay separate.
        /// </summary>
        [OperationContract( Name = "G2" )]
        EnqueueTagMetadataPacketResponse2 EnqueueTagMetadataPacket2(
            EnqueueTagMetadataPacketRequest request );
    }
}
