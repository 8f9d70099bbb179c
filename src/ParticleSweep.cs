/*
 * Switches a weapon's visual state and plays its unlock sweep. In setState a Selected weapon shows
 * the particle object and every other state hides it. The unlock coroutine spawns an effect at the
 * bottom marker and fades the parent renderer's material from black to white. While the coroutine
 * runs, setState only records the requested state, and the coroutine applies the last recorded
 * state when it ends.
 */
using System.Collections;
using UnityEngine;

public class ParticleSweep : MonoBehaviour
{
    [SerializeField]
    GameObject particleObject;

    Material materialToLerp;
    Transform topMarker;
    Transform bottomMarker;
    Color unlockColor = Color.white;
    Color _fromColor = Color.black;
    bool isUnlockEffectPlaying;
    GameObject effectobj;
    WeaponState previouslySetState;

    void Awake()
    {
        MarkerObject[] markers = GetComponentsInChildren<MarkerObject>();
        Renderer rend = transform.parent.GetComponent<Renderer>();
        // Without a parent renderer the method returns before it reads the markers, so
        // playUnlockEffect has no markers to use later.
        if (rend == null) { return; }
        // Reading Renderer.material gives this renderer its own material instance, so the fade
        // does not recolor other objects that share the asset.
        materialToLerp = rend.material;
        for(int i = 0; i < markers.Length; i++)
        {
            // Any marker that is not TOP becomes the bottom marker; if there are several, the last
            // one in child order is kept.
            if(markers[i].getPosition() == MarkerPosition.TOP)
            {
                topMarker = markers[i].transform;
                continue;
            }
            bottomMarker = markers[i].transform;
        }
    }
    void OnDestroy()
    {
        StopAllCoroutines();
    }
    public void playUnlockEffect()
    {
        StartCoroutine(lerpEffects(topMarker.position, bottomMarker.position, 1.5f));
    }
    public void setState(WeaponState _state)
    {
        if (!isUnlockEffectPlaying)
        {
            switch (_state)
            {
                case WeaponState.Locked:
                case WeaponState.Purchaseable:
                case WeaponState.Available:
                    setAsUnselected();
                    break;
                case WeaponState.Selected:
                    setAsSelected();
                    break;
            }
        }
        // The state is recorded even while the sweep blocks the visual change, so the sweep can
        // apply it when it ends.
        previouslySetState = _state;
    }
    void setAsSelected()
    {
        if(particleObject != null)
        {
            particleObject.SetActive(true);
        }
    }
    void setAsUnselected()
    {
        if (particleObject != null)
        {
            particleObject.SetActive(false);
        }
    }
    public void killUnlockEfect()
    {
        if(effectobj != null)
        {
            Destroy(effectobj);
        }
    }
    IEnumerator lerpEffects(Vector3 _from, Vector3 _to, float _time)
    {
        isUnlockEffectPlaying = true;
        effectobj = EffectLibrary.getObject("BuyEffect3", bottomMarker.position, true);
        float timeValue = 0;
        // With _time 1.5 the step is about 0.667 per second, so the loop runs to 1.2 in about 1.8
        // s. Color.Lerp clamps t = timeValue - 0.2, so the material stays black for the first 0.3
        // s and then fades to white over 1.5 s.
        float step = 1 / _time;
        while (timeValue <= 1.2f)
        {
            materialToLerp.color = Color.Lerp(_fromColor, unlockColor, (timeValue - 0.2f));
            timeValue += Time.deltaTime * step;
            yield return null;
        }
        isUnlockEffectPlaying = false;
        // Applies whichever state arrived most recently during the sweep.
        setState(previouslySetState);
    }
}
