/*
 * Plays one clip per call at a scheduled DSP time and shapes it with an attack-sustain-release
 * envelope applied sample by sample on the audio thread. Play resets the shared envelope and sets
 * a frame countdown so the envelope starts when PlayScheduled does. Awake must run before Play to
 * cache the AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;           // Required for AudioMixerGroup


public class voice : MonoBehaviour
{
    private readonly envelope _envelope = new envelope();
    private AudioSource _audioSource;
    private uint _samplesUntilEnvelopeTrigger;
    public AudioClip[] audioClips = new AudioClip[25];
    public AudioMixerGroup kickOutput;
    public AudioMixerGroup snareOutput;
    public AudioMixerGroup hihatOutput;
    public AudioMixerGroup rideOutput;
    public AudioMixerGroup synthOutput1;
    public AudioMixerGroup synthOutput2;
    public AudioMixerGroup masterOutput;

    public void Play(int clipId, float volume, float pitch, bool loop, double startTime, double attackTime, double sustainTime, double releaseTime, bool filter, float filterFrequency, float filterResonance, float filterEnvelopeAmount, float filterDecay, float filterLfoSpeed, float filterLfoAmount, int output)
    {
        // The envelope's sustain is the time left after the attack, and it is zero if the attack
        // is as long or longer: attack 0.1, sustain 0.5 gives 0.4.
        sustainTime = !(sustainTime > attackTime) ? 0.0 : sustainTime - attackTime;
        _envelope.Reset(attackTime, sustainTime, releaseTime, AudioSettings.outputSampleRate);

        // A start time already passed gives zero delay, so the envelope starts at once.
        var delay = !(startTime > AudioSettings.dspTime) ? 0.0 : startTime - AudioSettings.dspTime;
        // The delay becomes a frame count: 0.25 s at 48000 Hz gives 12000.
        _samplesUntilEnvelopeTrigger = (uint)(delay * AudioSettings.outputSampleRate);

        GetComponent<AudioLowPassFilter>().enabled = filter;
        // The cutoff is computed once per call: base plus an oscillator term between 0 and
        // filterLfoAmount, plus a term that eases from filterEnvelopeAmount to 0.01 as the source
        // time times filterDecay reaches 1.
        GetComponent<AudioLowPassFilter>().cutoffFrequency = filterFrequency
            + ((Mathf.Sin(Time.time * filterLfoSpeed)*0.5f)+0.5f)*filterLfoAmount
            + Mathf.Lerp(filterEnvelopeAmount, 0.01f, _audioSource.time * filterDecay); // decay
        GetComponent<AudioLowPassFilter>().lowpassResonanceQ = filterResonance;

        // Values outside 0 to 5 keep the previous mixer group.
        if (output == 0) 
        {
          GetComponent<AudioSource>().outputAudioMixerGroup = kickOutput;
        }

        if (output == 1) 
        {
          GetComponent<AudioSource>().outputAudioMixerGroup = snareOutput;
        }

        if (output == 2) 
        {
          GetComponent<AudioSource>().outputAudioMixerGroup = hihatOutput;
        }

        if (output == 3) 
        {
          GetComponent<AudioSource>().outputAudioMixerGroup = rideOutput;
        }

        if (output == 4) 
        {
          GetComponent<AudioSource>().outputAudioMixerGroup = synthOutput1;
        }

        if (output == 5) 
        {
          GetComponent<AudioSource>().outputAudioMixerGroup = synthOutput2;
        }
        

        _audioSource.loop = loop;
        _audioSource.volume = volume;
        _audioSource.pitch = pitch;
        // clipId must be a valid index into audioClips.
        _audioSource.clip = audioClips[clipId];
        _audioSource.PlayScheduled(startTime);
    }

    private void Awake()
    {
        _audioSource = GetComponent<AudioSource>();
    }

    private void OnAudioFilterRead(float[] buffer, int numChannels)
    {
        for (var i = 0; i < buffer.Length; i += numChannels)
        {
            double envelopeValue = 0;
            // Frames before the trigger get zero gain, so they are silent.
            if (_samplesUntilEnvelopeTrigger == 0)
            {
                envelopeValue = _envelope.GetLevel();
            }
            else --_samplesUntilEnvelopeTrigger;

            for (var j = 0; j < numChannels; ++j)
            {
                // Every channel in the frame gets the same gain.
                buffer[i + j] *= (float) envelopeValue;
            }
        }
    }
}
