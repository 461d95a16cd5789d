/*
 * Keeps global sound and vibration flags, restores them and two volume sliders from PlayerPrefsX
 * in Awake, and plays music or one-shot effects only while Sound is on. Sound is stored as 0
 * (first launch), 1 (on) or 2 (off), and Vibration as 0 (on) or 1 (off). The toggle methods flip a
 * flag, update the button visuals and write the stored value. For sound, they also pass the click
 * clip and a 0 or 1 value to PRIDALINPromotionExtraConfig. Other scripts reach the component
 * through the static Instance.
 */
using UnityEngine;
using System.Collections.Generic;
using PRIDALIN.Promotion;
using System.Collections;
using PRIDALIN;
public class SoundConttroler : MonoBehaviour {
    public static bool Sound;
    public static bool Vibration;
    public AudioSource AdsBackground, OtherSound;
    public AudioClip MainBgSound, PlayBgSound;
    public AudioClip SelectBtnClick, BallBounce1, BallBounce2, Whistle, BallThrow, NetBall, BallDrop, Popupblink, Slam, Applouse, PlayBtn, SettingBtn;
    public GameObject SoundButton;
    public Texture2D SoundOn, SoundOff;
    public static SoundConttroler Instance;
    public float Volume = 0.5f;
    /// <summary>
    /// Instance is assigned when Unity constructs the component, so it is already set before Awake
    /// runs.
    /// </summary>
    private SoundConttroler() {
        Instance = this;
    }
    public MoveSlider SoundEffect;
    public MoveSlider MusicEffect;
    public GameObject VibrationButton;
    Color VibrationColor;

