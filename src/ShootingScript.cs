using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles aiming, charge and firing for both cannons from one component.
/// </summary>
public class ShootingScript : MonoBehaviour
{

    public Rigidbody2D Shell;
    public Rigidbody2D playerTwoShell;




    public AudioClip shellShot;
    AudioSource source;






    //player one
    public GameObject playerOne;
    public GameObject playerOneCannon;
    public GameObject playerOneActualCannon;
    public Transform fireTransform;
    public Transform fireSpriteTransform;
    public Slider aimSlider;
    private string fireButton;
    public float minLaunchForce = 15;
    public float maxLaunchForce = 30;
    private float currentLaunchForce;
    private bool fireHeld;
    private float shootStart;
    float shootCooldown = 0.5f;
    private int rampDirection = 1;
    private float chargePerSecond;
    float rotateSpeed = 20;
    float rotateSpriteSpeed = 90;

	
	


    //playerTwo
   
    public GameObject playerTwo;
    public GameObject playerTwoCannon;
    public GameObject playerTwoActualCannon;
    public Transform firePlayerTwoTransform;
    public Transform firePlayerTwoSpriteTransform;
    public Slider aimPlayerTwoSlider;
    private string firePlayerTwoButton;
    private int rampPlayerTwoDirection = 1;
    private float currentPlayerTwoLaunchForce;
    private bool firePlayerTwoHeld;
    private float chargePlayerTwoPerSecond;
    private float shootPlayerTwoStart;

    public Transform cannonRotation;
    public Transform cannonTwoRotation;
    public bool controlled;


    
    public GameObject shotlocation;
    public Vector2 shootlocation;

    
    public GameObject shotTwolocation;
    public Vector2 shootTwolocation;

	
	int timeoutDestructor;



    /// <summary>
    /// Both charges are reset every time the script is enabled again, so a re-enabled cannon always
    /// begins at the minimum.
    /// </summary>
    private void OnEnable()
    {
        currentLaunchForce = minLaunchForce;
        aimSlider.value = minLaunchForce;

        currentPlayerTwoLaunchForce = minLaunchForce;
        aimPlayerTwoSlider.value = minLaunchForce;
        source = GetComponent<AudioSource>();
         
    }


    void Start()
    {
        fireButton = "Fire1";
        firePlayerTwoButton = "Fire2";
        cannonRotation = playerOne.GetComponent<Transform>();
        // Aiming only works while controlled is true, and the shown code only ever sets it to
        // true.
        controlled = true;
    }
    private void Update()
    {
        // We are setting the cannon positions to x and y. This will be used when shooting the bullets.
         shootlocation = new Vector2(shotlocation.transform.position.x, shotlocation.transform.position.y);

        // This is the controls and character placements on players one cannon. Used to hit the target

        if (controlled == true)
        {
            if (Input.GetKey("w"))
            {
                // Each key turns two objects at 100 degrees per second: one around the x axis and
                // the visible cannon around z.
                playerOneCannon.transform.Rotate(Vector3.left * 100 * Time.deltaTime); 
                playerOneActualCannon.transform.Rotate(Vector3.forward * 100 * Time.deltaTime);
            }



            if (Input.GetKey("s"))
            {
                playerOneActualCannon.transform.Rotate(Vector3.back * 100 * Time.deltaTime); 
                playerOneCannon.transform.Rotate(Vector3.right * 100 * Time.deltaTime); 
            }
        }

        // We are setting the cannon positions to x and y. This will be used when shooting the bullets.
         shootTwolocation = new Vector2(shotTwolocation.transform.position.x, shotTwolocation.transform.position.y);

        // This is the controls and character placements on players two cannon. Used to hit the target

        if (controlled == true)
        {
            if (Input.GetKey("up"))
            { 
                playerTwoCannon.transform.Rotate(Vector3.left * 100 * Time.deltaTime); 
                // Player two's z rotations are mirrored against player one's, so "up" turns its
                // cannon the other way.
                playerTwoActualCannon.transform.Rotate(Vector3.back * 100 * Time.deltaTime);

            }
           
            if (Input.GetKey("down"))
            {
                playerTwoActualCannon.transform.Rotate(Vector3.forward * 100 * Time.deltaTime); 
               playerTwoCannon.transform.Rotate(Vector3.right * 100 * Time.deltaTime);
            }
            
        }

    }

