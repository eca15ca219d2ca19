/*
 * Lets the player step through six character slots, showing each slot's sprite and a score label,
 * and reacts to a click on the character according to the current slot. A private counter, kept
 * between 1 and 6, is the only shared state: right and left move it by one, clamp it at the ends,
 * and then redraw the image and scoretxt2, while chrClick only reads it. Clicking in slot 1 loads
 * the Title scene, and clicking in any other slot shows msgObj with that slot's value. On Android
 * the back button also loads Title.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterMng : MonoBehaviour
{
    public Image chrImg;
    public GameObject chrObj;
    public GameObject msgObj;

    /// <summary>
    /// Current slot, starting at 1; it selects both the sprite and the score text.
    /// </summary>
    private int count = 1;
    
    public Sprite first;
    public Sprite second;
    public Sprite third;
    public Sprite fourth;
    public Sprite fivth;
    public Sprite sixth;

    public Text scoretxt;
    public Text scoretxt2;

    void Start()
    {
    }

    void Update()
    {
        // On Android the hardware back button is reported as KeyCode.Escape.
        if(Application.platform == RuntimePlatform.Android)
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                Debug.LogError("UNityBACKBRESSEDDDDDDDD");
                Application.LoadLevel("Title");
            }
        }
    }

    /// <summary>
    /// Slot values run 150 plus 50 per step past slot 2, so count 4 writes 250 into scoretxt.
    /// </summary>
    public void chrClick()
    {
        if(count==1)
        {            
            Application.LoadLevel("Title");
        }
        else if(count== 2)
        {
            msgObj.SetActive(true);
            scoretxt.text = "150";
        }
        else if(count== 3)
        {
            msgObj.SetActive(true);
            scoretxt.text = "200";
        }
        else if(count== 4)
        {
            msgObj.SetActive(true);
            scoretxt.text = "250";
        }
        else if(count== 5)
        {
            msgObj.SetActive(true);
            scoretxt.text = "300";
        }
        else if(count== 6)
        {
            msgObj.SetActive(true);
            scoretxt.text = "350";
        }
    }

    /// <summary>
    /// Moves one slot forward and stays at 6 once reached, so pressing right at slot 6 only redraws
    /// slot 6.
    /// </summary>
    public void right()
    {
        if(count < 6) count++;
        
        if(count == 1)
        {
            chrImg.sprite = first;
            // Turning chrObj off and on again makes its components' OnDisable and OnEnable run,
            // restarting anything they start for the new sprite.
            chrObj.SetActive(false);
            chrObj.SetActive(true);
        }
        else if(count == 2)
        {
            chrImg.sprite = second;
            chrObj.SetActive(false);
            chrObj.SetActive(true);
        }
        else if(count == 3)
        {
            chrImg.sprite = third;
            chrObj.SetActive(false);
            chrObj.SetActive(true);
        }
        else if(count == 4)
        {
            chrImg.sprite = fourth;
            chrObj.SetActive(false);
            chrObj.SetActive(true);
        }
        else if(count == 5)
        {
            chrImg.sprite = fivth;
            chrObj.SetActive(false);
            chrObj.SetActive(true);
        }
        else if(count == 6)
        {
            chrImg.sprite = sixth;
            chrObj.SetActive(false);
            chrObj.SetActive(true);
        }

        // scoretxt2 shows the same value chrClick writes for this slot. Slot 1 has no value, so
        // the label is cleared.
        if(count == 1)
        {
            scoretxt2.text = string.Empty;
        } 
        else if(count == 2)
        {
            scoretxt2.text = "150";
        }
        else if(count == 3)
        {
            scoretxt2.text = "200";
        }
        else if(count == 4)
        {
            scoretxt2.text = "250";
        }
        else if(count == 5)
        {
            scoretxt2.text = "300";
        }
        else if(count == 6)
        {
            scoretxt2.text = "350";
        }
    }

    /// <summary>
    /// Works like right but steps back and stays at 1. For example, from slot 2 it gives slot 1:
    /// the first sprite and an empty label.
    /// </summary>
    public void left()
    {
        if(count > 1) count--;

        if(count == 1)
        {
            chrImg.sprite = first;
            chrObj.SetActive(false);
            chrObj.SetActive(true);
        }
        else if(count == 2)
        {
            chrImg.sprite = second;
            chrObj.SetActive(false);
            chrObj.SetActive(true);
        }
        else if(count == 3)
        {
            chrImg.sprite = third;
            chrObj.SetActive(false);
            chrObj.SetActive(true);
        }
        else if(count == 4)
        {
            chrImg.sprite = fourth;
            chrObj.SetActive(false);
            chrObj.SetActive(true);
        }
        else if(count == 5)
        {
            chrImg.sprite = fivth;
            chrObj.SetActive(false);
            chrObj.SetActive(true);
        }
        else if(count == 6)
        {
            chrImg.sprite = sixth;
            chrObj.SetActive(false);
            chrObj.SetActive(true);
        }

        if(count == 1)
        {
            scoretxt2.text = string.Empty;
        } 
        else if(count == 2)
        {
            scoretxt2.text = "150";
        }
        else if(count == 3)
        {
            scoretxt2.text = "200";
        }
        else if(count == 4)
        {
            scoretxt2.text = "250";
        }
        else if(count == 5)
        {
            scoretxt2.text = "300";
        }
        else if(count == 6)
        {
            scoretxt2.text = "350";
        }
    }


}
