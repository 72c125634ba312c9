using UnityEngine;

/// <summary>
/// Simple interface to allow custom pooling for PUN instantiation/destruction.
/// </summary>
public interface IPunPrefabPool
{
    /// <summary>
    /// PUN calls this method for usage of Pun's Instantiate calls.
    /// </summary>
    /// <param name="prefabId">String identifier for the prefab to be instantiated.</param>
    /// <param name="position">Position for the new GameObject.</param>
    /// <param name="rotation">Rotation for the new GameObject.</param>
    /// <returns>GameObject that is ready to be used (enabled).</returns>
    GameObject Instantiate(string prefabId, Vector3 position, Quaternion rotation);

    /// <summary>
    /// PUN calls this method for usage of Pun's Destroy calls.
    /// </summary>
    /// <param name="gameObject">The instance to destroy.</param>
    void Destroy(GameObject gameObject);
}
