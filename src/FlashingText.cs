/*
 * Blinks the Text on the same GameObject: Start caches it and starts a coroutine that switches
 * between blank and a prompt every 0.8 s for as long as the object stays active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FlashingText : MonoBehaviour {

    private Text flashingText;

	// Use this for initialization
	void Start () {
        
        flashingText = GetComponent<Text>();
        StartCoroutine(BlinkText());
        
	}

    public IEnumerator BlinkText()
    {
        while (true)
        {
            // The text is blanked first, so one full off-on cycle takes 1.6 s.
            flashingText.text = string.Empty;
            yield return new WaitForSeconds(0.8f);
            flashingText.text = "Press Space to start";
            yield return new WaitForSeconds(0.8f);
        }
    }
	
}
