using UnityEngine;

public class follow : MonoBehaviour
{
    [SerializeField]
    private GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps this object's own z so a camera stays at its depth while following the player in x
        // and y.
        transform.position = new Vector3(player.transform.position.x, player.transform.position.y, transform.position.z);    
    }
}
