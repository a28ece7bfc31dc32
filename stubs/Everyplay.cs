// Stand-in for Everyplay, the screen-recording service that the race's pause menu stops. Nothing is
// recorded here, so stopping ends nothing.
public static class Everyplay
{
    public static void StopRecording() { }
}
