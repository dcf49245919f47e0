/*
 * Declares enums for event caching, join and lobby modes, matchmaking, rigidbody and transform
 * serialization options, ownership and log levels. Every member has an explicit value, so
 * reordering members does not change their numbers, and the byte-backed ones always fit in one
 * byte.
 */
using System;

public enum EventCaching : byte
{
    DoNotCache = 0,
    /// <summary>
    /// The three Obsolete members keep the values 1 to 3, and 8 and 9 are left undefined before the
    /// slice options.
    /// </summary>
    [Obsolete]
    MergeCache = 1,
    [Obsolete]
    ReplaceCache = 2,
    [Obsolete]
    RemoveCache = 3,
    AddToRoomCache = 4,
    AddToRoomCacheGlobal = 5,
    RemoveFromRoomCache = 6,
    RemoveFromRoomCacheForActorsLeft = 7,
    SliceIncreaseIndex = 10,
    SliceSetIndex = 11,
    SlicePurgeIndex = 12,
    SlicePurgeUpToIndex = 13,
}

public enum JoinMode : byte
{
    Default = 0,
    CreateIfNotExists = 1,
    JoinOrRejoin = 2,
    RejoinOnly = 3,
}

internal enum JoinType
{
    CreateGame = 0,
    JoinGame = 1,
    JoinRandomGame = 2,
    JoinOrCreateOnDemand = 3,
}

public enum LobbyType : byte
{
    Default = 0,
    /// <summary>
    /// Value 1 is not named here, so casting 1 to LobbyType gives an unnamed value.
    /// </summary>
    SqlLobby = 2,
    AsyncRandomLobby = 3,
}

public enum MatchmakingMode : byte
{
    FillRoom = 0,
    SerialMatching = 1,
    RandomMatching = 2,
}

public enum OnSerializeRigidBody
{
    OnlyVelocity = 0,
    OnlyAngularVelocity = 1,
    All = 2,
}

public enum OnSerializeTransform
{
    OnlyPosition = 0,
    OnlyRotation = 1,
    OnlyScale = 2,
    PositionAndRotation = 3,
    All = 4,
}

public enum OwnershipOption
{
    Fixed = 0,
    Takeover = 1,
    Request = 2,
}

public enum PhotonLogLevel
{
    ErrorsOnly = 0,
    Informational = 1,
    Full = 2,
}
