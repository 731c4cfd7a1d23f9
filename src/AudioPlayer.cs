/*
 * Keeps one looping music source and one effect source, both added to the GameMode instance's game
 * object, plus a cache of clips loaded from Resources and keyed by name. StartUp must run before
 * the volume and playback calls, because most of them use the sources without a null check.
 * StartUp creates the sources once, preloads a fixed list of clips and starts the level's music.
 * Playback looks clips up by name through GetClip. The save data's on/off flags decide whether
 * music or effects are actually heard.
 */
using UnityEngine;
using System.Collections.Generic;
using GameTBL;


public class AudioPlayer
{
    const string ROOTPATH = "Audio";

    static AudioSource BgmSrc = null;

    static AudioSource SfxSrc = null;

    static AudioClip CurBgmClip = null;

    /// <summary>
    /// Music and effects share this one cache, so a music clip and an effect with the same name
    /// would share one entry, and whichever loads first is kept.
    /// </summary>
    static Dictionary<string, AudioClip> AudioClips = new Dictionary<string, AudioClip>();

    #region Init and Load

    /// <summary>
    /// Can be called again on each level load: the sources are only created when missing and cached
    /// clips are skipped, so a repeat call mainly switches the music.
    /// </summary>
    public static void StartUp(eGameLevel id)
    {
        if (!BgmSrc)
        {
            BgmSrc = GameMode.Inst.gameObject.AddComponent<AudioSource>();
            BgmSrc.volume = 0.5f;
            BgmSrc.loop = true;
        }
        if (!SfxSrc)
        {
            SfxSrc = GameMode.Inst.gameObject.AddComponent<AudioSource>();
            SfxSrc.volume = 0.8f;
            SfxSrc.loop = false;
        }

        #region loading sound
        LoadAudioBgm("Title");
        LoadAudioBgm("Sector1");


        LoadAudioSfx("Change");
        LoadAudioSfx("Charge");
        LoadAudioSfx("Jump");
        LoadAudioSfx("Swing");
        LoadAudioSfx("Projectile");
        LoadAudioSfx("Gold");
        LoadAudioSfx("Gold2");
        LoadAudioSfx("Connect");
        LoadAudioSfx("Alert");
        LoadAudioSfx("Score");
        LoadAudioSfx("Box");
        LoadAudioSfx("Begin");
        LoadAudioSfx("Death");


        LoadAudioSfx("Climbing");
        LoadAudioSfx("Sword");
        LoadAudioSfx("Ring");
        LoadAudioSfx("ShootGun");
        LoadAudioSfx("ShootLaser");
        LoadAudioSfx("ShootFire");
        LoadAudioSfx("Explosion");
        LoadAudioSfx("Buff01");
        LoadAudioSfx("ShieldBlock");
        LoadAudioSfx("TakeDamage");
        LoadAudioSfx("TakeTrap");
        LoadAudioSfx("Timesup");
        LoadAudioSfx("Clear");
        LoadAudioSfx("UiSelect");
        LoadAudioSfx("UiBlockSelect");
        LoadAudioSfx("Present");
        LoadAudioSfx("UiNew");
        #endregion

        // Title starts no music here, while Lobby and Game both play "Sector1"; any other level
        // leaves the current music as it is.
        switch (id)
        {
            case eGameLevel.Title:
                break;
            case eGameLevel.Lobby:
                PlayBgm("Sector1");
                break;
            case eGameLevel.Game:
                PlayBgm("Sector1");
                break;
        }
    }

    static void LoadAudioBgm(List<string> Names)
    {
        for (int i = 0; i < Names.Count; i++)
        {
            LoadAudioBgm(Names[i]);
        }
    }

    static void LoadAudioBgm(string AudioName)
    {
        // A failed load still stores null under the name, so later lookups return null and play
        // calls do nothing for that name.
        if (!AudioClips.ContainsKey(AudioName))
        {
            // For example, "Title" is loaded from the Resources path "Audio/BGM/Title".
            AudioClips[AudioName] = Resources.Load<AudioClip>(string.Format("{0}/BGM/{1}", ROOTPATH, AudioName));
        }
    }

