/*
 * Copies four scrollbar positions into the matching volume fields of the player's preferences.
 * Each handler reads only its own scrollbar. Nothing here saves the preferences or applies a level
 * to any audio source.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class AudioUI : MonoBehaviour
{

    public Image MasterSlider;
    public Image MusicSlider;
    public Image SFXSlider;
    public Image VoiceSlider;
    public Scrollbar Master;
    public Scrollbar Music;
    public Scrollbar SFX;
    public Scrollbar Voice;
    public Player player;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Scrollbar values run from 0 to 1, so each stored volume stays in that range.
    /// </summary>
    public void OnMasterVolumeChanged()
    {
        player.playerPreferences.masterVolume = Master.value;
    }

    public void OnMusicVolumeChanged()
    {
        player.playerPreferences.musicVolume = Music.value;
    }

    public void OnSFXVolumeChanged()
    {
        player.playerPreferences.SFXVolume = SFX.value;
    }

    public void OnVoiceVolumeChanged()
    {
        player.playerPreferences.voiceVolume = Voice.value;
    }
}
