/*
 * Drives one spinning shell. Start finds the object tagged "Player", whose PlayerHealthScript
 * holds both health values, and schedules the shell's destruction, while Update spins the shell
 * until its first contact. A hit on "Player1" plays the castle sound and calls
 * TakePlayerTwoDamage. Hits on "ShellLayer" or "Floor" play the collision sound and stop the spin.
 */
using UnityEngine;

public class ShellPlayerTwoScript : MonoBehaviour{
    public int attackDamage = 20;
    public float maxLifeTime = 2;


    public float rotateSpeed = 100;
    public int damage = 10;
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
        // Destruction is always scheduled after maxLifeTime (2 s), so the floor and shell countdown
        // checks below are seldom what removes the shell.
        Destroy(gameObject, maxLifeTime);
        playerHealth = playerTwo.GetComponent<PlayerHealthScript>();
    }
    void Update()
    {
        transform.Rotate(Vector3.back * rotateSpeed * Time.deltaTime);

    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        // Contact with "Player" is ignored, and the return also skips every check below.
        if (other.gameObject.tag == "Player")
        {
            return;
        }




        if (other.gameObject.tag == "Player1")
        {
            source.PlayOneShot(castleHit, 1.0f);

            rotateSpeed = 0;
            playerHealth.TakePlayerTwoDamage(attackDamage);
            // A castle hit ends the countdown, so the shell is destroyed and damages only once.
            countdown = 0;
            if (countdown <= 0)
            {
                Destroy(gameObject);
                countdown = 3;
            }
        }
        if (other.gameObject.tag == "ShellLayer")
        {
            source.PlayOneShot(collision, 1.0f);
            // OnCollisionEnter2D runs once per new contact, so each touch takes one frame's time
            // off the countdown. At 60 frames per second, a countdown of 3 needs about 180
            // separate touches.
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
