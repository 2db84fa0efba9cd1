/*
 * Counts a resource from 250 upward at 3 per second until it reaches 500 and writes the rounded
 * value to the Text on this object. It also writes projectileClass, which is 0 from Start, to the
 * projectile Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class resurssit : MonoBehaviour {

    public Text projectile;
    public int projectileClass;

    public Text scoreText;
    public float count;
    private int scoreCounter;


    // Use this for initialization
    void Start () {

        count = 250;
       
        scoreText = GetComponent<Text>();
        projectileClass = 0;
    }

    // Update is called once per frame
    void Update () {
        if (count < 500)
        {
            count = count + 3 * Time.deltaTime;
        }
        scoreText.text = count.ToString("0");
        projectile.text = projectileClass.ToString();
    }
}
