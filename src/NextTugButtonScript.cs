/*
 * A menu button that, when DoMouseOver is set, shows Mat2 on hover and Mat1 otherwise. On click it
 * calls MoveTugNext or MoveTugPrev on the TugController's TugControl, depending on IsNextButton.
 */
using UnityEngine;


public class NextTugButtonScript : MonoBehaviour {

    float clickTime;
    public bool DoMouseOver;

    public bool IsNextButton = true; //false = Prev

    public Material Mat1;
    public Material Mat2;
    bool isMouseOver = false;

    /// <summary>
    /// This object must carry a TugControl component, or clicks fail.
    /// </summary>
    public GameObject TugController;

    // Use this for initialization
    void Start () {
	
	}

    float ClickShowTime = 0.01f;

    void Update()
    {
        // With DoMouseOver off, the material is left unchanged.
        if (DoMouseOver && Time.time - clickTime < ClickShowTime)
        {
            renderer.sharedMaterial = Mat2;
        }
        else if (DoMouseOver && isMouseOver)
        {
            renderer.sharedMaterial = Mat2;
        }
        else if (DoMouseOver && !isMouseOver)
        {
            renderer.sharedMaterial = Mat1;
        }
    }

    void DoClick()
    {
        if (IsNextButton)
        {
            TugController.GetComponent<TugControl>().MoveTugNext();
        }
        else
        {
            TugController.GetComponent<TugControl>().MoveTugPrev();
        }
    }

    void OnMouseOver()
    {
        isMouseOver = true;
    }

    void OnMouseExit()
    {
        isMouseOver = false;
    }

    void OnMouseDown()
    {
        DoClick();
    }
}
