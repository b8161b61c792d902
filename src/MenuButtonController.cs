/*
 * Holds the selected menu index and steps it with the vertical axis, wrapping between 0 and
 * maxIndex.
 */
using UnityEngine;

public class MenuButtonController : MonoBehaviour
{
    public int index;

    [SerializeField] private bool keyDown;

    [SerializeField] private int maxIndex;

    public AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        index = 0;
    }

    // Update is called once per frame
    public void Update()
    {
        // keyDown makes a held axis move only one step and resets when the axis returns to zero.
        // Down (negative) raises the index: with maxIndex 3, down from 3 gives 0 and up from 0
        // gives 3.
        if(Input.GetAxis("Vertical")!=0){
            if(!keyDown){
                if(Input.GetAxis("Vertical")<0){
                    if(index<maxIndex){
                        index++;
                    }
                    else{
                        index = 0;
                    }
                }else if(Input.GetAxis("Vertical")>0){
                    if(index>0){
                        index--;
                    }else{
                        index = maxIndex;
                    }
                }
                keyDown = true;
            }
        }else{
            keyDown = false;
        }
    }
}
