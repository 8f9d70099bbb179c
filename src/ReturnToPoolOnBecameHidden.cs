/*
 * Returns the object to PropBreakPool once its Renderer stops being visible, and checks half a
 * second after each enable to catch objects that were never seen.
 */
using UnityEngine;
public class ReturnToPoolOnBecameHidden : MonoBehaviour
{
    private Renderer m_renderer;

    private void Awake()
    {
        m_renderer = GetComponent<Renderer>();
    }

    private void OnEnable()
    {
        Invoke("CheckVisibility", 0.5f);
    }

    private void CheckVisibility()
    {
        if (gameObject.activeSelf && !m_renderer.isVisible)
        {
            OnBecameInvisible();
        }
    }

    private void OnBecameInvisible()
    {
        if (gameObject.activeSelf)
        {
            // Cancels the pending CheckVisibility so it cannot return the object a second time.
            CancelInvoke();
            PropBreakPool.returnToPool(gameObject);
        }
    }
}
