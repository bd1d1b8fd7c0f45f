/*
 * Tests the sequencer screen and its audio parts. sampler fills six step sequences, makes 16 voice
 * copies as its children and schedules them ahead on the DSP clock. voice plays one clip through a
 * low-pass filter and scales its output by an envelope. Sampler builds the canvas, buttons and
 * toggles the script reads, and wires the voice prefab into a private field. Render calls the
 * voice's private OnAudioFilterRead on a buffer of ones, so the samples it returns are the gain
 * the voice applies.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The techno automata screen (sampler with its 16 voice copies, voice, envelope).
public class SamplerTests : Stage
{
	/// <summary>
	/// Envelope times in the voice test are sample counts divided by this rate, so 4 / Rate spans
	/// four samples of the rendered buffer.
	/// </summary>
	const double Rate = 48000;

	// A voice as the prefab holds it: its source, filter, 25 placeholder clips "clip0".."clip24" and mixer groups.
	static voice Voice()
	{
		GameObject go = Scenes.Make("voice");
		go.AddComponent<AudioSource>();
		go.AddComponent<AudioLowPassFilter>();
		voice v = go.AddComponent<voice>();
		for (int i = 0; i < 25; i++) v.audioClips[i] = new AudioClip("clip" + i, 1);
		v.kickOutput = new AudioMixerGroup("kick");
		v.snareOutput = new AudioMixerGroup("snare");
		v.hihatOutput = new AudioMixerGroup("hihat");
		v.rideOutput = new AudioMixerGroup("ride");
		v.synthOutput1 = new AudioMixerGroup("synth1");
		v.synthOutput2 = new AudioMixerGroup("synth2");
		v.masterOutput = new AudioMixerGroup("master");
		return v;
	}

	static Toggle Toggle(string name, GameObject canvas)
	{
		Toggle t = Scenes.Add<Toggle>(name, canvas);
		// Toggles start off. Their Background child is the image the sampler colours.
		t.isOn = false;
		Scenes.Add<Image>("Background", t.gameObject);
		return t;
	}

	// The sampler's scene as sampler looks it up, the voice prefab in its private field.
	static sampler Sampler()
	{
		Scenes.Add<EventSystem>("EventSystem");
		voice prefab = Voice();
		prefab.gameObject.MakePrefab();
		GameObject canvas = Scenes.Make("Canvas");
		sampler s = Scenes.Add<sampler>("sampler");
		// _samplerVoicePrefab is private, so Host.Wire sets it.
		Host.Wire(s, "_samplerVoicePrefab", prefab);
		s.masterMixer = new AudioMixer("masterMixer");
		s.tempo = Scenes.Add<Text>("tempo", canvas);
		s.fadein = Scenes.Add<Image>("fadein", canvas);
		s.screenSaverPanel = Scenes.Make("screenSaverPanel", canvas);
		s.buttonMain = Scenes.Add<Button>("main", canvas);
		s.faster = Scenes.Add<Button>("faster", canvas);
		s.slower = Scenes.Add<Button>("slower", canvas);
		s.button1 = Scenes.Add<Button>("button1", canvas);
		s.button2 = Scenes.Add<Button>("button2", canvas);
		s.button3 = Scenes.Add<Button>("button3", canvas);
		s.button4 = Scenes.Add<Button>("button4", canvas);
		s.button5 = Scenes.Add<Button>("button5", canvas);
		s.button6 = Scenes.Add<Button>("button6", canvas);
		s.screenSaverLock = Scenes.Add<Button>("lock", canvas);
		s.screenSaverButton = Scenes.Add<Button>("unlock", canvas);
		s.automataToggle = Toggle("automata", canvas);
		s.lowToggle = Toggle("low", canvas);
		s.mute1 = Toggle("mute1", canvas);
		s.mute2 = Toggle("mute2", canvas);
		s.mute3 = Toggle("mute3", canvas);
		s.mute4 = Toggle("mute4", canvas);
		s.mute5 = Toggle("mute5", canvas);
		s.mute6 = Toggle("mute6", canvas);
		return s;
	}

	static float[] Render(voice v, int frames)
	{
		// Two interleaved channels of ones, so each output sample equals the voice's gain at that
		// point.
		float[] buffer = Enumerable.Repeat(1f, frames * 2).ToArray();
		typeof(voice).GetMethod("OnAudioFilterRead", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, new object[] { buffer, 2 });
		// Both channels must carry the same level, and only the left ones are returned.
		for (int i = 0; i < buffer.Length; i += 2) Assert.Equal(buffer[i], buffer[i + 1]);
		return buffer.Where((x, i) => i % 2 == 0).ToArray();
	}

	static void Levels(double[] expected, float[] actual)
	{
		Assert.Equal(expected.Length, actual.Length);
		for (int i = 0; i < expected.Length; i++) Assert.Equal(expected[i], actual[i], 5);
	}

	[Fact]
	public void RandomisersFillTheSequencesAndEach16thStepSchedulesTheUnmutedKick()
	{
		sampler s = Sampler();
		Host.Frame();
		// The kick has a 2 on every fourth of its 32 steps, and sequence4 has a 2 on steps 2, 6,
		// 10 and so on. The other sequences each get at least one hit.
		Assert.All(Enumerable.Range(0, 8), i => Assert.Equal(2, s.sequence1[4 * i]));
		Assert.Equal(Enumerable.Range(0, 32).Select(i => i % 4 == 2 ? 2 : 0), s.sequence4);
		Assert.Contains(s.sequence2, x => x > 0);
		Assert.Contains(s.sequence3, x => x > 0);
		Assert.Contains(s.sequence5, x => x > 0);
		Assert.Contains(s.sequence6, x => x > 0);
		voice[] voices = s.transform.children.Select(t => t.GetComponent<voice>()).ToArray();
		Assert.Equal(16, voices.Length);
		AudioSource[] sources = voices.Select(v => v.GetComponent<AudioSource>()).ToArray();

		// Start mutes tracks 2 and 4; the listener stops the automata and mutes 3, 5 and 6: the kick alone.
		Assert.True(s.mute2.isOn && s.mute4.isOn);
		// Clicking automata stops the automata and clicking mute3, mute5 and mute6 mutes those
		// tracks. After 100 frames nothing has started yet.
		Click(s.automataToggle);
		Click(s.mute3);
		Click(s.mute5);
		Click(s.mute6);
		Host.Frame(100);
		Assert.All(sources, a => Assert.False(a.isPlaying));

		// Step k (k from 1; step k % 16 of the 16-step kick) is due at 2 s + (k - 1) 16ths and is scheduled 0.2 s ahead.
		double sixteenth = (60.0f / 130f) * 0.25f;
		// kicks counts the kicks scheduled so far. The kick voices alternate between the first two
		// sources.
		int kicks = 0;
		for (int k = 1; k <= 20; k++)
		{
			// At 130 bpm a sixteenth is 60 / 130 / 4, about 0.1154 s, so step 3 is due at about
			// 2.231 s.
			double at = 2.0 + (k - 1) * sixteenth;
			while (AudioSettings.dspTime + 0.2f <= at) Host.Frame();
			// The next kick should use this source. Its startAt and playing state are read before
			// the scheduling frame.
			AudioSource next = sources[(kicks + 1) % 2];
			double before = next.startAt;
			bool ended = !next.isPlaying;
			Host.Frame();
			// Step k reads index k % 16 of sequence1, so step 16 reads index 0.
			int hit = s.sequence1[k % 16];
			if (hit == 0)
			{
				// A zero step leaves the source as it was.
				Assert.Equal(before, next.startAt);
				continue;
			}
			// The voice of the kick before last was given its end at the last kick's time.
			Assert.True(kicks < 2 || ended);
			kicks++;
			// on is the source just started. off is the other one, whose end is set to this kick's
			// start.
			AudioSource on = sources[kicks % 2], off = sources[(kicks + 1) % 2];
			Assert.True(on.isPlaying);
			Assert.Equal(at, on.startAt, 6);
			Assert.Equal(at, off.endAt, 6);
			// A 2 plays at full volume and any other nonzero value at half.
			Assert.Equal(hit == 2 ? 1f : 0.5f, on.volume);
			Assert.InRange(on.pitch, 0.97f, 1f);
			Assert.InRange(int.Parse(on.clip.name.Substring(4)), 0, 8);
			Assert.Equal("kick", on.outputAudioMixerGroup.name);
		}
		// The fixed 2s at k = 4, 8, 12, 16 and 20 give five kicks, and the random steps can add up
		// to two more.
		Assert.InRange(kicks, 5, 7);
		// The other 14 voices never get a clip while only the kick plays.
		Assert.All(sources.Skip(2), a => Assert.Null(a.clip));
	}

	[Fact]
	public void TempoStaysWithin80And200AndTheTextFollows()
	{
		sampler s = Sampler();
		Host.Frame();
		// The tempo starts at 130. Sixty clicks on slower stop at 80, and 130 clicks on faster
		// stop at 200.
		Assert.Equal("TECHNOMATA / techno music automata / calvinex 2019 / 130 bpm", s.tempo.text);
		for (int i = 0; i < 60; i++) Click(s.slower);
		Host.Frame();
		Assert.EndsWith("/ 80 bpm", s.tempo.text);
		for (int i = 0; i < 130; i++) Click(s.faster);
		Host.Frame();
		Assert.EndsWith("/ 200 bpm", s.tempo.text);
	}

	[Fact]
	public void TogglesGreyTheirBackgroundsAndLowSetsTheMixer()
	{
		sampler s = Sampler();
		Host.Frame();
		// A grey background marks a toggle that is on: at start these are automata and the mutes
		// of tracks 2 and 4.
		string[] grey = { "automata", "mute2", "mute4" };
		foreach (string t in new[] { "automata", "low", "mute1", "mute2", "mute3", "mute4", "mute5", "mute6" })
			Assert.Equal(grey.Contains(t) ? Color.grey : Color.white, GameObject.Find(t + "/Background").GetComponent<Image>().color);
		Click(s.lowToggle);
		Click(s.mute1);
		Host.Frame();
		// Turning low on sets the mixer's low parameter to 250, and turning it off sets it to 0.
		Assert.True(s.masterMixer.GetFloat("low", out float low));
		Assert.Equal(250, low);
		Assert.Equal(Color.grey, GameObject.Find("low/Background").GetComponent<Image>().color);
		Assert.Equal(Color.grey, GameObject.Find("mute1/Background").GetComponent<Image>().color);
		Click(s.lowToggle);
		Click(s.automataToggle);
		Host.Frame();
		s.masterMixer.GetFloat("low", out low);
		Assert.Equal(0, low);
		Assert.False(s.automata);
		Assert.Equal(Color.white, GameObject.Find("low/Background").GetComponent<Image>().color);
		Assert.Equal(Color.white, GameObject.Find("automata/Background").GetComponent<Image>().color);
	}

	[Fact]
	public void ScreensaverComesOn3600FramesAfterTheLastClickAndTheButtonsSwitchIt()
	{
		sampler s = Sampler();
		Host.Frame(1000);
		// The mouse press on frame 1001 restarts the idle count. The panel is still off 3600
		// frames later and comes on the next frame.
		Host.SetMouseButton(0, true);
		Host.Frame();
		Host.SetMouseButton(0, false);
		Host.Frame(3600);
		Assert.False(s.screenSaverPanel.activeSelf);
		Host.Frame();
		Assert.True(s.screenSaverPanel.activeSelf);
		Host.Frame(60);
		// The fade image passes 0.9 alpha within 60 frames.
		Assert.InRange(s.fadein.canvasRenderer.GetAlpha(), 0.9f, 1f);
		// The unlock button hides the panel and the lock button shows it again, each within one
		// frame.
		Click(s.screenSaverButton);
		Host.Frame();
		Assert.False(s.screenSaverPanel.activeSelf);
		Click(s.screenSaverLock);
		Host.Frame();
		Assert.True(s.screenSaverPanel.activeSelf);
	}

	[Fact]
	public void VoiceIsSilentUntilItsStartThenShapedByTheEnvelope()
	{
		voice v = Voice();
		Host.Frame();
		AudioSource a = v.GetComponent<AudioSource>();
		// start 12.5 samples ahead; attack 4, attack + sustain 7, release 4 samples.
		v.Play(3, 0.5f, 1.2f, false, AudioSettings.dspTime + 12.5 / Rate, 4 / Rate, 7 / Rate, 4 / Rate, true, 1000, 2, 500, 1, 0, 200, 4);
		Assert.True(a.isPlaying);
		Assert.Equal("clip3", a.clip.name);
		Assert.Equal(0.5f, a.volume);
		Assert.Equal(1.2f, a.pitch);
		Assert.False(a.loop);
		Assert.Equal(v.synthOutput1, a.outputAudioMixerGroup);
		AudioLowPassFilter f = v.GetComponent<AudioLowPassFilter>();
		Assert.True(f.enabled);
		Assert.Equal(1600, f.cutoffFrequency, 3);
		Assert.Equal(2, f.lowpassResonanceQ);
		// The start is 12.5 samples away, so the first 12 samples are silent. Then 4 attack steps
		// rise by 0.25, the level holds at 1 up to seven samples from the start, and 4 release
		// steps fall to 0.
		Levels(new double[12].Concat(new[] { .25, .5, .75, 1, 1, 1, 1, .75, .5, .25, 0, 0, 0 }).ToArray(), Render(v, 25));

		// A start already passed begins at once; sustain no longer than the attack holds nothing; output 9 keeps the group.
		v.Play(0, 1, 1, true, 0, 2 / Rate, 2 / Rate, 2 / Rate, false, 0, 0, 0, 0, 0, 0, 9);
		// With this call's filter argument false, the low-pass is off.
		Assert.False(f.enabled);
		Assert.Equal(v.synthOutput1, a.outputAudioMixerGroup);
		// An attack of 2 gives 0.5 and 1. A sustain equal to the attack adds nothing, and a
		// release of 2 gives 0.5 and 0.
		Levels(new[] { .5, 1, .5, 0, 0 }, Render(v, 5));
	}

	[Fact]
	public void EnvelopeRampsHoldsFallsStaysSilentAndSkipsEmptyStages()
	{
		var e = new envelope();
		// A new envelope gives 0 before any Reset.
		Assert.Equal(0, e.GetLevel());
		e.Reset(4, 2, 2, 1);
		// Each GetLevel call advances one sample. Reset(4, 2, 2, 1) gives four rising steps, two
		// samples held at 1, two falling steps, and 0 after that.
		Assert.Equal(new[] { .25, .5, .75, 1, 1, 1, .5, 0, 0, 0 }, Enumerable.Range(0, 10).Select(i => e.GetLevel()));
		e.Reset(0, 2, 0, 1);
		// An envelope with no attack starts at full level. With no release it drops straight to 0.
		Assert.Equal(new[] { 1.0, 1, 0 }, Enumerable.Range(0, 3).Select(i => e.GetLevel()));
		e.Reset(2, 0, 0, 1);
		// With no sustain the level falls to 0 right after the peak.
		Assert.Equal(new[] { .5, 1, 0 }, Enumerable.Range(0, 3).Select(i => e.GetLevel()));
		e.Reset(0, 0, 2, 1);
		// With only a release, the envelope begins already falling from the peak.
		Assert.Equal(new[] { .5, 0, 0 }, Enumerable.Range(0, 3).Select(i => e.GetLevel()));
	}
}
