/*
 * Attack-sustain-release gain for one voice, read once per sample frame. Reset takes the stage
 * lengths in seconds and starts over; GetLevel ramps from 0 to 1 over the attack, holds 1 over the
 * sustain, falls to 0 over the release and then stays at 0. A stage of length 0 is skipped.
 */
public class envelope
{
    private long _attackSamples;
    private long _sustainSamples;
    private long _releaseSamples;
    private long _position;

    public void Reset(double attack, double sustain, double release, int sampleRate)
    {
        _attackSamples = (long)System.Math.Round(attack * sampleRate);
        _sustainSamples = (long)System.Math.Round(sustain * sampleRate);
        _releaseSamples = (long)System.Math.Round(release * sampleRate);
        _position = 0;
    }

    public double GetLevel()
    {
        _position++;
        if (_position <= _attackSamples)
        {
            return (double)_position / _attackSamples;
        }
        if (_position <= _attackSamples + _sustainSamples)
        {
            return 1.0;
        }
        var released = _position - _attackSamples - _sustainSamples;
        if (released <= _releaseSamples)
        {
            return 1.0 - (double)released / _releaseSamples;
        }
        return 0.0;
    }
}