    private void FixedUpdate()
    {
        // PLAYER ONE



        aimSlider.value = minLaunchForce;
        // We are increasing bullet velocity and multiplying it just a bit to get the cannon shooting powerfully.
        chargePerSecond = currentLaunchForce - minLaunchForce + 40;

        // The direction flips at each end, so holding the button makes the charge swing between
        // minLaunchForce and maxLaunchForce.
        if (currentLaunchForce >= maxLaunchForce || currentLaunchForce <= minLaunchForce)
        {
            if (currentLaunchForce >= maxLaunchForce)
            {
                rampDirection = -1;
            }
            if (currentLaunchForce <= minLaunchForce)
            {
                rampDirection = 1;
            }
        }
        // Holding is ignored for 0.5 s after a shot, so a new charge cannot start straight away.
        if (Input.GetButton(fireButton) && Time.time > shootStart + shootCooldown)
        {
            // Time.deltaTime returns the fixed timestep inside FixedUpdate, so the charge rate
            // follows physics steps.
            currentLaunchForce += chargePerSecond * rampDirection * Time.deltaTime;
            aimSlider.value = currentLaunchForce;
        }

        // The release is read against the button's state at the last physics step, so it is seen
        // once however the physics steps fall between frames.
        if (fireHeld && !Input.GetButton(fireButton) && Time.time > shootStart + shootCooldown)
        {
          

                Fire();
            

           
            
        }
        fireHeld = Input.GetButton(fireButton);




        // PLAYER TWO


        aimPlayerTwoSlider.value = minLaunchForce;
        // We are increasing bullet velocity and multiplying it just a bit to get the cannon shooting powerfully.
        chargePlayerTwoPerSecond = currentPlayerTwoLaunchForce - minLaunchForce + 40;

        if (currentPlayerTwoLaunchForce >= maxLaunchForce || currentPlayerTwoLaunchForce <= minLaunchForce)
        {
            if (currentPlayerTwoLaunchForce >= maxLaunchForce)
            {
                rampPlayerTwoDirection = -1;
            }
            if (currentPlayerTwoLaunchForce <= minLaunchForce)
            {
                rampPlayerTwoDirection = 1;
            }
        }
        if (Input.GetButton(firePlayerTwoButton) && Time.time > shootPlayerTwoStart + shootCooldown)
        {
            currentPlayerTwoLaunchForce += chargePlayerTwoPerSecond * rampPlayerTwoDirection * Time.deltaTime;
            aimPlayerTwoSlider.value = currentPlayerTwoLaunchForce; 
        }

        if (firePlayerTwoHeld && !Input.GetButton(firePlayerTwoButton) && Time.time > shootPlayerTwoStart + shootCooldown)
        {
            FirePlayerTwo();
        }
        firePlayerTwoHeld = Input.GetButton(firePlayerTwoButton);
       
    }



    private void Fire()
    {
        shootStart = Time.time;

        Rigidbody2D shellInstance = Instantiate(Shell, fireTransform.position, fireTransform.rotation);
        // The charge becomes speed along fireTransform.forward; only its x and y carry into the 2D
        // velocity.
        shellInstance.velocity = currentLaunchForce * fireTransform.forward;
        // Resetting to the minimum makes every shot start charging from the bottom.
        currentLaunchForce = minLaunchForce;

        source.PlayOneShot(shellShot, 1.0f);
    }


    private void FirePlayerTwo()
    {
        shootPlayerTwoStart = Time.time;

        // Player two's shell uses its own prefab so its collision rules treat the tags the other
        // way round.
        Rigidbody2D playerTwoShellInstance = Instantiate(playerTwoShell, firePlayerTwoTransform.position, firePlayerTwoTransform.rotation);
        playerTwoShellInstance.velocity = currentPlayerTwoLaunchForce * firePlayerTwoTransform.forward;
        currentPlayerTwoLaunchForce = minLaunchForce;
       
        source.PlayOneShot(shellShot, 1.0f);
    }
    
}
