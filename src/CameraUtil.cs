/*
 * On start, moves the attached camera to the y at which its vertical field of view spans one world
 * unit across the screen.
 */
using UnityEngine;
public class CameraUtil : MonoBehaviour {
    // Use this for initialization
    void Start()
    {
        
        Camera camera = this.gameObject.GetComponent<Camera>(); //実際のカメラをゲット
        float y = focalLength(camera.fieldOfView, 1);
        Debug.LogError(camera.fieldOfView);
        camera.transform.position = new Vector3(transform.position.x, y, transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {
    }
    float focalLength(float fov, float aperture)
    {
        var rad = (fov / 2) * Mathf.Deg2Rad;
        var y = 0.5f / (Mathf.Tan(rad) / aperture);
        // Multiplying by height over width turns a one-unit visible height into a one-unit width.
        y = y * ((float)Screen.height / Screen.width);
        return y;
    }
}
