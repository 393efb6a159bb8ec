using UnityEngine;
using UnityEngine.UI;

public class UIScript : MonoBehaviour
{
    public Image intro;
    public Image outro;

    public float introDuration;

    float timestamp;

    // Start is called before the first frame update
    void Start()
    {
        outro.gameObject.SetActive(false);
        intro.gameObject.SetActive(true);

        timestamp = Time.time + introDuration;
    }

    // Update is called once per frame
    void Update()
    {
        // The intro hides once introDuration has passed; the outro shows as soon as the game is
        // over and is never hidden.
        if(timestamp < Time.time)
        {
            intro.gameObject.SetActive(false);
        }

        if(GameManager.gameOver)
        {
            outro.gameObject.SetActive(true);
        }
    }
}
