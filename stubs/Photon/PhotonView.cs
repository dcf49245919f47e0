// Replacement for PUN 1's views, players, streams and RPC types, for one client in one process.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class PhotonView : Photon.MonoBehaviour
{
    public int ownerId;

    // A view copied by PhotonNetwork.Instantiate belongs to the player who instantiated it.
    void Awake()
    {
        if (PhotonNetwork.instantiating_owner != 0) ownerId = PhotonNetwork.instantiating_owner;
    }

    public bool isMine => ownerId == 0 ? PhotonNetwork.isMasterClient : ownerId == PhotonNetwork.player.ID;
    public PhotonPlayer owner => Array.Find(PhotonNetwork.playerList, p => p.ID == ownerId);

    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        // This stub runs only on this client. All and the buffered targets call at once with
        // nothing kept for later joiners, and Others never run, unlike PUN, which sends them to
        // the other players.
        if (target == PhotonTargets.Others || target == PhotonTargets.OthersBuffered || target == PhotonTargets.MasterClient && !PhotonNetwork.isMasterClient) return;
        foreach (Component c in gameObject.components.ToArray())
        {
            MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && m.IsDefined(typeof(PunRPC))) Engine.call(c, methodName, parameters);
        }
    }
}

public class PhotonPlayer
{
    public int ID;
    public string name;
    public PhotonPlayer(int id, string name) { ID = id; this.name = name; }
}

public class PhotonStream
{
    readonly List<object> data;
    int read;
    public bool isWriting { get; }

    public PhotonStream(bool write, object[] incomingData)
    {
        isWriting = write;
        data = new List<object>(incomingData ?? new object[0]);
    }

    public void SendNext(object obj) => data.Add(obj);
    public object ReceiveNext() => data[read++];
    public object[] ToArray() => data.ToArray();
}

public struct PhotonMessageInfo { }

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute { }

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }

public enum DisconnectCause { DisconnectByServerUserLimit, ExceptionOnConnect, DisconnectByServerTimeout, DisconnectByServerLogic, Exception, InvalidAuthentication, MaxCcuReached, InvalidRegion, SecurityExceptionOnConnect, DisconnectByClientTimeout, InternalReceiveException, AuthenticationTicketExpired }

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object> { }
    public class OperationResponse { }
}
