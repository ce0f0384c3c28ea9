using UnityEngine;

public class QuestionPageHeader : MonoBehaviour
{
    public float min;
    public float max;
    
    // Use this for initialization
    void Start ()
    {

        min = transform.position.x;
        max = transform.position.x + 25;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Slides back and forth over 25 units to the right of the starting x, moving at 5 units
        // per second.
        transform.position = new Vector3(Mathf.PingPong(Time.time*5, max - min) + min, transform.position.y, transform.position.z);
	}
}
