using UnityEngine;
using UnityEngine.UI;

public class TextFlash : MonoBehaviour
{
    public Text pressStartText;
    private float timer;
    public float time;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
        // Time accumulates across frames so the blink rate does not depend on frame rate.
        timer = timer + Time.deltaTime; 
        
        // Each state lasts at least time seconds, so one full on-off cycle takes twice that.
        if(timer >= time)
        {
            
            if(pressStartText.enabled == true)
            {
                pressStartText.enabled = false; 
            }
            
            else if(pressStartText.enabled == false)
            {
                pressStartText.enabled = true;
            }
            
            // Reset to zero rather than subtracting, so any overshoot past time is dropped.
            timer = 0f;
        }
    }
}
