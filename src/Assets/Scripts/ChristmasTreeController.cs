/*
 * Controls the tree object's music, its delayed voice clip and its snowfall. StartController sets
 * up for a newly found marker, ResumeController plays and StopController pauses. ResumeController
 * starts PlayVoiceDelay, which lowers the music while the voice plays and raises it again
 * afterwards. isRun keeps repeated resume calls from restarting playback.
 */
using UnityEngine;
using System.Collections;

public class ChristmasTreeController : MonoBehaviour {


    /// <summary>
    /// Indexed by the marker index passed to StartController; a null entry leaves the tree without
    /// a voice.
    /// </summary>
    [SerializeField] AudioClip[] voices;

    [Space]
    [Header("Referencies")]
    [SerializeField] AudioSource musicSource;
    [SerializeField] AudioSource voiceSource;


    [SerializeField] ParticleSystem snowSource;

    bool isRun;

    Coroutine voiceRoutine;


    public void StartController(int i)
    {
        musicSource.Stop();
        voiceSource.clip = null;
        if (voices[i] != null) voiceSource.clip = voices[i];
        
        if (voiceRoutine != null) StopCoroutine(voiceRoutine);

        musicSource.volume = 0.4f;

        snowSource.Stop();

        isRun = false;
    }
    public void StopController()
    {
        musicSource.Pause();
        voiceSource.Pause();

        if (voiceRoutine != null) StopCoroutine(voiceRoutine);

        musicSource.volume = 1;

        isRun = false;
    }
    public void ResumeController()
    {

		// ObjectLoader_AR calls this every frame while a marker stays tracked, so this guard makes
		// it act once per run.
		if (isRun) {

			return;
		}
			

        musicSource.Play();


        if (voiceSource.clip != null) voiceRoutine = StartCoroutine(PlayVoiceDelay());

        snowSource.Play();

        isRun = true;
    }

    IEnumerator PlayVoiceDelay()
    {

        yield return new WaitForSeconds(10);

        voiceSource.Play();

        // Clamp lands exactly on 0.1, so the exact comparison ends the loop; at 0.2 per second,
        // the fade from 0.4 takes about 1.5 seconds.
        while (musicSource.volume != 0.1f)
        {
            musicSource.volume = Mathf.Clamp(musicSource.volume - Time.deltaTime * 0.2f, 0.1f, 0.4f);
            yield return null;
        }



        yield return new WaitForSeconds(7);

        while(musicSource.volume != 0.4f){

            musicSource.volume = Mathf.Clamp(musicSource.volume + Time.deltaTime * 0.2f, 0.1f, 0.4f);
            yield return null;
        }

    }

}
