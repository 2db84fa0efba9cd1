/*
 * Runs the pre-match countdown: Space plays the Contdown clip and starts Cuntdown ticking down
 * each frame, the label shows the rounded value and then "FIGHT!", and finally scene index 1
 * loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadSceneOnClick : MonoBehaviour {

    public UnityEngine.UI.Text Countdown;


    public float Cuntdown = 3;
    int sceneIndex = 1;
    public AudioClip Contdown;
    AudioSource source;
    bool countingDown;
   

	void Start(){

        
        source = GetComponent<AudioSource>();
        Countdown = GetComponentInChildren<Text>();

    }


	
	// Update is called once per frame
	void Update () {

        // The prompt is written every frame, and the countdown branches below overwrite it within
        // the same frame.
        Countdown.text = "Press space to start!";

        // Space is accepted while Cuntdown is above 0.5, so a second press restarts the clip but
        // not the count.
        if (Input.GetKeyDown(KeyCode.Space) && Cuntdown > 0.5)
        {
           
            countingDown = true;
            source.Stop();


            

            source.PlayOneShot(Contdown, 1.0f);
        }

        if (countingDown)
        {
            // ToString("0") rounds, so 2.6 shows as 3 and 2.4 as 2.
            Countdown.text = Cuntdown.ToString("0");
            Cuntdown -= Time.deltaTime;
        }
       
        if (Cuntdown <= 0.5)
        {
            Countdown.text = "FIGHT!";
        }


        // Starting from 3, the scene loads after about 3.5 s of counting, and "FIGHT!" shows for
        // roughly the last second.
        if (Cuntdown <= -0.5)
        {
            countingDown = false;
            SceneManager.LoadScene(sceneIndex);
        }

        
        
    }
}
