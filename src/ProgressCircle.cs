using UnityEngine;



/// <summary>
/// Spins its RectTransform around the Z axis at a fixed rate to show ongoing work.
/// </summary>
public class ProgressCircle : MonoBehaviour
{

    /// <summary>
    /// Degrees per second; the negative sign turns the circle clockwise, so 0.5 seconds gives -100
    /// degrees.
    /// </summary>
    private float rotateSpeed = -200f;
    private RectTransform rectComponent;
    


    // Start is called before the first frame update
    void Start()
    {
        // Requires a RectTransform on the same object, otherwise Update throws on the first frame.
        this.rectComponent = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        // Update only runs while the object is active, so this check only guards the object's own
        // flag.
        if (this.gameObject.activeSelf)
        {
            // Scaling by deltaTime keeps the speed frame-rate independent, e.g. 60 fps turns -3.33
            // degrees per frame.
            this.rectComponent.Rotate(0f, 0f, rotateSpeed * Time.deltaTime);
        }
        
    }
}
