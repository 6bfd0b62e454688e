// Stand-in for ImageEffectBase, a Unity standard asset that can't be had here: only the material
// that ColorCorrectionEffect uses, made once and kept.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
    Material effectMaterial;

    protected Material material => effectMaterial ??= new Material();
}
