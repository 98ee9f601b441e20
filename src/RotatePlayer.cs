/*
 * Each frame this turns the object so its x axis points at the mouse cursor, using the angle of
 * the cursor's offset from the object's screen-space position.
 */
using UnityEngine;

public class RotatePlayer : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        Vector3 mousePosition = Input.mousePosition;
        mousePosition.z = 5.23f;
        Vector3 objPosition = Camera.main.WorldToScreenPoint(transform.position);
        mousePosition.x-=objPosition.x;
        mousePosition.y-=objPosition.y;
        
        float angle = Mathf.Atan2(mousePosition.y,mousePosition.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(new Vector3(0,0,angle));
    }
}