    static void LoadAudioSfx(List<string> Names)
    {
        for (int i = 0; i < Names.Count; i++)
        {
            LoadAudioSfx(Names[i]);
        }
    }

    static void LoadAudioSfx(string AudioName)
    {
        if (!AudioClips.ContainsKey(AudioName))
        {
            AudioClips[AudioName] = Resources.Load<AudioClip>(string.Format("{0}/SFX/{1}", ROOTPATH, AudioName));
        }
    }
    #endregion

    #region Volume

    /// <summary>
    /// Set volume of background music.
    /// </summary>
    public static void SetBgmVolume(float Vol)
    {
        BgmSrc.volume = Vol;
    }

    /// <summary>
    /// Set volume of sound effect.
    /// </summary>
    public static void SetSfxVolume(float Vol)
    {
        SfxSrc.volume = Vol;
    }
    #endregion

    // Pause and Play Sounds

    public static AudioClip GetClip(string _name)
    {
        if (AudioClips.ContainsKey(_name))
        {
            return AudioClips[_name];
        }
        return null;
    }

    public static void PauseBgm(bool bPause = true)
    {
        if (BgmSrc == null)
            return;

        if (bPause)
        {
            BgmSrc.Pause();
        }
        else
        {
            BgmSrc.UnPause();

        }
    }

    /// <summary>
    /// Replays the last clip passed to PlayBgm, even one that was not started because music was
    /// off, so music can resume once the setting is turned back on.
    /// </summary>
    public static void PlayCurruntBgm()
    {
        PlayBgm(AudioPlayer.CurBgmClip);
    }

    public static void PlayBgm(string Name)
    {
        PlayBgm(GetClip(Name));
    }

    public static void PlayBgm(AudioClip Clip)
    {
        if (Clip && GameClient.SaveData.BGM_ONOFF)
        {
            // Restarting only when the source is idle or holds a different clip keeps a repeated
            // request from jumping the same track back to its start.
            if (!BgmSrc.isPlaying || BgmSrc.clip != Clip)
            {
                BgmSrc.clip = Clip;
                BgmSrc.Play();
            }
        }
        // Stored even when the clip is null or music is off, so PlayCurruntBgm always follows the
        // most recent request.
        AudioPlayer.CurBgmClip = Clip;
    }

    public static void StopBgm()
    {
        if (BgmSrc.isPlaying) BgmSrc.Stop();
    }

    public static void PlaySfx(string Name)
    {
        AudioClip tmpClip = GetClip(Name);

        if (tmpClip && GameClient.SaveData.SFX_ONOFF)
        {
            // PlayOneShot lets several effects overlap on the single effect source without cutting
            // each other off.
            SfxSrc.PlayOneShot(tmpClip);
        }

    }

    public static void PlaySfxAtPoint(string Name, Vector3 vPos, float volumeScale = 1.0f)
    {
        AudioClip tmpClip = GetClip(Name);

        if (tmpClip && GameClient.SaveData.SFX_ONOFF)
        {
            Camera CurCamera = Camera.main;
            float tmpDist = 0;

            if (CurCamera != null)
            {
                tmpDist = Vector3.Distance(CurCamera.transform.position, vPos);
            }

            // Sounds more than 5 units from the main camera are dropped; with no main camera the
            // distance stays 0 and the sound always plays.
            if (tmpDist > 5)
            {
                return;
            }

            Vector3 Pos = vPos;
            // The point is moved back along z by its distance, e.g. a sound 3 units away at z = 0
            // plays at z = -3.
            Pos.z -= tmpDist;

            // PlayClipAtPoint creates a temporary source at that point and removes it once the
            // clip ends.
            AudioSource.PlayClipAtPoint(tmpClip, Pos, volumeScale);
        }
    }


}
