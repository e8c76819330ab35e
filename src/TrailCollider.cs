using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sword's hit area, on PlayerAction.trailObject (which needs a trigger Collider).
/// PlayerAction.BoxOn/BoxOff switch it on and off through SetSwordCollider at the active part of a
/// swing. While it is on, each enemy it touches takes one hit per swing through its HealthManager:
/// damage times PlayerAction's attack multiplier, doubled for a jump attack.
/// </summary>
public class TrailCollider : MonoBehaviour
{
    // Damage of one ground hit before the multiplier; an "Enemy" starts with 5 health.
    float damage = 1.0f;
    // A jump attack hits this many times harder.
    float jumpAttackFactor = 2.0f;

    Collider swordCollider;
    bool jumpAttack;
    // Enemies already hit in the current swing.
    List<HealthManager> hitThisSwing = new List<HealthManager>();
    PlayerAction playerAction;

    // The sword is off until the first BoxOn.
    void Awake()
    {
        swordCollider = GetComponent<Collider>();
        swordCollider.enabled = false;
    }

    /// <summary>
    /// Turning it on starts a new swing, so every enemy can be hit once again.
    /// </summary>
    public void SetSwordCollider(bool enable, bool isJumpAttack)
    {
        swordCollider.enabled = enable;
        jumpAttack = isJumpAttack;
        if (enable)
        {
            hitThisSwing.Clear();
        }
    }

    // Only reached while the collider is on.
    void OnTriggerEnter(Collider other)
    {
        if (!other.gameObject.CompareTag("Enemy"))
            return;
        HealthManager health = other.GetComponent<HealthManager>();
        if (health == null || hitThisSwing.Contains(health))
            return;
        hitThisSwing.Add(health);

        // Looked up on the first hit: the player is inactive until the day begins.
        if (playerAction == null)
        {
            playerAction = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerAction>();
        }
        float hit = damage * playerAction.Multipier();
        if (jumpAttack)
        {
            hit *= jumpAttackFactor;
        }
        Vector3 direction = other.transform.position - transform.position;
        health.TakeDamage(transform.position, direction, hit, other, playerAction.gameObject);
    }
}
