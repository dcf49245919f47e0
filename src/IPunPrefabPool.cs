using UnityEngine;

/// <summary>
/// Defines an interface for object pooling. See PhotonNetwork.SetPrefabPool.
/// </summary>
public interface IPunPrefabPool
{
    /// <summary>
    /// Called to get an instance of a prefab (what is used as "original" argument in Instantiate calls).
    /// </summary>
    /// <remarks>
    /// Called to get an instance of a prefab. Must match signature of original Unity Pool.Spawn method.
    ///
    /// Note: this has a strange method signature by intent. PUN can only pass a string and has to mirror Unity API.
    /// </remarks>
    /// <param name="prefabId">The id of the prefab (this is the asset name by default). To override, implement IPunPrefabPool.</param>
    /// <param name="position">Position for the instance.</param>
    /// <param name="rotation">Rotation for the instance.</param>
    /// <returns>A GameObject with networkView/photonView and proper settings.</returns>
    GameObject Instantiate(string prefabId, Vector3 position, Quaternion rotation);

    /// <summary>
    /// Called when the PUN wants you to return an object to the pool. Parameter has to be a GameObject.
    /// </summary>
    /// <remarks>
    /// Called when the PUN wants you to return an object to the pool. Must match signature of original Unity Pool.Despawn method.
    ///
    /// Note: this has a strange method signature by intent. PUN can only pass a string and has to mirror Unity API.
    /// </remarks>
    /// <param name="gameObject">GameObject to return to the pool.</param>
    void Destroy(GameObject gameObject);
}
