/*
 * Each frame this copies the referenced player's hp into value and writes it to the UI text, so
 * the display tracks health.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntToStr : MonoBehaviour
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
        value = player.hp;
        ValueText.text = value.ToString();
    }
}
