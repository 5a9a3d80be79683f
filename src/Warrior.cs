/*
 * Moves a single unit toward its assigned target, animates it from its velocity, regenerates
 * health and deals damage to overlapping enemies each physics step. Damage goes through Hurt,
 * which marks death by setting HP to 1337; Hurt and OnTriggerStay2D ignore a unit carrying that
 * value.
 */
using UnityEngine;

public class Warrior : MonoBehaviour
{
    public SpriteOutline outline;
    public Rigidbody2D rb;
    public CircleCollider2D col;
    public Animator anim;
    public Vector2 targetPosition;
    public float maxSpeed;
    public bool walking;

    public Formation formationOwner;
    public eArmy army;

    public float maxHP = 100, HP = 100;
    public float damagePerSecond = 100;
    public float regeneration = 10;
    private AudioSource audio;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        outline = GetComponent<SpriteOutline>();
        if (!col)
        {
            col = GetComponent<CircleCollider2D>();
        }
        anim = GetComponent<Animator>();
        audio = GetComponent<AudioSource>();
    }

    void Update()
    {
     
        if (walking)
        {
            // If the target is farther than one frame's step, the unit heads straight for it at
            // maxSpeed.
            if (Vector2.Distance(rb.position, targetPosition) > maxSpeed * Time.deltaTime)
            {
                rb.velocity = (targetPosition - rb.position).normalized * maxSpeed;
            }
            else
            {
                //анти броуновское движение
                //если не идет,а рой всеполностью остановился, то выравниваем формацию!



                if (formationOwner.rb.velocity != Vector2.zero)
                {
                    rb.velocity = formationOwner.rb.velocity;
                }
                else
                {
                    // Once the formation has stopped, the unit snaps exactly onto its target so
                    // nearby units stop drifting.
                    rb.position = targetPosition;
                    rb.velocity = Vector2.zero;
                }
            }
        }
        else
        {
            // Idle units shrink their collider and stop.
            col.radius = 0.08f;
            rb.velocity = Vector2.zero;
        }

        anim.SetFloat("Horizontal", rb.velocity.normalized.x, 1, Time.deltaTime * 2);
        anim.SetFloat("Vertical", rb.velocity.normalized.y, 1, Time.deltaTime * 2);

        // The HP of 1337 set on death is above a maxHP of 100, so a dead unit does not regenerate.
        if (HP < maxHP)
        {
            HP += regeneration * Time.deltaTime;
        }
    }

    public void Hurt(float damage, Vector2 enemyLocation, Vector2 enemyDirection)
    {
        if (HP == 1337) return;
        HP -= damage;
        //damage based on same dirrection, so enemies in formation didn't get killed that easily
        HP -= damage * (1f - Mathf.Abs(Vector2.Dot(enemyDirection, rb.velocity.normalized)));

        if (HP <= 0)
        {
            HP = 1337;
            if (formationOwner && army != formationOwner.selector.myArmy)
            {
                formationOwner.selector.EnemyKilled();
            }
            audio.Play();
            // Destruction waits for the death sound to finish.
            Destroy(gameObject, audio.clip.length);
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag != "Warrior" || HP == 1337) return;
        Warrior warrior = collision.GetComponent<Warrior>();

        if (warrior.army != this.army)
        {
            warrior.Hurt(damagePerSecond * Time.deltaTime, this.rb.position, this.rb.velocity.normalized);
        }
    }
}
