/*
 * Shows the T3DToggleRoomPackButton on the same GameObject in full white when toggled on and
 * dimmed to mid grey when off, and unsubscribes when destroyed.
 */
using UnityEngine;

public class ChangeColorOnToggle : MonoBehaviour
{
	private T3DToggleRoomPackButton m_button;
	private Renderer 				m_renderer;

	private void Awake()
	{
		m_renderer 						= gameObject.GetComponent<Renderer>();
		m_button 						= gameObject.GetComponent<T3DToggleRoomPackButton>();
		m_button.buttonToggled 			+= onToggle;
	}

	private void onToggle( bool toggled )
	{
		if ( toggled )
		{
			m_renderer.material.color = Color.white;
		}
		else
		{
			m_renderer.material.color = new Color(0.5f, 0.5f, 0.5f);
		}

	}

	void OnDestroy()
	{
		m_button.buttonToggled 		-= onToggle;
	}


}
