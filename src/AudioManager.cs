/*
 * Plays and stops sounds from a serialized list of AudioSources through static calls on the single
 * scene instance, using the Audio enum's integer value as the list index. Play and Stop go
 * straight to the private helpers, while PlayLoop first refuses a source that is already playing.
 * The instance remembers the source routed to the BGM mixer group, so starting a different BGM
 * source stops the previous one. Every call returns null when the instance or list is missing or
 * empty, or when the indexed slot is null.
 */
using UnityEngine;
using UnityEngine.Audio;
using System.Collections.Generic;

/// <summary>
/// AudioManager
/// </summary>
public class AudioManager : SingletonMonoBehaviour<AudioManager> {
    public const string BgmNumberSave = "BgmNumberSave";

    /// <summary>
    /// Stored in PlayerPrefs under BgmNumberSave, so it persists between runs, and it reads 0 when
    /// nothing has been saved yet.
    /// </summary>
    public static int BgmNumber {
        get { return PlayerPrefs.GetInt(BgmNumberSave); }
        set { PlayerPrefs.SetInt(BgmNumberSave, value); }
    }

    [SerializeField]
    private List<AudioSource> audioSourceList;

    [SerializeField]
    private AudioMixer mixer;

    [SerializeField]
    private AudioMixerGroup mixerMaster;
    [SerializeField]
    private AudioMixerGroup mixerBgmGroup;
    [SerializeField]
    private AudioMixerGroup mixerSeGroup;
    [SerializeField]
    private AudioMixerGroup mixerVoiceGroup;

    /// <summary>
    /// Holds the BGM-group source most recently played, and is cleared when that same source is
    /// stopped.
    /// </summary>
    private AudioSource playingBgmAudioSource;

    public static AudioSource Play(Audio name) {
        return AudioSourcePlay((int)name);
    }
    public static AudioSource PlayLoop(Audio name) {
        List<AudioSource> list = AudioSourceList;
        // List が空なら return
        if (list == null) {
            return null;
        }
        // リスト内が空なら return
        if (list[(int)name] == null) {
            return null;
        }
        // 再生中なら return
        if (list[(int)name].isPlaying) {
            return null;
        }
        return AudioSourcePlay((int)name);
    }
    public static AudioSource Stop(Audio name) {
        return AudioSourceStop((int)name);
    }


    private static AudioSource AudioSourcePlay(int num) {
        List<AudioSource> list = AudioSourceList;
        // List が空なら return
        if (list == null) {
            return null;
        }
        // リスト内が空なら return
        if (list[num] == null) {
            return null;
        }
        // 再生中のBGMと再生しようとしている音が異なるなら
        if (Instance.playingBgmAudioSource != list[num]) {
            list[num].Play();
            // 再生しようとしている音が BGM なら以前のBGMを止め、次の BGM の再生を開始
            if (list[num].outputAudioMixerGroup == Instance.mixerBgmGroup 
            &&  Instance.playingBgmAudioSource != null) {
                Instance.playingBgmAudioSource.Stop();
            }
            list[num].Play();
        }

        // 再生しようとしている音が BGM なら
        if (list[num].outputAudioMixerGroup == Instance.mixerBgmGroup) {
            Instance.playingBgmAudioSource = list[num];
        }

        return list[num];
    }

    private static AudioSource AudioSourceStop(int num) {
        List<AudioSource> list = AudioSourceList;
        // List が空なら return
        if (list == null) {
            return null;
        }
        // リスト内が空なら return
        if (list[num] == null) {
            return null;
        }

        list[num].Stop();
        // The record is cleared only when the stopped source is the current BGM, so stopping a
        // sound effect leaves the BGM record as it is.
        if (Instance.playingBgmAudioSource == list[num]) {
            Instance.playingBgmAudioSource = null;
        }

        return list[num];
    }

    public static List<AudioSource> AudioSourceList {
        get {
            // Returns null rather than an empty list, so the callers above need only a null check
            // before indexing.
            if (Instance == null || Instance.audioSourceList == null || Instance.audioSourceList.Count <= 0) {
                return null;
            }
            return Instance.audioSourceList;
        }
    }

}
