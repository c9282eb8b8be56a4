/*
 * Each frame, shows the heart sprite on the first Player.numLives child sprite renderers and
 * clears the rest.
 */
using UnityEngine;

public class HealthDisplay : MonoBehaviour {

    public Sprite heart;

    void Update() {
        SpriteRenderer[] srs = GetComponentsInChildren<SpriteRenderer>();
        int i = 0;
        int lives = Player.numLives;
        foreach (SpriteRenderer sr in srs) {
            if (i < lives) {
                sr.sprite = heart;
            } else {
                sr.sprite = null;
            }
        i++;
        }
    }
}
