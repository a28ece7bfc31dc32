// Stand-in for ImageEffectBase, the base class of image effects in Unity's Standard Assets: it gives
// its effect a material made once from the shader set in the Inspector.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
    public Shader shader;
    Material made;

    protected Material material => made ??= new Material(shader);
}
