// Stand-in for hoMove, the waypoint mover of a path plug-in the game took: it keeps whether the
// object moves along its path; there are no paths to follow here.
using UnityEngine;

public class hoMove : MonoBehaviour
{
    public bool moving = true;

    public void Pause() => moving = false;

    public void Resume() => moving = true;
}
