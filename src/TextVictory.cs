using UnityEngine;
using UnityEngine.UI;

public class TextVictory : MonoBehaviour
{
    public GameObject changeingText;

    private string[] frases = {
        "\"Victory is always possible for the person who refuses to stop fighting\" \n - Napoleon Hill",
        "\"To win one hundred victories in one hundred battles is not the acme of skill. To subdue the enemy without fighting is the acme of skill.\" \n- Sun Tzu.",
        "\"Victory is sweetest when you've known defeat.\" \n- Malcolm Forbes.",
        "\"Victory comes only after many struggles and countless defeats.\" \n- Og Mandino"
         };

    // Start is called before the first frame update
    void Start()
    {
        // Upper bound is exclusive, so this picks any of the phrases.
        int randAdvice = Random.Range(0, frases.Length);
        changeingText.GetComponent<Text>().text = frases[randAdvice];
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
