using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Owns the shared static lists of humans and zombies and spawns both; the statics are reset in
/// Awake so a scene reload starts fresh.
/// </summary>
public class GameManager : MonoBehaviour
{
    public GameObject humanGO;
    public static List<Human> humans;

    public Transform[] spawnPoints;
    public int maxHumans;

    public GameObject[] zombies;
    public Text amountLabel;
    public float maxAmount;
    public static List<GameObject> zombieList;

    public static bool spawnNewZ = false;
    public static int index = 0;

    public static Vector3 newSpawnZ;

    bool spawningZombie = false;

    public static bool gameOver;

    private void Awake()
    {
        gameOver = false;

        humans = new List<Human>();
        zombieList = new List<GameObject>();

        // The spawn flag, point and prefab slot that the last converted human left are reset, so
        // every round starts with just two zombies, at the origin from slot 0.
        spawnNewZ = false;
        newSpawnZ = new Vector3(0, 1, 0); //makes the new y and pos of the zombie
        index = 0;

        //creates initial zombies
        SpawnZombie();
        SpawnZombie();
    }

    // Update is called once per frame
    void Update()
    {
        amountLabel.text = "" + zombieList.Count;

        // A new wave starts only after every human is gone and while a zombie lives, and each new
        // human targets a random living zombie.
        if (humans.Count == 0 && zombieList.Count > 0)
        {
            for (int i = 0; i < maxHumans; i++)
            {
                SpawnHuman();
            }
        }

        // A conversion is lost, not queued, when the horde is at maxAmount, since the flag is
        // cleared only after spawning.
        if(spawnNewZ && zombieList.Count < maxAmount)
        {
            SpawnZombie();
            spawnNewZ = false;
        }

        if(zombieList.Count <= 0)
        {
            gameOver = true;
        }

        if(gameOver == true && Input.GetKeyUp(KeyCode.R))
        {
            SceneManager.LoadScene("ZombieMain");
        }
    }

    private void SpawnHuman()
    {
        //Instantiate a human game object into the world
        Vector3 pos = spawnPoints[Random.Range(0, spawnPoints.Length)].position;

        Transform human = Instantiate(humanGO, pos, Quaternion.identity).transform;
        humans.Add(human.GetComponent<Human>());
        // Throws when zombieList is empty, so humans must not spawn after the horde is gone.
        human.GetComponent<Human>().target = zombieList[Random.Range(0, zombieList.Count)];

    }

    private void SpawnZombie()
    {
        // index comes from the converted human, so it must be a valid slot in zombies.
        GameObject newZombie = Instantiate(zombies[index], newSpawnZ, zombies[0].transform.rotation);
        zombieList.Add(newZombie);
        newZombie.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        spawningZombie = false;
    }

    /// <summary>
    /// Removes the zombie from the list at once but leaves one second for the death animation
    /// before destroying it.
    /// </summary>
    public static void Kill(GameObject go)
    {
        go.GetComponent<Animator>().SetTrigger("Death");
        zombieList.Remove(go);
        Destroy(go, 1f);
    }
}
