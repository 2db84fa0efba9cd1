/*
 * Holds both players' health, their resource points and the end-of-match state in one component.
 * Each frame the points grow toward 500 and are displayed, and keys spend them on a heal or on
 * raising the attackDamage of that player's shell script. Shell scripts call TakeDamage or
 * TakePlayerTwoDamage, and a death disables the shared ShootingScript, shows the result texts and
 * swaps the reset sprite. After that, holding Space reloads scene index 1. Awake reads components
 * from the assigned GameObjects, so those fields are used before the first Update.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerHealthScript : MonoBehaviour {
    public float count1;
    public float count2;
    public Text count1T;
    public Text count2T;


    public Text player1VictoryText;
    public Text player2VictoryText;
    public Text pressSpaceToContinueText;

    public int startingHealth = 200;
    public int currentHealth;
    public int playerTwoStartingHealth = 200;
    public int playerTwoCurrentHealth;
    public Slider healthSlider;
    public Slider playerTwoHealthSlider;
    private bool playerOneIsDead;
    private bool playerTwoIsDead;
    private ShootingScript playerShooting;
    private ShellScript playerOneShellScript;
    private ShellPlayerTwoScript playerTwoShellScript;
    public GameObject playerShootingScript;
    public GameObject playerOneShell;
    public GameObject playerTwoShell;



    public GameObject playerOneText;
    public GameObject playerTwoText;




    public GameObject player1VictoryObject;
    public GameObject spaceToContinue;

    public SpriteRenderer reset;
    public Sprite resetImage;

    private void Awake()
    {
        // Both players start with 250 points, so at 3 points per second the first 300-point
        // purchase is about 17 s away.
        count1 = 250;
        count2 = 250;
        count1T = playerOneText.GetComponent<Text>();
        count2T = playerTwoText.GetComponent<Text>();
        player1VictoryText = player1VictoryObject.GetComponent<Text>();
        pressSpaceToContinueText = spaceToContinue.GetComponent<Text>();

        currentHealth = startingHealth;
        playerTwoCurrentHealth = playerTwoStartingHealth;
        healthSlider.value = currentHealth;
        playerTwoHealthSlider.value = playerTwoCurrentHealth;

        playerShooting = playerShootingScript.GetComponent<ShootingScript>();

        playerOneShellScript = playerOneShell.GetComponent<ShellScript>();
        // playerTwoShell may be left unset, and in that case playerTwoShellScript stays null.
        if (playerTwoShell != null)
        {
            playerTwoShellScript = playerTwoShell.GetComponent<ShellPlayerTwoScript>();
        }

        

    }

    private void Update()
    {
        
        // Print data to UI
        count1T.text = count1.ToString("0");
        count2T.text = count2.ToString("0");
       // Points grow only while they are under 500, so they can pass 500 by at most one frame's
       // increment. Because of that cap, no more than one 300-point purchase fits in a single
       // frame.
       if(count1 < 500)
        {
            count1 = count1 + 3 * Time.deltaTime;
        }

        if (count2 < 500)
        {
            count2 = count2 + 3 * Time.deltaTime;
        }
        


        // A heal costs 300 points and adds 30 health; health is not capped at startingHealth.
        if (count1 >= 300 && Input.GetKeyDown("q"))
        {
            currentHealth = currentHealth + 30;
            // A purchase made at exactly 300 leaves 0, so the next one is 100 s away.
            count1 = count1 - 300;
            healthSlider.value = currentHealth;
        }

        // The damage boost spends 300 points and adds 5 damage to that player's next shells.
        if (count1 >= 300 && Input.GetKeyDown("e"))
        {
            playerOneShellScript.attackDamage = playerOneShellScript.attackDamage + 5;
            count1 = count1 - 300;
          
        }



        

        if (count2 >= 300 && Input.GetKeyDown("1"))
        {
            Debug.Log("homo");
            playerTwoCurrentHealth = playerTwoCurrentHealth + 30;
            count2 = count2 - 300;
            playerTwoHealthSlider.value = playerTwoCurrentHealth;
        }

        if (count2 >= 300 && Input.GetKeyDown("0"))
        {
            playerTwoShellScript.attackDamage = playerTwoShellScript.attackDamage + 5;
            count2 = count2 - 300;
        }

        // GetKey is used, not GetKeyDown, so a Space key already held when the death happens also
        // triggers the reload.
        if (playerOneIsDead==true && Input.GetKey(KeyCode.Space))
        {
            playerTwoIsDead = false;
            SceneManager.LoadScene(1);
        }

        if (playerTwoIsDead==true && Input.GetKey(KeyCode.Space))
        {
            playerTwoIsDead = false;
            SceneManager.LoadScene(1);
        }

    }
    
    /// <summary>
    /// Health is subtracted without clamping and can go negative, while the slider clamps what it
    /// shows to its own range.
    /// </summary>
    public void TakeDamage (int amount)
    {
        currentHealth -= amount;
        healthSlider.value = currentHealth;
        
        // playerOneIsDead is not checked here, so each further hit at or below zero calls
        // playerOneDeath again while player two is alive.
        if (currentHealth <= 0 && playerTwoIsDead==false)
            playerOneDeath();
           

        
    }

    public void TakePlayerTwoDamage(int amount)
    {
        playerTwoCurrentHealth -= amount;
        playerTwoHealthSlider.value = playerTwoCurrentHealth;

        // The dead flag makes playerTwoDeath run only on the first hit that takes health to zero
        // or below.
        if (playerTwoCurrentHealth <= 0 && !playerTwoIsDead)
        {
            playerTwoDeath();
        }
    }

    void playerOneDeath()
    {
        playerOneIsDead = true;
        // Disabling the component stops ShootingScript's Update and FixedUpdate, so after a death
        // neither cannon can aim, charge or fire.
        playerShooting.enabled = false;
        player1VictoryText.text = "Player 1 is Wiener!";
        pressSpaceToContinueText.text = "Press Space to continue";
        reset.sprite = resetImage;
    }

    void playerTwoDeath()
    {
        playerTwoIsDead = true;
        playerShooting.enabled = false;
        player1VictoryText.text = "Player 2 is Wiener!";
        pressSpaceToContinueText.text = "Press Space to continue";
        reset.sprite = resetImage;
    }




}
