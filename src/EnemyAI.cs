/*
 * Drives a melee enemy that chases the object named Player across the NavMesh and, once a collider
 * on the "player" layer is within attackRange, stops, faces it and takes attackDamage from its
 * PlayerStats. The attacked flag and a delayed Invoke of ResetCooldown allow at most one hit per
 * attackCooldown seconds.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyAI : MonoBehaviour
{
    [SerializeField] private float attackCooldown = 0.2f;
    [SerializeField] private float attackDamage = 3f;
    [SerializeField] private float attackRange = 3f;

    private PlayerStats playerHP;
    private NavMeshAgent agent;
    private Transform player;
    private LayerMask playerLayer;

    private bool attacked;

    private bool playerInAttackRange;

    private void Awake()
    {
        player = GameObject.Find("Player").transform;
        playerHP = player.gameObject.GetComponent<PlayerStats>();
        agent = GetComponent<NavMeshAgent>();
        playerLayer = LayerMask.GetMask("player");
    }

    private void Update()
    {
        // The check sees only colliders on the "player" layer. With the default range of 3, the
        // enemy switches from chasing to attacking when such a collider is within 3 units.
        playerInAttackRange = Physics.CheckSphere(transform.position, attackRange, playerLayer);
        if (playerInAttackRange) AttackPlayer();
            else ChasePlayer();
    }

    private void ChasePlayer()
    {
        agent.SetDestination(player.position);
    }

    private void AttackPlayer()
    {
        // Setting the destination to its own position halts the agent while it attacks.
        agent.SetDestination(transform.position);
        transform.LookAt(player);

        if (!attacked)
        {
            playerHP.MinusHP(attackDamage);
            attacked = true;
            Invoke(nameof(ResetCooldown), attackCooldown);
        }
    }
    private void ResetCooldown()
    {
        attacked = false;
    }
}
