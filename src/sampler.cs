/*
 * Runs a self-playing step sequencer for six tracks: four sampled drum tracks and two synth lines
 * with two oscillators each, all timed on the audio DSP clock. Awake builds a pool of voice
 * objects. Start wires the UI, then simulates clicks on the six randomize buttons, so every
 * pattern and sound parameter is filled before the first step plays two seconds later. Each frame,
 * Update looks 0.2 s ahead; when a step falls due, it hands each unmuted track's note, with a
 * start time, to one of that track's voices. Slower clocks let automata mode re-randomize tracks,
 * flip mutes and switch the low effect. ButtonClicked holds the per-track randomizing logic plus
 * the tempo and screen-saver changes, and the helpers at the end write exposed AudioMixer
 * parameters.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.SocialPlatforms;

public class sampler : MonoBehaviour
{
    /// <summary>
    /// Set by the lock button or by the idle counter, and cleared only by the unlock button; Update
    /// reads it every frame to fade the cover image and show or hide the panel.
    /// </summary>
    private bool screenSaver;
    /// <summary>
    /// Counts frames since the last primary mouse press; when it reaches exactly 3600 the screen
    /// saver turns on, e.g. after one minute at 60 frames per second.
    /// </summary>
    int autoScreenCounter;
    
    /// <summary>
    /// Size of the voice pool. Playback addresses fixed indices 0 to 15 (two voices per drum track,
    /// four per synth track), so the pool has to hold all 16.
    /// </summary>
    [SerializeField]
    [Range(1, 16)]
    private int _numVoices = 16;
    
    public GameObject screenSaverPanel;
    
    // Must assign this references
    [SerializeField]
    private AudioClip _audioClip;
    [SerializeField]
    private voice _samplerVoicePrefab;

    // sampler voices
    private voice[] _samplerVoices;
    /// <summary>
    /// Per-track counters whose parity picks which voice of a track's pair plays the next note; the
    /// other voice of the pair gets an end time, so the previous note stops when the new one
    /// starts.
    /// </summary>
    private int _nextVoiceIndex1;
    private int _nextVoiceIndex2;
    private int _nextVoiceIndex3;
    private int _nextVoiceIndex4;
    private int _nextVoiceIndex5;
    private int _nextVoiceIndex6;
    private int _nextVoiceIndex7;
    private int _nextVoiceIndex8;


    // dsp time for timing
    double nextEventTime1;
    /// <summary>
    /// DSP times when the next sequencer step (1), automata re-randomize (3), mute shuffle (4) and
    /// low decision (5) are due. Each advances by one interval after firing, so the clocks stay on
    /// the beat grid instead of drifting with frame time.
    /// </summary>
    double nextEventTime2;
    double nextEventTime3;
    double nextEventTime4;
    double nextEventTime5;
    
    /// <summary>
    /// Tempo in beats per minute; buttons 7 and 8 keep it between 80 and 200. A change alters the
    /// step interval from the next step on, but the delay times change only when track 5 or 6 is
    /// re-randomized.
    /// </summary>
    private float bpm = 130f;
    
    /// <summary>
    /// Interval lengths in beats. A value of 0.25 gives a sixteenth-note step, 60/130 × 0.25 ≈
    /// 0.115 s at 130 bpm; the 32-beat clocks fire about every 14.8 s and the 16-beat clock about
    /// every 7.4 s.
    /// </summary>
    float numBeatsPerSegment1 = 0.25f;
    float numBeatsPerSegment2 = 1f;
    float numBeatsPerSegment3 = 32f;
    float numBeatsPerSegment4 = 32f;
    float numBeatsPerSegment5 = 16f;

    public Text tempo;
    public Image fadein;
    
    /// <summary>
    /// Semitone offsets of a major scale across five octaves (36 entries, 0 to 60); synth note
    /// values index into it, so every note stays in the key.
    /// </summary>
    public int[] scale1 = new int[] { 0, 2, 4, 5, 7, 9, 11, 12, 14, 16, 17, 19, 21, 23, 24, 26, 28, 29, 31, 33, 35, 36, 38, 40, 41, 43, 45, 47, 48, 50, 52, 53, 55, 57, 59, 60 };

    int randomScale;

    /// <summary>
    /// After Start this refers to the same array as scale1, so edits through either name show in
    /// both.
    /// </summary>
    public int[] scale;
    
    //Transpose value (the value to start music on)
    int transpose1 = -12;
    /// <summary>
    /// transpose1 drops track 5 by an octave; transpose2 keeps its default 0, so track 6 plays at
    /// scale pitch.
    /// </summary>
    int transpose2;

    int noteAmount1;
    int noteAmount3;
    int noteAmount4;

    /// <summary>
    /// Chooses one of three hi-hat pattern shapes in ButtonClicked(3).
    /// </summary>
    int hihatAmount;
    
    /// <summary>
    /// Exclusive upper bounds for synth note values: track 5 draws 0–7 and track 6 draws 0–15, both
    /// well inside the 36-entry scale.
    /// </summary>
    int noteMax5 = 8;
    int noteMax6 = 16;

    /// <summary>
    /// Percent chance that a cell of track 2, 5 or 6 gets a random value on re-randomize. The test
    /// noteAmount &gt; Range(0, 100) passes for draws 0–29, which is 30 of 100.
    /// </summary>
    int noteAmount2 = 30;
    int noteAmount5 = 30;
    int noteAmount6 = 30;

    /// <summary>
    /// Follows automataToggle only once ToggleValueChanged runs; until then it keeps its serialized
    /// value.
    /// </summary>
    public bool automata;
    public bool high;
    public bool low;
    
    /// <summary>
    /// Steps through 1, 2, 3, 0 on the 32-beat clock and so selects which tracks get re-randomized.
    /// </summary>
    public int automataEvent;

    float envelope1;
    float envelope2;
    float envelope3;
    float envelope4;
    float envelope5;
    float envelope6;

    /// <summary>
    /// Envelope settings are passed straight to voice.Play. For tracks 1–4 the filter and LFO
    /// fields below are never assigned here, so those arguments stay 0.
    /// </summary>
    float attack1;
    float sustain1;
    float release1;
    
    float attack2;
    float sustain2;
    float release2;

    float attack3;
    float sustain3;
    float release3;
    float release3_2;

    float attack4;
    float sustain4;
    float release4;

    float attack5;
    float sustain5;
    float release5;

    float attack6;
    float sustain6;
    float release6;

    int attackSwitch5;
    int attackSwitch6;
    
    float cutoff1;
    float resonance1;
    float envelopeFilterAmount1;
    float filterDecay1;
    float lfoFrequency1;
    float lfoAmount1;
    float delayTime1;
    float delayFeedback1;

    float cutoff2;
    float resonance2;
    float envelopeFilterAmount2;
    float filterDecay2;
    float lfoFrequency2;
    float lfoAmount2;
    float delayTime2;
    float delayFeedback2;

    float cutoff3;
    float resonance3;
    float envelopeFilterAmount3;
    float filterDecay3;
    float lfoFrequency3;
    float lfoAmount3;
    float delayTime3;
    float delayFeedback3;
    
    float cutoff4;
    float resonance4;
    float envelopeFilterAmount4;
    float filterDecay4;
    float lfoFrequency4;
    float lfoAmount4;
    float delayTime4;
    float delayFeedback4;
    
    float cutoff5;
    float resonance5;
    float envelopeFilterAmount5;
    float filterDecay5;
    float lfoFrequency5;
    float lfoAmount5;
    float delayTime5;
    float delayFeedback5;

    float cutoff6;
    float resonance6;
    float envelopeFilterAmount6;
    float filterDecay6;
    float lfoFrequency6;
    float lfoAmount6;
    float delayTime6;
    float delayFeedback6;

    /// <summary>
    /// Second argument passed to the second-oscillator voice of each synth track: 0–0.2 for track 5
    /// and 0–0.1 for track 6.
    /// </summary>
    float osc2Mix5;
    float osc2Mix6;

    float filterTrigger1;
    float filterTrigger2;
    float filterTrigger3;
    float filterTrigger4;
    float filterTrigger5;
    float filterTrigger6;

    /// <summary>
    /// Current step positions. step1 drives tracks 1, 3 and 4, step2 drives track 2, and step5 and
    /// step6 drive the synth tracks; each wraps to 0 on reaching its lastStep.
    /// </summary>
    public int step1;
    public int step2;
    public int step3;
    public int step4;
    
    public int step1_2;
    public int step2_2;
    public int step3_2;
    public int step4_2;
    
    public int step5;
    public int step6;

    public int step5_2;
    public int step6_2;
    
    /// <summary>
    /// Loop lengths. lastStep1 holds a code of 0, 1 or 2 that Update turns into 8, 12 or 16 steps;
    /// the others are step counts set directly by the randomize buttons.
    /// </summary>
    int lastStep1;
    int lastStep2;
    int lastStep3;
    int lastStep4;
    int lastStep5;
    int lastStep6;

    /// <summary>
    /// First argument of voice.Play, each drawn from its own range: kick 0–8, snare 9, hi-hat
    /// 12–17, ride 18–20.
    /// </summary>
    int randomKick;
    int randomSnare;
    int randomHihat;
    int randomRide;
    
    /// <summary>
    /// Playback rates. Drum pitches are drawn once per randomize; synth pitches are recomputed for
    /// each note from the scale.
    /// </summary>
    float pitch1;
    float pitch2;
    float pitch3;
    float pitch4;
    float pitch5;
    float pitch6;
    
    float pitch5_2;
    float pitch6_2;

    /// <summary>
    /// First Play argument for the four synth voices, each 21 or 22.
    /// </summary>
    int randomOscilator1;
    int randomOscilator2;
    int randomOscilator3;
    int randomOscilator4;

    /// <summary>
    /// Added to the second oscillator's rate ratio rather than in semitones, e.g. a ratio of 1 plus
    /// 0.3 gives 1.3.
    /// </summary>
    float osc2Detune5_2;
    float osc2Detune6_2;

    public Button buttonMain;
    public Button faster;
    public Button slower;
    public Button button1;
    public Button button2;
    public Button button3;
    public Button button4;
    public Button button5;
    public Button button6;
    public Button screenSaverLock;
    public Button screenSaverButton;

    public Toggle automataToggle;
    public Toggle lowToggle;
    public Toggle mute1;
    public Toggle mute2;
    public Toggle mute3;
    public Toggle mute4;
    public Toggle mute5;
    public Toggle mute6;

    /// <summary>
    /// Step patterns of 32 cells each, allocated in Start. A cell of 0 is silent. For drums, 1 and
    /// 2 select the two values passed as Play's second argument; for synths, any value above 0
    /// indexes scale.
    /// </summary>
    public int[] sequence1;
    public int[] sequence2;
    public int[] sequence3;
    public int[] sequence4;
    public int[] sequence5;
    public int[] sequence6;

    public AudioClip kick1;
    public AudioClip kick2;
    public AudioClip kick3;
    public AudioClip kick4;
    public AudioClip kick5;
    public AudioClip kick6;
    public AudioClip kick7;
    public AudioClip kick8;
    public AudioClip kick9;
    public AudioClip snare1;
    public AudioClip snare2;
    public AudioClip snare3;
    public AudioClip hihat1;
    public AudioClip hihat2;
    public AudioClip hihat3;
    public AudioClip hihat4;
    public AudioClip hihat5;
    public AudioClip ride1;
    public AudioClip ride2;
    public AudioClip ride3;
    public AudioClip square1;
    public AudioClip sawtoothUp1;
    public AudioClip sawtoothDown1;
    public AudioClip sine1;
    public AudioClip triangle1;

    /// <summary>
    /// Receives the exposed parameters delayTime5, delayFeedback5, delayTime6, delayFeedback6 and
    /// low from the helper methods.
    /// </summary>
    public AudioMixer masterMixer;

    public float setlow;

    private void Awake()
    {
        // sampler voices
        _samplerVoices = new voice[_numVoices];
        // Runs in Awake, before Start, so the simulated randomize clicks and the first scheduled
        // step find every voice in place. Each voice is parented to this object at its local
        // origin.
        for (int i = 0; i < _numVoices; ++i)
        {
            voice voice = Instantiate(_samplerVoicePrefab);
            voice.transform.parent = transform;
            voice.transform.localPosition = Vector3.zero;
            _samplerVoices[i] = voice;
        }

        _nextVoiceIndex1 = 0;
        _nextVoiceIndex2 = 0;
        _nextVoiceIndex3 = 0;
        _nextVoiceIndex4 = 0;
        _nextVoiceIndex5 = 0;
        _nextVoiceIndex6 = 0;
        _nextVoiceIndex7 = 0;
        _nextVoiceIndex8 = 0;
    }

    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        
        // Fades the cover image's alpha to 0 over three seconds of scaled time.
        fadein.CrossFadeAlpha(0f, 3f, false);

        // These assignments run before any listener is registered. They set the UI state (automata
        // on, tracks 2 and 4 muted) without calling ToggleValueChanged.
        automataToggle.GetComponent<Toggle>().isOn = true;
        mute2.GetComponent<Toggle>().isOn = true;
        mute4.GetComponent<Toggle>().isOn = true;

        scale = new int[scale1.Length];
        scale = scale1;
        
        // All patterns share one length of 32, which the randomize loops and the largest loop
        // length of 16 stay within.
        sequence1 = new int[32];
        sequence2 = new int[32];
        sequence3 = new int[32];
        sequence4 = new int[32];
        sequence5 = new int[32];
        sequence6 = new int[32];
        
        //MAIN
        
        buttonMain.onClick.AddListener(delegate
        {
            // Each button passes a fixed code to ButtonClicked: 0 main, 1–6 randomize one track, 7
            // and 8 tempo, 9 and 10 screen saver.
            ButtonClicked(0);
        });
        
        //Randomizer
        button1.onClick.AddListener(delegate
        {
            ButtonClicked(1);
        });
        button2.onClick.AddListener(delegate
        {
            ButtonClicked(2);
        });
        button3.onClick.AddListener(delegate
        {
            ButtonClicked(3);
        });
        button4.onClick.AddListener(delegate
        {
            ButtonClicked(4);
        });
        button5.onClick.AddListener(delegate
        {
            ButtonClicked(5);
        });
        button6.onClick.AddListener(delegate
        {
            ButtonClicked(6);
        });
        
        //Screensaver
        screenSaverLock.onClick.AddListener(delegate
        {
            ButtonClicked(9);
        });
        screenSaverButton.onClick.AddListener(delegate
        {
            ButtonClicked(10);
        });
        
        //Toggles
        automataToggle.onValueChanged.AddListener((a) =>
        {
            // Every toggle routes through ToggleValueChanged, which re-reads the automata and low
            // toggles. The mute toggles need no handler because Update reads their isOn directly.
            ToggleValueChanged(automataToggle);
        });
        
        //Tempo
        faster.onClick.AddListener(delegate
        {
            ButtonClicked(7);
        });
        slower.onClick.AddListener(delegate
        {
            ButtonClicked(8);
        });
        
        //Low
        lowToggle.onValueChanged.AddListener((a) =>
        {
            ToggleValueChanged(lowToggle);
        });
        
        //Mute
        mute1.onValueChanged.AddListener((a) =>
        {
            ToggleValueChanged(mute1);
        });
        mute2.onValueChanged.AddListener((a) =>
        {
            ToggleValueChanged(mute2);
        });
        mute3.onValueChanged.AddListener((a) =>
        {
            ToggleValueChanged(mute3);
        });
        mute4.onValueChanged.AddListener((a) =>
        {
            ToggleValueChanged(mute4);
        });
        mute5.onValueChanged.AddListener((a) =>
        {
            ToggleValueChanged(mute5);
        });
        mute6.onValueChanged.AddListener((a) =>
        {
            ToggleValueChanged(mute6);
        });
        
        // Submitting a button invokes its onClick as a real click would. This fills all six
        // tracks' patterns, loop lengths and sound settings before playback starts; without it
        // every pattern would stay all zeros.
        button1.Select ();
        ExecuteEvents.Execute(button1.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
        button2.Select ();
        ExecuteEvents.Execute(button2.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
        button3.Select ();
        ExecuteEvents.Execute(button3.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
        button4.Select ();
        ExecuteEvents.Execute(button4.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
        button5.Select ();
        ExecuteEvents.Execute(button5.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
	    button6.Select ();
	    ExecuteEvents.Execute(button6.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
	    
	    // Clears the selection so no randomize button stays highlighted after the simulated
	    // clicks.
	    EventSystem.current.SetSelectedGameObject (null);

        // seed and next event time
        nextEventTime1 = AudioSettings.dspTime + 2.0f;
        // All clocks start two seconds ahead on the DSP clock, which gives setup time to finish
        // before the first scheduled note.
        nextEventTime2 = AudioSettings.dspTime + 2.0f;
        nextEventTime3 = AudioSettings.dspTime + 2.0f;
        nextEventTime4 = AudioSettings.dspTime + 2.0f;
        nextEventTime5 = AudioSettings.dspTime + 2.0f;
        
        // Range(2, 3) with int arguments excludes the upper bound and so returns 2, which Update
        // maps to a 16-step loop.
        lastStep1 = UnityEngine.Random.Range(2, 3);
    }
    
    void Update()
    {
        //SCREEN
        
        tempo.text = "TECHNOMATA / techno music automata / calvinex 2019 / " + bpm + " bpm";

        // Maps the loop-length code to a step count: 0 → 8, 1 → 12, 2 → 16. A value already
        // mapped, such as 16, matches none of the tests, so running this every frame leaves it
        // unchanged.
        if (lastStep1 == 0)
        {
            lastStep1 = 8;
        }
        
        if (lastStep1 == 1)
        {
            lastStep1 = 12;
        }
            
        if (lastStep1 == 2)
        {
            lastStep1 = 16;
        }
        
        
        // if time is within 1/5 second from nextEventTime
        double time = AudioSettings.dspTime;
        
        // Lookahead scheduling: a step is handled once the DSP clock is within 0.2 s of it, and
        // notes start at nextEventTime1 rather than now, so their timing does not depend on frame
        // timing. Only one step is handled per frame.
        if (time + 0.2f > nextEventTime1)
        {   
            //STEPS
            
            step1++;
            
            // Every step counter wraps to 0 on reaching its loop length, so it only indexes cells
            // below lastStep.
            if (step1 >= lastStep1)
            {
                step1 = 0;
            }

            step2++;

            if (step2 >= lastStep2)
            {
                step2 = 0;
            }
            
            if (!mute1.isOn)
            {
                // Values 1 and 2 differ only in Play's second argument, 0.5 versus 1 for the kick.
                if (sequence1[step1] == 1)
                {
                    // Example: when _nextVoiceIndex1 becomes 5, voice 5 % 2 = 1 plays and voice (1
                    // + 5) % 2 = 0 is told to end at the same DSP time, so a kick is cut off by
                    // the next one.
                    _nextVoiceIndex1++;
                    _samplerVoices[(1 + _nextVoiceIndex1) % 2].GetComponent<AudioSource>().SetScheduledEndTime(nextEventTime1);
                    _samplerVoices[(_nextVoiceIndex1) % 2].GetComponent<voice>().Play(randomKick, 0.5f, pitch1, false, nextEventTime1, attack1, sustain1, release1, false, cutoff1, resonance1, envelopeFilterAmount1, filterDecay1, lfoFrequency1, lfoAmount1, 0);
                }
                
                if (sequence1[step1] == 2)
                {
                    _nextVoiceIndex1++;
                    _samplerVoices[(1 + _nextVoiceIndex1) % 2].GetComponent<AudioSource>().SetScheduledEndTime(nextEventTime1);
                    _samplerVoices[(_nextVoiceIndex1) % 2].GetComponent<voice>().Play(randomKick, 1f, pitch1, false, nextEventTime1, attack1, sustain1, release1, false, cutoff1, resonance1, envelopeFilterAmount1, filterDecay1, lfoFrequency1, lfoAmount1, 0);
                }
            }

            if (!mute2.isOn)
            {
                // Track 2 follows its own counter step2. Its loop of lastStep2 steps can run
                // against the 16-step kick loop, e.g. a 5-step snare lines up with the kick again
                // every 80 steps.
                if (sequence2[step2] == 1)
                {
                    _nextVoiceIndex2++;
                    _samplerVoices[2 + (1 + _nextVoiceIndex2) % 2].GetComponent<AudioSource>().SetScheduledEndTime(nextEventTime1);
                    _samplerVoices[2 + (_nextVoiceIndex2) % 2].GetComponent<voice>().Play(randomSnare, 0.1f, pitch2, false, nextEventTime1, attack2, sustain2, release2, false, cutoff2, resonance2, envelopeFilterAmount2, filterDecay2, lfoFrequency2, lfoAmount2, 1);
                }

                if (sequence2[step2] == 2)
                {
                    _nextVoiceIndex2++;
                    _samplerVoices[2 + (1 + _nextVoiceIndex2) % 2].GetComponent<AudioSource>().SetScheduledEndTime(nextEventTime1);
                    _samplerVoices[2 + (_nextVoiceIndex2) % 2].GetComponent<voice>().Play(randomSnare, 0.2f, pitch2, false, nextEventTime1, attack2, sustain2, release2, false, cutoff2, resonance2, envelopeFilterAmount2, filterDecay2, lfoFrequency2, lfoAmount2, 1);
                }
            }

            if (!mute3.isOn)
            {
                // Hi-hat and ride read their patterns with step1, so they share the kick's loop
                // length.
                if (sequence3[step1] == 1)
                {
                    _nextVoiceIndex3++;
                    // Each drum track owns a fixed voice pair in the pool: 0–1 kick, 2–3 snare,
                    // 4–5 hi-hat, 6–7 ride.
                    _samplerVoices[4 + (1 + _nextVoiceIndex3) % 2].GetComponent<AudioSource>().SetScheduledEndTime(nextEventTime1);
                    _samplerVoices[4 + (_nextVoiceIndex3) % 2].GetComponent<voice>().Play(randomHihat, 0.1f, pitch3, false, nextEventTime1, attack3, sustain3, release3, false, cutoff3, resonance3, envelopeFilterAmount3, filterDecay3, lfoFrequency3, lfoAmount3, 2);
                }
                
                if (sequence3[step1] == 2)
                {
                    _nextVoiceIndex3++;
                    _samplerVoices[4 + (1 + _nextVoiceIndex3) % 2].GetComponent<AudioSource>().SetScheduledEndTime(nextEventTime1);
                    _samplerVoices[4 + (_nextVoiceIndex3) % 2].GetComponent<voice>().Play(randomHihat, 0.2f, pitch3, false, nextEventTime1, attack3, sustain3, release3, false, cutoff3, resonance3, envelopeFilterAmount3, filterDecay3, lfoFrequency3, lfoAmount3, 2);
                }
            }

            if (!mute4.isOn)
            {
                if (sequence4[step1] == 1)
                {
                    _nextVoiceIndex4++;
                    _samplerVoices[6 + (1 + _nextVoiceIndex4) % 2].GetComponent<AudioSource>().SetScheduledEndTime(nextEventTime1);
                    _samplerVoices[6 + (_nextVoiceIndex4) % 2].GetComponent<voice>().Play(randomRide, 0.1f, pitch4, false, nextEventTime1, attack4, sustain4, release4, false, cutoff4, resonance4, envelopeFilterAmount4, filterDecay4, lfoFrequency4, lfoAmount4, 3);
                }
                
                if (sequence4[step1] == 2)
                {
                    _nextVoiceIndex4++;
                    _samplerVoices[6 + (1 + _nextVoiceIndex4) % 2].GetComponent<AudioSource>().SetScheduledEndTime(nextEventTime1);
                    _samplerVoices[6 + (_nextVoiceIndex4) % 2].GetComponent<voice>().Play(randomRide, 0.2f, pitch4, false, nextEventTime1, attack4, sustain4, release4, false, cutoff4, resonance4, envelopeFilterAmount4, filterDecay4, lfoFrequency4, lfoAmount4, 3);
                }
            }

            //OSCILATORS
            
            step5++;
            
            if (step5 >= lastStep5)
            {
                step5 = 0;
            }
            
            // A value of 0 is a rest, and a muted track plays nothing; any other value indexes
            // scale.
            if (!mute5.isOn && sequence5[step5] > 0)
            {
                filterTrigger5 = 0;
                        
                // Converts semitones to a rate ratio. Example: value 4 gives scale[4] = 7, plus
                // transpose1 of −12 is −5, and 2^(−5/12) ≈ 0.749.
                pitch5 = Mathf.Pow(2, (scale [sequence5 [step5]] + transpose1) / 12.0f);
                // The second oscillator gets the same ratio plus the detune, e.g. 0.749 + 0.2 =
                // 0.949.
                pitch5_2 = Mathf.Pow(2, (scale [sequence5 [step5]] + transpose1) / 12.0f) + osc2Detune5_2;

                        
                // Track 5 uses two voice pairs, 8–9 for the main oscillator and 10–11 for the
                // second. One counter switches both, so the two oscillators start and stop
                // together.
                _nextVoiceIndex5++;
                _samplerVoices[8 + (1 + _nextVoiceIndex5) % 2].GetComponent<AudioSource>().SetScheduledEndTime(nextEventTime1);
                _samplerVoices[8 + (_nextVoiceIndex5) % 2].GetComponent<voice>().Play(randomOscilator1, 0.2f, pitch5, true, nextEventTime1, attack5, sustain5, release5, true, cutoff5, resonance5, envelopeFilterAmount5, filterDecay5, lfoFrequency5, lfoAmount5, 4);
                
                _samplerVoices[10 + (1 + _nextVoiceIndex5) % 2].GetComponent<AudioSource>().SetScheduledEndTime(nextEventTime1);
                _samplerVoices[10 + (_nextVoiceIndex5) % 2].GetComponent<voice>().Play(randomOscilator2, osc2Mix5, pitch5_2, true, nextEventTime1, attack5, sustain5, release5, true, cutoff5, resonance5, envelopeFilterAmount5, filterDecay5, lfoFrequency5, lfoAmount5, 4);
            }

            step6++;
            
            if (step6 >= lastStep6)
            {
                step6 = 0;
            }
            
            if (!mute6.isOn && sequence6[step6] > 0)
            {
                filterTrigger6 = 0;
                // Works like track 5 with transpose2 and voices 12–15. With transpose2 at 0, value
                // 7 gives scale[7] = 12 and a ratio of 2^(12/12) = 2.
                pitch6 = Mathf.Pow(2, (scale [sequence6 [step6]] + transpose2) / 12.0f);
                pitch6_2 = Mathf.Pow(2, (scale [sequence6 [step6]] + transpose2) / 12.0f) + osc2Detune6_2;
                
                _nextVoiceIndex6++;
                _samplerVoices[12 + (1 + _nextVoiceIndex6) % 2].GetComponent<AudioSource>().SetScheduledEndTime(nextEventTime1);
                _samplerVoices[12 + (_nextVoiceIndex6) % 2].GetComponent<voice>().Play(randomOscilator3, 0.1f, pitch6, true, nextEventTime1, attack6, sustain6, release6, true, cutoff6, resonance6, envelopeFilterAmount6, filterDecay6, lfoFrequency6, lfoAmount6, 5);
                
                _samplerVoices[14 + (1 + _nextVoiceIndex6) % 2].GetComponent<AudioSource>().SetScheduledEndTime(nextEventTime1);
                _samplerVoices[14 + (_nextVoiceIndex6) % 2].GetComponent<voice>().Play(randomOscilator4, osc2Mix6, pitch6_2, true, nextEventTime1, attack6, sustain6, release6, true, cutoff6, resonance6, envelopeFilterAmount6, filterDecay6, lfoFrequency6, lfoAmount6, 5);
                
            }
                        
            // Advances by one step length from the previous due time rather than from now, so a
            // late frame does not shift the grid.
            nextEventTime1 += (60.0f/bpm) * numBeatsPerSegment1;
        }
        
        //Automata - 1/2
        
        if (time + 0.2f > nextEventTime3)
        {   
            if (automata)
            {
                // automataEvent starts at 0, so the first firing gives 1 and re-randomizes the
                // drums, then 2 does track 6, 3 the drums again, and 0 track 5.
                automataEvent++;
                
                if (automataEvent > 3)
                {
                    automataEvent = 0;
                }
                
                if (automataEvent == 0)
                {
                    button5.Select ();
                    ExecuteEvents.Execute(button5.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
                }
                
                if (automataEvent == 1)
                {
                    button1.Select ();
                    ExecuteEvents.Execute(button1.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
                    button2.Select ();
                    ExecuteEvents.Execute(button2.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
                    button3.Select ();
                    ExecuteEvents.Execute(button3.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
                    button4.Select ();
                    ExecuteEvents.Execute(button4.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
                }
                
                if (automataEvent == 2)
                {
                    button6.Select ();
                    ExecuteEvents.Execute(button6.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
                }
                
                if (automataEvent == 3)
                {
                    button1.Select ();
                    ExecuteEvents.Execute(button1.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
                    button2.Select ();
                    ExecuteEvents.Execute(button2.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
                    button3.Select ();
                    ExecuteEvents.Execute(button3.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
                    button4.Select ();
                    ExecuteEvents.Execute(button4.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
                }
            }
            
            // Advances whether automata is on or not, so turning automata back on resumes on the
            // same 32-beat grid.
            nextEventTime3 += (60.0f/bpm) * numBeatsPerSegment3;
        }
        
        //Automata - 2/2
        
        if (time + 0.2f > nextEventTime4)
        {   
            if (automata)
            {
                // Setting isOn fires onValueChanged when the value changes, so these calls also
                // run ToggleValueChanged.
                mute5.GetComponent<Toggle>().isOn = false;
                mute6.GetComponent<Toggle>().isOn = false;

                // Random.Range(0, 100) returns 0–99. mute1 turns on for 98 and 99 (2%), mute2 and
                // mute4 for 11–99 (89%), and mute3 for 91–99 (9%).
                if (UnityEngine.Random.Range(0, 100) > 97)
                {
                    mute1.GetComponent<Toggle>().isOn = true;
                }
                else
                {
                    mute1.GetComponent<Toggle>().isOn = false;    
                }

                if (UnityEngine.Random.Range(0, 100) > 10)
                {
                    mute2.GetComponent<Toggle>().isOn = true;
                }
                else
                {
                    mute2.GetComponent<Toggle>().isOn = false;    
                }
                
                if (UnityEngine.Random.Range(0, 100) > 90)
                {
                    mute3.GetComponent<Toggle>().isOn = true;
                }
                else
                {
                    mute3.GetComponent<Toggle>().isOn = false;    
                }
                
                if (UnityEngine.Random.Range(0, 100) > 10)
                {
                    mute4.GetComponent<Toggle>().isOn = true;
                }
                else
                {
                    mute4.GetComponent<Toggle>().isOn = false;    
                }
            }
            
            nextEventTime4 += (60.0f/bpm) * numBeatsPerSegment4;
        }
        
        //Automata - Low
        
        if (time + 0.2f > nextEventTime5)
        {   
            if (automata)
            {
                // The low effect turns on for draws 0–4, a 5% chance every 16 beats.
                if (UnityEngine.Random.Range(0, 100) < 5)
                {
                    lowToggle.GetComponent<Toggle>().isOn = true;
                }
                else
                {
                    lowToggle.GetComponent<Toggle>().isOn = false;
                }
            }
            
            nextEventTime5 += (60.0f/bpm) * numBeatsPerSegment5;
        }
        
        //TOGGLES AND SCREEN
        
        if (automataToggle.isOn)
        {
            // Every frame, each toggle's Background image is found by hierarchy path and colored
            // grey when on and white when off; the paths must match the scene's object names.
            GameObject.Find("automata/Background").GetComponent<Image>().color = Color.grey;
        }
        else
        {
            GameObject.Find("automata/Background").GetComponent<Image>().color = Color.white;
        }
        
        if (lowToggle.isOn)
        {
            GameObject.Find("low/Background").GetComponent<Image>().color = Color.grey;
        }
        else
        {
            GameObject.Find("low/Background").GetComponent<Image>().color = Color.white;
        }
        
        if (mute1.isOn)
        {
            GameObject.Find("mute1/Background").GetComponent<Image>().color = Color.grey;
        }
        else
        {
            GameObject.Find("mute1/Background").GetComponent<Image>().color = Color.white;
        }
        
        if (mute2.isOn)
        {
            GameObject.Find("mute2/Background").GetComponent<Image>().color = Color.grey;
        }
        else
        {
            GameObject.Find("mute2/Background").GetComponent<Image>().color = Color.white;
        }
        
        if (mute3.isOn)
        {
            GameObject.Find("mute3/Background").GetComponent<Image>().color = Color.grey;
        }
        else
        {
            GameObject.Find("mute3/Background").GetComponent<Image>().color = Color.white;
        }
        
        if (mute4.isOn)
        {
            GameObject.Find("mute4/Background").GetComponent<Image>().color = Color.grey;
        }
        else
        {
            GameObject.Find("mute4/Background").GetComponent<Image>().color = Color.white;
        }
        
        if (mute5.isOn)
        {
            GameObject.Find("mute5/Background").GetComponent<Image>().color = Color.grey;
        }
        else
        {
            GameObject.Find("mute5/Background").GetComponent<Image>().color = Color.white;
        }
        
        if (mute6.isOn)
        {
            GameObject.Find("mute6/Background").GetComponent<Image>().color = Color.grey;
        }
        else
        {
            GameObject.Find("mute6/Background").GetComponent<Image>().color = Color.white;
        }
        // Re-issued every frame toward the same target: the cover fades in over 0.3 s while locked
        // and out over 1 s otherwise.
        if (screenSaver)
        {
            fadein.CrossFadeAlpha(1f, 0.3f, false);
            screenSaverPanel.SetActive(true);
        }
        else
        {
            fadein.CrossFadeAlpha(0f, 1f, false);
            screenSaverPanel.SetActive(false);
        }
        
        //Auto Screen
        
        autoScreenCounter++;

        // This is an equality test, so the saver triggers once per idle stretch while the counter
        // keeps counting. A left click resets the counter but does not clear screenSaver; only the
        // unlock button does.
        if (autoScreenCounter == 3600)
        {
            screenSaver = true;
        }
        if (Input.GetMouseButtonDown(0))
        {
            autoScreenCounter = 0;
        }
    }
    
    //BUTTONS

    void ButtonClicked(int buttonNo)
    {
        // Re-randomizes all six tracks by submitting their buttons, then reselects the main button
        // so it keeps the highlight.
        if (buttonNo == 0) //MAIN
        {
            button1.Select ();
            ExecuteEvents.Execute(button1.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
            button2.Select ();
            ExecuteEvents.Execute(button2.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
            button3.Select ();
            ExecuteEvents.Execute(button3.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
            button4.Select ();
            ExecuteEvents.Execute(button4.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
            button5.Select ();
            ExecuteEvents.Execute(button5.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
            button6.Select ();
            ExecuteEvents.Execute(button6.gameObject, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
            
            buttonMain.Select ();
        }
        
        if (buttonNo == 1) //1
        {
            
            // Same draw as in Start: code 2, a 16-step loop.
            lastStep1 = UnityEngine.Random.Range(2, 3);
            
            for (int i = 0; i < sequence1.Length; i++)
            {
                sequence1[i] = 0;
            }
            
            // Adds one kick at value 1 on an even cell 0–30, e.g. a draw of 5 puts it on cell 10.
            // The downbeats written next overwrite it if it lands on a multiple of 4, and with 16
            // steps only cells below 16 are heard.
            sequence1[UnityEngine.Random.Range(0, 16) * 2] = 1;
            
            // A kick at value 2 goes on every fourth cell.
            sequence1[0] = 2;
            sequence1[4] = 2;
            sequence1[8] = 2;
            sequence1[12] = 2;
            sequence1[16] = 2;
            sequence1[20] = 2;
            sequence1[24] = 2;
            sequence1[28] = 2;
            
            // Range with equal bounds returns that bound, so attack is fixed at 0. Range(0.5f, 3)
            // uses the float overload, so release spans 0.5–3.
            attack1 = UnityEngine.Random.Range(0f, 0f);
            sustain1 = UnityEngine.Random.Range(0.1f, 0.5f);
            release1 = UnityEngine.Random.Range(0.5f, 3);
            
            pitch1 = UnityEngine.Random.Range(0.97f, 1f);
            
            // The int overload excludes the maximum, giving 0–8.
            randomKick = UnityEngine.Random.Range(0, 9);
        }
        
        if (buttonNo == 2) //2
        {
            // The loop runs 3–15 steps.
            lastStep2 = UnityEngine.Random.Range(3, 16);
            
            // Fills all 32 cells, although only the first lastStep2 are reached during playback.
            for (int i = 0; i < sequence1.Length; i++)
            {
                if (noteAmount2 > UnityEngine.Random.Range(0, 100))
                {
                    sequence2[i] = UnityEngine.Random.Range(0, 3);
                }
                else 
                {
                    sequence2[i] = 0;
                }
            }
            
            // Guarantees at least one hit, of value 1 or 2, inside the loop, since the random fill
            // can leave it silent.
            sequence2[UnityEngine.Random.Range(0, lastStep2)] = UnityEngine.Random.Range(  1, 3);
            
            attack2 = UnityEngine.Random.Range(0f, 0f);
            sustain2 = UnityEngine.Random.Range(0.1f, 0.5f);
            release2 = UnityEngine.Random.Range(0f, 1.5f);
            
            pitch2 = UnityEngine.Random.Range(0.75f, 1.25f);
            
            // Range(9, 10) with ints always returns 9.
            randomSnare = UnityEngine.Random.Range(9, 10);
        }

        if (buttonNo == 3) //3
        {
            lastStep3 = UnityEngine.Random.Range(3, 16);

            // Shape 0 fills every cell, shape 1 keeps only even cells, and shape 2 places hits on
            // cells 2, 6, …, 30.
            hihatAmount = UnityEngine.Random.Range(0, 3);
            
            if (hihatAmount == 0)
            {
                for (int i = 0; i < sequence1.Length; i++)
                {
                    sequence3[i] = UnityEngine.Random.Range(1, 3);
                }
            }
            
            if (hihatAmount == 1)
            {
                for (int i = 0; i < sequence1.Length; i++)
                {
                    sequence3[i] = UnityEngine.Random.Range(1, 3);
                }
                
                // i runs over even values 0–30, so i + 1 clears cells 1, 3, …, 31 and never passes
                // the last index.
                for (int i = 0; i < sequence1.Length; i += 2)
                {
                    sequence3[i + 1] = 0;
                }
            }
            
            if (hihatAmount == 2)
            {
                for (int i = 0; i < sequence1.Length; i++)
                {
                    sequence3[i] = 0;
                }
                
                // i runs over 0, 4, …, 28, so i + 2 reaches at most 30.
                for (int i = 0; i < sequence1.Length; i += 4)
                {
                    sequence3[i + 2] = UnityEngine.Random.Range(1, 3);
                }
            }

            attack3 = UnityEngine.Random.Range(0f, 0f);
            sustain3 = UnityEngine.Random.Range(0f, 0f);
            release3 = UnityEngine.Random.Range(0f, 0.3f);
            release3_2 = UnityEngine.Random.Range(0f, 0.3f);

            pitch3 = UnityEngine.Random.Range(0.75f, 1.25f);
            
            randomHihat = UnityEngine.Random.Range(12, 18);
        }
        
        if (buttonNo == 4) //4
        {
            // The ride pattern is fixed at value 2 on cells 2, 6, …, 30, halfway between the kick
            // downbeats.
            for (int i = 0; i < sequence1.Length; i++)
            {
                sequence4[i] = 0;
            }
            
            sequence4[2] = 2;
            sequence4[6] = 2;
            sequence4[10] = 2;
            sequence4[14] = 2;
            sequence4[18] = 2;
            sequence4[22] = 2;
            sequence4[26] = 2;
            sequence4[30] = 2;
            
            attack4 = UnityEngine.Random.Range(0f, 0f);
            // The ride's sustain and release are fixed at 1000 and 2000; only its pitch and sample
            // vary.
            sustain4 = UnityEngine.Random.Range(1000f, 1000f);
            release4 = UnityEngine.Random.Range(2000f, 2000f);
            
            pitch4 = UnityEngine.Random.Range(0.75f, 1.25f);
            
            randomRide = UnityEngine.Random.Range(18, 21);
        }

        if (buttonNo == 5) //5
        {
            // The loop runs 3–7 steps. Fill draws of 0 are rests as well, so the real note density
            // is below 30%.
            lastStep5 = UnityEngine.Random.Range(3, 8);
            
            for (int i = 0; i < sequence5.Length; i++)
            {
                if (noteAmount5 > UnityEngine.Random.Range(0, 100))
                {
                    sequence5[i] = UnityEngine.Random.Range(0, noteMax5);
                }
                else 
                {
                    sequence5[i] = 0;
                }
            }
            
            // Guarantees at least one note, of value 1–7, inside the loop.
            sequence5[UnityEngine.Random.Range(0, lastStep5)] = UnityEngine.Random.Range(  1, noteMax5);
            
            osc2Mix5 = UnityEngine.Random.Range(0f, 0.2f);
            osc2Detune5_2 = UnityEngine.Random.Range(0f, 0.3f);
            attack5 = UnityEngine.Random.Range(0f, 0.05f);
            sustain5 = UnityEngine.Random.Range(0f, 0f);
            release5 = UnityEngine.Random.Range(0.1f, 0.5f);
            cutoff5 = UnityEngine.Random.Range(200f, 2000f);
            resonance5 = UnityEngine.Random.Range(0f, 5f);
            filterDecay5 = UnityEngine.Random.Range(1f, 5f);
            envelopeFilterAmount5 = UnityEngine.Random.Range(0f, 2000f);
            lfoFrequency5 = UnityEngine.Random.Range(0f, 5f);
            lfoAmount5 = UnityEngine.Random.Range(0f, 3000f);
            // The delay time is the beat length in milliseconds divided by Range(2, 3), which
            // always returns 2: at 130 bpm, 60000/130 ≈ 461.5 gives ≈ 230.8, half a beat. It is
            // computed here, so later tempo changes do not update it.
            SetDelay5((60000.0f/bpm)/UnityEngine.Random.Range(2, 3), UnityEngine.Random.Range(0.6f, 0.7f));

            // Each oscillator draws 21 or 22 on its own, so the two may differ.
            randomOscilator1 = UnityEngine.Random.Range(21, 23);
            randomOscilator2 = UnityEngine.Random.Range(21, 23);
        }
        
        if (buttonNo == 6) //6
        {
            // Mirrors track 5, but notes go up to 15 and the second oscillator's argument up to
            // 0.1.
            lastStep6 = UnityEngine.Random.Range(3, 8);
            
            for (int i = 0; i < sequence6.Length; i++)
            {
                if (noteAmount6 > UnityEngine.Random.Range(0, 100))
                {
                    sequence6[i] = UnityEngine.Random.Range(0, noteMax6);
                }
                else 
                {
                    sequence6[i] = 0;
                }
            }
            
            sequence6[UnityEngine.Random.Range(0, lastStep6)] = UnityEngine.Random.Range(  1, noteMax6);
            
            osc2Mix6 = UnityEngine.Random.Range(0f, 0.1f);
            osc2Detune6_2 = UnityEngine.Random.Range(0f, 0.3f);
            attack6 = UnityEngine.Random.Range(0f, 0.05f);
            sustain6 = UnityEngine.Random.Range(0f, 0f);
            release6 = UnityEngine.Random.Range(0.1f, 0.5f);
            cutoff6 = UnityEngine.Random.Range(200f, 2000f);
            resonance6 = UnityEngine.Random.Range(0f, 5f);
            filterDecay6 = UnityEngine.Random.Range(1f, 5f);
            envelopeFilterAmount6 = UnityEngine.Random.Range(0f, 2000f);
            lfoFrequency6 = UnityEngine.Random.Range(0f, 5f);
            lfoAmount6 = UnityEngine.Random.Range(0f, 3000f);
            SetDelay6((60000.0f/bpm)/UnityEngine.Random.Range(2, 3), UnityEngine.Random.Range(0.6f, 0.7f));

            randomOscilator3 = UnityEngine.Random.Range(21, 23);
            randomOscilator4 = UnityEngine.Random.Range(21, 23);
        }

        if (buttonNo == 7) //7
        {
            // bpm moves in whole steps from 130, so this test caps it at exactly 200.
            if (bpm < 200f)
            {
                bpm++;
            }
        }
        
        if (buttonNo == 8) //8
        {
            // The matching floor stops decreases at exactly 80.
            if (bpm > 80f)
            {
                bpm--;
            }
        }

        if (buttonNo == 9) //9
        {
            // Button 9 only sets the screen saver and button 10 only clears it, so repeated
            // presses change nothing.
            if (screenSaver == false)
            {
                screenSaver = true;
            }
        }
        
        if (buttonNo == 10) //10
        {
            if (screenSaver == true)
            {
                screenSaver = false;
            }
        }
    }
    
    //TOGGLES

    void ToggleValueChanged(Toggle change)
    {
        // Ignores which toggle changed and recomputes both automata and the low effect, which
        // keeps both in line with the UI after any toggle event.
        automata = automataToggle.isOn;
        Setlow(lowToggle.isOn);
    }

    //DELAY

    public void SetDelay5(float setDelayTime, float setDelayFeedback) 
    {
        // The names must match parameters exposed on the mixer; AudioMixer.SetFloat returns false
        // and changes nothing for an unknown name.
        masterMixer.SetFloat("delayTime5", setDelayTime);
        masterMixer.SetFloat("delayFeedback5", setDelayFeedback);
    }
    
    public void SetDelay6(float setDelayTime, float setDelayFeedback) 
    {
        masterMixer.SetFloat("delayTime6", setDelayTime);
        masterMixer.SetFloat("delayFeedback6", setDelayFeedback);
    }
    
    //FX

    public void Setlow(bool setlow) 
    {
        float lowAmount;
        // Only two settings exist: 250 when on and 0 when off.
        if (setlow)
        {
            lowAmount = 250f;
        }
        else
        {
            lowAmount = 0f;
        }
        
        masterMixer.SetFloat("low", lowAmount);
    }
}
