using UnityEngine;
using UnityEngine.UI;

public class TextDefeat : MonoBehaviour
{
    public GameObject changeingText;

    private string[] frases = {
        "\"When defeat comes, accept it as a signal that your plans are not sound, rebuild those plans, and set sail once more toward your coveted goal.\" \n - Napoleon Hill",
        "\"Victory has a hundred fathers and defeat is an orphan\" \n- John F. Kennedy",
        "\"Never stop just because you feel defeated. The journey to the other side is attainable only after great suffering\" \n- Santosh Kalwar",
        "\"I never thought of losing, but now that it's happened, the only thing is to do it right. That's my obligation to all the people who believe in me. We all have to take defeats in life\" \n- Muhammad Ali"
         };
    // Start is called before the first frame update
    void Start()
    {
        // The integer overload of Random.Range excludes the upper bound, so this picks any phrase.
        int randAdvice = Random.Range(0, frases.Length);
        // changeingText must carry a Text component.
        changeingText.GetComponent<Text>().text = frases[randAdvice];
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
