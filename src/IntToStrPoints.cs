/*
 * Each frame this copies the referenced player's integer points into the float value and shows it
 * as text, keeping the score display current.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntToStrPoints : MonoBehaviour
{
    public PlayerMovement player;
     public float value = 10;
    
    public Text ValueText;


    void Start()
    {
        
    }


    // Update is called once per frame
    void Update()
    {
        value = player.points;
        ValueText.text = value.ToString();
    }
}
