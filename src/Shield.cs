/*
 * Keeps its object on the first Player found in the scene, moving with it each frame, and destroys
 * it ten seconds after Start.
 */
using UnityEngine;

public class Shield : MonoBehaviour {

    private Transform shield;
    private Player player;
    private float t;
    // Use this for initialization
    void Start () {
        shield = transform;
        player = FindObjectOfType<Player>();
        shield.transform.position = player.transform.position;
        t = Time.time;

    }
	
	// Update is called once per frame
	void Update () {
        shield.transform.position = player.transform.position;
        if ((Time.time - t) > 10)
        {
            Destroy(gameObject);
        }
	}
}
