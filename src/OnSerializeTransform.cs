using UnityEngine;

/// <summary>
/// PositionAndRotation leaves scale unsynchronized; only OnlyScale and All include it.
/// </summary>
public enum OnSerializeTransform
{
    OnlyPosition,     //!< Only the position will be synchronized.
    OnlyRotation,     //!< Only the rotation will be synchronized.
    OnlyScale,        //!< Only the scale will be synchronized.
    PositionAndRotation,  //!< Only the position and the rotation will be synchronized.
    All               //!< Position, rotation and scale will be synchronized.
}