    void Awake () {
        int SoundSet;
        PlayerPrefsX.GetInt("Sound", out SoundSet);
        // A stored 0 is treated as first launch: it is overwritten with 1, so sound starts on and
        // later launches take the branch for 1.
        if (SoundSet == 0) {   //first Time
            PlayerPrefsX.SetInt("Sound", 1);
            Sound = true;
            AdsBackground.clip = MainBgSound;
            AdsBackground.Play();
            SoundButton.GetComponent<Renderer>().sharedMaterial.mainTexture = SoundOn;
            PRIDALINPromotionExtraConfig.Instance.SetConfig(SelectBtnClick, 1);
        } else if (SoundSet == 1) {  //Sound On
            Sound = true;
            AdsBackground.clip = MainBgSound;
            AdsBackground.Play();
            SoundButton.GetComponent<Renderer>().sharedMaterial.mainTexture = SoundOn;
            PRIDALINPromotionExtraConfig.Instance.SetConfig(SelectBtnClick, 1);
        }
        else if (SoundSet == 2) {    //Sound Off
            Sound = false;
            AdsBackground.Pause();
            SoundButton.GetComponent<Renderer>().sharedMaterial.mainTexture = SoundOff;
            PRIDALINPromotionExtraConfig.Instance.SetConfig(SelectBtnClick, 0);
        }
        Vector3 pos;
        float MusicEffectSave, SoundEffectSave;
        PlayerPrefsX.GetFloat("MusicEffect", out MusicEffectSave);
        PlayerPrefsX.GetFloat("SoundEffect", out SoundEffectSave);
        // On first launch both sliders are placed at x 0.45 with rate 0.9 and volume 1. SaveVolume
        // stores those rates, so the next launch takes the saved branch below.
        if (SoundSet == 0) {   //first Time
            MusicEffect.GetComponent<Renderer>().material.SetFloat("_CutOff", 0);
            pos = MusicEffect._trans.localPosition;
            MusicEffect._trans.localPosition = new Vector3(0.45f, pos.y, pos.z);
            SoundEffect.GetComponent<Renderer>().material.SetFloat("_CutOff", 0);
            pos = SoundEffect._trans.localPosition;
            SoundEffect._trans.localPosition = new Vector3(0.45f, pos.y, pos.z);
            MusicEffect.Rate = 0.9f;
            SoundEffect.Rate = 0.9f;
            MusicEffect.MusicSource.volume = 1;
            SoundEffect.MusicSource.volume = 1;
            SaveVolume();
        }
        else {       //Saved Setting
            print("Saved Rate");
            MusicEffect.GetComponent<Renderer>().material.SetFloat("_CutOff", 1 - MusicEffectSave - 0.05f);
            pos = MusicEffect._trans.localPosition;
            MusicEffect._trans.localPosition = new Vector3(MusicEffectSave- 0.45f, pos.y, pos.z);     
            SoundEffect.GetComponent<Renderer>().material.SetFloat("_CutOff", 1 - SoundEffectSave - 0.05f);
            pos = SoundEffect._trans.localPosition;
            SoundEffect._trans.localPosition = new Vector3(SoundEffectSave -0.45f, pos.y, pos.z);
            MusicEffect.MusicSource.volume = MusicEffectSave;
            SoundEffect.MusicSource.volume = SoundEffectSave;
            MusicEffect.Rate = MusicEffectSave;
            SoundEffect.Rate = SoundEffectSave;
            // After 0.5 s the slider positions are applied again, with a rate of 1 clamped to 0.9.
            StartCoroutine(LateReposition(MusicEffectSave, SoundEffectSave));
        }
        // The material colour is copied so that only its alpha changes: 1 when vibration is on and
        // 0.7 when it is off.
        VibrationColor = VibrationButton.GetComponent<Renderer>().material.color;
        int VibrationSet;
        PlayerPrefsX.GetInt("Vibration", out VibrationSet);
        // A stored 0, as on first launch, means vibration is on.
        if (VibrationSet == 0)
        {
            Vibration = true;
            VibrationColor.a = 1;
            VibrationButton.GetComponent<Renderer>().material.color = VibrationColor;
        }
        else
        {
            Vibration = false;
            VibrationColor.a = 0.7f;
            VibrationButton.GetComponent<Renderer>().material.color = VibrationColor;
        }
        // Flushes the sound, volume and vibration values written above.
        PlayerPrefsX.Save();
	}
    /// <summary>
    /// Sends the click clip's config again with the current Sound flag, after every Awake in the
    /// scene has run.
    /// </summary>
    void Start() {
        PRIDALINPromotionExtraConfig.Instance.SetConfig(SelectBtnClick, Sound ? 1f : 0f);
    }
    void Update() {
    }
    /// <summary>
    /// Each effect method plays its clip with PlayOneShot on OtherSound, so effects can overlap
    /// each other and the background music. Nothing plays while Sound is false.
    /// </summary>
    public void PlaySelectButton() {
        if (Sound)
            OtherSound.PlayOneShot(SelectBtnClick);
    }
    public void PlayBallBounce1() {
        if (Sound)
        {
            OtherSound.PlayOneShot(BallBounce1);
        }
    }
    public void PlayBallBounce2()
    {
        if (Sound)
        {
            OtherSound.PlayOneShot(BallBounce2);
        }
    }
    public void PlayWhistle() {
        if (Sound)
        {
            OtherSound.PlayOneShot(Whistle);
        }
    }
    public void PlayNetBall()
    {
        if (Sound)
        {
            OtherSound.PlayOneShot(NetBall);
        }
    }
    public void PlayBallThrow()
    {
        if (Sound)
        {
            OtherSound.PlayOneShot(BallThrow);
        }
    }
    public void PlayBallDrop()
    {
        if (Sound)
        {
            OtherSound.PlayOneShot(BallDrop);
        }
    }
    public void PlayPopupblink()
    {
        if (Sound)
        {
            OtherSound.PlayOneShot(Popupblink);
        }
    }
    public void PlaySlam()
    {
        if(Sound)
            OtherSound.PlayOneShot(Slam);
    }
    public void PlayApplouse() {
        if (Sound)
        {
            OtherSound.PlayOneShot(Applouse);
        }
        
    }
    public void PlayPlayBtn() {
        if (Sound)
        {
            OtherSound.PlayOneShot(PlayBtn);
        }
    }
    public void PlaySettingBtn() {
        if (Sound)
        {
            OtherSound.PlayOneShot(SettingBtn);
        }
    }
    /// <summary>
    /// Turning sound off uses Stop rather than Pause, so turning it back on restarts MainBgSound
    /// from the beginning.
    /// </summary>
    public void SoundOnOff() {
        if (Sound)
        {
            PlayerPrefsX.SetInt("Sound", 2);
            Sound = false;
            AdsBackground.Stop();
            SoundButton.GetComponent<Renderer>().sharedMaterial.mainTexture = SoundOff;
            PRIDALINPromotionExtraConfig.Instance.SetConfig(SelectBtnClick, 0);
        }
        else
        {
            PlayerPrefsX.SetInt("Sound", 1);
            Sound = true;
            AdsBackground.clip = MainBgSound;
            AdsBackground.Play();
            SoundButton.GetComponent<Renderer>().sharedMaterial.mainTexture = SoundOn;
            PRIDALINPromotionExtraConfig.Instance.SetConfig(SelectBtnClick, 1);
        }
        PlayerPrefsX.Save();
    }
    /// <summary>
    /// The clip is swapped even while Sound is off, but SoundOnOff sets MainBgSound again when
    /// sound is turned on.
    /// </summary>
    public void PlayAreaBackground() {        
        AdsBackground.clip = PlayBgSound;
        if(Sound)
            AdsBackground.Play();
    }
    public void MainAreaBackground() {
        AdsBackground.clip = MainBgSound;
        if (Sound)
            AdsBackground.Play();
    }
    /// <summary>
    /// Pauses the music and, if sound is on, plays BallBounce2 at once and then every 0.5 s until
    /// cancelDrebal runs. Each call adds another repeat, and cancelDrebal stops all of them.
    /// </summary>
    public void BallDrebalBackground() {
        AdsBackground.Pause();
        if (Sound) InvokeRepeating("DerbalingmusicEffect", 0.0f, 0.5f); 
    }
    public void MakeVibration() {
        if(Vibration)
            Handheld.Vibrate();
    }
    /// <summary>
    /// Stores the slider rates without calling PlayerPrefsX.Save.
    /// </summary>
    public void SaveVolume() {
        PlayerPrefsX.SetFloat("MusicEffect", MusicEffect.Rate);
        PlayerPrefsX.SetFloat("SoundEffect", SoundEffect.Rate);

    }
    /// <summary>
    /// The stored value is the inverse of the flag: 1 when vibration is off and 0 when it is on.
    /// </summary>
    public void ChangeVibrate() {
        if (Vibration)
        {
            Vibration = false;
            VibrationColor.a = 0.7f;
            VibrationButton.GetComponent<Renderer>().material.color = VibrationColor;
            PlayerPrefsX.SetInt("Vibration", 1);
        }
        else {
            Vibration = true;
            VibrationColor.a = 1f;
            VibrationButton.GetComponent<Renderer>().material.color = VibrationColor;
            PlayerPrefsX.SetInt("Vibration", 0);
        }
    }
    /// <summary>
    /// Restores the first-launch defaults for the sliders and vibration: rates 0.9, x 0.45, volumes
    /// 1 and vibration on. The Sound flag is left as it is.
    /// </summary>
    public void ResetAllData() {
        PlayerPrefsX.SetFloat("MusicEffect", 0.9f);
        PlayerPrefsX.SetFloat("SoundEffect", 0.9f);
        MusicEffect.Rate = 0.9f;
        SoundEffect.Rate = 0.9f;
        Vibration = true;
        VibrationColor.a = 1f;
        VibrationButton.GetComponent<Renderer>().material.color = VibrationColor;
        PlayerPrefsX.SetInt("Vibration", 0);

        MusicEffect.GetComponent<Renderer>().material.SetFloat("_CutOff", -0.1f);
        Vector3 pos = MusicEffect._trans.localPosition;
        MusicEffect._trans.localPosition = new Vector3(0.45f, pos.y, pos.z);
        SoundEffect.GetComponent<Renderer>().material.SetFloat("_CutOff", -0.1f);
        pos = SoundEffect._trans.localPosition;
        SoundEffect._trans.localPosition = new Vector3(0.45f, pos.y, pos.z);
        MusicEffect.MusicSource.volume = 1;
        SoundEffect.MusicSource.volume = 1;
    }
    public void cancelDrebal() {
        CancelInvoke("DerbalingmusicEffect");
    }
    void DerbalingmusicEffect() {
        OtherSound.PlayOneShot(BallBounce2);
    }
    /// <summary>
    /// Runs 0.5 s after Awake and sets each slider's x to its rate minus 0.45. A rate of exactly 1
    /// is treated as 0.9, so x never exceeds 0.45.
    /// </summary>
    IEnumerator LateReposition(float MusicRate, float SoundRate)
    {
        yield return new WaitForSeconds(0.5f);
        Vector3 v3 = MusicEffect._trans.localPosition;
        if (MusicRate == 1) MusicRate = 0.9f;
        MusicEffect._trans.localPosition = new Vector3(MusicRate -  0.45f, v3.y, v3.z);
        v3 = SoundEffect._trans.localPosition;
        if (SoundRate == 1) SoundRate = 0.9f;
        SoundEffect._trans.localPosition = new Vector3(SoundRate -  0.45f, v3.y, v3.z);
    }
}
