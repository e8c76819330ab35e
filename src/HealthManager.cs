using UnityEngine;

/// <summary>
/// Base of everything that takes hits (SimplePlayerHealth, EnemyAI.EnemyHealth). The three damage
/// calls do nothing here; each subclass overrides the ones it handles.
/// </summary>
public class HealthManager : MonoBehaviour
{
    // Set by the subclass when it dies; StateController.AlertCallback ignores a dead target.
    [HideInInspector]
    public bool dead;

    // Regular hit.
    public virtual void TakeDamage(Vector3 location, Vector3 direction, float damage, Collider bodyPart = null, GameObject origin = null)
    {
    }

    // Second kind of hit (SimplePlayerHealth plays its second damage sound).
    public virtual void TakeDamage2(Vector3 location, Vector3 direction, float damage, Collider bodyPart = null, GameObject origin = null)
    {
    }

    // Third kind of hit (SimplePlayerHealth shows its second damage effect).
    public virtual void TakeDamage3(Vector3 location, Vector3 direction, float damage, Collider bodyPart = null, GameObject origin = null)
    {
    }
}
