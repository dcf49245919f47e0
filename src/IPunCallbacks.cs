using System.Collections.Generic;


/// <summary>
/// Defines an interface for a number of PUN callbacks. Used as direct alternative for SendMessage callbacks.
/// </summary>
/// <seealso cref="IPunObservable"/>
public interface IPunCallbacks
{
    /// <summary>
    /// Called when the initial connection got established but before you can use the server.
    /// </summary>
    void OnConnectedToPhoton();

    /// <summary>
    /// Called when the local user left a room.
    /// </summary>
    void OnLeftRoom();

    /// <summary>
    /// Called after switching to a new MasterClient when the current one leaves.
    /// </summary>
    /// <param name="newMasterClient">The player that is now MasterClient.</param>
    void OnMasterClientSwitched(PhotonPlayer newMasterClient);

    /// <summary>Called when a CreateRoom() call failed. The parameter provides ErrorCode and message (as array).</summary>
    void OnPhotonCreateRoomFailed(object[] codeAndMsg);

    /// <summary>Called when a JoinRoom() call failed. The parameter provides ErrorCode and message (as array).</summary>
    void OnPhotonJoinRoomFailed(object[] codeAndMsg);

    /// <summary>
    /// Called when this client created a room and entered it. OnJoinedRoom() will be called as well.
    /// </summary>
    void OnCreatedRoom();

    /// <summary>
    /// Called after establishing the connection to the "lobby" Master Server.
    /// </summary>
    void OnJoinedLobby();

    /// <summary>
    /// Called when the client left the "lobby".
    /// </summary>
    void OnLeftLobby();

    /// <summary>
    /// Called if a connect call to the Photon server failed before the connection was established.
    /// </summary>
    void OnFailedToConnectToPhoton(DisconnectCause cause);

    /// <summary>
    /// Called when something causes the connection to fail after it was established.
    /// </summary>
    void OnConnectionFail(DisconnectCause cause);

    /// <summary>
    /// Called after disconnecting from the Photon server.
    /// </summary>
    void OnDisconnectedFromPhoton();

    /// <summary>
    /// Called by PUN on all scripts on a GameObject (and children) that have been Instantiated using PhotonNetwork.Instantiate.
    /// </summary>
    /// <seealso cref="PhotonMessageInfo"/>
    void OnPhotonInstantiate(PhotonMessageInfo info);

    /// <summary>
    /// Called when the available room list is refreshed. This is where you need to update your lobby UI accordingly.
    /// </summary>
    void OnReceivedRoomListUpdate();

    /// <summary>
    /// Called when this client successfully joined a room. Also called on client who create a new room.
    /// </summary>
    void OnJoinedRoom();

    /// <summary>
    /// Called when a remote player entered the room.
    /// </summary>
    void OnPhotonPlayerConnected(PhotonPlayer newPlayer);

    /// <summary>
    /// Called when a remote player left the room.
    /// </summary>
    void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer);

    /// <summary>
    /// Called when a JoinRandom() call failed. The parameter provides ErrorCode and message (as array).
    /// </summary>
    void OnPhotonRandomJoinFailed(object[] codeAndMsg);

    /// <summary>
    /// Called after the connection to the master is established and authenticated.
    /// </summary>
    void OnConnectedToMaster();

    /// <summary>
    /// Called when the concurrent user limit of the application was reached.
    /// </summary>
    void OnPhotonMaxCccuReached();

    /// <summary>
    /// Called when a room's custom properties changed.
    /// </summary>
    void OnPhotonCustomRoomPropertiesChanged(ExitGames.Client.Photon.Hashtable propertiesThatChanged);

    /// <summary>
    /// Called when custom player-properties are changed. Player and the changed properties are passed as object[].
    /// </summary>
    void OnPhotonPlayerPropertiesChanged(object[] playerAndUpdatedProps);

    /// <summary>
    /// Called when the server sent the response to a FindFriends request.
    /// </summary>
    void OnUpdatedFriendList();

    /// <summary>
    /// Called when the custom authentication failed.
    /// </summary>
    void OnCustomAuthenticationFailed(string debugMessage);

    /// <summary>
    /// Called when the server returns additional values as result of the custom authentication.
    /// </summary>
    void OnCustomAuthenticationResponse(Dictionary<string, object> data);

    /// <summary>
    /// Called by PUN when the response to a WebRPC is available.
    /// </summary>
    void OnWebRpcResponse(ExitGames.Client.Photon.OperationResponse response);

    /// <summary>
    /// Called when another player requests ownership of a PhotonView from you (the current owner).
    /// </summary>
    /// <remarks>
    /// The parameter viewAndPlayer contains:
    ///
    /// PhotonView view = viewAndPlayer[0] as PhotonView;
    ///
    /// PhotonPlayer requestingPlayer = viewAndPlayer[1] as PhotonPlayer;
    /// </remarks>
    /// <param name="viewAndPlayer"></param>
    void OnOwnershipRequest(object[] viewAndPlayer);

    /// <summary>
    /// Called when the Master Server sent an update for the Lobby Statistics.
    /// </summary>
    void OnLobbyStatisticsUpdate();
}
