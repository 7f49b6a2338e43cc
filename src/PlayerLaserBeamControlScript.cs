using UnityEngine;

public class PlayerLaserBeamControlScript : MonoBehaviour
{
    private Transform myTransform; //player transform
    public GameObject particleObject;
    private bool isShowingLaser;
    private bool isColliding; //bool for raycast collision with enemies
    private RaycastHit hit;
    public float growSpeed = 1; //speed the beam grows up the screen
    public AudioClip laserFiringSoundClip; //laser firing sound
    private float lineLength = 0.01f;
    private float amtToGrow;
    public float rayCastDetectionAdjustment = 1; //right position for raycast to emerge from on the beam
    public float beamLengthAdjustment = 1; //amount of units the beam goes up on the screen (50 fully, 1 a little bit)

    // Use this for initialization
    void Awake()
    {
        myTransform = transform; //cached transform
        isShowingLaser = false;
        renderer.enabled = false; //disable on awake
        lineLength = 0.01f;
        particleObject.active = false;
    }

    public void showLaser() //display the laser beam
    {
        isShowingLaser = true;
        renderer.enabled = true;
            // Runs raycastDetect at once and then every 0.01 seconds. Each call adds another
            // repeat, and resetLaser's CancelInvoke stops all of them.
            InvokeRepeating("raycastDetect", 0, 0.01f); //check for hits repeatedly while the beam is shown
    }
    
    void raycastDetect()
    {
        // Ray length follows lineLength, which is 0.01 until Update sets it to 50 while the beam
        // is shown.
        if (Physics.Raycast(myTransform.position, myTransform.up, out hit, lineLength))
        {
            // A ray hitting the player leaves the collision state as it was.
            if (hit.collider.tag != "Player")
            {
                // Bosses fall through to the else branch, which clears the hit state.
                if (hit.collider.tag == "enemy" || hit.collider.tag == "miniBoss") //boss not removes via this beam type
                {
                    
                        isColliding = true;
                        particleObject.transform.position = hit.collider.transform.position;
                        particleObject.active = true;
                    if (hit.collider.GetComponent<takesDamageScript>())
                    {
                        
                        // Only colliders carrying takesDamageScript are sent callDestructor.
                        hit.collider.SendMessage("callDestructor");
                    }
                }
                else
                {
                    Debug.Log("no longer colliding");
                    particleObject.active = false;
                    isColliding = false;
                }
            }
        }
        else
        {
            // Nothing in the way, as after the beam has destroyed its target.
            particleObject.active = false;
            isColliding = false;
        }
    }
    public void resetLaser() //laser hide
    {
        lineLength = 0.01f;
        renderer.enabled = false;
        isShowingLaser = false;
        isColliding = false;
        particleObject.active = false;
        CancelInvoke();
    }

    // Update is called once per frame
    void Update()
    {
        if(isShowingLaser)
        {
            // The clip starts again only once it has stopped, so the loop is heard whole.
            if (!audio.isPlaying)
            {
                audio.clip = laserFiringSoundClip; //give the object the clip
                audio.volume = 1;
                audio.Play(); //play clip on object
            }
            lineLength = 50;
            // The line is redrawn only while nothing is hit, so during a hit it keeps its last end
            // points.
            if (!isColliding)
            {
                // The end point is lineLength (50) units above the start along local y.
                Vector3 endPosition = new Vector3(myTransform.localPosition.x, myTransform.localPosition.y + lineLength, myTransform.localPosition.z);
                LineRenderer lineRenderer = GetComponent<LineRenderer>();
                lineRenderer.SetPosition(0, myTransform.localPosition);
                lineRenderer.SetPosition(1, endPosition);
            }
        }
    }
}
