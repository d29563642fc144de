/*
 * ChangeColor writes color_value onto the material of the first SkinnedMeshRenderer found in its
 * children whenever that value differs from the last one applied.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeColor : MonoBehaviour
{
    public Color color_value = Color.white;

    Color current_color = Color.white;

    // Use this for initialization
    void Start()
    {
        Color parsed;
        ColorUtility.TryParseHtmlString("#77777777", out parsed);
    }

    // Update is called once per frame
    void Update()
    {
        // current_color starts white, so nothing is written until color_value differs from white.
        if (current_color != color_value)
        {
            current_color = color_value;
            SkinnedMeshRenderer skin = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
            // Reading renderer.material gives that renderer its own material instance, so only
            // this model is tinted.
            skin.material.color = current_color;
        }
    }

}
