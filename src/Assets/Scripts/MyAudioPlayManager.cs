/*
 * Plays music and sound effects through two AudioSources that initManager adds to a given
 * GameObject: one looping source for background music and one for one-shot effects. Music clips
 * are loaded once in initManager and chosen by number, while effect clips are loaded from
 * Resources by name on each call. One on/off toggle drives both volumes. initManager must be
 * called before any other method.
 */
using UnityEngine;

public class MyAudioPlayManager
{

    private AudioSource BGMsource;
    private AudioSource SEsource;


    private AudioClip bgmClip1;
    private AudioClip bgmClip2;
    private AudioClip bgmClip3;
    private AudioClip bgmClip4;
    private AudioClip bgmClip5;
    private AudioClip bgmClip6;
    private AudioClip bgmClip7;
    private AudioClip bgmClip8;
    private AudioClip bgmClip9;
    private AudioClip bgmClip10;

    /// <summary>
    /// Number of the track last requested, or 0 when none; playBackMusic compares against it so it
    /// does not restart the same track.
    /// </summary>
    private int playBgmNo;


    private float bgmVolume;
    private float seVolume;

    /// <summary>
    /// Tracks the sound toggle; true means full volume.
    /// </summary>
    private bool bgmFlag;

    public void initManager(GameObject owner)
    {

        BGMsource = owner.AddComponent<AudioSource>();
        BGMsource.loop = true;

        SEsource = owner.AddComponent<AudioSource>();
        SEsource.loop = false;

        bgmClip1 = Resources.Load<AudioClip>("MusicFile/BGM/mybgm3");

        bgmClip2 = Resources.Load<AudioClip>("MusicFile/BGM/mybgm1");

        bgmClip3 = Resources.Load<AudioClip>("MusicFile/BGM/wm1");

        bgmClip4 = Resources.Load<AudioClip>("MusicFile/BGM/mezamasi");

        bgmClip5 = Resources.Load<AudioClip>("MusicFile/BGM/rain_loop");

        bgmClip6 = Resources.Load<AudioClip>("MusicFile/BGM/phone_vib");
        bgmClip7 = Resources.Load<AudioClip>("MusicFile/BGM/15noize");
        bgmClip8 = Resources.Load<AudioClip>("MusicFile/BGM/8_knock");
        bgmClip9 = Resources.Load<AudioClip>("MusicFile/BGM/mybgm2");
        bgmClip10 = Resources.Load<AudioClip>("MusicFile/BGM/mybgm4");

        playBgmNo = 0;

        bgmVolume = 1.0f;
        seVolume = 1.0f;

        bgmFlag = true;
    }

    /// <summary>
    /// A repeat of the current number returns early, so the track keeps playing without a restart.
    /// Otherwise the old track stops, and the new clip is set and played at the current music
    /// volume.
    /// </summary>
    public void playBackMusic(int b_No)
    {
        if (playBgmNo == b_No)
        {
            return;
        }

        playBgmNo = b_No;

        BGMsource.Stop();

        switch (playBgmNo)
        {
            case 1:
                BGMsource.clip = bgmClip1;
                break;
            case 2:
                BGMsource.clip = bgmClip2;
                break;
            case 3:
                BGMsource.clip = bgmClip3;
                break;
            case 4:
                BGMsource.clip = bgmClip4;
                break;

            case 5:
                BGMsource.clip = bgmClip5;
                break;

            case 6:
                BGMsource.clip = bgmClip6;
                break;

            case 7:
                BGMsource.clip = bgmClip7;
                break;

            case 8:
                BGMsource.clip = bgmClip8;
                break;
            case 9:
                BGMsource.clip = bgmClip9;
                break;
            case 10:
                BGMsource.clip = bgmClip10;
                break;
            default:
                break;
        }

        BGMsource.volume = bgmVolume;
        BGMsource.Play();
    }

    public void stopBackMusic()
    {
        BGMsource.Stop();

        // Resetting to 0 lets the next playBackMusic call with the previous number start that
        // track again.
        playBgmNo = 0;
    }

    public void volOnOffChange()
    {
        if (bgmFlag == true)
        {
            bgmFlag = false;
            bgmVolume = 0.0f;
            seVolume = 0.0f;

            // Only the music source is updated at once; the new effect volume takes hold when the
            // next effect sets SEsource.volume.
            BGMsource.volume = bgmVolume;
        }
        else
        {
            bgmFlag = true;
            bgmVolume = 1.0f;
            seVolume = 1.0f;

            BGMsource.volume = bgmVolume;
        }
    }


    public void playSe(int s_No)
    {
        // 0 means no sound. For example, 3 loads MusicFile/EventSe/e_se3.
        if (s_No != 0)
        {
            string clipFile = "MusicFile/EventSe/e_se" + s_No.ToString();
            AudioClip seClip = Resources.Load<AudioClip>(clipFile);
            SEsource.volume = seVolume;
            // PlayOneShot lets effects overlap on the same source instead of cutting each other
            // off.
            SEsource.PlayOneShot(seClip);
        }
    }

    public void playMenuSe(int s_No)
    {
        if (s_No != 0)
        {
            string clipFile = "MusicFile/MenuSe/menu" + s_No.ToString();
            AudioClip seClip = Resources.Load<AudioClip>(clipFile);

            SEsource.volume = seVolume;
            SEsource.PlayOneShot(seClip);
        }
    }

    /// <summary>
    /// Unlike the numbered versions, this has no guard and builds the path straight from the given
    /// name.
    /// </summary>
    public void playNameSe(string s_str)
    {

        string clipFile = "MusicFile/MenuSe/" + s_str;
        AudioClip seClip = Resources.Load<AudioClip>(clipFile);

        SEsource.volume = seVolume;
        SEsource.PlayOneShot(seClip);

    }
}
