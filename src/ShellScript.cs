/*
 * Spins forward, unlike player two's shell, which spins back. It calls TakeDamage when it hits
 * "Player" and ignores "Player1". Its PlayerHealthScript also comes from the "Player" object, the
 * component that holds both players' health. Any tagged contact stops the spin and plays a sound.
 */
using UnityEngine;

public class ShellScript : MonoBehaviour
{
    public int attackDamage = 20;
    public float maxLifeTime = 2;
    public int damage = 10;
    public float rotateSpeed = 100;
    PlayerHealthScript playerHealth;
    public float countdown = 3;
    GameObject playerTwo;
    GameObject playerOne;

    
    public AudioClip collision;
    public AudioClip castleHit;
    AudioSource source;
    public GameObject canvasAudioSource;



    void Start()
    {
        playerOne = GameObject.FindGameObjectWithTag("Player1");
        playerTwo = GameObject.FindGameObjectWithTag("Player");
        source = GetComponent<AudioSource>();
        // Destruction is scheduled at spawn, so the shell is gone after maxLifeTime seconds even
        // if it never touches anything.
        Destroy(gameObject, maxLifeTime);
        playerHealth = playerTwo.GetComponent<PlayerHealthScript>();
    }
    void Update()
    {
        transform.Rotate(Vector3.forward * rotateSpeed * Time.deltaTime);

    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            source.PlayOneShot(castleHit, 1.0f);

            rotateSpeed = 0;
            playerHealth.TakeDamage(attackDamage);
            // A castle hit ends the countdown, so the shell is destroyed and damages only once.
            countdown = 0;

            if (countdown <= 0)
            {
                Destroy(gameObject);
                countdown = 3;
            }
        }
        // This check comes after the "Player" block, so its return only skips the "ShellLayer" and
        // "Floor" tests, which a "Player1" object would not match anyway.
        if (other.gameObject.tag == "Player1")
        {
            return;
        }
        if (other.gameObject.tag == "ShellLayer")
        {
            source.PlayOneShot(collision, 1.0f);
            countdown -= Time.deltaTime;
            rotateSpeed = 0;
            if (countdown <= 0)
            {
                Destroy(gameObject);
                countdown = 3;
            }




        }

        if (other.gameObject.tag == "Floor")
        {
            source.PlayOneShot(collision, 1.0f);
            countdown -= Time.deltaTime;
            rotateSpeed = 0;
            if (countdown <= 0)
            {
                Destroy(gameObject);
                countdown = 3;
            }
        }
    }
}
