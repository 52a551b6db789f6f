/*
 * Keeps two background tiles leapfrogging ahead of this object as its x position grows.
 */
using UnityEngine;

public class MenuTileCopier : MonoBehaviour
{
    public GameObject backgroundTile1;
    public GameObject backgroundTile2;

    void Start()
    {
        
    }

    void FixedUpdate()
    {
        // Once this object is more than 3 units past a tile's x plus its width, that tile jumps to
        // the other tile's x plus width, less 0.01 so the seams overlap. For example, with tile1
        // at 0, tile2 at 10 and each 10 wide, tile1 moves to 19.99 once x passes 13.
        if (transform.position.x > backgroundTile1.transform.position.x + backgroundTile1.GetComponent<BoxCollider2D>().bounds.size.x + 3)
        {
            backgroundTile1.transform.position = new Vector3(backgroundTile2.transform.position.x + backgroundTile2.GetComponent<BoxCollider2D>().bounds.size.x - 0.01f, backgroundTile2.transform.position.y, backgroundTile2.transform.position.z);
        }
        if (transform.position.x > backgroundTile2.transform.position.x + backgroundTile2.GetComponent<BoxCollider2D>().bounds.size.x + 3)
        {
            backgroundTile2.transform.position = new Vector3(backgroundTile1.transform.position.x + backgroundTile1.GetComponent<BoxCollider2D>().bounds.size.x - 0.01f, backgroundTile1.transform.position.y, backgroundTile1.transform.position.z);
        }
    }

}
