/*
 * Fades out a control-scheme hint prefab and then destroys it. Create instantiates the prefab
 * under a parent, sets z to -10 and remembers it in a static field. Start collects every child
 * sprite and text label and runs the fade. The static Destroy stops that fade early and removes
 * the remembered instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class InvisibleSchemeHint : MonoBehaviour
{
    private static InvisibleSchemeHint _instance = null;
    
    private tk2dSprite[] _sprites;
    private TextLabel[] _texts;

    void Start()
    {
        _sprites = GetComponentsInChildren<tk2dSprite>();
        _texts = GetComponentsInChildren<TextLabel>();
        StartCoroutine(ShowCorotine());
    }

    void UpdateAlphaLevels(float alpha)
    {
    }

    IEnumerator ShowCorotine()
    {
        float t = 1;
        while(t > 0)
        {
            // t loses one unit per five seconds of scaled time, so the loop lasts about five
            // seconds. Alpha is multiplied by t on every frame rather than set to it, so it falls
            // faster than t does.
            t -= Time.deltaTime / 5;
            foreach (var sprite in _sprites)
            {
                Color color = sprite.color;
                color.a *= t;
                sprite.color = color;
            }

            foreach (var text in _texts)
            {
                Color color = text.Color;
                color.a *= t;
                text.Color = color;
            }
            
            yield return null;
        }
        Destroy(gameObject);
    }

    public static void Create(Transform parent)
    {
        _instance = Instantiate(Resources.Load<InvisibleSchemeHint>("Prefabs/UI/invisibleSchemeHint"), parent);
        _instance.transform.localPosition = new Vector3(0f, 0f, -10f);
    }

    public static void Destroy()
    {
        // Does nothing if Create was never called or the instance has already destroyed itself.
        if (_instance)
        {
            _instance.StopAllCoroutines();
            Destroy(_instance.gameObject);
        }
    }
}
