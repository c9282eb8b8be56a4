/*
 * Keeps one persistent sound manager. Saved volumes are loaded into the sliders, and any slider
 * change sets both audio sources and saves both volumes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance = null;
    public AudioSource music;
    public AudioSource fx;
    public Slider musicVolSlider;
    public Slider sfxVolSlider;
    
    // Use this for initialization
    void Start () {
        // The first instance becomes the shared one; a later copy destroys its own GameObject.
        if (instance == null){
            instance = this;
        } else if (instance != this){
            Destroy(gameObject);    
        }
     
        DontDestroyOnLoad(gameObject);

        // Saved values go into the sliders before the listeners are added, so loading them does
        // not call updateVolume; the call after the listeners applies them.
        if (PlayerPrefs.HasKey("musicVolume")) {
            musicVolSlider.value = PlayerPrefs.GetFloat("musicVolume");
        }
        if (PlayerPrefs.HasKey("sfxVolume")) {
            sfxVolSlider.value = PlayerPrefs.GetFloat("sfxVolume");
        }

        musicVolSlider.onValueChanged.AddListener((float f) => { updateVolume(); });
        sfxVolSlider.onValueChanged.AddListener((float f) => { updateVolume(); });

        updateVolume();
    }
    
    public void updateVolume() {
        music.volume = musicVolSlider.value;
        fx.volume = sfxVolSlider.value;
        PlayerPrefs.SetFloat("musicVolume", music.volume);
        PlayerPrefs.SetFloat("sfxVolume", fx.volume);
    }

    public void play(AudioClip clip) {
        // PlayOneShot scales by the source volume, which already equals the slider value.
        fx.PlayOneShot(clip);
    }

}
