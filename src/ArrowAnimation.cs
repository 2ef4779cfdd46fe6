/*
 * Bobs the object up and down every frame. While moving up, a speed value grows by 0.02 per frame
 * and is added to the tracked height. While moving down, the speed shrinks by 0.02 per frame and
 * is subtracted. The tracked height is written to the transform at the end of each frame.
 */
using UnityEngine;

public class ArrowAnimation : MonoBehaviour
{
    public float animationFactor;
    private bool upDownStatus;
    private float verticalPosition;

    // Use this for initialization
    void Start()
    {

        animationFactor = 0.0f;

        verticalPosition = this.transform.position.y;
       
        upDownStatus = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (upDownStatus)
        {
            animationFactor = animationFactor + 0.02f;
            verticalPosition = verticalPosition + animationFactor;

            // Speed passes 1 after about 51 frames, which switches to the downward phase.
            if (animationFactor > 1)
            {
                upDownStatus = false;
            }
        }
        else
        {
            animationFactor = animationFactor - 0.02f;

            verticalPosition = verticalPosition - animationFactor;

            this.transform.position = new Vector3(this.transform.position.x,(this.transform.position.y - animationFactor) ,this.transform.position.z);
            
            if (animationFactor < 0)
            {
                upDownStatus = true;
            }
            
        }

        // This write sets y from verticalPosition, so it replaces the y set in the downward
        // branch.
        this.transform.position = new Vector3(this.transform.position.x, verticalPosition, this.transform.position.z);
    }
}
