/*
 * Records a deadline at Start and destroys the GameObject on the first Update after m_aliveTime
 * seconds have passed.
 */
using UnityEngine;

public class DieAfter : MonoBehaviour
{
    public float m_aliveTime = 0.3f;

    float m_dieTime;

    void Start()
    {
        m_dieTime = Time.time + m_aliveTime;
    }

    void Update()
    {
        if (Time.time > m_dieTime)
        {
            Object.Destroy(gameObject);
        }
    }
}
