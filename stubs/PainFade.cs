// Stand-in for PainFade, the screen flash of the FPS kit the game took. The flash is rendering,
// which is not done here: the instance goes away after the fade time, as the kit's does.
using UnityEngine;

public class PainFade : MonoBehaviour
{
    public void FadeIn(Color color, Texture2D texture, float fadeTime) => Destroy(gameObject, fadeTime);
}
