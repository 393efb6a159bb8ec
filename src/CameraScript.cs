using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps an orthographic camera centred over every object tagged Player and zooms to fit their
/// spread.
/// </summary>
public class CameraScript : MonoBehaviour
{
    public Camera cam;
    
    //lists of all the players in the game. should the amount change, the lists should as well
    private List<GameObject> goPlayer; 
    //game objects of all the players. these should not reboot if the corresponding players are dead.

    private float maxX;
    private float maxZ;

    private float minX;
    private float minZ;

    Vector3 pos1;
    Vector3 pos2;
    Vector3 distanceBetween;
    Vector3 middlePoint;
    Vector3 defaultPosition;

    public float cameraHeight;

    public float speed;

    bool playersFound;

    Vector3 velocity;

    private GameObject[] goArray;

    // Start is called before the first frame update
    void Start()
    {
        goPlayer = new List<GameObject>();
        defaultPosition = cam.transform.position;
        FindPlayers();
    }

    // Update is called once per frame
    void Update()
    {
        CheckForDeath();
        FindPlayers();

        if (playersFound)
        {
            CenterCamera();
        }

        else if (!playersFound)
        {
            cam.transform.position = defaultPosition;
        }


    }

    /// <summary>
    /// Builds a bounding box of all players on the XZ plane, then eases the camera's size and
    /// position toward it.
    /// </summary>
    private void CenterCamera()
    {
        //positions that will check every gameobject in the list.
        //every player that is added in the list, they will be able to be compared with each other.
        //the loop to find out which player in the list has the most negative x, and positive a, and so on.
        foreach(GameObject go in goPlayer)
        {
            Vector3 pos = go.transform.position; //localplayer pos

            //if the max values havent been set, set them and then move on to the next part
            //this is just a backup just incase a player, for example, has an X value of 0
            if (maxX == 0)
            {
                maxX = pos.x;
            }

            //if there are more positive (less negative) x values, make that the new highest (lowest) value, then move onto the next part
            else if (pos.x > maxX)
            {
                maxX = pos.x;
            }

            if (maxZ == 0)
            {
                maxZ = pos.z;
            }

            else if (pos.z > maxZ)
            {
                maxZ = pos.z;
            }


            if (minX == 0)
            {
                minX = pos.x;
            }

            else if (pos.x < minX)
            {
                minX = pos.x;
            }

            if (minZ == 0)
            {
                minZ = pos.z;
            }

            else if (pos.z < minZ)
            {
                minZ = pos.z;
            }
        }

        //basic variables the maximum positions were set to, as well as the distance between them, and the center of both points.
        pos1 = new Vector3(maxX, 0, maxZ);
        pos2 = new Vector3(minX, 0, minZ);
        distanceBetween = pos2 - pos1;
        // Midpoint of the box corners, for example max (10, 4) and min (-6, -8) give a centre of
        // (2, -2).
        middlePoint = pos1 + distanceBetween / 2;

        //basic variables that were set to the distance between the two points (averaged), and clamped it.
        //the distance is not the actual distance, but rather used as a ratio to the orthographic size.
        //then, set the actual orthographic size to the distance, which will multiply in size depending on how far it is from the target distance.
        //same for the position, depending on where the camera is.
        float distance = (distanceBetween.z + distanceBetween.x)/2; //obtains the most amount of space from each point to another, bc if more you need are need space.

        distance = Mathf.Clamp(Mathf.Abs(distance), 20f, 50f);
        // Lerp by deltaTime times speed gives a smoothing that depends on frame rate; at speed
        // times deltaTime of 1 or more it snaps.
        cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, distance, Time.deltaTime * speed);


        cam.transform.position = Vector3.Lerp(cam.transform.position, new Vector3(middlePoint.x, cameraHeight, middlePoint.z), Time.deltaTime * speed);

        // The bounds are reset every frame so the zero "unset" check works again on the next call.
        maxX = 0;
        minX = 0;

        maxZ = 0;
        minZ = 0;
        
    }

    /// <summary>
    /// Rebuilt from the tag every frame, so zombies spawned or destroyed in between are picked up
    /// without registration.
    /// </summary>
    private void FindPlayers()
    {
        goArray = GameObject.FindGameObjectsWithTag("Player");
        goPlayer.Clear();

        playersFound = false;

        for (int i = 0; i < goArray.Length; i++)
        {
            goPlayer.Add(goArray[i]);
            playersFound = true;
        }
    }

    private void CheckForDeath()
    {
    }
}
