using UnityEngine;

/// <summary>
/// Implicit values 0 to 2; All is the only one that syncs both.
/// </summary>
public enum OnSerializeRigidBody
{
    OnlyVelocity,       //!< Only velocity will be synchronized.
    OnlyAngularVelocity,//!< Only angularVelocity will be synchronized.
    All                 //!< Both rigidbody.velocity and rigidbody.angularVelocity will be synchronized and therefore being applied directly to the rigidbody.
}
