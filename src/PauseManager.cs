/*
 * Pause popup that freezes the game by setting Time.timeScale to 0 and sets it back to 1 on every
 * way out: resume, retry, quit, or the BackObj hide callback. Its two sliders start from the
 * current audio volumes and write later changes back.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseManager : MonoBehaviour
{
    [SerializeField] private Button btnQuit;
    [SerializeField] private Button btnResume;
    [SerializeField] private Button btnRetry;
    [SerializeField] private Slider sldSFX;
    [SerializeField] private Slider sldSound;
    [SerializeField] private Image imgPause;
    [SerializeField] private Sprite sprPauseOn;
    [SerializeField] private Sprite sprPauseOff;

    private BackObj backBtnThis;

    void Awake()
    {
        btnQuit.onClick.AddListener(Quit);
        btnResume.onClick.AddListener(Resume);
        btnRetry.onClick.AddListener(Retry);

        // Closing the popup through BackObj also runs Resume, so time is restored either way.
        backBtnThis = GetComponent<BackObj>();
        backBtnThis.delegateOnThisPopUpHide += Resume;

        // The values are set before the listeners are attached, so this first assignment does not
        // call back into the volume setters.
        sldSFX.value = AudioAssistant.instance.sfxVolume;
        sldSound.value = AudioAssistant.instance.musicVolume;

        sldSFX.onValueChanged.AddListener(SetSliderSFX);
        sldSound.onValueChanged.AddListener(SetSliderSound);
    }
    [ContextMenu("OpenPause")]
    public void OpenPause()
    {
        gameObject.SetActive(true);
        imgPause.sprite = sprPauseOn;
        Time.timeScale = 0;
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
    }

    private void Resume()
    {
        gameObject.SetActive(false);
        Time.timeScale = 1;
        imgPause.sprite = sprPauseOff;
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
    }

    private void SetSliderSound(float value)
    {
        AudioAssistant.instance.ChangeMusicVolume(value);
    }
    private void SetSliderSFX(float value)
    {
        AudioAssistant.instance.ChangeSFXVolume(value);
    }

    private void Retry()
    {
        Time.timeScale = 1;
        imgPause.sprite = sprPauseOff;
        // Reloads the active scene by name; timeScale is reset first because it persists across
        // scene loads.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
    }

    private void Quit()
    {
        Time.timeScale = 1;
        imgPause.sprite = sprPauseOff;

        GameMannager.LoadSceneWithLoading(DataConfig.HASH_ID_SCENE[SceneName.LOBBY_SCENE]);
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
    }
}
