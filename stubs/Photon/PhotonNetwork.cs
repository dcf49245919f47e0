// Replacement for the PUN 1 client (PhotonNetwork) with an in-process stand-in for Photon's server:
// one client, rooms kept in memory, no network. Callbacks go by name to every active script, as PUN 1 does.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class PhotonNetwork
{
    static readonly Photon.Server server = new Photon.Server();
    static Photon.Room room;
    internal static int instantiating_owner;

    public static readonly PhotonPlayer player = new PhotonPlayer(-1, "");
    public static IPunPrefabPool PrefabPool = new Photon.ResourcePool();
    public static bool connected { get; private set; }

    public static string playerName { get => player.name; set => player.name = value; }
    public static bool inRoom => room != null;
    public static bool isMasterClient => room != null && room.players[0] == player;
    public static PhotonPlayer[] playerList => room == null ? new PhotonPlayer[0] : room.players.ToArray();

    /// <summary>
    /// This stub connects and sends OnConnectedToMaster at once, inside this call. PUN connects
    /// asynchronously and calls back in a later frame.
    /// </summary>
    public static bool ConnectUsingSettings(string gameVersion)
    {
        connected = true;
        send("OnConnectedToMaster");
        return true;
    }

    public static bool JoinRandomRoom()
    {
        Photon.Room open = connected && room == null ? server.random_room() : null;
        if (open == null) send("OnPhotonRandomJoinFailed", (object)new object[] { (short)32760, "No match found" });
        else join(open);
        return open != null;
    }

    public static bool CreateRoom(string roomName)
    {
        Photon.Room created = connected && room == null ? server.create_room(roomName ?? Guid.NewGuid().ToString()) : null;
        if (created == null)
        {
            send("OnPhotonCreateRoomFailed", (object)new object[] { (short)32766, "A game with the specified id already exists." });
            return false;
        }
        send("OnCreatedRoom");
        join(created);
        return true;
    }

    static void join(Photon.Room r)
    {
        player.ID = r.add(player);
        room = r;
        send("OnJoinedRoom");
    }

    /// <summary>
    /// OnLeftRoom is sent inside this call, so GameManager's LoadLevel runs before LeaveRoom
    /// returns. PUN sends it only after the server answers.
    /// </summary>
    public static bool LeaveRoom()
    {
        if (room == null) return false;
        server.leave(room, player);
        room = null;
        player.ID = -1;
        send("OnLeftRoom");
        return true;
    }

    public static void Disconnect()
    {
        if (room != null) server.leave(room, player);
        room = null;
        player.ID = -1;
        connected = false;
        send("OnDisconnectedFromPhoton");
    }

    public static void LoadLevel(string levelName) => Application.LoadLevel(levelName);

    /// <summary>
    /// This stub instantiates even outside a room. PUN logs an error and returns null there.
    /// </summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
    {
        instantiating_owner = player.ID;
        try { return PrefabPool.Instantiate(prefabName, position, rotation); }
        finally { instantiating_owner = 0; }
    }

    public static void Destroy(GameObject targetGo) => PrefabPool.Destroy(targetGo);

    static void send(string callback, params object[] args)
    {
        foreach (UnityEngine.MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<UnityEngine.MonoBehaviour>())
            Engine.call(script, callback, args);
    }
}

namespace Photon
{
    // Photon's server, in process: the rooms and the players in each.
    class Room
    {
        public string name;
        public readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
        public int max_players = 20;
        int last_actor;
        public int add(PhotonPlayer p)
        {
            players.Add(p);
            return ++last_actor;
        }
    }

    class Server
    {
        readonly List<Room> rooms = new List<Room>();
        public Room random_room() => rooms.Find(r => r.players.Count < r.max_players);

        public Room create_room(string name)
        {
            if (rooms.Exists(r => r.name == name)) return null;
            var room = new Room { name = name };
            rooms.Add(room);
            return room;
        }

        public void leave(Room room, PhotonPlayer p)
        {
            room.players.Remove(p);
            if (room.players.Count == 0) rooms.Remove(room);
        }
    }

    // The default prefab pool: keeps the prefabs the host registers, as a Resources folder, and copies them.
    public class ResourcePool : IPunPrefabPool
    {
        readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        public void Register(GameObject prefab) => prefabs[prefab.name] = prefab;
        public GameObject Instantiate(string prefabId, Vector3 position, Quaternion rotation) =>
            (GameObject)UnityEngine.Object.Instantiate(prefabs[prefabId], position, rotation);
        public void Destroy(GameObject gameObject) => UnityEngine.Object.Destroy(gameObject);
    }

    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView => GetComponent<PhotonView>();
    }

    public class PunBehaviour : MonoBehaviour, IPunCallbacks
    {
        public virtual void OnConnectedToPhoton() { }
        public virtual void OnLeftRoom() { }
        public virtual void OnMasterClientSwitched(PhotonPlayer newMasterClient) { }
        public virtual void OnPhotonCreateRoomFailed(object[] codeAndMsg) { }
        public virtual void OnPhotonJoinRoomFailed(object[] codeAndMsg) { }
        public virtual void OnCreatedRoom() { }
        public virtual void OnJoinedLobby() { }
        public virtual void OnLeftLobby() { }
        public virtual void OnFailedToConnectToPhoton(DisconnectCause cause) { }
        public virtual void OnConnectionFail(DisconnectCause cause) { }
        public virtual void OnDisconnectedFromPhoton() { }
        public virtual void OnPhotonInstantiate(PhotonMessageInfo info) { }
        public virtual void OnReceivedRoomListUpdate() { }
        public virtual void OnJoinedRoom() { }
        public virtual void OnPhotonPlayerConnected(PhotonPlayer newPlayer) { }
        public virtual void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer) { }
        public virtual void OnPhotonRandomJoinFailed(object[] codeAndMsg) { }
        public virtual void OnConnectedToMaster() { }
        public virtual void OnPhotonMaxCccuReached() { }
        public virtual void OnPhotonCustomRoomPropertiesChanged(ExitGames.Client.Photon.Hashtable propertiesThatChanged) { }
        public virtual void OnPhotonPlayerPropertiesChanged(object[] playerAndUpdatedProps) { }
        public virtual void OnUpdatedFriendList() { }
        public virtual void OnCustomAuthenticationFailed(string debugMessage) { }
        public virtual void OnCustomAuthenticationResponse(Dictionary<string, object> data) { }
        public virtual void OnWebRpcResponse(ExitGames.Client.Photon.OperationResponse response) { }
        public virtual void OnOwnershipRequest(object[] viewAndPlayer) { }
        public virtual void OnLobbyStatisticsUpdate() { }
    }
}
