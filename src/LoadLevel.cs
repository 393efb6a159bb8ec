using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class LoadLevel : MonoBehaviour
{
    public VideoPlayer player;
    float time;
    float timer;

    // Start is called before the first frame update
    void Start()
    {
        // Loads the main scene once the intro clip's length has passed since start.
        time = (float)(Time.time + player.clip.length);
    }

    // Update is called once per frame
    void Update()
    {
   
        if(Time.time > time)
        {
            SceneManager.LoadScene("ZombieMain");
        }
    }
}
