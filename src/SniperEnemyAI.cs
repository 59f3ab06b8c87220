/*
 * Drives a ranged enemy that picks a behaviour each frame from three sphere checks against the
 * "player" layer. Within closeAttackRange it stops and damages the player's PlayerStats directly,
 * and within closeCombatRange it chases. Within attackRange it stops and spawns meteorPrefab 10
 * units above the player, and beyond every range it chases. Melee and meteor attacks have separate
 * cooldown flags, each reset by a delayed Invoke.
 */
using UnityEngine;
using UnityEngine.AI;

public class SniperEnemyAI : MonoBehaviour
{
    [SerializeField] private float attackCooldown = 0.2f;
    [SerializeField] private float shootAttackCooldown = 3f;
    [SerializeField] private float attackDamage = 3f;
    [SerializeField] private float attackRange = 20f;
    [SerializeField] private float closeCombatRange = 7f;
    [SerializeField] private float closeAttackRange = 3f;
    [SerializeField] private GameObject meteorPrefab;

    private PlayerStats playerHP;
    private NavMeshAgent agent;
    private Transform player;

    private LayerMask playerLayer;
    private bool attacked;
    private bool shootAttacked;
    private bool playerInAttackRange;
    private bool playerInCloseCombatRange;
    private bool playerInCloseAttackRange;

    private void Awake()
    {
        player = GameObject.Find("Player").transform;
        playerHP = player.gameObject.GetComponent<PlayerStats>();
        agent = GetComponent<NavMeshAgent>();
        playerLayer = LayerMask.GetMask("player");
    }

    private void Update()
    {
        playerInAttackRange = Physics.CheckSphere(transform.position, attackRange, playerLayer);
        playerInCloseAttackRange = Physics.CheckSphere(transform.position, closeAttackRange, playerLayer);
        playerInCloseCombatRange = Physics.CheckSphere(transform.position, closeCombatRange, playerLayer);
        // The smallest range is checked first. With the defaults of 3, 7 and 20, a player 5 units
        // away is chased, one 15 units away is shot at, and one 25 units away is chased.
        if (playerInCloseAttackRange) AttackPlayer();
            else if (playerInCloseCombatRange) ChasePlayer();
            else if (playerInAttackRange) ShootPlayer();
            else ChasePlayer();
    }

    private void ChasePlayer()
    {
        agent.SetDestination(player.position);
    }

    private void AttackPlayer()
    {
        agent.SetDestination(transform.position);
        transform.LookAt(player);

        if (!attacked)
        {
            playerHP.MinusHP(attackDamage);
            attacked = true;
            Invoke(nameof(ResetCooldown), attackCooldown);
        }
    }

    public void ShootPlayer()
    {
        agent.SetDestination(transform.position);
        transform.LookAt(player);

        if (!shootAttacked)
        {
            // The meteor spawns above where the player stands at that moment, not where the player
            // will be.
            Instantiate(meteorPrefab, player.position + new Vector3 (0f, 10f, 0f), player.rotation);
            shootAttacked = true;
            // With the default 3 s cooldown, at most one meteor spawns every three seconds while
            // the player stays in shooting range.
            Invoke(nameof(ResetShoot), shootAttackCooldown);
        }
    }
    private void ResetCooldown()
    {
        attacked = false;
    }
    private void ResetShoot()
    {
        shootAttacked = false;
    }
}
