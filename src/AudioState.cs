// turnOn comes first, so a state that was never saved (0) is on.
public enum AudioState
{
    turnOn,
    turnOff
}
