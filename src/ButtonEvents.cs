/*
 * Swaps the Image sprite on four UI objects (select, back, left arrow and right arrow) between two
 * states. Each object has a Stay method that shows its second sprite and an Exit method that puts
 * its first sprite back.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonEvents : MonoBehaviour
{
    /// <summary>
    /// Each of the four target objects needs an Image component. Otherwise GetComponent returns
    /// null and the matching method throws.
    /// </summary>
    public GameObject select;
    public Sprite selectSprite;
    public Sprite selectSprite2;
    public GameObject back;
    public Sprite backSprite;
    public Sprite backSprite2;
    public GameObject leftarrow;
    public Sprite leftsprite;
    public Sprite leftsprite2;
    public GameObject rightarrow;
    public Sprite rightsprite;
    public Sprite rightsprite2;

    void Start()
    {
    
    }

    void Update()
    {

    }
    //On button Press stay 
    public void SelectBtnStay()
    {
        select.GetComponent<Image>().sprite = selectSprite2;
    }
    // On button Press exit
    public void SelectBtnExit()
    {
        select.GetComponent<Image>().sprite = selectSprite;
    }
    public void BackBtnStay()
    {
        back.GetComponent<Image>().sprite = backSprite2;
    }
    public void BackBtnExit()
    {
        back.GetComponent<Image>().sprite = backSprite;
    }
    public void LeftArrowStay()
    {
        leftarrow.GetComponent<Image>().sprite = leftsprite2;
    }
    public void LeftArrowExit()
    {
        leftarrow.GetComponent<Image>().sprite = leftsprite;
    }
    public void RightArrowStay()
    {
        rightarrow.GetComponent<Image>().sprite = rightsprite2;
    }
    public void RightArrowExit()
    {
        rightarrow.GetComponent<Image>().sprite = rightsprite;
    }
}
