/*
 * Tints the object's material with selectedColor or deselectedColor as the T3DToggleBoostButton on
 * the same GameObject reports its toggle state, starting from deselected.
 */
using UnityEngine;

public class ChangeColorOnBoostToggle : MonoBehaviour
{
    [SerializeField]
    private Color deselectedColor;
    [SerializeField]
    private Color selectedColor;
    private T3DToggleBoostButton m_button;
    private Renderer m_renderer;
    private void Awake()
    {
        m_renderer = gameObject.GetComponent<Renderer>();
        m_button = gameObject.GetComponent<T3DToggleBoostButton>();
        m_button.toggleStateChangedEvent += onToggle;
        // Reading material gives this renderer its own material instance, so the tint does not
        // spread to other objects that share it.
        m_renderer.material.color = deselectedColor;
    }
    private void onToggle(bool _isToggled)
    {
        if (_isToggled)
        {
            m_renderer.material.color = selectedColor;
        }
        else
        {
            m_renderer.material.color = deselectedColor;
        }

    }
    void OnDestroy()
    {
        m_button.toggleStateChangedEvent -= onToggle;
    }
}
