// Stand-in for iTween, the tweening library the game took for its camera fades. A camera fade is
// rendering, which is not done here: each call prints what was asked.
using UnityEngine;

public class iTween
{
    public static void CameraFadeAdd() => Debug.Log("iTween: CameraFadeAdd");

    public static void CameraFadeTo(float amount, float time) => Debug.Log("iTween: CameraFadeTo " + amount + " in " + time + "s");

    public static void CameraFadeFrom(float amount, float time) => Debug.Log("iTween: CameraFadeFrom " + amount + " in " + time + "s");
}
